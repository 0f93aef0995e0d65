using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;

namespace Obsaro.ETAModel
{
    using XmlSerializer = System.Xml.Serialization;
    public class CoupledLine
    {
        [XmlSerializer::XmlAttribute("label1")]
        public string Label1 { get; set; }

        [XmlSerializer::XmlAttribute("label2")]
        public string Label2 { get; set; }

        [XmlSerializer::XmlAttribute("line-1-length-km")]
        public double Line1Length_km { get; set; }

        [XmlSerializer::XmlAttribute("line-2-length-km")]
        public double Line2Length_km { get; set; }

        [XmlSerializer::XmlAttribute("line-1-start")]
        public double Line1Start_percent { get; set; }

        [XmlSerializer::XmlIgnore]
        public double Line1End_percent
        {
            get 
            {
                return 100.0 * ((Line1Start_percent / 100.0 * Line1Length_km) + ((Line2End_percent - Line2Start_percent) / 100.0) * Line2Length_km) / Line1Length_km;
            }
        }

        [XmlSerializer::XmlAttribute("line-2-start")]
        public double Line2Start_percent { get; set; }

        [XmlSerializer::XmlAttribute("line-2-end")]
        public double Line2End_percent { get; set; }

        [XmlSerializer::XmlAttribute("object-id")]
        public int Object_Id { get; set; }

        // these attributes preserve the linking between the different line objects
        [XmlSerializer::XmlAttribute("line-A-id")]
        public int LineA_Id { get; set; }

        [XmlSerializer::XmlAttribute("line-B-id")]
        public int LineB_Id { get; set; }

        [XmlSerializer::XmlAttribute("line-C-id")]
        public int LineC_Id { get; set; }

        [XmlSerializer::XmlAttribute("line-D-id")]
        public int LineD_Id { get; set; }

        [XmlSerializer::XmlAttribute("double-line-id")]
        public int DoubleLine_Id { get; set; }

        public CoupledLine() { }
        /// <summary>
        /// Every argument is dereferenced, so none may be null; if a line's three lengths sum to
        /// zero its percentages come out NaN.
        /// </summary>
        public CoupledLine( PowerModelDoubleTransLine oDoubleLine,  PowerModelSingleTransLine oSingleLineA,  PowerModelSingleTransLine oSingleLineB,  PowerModelSingleTransLine oSingleLineC,  PowerModelSingleTransLine oSingleLineD)
        {

            LineA_Id = oSingleLineA.BranchNo;
            LineB_Id = oSingleLineB.BranchNo;
            LineC_Id = oSingleLineC.BranchNo;
            LineD_Id = oSingleLineD.BranchNo;

            DoubleLine_Id = oDoubleLine.DoubleTransLineNo;

            Line1Length_km = oSingleLineA.Length_km + oDoubleLine.Length_km + oSingleLineB.Length_km;
            Line2Length_km = oSingleLineC.Length_km + oDoubleLine.Length_km + oSingleLineD.Length_km ;

            Line1Start_percent = (oSingleLineA.Length_km * 100.0 / Line1Length_km);

            Line2Start_percent = oSingleLineC.Length_km * 100 / Line2Length_km;
            Line2End_percent = ((oSingleLineC.Length_km  + oDoubleLine.Length_km) * 100) / Line2Length_km;
        }

    }
}
