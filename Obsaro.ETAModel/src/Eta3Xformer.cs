using System;
using System.Xml.Serialization;
using PowerETAManagedIntf;

namespace Obsaro.ETAModel
{
	/// <summary>
	/// Defines the collection parameters for a 3-winding transformer.
	/// </summary>
	public class Eta3Xformer
	{

        /// <summary>
        /// Unique identifier for the transformer.
        /// </summary>
        [XmlAttribute]
        public Int32 TfrNo { get; set; }

        /// <summary>
        /// The from-bus ID for the primary winding connection.
        /// </summary>
        [XmlAttribute]
        public Int32 PrimBusNo { get; set; }

        /// <summary>
        /// The from-bus ID for the secondary winding connection.
        /// </summary>
        [XmlAttribute]
        public Int32 SecBusNo { get; set; }

        /// <summary>
        /// The from-bus ID for the tertiary winding connection.
        /// </summary>
        [XmlAttribute]
        public Int32 TerBusNo { get; set; }
 
        /// <summary>
        /// Winding configuration for the primary winding (e.g., wye or delta
        /// connected).
        /// </summary>
        [XmlAttribute]
        public Char PrimConfig { get; set; }

        /// <summary>
        /// Winding configuration for the secondary winding (e.g., wye or delta
        /// connected).
        /// </summary>
        [XmlAttribute]
        public Char SecConfig { get; set; }

        /// <summary>
        /// Winding configuration for the tertiary winding (e.g., wye or delta
        /// connected).
        /// </summary>
        [XmlAttribute]
        public Char TerConfig { get; set; }

        /// <summary>
        /// The phase shift (in degrees) between primary and secondary windings.
        /// </summary>
        [XmlAttribute]
        public Int32 PhaseShift	{ get; set; }

        /// <summary>
        /// The apparent power rating (in MVA) for the transformer.
        /// </summary>
        [XmlAttribute]
        public Double MVARating	{ get; set; }

        /// <summary>
        /// This field defines the number of tap positions from the nominal tap position as
        /// a per unit of the nominal voltage for the primary winding.
        /// </summary>
        [XmlAttribute]
        public Double PriTapinPU { get; set; }

        /// <summary>
        /// This field defines the number of tap positions from the nominal tap position as
        /// a per unit of the nominal voltage for the secondary winding.
        /// </summary>
        [XmlAttribute]
        public Double SecTapinPU { get; set; }

        /// <summary>
        /// This field defines the number of tap positions from the nominal tap position as
        /// a per unit of the nominal voltage for the tertiary winding.
        /// </summary>
        [XmlAttribute]
        public Double TerTapinPU { get; set; }

        /// <summary>
        /// Positive sequence resistance between primary and secondary windings.
        /// </summary>
        [XmlAttribute]
        public Double R1PS { get; set; }

        /// <summary>
        /// Positive sequence reactance between primary and secondary windings.
        /// </summary>
        [XmlAttribute]
        public Double X1PS { get; set; }

        /// <summary>
        /// Zero sequence resistance between primary and secondary windings.
        /// </summary>
        [XmlAttribute]
        public Double R0PS { get; set; }

        /// <summary>
        /// Zero sequence reactance between primary and secondary windings.
        /// </summary>
        [XmlAttribute]
        public Double X0PS { get; set; }

        /// <summary>
        /// Positive sequence resistance between secondary and tertiary windings.
        /// </summary>
        [XmlAttribute]
        public Double R1ST { get; set; }

        /// <summary>
        /// Positive sequence reactance between secondary and tertiary windings.
        /// </summary>
        [XmlAttribute]
        public Double X1ST { get; set; }

        /// <summary>
        /// Zero sequence resistance between secondary and tertiary windings.
        /// </summary>
        [XmlAttribute]
        public Double R0ST { get; set; }

        /// <summary>
        /// Zero sequence reactance between secondary and tertiary windings.
        /// </summary>
        [XmlAttribute]
        public Double X0ST { get; set; }

        /// <summary>
        /// Positive sequence resistance between primary and tertiary windings.
        /// </summary>
        [XmlAttribute]
        public Double R1PT { get; set; }

        /// <summary>
        /// Positive sequence reactance between primary and tertiary windings.
        /// </summary>
        [XmlAttribute]
        public Double X1PT { get; set; }

        /// <summary>
        /// Zero sequence resistance between primary and tertiary windings.
        /// </summary>
        [XmlAttribute]
        public Double R0PT { get; set; }

        /// <summary>
        /// Zero sequence reactance between primary and tertiary windings.
        /// </summary>
        [XmlAttribute]
        public Double X0PT { get; set; }

        /// <summary>
        /// This field defines the resistance (in ohms) in the primary winding, if any.
        /// </summary>
        [XmlAttribute]
        public Double RnHV { get; set; }

        /// <summary>
        /// This field defines the reactance (in ohms) in the primary winding, if any.
        /// </summary>
        [XmlAttribute]
        public Double XnHV { get; set; }

        /// <summary>
        /// This field defines the resistance (in ohms) in the secondary winding, if any.
        /// </summary>
        [XmlAttribute]
        public Double RnLV { get; set; }

        /// <summary>
        /// This field defines the reactance (in ohms) in the secondary winding, if any.
        /// </summary>
        [XmlAttribute]
        public Double XnLV { get; set; }

        /// <summary>
        /// This field defines the resistance (in ohms) in the tertiary winding, if any.
        /// </summary>
        [XmlAttribute]
        public Double RnTV { get; set; }

        /// <summary>
        /// This field defines the reactance (in ohms) in the tertiary winding, if any.
        /// </summary>
        [XmlAttribute]
        public Double XnTV { get; set; }

        /// <summary>
		/// Default ctor.
		/// </summary>
		public Eta3Xformer () 
		{
        }

		/// <summary>
		/// Copy ctor.
		/// </summary>
		/// <param name="oData">GALLEDOR structure</param>
		public Eta3Xformer (PSThreeWdgTfrData oData) 
        {
            // Copies from the engine structure. The names differ between the two sides, for
            // example dPriTapPU becomes PriTapinPU and cPrimconfig becomes PrimConfig. Keep this
            // list and To_GALLEDOR_class in step, so that new Eta3Xformer(d).To_GALLEDOR_class() gives
            // back the same values.
            this.TfrNo = oData.nTfrNo;

            this.PrimBusNo = oData.nPriBusNo;
            this.SecBusNo = oData.nSecBusNo;
            this.TerBusNo = oData.nTerBusNo;
            
            this.PrimConfig = oData.cPrimconfig;
            this.SecConfig = oData.cSecconfig;
            this.TerConfig = oData.cTerconfig;

            // nPhaseShift is an integer on both sides, so no rounding happens here.
            this.PhaseShift = oData.nPhaseShift;
            this.MVARating = oData.dMVARating;
            this.PriTapinPU = oData.dPriTapPU;
            this.SecTapinPU = oData.dSecTapPU;
            this.TerTapinPU = oData.dTerTapPU;

            this.R1PS = oData.dR1PS;
            this.X1PS = oData.dX1PS;
            this.R0PS = oData.dR0PS;
            this.X0PS = oData.dX0PS;

            this.R1ST = oData.dR1ST;
            this.X1ST = oData.dX1ST;
            this.R0ST = oData.dR0ST;
            this.X0ST = oData.dX0ST;

            this.R1PT = oData.dR1PT;
            this.X1PT = oData.dX1PT;
            this.R0PT = oData.dR0PT;
            this.X0PT = oData.dX0PT;

            // HV, LV and TV map to the primary, secondary and tertiary windings, matching the
            // summaries above.
            this.RnHV = oData.dRnHV;
            this.XnHV = oData.dXnHV;

            this.RnLV = oData.dRnLV;
            this.XnLV = oData.dXnLV;

            this.RnTV = oData.dRnTV;
            this.XnTV = oData.dXnTV;
        }

		/// <summary>
        /// Convert this object to a GALLEDOR structure.
		/// </summary>
        internal PSThreeWdgTfrData To_GALLEDOR_class()
        {
            // The reverse of the copy constructor, with every field mapped back under its engine
            // name. A property added to this class needs a line both here and in the copy
            // constructor, or it is lost in one direction.
            return new PSThreeWdgTfrData
            {
                nTfrNo = this.TfrNo,
                nPriBusNo = this.PrimBusNo,
                nSecBusNo = this.SecBusNo,
                nTerBusNo = this.TerBusNo,
                cPrimconfig = this.PrimConfig,
                cSecconfig = this.SecConfig,
                cTerconfig = this.TerConfig,
                nPhaseShift = this.PhaseShift,
                dMVARating = this.MVARating,
                dPriTapPU = this.PriTapinPU,
                dSecTapPU = this.SecTapinPU,
                dTerTapPU = this.TerTapinPU,
                dR1PS = this.R1PS,
                dX1PS = this.X1PS,
                dR0PS = this.R0PS,
                dX0PS = this.X0PS,
                dR1ST = this.R1ST,
                dX1ST = this.X1ST,
                dR0ST = this.R0ST,
                dX0ST = this.X0ST,
                dR1PT = this.R1PT,
                dX1PT = this.X1PT,
                dR0PT = this.R0PT,
                dX0PT = this.X0PT,
                dRnHV = this.RnHV,
                dXnHV = this.XnHV,
                dRnLV = this.RnLV,
                dXnLV = this.XnLV,
                dRnTV = this.RnTV,
                dXnTV = this.XnTV
            };
        }
    }   // public class Eta3Xformer
}
