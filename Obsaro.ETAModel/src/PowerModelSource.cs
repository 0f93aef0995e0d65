/*
 * Holds a source's number and eight formula-held settings, on top of Label and Enabled, which come
 * from PowerModelLoadSourceBase. Create fills these from one of seven presets. CopyToETA attaches
 * a formula context to every holder, the base ones included, and then reads each CurrentValue into
 * an EtaSource. The overridden SetContext runs the base version first and then registers this
 * class's eight holders, so a call made through the base type reaches both sets.
 */
using System;
using System.Xml.Serialization;

namespace Obsaro.ETAModel {
	/// <summary>
	/// This object holds the persistent data for a Source of the ETA model.
	/// It is importable and exportable to and from the GUI model (ETADeviceDoc object customization data)
	/// </summary>
	public class PowerModelSource : PowerModelLoadSourceBase {

		#region Attributes

		[XmlAttribute("source-id")]
		public int SourceNo { get; set; }

		#endregion

		#region Source/Generation Params

		/// <summary>
		/// Setters copy into the existing holders, so the eight fields keep their identity for
		/// SetContext after deserialization assigns a property.
		/// </summary>
		[XmlElement("specified-voltage")]
		public FormulaEngine.FormulaHolder<double> SpVoltage {
			get { return m_oSpVoltage; }
			set { m_oSpVoltage.CopyFrom(value); }
		}

		[XmlElement("scheduled-real-power")]
		public FormulaEngine.FormulaHolder<double> Pscheduleg {
			get { return m_oPscheduleg; }
			set { m_oPscheduleg.CopyFrom(value); }
		}

		[XmlElement("r1")]
		public FormulaEngine.FormulaHolder<double> R1 {
			get { return m_oR1; }
			set { m_oR1.CopyFrom(value); }
		}

		[XmlElement("x1")]
		public FormulaEngine.FormulaHolder<double> X1 {
			get { return m_oX1; }
			set { m_oX1.CopyFrom(value); }
		}

		[XmlElement("r0")]
		public FormulaEngine.FormulaHolder<double> R0 {
			get { return m_oR0; }
			set { m_oR0.CopyFrom(value); }
		}

		[XmlElement("x0")]
		public FormulaEngine.FormulaHolder<double> X0 {
			get { return m_oX0; }
			set { m_oX0.CopyFrom(value); }
		}

		[XmlElement("Q-min")]
		public FormulaEngine.FormulaHolder<double> Qmin {
			get { return m_oQmin; }
			set { m_oQmin.CopyFrom(value); }
		}

		[XmlElement("Q-max")]
		public FormulaEngine.FormulaHolder<double> Qmax {
			get { return m_oQmax; }
			set { m_oQmax.CopyFrom(value); }
		}

		#endregion

		#region Private Data

		private FormulaEngine.FormulaHolder<double> m_oSpVoltage = new Obsaro.FormulaEngine.FormulaHolder<double>("SpVoltage", "");
		private FormulaEngine.FormulaHolder<double> m_oPscheduleg = new Obsaro.FormulaEngine.FormulaHolder<double>("Pscheduleg", "");
		private FormulaEngine.FormulaHolder<double> m_oR1 = new Obsaro.FormulaEngine.FormulaHolder<double>("R1", "");
		private FormulaEngine.FormulaHolder<double> m_oX1 = new Obsaro.FormulaEngine.FormulaHolder<double>("X1", "");
		private FormulaEngine.FormulaHolder<double> m_oR0 = new Obsaro.FormulaEngine.FormulaHolder<double>("R0", "");
		private FormulaEngine.FormulaHolder<double> m_oX0 = new Obsaro.FormulaEngine.FormulaHolder<double>("X0", "");
		private FormulaEngine.FormulaHolder<double> m_oQmin = new Obsaro.FormulaEngine.FormulaHolder<double>("Qmin", "");
		private FormulaEngine.FormulaHolder<double> m_oQmax = new Obsaro.FormulaEngine.FormulaHolder<double>("Qmax", "");

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs an instance with default values.
		/// </summary>
		public PowerModelSource() { }
		#endregion

		#region Object Creator

		/// <summary>
		/// Every preset sets SpVoltage 1.0 and a Qmin below Qmax; S2, for example, allows -1.0 to
		/// 1.5. TGF stands apart with R0 10 and X0 9999000 against R1 0.0001 and X1 0.00167.
		/// Enabled is set true before the switch, so an unlisted type still yields an enabled
		/// source with its number and label but with all eight holders left unassigned.
		/// </summary>
		public static PowerModelSource Create(int iSourceNo, eSource type, string sDefaultLabel) {
			PowerModelSource oData = new PowerModelSource();
			oData.SourceNo = iSourceNo;
			oData.Label = sDefaultLabel;
			oData.Enabled.CurrentValue = true;

			switch (type) {
			case eSource.S1:
				oData.SpVoltage.CurrentValue = 1.0;
				oData.Pscheduleg.CurrentValue = 0.800000;
				oData.Qmin.CurrentValue = -1.00000;
				oData.Qmax.CurrentValue = 1.00000;
				oData.R1.CurrentValue = 0.001000;
				oData.X1.CurrentValue = 0.04438;
				oData.R0.CurrentValue = 0.00102;
				oData.X0.CurrentValue = 0.04438;
				break;
			// S2 and MI use the same impedances, 0.0004 and 0.04, and differ only in Pscheduleg
			// and the Q limits.
			case eSource.S2:
				oData.SpVoltage.CurrentValue = 1.0;
				oData.Pscheduleg.CurrentValue = 2.0;
				oData.Qmin.CurrentValue = -1.0;
				oData.Qmax.CurrentValue = 1.5;
				oData.R1.CurrentValue = 0.0004;
				oData.X1.CurrentValue = 0.04;
				oData.R0.CurrentValue = 0.0004;
				oData.X0.CurrentValue = 0.04;
				break;
			case eSource.S3:
				oData.SpVoltage.CurrentValue = 1.0;
				oData.Pscheduleg.CurrentValue = 8.0;
				oData.Qmin.CurrentValue = -6.0;
				oData.Qmax.CurrentValue = 6.0;
				oData.R1.CurrentValue = 0.0002;
				oData.X1.CurrentValue = 0.02;
				oData.R0.CurrentValue = 0.0002;
				oData.X0.CurrentValue = 0.02;
				break;
			case eSource.TGF:
				oData.SpVoltage.CurrentValue = 1.0;
				oData.Pscheduleg.CurrentValue = 0.6;
				oData.Qmin.CurrentValue = -0.3;
				oData.Qmax.CurrentValue = 0.3;
				oData.R1.CurrentValue = 0.0001;
				oData.X1.CurrentValue = 0.00167;
				oData.R0.CurrentValue = 10;
				oData.X0.CurrentValue = 9999000;
				break;
			case eSource.MI:
				oData.SpVoltage.CurrentValue = 1.0;
				oData.Pscheduleg.CurrentValue = 8.0;
				oData.Qmin.CurrentValue = -3.0;
				oData.Qmax.CurrentValue = 3.0;
				oData.R1.CurrentValue = 0.0004;
				oData.X1.CurrentValue = 0.04;
				oData.R0.CurrentValue = 0.0004;
				oData.X0.CurrentValue = 0.04;
				break;
			case eSource.MI1:
				oData.SpVoltage.CurrentValue = 1.0;
				oData.Pscheduleg.CurrentValue = 10.0;
				oData.Qmin.CurrentValue = -6.0;
				oData.Qmax.CurrentValue = 7.0;
				oData.R1.CurrentValue = 0.0001;
				oData.X1.CurrentValue = 0.1;
				oData.R0.CurrentValue = 0.001;
				oData.X0.CurrentValue = 0.1;
				break;
			// MI2 repeats S3's impedances, 0.0002 and 0.02, with a smaller Pscheduleg of 1.0 and
			// limits of -3.0 to 3.0 instead of -6.0 to 6.0.
			case eSource.MI2:
				oData.SpVoltage.CurrentValue = 1.0;
				oData.Pscheduleg.CurrentValue = 1.0;
				oData.Qmin.CurrentValue = -3.0;
				oData.Qmax.CurrentValue = 3.0;
				oData.R1.CurrentValue = 0.0002;
				oData.X1.CurrentValue = 0.02;
				oData.R0.CurrentValue = 0.0002;
				oData.X0.CurrentValue = 0.02;
				break;
			} // switch (type)
			return oData;
		}

		#endregion

		#region Import/Export of Data
		/// <summary>
		/// The source number written is the iSourceNo argument, not this.SourceNo, so the caller
		/// sets the engine numbering. The bus comes from cx.m_FromBus, and Enabled and Label are
		/// not passed to the EtaSource.
		/// </summary>
		internal void CopyToETA(int iSourceNo, OneBusConnection cx, EtaSource oEtaSource, Obsaro.FormulaEngine.FormulaContext oContext) {
			// Because SetContext is overridden, this call also attaches the context to the base
			// class holders before any CurrentValue read below.
			SetContext(oContext);
			oEtaSource.SourceNo = iSourceNo;
			oEtaSource.FromBusNo = cx.m_FromBus;
			oEtaSource.SpVoltage = this.SpVoltage.CurrentValue;
			oEtaSource.Pscheduleg = this.Pscheduleg.CurrentValue;
			oEtaSource.Qmin = this.Qmin.CurrentValue;
			oEtaSource.Qmax = this.Qmax.CurrentValue;
			oEtaSource.R1 = this.R1.CurrentValue;
			oEtaSource.X1 = this.X1.CurrentValue;
			oEtaSource.R0 = this.R0.CurrentValue;
			oEtaSource.X0 = this.X0.CurrentValue;
		}
		#endregion

		#region IFormulaOwner Members

		/// <summary>
		/// The base holders get the context first, then these eight. A new holder field must also
		/// be listed here for it to receive the context.
		/// </summary>
		public override void SetContext(FormulaEngine.FormulaContext oContext) {
			base.SetContext(oContext);
			FormulaEngine.FormulaContextSupport.SetContexts(oContext,
				m_oSpVoltage,
				m_oPscheduleg,
				m_oQmin,
				m_oQmax,
				m_oR1,
				m_oX1,
				m_oR0,
				m_oX0);
		}

		#endregion

	} // class PowerModelSource

} // namespace Obsaro.ETAModel
