/*
 * Holds the shared model of a relay test step: sources and instrument configuration, wired inputs,
 * wired outputs grouped by fault type, states, timers, recording settings, notes and the formula
 * contexts its values are evaluated in. Formula holders are bound to a test context whose parent
 * is a virtual characteristic context. Setting ParentPlan links that context to a protection-suite
 * plan's context, and ResyncCharacteristicContext copies symbols from the overridable
 * CharacteristicContext chain into it. After loading, PostProcessDeserialization moves legacy
 * outputs into the AllFaults test-point info, builds or repairs the source configuration and
 * strips instrument parts from steps that need none. Rotation groups, rebuilt from channel-ID
 * letters, drive phase rotation and gap filling, and the simulation helpers turn states into
 * scaled sample arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.Preferences;
using Obsaro.Util;
using Obsaro.F6.Model.TW.Import;
using Obsaro.F6.Validation.Messages;
using Obsaro.Infrastructure;
using Obsaro.F6.Model.TW;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;
using SR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Abstract base for test steps; ICTVTRatioHolder is met through CTRatio, VTRatio and the
	/// voltage and current source counts near the end of the class.
	/// </summary>
	public abstract class TestBase : LabelledBusinessBase, ICTVTRatioHolder
	{
		#region Service Methods

		public virtual bool UseStreaming => false;

		/// <summary>
		/// Adds one MissingTimerStop error per timer whose MissingTrigger is set, labelled with
		/// that timer; overrides can add checks of their own.
		/// </summary>
		public virtual void ValidateParameters(Validation.ValidationResult oResult)
		{
			foreach (TimerBase oTimer in Timers)
			{
				if (oTimer.MissingTrigger)
				{
					oResult.AddError(EValidationMessages.MissingTimerStop, oTimer.Label); // Timer has no stop event defined
				}
			}
		}

		protected virtual Obsaro.FormulaEngine.FormulaContext CharacteristicContext
		{
			get { return null; }
		}

		/// <summary>
		/// Locking the test object serializes whole recalculations between threads;
		/// ResyncCharacteristicContext also takes its own lock on the characteristic context.
		/// </summary>
		public void PerformAllCalculations()
		{
			lock (this)
			{
				BasicPerformAllCalculations();
			}
		}

		/// <summary>
		/// Fault infos are reconciled with the relay function's fault types before the virtual
		/// characteristic context is rebuilt.
		/// </summary>
		protected virtual void BasicPerformAllCalculations()
		{
			ReconcileRelayFunctions();
			ResyncCharacteristicContext();
		}

		/// <summary>
		/// Rebuilds the virtual characteristic context by removing every copied formula and copying
		/// the CharacteristicContext chain in again; RefreshAll runs only when something was
		/// removed or added.
		/// </summary>
		public virtual void ResyncCharacteristicContext()
		{
			// a background thread could be running this method on one thread simultaneously with FinalizeContents on another thread
			lock (m_oCharacteristicContext)
			{
				FormulaContext oSource = CharacteristicContext;
				bool bTakenAction = ClearVirtualContext();
				// The base CharacteristicContext is null, and FillVirtualContext(null) adds
				// nothing, so for a base test only the clearing step can trigger a refresh.
				if (FillVirtualContext(oSource))
				{
					bTakenAction = true;
				}

				if (bTakenAction)
				{
					m_oCharacteristicContext.RefreshAll();
				}
			}
		}

		#endregion

		#region Public Readonly Properties

		[XmlIgnore]
		public virtual bool HasInterimTestRun => false;

		[XmlIgnore]
		public virtual bool HasAnyResults => false;

		/// <summary>
		/// Defines whether or not this test sends states and checks timers to the F6 instrument hardware.
		/// Test steps that are just for recordings (e.g. for SV playback) return false, this block will be removed from Menu and Timing Diagram.
		/// </summary>
		[XmlIgnore]
		public virtual bool NeedsInstrument => true;

		/// <summary>
		/// Defines whether or not this test references a source configuration.
		/// Test steps that are just for playback (e.g. Control Panel) return false, this block will be removed from Menu and Timing Diagram.
		/// </summary>
		[XmlIgnore]
		public virtual bool NeedsSourceConfig => true;

		/// <summary>
		/// Defines whether or not this test needs a relay function.
		/// Test steps that are just for playback (e.g. Control Panel) return false, this block will be removed from Menu and Timing Diagram.
		/// </summary>
		[XmlIgnore]
		public virtual bool NeedsRelayFunction => false;

		[XmlIgnore]
		public bool HasRelayFunction => RelayFunction != null;

		[XmlIgnore]
		public virtual bool CanOverlayResults => false;

		[XmlIgnore]
		public virtual bool CanSimulateResults => false;

		[XmlIgnore]
		public virtual TestBase TargetTestForRecordedResult => this;

		[XmlIgnore]
		public virtual List<TestRun> TestRunHistory => null;	// may be overridden to dig into results

		/// <summary>
		/// A null TestRunHistory from the base counts as no history, the same as an empty list.
		/// </summary>
		[XmlIgnore]
		public bool HasHistory => TestRunHistory != null && TestRunHistory.Count > 0;

		[XmlIgnore]
		public virtual Services.FInstrument6000 F6Instrument => null;

		[XmlIgnore]
		public virtual Relay Relay => null;

		#endregion

		#region Streaming Support

		//Streaming bool (only override in TransientFaultTest)
		public virtual bool RequiresTransientSource(int ixSource, int ixPoint)
		{
			return false;
		}

		#endregion

		#region Service Methods

		/// <summary>
		/// The base test does not run anything and reports false; runnable step types override
		/// this.
		/// </summary>
		public virtual bool Run(Services.FInstrument oInstrument, Services.FInstrumentAdminInfo oInstrumentAdminInfo, Services.TestRunner oRunner)
		{
			return false;
		}

		public virtual double ActualRange(int ixSource, int ixPoint)
		{
			return 0.0;
		}

		#endregion

		#region Fault Point Rotation

		protected virtual bool HasFaultModel => false;

		protected virtual void RotatePhases(RotationGroup oRotationGroup)
		{
		}

		#endregion

		#region Helper Methods

		public virtual void ProcessNewWiredOutput(WiredOutput oOutput, EFaultType eFaultType)
		{
		}

		#region Element Faults Support

		/// <summary>
		/// Null in the base; ElementFaultTypes, TestPointFaultTypes, EffectivelyEnabled, CTRatio
		/// and VTRatio each fall back to a default when it is null.
		/// </summary>
		[XmlIgnore]
		public virtual RelayFunctionBase RelayFunction	// to be overridden
		{
			get { return null; }
		}

		[XmlIgnore]
		public List<EFaultType> ElementFaultTypes
		{
			// Without a relay function this returns the shared static empty list, the same
			// instance for every such test, so callers must treat the result as read-only.
			get { return this.RelayFunction?.ElementFaultTypes ?? s_cEmptyFaultTypes; }
		}

		[XmlIgnore]
		public IEnumerable<EFaultType> WiredOutputFaultTypes => TestPointFaultTypes.Concat(s_cAllFaultTypes);

		[XmlIgnore]
		public List<EFaultType> TestPointFaultTypes
		{
			get { return this.RelayFunction?.TestPointFaultTypes ?? s_cEmptyFaultTypes; }
		}

		[XmlElement("notes")]
		public List<Notebook> Notebooks
		{
			get { return m_cNotebooks; }
		}

		/// <summary>
		/// Factory used by EnsureElementFaultInfo; an override can return a derived info type,
		/// while the base builds a plain ElementFaultInfoBase carrying only the fault type.
		/// </summary>
		protected virtual ElementFaultInfoBase MakeNewElementFaultInfo(EFaultType eFaultType)
		{
			return new ElementFaultInfoBase
			       {
				       FaultType = eFaultType,
			       };
		}

		/// <summary>
		/// Factory used by EnsureTestPointFaultInfo, and so also by DefaultWiredOutputs and
		/// InsertWiredOutput; the base builds a plain TestPointFaultInfoBase.
		/// </summary>
		protected virtual TestPointFaultInfoBase MakeNewTestPointFaultInfo(EFaultType eFaultType)
		{
			return new TestPointFaultInfoBase
			       {
				       FaultType = eFaultType,
			       };
		}

		/// <summary>
		/// Brings both fault-info collections in line with the relay function: infos for types no
		/// longer offered are dropped, missing ones are created, and AllFaults entries are kept in
		/// both collections whatever the relay function lists.
		/// </summary>
		public virtual void ReconcileRelayFunctions()
		{
			ElementFaultInfoBase[] cRemoveInfos;
			List<EFaultType> cValidFaultTypes = this.ElementFaultTypes;
			// The query is copied into an array so the removals below don't modify
			// ElementFaultInfos while it is still being enumerated.
			cRemoveInfos = ElementFaultInfos.Where(i => i.FaultType != EFaultType.AllFaults && !cValidFaultTypes.Contains(i.FaultType)).ToArray();
			foreach (ElementFaultInfoBase oInfo in cRemoveInfos)
			{
				ElementFaultInfos.Remove(oInfo);
			}

			// Adds an info for every valid type still missing: with valid types [X, Y] and stored
			// [AllFaults, X, Z], Z is removed above and Y is added here, leaving [AllFaults, X,
			// Y].
			foreach (EFaultType eFaultType in cValidFaultTypes)
			{
				EnsureElementFaultInfo(eFaultType);
			}

			// Every remaining element info, AllFaults included, then reconciles itself with the
			// relay function.
			foreach (ElementFaultInfoBase oElementInfo in ElementFaultInfos)
			{
				oElementInfo.ReconcileRelayFunction();
			}

			TestPointFaultInfoBase[] cTestPointRemoveInfos;
			// The same remove-then-ensure pass runs for test-point infos against
			// TestPointFaultTypes; unlike element infos, these get no per-info reconcile call.
			cValidFaultTypes = this.TestPointFaultTypes;
			cTestPointRemoveInfos = TestPointFaultInfos.Where(i => i.FaultType != EFaultType.AllFaults && !cValidFaultTypes.Contains(i.FaultType)).ToArray();
			foreach (TestPointFaultInfoBase oInfo in cTestPointRemoveInfos)
			{
				TestPointFaultInfos.Remove(oInfo);
			}

			foreach (EFaultType eFaultType in cValidFaultTypes)
			{
				EnsureTestPointFaultInfo(eFaultType);
			}
		}

		#endregion

		#endregion

		#region Event Handlers

		#endregion

		#region Public Properties

		/*
		 * These are the more detailed formula contexts. The values held in Formulaholder inhereted properties
		 * directly reference these.
		 */
		[XmlIgnore]
		public Obsaro.FormulaEngine.FormulaContext FormulaContext => m_oCharacteristicContext;

		/// <summary>
		/// The test's own context, whose parent the constructor sets to the characteristic context
		/// that FormulaContext exposes.
		/// </summary>
		[XmlIgnore]
		public Obsaro.FormulaEngine.FormulaContext TestFormulaContext => m_oFormulaContext;

		[XmlElement("include-in-autorun")]
		public Obsaro.FormulaEngine.FormulaHolder<bool> IncludeInAutorun
		{
			get { return m_oIncludeInAutorun; }
			// CopyFrom keeps the holder instance that the constructor bound to the test context
			// through SetContext; storing the incoming holder instead would leave an unbound
			// object in the field.
			set { m_oIncludeInAutorun.CopyFrom(value); }
		}

		[XmlElement("enabled")]
		public Obsaro.FormulaEngine.FormulaHolder<bool> Enabled
		{
			get { return m_oEnabled; }
			set { m_oEnabled.CopyFrom(value); }
		}

		[XmlIgnore]
		public bool EffectivelyEnabled
		{
			// True only when both the relay function's flag (treated as true when there is no
			// relay function) and the test's own Enabled evaluate to true.
			get { return (this.RelayFunction?.Enabled.CurrentValue ?? true) && this.Enabled.CurrentValue; }
		}

		[XmlIgnore]
		public TestPlanBase ParentPlan
		{
			get { return (TestPlanBase)_Parent; }
			// Only a ProtectionSuiteTestPlan links the characteristic context to the plan's
			// context; other plan types and null leave the previous parent link as it was.
			set
			{
				_Parent = value;

				var oPSPlan = value as ProtectionSuiteTestPlan;
				if (oPSPlan != null)
				{
					m_oCharacteristicContext.SetParentContext(oPSPlan.FormulaContext);
				}
			}
		}
		/*
		 * Some test types display a user selectable status in the test plan tree. Other test types compute their status old completely
		 * dynamically.
		 */
		[XmlAttribute("test-status")]
		public virtual EPassFail TestStatus
		{
			get { return EPassFail.None; }
			set { /* default does nothing */}
		}

		/*
		 * Many test types allow a user to enter notes
		 */
		[XmlElement("test-messages")]
		public TestMessageCollection TestMessages
		{
			get { return m_cTestMessages; }
		}

		[XmlElement("change-info")]
		public ChangeInfo ChangeInfo
		{
			get { return m_oChangeInfo; }
			set { m_oChangeInfo = value; }
		}

		#region ElementFaultInfo Definition

		/// <summary>
		/// Returns the first info of that type or null; EnsureElementFaultInfo adds a type only
		/// when this lookup finds none, so lookups stay unambiguous.
		/// </summary>
		public ElementFaultInfoBase GetElementFaultInfo(EFaultType eFaultType)
		{
			return ElementFaultInfos.FirstOrDefault(i => i.FaultType == eFaultType);
		}

		public TestPointFaultInfoBase GetTestPointFaultInfo(EFaultType eFaultType)
		{
			return TestPointFaultInfos.FirstOrDefault(i => i.FaultType == eFaultType);
		}

		[XmlIgnore]
		public List<WiredOutput> DefaultWiredOutputs
		{
			get
			{
				// Reading this property creates the AllFaults test-point info when it is missing,
				// so even a getter call can add an entry to TestPointFaultInfos.
				TestPointFaultInfoBase i = EnsureTestPointFaultInfo(EFaultType.AllFaults);
				return 	i != null ? i.Outputs :  null;	// surround by if statement to cover test protocol places where a test has been deleted
			}
		}

		/// <summary>
		/// Get-or-create: a new info is appended with this test as its parent, so repeated calls
		/// for one fault type return the same object.
		/// </summary>
		public ElementFaultInfoBase EnsureElementFaultInfo(EFaultType eFaultType)
		{
			ElementFaultInfoBase oInfo = GetElementFaultInfo(eFaultType);
			if (oInfo == null)
			{
				oInfo = MakeNewElementFaultInfo(eFaultType);
				ElementFaultInfos.Add(oInfo);
				oInfo.ParentTest = this;
			}

			return oInfo;
		}

		public TestPointFaultInfoBase EnsureTestPointFaultInfo(EFaultType eFaultType)
		{
			TestPointFaultInfoBase oInfo = GetTestPointFaultInfo(eFaultType);
			if (oInfo == null)
			{
				oInfo = MakeNewTestPointFaultInfo(eFaultType);
				TestPointFaultInfos.Add(oInfo);
				oInfo.ParentTest = this;
			}

			return oInfo;
		}

		[XmlArray("fault-infos")]
		[XmlArrayItemAttribute("fault-info-basic", typeof(ElementFaultInfoBase))]
		[XmlArrayItemAttribute("fault-info-time", typeof(ElementFaultInfoTime))]
		[XmlArrayItemAttribute("fault-info-impedance-char", typeof(ElementFaultInfoImpedanceChar))]
		[XmlArrayItemAttribute("fault-info-impedance-time", typeof(ElementFaultInfoImpedanceTime))]
		[XmlArrayItemAttribute("fault-info-impedance-mta", typeof(ElementFaultInfoImpedanceMTA))]
		[XmlArrayItemAttribute("fault-info-directional", typeof(ElementFaultInfoDirectional))]
		[XmlArrayItemAttribute("fault-info-swing", typeof(ElementFaultInfoSwing))]
		public FormulaOwnerCollection<ElementFaultInfoBase> ElementFaultInfos { get; set;} = new FormulaOwnerCollection<ElementFaultInfoBase>();

		[XmlArray("test-point-fault-infos")]
		[XmlArrayItemAttribute("test-point-fault-info-basic", typeof(TestPointFaultInfoBase))]
		[XmlArrayItemAttribute("test-point-fault-info-ivf", typeof(F6tIVFTestPointFaultInfo))]
		public FormulaOwnerCollection<TestPointFaultInfoBase> TestPointFaultInfos { get; set; } = new FormulaOwnerCollection<TestPointFaultInfoBase>();

		#endregion ElementFaultInfo Definition

		public NotesHolder OriginatorNotes { get; } = new NotesHolder();

		public NotesHolder UserNotes { get; } = new NotesHolder();

		/*
		 * Some test types have a wired input collection
		 */
		[XmlElement("wired-inputs")]
		public FormulaOwnerCollection<WiredInput> WiredInputs
		{
			get { return m_cWiredInputs; }
		}

		/*
		 * Most test types have a collection of sources
		 */
		[XmlElement(ElementName = "sources", Type = typeof(Source))]
		[XmlElement(ElementName = "playback-sources", Type = typeof(OBS_PlaybackSource))]
		[XmlElement(ElementName = "sv-sources", Type = typeof(SVSource))]
		public FormulaOwnerCollection<Source> Sources
		{
			get { return m_cSources; }
			set { m_cSources = value; }
		}

		/* Some types of test use states - can be either ProtectionSuiteStates or TablewriterStates */
		[XmlElement(ElementName = "simulation-state", Type = typeof(TwStateSimulationState))]
		[XmlElement(ElementName = "playback-state", Type = typeof(PlaybackState))]
		[XmlElement(ElementName = "simulation-state-formulas", Type = typeof(StateSimulationState))]
		public FormulaOwnerCollection<State> States
		{
			get { return m_cStates; }
			set { m_cStates = value; }
		}

		/*
		 * Test types may have their own collection of timers
		 */
		[XmlElement(ElementName = "state-simulation-timer", Type = typeof(TWStateSimulationTimer))]
		[XmlElement(ElementName = "playback-timer", Type = typeof(PlaybackTimer))]
		[XmlElement(ElementName = "pb-timer", Type = typeof(PSPlaybackTimer))]
		[XmlElement(ElementName = "ss-timer", Type = typeof(PSStateSimulTimer))]
		[XmlElement(ElementName = "grt-timer", Type = typeof(PSResponseTestTimer))]
		[XmlElement(ElementName = "cp-timer", Type = typeof(CPTimer))]
		public FormulaOwnerCollection<TimerBase> Timers
		{
			get { return m_cTimers; }
		}

		/*
		 * The embedded instrument configuration
		 */
		[XmlElement("instrument-configuration")]
		public InstrumentConfiguration Configuration
		{
			get { return m_oConfig; }
			set { m_oConfig = value; }
		}

		[XmlAttribute("force-transient"), DefaultValue(false)]
		public bool ForceTransient
		{
			get { return m_bForceTransient; }
			set { m_bForceTransient = value; }
		}

		[XmlAttribute("auto-upgrade-to-transient"), DefaultValue(false)]
		public bool AutoUpgradeToTransient
		{
			get { return m_bAutoUpgradeToTransient; }
			set { m_bAutoUpgradeToTransient = value; }
		}

		[XmlAttribute("turn-off-battery-at-test-abort"), DefaultValue(false)]
		public bool BatteryOffAtTestAbort
		{
			get { return m_bBatteryOffAtTestAbort; }
			set { m_bBatteryOffAtTestAbort = value; }
		}

		/*
		 * Run Options
		 */
		[XmlElement("recording")]
		public RecordingModel RecordingModel
		{
			get { return m_oRecordingModel; }
			set { m_oRecordingModel = value; }
		}

		/*
		 * Originator Notes
		 */
		[XmlElement("originator-notes")]
		public string XML_OriginatorNotesRTF
		{
			// The notes themselves live in OriginatorNotes and UserNotes; the XML_ properties only
			// expose their RTF, PDF and DOCX fields to the serializer.
			get { return OriginatorNotes.RTFNotes; }
			set { OriginatorNotes.RTFNotes = value; }
		}

		/*
		 * User Notes
		 */
		[XmlElement("user-notes")]
		public string XML_UserNotesRTF
		{
			get { return UserNotes.RTFNotes; }
			set { UserNotes.RTFNotes = value; }
		}

		[XmlElement("originator-notes-pdf")]
		public byte[] XML_OriginatorNotesPDF
		{
			get { return OriginatorNotes.PDFNotes; }
			set { OriginatorNotes.PDFNotes = value; }
		}

		[XmlElement("user-notes-pdf")]
		public byte[] XML_UserNotesPDF
		{
			get { return UserNotes.PDFNotes; }
			set { UserNotes.PDFNotes = value; }
		}

		[XmlElement("originator-notes-docx")]
		public byte[] XML_OriginatorNotesDocx
		{
			get { return OriginatorNotes.DocxNotes; }
			set { OriginatorNotes.DocxNotes = value; }
		}

		[XmlElement("user-notes-docx")]
		public byte[] XML_UserNotesDocx
		{
			get { return UserNotes.DocxNotes; }
			set { UserNotes.DocxNotes = value; }
		}

		[XmlAttribute("sv-sources-only")]
		public bool IsSvSourcesOnly { get; set; }

		[XmlAttribute("include-orig-notes-in-report")]
		public bool IncludeOrigInReports { get; set; }

		[XmlAttribute("include-user-notes-in-report")]
		public bool IncludeUserInReports { get; set; }

		#region Eval For Dynamic Configuration

		/*
		 * Holds information indicating when to include the test as part of a test plan configuration.
		 * This applies more to relay test plans than results.
		 */
		[XmlAttribute("Eval")]
		public string Eval { get; set; }

		#endregion Eval For Dynamic Configuration

		#region Jumper Notes

		/* A jumper notes.
		 */
		[XmlElement("jumper-info")]
		public Obsaro.FormulaEngine.FormulaHolder<string> Jumpers
		{
			get { return m_oJumpers; }
			set { m_oJumpers.CopyFrom(value); }
		}

		#endregion Originator Notes

		#region Comments

		/* Comment for results
		 */
		[XmlAttribute("comments"), DefaultValue("")]
		public string Comments
		{
			get { return m_sComments; }
			set { m_sComments = value; }
		}

		#endregion Comments

		#region RegulatoryCompliance

		[XmlAttribute("regulatory-required")]
		public bool RegulatoryRequired { get; set; }

		#endregion

		[XmlIgnore]
		public DateTime? RunTime
		{
			get { return m_dtRuntime; }
			set { m_dtRuntime = value; }
		}

		/// <summary>
		/// A TransWin run started at a go-at time: today's UTC date with that time of day, as a
		/// satellite-sync step sets its run time.
		/// </summary>
		public void SetTimeStampFromGoAtTime(TimeSpan oGoAtTime)
		{
			// Takes today's UTC date and only the Hours, Minutes and Seconds of the go-at time, so
			// days and fractions are dropped: 1.02:03:04.5 gives 02:03:04. The resulting DateTime
			// has unspecified Kind.
			var t = DateTime.UtcNow;
			RunTime = new DateTime(t.Year, t.Month, t.Day, oGoAtTime.Hours, oGoAtTime.Minutes, oGoAtTime.Seconds);
		}

		/*
		 * How analog wired inputs are to be scaled for display and results. The default is Primary.
		 */
		/// <summary>
		/// The battery voltage a TransWin test runs with (a protection suite step keeps its own formula).
		/// </summary>
		[XmlIgnore]
		public double BatteryVoltage
		{
			get { return m_dfBatteryVoltage; }
			set { m_dfBatteryVoltage = value; }
		}

		/// <summary>
		/// Serialized view of the same field that BatteryVoltage uses; because of DefaultValue(0),
		/// a zero voltage isn't written, and loading without the attribute leaves the field at 0.
		/// </summary>
		[XmlAttribute("tw-battery-voltage"), DefaultValue(0d)]
		public double XML_TwBatteryVoltage
		{
			get { return m_dfBatteryVoltage; }
			set { m_dfBatteryVoltage = value; }
		}

		[XmlAttribute("turn-on-battery-at-test-start"), DefaultValue(false)]
		public bool BatteryOnAtTestStart
		{
			get { return m_bBatteryOnAtTestStart; }
			set { m_bBatteryOnAtTestStart = value; }
		}

		[XmlAttribute("turn-off-battery-at-test-end"), DefaultValue(false)]
		public bool BatteryOffAtTestEnd
		{
			get { return m_bBatteryOffAtTestEnd; }
			set { m_bBatteryOffAtTestEnd = value; }
		}

		[XmlAttribute("wired-input-scaling")]
		public EScaling WiredInputScaling
		{
			get { return m_eWiredInputScaling; }
			set { m_eWiredInputScaling = value; }
		}

		[XmlIgnore]
		public double RelayNominalFrequency
		{
			// Without a relay, falls back to the session preferences' CyclesReferenceFrequency;
			// the cast requires the session preferences object to be a SessionPreferences.
			get { return (Relay?.NominalFrequency.CurrentValue ?? ((SessionPreferences)TestPlanBase.SessionF6Preferences).CyclesReferenceFrequency); }
		}

		/// <summary>
		/// The frequency that times given in cycles refer to; until one is set, the relay's nominal frequency.
		/// </summary>
		[XmlAttribute("cycles-reference-frequency"), DefaultValue(0d)]
		public double CyclesReferenceFrequency
		{
			// A stored value of 0 or less means unset: stored 0 with a relay nominal frequency of
			// 60 reads as 60, while stored 50 reads as 50 whatever the relay says.
			get { return m_dfCyclesReferenceFrequency > 0 ? m_dfCyclesReferenceFrequency : RelayNominalFrequency; }
			set { m_dfCyclesReferenceFrequency = value; }
		}
		private double m_dfCyclesReferenceFrequency;

		/// <summary>
		/// When a TransWin run of this test last started (local time); MinValue if it never ran.
		/// </summary>
		[XmlIgnore]
		public DateTime TimestampLastRun { get; set; } = DateTime.MinValue;

		[XmlAttribute("last-run-date-time")]
		public string XML_TimestampLastRunString
		{
			// The setter discards its value, so this attribute is written from LatestTestRun but
			// loading a file never restores it; without a run, DateHelper formats MinValue.
			get { return DateHelper.DateToXMLString(TimestampLastRun_utc); }
			set { }
		}

		[XmlAttribute("last-passed-date-time")]
		public string XML_TimestampLastPassedString
		{
			// Also output-only; the base TimestampLastPassed_utc is MaxValue, which overrides
			// replace with a real pass time.
			get { return DateHelper.DateToXMLString(TimestampLastPassed_utc); }
			set { }
		}

		[XmlIgnore]
		public virtual TestRun LatestTestRun => null;

		[XmlIgnore]
		public DateTime TimestampLastRun_utc => LatestTestRun?.TimeStamp_utc ?? DateTime.MinValue;

		[XmlIgnore]
		public virtual DateTime TimestampLastPassed_utc => DateTime.MaxValue;

		[XmlIgnore]
		public string LastRunBy 
		{ 
			get 
			{ 
				// Returns an empty string rather than null when the test has never run.
				if (LatestTestRun != null)
					return LatestTestRun.InstrumentInfo.Operator;
				else
					return String.Empty;
			}
		}

		[XmlIgnore]
		public bool ForceRecordedSignalsPlotRebuild { get; set; }

		[XmlIgnore]
		public override object[] Children
		{
			get
			{
				// Combines the base class's children with the collections and objects owned here,
				// so traversals started in the base class reach them.
				return AddChildren(base.Children, new object[] { m_cNotebooks, m_cTimers, m_cTestMessages, m_cWiredInputs, ElementFaultInfos, m_oConfig, m_cSources, m_cStates, m_oRecordingModel, TestPointFaultInfos, ElementFaultInfos });
			}
		}

		public override string DefaultName
		{
			get { return SR.DefaultTestName; }
		}

		#region Obsolete Serialization

		[XmlElement("wired-outputs")]
		public List<WiredOutput> OBS_WiredOutputs
		{
			get { return m_cTempWiredOutputs; }
		}

		[XmlElement("test-plan-notes")]
		public string OBS_PlanNotesRTF
		{
			get { return null; }
			// Legacy element: its RTF is converted to PDF and stored in OriginatorNotes.Binary,
			// and the getter returns null so the serializer doesn't write the element back out.
			set { OriginatorNotes.Binary = RtfHelper.RtfToPdf(value); }
		}

		[XmlElement("test-result-notes")]
		public string OBS_ResultNotesRTF
		{
			get { return null; }
			// Same legacy conversion for result notes, stored in UserNotes.
			set { UserNotes.Binary = RtfHelper.RtfToPdf(value); }
		}

		[XmlAttribute("jumper-notes")]
		public string OBS_Jumper
		{
			get { return null; }
			// Legacy jumper attribute: the text becomes the current value of the Jumpers holder,
			// and the null getter keeps the attribute from being written again.
			set { m_oJumpers.CurrentValue = value; }
		}

		[XmlAttribute("instrument-configuration-guid")]
		public string OBS_XML_ConfigurationId
		{
			get { return null; }
			// Parsed with the Guid string constructor, which throws on a malformed value, and kept
			// only so OBS_ConfigurationID can report it.
			set { m_oTempConfigId = new Guid(value); }
		}

		[XmlIgnore]
		public Guid OBS_ConfigurationID
		{
			get { return m_oTempConfigId; }
		}

		#endregion Obsolete Serialization

		public CombinedConverters Converters { get; }

		#endregion Public Properties

		#region Formula Processing

		#endregion

		#region "Protected Properties"

		protected double m_dfBatteryVoltage;
		protected List<Notebook> m_cNotebooks = new List<Notebook>();
		protected FormulaOwnerCollection<TimerBase> m_cTimers = new FormulaOwnerCollection<TimerBase>();
		protected TestMessageCollection m_cTestMessages = new TestMessageCollection();
		protected ChangeInfo m_oChangeInfo = new ChangeInfo();
		protected FormulaOwnerCollection<WiredInput> m_cWiredInputs = new FormulaOwnerCollection<WiredInput>();
		protected FormulaOwnerCollection<Source> m_cSources = new FormulaOwnerCollection<Source>();
		protected FormulaOwnerCollection<State> m_cStates = new FormulaOwnerCollection<State>();
		protected FormulaHolder<bool> m_oEnabled = new FormulaHolder<bool>();
		protected FormulaHolder<bool> m_oIncludeInAutorun = new FormulaHolder<bool>();
		/// <summary>
		/// Context the test's holders and collections are bound to by SetContext; the constructor
		/// gives it the characteristic context as parent.
		/// </summary>
		protected FormulaContext m_oFormulaContext = new FormulaContext(SR.FormulaContextName_Test);
		/// <summary>
		/// Virtual context refilled by ResyncCharacteristicContext; the same object serves as that
		/// method's lock.
		/// </summary>
		protected FormulaContext m_oCharacteristicContext = new FormulaContext(SR.FormulaContextName_Characteristic) { IsVirtualContext = true };
		protected TestBase.SysFreqHolder m_oSysFreqHolder;
		protected string m_sComments = string.Empty;
		protected FormulaHolder<string> m_oJumpers = new FormulaHolder<string>();
		protected string[] m_asPhaseNames = new string[] { "A", "B", "C" };
		protected RecordingModel m_oRecordingModel = new RecordingModel();
		protected bool m_bForceTransient;
		protected bool m_bAutoUpgradeToTransient;
		protected bool m_bBatteryOnAtTestStart;
		protected bool m_bBatteryOffAtTestEnd;
		protected bool m_bBatteryOffAtTestAbort;
		protected InstrumentConfiguration m_oConfig;
		protected Guid m_oTempConfigId;
		protected DateTime? m_dtRuntime;
		protected EScaling m_eWiredInputScaling;
		protected Obsaro.F6.Services.TestRunner m_oRunner;
		/// <summary>
		/// Receives legacy wired-outputs elements during deserialization;
		/// PostProcessDeserialization moves them into DefaultWiredOutputs and then sets this field
		/// to null.
		/// </summary>
		protected List<WiredOutput> m_cTempWiredOutputs = new List<WiredOutput>();
		/// <summary>
		/// Rebuilt by SetupRotationGroups: 14 conventional groups indexed by ERotationGroup, then
		/// two per SV source set in use.
		/// </summary>
		private readonly List<RotationGroup> m_cRotationGroups = new List<RotationGroup>();

		public static Color[] s_aCUSTOM_COLORS = ColorHelper.DefaultCustomColors;

		[XmlIgnore]
		public static bool IsSimulationMode { get; set; } = false;

		private static List<EFaultType> s_cEmptyFaultTypes = new List<EFaultType>();
		/// <summary>
		/// One-element list appended after the test-point types in WiredOutputFaultTypes.
		/// </summary>
		private static List<EFaultType> s_cAllFaultTypes = new List<EFaultType>() { EFaultType.AllFaults };

		#endregion "Protected Properties"

		/// <summary>
		/// Virtual members are read here, so NeedsInstrument comes from the derived type's
		/// override; a step that needs no instrument gets a null recording model, which
		/// SetupDefaultRecording and ClearResults check for.
		/// </summary>
		public TestBase()
		{
			if (NeedsInstrument)
			{
				m_oRecordingModel.ParentTest = this;
			}
			else
			{
				m_oRecordingModel = null;
			}

			// Both flags start true; values loaded from XML arrive later through the holders'
			// CopyFrom.
			m_oIncludeInAutorun.CurrentValue = true;
			m_oEnabled.CurrentValue = true;

			// Exposes the relay's nominal frequency under the symbol SystemFrequency; SetContext
			// below binds it together with the other holders.
			m_oSysFreqHolder = new TestBase.SysFreqHolder("SystemFrequency", this);

			// Builds the context chain test context → characteristic context; ParentPlan later
			// links the characteristic context to a protection-suite plan.
			m_oFormulaContext.SetParentContext(m_oCharacteristicContext);

			// Runs after every holder exists and after the recording model has been kept or
			// dropped, so SetContext binds the final objects.
			SetContext(m_oFormulaContext);

			// New tests include both kinds of notes in reports by default; XML attributes
			// overwrite these flags on load.
			IncludeOrigInReports = IncludeUserInReports = true;
			this.Converters = new CombinedConverters(this);
		}

		#region Wired IO Rearranging

		/// <summary>
		/// Remove-then-insert, so ixDest indexes the shortened list: in [a, b, c], moving 0 to 2
		/// gives [b, c, a].
		/// </summary>
		public virtual void MoveWiredOutputAtTo(EFaultType eFaultType, int ixSrc, int ixDest)
		{
			List<WiredOutput> cWiredOutputList = GetWiredOutputs(eFaultType);
			WiredOutput oBuf = cWiredOutputList[ixSrc];
			cWiredOutputList.RemoveAt(ixSrc);
			cWiredOutputList.Insert(ixDest, oBuf);
		}

		public virtual void RemoveWiredOutputAt(EFaultType eFaultType, int ixChan)
		{
			GetWiredOutputs(eFaultType).RemoveAt(ixChan);
		}

		#endregion

		#region Cloning

		/// <summary>
		/// Deep copy made through a serialization round-trip rather than member-by-member copying.
		/// </summary>
		public override object Clone()
		{
			return CloneBySerialization(true);
		}

		/// <summary>
		/// Renames channels with IDs starting LN or LP to a number taken from the terminal order of
		/// the source named by the channel's label; where the new ID already exists, the duplicate
		/// is dropped, and for inputs its usages are first moved to the existing one.
		/// </summary>
		public void CorrectLegacyChannelIDs()
		{
			List<WiredInput> cDeleteInputs = new List<WiredInput>();
			foreach (WiredInput oInput in this.WiredInputs)
			{
				// Only inputs whose ChannelID starts with LN and whose Label matches a
				// conventional source's channel ID are renumbered.
				if (oInput.ChannelID.StartsWith("LN"))
				{
					Source oSource = FindSourceByChannelID(oInput.Label);
					if (oSource != null)
					{
						if (RenameChannelBySourcePin(oInput, oSource) == true)
						{
							cDeleteInputs.Add(oInput);
						}
					}
				}
			}

			// Deletions wait until after the loop because removing from WiredInputs during its
			// foreach would throw.
			foreach (WiredInput oInput in cDeleteInputs)
			{
				WiredInputs.Remove(oInput);
			}

			List<WiredOutput> cDeleteOutputs = new List<WiredOutput>();
			// Enumerates a ToArray copy because RenameChannelBySourcePin can remove an output from
			// DefaultWiredOutputs while the loop is running.
			foreach (WiredOutput oOutput in this.DefaultWiredOutputs.ToArray())
			{
				if (oOutput.ChannelID.StartsWith("LP"))
				{
					Source oSource = FindSourceByChannelID(oOutput.Label);
					if (oSource != null)
					{
						if (RenameChannelBySourcePin(oOutput, oSource) == true)
						{
							cDeleteOutputs.Add(oOutput);
						}
					}
				}
			}

			foreach (WiredOutput oOutput in cDeleteOutputs)
			{
				DefaultWiredOutputs.Remove(oOutput);
			}
		}

		public void SetupDefaults(Relay oRelay)
		{
			SetupDefaultRecording();
		}

		/// <summary>
		/// A new test without a test to clone.
		/// </summary>
		public void InitializeNewTest(Relay oRelay)
		{
			InitializeNewTest(oRelay, null);
		}

		/// <summary>
		/// Prepares a new test: default recording, an AllFaults element info, and, when Sources is
		/// still empty, either default sources or a copy of oCloneTest's configuration, sources,
		/// transient and battery settings, and wired IO.
		/// </summary>
		public virtual void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
		{
			SetupDefaultRecording();

			//* Add default element fault
			this.ElementFaultInfos.Add(new ElementFaultInfoBase { FaultType = EFaultType.AllFaults });

			// Sources, inputs and outputs are created only when the test has no sources yet, so an
			// override that fills Sources beforehand skips all of the copying below.
			if (Sources.Count == 0)
			{
				if (oCloneTest == null)
				{
					// With no test to copy, the default 6150 configuration supplies the sources
					// and the palette supplies their colors.
					InitializeSources(InstrumentConfiguration.Default6150Configuration);
					this.InitializeChannelColors();
				}
				else
				{
					if (NeedsSourceConfig)
					{
						// The configuration is cloned first so each copied source can be paired
						// with the cloned config at the same list index as in the original.
						this.Configuration = (InstrumentConfiguration)oCloneTest.Configuration.Clone();
						for (int i = 0; i < oCloneTest.Sources.Count; ++i)
						{
							Source oSource = oCloneTest.Sources[i];
							Source oNewSource;
							if (oSource.IsSVSource)
							{
								if (this is ControlPanelStep) { continue; }
								// don't copy SVs for control panel steps - they can't be used
								SVSource oOldSVSource = (SVSource)oSource;
								// SV sources are recreated from their source set and index at the
								// same position i; conventional ones are recreated by channel ID.
								oNewSource = InsertNewSVSourceAt(oOldSVSource.SVSourceSet, oOldSVSource.SourceIndex, i);
							}
							else
							{
								oNewSource = InsertNewSourceAt(i, oSource.ChannelID);
							}

							oNewSource.Label = oSource.Label;
							oNewSource.ConnectionsHI = oSource.ConnectionsHI;
							oNewSource.ConnectionsLO = oSource.ConnectionsLO;
							oNewSource.ForceDCSource = oSource.ForceDCSource;

							if (!oSource.IsSVSource)
							{
								// Pairs configs by position: a source using the original's third
								// config gets the clone's third config, which requires Clone to
								// keep the order of SourceConfigurations.
								int ixOld = oCloneTest.Configuration.SourceConfigurations.IndexOf(oSource.Config);
								oNewSource.Config = this.Configuration.SourceConfigurations[ixOld];
							}
						}

						// These flags are copied only when the test uses a source configuration;
						// otherwise the new test keeps its defaults.
						this.BatteryOffAtTestAbort = oCloneTest.BatteryOffAtTestAbort;
						this.ForceTransient = oCloneTest.ForceTransient;
						this.AutoUpgradeToTransient = oCloneTest.AutoUpgradeToTransient;
						if (this is ProtectionSuiteTestBase)
						{
							((ProtectionSuiteTestBase)this).BatteryVoltage.CopyFrom(((ProtectionSuiteTestBase)oCloneTest).BatteryVoltage);
						}
					}
				}

				// Copy wired inputs and outputs
				if (!(this is TransducerTestBase))
				{
					// Transducer tests skip this; for every other test the overridable
					// InitializeInputsAndOutputs decides what is copied.
					InitializeInputsAndOutputs(oCloneTest);
				}
			}
		}

		/// <summary>
		/// Copies only from a clone that is neither a ControlPanelStep nor a TransducerTestBase;
		/// with no clone nothing is added.
		/// </summary>
		public virtual void InitializeInputsAndOutputs(TestBase oCloneTest)
		{
			if (oCloneTest != null)
			{
				if (!(oCloneTest is ControlPanelStep) && !(oCloneTest is TransducerTestBase))
				{
					// Copy wired inputs and outputs
					CopyInputsAndOutputs(oCloneTest);
				}
			}
		}

		/// <summary>
		/// Appends clones of oCloneTest's wired inputs and outputs; entries already present in this
		/// test are kept.
		/// </summary>
		protected void CopyInputsAndOutputs(TestBase oCloneTest)
		{
			// Copy wired inputs and outputs
			foreach (WiredInput oInput in oCloneTest.WiredInputs)
			{
				WiredInputs.Add((WiredInput)oInput.Clone());
			}

			// The clone's test-point fault types plus AllFaults, so [X] becomes X then AllFaults
			// and the default outputs are copied too.
			List<EFaultType> cFaultTypes = new List<EFaultType>(oCloneTest.TestPointFaultTypes);
			cFaultTypes.Add(EFaultType.AllFaults);
			foreach (EFaultType etype in cFaultTypes)
			{
				List<WiredOutput> cThisOutputs = this.GetWiredOutputs(etype);
				// Fault types for which this test has no test-point info are skipped; none is
				// created for them.
				if (cThisOutputs != null)
				{
					foreach (WiredOutput oOutput in oCloneTest.GetWiredOutputs(etype))
					{
						WiredOutput oNew = (WiredOutput)oOutput.Clone();
						cThisOutputs.Add(oNew);
						// Each cloned output is passed with its fault type to the overridable
						// ProcessNewWiredOutput hook, which does nothing in the base.
						ProcessNewWiredOutput(oNew, etype);
					}
				}
			}
		}

		#endregion Cloning

		#region Serialization

		public virtual ETestValidity Validate(ref string sMsg)
		{
			return ETestValidity.Valid;
		}

		/// <summary>
		/// Finishes loading in a fixed order: link the plan, move legacy outputs, run base
		/// processing, build a missing configuration, convert source fields, pick the version that
		/// ValidateSourceConfig uses, and finally strip instrument parts from steps that need none.
		/// </summary>
		public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
		{
			// Set first so the characteristic context is linked to a protection-suite plan before
			// the base class and the code below evaluate anything.
			ParentPlan = (TestPlanBase)oParent;

			// Legacy outputs join the AllFaults outputs, which DefaultWiredOutputs creates if
			// needed; the temporary list is then nulled, so this step can run only once per load.
			DefaultWiredOutputs.AddRange(m_cTempWiredOutputs);
			m_cTempWiredOutputs = null;

			base.PostProcessDeserialization(oRoot, oParent);

			// Files without an embedded configuration get one built from the sources, with 3 as
			// the VI source count, the same default ApplyCustomConfiguration uses.
			if (Configuration == null && NeedsInstrument)
			{
				Configuration = InstrumentConfiguration.BuildFromSources(Sources, 3, false, null);
			}

			foreach (Source oSrc in Sources)
			{
				// A non-zero obsolete range is converted through AdjustRecordedRange and then
				// zeroed, so a second pass converts nothing.
				if (oSrc.OBSOLETE_RecordedRange != 0)
				{
					oSrc.RecordedRange = oSrc.AdjustRecordedRange((uint)oSrc.OBSOLETE_RecordedRange, 0, oSrc.RecordedDCSource);
					oSrc.OBSOLETE_RecordedRange = 0;
				}

				// SV sources don't support recording waveforms:
				if (oSrc.IsSVSource)
				{
					oSrc.RecordingEnabled = false;
				}
			}

			// Playback tests size their swing models to the number of states.
			if (this is IPlaybackTest)
			{
				((IPlaybackTest)this).SignalGenerator.FillSwingModels(States.Count);
			}

			string sVersion = null;

			if (ParentPlan is TWPlaybackImporter)
			{
				sVersion = "1.0.0.0";
			}
			else if (ParentPlan is TWSSimulImporter)
			{
				sVersion = "1.0.0.0";
			}
			else if (ParentPlan != null)
			{
				// A TransWin plan (not a ProtectionSuiteTestPlan) gives no version, like a test without a plan.
				sVersion = (ParentPlan as ProtectionSuiteTestPlan)?.GeneratedBy;
			}
			else if (oRoot is Relay)
			{
				sVersion = ((Relay)oRoot).GeneratedBy;
			}

			ValidateSourceConfig(sVersion);

			// Stripping runs last, after ValidateSourceConfig has worked with the sources;
			// DefaultWiredOutputs still creates the AllFaults info before clearing it.
			if (!NeedsInstrument)
			{
				//* remove unnecessary parts of the test plan.
				this.Sources.Clear();
				this.Configuration = null;
				this.WiredInputs.Clear();
				this.DefaultWiredOutputs.Clear();
			}
		}

		/// <summary>
		/// Replaces each TransWin state in place with a StateSimulationState built from it,
		/// remembering old-to-new pairs so transition targets and a state recording trigger can be
		/// redirected afterwards.
		/// </summary>
		public void ConvertTwStates()
		{
			Dictionary<TwStateSimulationState, StateSimulationState> cMapping = new Dictionary<TwStateSimulationState, StateSimulationState>();

			for (int i = 0; i < States.Count; ++i)
			{
				if (States[i] is TwStateSimulationState)
				{
					TwStateSimulationState oOldState = (TwStateSimulationState)States[i];
					StateSimulationState oNewState = new StateSimulationState(this, (TwStateSimulationState)States[i]);
					States[i] = oNewState;
					cMapping.Add(oOldState, oNewState);
				}
			}

			// Fix all next state references
			foreach (StateSimulationState oState in this.States)
			{
				for (int i = 0; i < oState.Transitions.Count; ++i)
				{
					StateTransition oTransition = oState.Transitions[i];
					if (oTransition.NextState != null)
					{
						// Every NextState must be a converted TwStateSimulationState, or the cast
						// or dictionary lookup throws; the foreach above also requires every state
						// to be a StateSimulationState by this point.
						oTransition.NextState = cMapping[(TwStateSimulationState)oTransition.NextState];
					}
				}
			}

			// fix recoridng trigger
			if (this.RecordingModel.Trigger.RecordingTriggerType == ERecordingTrigger.State)
			{
				// A state recording trigger is redirected to the converted state; the other
				// trigger types need no mapping.
				RecordingTriggerState oRecTrigger = (RecordingTriggerState)this.RecordingModel.Trigger;
				if (oRecTrigger.State != null)
				{
					oRecTrigger.State = cMapping[(TwStateSimulationState)oRecTrigger.State];
				}
			}
		}

		/// <summary>
		/// Replaces each timer in place with a PSStateSimulTimer that keeps the id, label, event,
		/// start state and trigger; every entry in Timers must be a TWStateSimulationTimer for the
		/// cast to succeed.
		/// </summary>
		public void ConvertTwSSimTimers()
		{
			for (int i = 0; i < this.Timers.Count; ++i)
			{
				PSStateSimulTimer oNew = new PSStateSimulTimer();
				TWStateSimulationTimer oOld = (TWStateSimulationTimer)this.Timers[i];

				oNew.Id = oOld.Id;
				oNew.Label = oOld.Label;
				oNew.Event = oOld.Event;

				EResultExpected eExp = EResultExpected.None;
				// Timed maps to Value, the other TransWin outcomes map to the EResultExpected
				// member of the same name, and any unmatched value stays None.
				switch (oOld.ExpectedOperation)
				{
				case ETwResultExpected.None:
					eExp = EResultExpected.None;
					break;

				case ETwResultExpected.Timed:
					eExp = EResultExpected.Value;
					break;

				case ETwResultExpected.Operation:
					eExp = EResultExpected.Operation;
					break;

				case ETwResultExpected.NoOperation:
					eExp = EResultExpected.NoOperation;
					break;

				case ETwResultExpected.NoStart:
					eExp = EResultExpected.NoStart;
					break;
				}

				oNew.Expected.Operation = eExp;

				// Percent tolerances become TolerancesPercent; every other type is read as a
				// TwToleranceAbsolute. Plus and minus values are divided by 1,000,000, so 50000
				// becomes 0.05.
				switch (oOld.Tolerance.ToleranceType)
				{
				case ETolerance.Percent:
					oNew.Expected.Tolerance = new TolerancesPercent();
					((TolerancesPercent)oNew.Expected.Tolerance).Minus.SetCurrentValueAndClearFormula(((TwTolerancePercent)oOld.Tolerance).MinusTolerance/1000000.0);
					((TolerancesPercent)oNew.Expected.Tolerance).Plus.SetCurrentValueAndClearFormula(((TwTolerancePercent)oOld.Tolerance).PlusTolerance/1000000.0);
					break;
				default:
					oNew.Expected.Tolerance = new TolerancesAbsolute(true);
					((TolerancesAbsolute)oNew.Expected.Tolerance).Minus.SetCurrentValueAndClearFormula(((TwToleranceAbsolute)oOld.Tolerance).MinusTolerance/1000000.0);
					((TolerancesAbsolute)oNew.Expected.Tolerance).Plus.SetCurrentValueAndClearFormula(((TwToleranceAbsolute)oOld.Tolerance).PlusTolerance/1000000.0);
					break;
				}

				// The expected time uses the same scale, so 20000 becomes 0.02;
				// SetCurrentValueAndClearFormula leaves a plain constant with no formula.
				oNew.Expected.Value.SetCurrentValueAndClearFormula(oOld.ExpectedTime/1000000.0);

				oNew.StartState = oOld.StartState;
				oNew.StartStateId = oOld.StartStateId;

				oNew.Trigger = oOld.Trigger;
				Timers[i] = oNew;
			}
		}

		#endregion Serialization

		#region Source Management

		#region Insertion, Deletion, Configuration Management

		/// <summary>
		/// Names the source with the configuration's next free name for its type, inserts it at
		/// ixPosition, then creates a SourceConfig at pin ixPin and attaches it.
		/// </summary>
		public virtual Source AddNewSource(ESource eType, int ixPin, int ixPosition)
		{
			Source oSource = InsertNewSourceAt(ixPosition, Configuration.NextSourceName(eType, Relay));
			AddNewSourceConfig(ixPin, oSource);
			return oSource;
		}

		/// <summary>
		/// SV sources get a null channel ID here; their set and index identify them, and
		/// GetEffectiveChannelID derives an X number from those.
		/// </summary>
		public Source InsertNewSVSourceAt(SVSourceSet oSVSourceConfig, int ixSourceIndex, int ixSource)
		{
			SVSource oSource = new SVSource();

			oSource.SVSourceSet = oSVSourceConfig;
			oSource.SourceIndex = ixSourceIndex;

			InsertNewSourceAt(oSource, ixSource, null);

			return oSource;
		}

		public Source InsertNewSourceAt(int ixSource, string sChannelID)
		{
			Source oSource = new Source();
			InsertNewSourceAt(oSource, ixSource, sChannelID);
			return oSource;
		}

		/// <summary>
		/// The color index is taken before inserting, so it counts the channels already present: 3
		/// sources, 2 inputs and 1 default output would give color 6 with a 16-color palette.
		/// </summary>
		protected virtual void InsertNewSourceAt(Source oSource, int ixSource, string sChannelID)
		{
			// asign default custom colors
			int ixColor = GetNextColorIndex();
			oSource.ParentTest = this;
			oSource.ChannelID = sChannelID;
			oSource.RecordingEnabled = !oSource.IsSVSource; // disable recording for SV sources
			oSource.CustomColor = s_aCUSTOM_COLORS[ixColor];

			oSource.DefaultColor = oSource.CustomColor;

			// New sources start at the frequency given by RelayNominalFrequency: the relay's
			// nominal, or the session value when there is no relay.
			oSource.CommonFrequency.CurrentValue = this.RelayNominalFrequency;
			Sources.Insert(ixSource, oSource);
		}

		public virtual void RemoveSource(int ixSource)
		{
			this.Sources.RemoveAt(ixSource);
		}

		public void RemoveAllSVSources()
		{
			// Walks backwards so that removing an entry doesn't shift the indices still to be
			// visited.
			for (int i = Sources.Count - 1; i >= 0; --i)
			{
				if (Sources[i].IsSVSource)
				{
					RemoveSourceAndWhereUsed(Sources[i]);
				}
			}
		}

		public void RemoveAllConventionalSources()
		{
			for (int i = Sources.Count - 1; i >= 0; --i)
			{
				if (!Sources[i].IsSVSource)
				{
					RemoveSourceAndWhereUsed(Sources[i]);
				}
			}
		}
		public virtual void ClearSources()
		{
			Sources.Clear();
		}

		#region State Manipulation

		/// <summary>
		/// Each state after the removed one has moved down a slot; removing index 1 of four states
		/// tells the states now at 1 and 2 that they moved from 2 to 1 and from 3 to 2.
		/// </summary>
		public virtual void RemoveStateAt(int ixState)
		{
			States.RemoveAt(ixState);

			// renumber all following states
			for (int i = ixState; i < States.Count; ++i)
			{
				States[i].UpdateDefaultStateName(i + 1, i);
			}
		}

		/// <summary>
		/// The inserted state takes the default name for its slot, and each later state is told it
		/// moved from i - 1 to i.
		/// </summary>
		public virtual void InsertStateAt(int ixState, State oState)
		{
			States.Insert(ixState, oState);
			oState.ParentTest = this;
			oState.Label = State.DefaultStateName(ixState);

			// renumber all following states
			for (int i = ixState + 1; i < States.Count; ++i)
			{
				States[i].UpdateDefaultStateName(i - 1, i);
			}
		}

		#endregion State Manipulation

		public void SetPhaseNaming(string[] asNames)
		{
			m_asPhaseNames = asNames;
		}

		/// <summary>
		/// One running counter spans sources, then wired inputs, then the outputs of each
		/// test-point fault type, and wraps by modulo; with a 10-color palette the eleventh channel
		/// reuses the first color. Outputs are colored only for fault types listed in
		/// TestPointFaultTypes.
		/// </summary>
		public virtual void InitializeChannelColors()
		{
			int ixCustom = 0;

			foreach (Source oSource in Sources)
			{
				oSource.CustomColor = s_aCUSTOM_COLORS[(ixCustom % s_aCUSTOM_COLORS.Length)];
				// Sources also get a default color from the session preferences; inputs and
				// outputs use their custom color as their default.
				oSource.SetDefaultSourceColor(TestPlanBase.SessionF6Preferences);
				++ixCustom;
			}

			foreach (WiredInput oInput in WiredInputs)
			{
				oInput.CustomColor = s_aCUSTOM_COLORS[(ixCustom % s_aCUSTOM_COLORS.Length)];
				oInput.DefaultColor = oInput.CustomColor;
				++ixCustom;
			}

			foreach (EFaultType eType in this.TestPointFaultTypes)
			{
				List<WiredOutput> cOutputs = GetWiredOutputs(eType);
				if (cOutputs != null)
				{
					foreach (WiredOutput oOutput in cOutputs)
					{
						oOutput.CustomColor = s_aCUSTOM_COLORS[(ixCustom % s_aCUSTOM_COLORS.Length)];
						oOutput.DefaultColor = oOutput.CustomColor;
						++ixCustom;
					}
				}
			}
		}

		/// <summary>
		/// Conventional sources report their own ID; an SV source is numbered from its set's
		/// position among the used sets, shifted past 12 slots when conventional sources are also
		/// present.
		/// </summary>
		public string GetEffectiveChannelID(int ixSource, int ixPoint)
		{
			// The reference to the source
			Source oSource = Sources[ixSource];

			// Only SV sources are numbered by the code below.
			if (oSource.IsSVSource == false) return oSource.EffectiveChannelID(ixPoint);

			// Calculate the base channel index
			bool bConventionalSources = IsConventionalSourcesUsed;
			List<SVSourceSet> cUsedSVChannels = GetSVChannelsUsed();

			SVSource oSVSource = (SVSource)oSource;
			// With conventional sources present ixBase is 12; an SV source in the second used set
			// (i = 1) whose MUSourceIndex is 2 gives 12 + 8 + 2 = 22, formatted as X22, because
			// each set takes 8 numbers.
			int ixBase = 0;
			if (bConventionalSources)
			{
				ixBase = 6 * 2;
			}   // MU cannot be used simultaneously with conventional sources, each SV MU is treated with two slots for the inherent GOOSE
			int iCountChannels = cUsedSVChannels.Count;
			int i = 0;
			// If the source's set isn't in the used list, i ends at the list count, which numbers
			// the source past every used set.
			for (; i < iCountChannels; ++i)
			{
				if (oSVSource.SVSourceSet == cUsedSVChannels[i])
				{
					break;
				}
			}

			int ixMu = SVSourceSet.MUSourceIndex(oSVSource.SourceIndex);

			return ("X" + (ixBase + 2 * 4 * i + ixMu).ToString("00"));
		}

		public ESource GetEffectiveSourceType(int ixSource, int ixPoint)
		{
			return Sources[ixSource].EffectiveSourceType(ixPoint, false);
		}

		/// <summary>
		/// A T as the first character of the effective channel ID selects the configuration's
		/// transient maximum; any other ID uses the normal maximum.
		/// </summary>
		public double MaxRange(int ixSource, int ixPoint)
		{
			Source oSource = this.Sources[ixSource];
			if (this.GetEffectiveChannelID(ixSource, ixPoint)[0] == 'T')
			{
				return oSource.Config.MaxTransientRange;
			}
			else
			{
				return oSource.Config.MaxRange;
			}
		}

		/// <summary>
		/// SV sources report their own SV maximum; a conventional source reads a value from its
		/// config's range table at the selected index.
		/// </summary>
		public double MaxAllowableRange(Source oSource)
		{
			if (oSource.IsSVSource)
			{
				return oSource.MaxSVRange;
			}
			else
			{
				double[] adfRanges;
				// Transient ranges apply only to current sources, and only when the test forces or
				// auto-upgrades to transient or the source itself is a transient current source.
				if ((this.ForceTransient || this.AutoUpgradeToTransient || oSource.IsTransientCurrentSource) && (oSource.IsAnyCurrentSource))
				{
					adfRanges = oSource.Config.TransRanges;
				}
				else
				{
					adfRanges = oSource.Config.StdRanges;
				}

				int ixRange = oSource.Config.SelectedRange;
				// A negative SelectedRange takes the last table entry, so three ranges and -1 give
				// index 2.
				if (ixRange < 0)
				{
					ixRange = adfRanges.Length - 1;
				}

				return adfRanges[ixRange];
			}
		}

		public void AddSourceAtPin(ESource eSource, int ixPin)
		{
			Obsaro.F6.Model.Source oNewSource = AddNewSource(eSource, ixPin, this.Sources.Count);
			this.Configuration.SetupRangesAndRatings(this);
		}

		public void RemoveSourceAndWhereUsed(Source oSource)
		{
			// Removes the source by its own Index, then resets a recording trigger that pointed at
			// it.
			this.RemoveSource(oSource.Index);
			this.RemoveWhereUsed(oSource);
		}

		/// <summary>
		/// The configuration is updated and re-rated before the source at the config's terminal
		/// position is found and removed with its usages.
		/// </summary>
		public void RemoveConfigAndSource(SourceConfig oConfig)
		{
			Configuration.RemoveConfig(oConfig);
			Configuration.SetupRangesAndRatings(this);
			Source oSource = FindSourceAtTerminalPosition(oConfig.TerminalPosition);
			if (oSource != null)
			{
				RemoveSourceAndWhereUsed(oSource);
			}
		}

		/// <summary>
		/// Rebuilds the sources as icVoltages voltage sources followed by icCurrents current
		/// sources, each taking the next free default name, then builds a fresh configuration from
		/// them.
		/// </summary>
		public void ApplyCustomConfiguration(int icVoltages, int icCurrents)
		{
			// Remove all current sources
			this.ClearSources();

			// Add all the voltage sources at the appropriate terminal positions
			for (int i = 0; i < icVoltages; ++i)
			{
				this.InsertNewSourceAt(i, NextVoltageSourceName(icVoltages));
			}

			// Add all the current sources at the appropriate terminal positions
			for (int i = 0; i < icCurrents; ++i)
			{
				this.InsertNewSourceAt(icVoltages + i, this.NextCurrentSourceName(icCurrents));
			}

			bool bIsSlave = (m_oConfig != null && m_oConfig.IsSlave);

			//
			// The slave flag is weird. When it's true the instrument can behave as if it were pure voltage or pure current.
			// Which it delivers depends on the order the voltage sources are added. So don't derive the flag from the current
			// config - just carry it forward. We'll never change it in a relay test anyway.
			//

			int icViSources = (m_oConfig != null) ? m_oConfig.CountViSources : 3;

			// Rebuilds using the previous configuration's VI source count, or 3 when there was
			// none, with the slave flag passed through unchanged.
			m_oConfig = InstrumentConfiguration.BuildFromSources(Sources, icViSources, bIsSlave, null);

			//
			// Adds channel info, selects hi ranges by default
			//

			m_oConfig.SetupRangesAndRatings(this);
		}

		/// <summary>
		/// Adapts the test to a new configuration: counts which conventional sources no longer fit,
		/// asks before removing them, hands out the new configs to the surviving sources in
		/// terminal order keeping their channel IDs, names the leftover configs, and appends
		/// sources for configs still without one. Returns false only when the user declines.
		/// </summary>
		public bool ApplyNewConfiguration(InstrumentConfiguration oNewConfig, bool bConfirmRemovals, Control oTopLevelControl)
		{
			List<string> cExcessSources = new List<string>();	// sources no longer supported
			List<string> cNeededSources = new List<string>();	// sources to be added

			int icVoltageConfigsNeeded = oNewConfig.VoltageSourceCount;
			int icCurrentConfigsNeeded = oNewConfig.CurrentSourceCount;
			int icVoltageSourcesFound = 0;
			int icCurrentSourcesFound = 0;

			// Sources are counted in list order, so the first N of each kind fit and later ones
			// are excess: with 3 voltage slots and voltage sources VA, VB, VC, VN, VN is excess.
			foreach (Source oSrc in Sources)
			{
				// ignore sources for svs
				if (!oSrc.IsSVSource)
				{
					if (oSrc.IsVoltageSource)
					{
						if (++icVoltageSourcesFound > icVoltageConfigsNeeded)
						{
							cExcessSources.Add(oSrc.ChannelID);
						}
					}
					else	//* DC source  <or>  Pure Current
					{
						if (++icCurrentSourcesFound > icCurrentConfigsNeeded)
						{
							cExcessSources.Add(oSrc.ChannelID);
						}
					}
				}
			}

			// also check for conventional sources which don't exist
			if (this.IsConventionalSourcesUsed == true)
			{
				// Channel IDs that had a config but no source are remembered so that the final
				// pass doesn't create sources for them.
				foreach (SourceConfig oConfig in this.Configuration.SourceConfigurations)
				{
					if (this.FindSourceByChannelID(oConfig.ChannelID) == null)
					{
						cNeededSources.Add(oConfig.ChannelID);
					}
				}
			}

			//
			// Confirm with the user if not already doune
			//

			if (bConfirmRemovals)
			{
				// Declining returns false before anything has been changed.
				if (!ConfirmRemovals(true, cExcessSources, oTopLevelControl))
				{
					return false;
				}
			}

			//
			// Remove old sources + associations + lose recording state and waveforms
			//
			foreach (string sChannelID in cExcessSources)
			{
				// Excess sources are removed, along with their recording-trigger use, before the
				// configuration is swapped.
				Source oSrc = FindSourceByChannelID(sChannelID);
				if (oSrc.IsVoltageSource)
				{
					--icVoltageSourcesFound;
				}
				else
				{
					--icCurrentSourcesFound;
				}

				RemoveSourceAndWhereUsed(oSrc);
			}

			InstrumentConfiguration oOldConfig = Configuration;
			Configuration = oNewConfig;

			//
			// Change all source configurations
			//
			// Configuration remain the same as long as the slot type
			// and count don't change
			//
			int ixVoltageConfig = -1;
			int ixCurrentConfig = -1;

			int iVSrcFound = 0;
			int iISrcFound = 0;

			//
			// Clear all old sources. This only clears the source config and proper insert the new config first.
			//
			foreach (Source oSrc in Sources)
			{
				// Every source loses its config; the passes below give one back, keeping the
				// channel ID wherever the type counts allow.
				oSrc.Config = null;
			}

			//
			// Use terminal position to reassign instrument configuration to preserve channel order.
			// For example, if a user changes a currrent source to a voltage source, we want to reorder sources based on new terminal position first,
			// then we want to move new sources based on their natural positions.
			// For example, if a relay only supports V1/I1, then we will move current sources right after all voltage sources.
			//
			oOldConfig.SourceConfigurations.Sort((SourceConfig c1, SourceConfig c2) => c1.PseudoTerminalPosition - c2.PseudoTerminalPosition);

			//
			// Associate old source configuration with new one.
			// Always put voltage sources at the front of the list
			// Move those new sources that are unused to the end of the list
			//
			// Move new sources around:
			List<SourceConfig> cTempConfigs = new List<SourceConfig>();
			// Saves the new list's original order, which is restored once the terminal-order sort
			// below has been used to hand out configs.
			cTempConfigs.AddRange(Configuration.SourceConfigurations);

			//
			// Position new source configuration so that new sources are at front of the list
			//
			Configuration.SourceConfigurations.Sort((SourceConfig c1, SourceConfig c2) => c1.PseudoTerminalPosition - c2.PseudoTerminalPosition);
			// Prevents one channel from receiving two configs when the old configuration lists the
			// same channel ID more than once.
			List<string> cUpdated = new List<string>();

			foreach (SourceConfig oOldSrcConfig in oOldConfig.SourceConfigurations)
			{
				string sChannel = oOldSrcConfig.ChannelID;

				//
				// Skip updated ones
				//
				if (cUpdated.Contains(sChannel))
				{
					continue;
				}

				cUpdated.Add(sChannel);

				// FindSourceByChannelID skips SV sources, so only conventional sources take part
				// here.
				Source oSrc = FindSourceByChannelID(sChannel);

				//
				// DC and pure-current test will this check since oSrc is null.
				//
				if (oSrc != null)
				{
					SourceConfig oSrcConfig = null;

					//
					// Associate new configuration to source.
					//
					if (oOldSrcConfig.SourceType == ESource.Voltage)
					{
						// Voltage configs are handed out in terminal order until the new voltage
						// count is reached; a source past that count keeps a null config and is
						// handled by the unused-config pass below.
						if (iVSrcFound < icVoltageConfigsNeeded)
						{
							oSrcConfig = NextVoltageConfig(ref ixVoltageConfig);
							oSrcConfig.ChannelID = sChannel;
							++iVSrcFound;
						}
					}
					else
					{
						if (iISrcFound < icCurrentConfigsNeeded)
						{
							oSrcConfig = NextCurrentConfig(ref ixCurrentConfig);
							oSrcConfig.ChannelID = sChannel;
							++iISrcFound;
						}
					}

					//
					// Set new source config to source
					//
					if (oSrcConfig != null)
					{
						oSrc.Config = oSrcConfig;
					}
				}
			}

			// Must create new sources for extra voltage sources
			while (iVSrcFound++ < icVoltageConfigsNeeded)
			{
				// Voltage configs left without a source get generated names; with 2 sources mapped
				// and 3 needed, one config is named here. The post-increment in the loop condition
				// makes the loop run needed minus found times.
				SourceConfig oSrcConfig = NextVoltageConfig(ref ixVoltageConfig);
				oSrcConfig.ChannelID = Configuration.NextVoltageSourceConfigName(icVoltageConfigsNeeded, oSrcConfig, this.Relay);
			}

			while (iISrcFound++ < icCurrentConfigsNeeded)
			{
				SourceConfig oSrcConfig = NextCurrentConfig(ref ixCurrentConfig);
				oSrcConfig.ChannelID = Configuration.NextCurrentSourceConfigName(icCurrentConfigsNeeded, oSrcConfig, this.Relay);
			}

			// Restores the new configuration's original list order; it holds the same SourceConfig
			// objects, now renamed.
			Configuration.SourceConfigurations = cTempConfigs;

			//
			// Find all sources that still don't have a source config and assign unused ones.
			//
			foreach (Source oSrc in Sources)
			{
				// A conventional source still without a config takes the first config of its kind
				// whose channel has no source, and that config is renamed to the source's channel.
				if (!oSrc.IsSVSource && oSrc.Config == null)
				{
					oSrc.Config = NextUnusedSourceConfig(oSrc.IsVoltageSource);
					oSrc.Config.ChannelID = oSrc.ChannelID;
				}
			}

			//
			// Add new sources for configurations that have no sources associated
			// Note since conventional sources and SVs may be used simultaneously it is possible that a source
			// config will no longer have a source due to removal of SVs from the test. Only add sources if the conventional
			// ones selected in the shell still exist in the instrument configuration
			//
			foreach (SourceConfig oSrcConfig in Configuration.SourceConfigurations)
			{
				// A config still without a source gets a new source appended, unless its channel
				// was one the old configuration already had without a source.
				if ((FindSourceByChannelID(oSrcConfig.ChannelID) == null) && !cNeededSources.Contains(oSrcConfig.ChannelID))
				{
					Source oSource = InsertNewSourceAt(Sources.Count, oSrcConfig.ChannelID);
					oSource.Config = oSrcConfig;
				}
			}

			/*
			 * PSM sources may have become invalid during conversion. Reset them
			 */
			if (this is IPsmStateSimulation)
			{
				if (((IPsmStateSimulation)this).PSMInput != null)
				{
					((IPsmStateSimulation)this).PSMInput.InitializePsmSourceAssignments();
				}
			}

			//
			// Setup voltage and current formulas.
			//
			m_oConfig.SetupRangesAndRatings(this);

			// After rating, control panel steps put every source config on range 0.
			if (this is ControlPanelStep)
			{
				//
				// Control panel Step doesn't use range settings
				//
				foreach (var oSrc in Configuration.SourceConfigurations)
				{
					oSrc.SelectedRange = 0;		// hi range
				}
			}

			return true;
		}

		/// <summary>
		/// An F2253 runner instrument is reported first; otherwise the model comes from the F6
		/// instrument's hardware configuration, or Unknown when there is no F6 instrument.
		/// </summary>
		public Protocol.EModelId HardwareModelID
		{
			get {
				if (this.m_oRunner.Instrument is Services.FInstrument2253)
				{
					return Protocol.EModelId.F2253;
				}

				if (F6Instrument == null)
				{
					return Protocol.EModelId.Unknown;
				}

				return F6Instrument.HardwareConfiguration.ModelID;
			}
		}

		/// <summary>
		/// Checks the reported VI boards against those the sources need; an unknown model, a
		/// missing configuration or a low-level-only configuration passes without the check.
		/// </summary>
		public bool IsValidInstrumentConfiguration(ReadHardwarePresent oHardware)
		{
			if (oHardware.ModelID == EModelId.Unknown || this.Configuration == null)
			{
				return true;
			}

			if (this.Configuration.LowLevelOnly)
			{
				return true;
			}

			// Each bit tested here marks one VI board slot present in the reported hardware mask.
			bool bLeftBank1 = ((EHardware)oHardware.HardwareMask & EHardware.LeftVI0) != 0;
			bool bLeftBank2 = ((EHardware)oHardware.HardwareMask & EHardware.LeftVI1) != 0;
			bool bLeftBank3 = ((EHardware)oHardware.HardwareMask & EHardware.LeftVI2) != 0;
			bool bRightBank1 = ((EHardware)oHardware.HardwareMask & EHardware.RightVI0) != 0;
			bool bRightBank2 = ((EHardware)oHardware.HardwareMask & EHardware.RightVI1) != 0;
			bool bRightBank3 = ((EHardware)oHardware.HardwareMask & EHardware.RightVI2) != 0;
			int icLeftBoardsNeeded = BoardsUsed(false);
			int icRightBoardsNeeded = BoardsUsed(true);

			// Boards must be present in sequence: a right-bank source at terminal position 4 means
			// 2 boards, which requires both RightVI0 and RightVI1.
			if (
				(icLeftBoardsNeeded > 0 && !bLeftBank1) ||
				(icLeftBoardsNeeded > 1 && !bLeftBank2) ||
				(icLeftBoardsNeeded > 2 && !bLeftBank3) ||
				(icRightBoardsNeeded > 0 && !bRightBank1) ||
				(icRightBoardsNeeded > 1 && !bRightBank2) ||
				(icRightBoardsNeeded > 2 && !bRightBank3)
			)
			{
				return false;
			}

			return true;
		}

		#endregion Insertion, Deletion, Configuration Management

		#region Timers

		/// <summary>
		/// Appends a NoOperation result with value 0, stamped with the current local and UTC time
		/// strings, to each timer that has a trigger, then lets the timer evaluate it; every timer
		/// must be a TwTimerBase.
		/// </summary>
		public void AddNoOperationResultToTimers()
		{
			if (this.Timers != null)
			{
				foreach (TwTimerBase oTimer in Timers)
				{
					if (oTimer.Trigger != null)
					{
						if (oTimer.Results == null)
						{
							oTimer.Results = new List<TWTimerResult>();
						}

						TWTimerResult oResult = new TWTimerResult();
						oResult.Timer = oTimer;
						oResult.ActualValueLocalTime = DateTime.Now.ToString();
						oResult.ActualValueUTCTime = DateTime.UtcNow.ToString();
						oResult.ActualValue = 0;
						oResult.ResultType = EResultOperation.NoOperation;
						oTimer.Results.Add(oResult);
						oTimer.EvaluateTimerResult();
					}
				}
			}
		}

		#region Timer Diagram

		/// <summary>
		/// True as soon as two triggered timers share a trigger channel ID; timers without a
		/// trigger are ignored.
		/// </summary>
		public bool UsesMultipleTimersPerInput
		{
			get
			{
				List<string> cTriggers = new List<string>();
				foreach (TimerBase oTimer in Timers)
				{
					if (oTimer.Trigger != null)
					{
						if (cTriggers.Contains(oTimer.Trigger.ChannelID))
						{
							return true;
						}
						else
						{
							cTriggers.Add(oTimer.Trigger.ChannelID);
						}
					}
				}
				return false;
			}
		}

		#endregion

		#endregion Timers

		#region PLAYBACK SUPPORT

		/// <summary>
		/// The first state whose EndSample is at or after the sample wins, so with end samples 99
		/// and 199, sample 150 falls in the second state; its index is converted to an active-state
		/// index, and -1 means past the last state. Every state must be a PlaybackState.
		/// </summary>
		public int SampleToState(int iSample)
		{
			foreach (PlaybackState oState in this.States)
			{
				if (iSample <= oState.EndSample)
				{
					return PlaybackState.IndexToActiveIndex(this, oState.Index);
				}
			}
			return -1;
		}

		#endregion PLAYBACK SUPPORT

		public virtual void InitializeSources(InstrumentConfiguration oConfig)
		{
			if (!this.NeedsSourceConfig)
			{
				return;
			}

			// Adopts the given configuration object itself and creates one source per config, in
			// list order.
			this.m_oConfig = oConfig;

			for (int ix = 0; ix < oConfig.SourceConfigurations.Count; ix++)
			{
				SourceConfig oSrcCfg = oConfig.SourceConfigurations[ix];

				string nextChannel;

				if (oSrcCfg.SourceType == ESource.Voltage)
				{
					nextChannel = NextVoltageSourceName(oConfig.VoltageSourceCount);
				}
				else
				{
					nextChannel = NextCurrentSourceName(oConfig.CurrentSourceCount);
				}

				Source oSource = InsertNewSourceAt(ix, nextChannel);
				oSource.Config = oSrcCfg;

				oSrcCfg.ChannelID = nextChannel;        // Override the source configs channel ID with the one offered by the current source collection
			}
		}

		/// <summary>
		/// An empty id returns null without searching the states.
		/// </summary>
		public State FindState(Guid oStateId)
		{
			if (oStateId != Guid.Empty)
			{
				foreach (State oState in States)
				{
					if (oState.Id == oStateId)
					{
						return oState;
					}
				}
			}
			return null;
		}

		public Source FindSource(Guid oSourceID)
		{
			foreach (Source oSource in Sources)
			{
				if (oSource.Id == oSourceID)
				{
					return oSource;
				}
			}
			return null;
		}

		/// <summary>
		/// A source covers terminal positions from TerminalPosition up to but excluding
		/// TerminalPosition + TerminalSpan, so position 3 with span 2 matches 3 and 4; SV sources
		/// are skipped.
		/// </summary>
		public Source FindSourceAtTerminalPosition(int iPosition)
		{
			foreach (Source oSource in Sources)
			{
				if (!oSource.IsSVSource && (iPosition >= oSource.Config.TerminalPosition) && (iPosition < oSource.Config.TerminalPosition + oSource.Config.TerminalSpan))
				{
					return oSource;
				}
			}
			return null;
		}

		/// <summary>
		/// Exact, case-sensitive match among conventional sources; SV sources are not considered.
		/// </summary>
		public Source FindSourceByChannelID(string sChannelID)
		{
			foreach (Source oSource in Sources)
			{
				if (!oSource.IsSVSource && oSource.ChannelID == sChannelID)
				{
					return oSource;
				}
			}
			return null;
		}

		public Source FindSourceByPhase(string sChannel)
		{
			Source oSrc = FindSourceByChannelID(sChannel);

			if (oSrc == null && sChannel[0] == 'T')
			{
				// Check for transient sources if there is no steady current source of the required letter
				oSrc = FindSourceByChannelID("I" + sChannel[1].ToString());
			}
			return oSrc;
		}

		public virtual void SwapSources(int ix1, int ix2, string sOldName)
		{
			Sources[ix1].ChannelID = sOldName;
		}

		/// <summary>
		/// Returns V plus the first default letter not yet used by a voltage source: with defaults
		/// ABC and VA in use, the result is VB; null when every letter is taken.
		/// </summary>
		public string NextVoltageSourceName(int icSource)
		{
			Hashtable cUsedChannels = new Hashtable();
			foreach (Source oSource in this.Sources)
			{
				if (oSource.IsVoltageSource)
				{
					cUsedChannels[oSource.ChannelID] = true;
				}
			}

			string sVoltageSources = InstrumentConfiguration.GetDefaultSourceNames(icSource, this.Relay);
			for (int ix = 0; ix < sVoltageSources.Length; ix++)
			{
				char cPhase = sVoltageSources[ix];
				string sPhase = "V" + cPhase;

				if (!cUsedChannels.ContainsKey(sPhase))
				{
					return sPhase;
				}
			}
			return null;
		}

		public string NextCurrentSourceName(int icSource)
		{
			Hashtable cUsedChannels = new Hashtable();
			foreach (Source oSource in this.Sources)
			{
				if (!oSource.IsVoltageSource)
				{
					cUsedChannels[oSource.ChannelID] = true;
				}
			}

			string sCurrentSources;

			// Relays that number their current sources use I1 to I9 instead of the default
			// letters.
			if (InstrumentConfiguration.UseNumbersForISources(this.Relay))
			{
				sCurrentSources = "123456789";
			}
			else
			{
				sCurrentSources = InstrumentConfiguration.GetDefaultSourceNames(icSource, this.Relay);
			}

			for (int ix = 0; ix < sCurrentSources.Length; ix++)
			{
				char cPhase = sCurrentSources[ix];
				string sPhase = "I" + cPhase;

				if (!cUsedChannels.ContainsKey(sPhase))
				{
					return sPhase;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first config of the requested kind whose channel ID has no conventional
		/// source, or null when none is free.
		/// </summary>
		private SourceConfig NextUnusedSourceConfig(bool bIsVoltage)
		{
			//* Find an unused source configuration of the required type
			foreach (SourceConfig oCfg in this.Configuration.SourceConfigurations)
			{
				if (bIsVoltage == (oCfg.SourceType == ESource.Voltage) && (this.FindSourceByChannelID(oCfg.ChannelID) == null))
				{
					return oCfg;
				}
			}

			return null;
		}

		public virtual void MoveSourceUpDn(bool bMoveUp, int ixSource)
		{
			// Moving the first source up or the last source down does nothing.
			if ((bMoveUp && ixSource == 0) || (!bMoveUp && ixSource >= m_cSources.Count - 1))
			{
				return;
			}

			int ixDest = ixSource + (bMoveUp ? -1 : 1);
			Source oSource = m_cSources[ixSource];

			m_cSources.Remove(oSource);
			m_cSources.Insert(ixDest, oSource);
		}

		#endregion Source Management

		#region Wired Input Management

		public void RemoveWiredInput(WiredInput oInput)
		{
			WiredInputs.Remove(oInput);
			this.RemoveWhereUsed(oInput);
		}

		public void MoveInputAtTo(int ixPos, int ixDest)
		{
			
			// Same remove-then-insert as MoveWiredOutputAtTo, so ixDest indexes the shortened
			// list.
			WiredInput oBufElem = this.WiredInputs[ixPos];
			WiredInputs.RemoveAt(ixPos);
			WiredInputs.Insert(ixDest, oBufElem);
		}

		public void MoveTimerAtTo(int ixSrc, int ixDest)
		{
			Timers.MoveItemAtTo(ixSrc, ixDest);
		}

		#endregion Wired Input Management

		#region Sampling Frequency Management

		/// <summary>
		/// Finds the largest value dividing all frequencies by repeated remainders: zeros are
		/// dropped, and the largest value is replaced by its remainder against the smallest until
		/// one value is left. 50 and 60 give 60 % 50 = 10, then 50 % 10 = 0, leaving 10, returned
		/// as 10,000,000; an empty or all-zero input returns 0.
		/// </summary>
		public int CalculateBaseFrequency(IEnumerable<double> oAllFreqs)
		{
			List<double> cFreqs = oAllFreqs.Distinct().ToList();
			double dfResult;

			while (cFreqs.Count > 1)
			{
				cFreqs.Sort();

				double dfMax = cFreqs[cFreqs.Count - 1];
				double dfMin = cFreqs[0];

				if (dfMin == 0)
				{
					cFreqs.RemoveAt(0);
				}
				else
				{
					cFreqs.Remove(dfMax);

					// Rounding to three decimals turns float remainders such as 9.9999999 into 10,
					// and a remainder already in the list isn't added a second time.
					double dfMod = Math.Round(dfMax % dfMin, 3);

					if (dfMod != 0 && !cFreqs.Contains(dfMod))
					{
						cFreqs.Add(dfMod);
					}
				}
			}

			dfResult = 0.0;

			if (cFreqs.Count != 0)
			{
				dfResult = cFreqs[0];
			}

			return (int)Math.Round(dfResult * 1000000.0);
		}

		#endregion Sampling Frequency Management

		#region Phase Rotation

		/// <summary>
		/// Reading this property rebuilds the rotation groups as a side effect, and RotatePhases()
		/// works on the groups from that rebuild.
		/// </summary>
		public bool CanPhaseRotate
		{
			get
			{
				// it just gets confusing for a fault mode that uses fault points.
				if (HasFaultModel)
				{
					return false;
				}

				SetupRotationGroups();
				foreach (RotationGroup oGroup in m_cRotationGroups)
				{
					if (oGroup.CanRotate)
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Uses m_cRotationGroups as last built by SetupRotationGroups, through CanPhaseRotate or
		/// FillInSourceGaps, so one of those must run first for the groups to match the current
		/// sources.
		/// </summary>
		public void RotatePhases()
		{
			foreach (RotationGroup oGroup in m_cRotationGroups)
			{
				if (oGroup.CanRotate)
				{
					RotatePhases(oGroup);
				}
			}
		}

		#endregion Phase Rotation

		#region Filling in Source Gaps

		/// <summary>
		/// Adds sources for missing phases: the sources are grouped by channel letter, the
		/// best-filled group of each kind is chosen, and every gap in it becomes a new source on a
		/// host source's terminal.
		/// </summary>
		public void FillInSourceGaps()
		{
			Source oNeutralV = this.FindSourceByChannelID("VN");
			// The current neutral is looked up as TN first, with IN as the fallback through
			// FindSourceByPhase.
			Source oNeutralI = this.FindSourceByPhase("TN");

			SetupRotationGroups();

			// Create local groups to use just for gap detection
			string sVoltageChannels = InstrumentConfiguration.GetDefaultSourceNames(0, this.Relay);
			// The default names split into a high trio from the first three letters and a low trio
			// from the next three, so the string must hold at least six characters.
			string sHiChannels = sVoltageChannels.Substring(0, 3);
			string sLoChannels = sVoltageChannels.Substring(3, 3);

			RotationGroup oVhi = new RotationGroup();
			RotationGroup oVlo = new RotationGroup();
			RotationGroup oIhi = new RotationGroup();
			RotationGroup oIlo = new RotationGroup();

			foreach (Source oSrc in this.Sources)
			{
				if (oSrc.IsVoltageSource)
				{
					// Each source lands in whichever trio contains the second character of its
					// channel ID.
					AddSourceToRotationGroup(oSrc, oVhi, sHiChannels);
					AddSourceToRotationGroup(oSrc, oVlo, sLoChannels);
				}
				else
				{
					AddSourceToRotationGroup(oSrc, oIhi, sHiChannels);
					AddSourceToRotationGroup(oSrc, oIlo, sLoChannels);
				}
			}

			//* Try to fill in gaps
			FillInSourceGaps(true, oVhi, oVlo, oNeutralV);
			// Voltages and currents are filled independently, each against its own neutral.
			FillInSourceGaps(false, oIhi, oIlo, oNeutralI);
		}

		#endregion Filling in Source Gaps

		#region General Accessors

		/// <summary>
		/// Distinct SV source sets in the order their sources first appear; GetEffectiveChannelID
		/// and RotationGroupForSVSource number sets by their position in this list.
		/// </summary>
		public List<SVSourceSet> GetSVChannelsUsed()
		{
			List<SVSourceSet> list = new List<SVSourceSet>();
			foreach (Source oSrc in Sources)
			{
				if (oSrc.IsSVSource)
				{
					SVSourceSet oSVConfig = ((SVSource)oSrc).SVSourceSet;
					if (oSVConfig != null)
					{
						if (!list.Contains(oSVConfig))
						{
							list.Add(oSVConfig);
						}
					}
				}
			}
			return list;
		}

		public bool IsConventionalSourcesUsed
		{
			get
			{
				foreach (Source oSrc in Sources)
				{
					if (!oSrc.IsSVSource)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsSVSourcesUsed
		{
			get
			{
				foreach (Source oSrc in Sources)
				{
					if (oSrc.IsSVSource)
					{
						return true;
					}
				}
				return false;
			}
		}

		#endregion General Accessors

		#region Default Recording Setup

		/// <summary>
		/// Resets recording to fixed defaults (the first-state trigger, K10 sampling, pretrigger
		/// and duration), turns recording on only for RecordOnlyStep, and enables recording on
		/// every input and conventional source.
		/// </summary>
		public void SetupDefaultRecording()
		{
			if (m_oRecordingModel == null)
			{
				return;
			}

			SetDefaultRecordingTrigger();
			m_oRecordingModel.Sampling = ESampling.K10;
			m_oRecordingModel.Pretrigger = 20000;
			m_oRecordingModel.Duration = 1000000;

			// Only Record Only steps start with recording enabled
			m_oRecordingModel.RecordingEnabled = this is RecordOnlyStep;

			foreach (WiredInput oInput in this.WiredInputs)
			{
				oInput.AnalogRecordingRange = EAnalogRange.V250;
				oInput.AnalogRecordingEnabled = true;
				oInput.DigitalRecordingEnabled = true;
			}

			foreach (Source oSrc in Sources)
			{
				oSrc.RecordingEnabled = !(oSrc.IsSVSource); // turn off recording by default for SV sources
			}
		}

		/// <summary>
		/// With no states the current trigger is left as it is; otherwise a new state trigger on
		/// the first state replaces it.
		/// </summary>
		public virtual void SetDefaultRecordingTrigger()
		{
			if (States.Count > 0)
			{
				RecordingTriggerState oTrigger = new RecordingTriggerState();
				oTrigger.State = States[0];
				this.RecordingModel.Trigger = oTrigger;
			}
		}

		/// <summary>
		/// Sizes the recorded results for the recording model's sample count and notes the rate
		/// they are recorded at (the TransWin runs; a runnable step allocates its own).
		/// </summary>
		public void AllocateRecordingResults()
		{
			// Requires a recording model, which is null for steps whose NeedsInstrument is false.
			bool bRecordedAnything = false;
			m_oRecordingModel.RecordedSampleRate = m_oRecordingModel.GetSampleRate(m_oRecordingModel.InstrumentSampleRate);
			int nSamples = m_oRecordingModel.SampleCount;

			foreach (WiredInput oInput in m_cWiredInputs)
			{
				if (oInput.AnalogRecordingEnabled)
				{
					// Arrays are sized to SampleCount; digital arrays are added only for channels
					// that can record digitally, and HasResults ends true if any array was
					// allocated.
					oInput.AnalogResults = new int[nSamples];
					bRecordedAnything = true;
				}
				if (WiredInput.CanRecordDigital(oInput.ChannelID) && oInput.DigitalRecordingEnabled)
				{
					oInput.DigitalResults = new bool[nSamples];
					bRecordedAnything = true;
				}
			}

			foreach (Source oSource in Sources)
			{
				if (oSource.RecordingEnabled)
				{
					oSource.Results = new int[nSamples];
					bRecordedAnything = true;
				}
			}

			m_oRecordingModel.HasResults = bRecordedAnything;
		}

		#endregion Default Recording Setup

		#region Result Management

		public virtual Image GetResultPlot(TestRun oRun)
		{
			return null;
		}

		/// <summary>
		/// The base clears only when sOperator is null, dropping sample arrays, TransWin timer
		/// results and the HasResults flag; with a non-null operator it changes nothing.
		/// </summary>
		public virtual void ClearResults(string sOperator, EClearResultsSelector eSelector)
		{
			if (sOperator == null)
			{
				// clear all results
				foreach (WiredInput oInput in m_cWiredInputs)
				{
					oInput.AnalogResults = null;
					oInput.DigitalResults = null;
				}

				foreach (Source oSource in Sources)
				{
					oSource.Results = null;
				}

				foreach (TimerBase oTimer in Timers)
				{
					if (oTimer is TwTimerBase)
					{
						((TwTimerBase)oTimer).Results.Clear();
					}
				}

				if (this.RecordingModel != null)
				{
					this.RecordingModel.HasResults = false;
				}
			}
		}

		public virtual void RemoveAllTestConditions()
		{
		}

		#endregion Result Management

		#region Wired Input/Output Management

		/// <summary>
		/// Takes the first free channel from LN1–LN16, then GN1–GN16; when all 32 are taken it
		/// returns null and adds nothing. The new input is a contact input labelled with its
		/// channel ID, with digital recording on.
		/// </summary>
		public WiredInput AddNewWiredInput()
		{
			string sChannel = GetFirstUnusedInput();
			if (sChannel.Length > 0)
			{
				int ixColor = GetNextColorIndex();

				WiredInput oInput = new WiredInput();
				oInput.InputType = EWiredInput.Contact;
				oInput.ChannelID = sChannel;
				oInput.Label = sChannel;
				oInput.ParentTest = this;
				oInput.DigitalRecordingEnabled = true;
				oInput.CustomColor = s_aCUSTOM_COLORS[ixColor];
				oInput.DefaultColor = oInput.CustomColor;
				WiredInputs.Add(oInput);
				return oInput;
			}
			else
			{
				return null;
			}
		}

		public WiredInput FindWiredInput(Guid oChannelID)
		{
			if (oChannelID != Guid.Empty)
			{
				foreach (WiredInput oInput in m_cWiredInputs)
				{
					if (oInput.Id == oChannelID)
					{
						return oInput;
					}
				}
			}
			return null;
		}

		public WiredInput FindWiredInput(string sChannelID)
		{
			foreach (WiredInput oInput in m_cWiredInputs)
			{
				if (oInput.ChannelID == sChannelID)
				{
					return oInput;
				}
			}
			return null;
		}

		/// <summary>
		/// Looks for another channel with the ID while ignoring oExcludeChannel itself, so a
		/// channel can test whether a new ID would clash with a different channel.
		/// </summary>
		internal InstrumentChannelBase FindInstrumentChannelExclude(IEnumerable<InstrumentChannelBase> cChannels, string sID, InstrumentChannelBase oExcludeChannel)
		{
			foreach (InstrumentChannelBase oChannel in cChannels)
			{
				if (oChannel != oExcludeChannel && oChannel.ChannelID == sID)
				{
					return oChannel;
				}
			}
			return null;
		}

		/// <summary>
		/// Creates an enabled output on the first free channel and appends it to the fault type's
		/// outputs; returns null when all 32 channel names are taken.
		/// </summary>
		protected WiredOutput BasicAddNewWiredOutput(EFaultType eFaultType)
		{
			string sChannel = GetFirstUnusedOutput(eFaultType);
			if (sChannel.Length > 0)
			{
				int ixColor = this.GetNextColorIndex();

				WiredOutput oOutput = new WiredOutput();
				oOutput.ChannelID = sChannel;
				oOutput.Label = sChannel;
				oOutput.Enabled = true;
				oOutput.CustomColor = s_aCUSTOM_COLORS[ixColor];
				oOutput.DefaultColor = oOutput.CustomColor;

				InsertWiredOutput(-1, oOutput, eFaultType);

				return oOutput;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Creates the fault type's test-point info if it is missing, makes it the output's parent
		/// info, and treats a negative position as an append.
		/// </summary>
		public void InsertWiredOutput(int ixPos, WiredOutput oOutput, EFaultType eFaultType)
		{
			TestPointFaultInfoBase oInfo = EnsureTestPointFaultInfo(eFaultType);
			oOutput.ParentInfo = oInfo;
			if (ixPos < 0)
			{
				ixPos = oInfo.Outputs.Count;
			}
			oInfo.Outputs.Insert(ixPos, oOutput);
		}

		public WiredOutput FindWiredOutput(EFaultType eFaultType, string sChannelID)
		{
			foreach (WiredOutput oOutput in GetWiredOutputs(eFaultType))
			{
				if (oOutput.ChannelID == sChannelID)
				{
					return oOutput;
				}
			}
			return null;
		}

		/// <summary>
		/// The format puts the prefix before P and the number after, giving LP1–LP16 then GP1–GP16;
		/// with LP1 and LP2 in use the result is LP3, and a fault type with no outputs gets LP1.
		/// </summary>
		public string GetFirstUnusedOutput(EFaultType eFaultType)
		{
			string[] asChannelPrefixes = { "L", "G" }; // should include local name here.
			foreach (string sPrefix in asChannelPrefixes)
			{
				for (int ix = 0; ix < 16; ix++)
				{
					bool bFound = false;
					string sChannel = string.Format("{1}P{0}", ix + 1, sPrefix);
					List<WiredOutput> cWiredOutputList = GetWiredOutputs(eFaultType);
					if (cWiredOutputList != null)
					{
						foreach (WiredOutput oOutput in cWiredOutputList)
						{
							if (oOutput.ChannelID == sChannel)
							{
								bFound = true;
								break;
							}
						}
					}

					if (!bFound)
					{
						return sChannel;
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Same search over inputs with N: LN1–LN16, then GN1–GN16, and an empty string when all
		/// are used.
		/// </summary>
		public string GetFirstUnusedInput()
		{
			string[] asChannelPrefixes = { "L", "G" }; // should include local name here.
			foreach (string sPrefix in asChannelPrefixes)
			{
				for (int ix = 0; ix < 16; ix++)
				{
					bool bFound = false;
					string sChannel = string.Format("{1}N{0}", ix + 1, sPrefix);
					foreach (WiredInput oInput in m_cWiredInputs)
					{
						if (oInput.ChannelID == sChannel)
						{
							bFound = true;
							break;
						}
					}

					if (!bFound)
					{
						return sChannel;
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Counts only states whose first transition is triggered by the input; later transitions
		/// aren't examined.
		/// </summary>
		public virtual int UsageCountGeneral(WiredInput oInput)
		{
			int icUseCount = 0;

			foreach (State oState in States)
			{
				if (oState.Transitions.Count > 0
					&& oState.Transitions[0] != null
					&& oState.Transitions[0].Trigger == oInput)
				{
					++icUseCount;
				}
			}

			return icUseCount;
		}

		public virtual int UsageCountTimer(WiredInput oInput)
		{
			int icUsageCount = 0;

			foreach (TimerBase oTimer in Timers)
			{
				if (oTimer.Trigger == oInput)
				{
					icUsageCount++;
				}
			}

			return icUsageCount;
		}

		public virtual int UsageCountRecording(WiredInput oInput)
		{
			int icUsageCount = 0;

			RecordingTriggerWiredInput oTrigger = this.RecordingModel.Trigger as RecordingTriggerWiredInput;
			if (oTrigger != null && oTrigger.WiredInput == oInput)
			{
				++icUsageCount;
			}

			return icUsageCount;
		}

		/// <summary>
		/// Sum of transition, timer-stop and recording-trigger uses, so one transition plus two
		/// timers gives 3.
		/// </summary>
		public int UsageCount(WiredInput oInput)
		{
			return UsageCountGeneral(oInput) + UsageCountTimer(oInput) + UsageCountRecording(oInput);
		}

		/// <summary>
		/// For sources, as for states below, the base counts only use as the recording trigger: 0
		/// or 1.
		/// </summary>
		public virtual int UsageCount(Source oSource)
		{
			int icUsageCount = 0;

			RecordingTriggerSource oTrigger = this.RecordingModel.Trigger as RecordingTriggerSource;
			if (oTrigger != null && oTrigger.Source == oSource)
			{
				++icUsageCount;
			}

			return icUsageCount;
		}

		public virtual int UsageCount(State oState)
		{
			int icUsageCount = 0;

			RecordingTriggerState oTrigger = this.RecordingModel.Trigger as RecordingTriggerState;
			if (oTrigger != null && oTrigger.State == oState)
			{
				++icUsageCount;
			}

			return icUsageCount;
		}

		/// <summary>
		/// Describes the same uses that UsageCount counts, as text joined by AddUsage with newlines
		/// or commas.
		/// </summary>
		public virtual string Usage(WiredInput oInput, bool bMultiLine)
		{
			string sUsage = string.Empty;

			// Check for usage as a transition trigger
			foreach (State oState in States)
			{
				if (oState.Transitions.Count > 0
					&& oState.Transitions[0] != null
					&& oState.Transitions[0].Trigger == oInput)
				{
					sUsage = AddUsage(sUsage, SR.WiredInputUsage_TransitionFrom(oState.Label), bMultiLine);
				}
			}

			// Check for usage as a timer stop
			foreach (TimerBase oTimer in Timers)
			{
				if (oTimer.Trigger == oInput)
				{
					sUsage = AddUsage(sUsage, SR.WiredInputUsage_StopEventFor(oTimer.Label), bMultiLine);
				}
			}

			// Check for usage as a recording trigger
			RecordingTriggerWiredInput oTrigger = this.RecordingModel.Trigger as RecordingTriggerWiredInput;
			if (oTrigger != null && oTrigger.WiredInput == oInput)
			{
				sUsage = AddUsage(sUsage, SR.WiredInputUsage_TriggerFor(this.RecordingModel.RecordingEnabled ? SR.Enabled : SR.Disabled), bMultiLine);
			}

			return sUsage;
		}

		public virtual string Usage(Source oSource, bool bMultiLine)
		{
			string sUsage = string.Empty;

			// Check for usage as a recording trigger
			RecordingTriggerSource oTrigger = this.RecordingModel.Trigger as RecordingTriggerSource;
			if (oTrigger != null && oTrigger.Source == oSource)
			{
				sUsage = AddUsage(sUsage, SR.WiredInputUsage_TriggerFor(this.RecordingModel.RecordingEnabled ? SR.Enabled : SR.Disabled), bMultiLine);
			}

			return sUsage;
		}

		public virtual string Usage(State oState, bool bMultiLine)
		{
			string sUsage = string.Empty;

			// Check for usage as a recording trigger
			RecordingTriggerState oTrigger = this.RecordingModel.Trigger as RecordingTriggerState;
			if (oTrigger != null && oTrigger.State == oState)
			{
				sUsage = AddUsage(sUsage, SR.WiredInputUsage_TriggerFor(this.RecordingModel.RecordingEnabled ? SR.Enabled : SR.Disabled), bMultiLine);
			}

			return sUsage;
		}

		/// <summary>
		/// Drops the first transition of each state the input triggers, clears matching timer stops
		/// and resets a matching recording trigger; SetDefaultRecordingTrigger replaces the trigger
		/// only when the test has states.
		/// </summary>
		public virtual void RemoveWhereUsed(WiredInput oInput)
		{
			// Remove any usage as a transition trigger
			foreach (State oState in States)
			{
				if (oState.Transitions.Count > 0
					&& oState.Transitions[0] != null
					&& oState.Transitions[0].Trigger == oInput)
				{
					oState.Transitions.RemoveAt(0);
				}
			}

			// Remove any usage as a timer stop
			foreach (TimerBase oTimer in Timers)
			{
				if (oTimer.Trigger == oInput)
				{
					oTimer.Trigger = null;
				}
			}

			// Check for usage as a recording trigger
			RecordingTriggerWiredInput oTrigger = this.RecordingModel.Trigger as RecordingTriggerWiredInput;
			if (oTrigger != null && oTrigger.WiredInput == oInput)
			{
				this.SetDefaultRecordingTrigger();
			}
		}

		/// <summary>
		/// Redirects the same three kinds of use from oInput to oNew; RenameChannelBySourcePin does
		/// this before a duplicate input is deleted.
		/// </summary>
		public virtual void ReplaceWhereUsed(WiredInput oInput, WiredInput oNew)
		{
			// Replace within any usage as a transition trigger
			foreach (State oState in States)
			{
				if (oState.Transitions.Count > 0
					&& oState.Transitions[0] != null
					&& oState.Transitions[0].Trigger == oInput)
				{
					oState.Transitions[0].Trigger = oNew;
				}
			}

			// Replace within any usage as a timer stop
			foreach (TimerBase oTimer in Timers)
			{
				if (oTimer.Trigger == oInput)
				{
					oTimer.Trigger = oNew;
				}
			}

			// Check for usage as a recording trigger
			RecordingTriggerWiredInput oTrigger = this.RecordingModel.Trigger as RecordingTriggerWiredInput;
			if (oTrigger != null && oTrigger.WiredInput == oInput)
			{
				oTrigger.WiredInput = oNew;
			}
		}

		public virtual void RemoveWhereUsed(Source oSource)
		{
			// Check for usage as a recording trigger
			RecordingTriggerSource oTrigger = this.RecordingModel.Trigger as RecordingTriggerSource;
			if (oTrigger != null && oTrigger.Source == oSource)
			{
				this.SetDefaultRecordingTrigger();
			}
		}

		public virtual void RemoveWhereUsed(State oState)
		{
			// Check for usage as a recording trigger
			RecordingTriggerState oTrigger = this.RecordingModel.Trigger as RecordingTriggerState;
			if (oTrigger != null && oTrigger.State == oState)
			{
				this.SetDefaultRecordingTrigger();
			}
		}

		/// <summary>
		/// Appends with a separator only after the first entry: "a" plus "b" gives "a, b", or
		/// "a\nb" in multi-line mode.
		/// </summary>
		public string AddUsage(string sUsage, string sAdd, bool bMultiLine)
		{
			if (sUsage.Length > 0)
			{
				sUsage += bMultiLine ? "\n" : ", ";
			}

			sUsage += sAdd;

			return sUsage;
		}

		#endregion Wired Input/Output Management

		#region Formula Context Helpers

		/// <summary>
		/// Binds the holders and collections that formulas are evaluated in to the given context;
		/// the constructor passes the test context.
		/// </summary>
		protected virtual void SetContext(Obsaro.FormulaEngine.FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts(oContext, m_oIncludeInAutorun,
												m_oEnabled,
												m_cStates, m_oSysFreqHolder, m_oRecordingModel,
												m_oJumpers, m_cSources, m_cWiredInputs,
												m_cTimers);
		}

		#endregion Formula Context Helpers

		#region Helpers

		/// <summary>
		/// Counts all channels, but because DefaultWiredOutputs?.Count is nullable, the whole sum
		/// is null when there is no default output list and the index becomes 0; otherwise 20
		/// channels with a 16-color palette give 4.
		/// </summary>
		protected int GetNextColorIndex()
		{
			int? counts = this.m_cSources.Count + this.m_cWiredInputs.Count + this.DefaultWiredOutputs?.Count;
			return (counts ?? 0) % s_aCUSTOM_COLORS.Length;
		}

		/// <summary>
		/// An empty list passes without a prompt, and bAllowRemovals false refuses any removal;
		/// otherwise the user is asked.
		/// </summary>
		internal static bool ConfirmRemovals(bool bAllowRemovals, List<string> cExcessSources, Control oTopLevelControl)
		{
			if (cExcessSources.Count == 0)
			{
				return true;
			}

			if (false == bAllowRemovals)
			{
				return false;
			}

			string sChannelIDs = string.Empty;
			foreach (string sChannelID in cExcessSources)
			{
				if (sChannelIDs != string.Empty)
				{
					sChannelIDs += ", ";
				}
				sChannelIDs += sChannelID;
			}

			// Picks the singular or plural word from the count and lists the channel IDs separated
			// by commas, such as "VN, IN".
			string sPrompt = SR.RemovingSources((cExcessSources.Count > 1 ?
												SR.Source_Plural :
												SR.Source_Singular), sChannelIDs);

			// Cancel is the default button, so only an explicit OK confirms the removal.
			var bOKSelected = (DialogResult.OK == MessageBox.Show(oTopLevelControl, sPrompt, SR.RemovingSourcesTitle,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
				);

			return (bOKSelected == true);
		}

		/// <summary>
		/// Moves the caller's cursor past its previous hit to the next voltage config; starting
		/// from -1, the first call scans from index 0, and null marks the end of the list.
		/// </summary>
		private SourceConfig NextVoltageConfig(ref int ixVoltageConfig)
		{
			while (++ixVoltageConfig < Configuration.SourceConfigurations.Count)
			{
				SourceConfig oConfig = Configuration.SourceConfigurations[ixVoltageConfig];
				if (oConfig.SourceType == ESource.Voltage)
				{
					return oConfig;
				}
			}
			return null;
		}

		/// <summary>
		/// Any config that isn't a voltage config counts as a current config here.
		/// </summary>
		private SourceConfig NextCurrentConfig(ref int ixCurrentConfig)
		{
			while (++ixCurrentConfig < Configuration.SourceConfigurations.Count)
			{
				SourceConfig oConfig = Configuration.SourceConfigurations[ixCurrentConfig];
				if (oConfig.SourceType != ESource.Voltage)
				{
					return oConfig;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a config for the source's channel at the given pin and attaches it to the source.
		/// </summary>
		private void AddNewSourceConfig(int ixPin, Source oSrc)
		{
			SourceConfig oConfig = Configuration.AddConfig(ixPin, oSrc.ChannelID);
			oSrc.Config = oConfig;
		}

		private void ValidateSourceConfig(string sVersion)
		{
			if (!this.NeedsSourceConfig)
			{
				return;
			}

			//
			// This code is designed to fix up 3.1.3 and earlier:
			//
			// cleanup issue with 3.1.3 and earlier - some conventional tests continued to specify shells for
			// SV muonly after the shell info became unused
			//
			// Hence:
			// If the version number is null, the test has been transitioned from 3.1 to 4.0.
			// If the version number < 4.0, the test was created previously and should be adjusted
			//

			if (sVersion != null && VersionOlderThan(sVersion, "4.0.0.0"))
			{
				//
				// For 3.1.3 and earlier only - identify valid config positions - where conventional sources used
				//
				HashSet<string> cChannelIDs = new HashSet<string>();
				// Only channel IDs of conventional sources count as in use; each config outside
				// that set is removed, and AdjustSourceLocations shifts the following terminal
				// positions back by its span.
				foreach (Source oSrc in this.Sources)
				{
					if (!oSrc.IsSVSource)
					{
						cChannelIDs.Add(oSrc.ChannelID);
					}
				}

				List<SourceConfig> cTerminalPositionsToRemove = new List<SourceConfig>();
				foreach (SourceConfig oSourceConfig in Configuration.SourceConfigurations)
				{
					if (!cChannelIDs.Contains(oSourceConfig.ChannelID))
					{
						cTerminalPositionsToRemove.Add(oSourceConfig);
					}
				}

				//
				// For 3.1.3 and earlier only - remove positions not in use - where conventional sources (well pre- individually selectable) not used
				//
				//
				foreach (SourceConfig oSourceConfigToRemove in cTerminalPositionsToRemove)
				{
					Configuration.SourceConfigurations.Remove(oSourceConfigToRemove);
					Configuration.AdjustSourceLocations(oSourceConfigToRemove.TerminalPosition, -oSourceConfigToRemove.TerminalSpan);
				}
			}

			List<Source> cToRemove = new List<Source>();

			foreach (Source oSrc in this.Sources)
			{
				// A conventional source without a config claims a pin: current sources take the
				// last available non-convertible pin first, otherwise the last convertible pin is
				// used, and with neither the source is removed.
				if (!oSrc.IsSVSource && oSrc.Config == null)
				{
					OverallConfigCap oCap = Configuration.OverallConfigCap;
					//*  Use non converionible pins first, convertible pins are a limited investment and several DC
					//*  tests cannot be run with 3-3 configurations when pins are pre-assigned to conventional sources.

					int ixConfig;

					if (oSrc.IsAnyCurrentSource && oCap.AvailableNonConvertiblePins.Length > 0)
					{
						ixConfig = oCap.AvailableNonConvertiblePins[oCap.AvailableNonConvertiblePins.Length - 1];
					}
					else if (oCap.AvailableConvertiblePins.Length > 0)
					{
						ixConfig = oCap.AvailableConvertiblePins[oCap.AvailableConvertiblePins.Length - 1];
					}
					else
					{
						ixConfig = -1;
					}

					if (ixConfig >= 0)
					{
						AddNewSourceConfig(ixConfig, oSrc);
					}
					else
					{
						//* No unused source configs of the required type remain in hardware
						//* This will occur when upgrading from pre-4.0 test
						cToRemove.Add(oSrc);
					}
				}
			}

			// Removal waits until after the loop because it changes Sources.
			foreach (Source oSrc in cToRemove)
			{
				RemoveSourceAndWhereUsed(oSrc);
			}

			Configuration.SetupRangesAndRatings(this);
		}

		/// <summary>
		/// Gives an input the ID LN plus its source position, or an output LP plus that position;
		/// returns true when another channel already holds that ID, in which case the caller must
		/// discard this channel.
		/// </summary>
		private bool RenameChannelBySourcePin(InstrumentChannelBase oChannel, Source oSource)
		{
			string sChannelID = string.Empty;
			int ixPos = GetSourcePosition(oSource);

			if (oChannel is WiredInput)
			{
				sChannelID = "LN" + ixPos;

				WiredInput oInput = (WiredInput)oChannel;
				WiredInput oPreexistingInput = (WiredInput)FindInstrumentChannelExclude(this.WiredInputs, sChannelID, oInput);
				if (oPreexistingInput != null)
				{
					// The existing input with that ID takes over the legacy input's usages, and
					// the caller deletes the legacy input.
					ReplaceWhereUsed(oInput, oPreexistingInput);
					return true;
				}
			}
			else if (oChannel is WiredOutput)
			{
				sChannelID = "LP" + ixPos;

				WiredOutput oOutput = (WiredOutput)oChannel;
				if (FindInstrumentChannelExclude(this.DefaultWiredOutputs, sChannelID, oOutput) != null)
				{
					// A duplicate output is removed here directly, and returning true also puts it
					// on the caller's removal list.
					DefaultWiredOutputs.Remove(oOutput);
					return true;
				}
			}

			oChannel.ChannelID = sChannelID;
			return false;
		}

		/// <summary>
		/// The 1-based rank of the source by terminal position: with sources at positions 0, 2 and
		/// 5, the source at 2 has one lower position and gets 2.
		/// </summary>
		private int GetSourcePosition(Source oSource)
		{
			int ixPos = 1;
			int ixSrc = oSource.Config.TerminalPosition;
			foreach (Source oCompSource in Sources)
			{
				if (oCompSource.Config.TerminalPosition < ixSrc)
				{
					ixPos++;
				}
			}
			return ixPos;
		}

		/// <summary>
		/// Indices into m_cRotationGroups for conventional sources: seven voltage groups, then the
		/// same seven for currents; FillInSourceGaps recognizes voltage groups by the V at the
		/// start of their names.
		/// </summary>
		protected enum ERotationGroup
		{
			Vabc = 0,
			Vrst,
			Vryb,
			Vrwb,
			V123,
			V456,
			V789,
			Iabc,
			Irst,
			Iryb,
			Irwb,
			I123,
			I456,
			I789
		}

		/// <summary>
		/// Chooses between the two local trios and the named groups of the same kind, then fills
		/// gaps in the one holding the most sources.
		/// </summary>
		private void FillInSourceGaps(bool bIsVoltage, RotationGroup oGroup1, RotationGroup oGroup2, Source oNeutral)
		{
			List<RotationGroup> cCandidates = new List<RotationGroup>();
			cCandidates.Add(oGroup1);
			cCandidates.Add(oGroup2);

			//
			// Find other groups that overlap with these two.
			//
			for (int ix = 0; ix < m_cRotationGroups.Count; ++ix)
			{
				RotationGroup oOtherGroup = m_cRotationGroups[ix];
				// Indices past the enum, which are the SV groups, have no name and are skipped, so
				// only conventional groups of the matching kind compete.
				string sGroupName = Enum.GetName(typeof(ERotationGroup), ix);
				if (sGroupName == null)
				{
					continue;
				}
				bool bOtherGroupIsVoltage = sGroupName.StartsWith("V");
				if (bIsVoltage == bOtherGroupIsVoltage)
				{
					cCandidates.Add(oOtherGroup);
				}
			}

			//
			// Take the candidate group with the highest number of hits
			//
			int icMax = 0;
			RotationGroup oMaxGroup = null;
			// The largest group wins and a tie keeps the earlier candidate, so the local high trio
			// beats an equally sized named group; an empty group is never chosen.
			foreach (RotationGroup oGroup in cCandidates)
			{
				int icSize = oGroup.Size;
				if (icSize > icMax)
				{
					icMax = icSize;
					oMaxGroup = oGroup;
				}
			}

			//
			// Fill in the gaps
			//
			if (oMaxGroup != null)
			{
				FillInSourceGaps(bIsVoltage, oMaxGroup, oNeutral);
			}
		}

		/// <summary>
		/// Fills gaps in the group one at a time until FindGap reports none, then re-rates the
		/// configuration once at the end.
		/// </summary>
		private void FillInSourceGaps(bool bIsVoltage, RotationGroup oGroup, Source oNeutral)
		{
			while (true)
			{
				Source oPhysicalHostSrc;
				// FindGap is told whether a neutral exists; a gap without a host source takes the
				// neutral as its host.
				int ixGap = oGroup.FindGap(oNeutral != null, out oPhysicalHostSrc);
				if (ixGap < 0)
				{
					break;
				}

				if (oPhysicalHostSrc == null)
				{
					oPhysicalHostSrc = oNeutral;
				}

				// The new source is created on the host's terminal position and inserted at the
				// host's index, just before the host in Sources.
				Source oNew =
					AddNewSource(bIsVoltage ? ESource.Voltage : ESource.Current,
							oPhysicalHostSrc.Config.TerminalPosition,
							oPhysicalHostSrc.Index
					);

				// Channel ID is the first character of the host's label plus the group's letter
				// for the gap: host label VN and gap 1 in ABC give VB.
				oNew.ChannelID = string.Format("{0}{1}", oPhysicalHostSrc.Label[0], oGroup.Names[ixGap]);
				oNew.Label = oNew.ChannelID;

				// Recording the new source in the group lets the next FindGap move on, which ends
				// the loop.
				oGroup.InsertSourceAt(oNew, ixGap);
			}

			Configuration.SetupRangesAndRatings(this);
		}

		/// <summary>
		/// Clears and recreates every group so that gap detection sees only the current sources.
		/// </summary>
		private void SetupRotationGroups()
		{
			// 14 conventional groups plus two SV sets give 18 empty groups before any source is
			// assigned.
			int icConventionalGroups = Enum.GetValues(typeof(ERotationGroup)).Length;
			List<SVSourceSet> cUsedSVConfigs = GetSVChannelsUsed();
			int icSVGroups = 2 * cUsedSVConfigs.Count;		// x2 because there are two groups of three sources for each basic source set

			// Discard any old rotation groups so that gap detection works right
			m_cRotationGroups.Clear();
			for (int i = 0; i < (icConventionalGroups + icSVGroups); ++i)
			{
				m_cRotationGroups.Add(new RotationGroup());
			}

			foreach (Source oSource in this.m_cSources)
			{
				AssignToRotationGroup(oSource);
			}
		}

		/// <summary>
		/// Matches the source's SVChannelConfigId against the Id of each used set: the second used
		/// set (index 1) maps to 14 + 2 = 16 for currents and 17 for voltages, and a source whose
		/// set isn't used gets null.
		/// </summary>
		private RotationGroup RotationGroupForSVSource(SVSource oSource)
		{
			List<SVSourceSet> cUsedSVConfigs = GetSVChannelsUsed();
			int ixSVConfig = 0;
			for (; ixSVConfig < cUsedSVConfigs.Count; ++ixSVConfig)
			{
				if (cUsedSVConfigs[ixSVConfig].Id == oSource.SVChannelConfigId)
				{
					break;
				}
			}

			if (ixSVConfig == cUsedSVConfigs.Count)
			{
				return null;
			}

			// 2 rotation groups for each SV merging unit, three, which is scanned second is for current, which is transmitted first
			ixSVConfig *= 2;

			// ixSVConfig is now an index into the list of merging units used by the SV streams in the test
			// 2 rotation groups are assigned for each merging unit - one for voltage sources and one for current sources

			// slip the SV rotation groups past the conventional ones
			int icConventionalGroups = Enum.GetValues(typeof(ERotationGroup)).Length;
			ixSVConfig += icConventionalGroups;

			if (oSource.IsVoltageSource)
			{
				++ixSVConfig;
			}

			return this.m_cRotationGroups[ixSVConfig];
		}

		private void AssignToRotationGroup(Source oSrc)
		{
			if (oSrc.IsSVSource)
			{
				SVSource oSVSrc = (SVSource)oSrc;
				RotationGroup oRotationGroup = RotationGroupForSVSource(oSVSrc);
				if (oRotationGroup != null)
				{
					// map group position to output position, allow up to three outputs per relay
					int ixSourceSetPosition = oSVSrc.SourceIndex % 4;
					if (ixSourceSetPosition < 3)
					{
						oRotationGroup.InsertSourceAt(oSrc, ixSourceSetPosition);
					}
				}
			}
			else
			{
				if (oSrc.IsVoltageSource)
				{
					// phase rotation:
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.Vabc], "ABC");    //*  0  Phase
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.Vrst], "RST");	//*  1  Phase
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.Vryb], "RYB");	//*  2  Phase
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.Vrwb], "RWB");	//*  3  Phase

					// LV rotation:
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.V123], "123");	//*  4  Low OH
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.V456], "456");	//*  5  High OH
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.V789], "789");	//*  6  Swing
				}
				else
				{
					// phase rotation:
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.Iabc], "ABC");	//*  7  Phase
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.Irst], "RST");	//*  8  Phase
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.Iryb], "RYB");	//*  9  Phase
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.Irwb], "RWB");	//* 10  Phase

					// LV rotation:
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.I123], "123");	//* 11  Low OH
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.I456], "456");	//* 12  High OH
					AddSourceToRotationGroup(oSrc, this.m_cRotationGroups[(int)ERotationGroup.I789], "789");	//* 13  Swing
				}
			}
		}

		/// <summary>
		/// Sets the group's letters even when the source doesn't fit, then places the source at the
		/// position of its channel ID's second character: VB in ABC goes to 1, I2 in 123 to 1, and
		/// IN fits none of the groups.
		/// </summary>
		private void AddSourceToRotationGroup(Source oSource, RotationGroup oGroup, string sNames)
		{
			oGroup.Names = sNames;

			if (oSource.ChannelID == null || oSource.ChannelID.Length < 2)
			{
				return;
			}

			int ix = sNames.IndexOf(oSource.ChannelID[1]);
			if (ix >= 0)
			{
				oGroup.InsertSourceAt(oSource, ix);
			}
		}

		/// <summary>
		/// Returns the first palette color not yet in the set and adds it to the set; when the
		/// whole palette is taken, the result is Black.
		/// </summary>
		private Color GetUnusedCustomColor(HashSet<Color> cColorsInUse)
		{
			for (int ix = 0; ix < s_aCUSTOM_COLORS.Length; ++ix)
			{
				if (!cColorsInUse.Contains(s_aCUSTOM_COLORS[ix]))
				{
					cColorsInUse.Add(s_aCUSTOM_COLORS[ix]);
					return s_aCUSTOM_COLORS[ix];
				}
			}
			return Color.Black;
		}

		/// <summary>
		/// The highest occupied of the bank's three terminal positions sets the count, with the
		/// left bank at 0–2 and the right at 3–5: a right-bank source only at position 3 gives 1,
		/// and one at position 5 gives 3.
		/// </summary>
		private int BoardsUsed(bool bRightBank)
		{
			int iBase = bRightBank ? 3 : 0;

			if (FindSourceAtTerminalPosition(iBase + 2) != null) return 3;
			if (FindSourceAtTerminalPosition(iBase + 1) != null) return 2;
			if (FindSourceAtTerminalPosition(iBase + 0) != null) return 1;

			return 0;
		}

		#endregion Helpers

		#region "Static interface for source waveforms - simulation and playback"

		/// <summary>
		/// Builds one sample per step of dSamplePeriod across all states, as a sine or a DC level
		/// per state with a decaying jump for current sources. It scales the samples into integers
		/// and reports the scale factor and the extremes.
		/// </summary>
		public int[] FillSourceSignalData(Source oSource, double dSamplePeriod, out double dScaleFactor, out double dMinValue, out double dMaxValue)
		{
			// The test must implement IStateSimulationTest, or this cast throws.
			IStateSimulationTest oTest = (IStateSimulationTest)this;

			int ix, ik;

			int iCount = oTest.SampleCount(dSamplePeriod);

			double[] adfTemp = new double[iCount];

			int ixSample = 0;
			double dfOldValue = 0.0;
			dMinValue = double.MaxValue;
			dMaxValue = double.MinValue;

			double dfAngle = 0.0;
			double dfOldAngle = 0.0;

			foreach (IStateSimulationState oState in this.States)
			{
				int iSampleCount = oState.SampleCount(dSamplePeriod);

				double dfFreq = oTest.GetFrequency(oState, oSource);
				// Samples per cycle: a sample period of 100 at frequency 50 gives 1,000,000 / 5000
				// = 200, so each sample advances the angle by 2π/200.
				double dfSuccessiveSampleCount = 1000000.0 / (dSamplePeriod * dfFreq);

				// Swaps the previous state's phase offset for this state's, so the running angle
				// carries on across states with the new phase applied: 30° followed by 90° shifts
				// it by 60° at the boundary.
				dfAngle -= dfOldAngle;
				dfOldAngle = oTest.GetPhase(oState, oSource) * Math.PI / 180.0;
				dfAngle += dfOldAngle;
				// The amplitude is multiplied by √2 for the sine peak; DC sources divide that back
				// out and use the amplitude itself.
				double dfMaxSampleValue = oTest.GetAmplitude(oState, oSource) * Math.Sqrt(2);
				double dfAngleChange = (2 * Math.PI) / dfSuccessiveSampleCount;
				double dfInitialTransient = 0.0;

				double dfLRTime = oState.LRTimeInSeconds;

				// Runs iSampleCount + 1 times; the extra last pass only computes the value held
				// for the next state and is neither stored nor counted in the minimum and maximum.
				for (ik = 0; ik <= iSampleCount; ++ik)
				{
					double dfResult;
					if (oSource.IsDCSource)
					{
						dfResult = dfMaxSampleValue / Math.Sqrt(2);
					}
					else
					{
						dfResult = dfMaxSampleValue * Math.Sin(dfAngle);
						dfAngle += dfAngleChange;
					}

					// For current sources, the jump between the previous state's held value and
					// this state's first value becomes an offset: a held 10 and a new 4 give an
					// initial offset of 6.
					if (ik == 0 && oSource.IsAnyCurrentSource)
					{
						//
						// Calculate the size of the initial transient - don't add this until ik == 1
						//
						dfInitialTransient = dfOldValue - dfResult;
					}

					if (dfInitialTransient != 0.0 && dfLRTime != 0)
					{
						//
						// Calculate the transient we should add for this step
						//
						double dfAdditional = (dfInitialTransient) * Math.Exp(-ik * dSamplePeriod / (dfLRTime * 1000000));
						// The offset decays as exp(-ik·period / (LR time·1,000,000)), so it is at
						// full size at ik = 0, and an LR time of 0 adds nothing.
						dfResult += dfAdditional;
					}

					if (ik == iSampleCount)
					{
						//
						// Hold value for the last sample to smooth contiguous states
						//
						dfOldValue = dfResult;
						break;
					}
					else
					{
						adfTemp[ixSample++] = dfResult;
					}

					if (dfResult > dMaxValue)
					{
						dMaxValue = dfResult;
					}

					if (dfResult < dMinValue)
					{
						dMinValue = dfResult;
					}
				}
			}

			// Scales from the largest magnitude: a minimum of -5 and maximum of 3 give 5, and each
			// sample becomes round(value / (5 / (Int32.MaxValue - 1))). With no stored samples,
			// min and max keep their start values, the range is 0 and every result is 0.
			double dfScaleRange = Math.Max(Math.Max(0.0, -dMinValue), Math.Max(0.0, dMaxValue));
			dScaleFactor = dfScaleRange / (Int32.MaxValue - 1.0);

			int[] aiResults = new int[iCount];
			for (ix = 0; ix < iCount; ix++)
			{
				aiResults[ix] = dScaleFactor == 0.0 ? 0 : (int)Math.Round(adfTemp[(int)ix] / dScaleFactor);
			}

			return aiResults;
		}

		/// <summary>
		/// For each state's samples, writes 1 while the state's logic output at this output's index
		/// is Closed and 0 otherwise; the state lengths must add up to no more than the test's
		/// SampleCount.
		/// </summary>
		public int[] FillOutputSignalData(WiredOutput oOutput, double dSamplePeriod)
		{
			IStateSimulationTest oTest = (IStateSimulationTest)this;

			int[] aiResults = new int[oTest.SampleCount(dSamplePeriod)];

			int ixSample = 0;

			foreach (IStateSimulationState oState in oTest.States)
			{
				ELogicOut eLogicOut = oState.GetLogicOutValue(oOutput.Index);
				int iSampleCount = oState.SampleCount(dSamplePeriod);

				for (int ix = 0; ix < iSampleCount; ix++)
				{
					aiResults[ixSample++] = (eLogicOut == ELogicOut.Closed ? 1 : 0);
				}
			}

			return aiResults;
		}

		#endregion STATIC INTERFACE FOR SOURCE WAVEFORMS - SIMULATION AND PLAYBACK

		#region SIGNAL LIST GENERATION

		/// <summary>
		/// Channel objects that supply waveforms by reference - analogs. Same set of channels as Comtrade channels, but from other collections
		/// </summary>
		/// <param name="oChan"></param>
		public string GetSourcesList(AnalogChannel oChan)
		{
			string sResult = string.Empty;
			// Channel IDs of the sources fed by this channel, separated by commas, such as "VA,
			// VB"; empty when no source uses it.
			foreach (Source oSrc in Sources)
			{
				if (oSrc.WaveformProvider == oChan)
				{
					if (sResult.Length > 0)
					{
						sResult += ", ";
					}
					sResult += oSrc.ChannelID;
				}
			}
			return sResult;
		}

		/// <summary>
		/// Channel objects that supply waveforms - progress channels, not comtrade channels
		/// </summary>
		/// <param name="oSignal"></param>
		public string GetSourcesList(SignalChannel oSignal)
		{
			string sResult = string.Empty;
			foreach (Source oSrc in Sources)
			{
				if (oSrc.WaveformProvider == oSignal)
				{
					if (sResult.Length > 0)
					{
						sResult += ", ";
					}
					sResult += oSrc.ChannelID;
				}
			}
			return sResult;
		}

		/// <summary>
		/// Channel objects that supply waveforms - digitals
		/// </summary>
		/// <param name="oChan"></param>
		public string GetDigitalOutputsList(DigitalChannel oChan)
		{
			string sResult = string.Empty;
			// Same listing for default wired outputs whose COMTRADE channel is the given one.
			foreach (WiredOutput oOutput in DefaultWiredOutputs)
			{
				if (oOutput.ComtradeChannel == oChan)
				{
					if (sResult.Length > 0)
					{
						sResult += ", ";
					}
					sResult += oOutput.ChannelID;
				}
			}
			return sResult;
		}

		#endregion SIGNAL LIST GENERATION

		#region "Initialization"

		/// <summary>
		/// Provide basic ChangeInfo for a new test.
		/// </summary>
		/// <param name="sUserName">User Name to be attributed with change.</param>
		public void SetChangeInfoForNewTest(string sUserName)
		{
			// Creator and modifier get the same user, and creation and modification get one shared
			// UTC instant.
			this.ChangeInfo.CreatedBy = this.ChangeInfo.ModifiedBy = sUserName;
			this.ChangeInfo.DateCreated_utc = this.ChangeInfo.DateModified_utc = DateTime.UtcNow;
		}

		#endregion

		#region "Reports"

		internal virtual PlotModel CreatePlotModel(SignalControl oSignalControl)
		{
			return null;
		}

		[XmlIgnore]
		public virtual int FormulaErrorCount { get => m_oFormulaContext.CountFormulaErrors(); }

		public virtual bool IsRelevantToCompliance => false;

		#endregion

		#region "Goose"

		public bool UsesExtendedGoose
        {
			get
			{
				// Checks wired inputs first, then the outputs of every type in
				// WiredOutputFaultTypes, including AllFaults; fault types without outputs are
				// skipped.
				foreach(WiredInput oInp in this.WiredInputs)
				{
					if(oInp.IsExtendedGoose)
					{
						return true;
					}
				}

				foreach (EFaultType etype in WiredOutputFaultTypes)
                {
					var oWOs = GetWiredOutputs(etype);
					if(oWOs != null)
                    {
						foreach(WiredOutput oWO in oWOs)
						{
							if(oWO.IsExtendedGoose)
							{
								return true;
							}
						}
                    }
                }
				return false;
			}
        }

		#endregion

		#region ICTVTRatioHolder

		public double CTRatio
		{
			get
			{
				// A relay function's ratio takes precedence; otherwise the relay's ratio is used,
				// so the relay must exist in that case.
				return this.RelayFunction?.CTRatio ?? this.Relay.CTRatio;
			}
		}

		[XmlIgnore]
		public int VoltageSourcesCount
		{
			get
			{
				var result = 0;
				foreach (var source in Sources)
				{
					if (source.IsVoltageSource)
					{
						result++;
					}
				}
				return result;
			}
		}

		[XmlIgnore]
		public int CurrentSourcesCount
		{
			get
			{
				var result = 0;
				foreach (var source in Sources)
				{
					if (source.IsAnyCurrentSource)
					{
						result++;
					}
				}
				return result;
			}
		}

		public double VTRatio
		{
			get
			{
				return this.RelayFunction?.VTRatio ?? this.Relay.VTRatio;
			}
		}

		#endregion

		#region "Native Formula Support"

		/// <summary>
		/// Null when no test-point info exists for the fault type; unlike DefaultWiredOutputs, this
		/// creates nothing.
		/// </summary>
		public List<WiredOutput> GetWiredOutputs(EFaultType eFaultType)
		{
			return GetTestPointFaultInfo(eFaultType)?.Outputs;
		}

		protected bool ClearVirtualContext()
		{
			// Returns what RemoveAll reports, which ResyncCharacteristicContext treats as whether
			// anything was removed.
			return m_oCharacteristicContext.Formulas.RemoveAll();
		}

		/// <summary>
		/// Copies the active symbols of the source context and its parents into the virtual
		/// context, and returns true if any copy was added.
		/// </summary>
		protected bool FillVirtualContext(FormulaContext oSource)
		{
			bool bTakenAction = false;
			while (oSource != null)
			{
				foreach (KeyValuePair<string, FormulaHolderBase> kvp in oSource.Formulas.HavingActiveKeys())
				{
					string sSymbol = kvp.Value.Symbol;
					// Symbols that are blank or that the virtual context already reports as
					// existing are skipped.
					if (!string.IsNullOrWhiteSpace(sSymbol) &&
						!m_oCharacteristicContext.SymbolExists(sSymbol, false))
					{
						// Each copy is a string holder with the source's symbol and its current
						// value as text, so the virtual context holds values rather than the
						// source formulas.
						FormulaHolder<string> oVirtualFormula
							= new FormulaHolder<string>()
							{
								Symbol = kvp.Value.Symbol,
								CurrentValue = kvp.Value.CurrentValueString
							};

						oVirtualFormula.SetContext(m_oCharacteristicContext);
						bTakenAction = true;
					}
				}

				// Moves up the parent chain and stops before the context named as the relay
				// context, so relay-level symbols aren't copied.
				oSource = oSource.Parent;
				if (oSource.Name == SR.FormulaContextName_Relay)
				{
					break;
				}
			}
			return (bTakenAction);
		}

		/// <summary>
		/// Pseudo formula holder that reads its value from the owning test instead of evaluating a
		/// formula.
		/// </summary>
		protected class SysFreqHolder : PseudoFormulaHolder<double, TestBase>
		{
			public SysFreqHolder(string sSymbol, TestBase oDataSource) : base(sSymbol, oDataSource) { }

			public override double CurrentValue
			{
				get
				{
					// 0.0 when the test has no relay.
					return (DataSource.Relay?.NominalFrequency.CurrentValue ?? 0.0);
				}
			}

			public override List<FormulaHolderBase> Dependencies
			{
				get
				{
					// Built on the first read and cached, so the list reflects the relay present
					// at that moment; if there was no relay then, it stays empty.
					return m_cDependencies ??
						(m_cDependencies = (
							DataSource.Relay == null ?
							new List<FormulaHolderBase>() :
							new List<FormulaHolderBase>() { DataSource.Relay.NominalFrequency }
							)
						);
				}
			}

			private List<FormulaHolderBase> m_cDependencies;
		}

		#endregion
	}
}
