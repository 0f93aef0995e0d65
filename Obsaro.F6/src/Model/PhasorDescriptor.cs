/*
 * Pairs a label with a PMU phasor function for serialization as one output-vector element.
 * PhasorFunctionInteger and Copy give an integer view and a copied view of the same two values.
 */
using System.Xml.Serialization;


namespace Obsaro.F6.Model
{
    public class PhasorDescriptor
    {
        [XmlAttribute("phasor-label")]
        public string PhasorLabel { get; set; }

        [XmlAttribute("phasor-function")]
        public EPmuPhasorFunction PhasorFunction { get; set; }

        /// <summary>
        /// Casts both ways without range checks, so any integer is accepted as a function value.
        /// </summary>
        [XmlIgnore]
        public int PhasorFunctionInteger
        {
            get { return (int)PhasorFunction; }
            set { PhasorFunction = (EPmuPhasorFunction)value; }
        }

        public PhasorDescriptor()
        {
        }

        public PhasorDescriptor(string sPhasorLabel, EPmuPhasorFunction eFunction)
        {
            PhasorLabel = sPhasorLabel;
            PhasorFunction = eFunction;
        }

        /// <summary>
        /// Returns a new, independent instance on each get.
        /// </summary>
        public PhasorDescriptor Copy
        {
            get { return new PhasorDescriptor(PhasorLabel, PhasorFunction); }
        }

        [XmlIgnore]
        public bool IsVoltage
        {
            get { return (PhasorFunction == EPmuPhasorFunction.VA ||
                            PhasorFunction == EPmuPhasorFunction.VB ||
                            PhasorFunction == EPmuPhasorFunction.VC ||
                            PhasorFunction == EPmuPhasorFunction.VPlus); }
        }
    }
   
}
