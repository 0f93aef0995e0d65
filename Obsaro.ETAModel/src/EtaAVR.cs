/*
 * Holds one regulator's settings as XML attributes and turns them into the engine's PSAVRData
 * structure. EtaAVRCollection.CopyIntoGalledorDll calls To_GALLEDOR_class on each entry in array
 * order and hands the whole array to SetPSAVRData in a single call, so the order of
 * AutomaticVoltageRegulators is the order the engine receives.
 */
using System;
using System.Xml.Serialization;
using PowerETAManagedIntf;


namespace Obsaro.ETAModel
{
	/// <summary>
    /// Defines the parameters for an AVR.
	/// </summary>
	public class EtaAVR
	{

        /// <summary>
        /// Copied unchanged into nGenBusNo; this class does not check it against the bus data.
        /// </summary>
        [XmlAttribute]
        public Int32 GenBusNo { get; set; }

        [XmlAttribute]
        public Double Ka { get; set; }

        [XmlAttribute]
        public Double Ta { get; set; }

        [XmlAttribute]
        public Double Ke { get; set; }

        [XmlAttribute]
        public Double Te { get; set; }

        [XmlAttribute]
        public Double Kf { get; set; }

        [XmlAttribute]
        public Double Tf { get; set; }

        [XmlAttribute]
        public Double Trec { get; set; }

        /// <summary>
        /// Paired limits such as Vrmin and Vrmax, or Efdmin and Efdmax, are passed on as given;
        /// nothing here checks that the minimum is below the maximum.
        /// </summary>
        [XmlAttribute]
        public Double Vrmax { get; set; }

        [XmlAttribute]
        public Double Vrmin { get; set; }

        [XmlAttribute]
        public Double Efdmin { get; set; }

        [XmlAttribute]
        public Double Efdmax { get; set; }

        [XmlAttribute]
        public Double Efd1 { get; set; }

        [XmlAttribute]
        public Double SEfd1 { get; set; }

        [XmlAttribute]
        public Double Efd2 { get; set; }

        [XmlAttribute]
        public Double SEfd2 { get; set; }

        /// <summary>
        /// Convert to GALLEDOR structure
        /// </summary>
        internal PSAVRData To_GALLEDOR_class()
        {
            // A new PSAVRData is built on every call, so later edits to this object do not reach
            // an array already sent. Each value goes across with no scaling, unit change or range
            // check.
            return new PSAVRData
            {
                nGenBusNo = this.GenBusNo,
                dKa = this.Ka,
                evroVia = this.Ta,
                dKe = this.Ke,
                dTe = this.Te,
                dKf = this.Kf,
                dTf = this.Tf,
                dTrec = this.Trec,
                dVrmax = this.Vrmax,
                dVrmin = this.Vrmin,
                dEfdmin = this.Efdmin,
                dEfdmax = this.Efdmax,
                dEfd1 = this.Efd1,
                dSEfd1 = this.SEfd1,
                dEfd2 = this.Efd2,
                dSEfd2 = this.SEfd2
            };
        }
    }   // public class EtaAVR
}
