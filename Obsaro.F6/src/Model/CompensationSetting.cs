/*
 * Holds one winding's compensation values as formula holders, each written as its own XML element:
 * CT primary and nominal current, primary, secondary and per-unit tap settings, ratio
 * compensation, vector group, phase shift and zero-sequence trap flag. The parameterless
 * constructor leaves every holder at its default for XML deserialization. The value constructor
 * seeds a starting point from the nominal secondary current and CT ratio. Setters copy into
 * readonly holders instead of replacing them, so the nine instances that SetContext gives one
 * formula context are the same ones the properties keep exposing.
 */
using System.Xml.Serialization;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	public class CompensationSetting : IFormulaOwner
	{
		public CompensationSetting() { }

		/// <summary>
		/// Starts with unity ratio compensation and per-unit tap, and with tap settings equal to
		/// the nominal currents; for example 1 A secondary and ratio 400 give a CT primary current
		/// and primary tap setting of 400.
		/// </summary>
		public CompensationSetting(double dNominalSecondaryCurrent, double dCTRatio, EWinding eWinding)
		{
			Winding = eWinding;
			m_dRatioCompensation.CurrentValue = 1;
			m_dTapSettingPu.CurrentValue = 1;
			m_dNominalCurrent.CurrentValue = dNominalSecondaryCurrent;
			m_dCTPrimaryCurrent.CurrentValue = dNominalSecondaryCurrent*dCTRatio;
			m_dTapSettingSecondary.CurrentValue = dNominalSecondaryCurrent;
			m_dTapSettingPrimary.CurrentValue = dNominalSecondaryCurrent*dCTRatio;
			// Yy0 with zero shift and trap "N" matches the Yy0 row of the VectorGroupCompensation
			// table, so a new setting begins at that table's zero-shift entry.
			m_sVectorGroup.CurrentValue = "Yy0";
			PhaseShift.CurrentValue = 0;
			ZeroSeqTrap.CurrentValue = "N";
		}

		[XmlElement("winding")]
		public EWinding Winding
		{
			get; set;
		}

		private readonly FormulaHolder<double> m_dCTPrimaryCurrent = new FormulaHolder<double>();
		/// <summary>
		/// Each setter below copies the incoming holder's content with CopyFrom, so the readonly
		/// field keeps its identity; SetContext relies on this because it registers the fields
		/// themselves.
		/// </summary>
		[XmlElement("ct-primary-current")]
		public FormulaHolder<double> CTPrimaryCurrent
		{
			get { return m_dCTPrimaryCurrent; }
			set { m_dCTPrimaryCurrent.CopyFrom(value); }
		}

		private readonly FormulaHolder<double> m_dNominalCurrent = new FormulaHolder<double>();
		[XmlElement("nominal-current")]
		public FormulaHolder<double> NominalCurrent
		{
			get { return m_dNominalCurrent; }
			set { m_dNominalCurrent.CopyFrom(value); }
		}

		private readonly FormulaHolder<double> m_dRatioCompensation = new FormulaHolder<double>();
		[XmlElement("ratio-compensation")]
		public FormulaHolder<double> RatioCompensation
		{
			get { return m_dRatioCompensation; }
			set { m_dRatioCompensation.CopyFrom(value); }
		}

		private readonly FormulaHolder<double> m_dTapSettingPu = new FormulaHolder<double>();
		[XmlElement("tap-setting-pu")]
		public FormulaHolder<double> TapSettingPu
		{
			get { return m_dTapSettingPu; }
			set { m_dTapSettingPu.CopyFrom(value); }
		}

		private readonly FormulaHolder<double> m_dTapSettingPrimary = new FormulaHolder<double>();
		[XmlElement("tap-setting-primary")]
		public FormulaHolder<double> TapSettingPrimary
		{
			get { return m_dTapSettingPrimary; }
			set { m_dTapSettingPrimary.CopyFrom(value); }
		}

		private readonly FormulaHolder<double> m_dTapSettingSecondary = new FormulaHolder<double>();
		[XmlElement("tap-setting-secondary")]
		public FormulaHolder<double> TapSettingSecondary
		{
			get { return m_dTapSettingSecondary; }
			set { m_dTapSettingSecondary.CopyFrom(value); }
		}

		private readonly FormulaHolder<string> m_sVectorGroup = new FormulaHolder<string>();
		[XmlElement("vector-group")]
		public FormulaHolder<string> VectorGroup
		{
			get { return m_sVectorGroup; }
			set { m_sVectorGroup.CopyFrom(value); }
		}

		private readonly FormulaHolder<int> m_iPhaseShift = new FormulaHolder<int>();
		[XmlElement("phase-shift")]
		public FormulaHolder<int> PhaseShift
		{
			get { return m_iPhaseShift; }
			set { m_iPhaseShift.CopyFrom(value); }
		}

		private readonly FormulaHolder<string> m_sZeroSeqTrap = new FormulaHolder<string>();
		[XmlElement("zero-sequence-trap")]
		public FormulaHolder<string> ZeroSeqTrap
		{
			get { return m_sZeroSeqTrap; }
			set { m_sZeroSeqTrap.CopyFrom(value); }
		}

		public void SetContext(FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, m_dCTPrimaryCurrent, m_dNominalCurrent, m_dRatioCompensation, m_dTapSettingPu, m_dTapSettingPrimary, m_dTapSettingSecondary, m_sVectorGroup, m_iPhaseShift, m_sZeroSeqTrap);
		}
	}
}
