/*
 * Holds one governor's settings as XML attributes and converts them into the engine's
 * PSGovernorData structure. EtaGovernorCollection.CopyIntoGalledorDll calls To_GALLEDOR_class on
 * each element of Governors in index order and sends the resulting array to SetPSGovernorData
 * once; with an empty array nothing is sent and 0 is returned.
 */
using System;
using System.Xml.Serialization;
using PowerETAManagedIntf;


namespace Obsaro.ETAModel
{
	/// <summary>
	/// Defines the parameters for a governor.
	/// </summary>
	public class EtaGovernor
	{
        /// <summary>
        /// Copied unchanged into nGenBusNo; this class does not check that such a bus exists.
        /// </summary>
        [XmlAttribute]
        public Int32 GenBusNo { get; set; }

        [XmlAttribute]
        public Double Droop { get; set; }

        [XmlAttribute]
        public Double T1 { get; set; }

        [XmlAttribute]
        public Double T2 { get; set; }

        [XmlAttribute]
        public Double T3 { get; set; }

        /// <summary>
        /// Pmin and Pmax go across as given; no ordering between them is enforced here.
        /// </summary>
        [XmlAttribute]
        public Double Pmin { get; set; }

        [XmlAttribute]
        public Double Pmax { get; set; }

        [XmlAttribute]
        public Double Pup { get; set; }

        [XmlAttribute]
        public Double Pdown { get; set; }

        [XmlAttribute]
        public Double Thp { get; set; }

        [XmlAttribute]
        public Double Trh { get; set; }

        [XmlAttribute]
        public Double Tip { get; set; }

        [XmlAttribute]
        public Double TLp { get; set; }

        /// <summary>
        /// Each of the four paired values is one property holding the combined figure, sent to a
        /// single matching field, for example K1plusK2 to dK1plusK2.
        /// </summary>
        [XmlAttribute]
        public Double K1plusK2 { get; set; }

        [XmlAttribute]
        public Double K3plusK4 { get; set; }

        [XmlAttribute]
        public Double K5plusK6 { get; set; }

        [XmlAttribute]
        public Double K7plusK8 { get; set; }

        /// <summary>
        /// Convert this object to a GALLEDOR structure.
        /// </summary>
        internal PSGovernorData To_GALLEDOR_class()
        {
            // A fresh PSGovernorData is built on each call and every property is copied one to
            // one, with no default filled in and no conversion.
            return new PSGovernorData
            {
                nGenBusNo = this.GenBusNo,
                dDroop = this.Droop,
                dT1 = this.T1,
                dT2 = this.T2,
                dT3 = this.T3,
                dPmin = this.Pmin,
                dPmax = this.Pmax,
                dPup = this.Pup,
                dPdown = this.Pdown,
                dThp = this.Thp,
                dTrh = this.Trh,
                dTip = this.Tip,
                dTLp = this.TLp,
                dK1plusK2 = this.K1plusK2,
                dK3plusK4 = this.K3plusK4,
                dK5plusK6 = this.K5plusK6,
                dK7plusK8 = this.K7plusK8
            };
        }
    }   // public class EtaGovernor
}
