/*
 * Holds a magnetic branch's settings as XML-serializable data and copies them into an EtaMagBranch
 * for the engine. Create builds an instance from one of two built-in presets, filling five formula
 * holders and three parallel per-sample arrays from static tables. CopyToETA first attaches a
 * formula context to all five holders through SetContext, then reads each holder's CurrentValue
 * and copies the arrays element by element. The Samples count sets both the sizes of the new
 * arrays and how many entries are copied, so it must not exceed the length of Rm, Current or
 * Voltage.
 */
using System;
using System.Xml.Serialization;

namespace Obsaro.ETAModel {
	/// <summary>
	/// This object holds the persistent data for a Magnetic Branch of the ETA model.
	/// It is importable and exportable to and from the GUI model (ETADeviceDoc object customization data)
	/// </summary>
	public class PowerModelMagBranch : Obsaro.FormulaEngine.IFormulaOwner {

		#region Attributes

		[XmlAttribute("label")]
		public string Label { get; set; }

		[XmlAttribute("mag-branch-id")]
		public int MagBranchNo { get; set; }

		[XmlAttribute("bus-id")]
		public int BusId { get; set; }

		[XmlAttribute("type")]
		public int Type { get; set; }

		[XmlAttribute("num-samples")]
		public int Samples { get; set; }

		#endregion

		#region Base Magnetic Branch Params

		/// <summary>
		/// Each FormulaHolder setter copies the incoming value into the holder created with the
		/// field instead of replacing it, so the five fields never change identity and SetContext
		/// keeps reaching the same objects after XML deserialization assigns a property.
		/// </summary>
		[XmlElement("base-MVA-rating")]
		public FormulaEngine.FormulaHolder<double> BaseMVARating {
			get { return m_oBaseMVARating; }
			set { m_oBaseMVARating.CopyFrom(value); }
		}


		[XmlElement("remnant-flux-phase-a")]
		public FormulaEngine.FormulaHolder<double> Qa {
			get { return m_oQa; }
			set { m_oQa.CopyFrom(value); }
		}

		[XmlElement("remnant-flux-phase-b")]
		public FormulaEngine.FormulaHolder<double> Qb {
			get { return m_oQb; }
			set { m_oQb.CopyFrom(value); }
		}

		[XmlElement("remnant-flux-phase-c")]
		public FormulaEngine.FormulaHolder<double> Qc {
			get { return m_oQc; }
			set { m_oQc.CopyFrom(value); }
		}

		[XmlElement("winding-leakage-reactance")]
		public FormulaEngine.FormulaHolder<double> XbyR {
			get { return m_oXbyR; }
			set { m_oXbyR.CopyFrom(value); }
		}

		#endregion

		#region  Dynamic Branch Params

		/// <summary>
		/// XmlSerializer writes a double array marked as an attribute as one space-separated list;
		/// Rm, Current and Voltage are parallel arrays indexed by sample and must each hold at
		/// least Samples entries.
		/// </summary>
		[XmlAttribute("rm")]
		public double[] Rm {	get; set; }

		[XmlAttribute("current")]
		public double[] Current { get; set; }

		[XmlAttribute("voltage")]
		public double[] Voltage { get; set; }

		#endregion

		#region Private Data

		private FormulaEngine.FormulaHolder<double> m_oBaseMVARating = new FormulaEngine.FormulaHolder<double>("BaseMVARating", "");
		private FormulaEngine.FormulaHolder<double> m_oQa            = new FormulaEngine.FormulaHolder<double>("Qa", "");
		private FormulaEngine.FormulaHolder<double> m_oQb            = new FormulaEngine.FormulaHolder<double>("Qb", "");
		private FormulaEngine.FormulaHolder<double> m_oQc            = new FormulaEngine.FormulaHolder<double>("Qc", "");
		private FormulaEngine.FormulaHolder<double> m_oXbyR          = new FormulaEngine.FormulaHolder<double>("XbyR", "");

		#endregion

		#region Constructors
		/// <summary>
		/// Constructs an instance with default values.
		/// </summary>
		public PowerModelMagBranch() { }
		#endregion

		#region Object Creator
		// hardcoded values for
		// MB, MB1
		#region Magnetic Curve Data

		private static double[] MB_Voltages = new double[]{0.32413, 0.61284, 0.82512, 1.00000, 1.08024, 1.17334, 1.26450, 1.36094, 1.49469};
		/// <summary>
		/// Each of the six tables holds nine entries, matching the Samples value Create assigns,
		/// and within each Rm table every entry is the same value, 1000.0 for MB and 267.0 for MB1.
		/// </summary>
		private static double[] MB_Currents = new double[]{0.17740, 0.48764, 0.98085, 2.00000, 3.09543, 6.52348, 20.35700, 60.21500, 124.38800};
		private static double[] MB_Rm = new double[]{1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0};
		private static double[] MB1_Voltages = new double[]{1.0, 1.1, 1.16, 1.2, 1.23, 1.26, 1.3, 1.33, 1.35};
		private static double[] MB1_Currents = new double[]{0.0306, 0.0918, 0.306, 0.612, 0.918, 1.224, 1.836, 2.448, 3.06};
		private static double[] MB1_Rm = new double[]{267.0, 267.0, 267.0, 267.0, 267.0, 267.0, 267.0, 267.0, 267.0};

		#endregion

		/// <summary>
		/// BusId is not set here and stays 0. Both presets assign Type 1, BaseMVARating 100, zero
		/// Qa, Qb and Qc, and XbyR 100, and differ only in which curve tables they copy. For a type
		/// other than MB or MB1 the switch does nothing, leaving Type and Samples at 0 and the
		/// three arrays null.
		/// </summary>
		public static PowerModelMagBranch Create(int iMagBranchNo, eMagBranch type, string sDefaultLabel) {
			PowerModelMagBranch oData = new PowerModelMagBranch();
			oData.MagBranchNo = iMagBranchNo;
			oData.Label = sDefaultLabel;

			switch (type) {
			case eMagBranch.MB:
				oData.Type = 1;
				oData.BaseMVARating.CurrentValue = 100;
				oData.Qa.CurrentValue = 0;
				oData.Qb.CurrentValue = 0;
				oData.Qc.CurrentValue = 0;
				oData.XbyR.CurrentValue = 100;
				oData.Samples = 9;
				// The arrays are allocated fresh and filled by index, so the instance never shares
				// the static tables and editing its curve cannot alter later presets.
				oData.Rm = new double[oData.Samples];
				oData.Current = new double[oData.Samples];
				oData.Voltage = new double[oData.Samples];
				for (int i = 0; i < oData.Samples; i++) {
					oData.Voltage[i] = MB_Voltages[i];
					oData.Current[i] = MB_Currents[i];
					oData.Rm[i] = MB_Rm[i];
				}
				break;
			case eMagBranch.MB1:
				oData.Type = 1;
				oData.BaseMVARating.CurrentValue = 100;
				oData.Qa.CurrentValue = 0;
				oData.Qb.CurrentValue = 0;
				oData.Qc.CurrentValue = 0;
				oData.XbyR.CurrentValue = 100;
				oData.Samples = 9;
				oData.Rm = new double[oData.Samples];
				oData.Current = new double[oData.Samples];
				oData.Voltage = new double[oData.Samples];
				for (int i = 0; i < oData.Samples; i++) {
					oData.Voltage[i] = MB1_Voltages[i];
					oData.Current[i] = MB1_Currents[i];
					oData.Rm[i] = MB1_Rm[i];
				}
				break;
			} // switch()

			return oData;
		}

		#endregion

		#region Import/Export of Data

		internal void CopyToETA(OneBusConnection cx, EtaMagBranch oEtaMagBranch, Obsaro.FormulaEngine.FormulaContext oContext) {
			SetContext(oContext);
			// The bus number comes from the connection's m_FromBus, not from this object's BusId.
			oEtaMagBranch.BusNo = cx.m_FromBus;
			oEtaMagBranch.Type = this.Type;
			oEtaMagBranch.Samples = this.Samples;
			oEtaMagBranch.BaseMVARating = this.BaseMVARating.CurrentValue;
			oEtaMagBranch.Qa = this.Qa.CurrentValue;
			oEtaMagBranch.Qb = this.Qb.CurrentValue;
			oEtaMagBranch.Qc = this.Qc.CurrentValue;
			oEtaMagBranch.XbyR = this.XbyR.CurrentValue;

			// The target gets fresh arrays of length Samples filled from indices 0 to Samples
			// minus 1; with Samples 9 that copies entries 0 through 8, a source array shorter than
			// Samples throws IndexOutOfRangeException, and Samples 0 yields empty arrays without
			// touching the source arrays.
			oEtaMagBranch.Rm = new double[this.Samples];
			oEtaMagBranch.Current = new double[this.Samples];
			oEtaMagBranch.Voltage = new double[this.Samples];
			for (int i = 0; i < this.Samples; i++) {
				oEtaMagBranch.Rm[i] = this.Rm[i];
				oEtaMagBranch.Current[i] = this.Current[i];
				oEtaMagBranch.Voltage[i] = this.Voltage[i];
			}
		}
		#endregion

		#region IFormulaOwner Members

		/// <summary>
		/// Passes all five formula holders with the one context to
		/// FormulaContextSupport.SetContexts; CopyToETA calls this before any CurrentValue read.
		/// </summary>
		public void SetContext(FormulaEngine.FormulaContext oContext) {
			FormulaEngine.FormulaContextSupport.SetContexts(oContext,
				m_oBaseMVARating,
				m_oQa,
				m_oQb,
				m_oQc,
				m_oXbyR);
		}

		#endregion

	} // class PowerModelMagBranch

}
