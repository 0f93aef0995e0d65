using System;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Services;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Battery Step, to enable voltage on the Battery Pair.
	/// </summary>
	public class BatteryStep : ProtectionSuiteTestBase
	{
		bool m_bWaitForOperator;

		public BatteryStep()
		{
			// A new step starts at 0 V.
			SetBatteryVoltage(0.0);
			m_oRecordingModel = null;
		}

		/// <summary>
		/// Enable the Battery Voltage to, usually, 125 V.
		/// </summary>
		[XmlElement("battery-step-voltage")]
		public FormulaHolder<double> BatteryVoltageVal_OBS
		{
			// The _OBS members are load-only. Their getters return null, so they are never written
			// out, and their setters move the value into the current properties.
			get { return null; }
			set { BatteryVoltage.CopyFrom(value); }
		}

		/// <summary>
		/// Description of how the Battery input is connected to the Equipment under Test
		/// </summary>
		[XmlAttribute("connection-hi")]
		public string ConnectionsHI_OBS
		{
			get { return null; }
			set { BatteryConnectionsHI.CurrentValue = value; }
		}

		[XmlAttribute("connection-lo")]
		public string ConnectionsLO_OBS
		{
			get { return null; }
			set { BatteryConnectionsLO.CurrentValue = value; }
		}

		/// <summary>
		/// Do not enable Battery Output until the user takes a confirming action.
		/// </summary>
		[XmlAttribute("wait-for-operator")]
		public bool WaitForOperator
		{
			get { return m_bWaitForOperator; }
			set	{	m_bWaitForOperator = value; }
		}

		public override EPSTestStepType TestType
		{
			get { return EPSTestStepType.BatteryStep; }
		}

		[XmlIgnore]
		public override bool NeedsSourceConfig
		{
			get { return false; }
		}


		public override bool Run(FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, TestRunner oRunner)
		{
			m_oRunner = oRunner;
			// Waits for confirmation only when asked, and skips the wait if the run is already
			// cancelled.
			if (m_bWaitForOperator)
			{
				m_oRunner.Progress = ETestProgress.WaitConfirmProceed;

				if (!m_oRunner.CancellationPending)
					m_oRunner.WaitHandle.WaitOne();
			}
			// Cancellation is checked again after the wait, so a cancel during the wait leaves the
			// voltage unchanged.
			if (!m_oRunner.CancellationPending)
				m_oRunner.SetBatteryVoltage(BatteryVoltage.CurrentValue);
			// Reports Aborted or done, but Run returns true either way.
			m_oRunner.NotifyTestProgressModal(m_oRunner.CancellationPending ? ETestProgress.Aborted : ETestProgress.TestStepDone);
			return true;
		}
	}
}
