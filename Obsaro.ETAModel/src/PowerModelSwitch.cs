/*
 * Holds a switch's four resistances and six per-phase closing times as formula holders for XML
 * persistence and passes their current values to an EtaSwitch. Create fills them from one of three
 * presets. CopyToETA attaches a formula context through SetContext and then reads each
 * CurrentValue in turn. Unlike the other power-model classes it carries no label, number or bus,
 * and Create takes only the preset type.
 */
using System;
using System.Xml.Serialization;

namespace Obsaro.ETAModel {
	/// <summary>
	/// This object holds the persistent data for a Switch of the ETA model.
	/// It is importable and exportable to and from the GUI model (ETADeviceDoc object customization data)
	/// </summary>
	public class PowerModelSwitch : Obsaro.FormulaEngine.IFormulaOwner {

		#region Attributes

		#endregion

		#region Switch Params

		/// <summary>
		/// Setters copy into the holders created with the instance, so all ten fields stay the same
		/// objects that SetContext registers, including after XML deserialization.
		/// </summary>
		[XmlElement("initial-R-closed")]
		public FormulaEngine.FormulaHolder<double> InitialResClosed {
			get { return m_oInitialResClosed; }
			set { m_oInitialResClosed.CopyFrom(value); }
		}

		[XmlElement("pre-insertion-R")]
		public FormulaEngine.FormulaHolder<double> PIR {
			get { return m_oPIR; }
			set { m_oPIR.CopyFrom(value); }
		}

		[XmlElement("open-R")]
		public FormulaEngine.FormulaHolder<double> ResOpen {
			get { return m_oResOpen; }
			set { m_oResOpen.CopyFrom(value); }
		}

		[XmlElement("closed-R")]
		public FormulaEngine.FormulaHolder<double> ResClosed {
			get { return m_oResClosed; }
			set { m_oResClosed.CopyFrom(value); }
		}

		/// <summary>
		/// The six closing-time properties use FormulaHolderTime instead of
		/// FormulaHolder&lt;double&gt;, yet Create sets them and CopyToETA reads them through
		/// CurrentValue just like the resistances.
		/// </summary>
		[XmlElement("ph-A-closing-R")]
		public Obsaro.Units.FormulaHolderTime PhAClosingRes {
			get { return m_oPhAClosingRes; }
			set { m_oPhAClosingRes.CopyFrom(value); }
		}

		[XmlElement("ph-B-closing-R")]
		public Obsaro.Units.FormulaHolderTime PhBClosingRes {
			get { return m_oPhBClosingRes; }
			set { m_oPhBClosingRes.CopyFrom(value); }
		}

		[XmlElement("ph-C-closing-R")]
		public Obsaro.Units.FormulaHolderTime PhCClosingRes {
			get { return m_oPhCClosingRes; }
			set { m_oPhCClosingRes.CopyFrom(value); }
		}

		[XmlElement("ph-A-closing-R-shorting")]
		public Obsaro.Units.FormulaHolderTime PhAClosingResShorting {
			get { return m_oPhAClosingResShorting; }
			set { m_oPhAClosingResShorting.CopyFrom(value); }
		}

		[XmlElement("ph-B-closing-R-shorting")]
		public Obsaro.Units.FormulaHolderTime PhBClosingResShorting {
			get { return m_oPhBClosingResShorting; }
			set { m_oPhBClosingResShorting.CopyFrom(value); }
		}

		[XmlElement("ph-C-closing-R-shorting")]
		public Obsaro.Units.FormulaHolderTime PhCClosingResShorting {
			get { return m_oPhCClosingResShorting; }
			set { m_oPhCClosingResShorting.CopyFrom(value); }
		}

		#endregion

		#region Private Data

		private FormulaEngine.FormulaHolder<double> m_oInitialResClosed = new Obsaro.FormulaEngine.FormulaHolder<double>("InitialResClosed", "");
		private FormulaEngine.FormulaHolder<double> m_oPIR = new Obsaro.FormulaEngine.FormulaHolder<double>("PIR", "");
		private FormulaEngine.FormulaHolder<double> m_oResOpen = new Obsaro.FormulaEngine.FormulaHolder<double>("ResOpen", "");
		private FormulaEngine.FormulaHolder<double> m_oResClosed = new Obsaro.FormulaEngine.FormulaHolder<double>("ResClosed", "");
		/// <summary>
		/// Each time holder is created in seconds, which sets how its value is
		/// shown.
		/// </summary>
		private Obsaro.Units.FormulaHolderTime m_oPhAClosingRes = new Obsaro.Units.FormulaHolderTime("PhAClosingRes", Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
		private Obsaro.Units.FormulaHolderTime m_oPhBClosingRes = new Obsaro.Units.FormulaHolderTime("PhBClosingRes", Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
		private Obsaro.Units.FormulaHolderTime m_oPhCClosingRes = new Obsaro.Units.FormulaHolderTime("PhCClosingRes", Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
		private Obsaro.Units.FormulaHolderTime m_oPhAClosingResShorting = new Obsaro.Units.FormulaHolderTime("PhAClosingResShorting", Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
		private Obsaro.Units.FormulaHolderTime m_oPhBClosingResShorting = new Obsaro.Units.FormulaHolderTime("PhBClosingResShorting", Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);
		private Obsaro.Units.FormulaHolderTime m_oPhCClosingResShorting = new Obsaro.Units.FormulaHolderTime("PhCClosingResShorting", Obsaro.Infrastructure.EDisplayUnitsTime.Seconds);

		#endregion

		#region Constructors
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor, and Create also starts from
		/// it, so every instance begins with the ten holders made by the field initializers.
		/// </summary>
		public PowerModelSwitch() { }
		#endregion

		#region Object Creator
		// hardcoded values for
		// SW1, 2, 3

		public static PowerModelSwitch Create(eSwitch type) {
			PowerModelSwitch oData = new PowerModelSwitch();

			// The three presets differ only in their four resistances, each a factor of ten apart:
			// SW1 uses 0.00001 for the initial, pre-insertion and closed values and 100000 for
			// open, SW2 uses 0.0001 and 10000, and SW3 uses 0.001 and 1000. An unlisted type
			// returns the holders unassigned.
			switch (type) {
			case eSwitch.SW1:
				oData.InitialResClosed.CurrentValue = 0.00001;
				oData.PIR.CurrentValue = 0.00001;
				oData.ResOpen.CurrentValue = 100000;
				oData.ResClosed.CurrentValue = 0.00001;
				// The closing times are identical in every preset and step by 0.002 per phase (A,
				// B, C at 0.002, 0.004, 0.006), and each phase's shorting time is 0.008 later,
				// giving 0.010, 0.012 and 0.014.
				oData.PhAClosingRes.CurrentValue = 0.002;
				oData.PhBClosingRes.CurrentValue = 0.004;
				oData.PhCClosingRes.CurrentValue = 0.006;
				oData.PhAClosingResShorting.CurrentValue = 0.010;
				oData.PhBClosingResShorting.CurrentValue = 0.012;
				oData.PhCClosingResShorting.CurrentValue = 0.014;
				break;
			case eSwitch.SW2:
				oData.InitialResClosed.CurrentValue = 0.0001;
				oData.PIR.CurrentValue = 0.0001;
				oData.ResOpen.CurrentValue = 10000;
				oData.ResClosed.CurrentValue = 0.0001;
				oData.PhAClosingRes.CurrentValue = 0.002;
				oData.PhBClosingRes.CurrentValue = 0.004;
				oData.PhCClosingRes.CurrentValue = 0.006;
				oData.PhAClosingResShorting.CurrentValue = 0.010;
				oData.PhBClosingResShorting.CurrentValue = 0.012;
				oData.PhCClosingResShorting.CurrentValue = 0.014;
				break;
			case eSwitch.SW3:
				oData.InitialResClosed.CurrentValue = 0.001;
				oData.PIR.CurrentValue = 0.001;
				oData.ResOpen.CurrentValue = 1000;
				oData.ResClosed.CurrentValue = 0.001;
				oData.PhAClosingRes.CurrentValue = 0.002;
				oData.PhBClosingRes.CurrentValue = 0.004;
				oData.PhCClosingRes.CurrentValue = 0.006;
				oData.PhAClosingResShorting.CurrentValue = 0.010;
				oData.PhBClosingResShorting.CurrentValue = 0.012;
				oData.PhCClosingResShorting.CurrentValue = 0.014;
				break;
			}// switch()

			// No formula context is attached yet; that happens only when SetContext or CopyToETA
			// runs.
			return oData;
		}
		#endregion

		#region Import/Export of Data

		/// <summary>
		/// Only CurrentValue is copied, so the engine never sees formulas. The context is set
		/// before the reads.
		/// </summary>
		internal void CopyToETA(EtaSwitch oEtaSwitch, Obsaro.FormulaEngine.FormulaContext oContext) {
			SetContext(oContext);
			oEtaSwitch.InitialResClosed = InitialResClosed.CurrentValue;
			oEtaSwitch.PIR = PIR.CurrentValue;
			oEtaSwitch.ResOpen = ResOpen.CurrentValue;
			oEtaSwitch.ResClosed = ResClosed.CurrentValue;
			oEtaSwitch.PhAClosingRes = PhAClosingRes.CurrentValue;
			oEtaSwitch.PhBClosingRes = PhBClosingRes.CurrentValue;
			oEtaSwitch.PhCClosingRes = PhCClosingRes.CurrentValue;
			oEtaSwitch.PhAClosingResShorting = PhAClosingResShorting.CurrentValue;
			oEtaSwitch.PhBClosingResShorting = PhBClosingResShorting.CurrentValue;
			oEtaSwitch.PhCClosingResShorting = PhCClosingResShorting.CurrentValue;
		}

		#endregion

		#region IFormulaOwner Members

		/// <summary>
		/// Hands all ten holders, four FormulaHolder&lt;double&gt; and six FormulaHolderTime, to
		/// SetContexts in one call; a holder left off this list would not receive the context
		/// before CopyToETA reads it.
		/// </summary>
		public void SetContext(Obsaro.FormulaEngine.FormulaContext oContext) {
			FormulaEngine.FormulaContextSupport.SetContexts(oContext,
				m_oInitialResClosed,
				m_oPIR,
				m_oResOpen,
				m_oResClosed,
				m_oPhAClosingRes,
				m_oPhBClosingRes,
				m_oPhCClosingRes,
				m_oPhAClosingResShorting,
				m_oPhBClosingResShorting,
				m_oPhCClosingResShorting);
		}

		#endregion

	}

}
