/*
 * Holds the settings of one synchronous generator for XML serialization and transfers them to an
 * engine-side EtaSynchronousGenerator. The integer settings are plain properties, and each
 * electrical quantity is a FormulaHolder<double>. Create builds a new instance and can fill it
 * with a preset, and XML reading can also fill it through the property setters. SetContext gives
 * one FormulaContext to all 21 holders. CopyToETA calls SetContext as its first step, so callers
 * need not call it first, then reads each holder's CurrentValue once and writes it onto the engine
 * object, which receives values rather than the holders themselves.
 */
using System.Xml;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    public class PowerModelSynchronousGenerator : IFormulaOwner
    {
        [XmlAttribute("label")]
        public string Label { get; set; }

        /// <summary>
        /// Create leaves this at zero, and CopyToETA does not read it.
        /// </summary>
        [XmlAttribute("bus-id")]
        public int BusId { get; set; }

        /// <summary>
        /// Create sets this from its first argument, and CopyToETA writes it to the engine object's
        /// GenNo.
        /// </summary>
        [XmlAttribute("generator-id")]
        public int GenNo { get; set; }

        [XmlAttribute("no-of-units")]
        public int NoOfUnits { get; set; }

        [XmlAttribute("no-of-poles")]
        public int Poles { get; set; }

	    /// <summary>
	    /// Each holder field is readonly and is created once per instance. The paired setter copies
	    /// an incoming holder into the field instead of swapping the reference, so the holder that
	    /// SetContext and CopyToETA reach is the same one the property getter returns.
	    /// </summary>
	    private readonly FormulaHolder<double> m_oMVARating = new FormulaHolder<double>();
        [XmlElement("MVA-rating")]
        public FormulaHolder<double> MVARating { get { return m_oMVARating; } set { m_oMVARating.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oSpVoltage = new FormulaHolder<double>();
        [XmlElement("specified-voltage")]
        public FormulaHolder<double> SpVoltage { get { return m_oSpVoltage; } set { m_oSpVoltage.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oPscheduleg = new FormulaHolder<double>();
        [XmlElement("scheduled-real-power")]
        public FormulaHolder<double> Pscheduleg { get { return m_oPscheduleg; } set { m_oPscheduleg.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oQmin = new FormulaHolder<double>();
        [XmlElement("Q-min")]
        public FormulaHolder<double> Qmin { get { return m_oQmin; } set { m_oQmin.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oQmax = new FormulaHolder<double>();
        [XmlElement("Q-max")]
        public FormulaHolder<double> Qmax { get { return m_oQmax; } set { m_oQmax.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oRa = new FormulaHolder<double>();
        [XmlElement("Ra")]
        public FormulaHolder<double> Ra { get { return m_oRa; } set { m_oRa.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oXd = new FormulaHolder<double>();
        [XmlElement("Xd")]
        public FormulaHolder<double> Xd { get { return m_oXd; } set { m_oXd.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oXq = new FormulaHolder<double>();
        [XmlElement("XQ")]
        public FormulaHolder<double> Xq { get { return m_oXq; } set { m_oXq.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oXdDash = new FormulaHolder<double>();
        [XmlElement("XD-dash")]
        public FormulaHolder<double> XDdash { get { return m_oXdDash; } set { m_oXdDash.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oXqDash = new FormulaHolder<double>();
        [XmlElement("XQ-dash")]
        public FormulaHolder<double> XQdash { get { return m_oXqDash; } set { m_oXqDash.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oXdDoubleDash = new FormulaHolder<double>();
        [XmlElement("XD-double-dash")]
        public FormulaHolder<double> XDdoubledash { get { return m_oXdDoubleDash; } set { m_oXdDoubleDash.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oXqDoubleDash = new FormulaHolder<double>();
        [XmlElement("XQ-double-dash")]
        public FormulaHolder<double> XQdoubledash { get { return m_oXqDoubleDash; } set { m_oXqDoubleDash.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oXp = new FormulaHolder<double>();
        [XmlElement("Xp")]
        public FormulaHolder<double> Xp { get { return m_oXp; } set { m_oXp.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oTdoDash = new FormulaHolder<double>();
        [XmlElement("Tdo-dash")]
        public FormulaHolder<double> Tdodash { get { return m_oTdoDash; } set { m_oTdoDash.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oTqoDash = new FormulaHolder<double>();
        [XmlElement("Tqo-dash")]
        public FormulaHolder<double> Tqodash { get { return m_oTqoDash; } set { m_oTqoDash.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oTdoDoubleDash = new FormulaHolder<double>();
        [XmlElement("Tdo-double-dash")]
        public FormulaHolder<double> Tdodoubledash { get { return m_oTdoDoubleDash; } set { m_oTdoDoubleDash.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oTqoDoubleDash = new FormulaHolder<double>();
        [XmlElement("Tqo-double-dash")]
        public FormulaHolder<double> Tqodoubledash { get { return m_oTqoDoubleDash; } set { m_oTqoDoubleDash.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oInertiaConst = new FormulaHolder<double>();
        [XmlElement("InertiaConst")]
        public FormulaHolder<double> InertiaConst { get { return m_oInertiaConst; } set { m_oInertiaConst.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oDampingFactor = new FormulaHolder<double>();
        [XmlElement("damping-factor")]
        public FormulaHolder<double> DampingFactor { get { return m_oDampingFactor; } set { m_oDampingFactor.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oRn = new FormulaHolder<double>();
        [XmlElement("Rn")]
        public FormulaHolder<double> Rn { get { return m_oRn; } set { m_oRn.CopyFrom(value); } }

	    private readonly FormulaHolder<double> m_oXn = new FormulaHolder<double>();
        [XmlElement("Xn")]
        public FormulaHolder<double> Xn { get { return m_oXn; } set { m_oXn.CopyFrom(value); } }

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances when it reads
		/// XML; all holders are already built by their field initializers.
		/// </summary>
		public PowerModelSynchronousGenerator()
		{
		}

	    /// <summary>
	    /// Builds a generator with the given number and label. Only GEN1 receives preset values;
	    /// for any other type NoOfUnits and Poles stay zero and each holder keeps the state its
	    /// constructor gave it. BusId is never set here.
	    /// </summary>
	    public static PowerModelSynchronousGenerator Create(int iGenNo, eSyncGenerator type, string sDefaultLabel)
		{
			var oGenerator = new PowerModelSynchronousGenerator();
			oGenerator.GenNo = iGenNo;
			oGenerator.Label = sDefaultLabel;
			// GEN1 preset: one unit, two poles and a rating of 1000, with Qmin -0.3 and Qmax 0.3
			// giving a reactive range symmetric about zero and a scheduled real power of 0.5
			// inside it.
			if(type==eSyncGenerator.GEN1)
			{
				oGenerator.NoOfUnits = 1;
				oGenerator.Poles = 2;
				// Values go into the existing holders through CurrentValue, so the holder
				// instances created by the field initializers are kept.
				oGenerator.MVARating.CurrentValue = 1000;
				oGenerator.SpVoltage.CurrentValue = 1;
				oGenerator.Pscheduleg.CurrentValue = 0.5;
				oGenerator.Qmin.CurrentValue = -0.3;
				oGenerator.Qmax.CurrentValue = 0.3;
				oGenerator.Ra.CurrentValue = 0.003;
				oGenerator.XDdash.CurrentValue = 0.32;
				oGenerator.XQdash.CurrentValue = 0.73;
				oGenerator.Xd.CurrentValue = 1.8;
				oGenerator.Xq.CurrentValue = 1.8;
				oGenerator.Xp.CurrentValue = 0.19;
				oGenerator.XDdoubledash.CurrentValue = 0.24;
				oGenerator.XQdoubledash.CurrentValue = 0.27;
				oGenerator.Tdodash.CurrentValue = 5.0;
				oGenerator.Tqodash.CurrentValue = 3.61;
				oGenerator.Tdodoubledash.CurrentValue = 0.042;
				oGenerator.Tqodoubledash.CurrentValue = 0.2;
				oGenerator.InertiaConst.CurrentValue = 5.6;
				// Damping, Rn and Xn are set explicitly to zero, so GEN1 starts with no damping
				// and no neutral impedance in these holders.
				oGenerator.DampingFactor.CurrentValue = 0;
				oGenerator.Rn.CurrentValue = 0;
				oGenerator.Xn.CurrentValue = 0;
			}
			return oGenerator;
		}

	    /// <summary>
	    /// Attaches the context, then copies the current value of each holder into the engine
	    /// object; the bus comes from the connection's from-bus, not from BusId.
	    /// </summary>
	    internal void CopyToETA(OneBusConnection cx, EtaSynchronousGenerator oSynchronousGenerator, FormulaContext oContext)
		{
			// The context is attached before any CurrentValue below is read, so every read in this
			// method happens with this context in place.
			SetContext(oContext);
			// Integer settings are copied as they stand; NoOfUnits and Poles are zero here unless
			// Create used GEN1 or XML supplied them.
			oSynchronousGenerator.GenNo = GenNo;
			oSynchronousGenerator.BusNo = cx.m_FromBus;
			oSynchronousGenerator.NoOfUnits = NoOfUnits;
			oSynchronousGenerator.Poles = Poles;
			// Each quantity is copied as its current value at this moment. Changing a holder
			// afterwards does not change the engine object until CopyToETA runs again.
			oSynchronousGenerator.MVARating = MVARating.CurrentValue;
			oSynchronousGenerator.SpVoltage = SpVoltage.CurrentValue;
			oSynchronousGenerator.Pscheduleg =  Pscheduleg.CurrentValue;
			oSynchronousGenerator.Qmin = Qmin.CurrentValue;
			oSynchronousGenerator.Qmax = Qmax.CurrentValue;
			oSynchronousGenerator.Ra = Ra.CurrentValue;
			oSynchronousGenerator.XDdash = XDdash.CurrentValue;
			oSynchronousGenerator.XQdash = XQdash.CurrentValue;
			oSynchronousGenerator.Xd = Xd.CurrentValue;
			oSynchronousGenerator.Xq = Xq.CurrentValue;
			oSynchronousGenerator.Xp = Xp.CurrentValue;
			oSynchronousGenerator.XDdoubledash = XDdoubledash.CurrentValue;
			oSynchronousGenerator.XQdoubledash = XQdoubledash.CurrentValue;
			oSynchronousGenerator.Tdodash = Tdodash.CurrentValue;
			oSynchronousGenerator.Tqodash = Tqodash.CurrentValue;
			oSynchronousGenerator.Tdodoubledash = Tdodoubledash.CurrentValue;
			oSynchronousGenerator.Tqodoubledash = Tqodoubledash.CurrentValue;
			oSynchronousGenerator.InertiaConst = InertiaConst.CurrentValue;
			oSynchronousGenerator.DampingFactor = DampingFactor.CurrentValue;
			oSynchronousGenerator.Rn = Rn.CurrentValue;
			oSynchronousGenerator.Xn = Xn.CurrentValue;
		}

		/// <summary>
		/// Passes one context to every holder field in a single call. A holder added to this class
		/// must also be added to this list and to CopyToETA; otherwise it never receives the
		/// context and is never sent to the engine.
		/// </summary>
		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, 
				m_oMVARating, 
				m_oSpVoltage,
				m_oPscheduleg,
				m_oQmin,
				m_oQmax,
				m_oRa,
				m_oXdDash, 
				m_oXqDash, 
				m_oXd, 
				m_oXq, 
				m_oXdDoubleDash, 
				m_oXqDoubleDash, 
				m_oXp,
				m_oTdoDash,
				m_oTqoDash,
				m_oTdoDoubleDash,
				m_oTqoDoubleDash,  
				m_oInertiaConst,
				m_oDampingFactor, 
				m_oRn, 
				m_oXn);
		}		
	}
}
