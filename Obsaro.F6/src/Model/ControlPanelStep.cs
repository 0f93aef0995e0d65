using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;
using Obsaro.Util;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.F6.Model.Calculators;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A control panel step: the instrument's front panel driven live from the PC. While connected
	/// the step polls the front panel status and raises ControlPanelStatusChanged with every
	/// message it has exchanged; sources, ramps, timers and logic outputs are commanded through
	/// the FrontPanel messages. Offline it keeps the panel's settings, its triggers and timers.
	/// </summary>
	public class ControlPanelStep : RunnableTestBase
	{
		public delegate void ControlPanelStatusChangedEventHandler(F6ProtocolBase oProtocol, ControlPanelStep oTest);

		public event ControlPanelStatusChangedEventHandler ControlPanelStatusChanged;

		private const int POLL_INTERVAL_MS = 250;
		// The meter the metering infos configure.
		private const int METER_ID = 1;
		// Amplitudes, phases, frequencies and ranges go to the instrument in millionths.
		private const double FP_SCALE = 1000000.0;

		#region Fields

		private readonly FormulaOwnerCollection<ControlPanelSourceStateInfo> m_cSourceInfos = new FormulaOwnerCollection<ControlPanelSourceStateInfo>();
		private List<CPTriggerBase> m_cTriggers = new List<CPTriggerBase>();
		private readonly FormulaHolder<double> m_oStepDelta = new FormulaHolder<double>();
		private readonly FormulaHolder<double> m_oStepCoarse = new FormulaHolder<double>();
		private readonly FormulaHolder<double> m_oRampRate = new FormulaHolder<double>();
		private readonly FormulaHolder<double> m_oRampCoarse = new FormulaHolder<double>();
		private readonly FormulaHolder<double> m_oBaseFrequency = new FormulaHolder<double>();
		private EFpApplyChangeTo m_eStepRampType = EFpApplyChangeTo.Amplitude;
		private int m_iAutoSenseInput;
		private double m_dfPulseDuration_ms = 100.0;
		private bool m_bBatteryOffOnDisconnect;
		private int m_iLPManualStateFlags;
		private bool m_bManualLP;
		private bool m_bIsMeteringEnabled;
		private MeteringInfoBase m_oMeteringInfo = new AnalogMeteringInfo();
		private SymmetricalComponentCalcModel m_oSymmetricalCalcModel = new SymmetricalComponentCalcModel();
		private FormulaContext m_oContext;

		// Live session state, never saved.
		private bool m_bConnected;
		private bool m_bSetMode = true;
		private EPtTimerStatus m_eTimingState = EPtTimerStatus.Reset;
		private Timer m_oPollTimer;
		private Control m_oOwner;
		private List<ControlPanelSourceStateInfo> m_cSavedSourceInfos;

		#endregion

		#region Properties

		public override EPSTestStepType TestType
		{
			get { return EPSTestStepType.ControlPanel; }
		}

		[XmlArray("source-states")]
		[XmlArrayItem("source-state")]
		public FormulaOwnerCollection<ControlPanelSourceStateInfo> SourceInfos
		{
			get { return m_cSourceInfos; }
		}

		[XmlElement("simple-trigger", typeof(CPSimpleTrigger))]
		[XmlElement("complex-trigger", typeof(CPComplexTrigger))]
		public List<CPTriggerBase> Triggers
		{
			get { return m_cTriggers; }
		}

		/// <summary> The fine step. </summary>
		[XmlElement("step-delta")]
		public FormulaHolder<double> StepDelta
		{
			get { return m_oStepDelta; }
			set { m_oStepDelta.CopyFrom(value); }
		}

		[XmlElement("step-coarse")]
		public FormulaHolder<double> StepCoarse
		{
			get { return m_oStepCoarse; }
			set { m_oStepCoarse.CopyFrom(value); }
		}

		/// <summary> The fine ramp rate, per second. </summary>
		[XmlElement("ramp-rate")]
		public FormulaHolder<double> RampRate
		{
			get { return m_oRampRate; }
			set { m_oRampRate.CopyFrom(value); }
		}

		[XmlElement("ramp-coarse")]
		public FormulaHolder<double> RampCoarse
		{
			get { return m_oRampCoarse; }
			set { m_oRampCoarse.CopyFrom(value); }
		}

		[XmlElement("base-frequency")]
		public FormulaHolder<double> BaseFrequency
		{
			get { return m_oBaseFrequency; }
			set { m_oBaseFrequency.CopyFrom(value); }
		}

		/// <summary> What a step or ramp changes on the sources of the ramp set. </summary>
		[XmlAttribute("step-ramp-type"), DefaultValue(EFpApplyChangeTo.Amplitude)]
		public EFpApplyChangeTo StepRampType
		{
			get { return m_eStepRampType; }
			set { m_eStepRampType = value; }
		}

		/// <summary> 0 when auto sense is off, else the 1-based wired input that stops a ramp. </summary>
		[XmlAttribute("auto-sense-input"), DefaultValue(0)]
		public int AutoSenseInput
		{
			get { return m_iAutoSenseInput; }
			set { m_iAutoSenseInput = value; }
		}

		[XmlAttribute("pulse-duration-ms"), DefaultValue(100.0)]
		public double PulseDuration_ms
		{
			get { return m_dfPulseDuration_ms; }
			set { m_dfPulseDuration_ms = value; }
		}

		[XmlAttribute("battery-off-on-disconnect"), DefaultValue(false)]
		public bool BatteryOffOnDisconnect
		{
			get { return m_bBatteryOffOnDisconnect; }
			set { m_bBatteryOffOnDisconnect = value; }
		}

		/// <summary> The logic outputs set by hand, one bit per output. </summary>
		[XmlAttribute("lp-manual-state-flags"), DefaultValue(0)]
		public int LPManualStateFlags
		{
			get { return m_iLPManualStateFlags; }
			set { m_iLPManualStateFlags = value; }
		}

		/// <summary> Whether the logic outputs follow LPManualStateFlags rather than the timers. </summary>
		[XmlAttribute("manual-lp"), DefaultValue(false)]
		public bool IsManualControlLP
		{
			get { return m_bManualLP; }
			set { m_bManualLP = value; }
		}

		[XmlAttribute("metering-enabled"), DefaultValue(false)]
		public bool IsMeteringEnabled
		{
			get { return m_bIsMeteringEnabled; }
			set { m_bIsMeteringEnabled = value; }
		}

		[XmlElement("metering-digital", typeof(DigitalMeteringInfo))]
		[XmlElement("metering-analog", typeof(AnalogMeteringInfo))]
		public MeteringInfoBase MeteringInfo
		{
			get { return m_oMeteringInfo; }
			set { FormulaContextSupport.UpdateProperty(ref m_oMeteringInfo, value, m_oContext); }
		}

		[XmlElement("symmetrical-calculator")]
		public SymmetricalComponentCalcModel SymmetricalCalcModel
		{
			get { return m_oSymmetricalCalcModel; }
			set { FormulaContextSupport.UpdateProperty(ref m_oSymmetricalCalcModel, value, m_oContext); }
		}

		[XmlIgnore]
		public bool IsConnected
		{
			get { return m_bConnected; }
		}

		/// <summary>
		/// A step of a test plan shares the dispatcher's instrument with the plan's runs; only the
		/// relay's standalone control panel holds a connection of its own.
		/// </summary>
		[XmlIgnore]
		public bool IsUsingDispatcherInstrument
		{
			get { return ParentPSPlan != null; }
		}

		/// <summary> Whether SaveSources has kept a state for RestoreSources. </summary>
		[XmlIgnore]
		public bool HasSavedSources
		{
			get { return m_cSavedSourceInfos != null; }
		}

		/// <summary> The timers' state as last reported by the instrument. </summary>
		[XmlIgnore]
		public EPtTimerStatus TimingState
		{
			get { return m_eTimingState; }
		}

		[XmlIgnore]
		public override object[] Children
		{
			get { return AddChildren(base.Children, m_cSourceInfos, m_cTriggers, m_oMeteringInfo); }
		}

		#endregion

		#region Construction

		public ControlPanelStep() { }

		/// <summary>
		/// A new step, or the one saved as XML in sDefaultTest (the user's default control panel)
		/// when there is one that loads.
		/// </summary>
		public static ControlPanelStep CreateNewTest(Relay oRelay = null, string sDefaultTest = null)
		{
			ControlPanelStep oStep = null;
			if (!string.IsNullOrEmpty(sDefaultTest))
			{
				try
				{
					oStep = XmlSerializerHelper.DeserializeFromString<ControlPanelStep>(sDefaultTest);
					oStep.PostProcessDeserialization();
					oStep.CreateNewGuids();
				}
				catch (Exception ex)
				{
					System.Diagnostics.Debug.WriteLine(ex.Message);
					oStep = null;
				}
			}
			if (oStep == null)
			{
				oStep = new ControlPanelStep();
				if (oRelay != null)
				{
					oStep.BaseFrequency.CurrentValue = oRelay.NominalFrequency.CurrentValue;
				}
			}
			return oStep;
		}

		public void InitializeNewTest(Relay oRelay)
		{
			InitializeNewTest(oRelay, null);
		}

		public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
		{
			base.InitializeNewTest(oRelay, oCloneTest);
			m_oMeteringInfo.Initialize(oRelay);
		}

		public override void OnRelayHookup(Relay oRelay)
		{
			base.OnRelayHookup(oRelay);
			for (int ixSource = 0; ixSource < SourceInfos.Count; ixSource++)
			{
				SourceInfos[ixSource].Source = Sources[ixSource];
			}
		}

		protected override void SetContext(FormulaContext oContext)
		{
			m_oContext = oContext;
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(oContext, m_cSourceInfos, m_oStepDelta, m_oStepCoarse, m_oRampRate,
				m_oRampCoarse, m_oBaseFrequency, m_oMeteringInfo, m_oSymmetricalCalcModel);
		}

		#endregion

		#region Sources

		protected override void InsertNewSourceAt(Source oSource, int ixSource, string sChannelID)
		{
			base.InsertNewSourceAt(oSource, ixSource, sChannelID);
			// Each source has its panel state at the same index.
			ControlPanelSourceStateInfo oInfo = new ControlPanelSourceStateInfo();
			oInfo.Source = oSource;
			oInfo.Frequency.CurrentValue = m_oBaseFrequency.CurrentValue;
			SourceInfos.Insert(ixSource, oInfo);
		}

		public override void RemoveSource(int ixSource)
		{
			SourceInfos.RemoveAt(ixSource);
			base.RemoveSource(ixSource);
		}

		public override void ClearSources()
		{
			SourceInfos.Clear();
			base.ClearSources();
		}

		public override void MoveSourceUpDn(bool bMoveUp, int ixSource)
		{
			base.MoveSourceUpDn(bMoveUp, ixSource);
			int ixNewPosition = ixSource + (bMoveUp ? -1 : 1);
			ControlPanelSourceStateInfo oSourceInfo = SourceInfos[ixSource];
			SourceInfos.Remove(oSourceInfo);
			SourceInfos.Insert(ixNewPosition, oSourceInfo);
		}

		public override void SwapSources(int ix1, int ix2, string sOldName)
		{
			base.SwapSources(ix1, ix2, sOldName);
			ControlPanelSourceStateInfo oInfo = SourceInfos[ix1];
			SourceInfos[ix1] = SourceInfos[ix2];
			SourceInfos[ix2] = oInfo;
		}

		protected override void RotatePhases(RotationGroup oRotationGroup)
		{
			int[] rgixSources = new int[3];
			for (int ixPhase = 0; ixPhase < 3; ixPhase++)
			{
				rgixSources[ixPhase] = m_cSources.IndexOf(oRotationGroup[ixPhase]);
			}
			ControlPanelSourceStateInfo oInfo = SourceInfos[rgixSources[2]];
			SourceInfos[rgixSources[2]] = SourceInfos[rgixSources[1]];
			SourceInfos[rgixSources[1]] = SourceInfos[rgixSources[0]];
			SourceInfos[rgixSources[0]] = oInfo;
		}

		public bool BalancePhases(int ixSource, bool bForward)
		{
			return BasicBalancePhases(m_cSourceInfos, ixSource, bForward);
		}

		public bool CopyAmplitudeToAllLikeSources(int ixSource)
		{
			return BasicCopyAmplitudeToAllLikeSources(m_cSourceInfos, ixSource);
		}

		public bool CopyFrequencyToAllSources(int ixSource, bool bApplyToCommon)
		{
			return BasicCopyFrequencyToAllSources(m_cSourceInfos, ixSource, bApplyToCommon);
		}

		/// <summary> Picks the range of the source's configuration that holds its amplitude. </summary>
		public void SetSelectedSourceRange(int ixSource)
		{
			Source oSource = Sources[ixSource];
			oSource.Config.SelectedRange = oSource.Config.ActualRangeIndex(false, Math.Abs(SourceInfos[ixSource].Amplitude.CurrentValue));
		}

		/// <summary> Brings every amplitude beyond its source's largest range back to that range. </summary>
		public void FixupOutofRangeSources()
		{
			for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
			{
				double dMaxRange = Sources[ixSource].EffectiveMaxRange(0, double.PositiveInfinity, Configuration);
				FormulaHolder<double> oAmplitude = SourceInfos[ixSource].Amplitude;
				if (oAmplitude.CurrentValue > dMaxRange)
					oAmplitude.SetCurrentValueAndClearFormula(dMaxRange);
				else if (oAmplitude.CurrentValue < -dMaxRange)
					oAmplitude.SetCurrentValueAndClearFormula(-dMaxRange);
			}
		}

		/// <summary> Keeps a copy of every source's panel state for RestoreSources. </summary>
		public void SaveSources()
		{
			m_cSavedSourceInfos = new List<ControlPanelSourceStateInfo>();
			foreach (ControlPanelSourceStateInfo oInfo in m_cSourceInfos)
			{
				m_cSavedSourceInfos.Add((ControlPanelSourceStateInfo)oInfo.Clone());
			}
		}

		/// <summary>
		/// Puts the saved amplitudes, phases and frequencies back, and sends them when connected.
		/// </summary>
		public void RestoreSources()
		{
			if (m_cSavedSourceInfos == null) return;
			int icSources = Math.Min(m_cSavedSourceInfos.Count, m_cSourceInfos.Count);
			for (int ixSource = 0; ixSource < icSources; ixSource++)
			{
				ControlPanelSourceStateInfo oSaved = m_cSavedSourceInfos[ixSource];
				ControlPanelSourceStateInfo oInfo = m_cSourceInfos[ixSource];
				oInfo.Amplitude.CopyFrom(oSaved.Amplitude);
				oInfo.Phase.CopyFrom(oSaved.Phase);
				oInfo.Frequency.CopyFrom(oSaved.Frequency);
				InstrumentUpdateSourceAmplitudeAndPhase(ixSource);
			}
		}

		/// <summary>
		/// The instrument numbers its sources by the configuration's channels; this gives the
		/// step's source on that channel, or -1.
		/// </summary>
		public int GetSourceIndex(int ixInstrumentSource)
		{
			if (ixInstrumentSource < 0 || ixInstrumentSource >= Configuration.SourceConfigurations.Count) return -1;
			SourceConfig oConfig = Configuration.SourceConfigurations[ixInstrumentSource];
			for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
			{
				if (Sources[ixSource].Config == oConfig) return ixSource;
			}
			return -1;
		}

		private short InstrumentSourceIndex(int ixSource)
		{
			return (short)Configuration.SourceConfigurations.IndexOf(Sources[ixSource].Config);
		}

		#endregion

		#region Triggers

		public CPSimpleTrigger AddNewSimpleTrigger(WiredInput oInput)
		{
			CPSimpleTrigger oTrigger = new CPSimpleTrigger(oInput);
			oTrigger.ParentTest = this;
			m_cTriggers.Add(oTrigger);
			return oTrigger;
		}

		public CPComplexTrigger AddNewComplexTrigger()
		{
			CPComplexTrigger oTrigger = new CPComplexTrigger();
			oTrigger.ParentTest = this;
			m_cTriggers.Add(oTrigger);
			return oTrigger;
		}

		/// <summary> Replaces the trigger at ixTrigger by a simple one on oInput, under its label. </summary>
		public CPSimpleTrigger ReplaceWithSimpleTriggerAt(int ixTrigger, WiredInput oInput)
		{
			CPSimpleTrigger oTrigger = new CPSimpleTrigger(oInput);
			ReplaceTriggerAt(ixTrigger, oTrigger);
			return oTrigger;
		}

		public CPComplexTrigger ReplaceWithComplexTriggerAt(int ixTrigger)
		{
			CPComplexTrigger oTrigger = new CPComplexTrigger();
			ReplaceTriggerAt(ixTrigger, oTrigger);
			return oTrigger;
		}

		private void ReplaceTriggerAt(int ixTrigger, CPTriggerBase oNew)
		{
			CPTriggerBase oOld = m_cTriggers[ixTrigger];
			oNew.ParentTest = this;
			oNew.Label = oOld.Label;
			m_cTriggers[ixTrigger] = oNew;
			ReplaceTriggerUsage(oOld, oNew);
		}

		/// <summary>
		/// Points the timer events on oOld at oNew; with oNew null those events are removed.
		/// </summary>
		public void ReplaceTriggerUsage(CPTriggerBase oOld, CPTriggerBase oNew)
		{
			foreach (TimerBase oTimerBase in Timers)
			{
				CPTimer oTimer = oTimerBase as CPTimer;
				if (oTimer == null) continue;
				if (IsEventOn(oTimer.StartEvent, oOld))
					oTimer.StartEvent = (oNew != null) ? new CPTriggerEvent(oNew) : null;
				if (IsEventOn(oTimer.StopEvent, oOld))
					oTimer.StopEvent = (oNew != null) ? new CPTriggerEvent(oNew) : null;
			}
		}

		private static bool IsEventOn(CPTimerEventBase oEvent, CPTriggerBase oTrigger)
		{
			CPTriggerEvent oTriggerEvent = oEvent as CPTriggerEvent;
			return (oTriggerEvent != null) && (oTriggerEvent.Trigger == oTrigger);
		}

		#endregion

		#region Symmetrical components and metering

		/// <summary>
		/// Copies the first three voltage and current sources between the step and the
		/// calculator's phase components.
		/// </summary>
		public void CopyCalcData(SymmetricalComponentCalcModel.ECopyDirection eDirection)
		{
			bool bToTest = (eDirection == SymmetricalComponentCalcModel.ECopyDirection.ToTest);
			int ixVoltage = 0;
			int ixCurrent = 0;
			for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
			{
				PhaseValue oValue;
				if (Sources[ixSource].IsVoltageSource && ixVoltage < 3)
					oValue = m_oSymmetricalCalcModel.SymmetricalVoltages.PhaseComponents[ixVoltage++];
				else if (Sources[ixSource].IsAnyCurrentSource && ixCurrent < 3)
					oValue = m_oSymmetricalCalcModel.SymmetricalCurrents.PhaseComponents[ixCurrent++];
				else
					continue;

				ControlPanelSourceStateInfo oInfo = SourceInfos[ixSource];
				if (bToTest)
				{
					oInfo.Amplitude.SetCurrentValueAndClearFormula(oValue.Amplitude.CurrentValue);
					oInfo.Phase.SetCurrentValueAndClearFormula(oValue.Phase.CurrentValue);
				}
				else
				{
					oValue.Amplitude.SetCurrentValueAndClearFormula(oInfo.Amplitude.CurrentValue);
					oValue.Phase.SetCurrentValueAndClearFormula(oInfo.Phase.CurrentValue);
				}
			}
		}

		/// <summary> Left to right computes the sequences from the phases, right to left the reverse. </summary>
		public void Recalculate(SymmetricalComponentCalcModel.ECalcDirection eDirection)
		{
			foreach (SymmetricalComponents oComponents in m_oSymmetricalCalcModel.SymmetricalComponents)
			{
				if (eDirection == SymmetricalComponentCalcModel.ECalcDirection.LeftToRight)
					oComponents.SequencesFromPhases();
				else
					oComponents.PhasesFromSequences();
			}
		}

		/// <summary>
		/// What the meter should read from the sources as set: per phase, the first three voltage
		/// sources pair with the first three current sources.
		/// </summary>
		public double TargetValue(Relay oRelay)
		{
			List<ControlPanelSourceStateInfo> cVoltages = new List<ControlPanelSourceStateInfo>();
			List<ControlPanelSourceStateInfo> cCurrents = new List<ControlPanelSourceStateInfo>();
			for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
			{
				if (Sources[ixSource].IsVoltageSource && cVoltages.Count < 3) cVoltages.Add(SourceInfos[ixSource]);
				else if (Sources[ixSource].IsAnyCurrentSource && cCurrents.Count < 3) cCurrents.Add(SourceInfos[ixSource]);
			}

			double dfWatts = 0, dfVars = 0, dfVoltAmps = 0;
			for (int ixPhase = 0; ixPhase < Math.Min(cVoltages.Count, cCurrents.Count); ixPhase++)
			{
				double dfVI = cVoltages[ixPhase].Amplitude.CurrentValue * cCurrents[ixPhase].Amplitude.CurrentValue;
				double dfAngle = (cVoltages[ixPhase].Phase.CurrentValue - cCurrents[ixPhase].Phase.CurrentValue) * Math.PI / 180.0;
				dfWatts += dfVI * Math.Cos(dfAngle);
				dfVars += dfVI * Math.Sin(dfAngle);
				dfVoltAmps += dfVI;
			}

			switch (m_oMeteringInfo.TransducerFunction)
			{
				case ETransducerFunction.Watt:
				case ETransducerFunction.WattHour:
					return dfWatts;
				case ETransducerFunction.Var:
				case ETransducerFunction.VarHour:
					return dfVars;
				case ETransducerFunction.VoltAmp:
				case ETransducerFunction.VoltAmpHour:
					return dfVoltAmps;
				case ETransducerFunction.PowerFactor:
					return (dfVoltAmps != 0) ? dfWatts / dfVoltAmps : 0.0;
				case ETransducerFunction.Voltage:
					return (cVoltages.Count > 0) ? cVoltages[0].Amplitude.CurrentValue : 0.0;
				case ETransducerFunction.Current:
					return (cCurrents.Count > 0) ? cCurrents[0].Amplitude.CurrentValue : 0.0;
				case ETransducerFunction.Frequency:
					return m_oBaseFrequency.CurrentValue;
				case ETransducerFunction.Phase:
					if (cVoltages.Count == 0 || cCurrents.Count == 0) return 0.0;
					return NormalizeAngleAroundZero(cVoltages[0].Phase.CurrentValue - cCurrents[0].Phase.CurrentValue);
				default:
					return 0.0;
			}
		}

		#endregion

		#region Instrument session

		/// <summary> Validates the step; the errors are shown over oOwner. </summary>
		public bool IsValidF6Test(FInstrument oInstrument, Control oOwner)
		{
			Validation.F6Validator oValidator = new Validation.F6Validator();
			Validation.ValidationResult oResult = oValidator.Validate(this, "");
			if (!oResult.ValidationFailed) return true;

			string sMessage = string.Empty;
			foreach (var oError in oResult.Errors)
				sMessage += oError.Message + "\n";
			MessageBox.Show(oOwner, sMessage, Label, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		/// <summary>
		/// Sends the whole front panel setup with a full reset, then polls the status until
		/// DisconnectInstrument. False when the instrument refused the setup (the error is shown
		/// over oOwner): the session stays open for the caller to end with DisconnectInstrument.
		/// </summary>
		public bool ConnectInstrument(FInstrument oInstrument, Control oOwner)
		{
			m_oInstrument = oInstrument;
			m_oOwner = oOwner;
			m_bConnected = true;
			m_bSetMode = true;
			try
			{
				ConfigureFrontPanel(EFpResetFlag.All);
				if (m_bIsMeteringEnabled) ConfigureMetering();
				SetLogicOutputs(m_bManualLP, m_iLPManualStateFlags);
			}
			catch (Exception ex)
			{
				MessageBox.Show(oOwner, ex.Message, Label, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			m_oPollTimer = new Timer();
			m_oPollTimer.Interval = POLL_INTERVAL_MS;
			m_oPollTimer.Tick += new EventHandler(PollTimer_Tick);
			m_oPollTimer.Start();
			return true;
		}

		/// <summary>
		/// Stops polling and hands the front panel back to the instrument; listeners get the out
		/// of focus message with IsConnected already false.
		/// </summary>
		public void DisconnectInstrument()
		{
			if (m_oPollTimer != null)
			{
				m_oPollTimer.Stop();
				m_oPollTimer.Dispose();
				m_oPollTimer = null;
			}
			if (!m_bConnected) return;

			FrontPanelOutOfFocus oMsg = new FrontPanelOutOfFocus();
			try
			{
				if (m_bIsMeteringEnabled) m_oMeteringInfo.EndTest(m_oInstrument.Channel);
				oMsg.Execute(m_oInstrument.Channel);
			}
			catch (Exception ex)
			{
				// The instrument may be what failed; the session ends anyway.
				System.Diagnostics.Debug.WriteLine(ex.Message);
			}
			m_bConnected = false;
			m_eTimingState = EPtTimerStatus.Reset;
			m_oInstrument = null;
			OnStatusChanged(oMsg);
		}

		/// <summary> Resends the setup after an edit made while connected. </summary>
		public void ConfigureFrontPanelChange()
		{
			if (m_bConnected) Exchange(BuildFrontPanelConfiguration(EFpResetFlag.None));
		}

		private void ConfigureFrontPanel(EFpResetFlag eReset)
		{
			Exchange(BuildFrontPanelConfiguration(eReset));
		}

		private FrontPanelConfiguration BuildFrontPanelConfiguration(EFpResetFlag eReset)
		{
			List<SourceConfig> cChannels = Configuration.SourceConfigurations;
			FrontPanelConfiguration oCfg = new FrontPanelConfiguration(cChannels.Count);
			oCfg.BaseFrequency = (int)(m_oBaseFrequency.CurrentValue * FP_SCALE);
			oCfg.RequestBatteryOn = BatteryEnabled;
			// The instrument counts the battery in hundredths of a volt.
			oCfg.RequestBatteryAmplitude = (ushort)(BatteryVoltage.CurrentValue * 100);
			oCfg.AutoSense = (short)m_iAutoSenseInput;
			oCfg.ResetFlag = eReset;

			for (int ix = 0; ix < FrontPanelConfiguration.MAX_FP_OUTPUTS && ix < DefaultWiredOutputs.Count; ix++)
			{
				oCfg.LogicOutNormallyOpen[ix] = !DefaultWiredOutputs[ix].IsInvert;
			}
			for (int ix = 0; ix < FrontPanelConfiguration.MAX_FP_INPUTS && ix < WiredInputs.Count; ix++)
			{
				oCfg.Inputs[ix].DryContact = (WiredInputs[ix].InputType == EWiredInput.Contact);
				oCfg.Inputs[ix].HighRange = (WiredInputs[ix].InputType == EWiredInput.Potential15);
			}
			for (int ix = 0; ix < FrontPanelConfiguration.MAX_FP_TRIGGERS && ix < m_cTriggers.Count; ix++)
			{
				oCfg.Triggers[ix] = m_cTriggers[ix].ToFpTriggerCfg();
			}
			for (int ix = 0; ix < FrontPanelConfiguration.MAX_FP_TIMERS && ix < Timers.Count; ix++)
			{
				CPTimer oTimer = Timers[ix] as CPTimer;
				if (oTimer != null) oCfg.Timers[ix] = oTimer.ToFpTimerCfg(this);
			}

			// One entry per channel of the configuration; a channel no source uses stays at zero.
			for (int ixChannel = 0; ixChannel < cChannels.Count; ixChannel++)
			{
				FpSrcCfg oSrc = new FpSrcCfg();
				int ixSource = GetSourceIndex(ixChannel);
				if (ixSource >= 0)
				{
					ControlPanelSourceStateInfo oInfo = SourceInfos[ixSource];
					oSrc.FrontPanelLabel = Sources[ixSource].ChannelID;
					oSrc.Amplitude = (int)(oInfo.Amplitude.CurrentValue * FP_SCALE);
					oSrc.Phase = (int)(oInfo.Phase.CurrentValue * FP_SCALE);
					oSrc.Frequency = (int)(oInfo.Frequency.CurrentValue * FP_SCALE);
					oSrc.Range = (int)(Sources[ixSource].EffectiveMaxRange(0, Math.Abs(oInfo.Amplitude.CurrentValue), Configuration) * FP_SCALE);
				}
				else
				{
					oSrc.FrontPanelLabel = string.Empty;
				}
				oCfg.SourceNames[ixChannel] = oSrc.FrontPanelLabel;
				oCfg.SourceConfigurations.Add(oSrc);
			}
			return oCfg;
		}

		private void ConfigureMetering()
		{
			AnalogMeteringInfo oAnalog = m_oMeteringInfo as AnalogMeteringInfo;
			if (oAnalog != null)
			{
				oAnalog.Configure(m_oInstrument.Channel, DefaultWiredOutputs);
			}
		}

		public void SetLogicOutputs(bool bManual, int iStateFlags)
		{
			m_bManualLP = bManual;
			m_iLPManualStateFlags = iStateFlags;
			if (!m_bConnected) return;
			FrontPanelLogicOutputOverride oMsg = new FrontPanelLogicOutputOverride();
			oMsg.IsManualControl = bManual;
			oMsg.LPStates = (ushort)iStateFlags;
			Exchange(oMsg);
		}

		public void InstrumentUpdateSourceAmplitudeAndPhase(int ixSource)
		{
			if (!m_bConnected) return;
			FrontPanelSourceNumericValue oMsg = new FrontPanelSourceNumericValue();
			oMsg.SourceIndex = InstrumentSourceIndex(ixSource);
			oMsg.Amplitude = (int)(SourceInfos[ixSource].Amplitude.CurrentValue * FP_SCALE);
			oMsg.Phase = (int)(SourceInfos[ixSource].Phase.CurrentValue * FP_SCALE);
			Exchange(oMsg);
		}

		public void InstrumentSetSourceOn(int ixSource, bool bOn)
		{
			SourceInfos[ixSource].SourceOn = bOn;
			if (!m_bConnected) return;
			FrontPanelSourceOnOff oMsg = new FrontPanelSourceOnOff();
			oMsg.SourceIndex = InstrumentSourceIndex(ixSource);
			oMsg.TurnOn = bOn;
			Exchange(oMsg);
		}

		public void InstrumentSetSourceEnabled(int ixSource, bool bEnable)
		{
			SourceInfos[ixSource].SourceEnabled = bEnable;
			if (!m_bConnected) return;
			FrontPanelSourceEnableDisable oMsg = new FrontPanelSourceEnableDisable();
			oMsg.SourceIndex = InstrumentSourceIndex(ixSource);
			oMsg.Enable = bEnable;
			Exchange(oMsg);
		}

		/// <summary> Steps the source's range on the instrument iSteps times up or down. </summary>
		public void InstrumentSourceRangeUpDn(int ixSource, bool bUp, int iSteps)
		{
			if (!m_bConnected) return;
			for (int i = 0; i < iSteps; i++)
			{
				FrontPanelSourceRangeUpDown oMsg = new FrontPanelSourceRangeUpDown();
				oMsg.SourceIndex = InstrumentSourceIndex(ixSource);
				oMsg.UpButton = bUp;
				Exchange(oMsg);
			}
		}

		public void InstrumentSetSystemOutput(bool bOn)
		{
			if (!m_bConnected) return;
			FrontPanelSystemOutputOnOff oMsg = new FrontPanelSystemOutputOnOff();
			oMsg.TurnOn = bOn;
			oMsg.SetMode = m_bSetMode;
			Exchange(oMsg);
		}

		/// <summary>
		/// Set mode applies changes at once; off, a ramp runs while its button is held. The
		/// system output is resent in its present state with the new mode.
		/// </summary>
		public void ChangeMode(bool bSetMode, bool bSystemOutOn)
		{
			m_bSetMode = bSetMode;
			InstrumentSetSystemOutput(bSystemOutOn);
		}

		/// <summary> Turns every source off, then the system output. </summary>
		public void StopAllOutputs()
		{
			for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
			{
				InstrumentSetSourceOn(ixSource, false);
			}
			InstrumentSetSystemOutput(false);
		}

		public void InstrumentTimerReset()
		{
			if (!m_bConnected) return;
			FrontPanelTimerReset oMsg = new FrontPanelTimerReset();
			oMsg.SetMode = m_bSetMode;
			Exchange(oMsg);
		}

		public void InstrumentTimerStop()
		{
			if (!m_bConnected) return;
			FrontPanelTimerStop oMsg = new FrontPanelTimerStop();
			oMsg.SetMode = m_bSetMode;
			Exchange(oMsg);
		}

		/// <summary>
		/// One step (bRamp false) or a ramp press or release of the ramp set's sources, by the
		/// coarse or fine step or rate; the values the instrument returns are taken back.
		/// </summary>
		public void InstrumentRampSet(bool bUp, bool bButtonPressed, bool bRamp, bool bCoarse)
		{
			if (!m_bConnected) return;
			FormulaHolder<double> oDelta = bRamp ? (bCoarse ? m_oRampCoarse : m_oRampRate) : (bCoarse ? m_oStepCoarse : m_oStepDelta);
			FrontPanelRampSetUpDown oMsg = new FrontPanelRampSetUpDown();
			oMsg.DeltaStep = (int)(oDelta.CurrentValue * FP_SCALE);
			oMsg.UpButton = bUp;
			oMsg.ButtonPressed = bButtonPressed;
			oMsg.SetMode = !bRamp;
			oMsg.ApplyChangeTo = m_eStepRampType;
			for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
			{
				int ixChannel = InstrumentSourceIndex(ixSource);
				if (ixChannel >= 0 && ixChannel < oMsg.RampSetSource.Length)
					oMsg.RampSetSource[ixChannel] = SourceInfos[ixSource].IncludeInRampSet;
			}
			Exchange(oMsg);
		}

		private void PollTimer_Tick(object oSender, EventArgs e)
		{
			// No tick may start while a handler of the last one still runs (a message box, say).
			m_oPollTimer.Stop();
			try
			{
				Exchange(new FrontPanelStatusRequest());
				if (m_bConnected && m_bIsMeteringEnabled)
				{
					GetMeterResult oMeter = new GetMeterResult();
					oMeter.MeterID = METER_ID;
					Exchange(oMeter);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
				DisconnectInstrument();
				return;
			}
			if (m_oPollTimer != null) m_oPollTimer.Start();
		}

		/// <summary>
		/// Sends the message, takes what its reply says about the panel into the step, and tells
		/// the listeners.
		/// </summary>
		private void Exchange(F6ProtocolBase oMsg)
		{
			oMsg.Execute(m_oInstrument.Channel);

			FrontPanelStatusRequest oStatus = oMsg as FrontPanelStatusRequest;
			if (oStatus != null)
			{
				m_eTimingState = oStatus.TimingState;
				// The instrument counts the timers in microseconds.
				for (int ix = 0; oStatus.TimerValues != null && ix < oStatus.TimerValues.Length && ix < Timers.Count; ix++)
				{
					CPTimer oTimer = Timers[ix] as CPTimer;
					if (oTimer != null) oTimer.TimerValue = oStatus.TimerValues[ix] / 1000.0;
				}
			}
			FrontPanelConfiguration oConfig = oMsg as FrontPanelConfiguration;
			if (oConfig != null && oConfig.SourceStatus != null)
			{
				for (int ixChannel = 0; ixChannel < oConfig.SourceStatus.Length; ixChannel++)
				{
					ApplySourceStatus(GetSourceIndex(ixChannel), oConfig.SourceStatus[ixChannel]);
				}
			}
			FrontPanelSourceRequest oSource = oMsg as FrontPanelSourceRequest;
			if (oSource != null)
			{
				ApplySourceStatus(GetSourceIndex(oSource.SourceIndex), oSource.SourceStatus);
			}
			FrontPanelRampSetUpDown oRamp = oMsg as FrontPanelRampSetUpDown;
			if (oRamp != null && oRamp.Values != null)
			{
				ApplyRampValues(oRamp);
			}
			OnStatusChanged(oMsg);
		}

		private void ApplySourceStatus(int ixSource, FpSrcStatus oStatus)
		{
			if (ixSource < 0) return;
			ControlPanelSourceStateInfo oInfo = SourceInfos[ixSource];
			oInfo.Amplitude.SetCurrentValueAndClearFormula(oStatus.Amplitude / FP_SCALE);
			oInfo.Phase.SetCurrentValueAndClearFormula(oStatus.Phase / FP_SCALE);
			oInfo.SourceOn = (oStatus.SourceState == EFpSourceState.On);
			oInfo.SourceEnabled = (oStatus.SourceState != EFpSourceState.Off);
		}

		/// <summary> The reply holds the ramped quantity of every channel. </summary>
		private void ApplyRampValues(FrontPanelRampSetUpDown oRamp)
		{
			for (int ixChannel = 0; ixChannel < oRamp.Values.Length; ixChannel++)
			{
				int ixSource = GetSourceIndex(ixChannel);
				if (ixSource < 0 || !oRamp.RampSetSource[ixChannel]) continue;
				ControlPanelSourceStateInfo oInfo = SourceInfos[ixSource];
				double dfValue = oRamp.Values[ixChannel] / FP_SCALE;
				switch (oRamp.ApplyChangeTo)
				{
					case EFpApplyChangeTo.Amplitude: oInfo.Amplitude.SetCurrentValueAndClearFormula(dfValue); break;
					case EFpApplyChangeTo.Phase: oInfo.Phase.SetCurrentValueAndClearFormula(dfValue); break;
					case EFpApplyChangeTo.Frequency: oInfo.Frequency.SetCurrentValueAndClearFormula(dfValue); break;
				}
			}
		}

		private void OnStatusChanged(F6ProtocolBase oMsg)
		{
			if (ControlPanelStatusChanged != null) ControlPanelStatusChanged(oMsg, this);
		}

		#endregion

		#region RunnableTestBase

		// The panel is driven live; the test runner never plays it as states.

		public override string GetStateLabel(int ixState)
		{
			return Label;
		}

		public override void SetStateWiredOutputValue(int ixState, int ixOutput, ELogicOut eOutVal, EFaultType eFaultType)
		{
			int iBit = 1 << ixOutput;
			m_iLPManualStateFlags = (eOutVal == ELogicOut.Closed) ? (m_iLPManualStateFlags | iBit) : (m_iLPManualStateFlags & ~iBit);
		}

		public override ELogicOut GetStateWiredOutputValue(int ixState, int ixOutput, EFaultType eFaultType)
		{
			return ((m_iLPManualStateFlags & (1 << ixOutput)) != 0) ? ELogicOut.Closed : ELogicOut.Open;
		}

		public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
		{
			return Math.Abs(SourceInfos[ixSource].Amplitude.CurrentValue);
		}

		protected override void SetDetailedConfiguration(ProtestDetailedConfiguration oConfig, int ixPoint)
		{
		}

		protected override void ConfigureState(ProtestInputReportState oStateMsg, int ixState, int ixPoint, bool bLastPoint, List<Source> cAltSources)
		{
		}

		#endregion
	}
}
