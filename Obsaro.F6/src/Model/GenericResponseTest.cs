/*
 * Holds the settings of one generic response test and turns them into instrument states, protocol
 * points and results. One ResponseTestBase object, chosen through TestMode, RampMode, EnableTimer
 * or the ProtestMacro setter, does the mode-specific work; this class forwards most counting,
 * configuration and result processing to it. Next to it the class keeps per-source SourceInfo
 * records, several durations, tolerance settings, two sense inputs, per-output state tables and
 * four min/max pseudo formulas, and registers them all with one formula context. After XML
 * loading, PostProcessDeserialization must run to repair and complete the loaded state. Sources,
 * wired outputs and wired inputs are changed through overrides that keep these parallel
 * collections in step with the base class.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using Iocomp.Instrumentation.WF40.Plot;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Validation;
using CysaRo;
using Obsaro.Preferences;
using Obsaro.Units;
using Obsaro.F6.UI;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;
using SharedLocalizedStrings = CysaRo.LocalizedStrings.SR;

namespace Obsaro.F6.Model
{

	public class GenericResponseTest : InstrumentTestBase
	{
		#region Constructors and fields

		/// <summary>
		/// Both expected-value holders start without a symbol because BasicPerformAllCalculations
		/// names them later from the result type; the two test-point holders and the five durations
		/// get fixed symbols here. All four holders also go into m_cMinMaxHolders so that
		/// SetContext can hand them the formula context as one owner.
		/// </summary>
		public GenericResponseTest ()
		{
			m_oMaxExpectedHolder = new MinMaxHolder (null, this, true, false);
			m_oMinExpectedHolder = new MinMaxHolder (null, this, true, true);
			m_oMaxTestPointHolder = new MinMaxHolder ("MaxTestPoint", this, false, false);
			m_oMinTestPointHolder = new MinMaxHolder ("MinTestPoint", this, false, true);
			m_cMinMaxHolders.Add (m_oMaxExpectedHolder);
			m_cMinMaxHolders.Add (m_oMinExpectedHolder);
			m_cMinMaxHolders.Add (m_oMaxTestPointHolder);
			m_cMinMaxHolders.Add (m_oMinTestPointHolder);

			m_oPrefaultDuration.SetFixedSymbol ("PrefaultDuration");
			m_oExtendDuration.SetFixedSymbol ("ExtendDuration");
			m_oResetDuration.SetFixedSymbol ("ResetDuration");
			m_oSenseDelay.SetFixedSymbol ("SenseDelay");
			m_oSenseDuration.SetFixedSymbol ("SenseDuration");
		}

		/// <summary>
		/// After base initialization, sense input 1 is bound to the first wired input; when there
		/// is none yet, a new wired input is created and used, so a new test always starts with a
		/// trigger on channel 1.
		/// </summary>
		public override void InitializeNewTest (Relay oRelay, TestBase oCloneTest)
		{
			base.InitializeNewTest (oRelay, oCloneTest);
			SenseInput1.Trigger = (WiredInputs.Count == 0) ? AddNewWiredInput () : WiredInputs [0];
		}

		#endregion

		#region Serialization

		/// <summary>
		/// The mode-specific test object; most members of this class dereference it without a null
		/// check, so they need a test to be set (ProtestMacro NONE or TestMode None leaves it
		/// null).
		/// </summary>
		ResponseTestBase m_oResponseTest;
		/// <summary>
		/// Absolute minimum tolerance; it is a FormulaHolderTime when the result type is time,
		/// otherwise a plain FormulaHolder, and SetupAbsMin replaces it whenever that distinction
		/// changes.
		/// </summary>
		FormulaHolder<double> m_oAbsMinTolerance;

		[XmlElement ("prefault-duration")]
		public FormulaHolderTime PrefaultDuration {
			get { return m_oPrefaultDuration; }
			set { m_oPrefaultDuration.CopyFrom (value); }
		}

		[XmlElement ("extend-duration")]
		public FormulaHolderTime ExtendDuration {
			get { return m_oExtendDuration; }
			set { m_oExtendDuration.CopyFrom (value); }
		}

		[XmlElement ("reset-duration")]
		public FormulaHolderTime ResetDuration {
			get { return m_oResetDuration; }
			set { m_oResetDuration.CopyFrom (value); }
		}

		/// <summary>
		/// The frequency that times given in cycles refer to: the relay's nominal frequency.
		/// </summary>
		[XmlIgnore]
		public double CyclesReferenceFrequency {
			// Read-only and XML-ignored, so it always follows the relay's nominal frequency and is
			// never stored.
			get { return RelayNominalFrequency; }
		}

		/// <summary>
		/// The envelope search of the response test.
		/// </summary>
		[XmlIgnore]
		public EBinarySearchMode BinarySearchMode {
			// Forwards to the current response test, so it needs a test to be set.
			get { return m_oResponseTest.BinarySearchMode; }
		}

		[XmlElement ("sense-delay")]
		public FormulaHolderTime SenseDelay {
			get { return m_oSenseDelay; }
			set { m_oSenseDelay.CopyFrom (value); }
		}

		[XmlElement ("sense-duration")]
		public FormulaHolderTime SenseDuration {
			get { return m_oSenseDuration; }
			set { m_oSenseDuration.CopyFrom (value); }
		}

		[XmlElement ("local-plot-settings")]
		public LocalPlotSettings LocalPlotSettings {
			get { return m_oLocalPlotSettings; }
			set { m_oLocalPlotSettings = value; }
		}

		/// <summary>
		/// Each concrete test type is written under its own element name, so the element name alone
		/// selects the type when loading; the differential element is still read but is turned into
		/// a binary search test in PostProcessDeserialization.
		/// </summary>
		[XmlElement (typeof (ResponseTestBinarySearch), ElementName="binary-search-test")]
		[XmlElement (typeof (ResponseTestDifferential_OBS), ElementName="differential-test")]
		[XmlElement (typeof (ResponseTestMultiple), ElementName="multiple-point-test")]
		[XmlElement (typeof (ResponseTestRampAngle), ElementName="angle-ramp-test")]
		[XmlElement (typeof (ResponseTestRampDoubleSmooth), ElementName="double-smooth-ramp-test")]
		[XmlElement (typeof (ResponseTestRampDoubleStepped), ElementName="double-stepped-ramp-test")]
		[XmlElement (typeof (ResponseTestRampIndPickup), ElementName="inductive-pickup-test")]
		[XmlElement (typeof (ResponseTestRampManual), ElementName="manual-ramp-test")]
		[XmlElement (typeof (ResponseTestRampPulsed), ElementName="pulsed-ramp-test")]
		[XmlElement (typeof (ResponseTestRampSmooth), ElementName="smooth-ramp-test")]
		[XmlElement (typeof (ResponseTestRampTimedSmooth), ElementName="timed-smooth-ramp-test")]
		[XmlElement (typeof (ResponseTestRampStepped), ElementName="stepped-ramp-test")]
		[XmlElement (typeof (ResponseTestSingle), ElementName="single-point-test")]
		[XmlElement (typeof (ResponseTestAsynch), ElementName="asynch-test")]
		[XmlElement (typeof (ResponseTestRateOfChange), ElementName="rocof-test")]
		[XmlElement (typeof (ResponseTestRampVperHz), ElementName="vphz-ramp-test")]
		public ResponseTestBase ResponseTest {
			get { return m_oResponseTest; }
			set { 
				// Assigning null clears the test. A new test gets this test as its parent and
				// the current converters.
				FormulaContextSupport.UpdateProperty (ref m_oResponseTest, value, m_oFormulaContext);
				// Parent and converters are set only after the field has been updated, so the new
				// test is already in place when they are assigned.
				if (value != null)
				{
					value.ParentTest = this;
					value.Converters = Converters;
				}
			}
		}

		/// <summary>
		/// Read-only collection: XML loading fills the existing list, which must stay index-aligned
		/// with Sources.
		/// </summary>
		[XmlArray ("sources-info"), XmlArrayItem("source-info")]
		public FormulaOwnerCollection<SourceInfo> SourceInfo {
			get { return m_cSourceInfo; }
		}

		/// <summary>
		/// One entry per source, kept in the same order as Sources by the source overrides in the
		/// Sources region.
		/// </summary>
		readonly FormulaOwnerCollection<SourceInfo> m_cSourceInfo = new FormulaOwnerCollection<SourceInfo> ();

		/// <summary>
		/// Reset to Single by UpdateTest whenever the new test does not allow the current sense
		/// type.
		/// </summary>
		[XmlAttribute("sense-input-type")]
		public ESenseType SenseInputType { 
			get { return m_eSenseType; } 
			set { m_eSenseType = value; } 
		}
		ESenseType m_eSenseType = ESenseType.Single;

		[XmlElement("sense-input-channel-1")]
		public SenseInput SenseInput1 { 
			get { return m_oSenseInput1; } 
			set { m_oSenseInput1 = value; } 
		}
		SenseInput m_oSenseInput1 = new SenseInput ();

		[XmlElement("sense-input-channel-2")]
		public SenseInput SenseInput2 { 
			get { return m_oSenseInput2; } 
			set { m_oSenseInput2 = value; } 
		}
		SenseInput m_oSenseInput2 = new SenseInput ();
			
		[XmlAttribute("created-as-response-test")]
		[DefaultValue(false)]
		public bool CreatedAsResponseTest
		{
			get { return m_bCreatedAsResponseTest; }
			set { m_bCreatedAsResponseTest = value; }
		}
		bool m_bCreatedAsResponseTest;

		[XmlAttribute("use-alternate-protest-name")]
		[DefaultValue(false)]
		public bool UseAlternateProTesTName
		{
			get { return m_bUseAlternateProTesTName; }
			set { m_bUseAlternateProTesTName = value; }
		}
		bool m_bUseAlternateProTesTName;

		/// <summary>
		/// Temporary list used only while loading: the XML array fills it, and
		/// PostProcessDeserialization moves its entries into the AllFaults fault info.
		/// </summary>
		protected List<OutputInfo> m_cTempOutputInfos = new List<OutputInfo> ();

		[XmlArray ("outputs-info"), XmlArrayItem ("output-info")]
		public List<OutputInfo> ObsOutputInfos
		{
			get { return m_cTempOutputInfos; }
		}

		[XmlIgnore]
		public override object[] Children {
			get {
				return AddChildren(base.Children, new object[] {m_oResponseTest, m_oSenseInput1, m_oSenseInput2});
			}
		}

		[XmlIgnore]
		public FaultCalculation FaultCalculation { get; private set; }

		[XmlIgnore]
		public bool IsGONGO 
		{
			get { return (ResponseTest is ResponseTestSingle) && !EnableTimer; }
		}

		[XmlIgnore]
		public bool IsVpHzRamp
		{
			get {
				return (ResponseTest is ResponseTestRampVperHz);
			}
		}

		[XmlIgnore]
		public override bool CanOverlayResults
		{
			get
			{
				return ResponseTest.MultipleTestPoints != null;
			}
		}

		/// <summary>
		/// Counts every EResponseTestState value, active or not; ProtocolStatesCount counts only
		/// the states the current test uses.
		/// </summary>
		public override int StatesCount 
		{
			get { return Enum.GetValues(typeof(EResponseTestState)).Length; }
		}

		[XmlAttribute("tolerance-type")]
		public ETolerance ToleranceType {
			get { return m_eToleranceType; } 
			// Setting the type immediately pushes it and the current absolute minimum to the
			// response test through UpdateTolerance.
			set { m_eToleranceType = value; UpdateTolerance ();}
		}
		ETolerance m_eToleranceType = ETolerance.Percent;
	
		/// <summary>
		/// Runs the base reconciliation first, then lets the response test reconcile its own relay
		/// function.
		/// </summary>
		public override void ReconcileRelayFunctions()
		{
			base.ReconcileRelayFunctions();
			ResponseTest.ReconcileRelayFunction();
		}

		/// <summary>
		/// Rate-of-change tests map to one step type per action type, and any other action type
		/// throws; a V/Hz ramp has its own step type, and every other test is a plain response
		/// test.
		/// </summary>
		public override EPSTestStepType TestType
		{
			get 
			{
				if (ResponseTest is ResponseTestRateOfChange)
				{
					switch (ResponseTest.ActionType) {
					case EActionType.Freq:
						return EPSTestStepType.ROCOF;
					case EActionType.Voltage:
						return EPSTestStepType.ROCOV;
					case EActionType.Current:
						return EPSTestStepType.ROCOC;
					default:
						throw new Exception ("Unexpected Action Type");
					}
				}
				if (ResponseTest is ResponseTestRampVperHz)
				{
					return EPSTestStepType.VperHzRamp;
				}
				else
				{
					return EPSTestStepType.ResponseTest;
				}
			}
		}

		/// <summary>
		/// Repairs and completes a freshly loaded test. The absolute minimum is created first when
		/// the file had none, because UpdateTolerance reads its current value. A percent tolerance
		/// is pushed again to the response test, and a differential test object is replaced by an
		/// equivalent binary search test.
		/// </summary>
		public override void PostProcessDeserialization (SerializationBase oRoot, SerializationBase oParent)
		{
			base.PostProcessDeserialization (oRoot, oParent);
			if (m_oAbsMinTolerance == null)
			{
				SetupAbsMin ();
			}
			if (ToleranceType == ETolerance.Percent)
			{
				UpdateTolerance ();
			}
			if (ResponseTest is ResponseTestDifferential_OBS)
			{
				ResponseTest = new ResponseTestBinarySearch ((ResponseTestDifferential_OBS)ResponseTest);
			}
			// Search tests with impedance info and fault phases, loaded from a plan whose
			// GeneratedBy is older than the version string shown, get their phase compensation
			// angle formula set to the DefaultPhaseCompAngle symbol; this step needs the parent
			// plan, so it is skipped when oParent is null.
			ResponseTestSearchBase oSearch = ResponseTest as ResponseTestSearchBase;
			if ((oSearch != null) && oSearch.HasImpedanceInfo && (oSearch.FaultPhases != EFaultPhases.None) && (oParent != null))
			{
				ProtectionSuiteTestPlan oPlan = (ProtectionSuiteTestPlan)oParent;
				if (VersionOlderThan (oPlan.GeneratedBy, "2.2.0.0053"))
				{
					oSearch.ImpedanceInfo.PhaseCompAngle.Formula = "DefaultPhaseCompAngle";
				}
			}
			// In a frequency test, an action frequency formula is cleared for each source that
			// does not use its action frequency, so unused formulas do not remain.
			if (ResponseTest.ActionType == EActionType.Freq)
			{
				for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
				{
					SourceInfo oInfo = SourceInfo [ixSource];
					if (oInfo.ActionInfo.Frequency.HasFormula && !oInfo.ActionFrequencyUsed)
					{
						oInfo.ActionInfo.Frequency.Formula = null;
					}
				}
			}
			// For angle ramps with SuppressMTA, each run holding exactly three point results loses
			// its last one; runs with any other count are left alone.
			if ((ResponseTest is ResponseTestRampAngle) && ((ResponseTestRampAngle)ResponseTest).SuppressMTA)
			{
				foreach (TestRun oRun in TestRuns)
				{
					if (oRun.TestPointResults.Count == 3)
					{
						oRun.TestPointResults.RemoveAt (oRun.TestPointResults.Count - 1);
					}
				}
			}
			// Tap multiples are switched off for multiple-point tests whose action is frequency or
			// phase.
			if (ResponseTest is ResponseTestMultiple)
			{
				ResponseTestMultiple oMultiple = (ResponseTestMultiple)ResponseTest;
				if ((oMultiple.ActionType == EActionType.Freq) || (oMultiple.ActionType == EActionType.Phase))
				{
					oMultiple.TapMultiple = false;
				}
			}
			// Impedance tests never use log axes. If either axis had log enabled, the aspect ratio
			// is fixed before both axes are switched to linear.
			if (ResponseTest.IsImpedanceTest)
			{
				if (LocalPlotSettings.XAxisInfo.EnableLogAxis || LocalPlotSettings.YAxisInfo.EnableLogAxis)
				{
					LocalPlotSettings.FixAspectRatio = true;
				}
				LocalPlotSettings.XAxisInfo.EnableLogAxis = false;
				LocalPlotSettings.YAxisInfo.EnableLogAxis = false;
				LocalPlotSettings.XAxisInfo.IsLogScale = false;
				LocalPlotSettings.YAxisInfo.IsLogScale = false;
			}
			// Moves the output states read from the file into the AllFaults fault info; the
			// temporary list is then released, as it is needed only while loading.
			EnsureTestPointFaultInfo (EFaultType.AllFaults).OutputInfo.AddRange (m_cTempOutputInfos);
			m_cTempOutputInfos = null;
		}

		#endregion

		#region Test Point Results

		/// <summary>
		/// Compares the frequencies used in the prefault, offset and action states for one source.
		/// Inactive states are skipped, so with only one active state the result is true.
		/// </summary>
		internal bool AllStatesSameFrequency (int ixSource)
		{
			double dFreq = -1.0;
			if (DifferentFrequency (EResponseTestState.Prefault, ref dFreq, SourceInfo [ixSource].PrefaultInfo.Frequency.CurrentValue))
			{
				return false;
			}
			if (DifferentFrequency (EResponseTestState.Offset, ref dFreq, SourceInfo [ixSource].ActionInfo.Frequency.CurrentValue))
			{
				return false;
			}
			if (DifferentFrequency (EResponseTestState.Action, ref dFreq, SourceInfo [ixSource].ResetInfo.Frequency.CurrentValue))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// dFreq carries the reference frequency between calls; a negative value means no active
		/// state has been seen yet. Example: the first active state has 50 Hz, so dFreq becomes 50
		/// and false is returned; a later active state with 60 Hz returns true.
		/// </summary>
		bool DifferentFrequency (EResponseTestState eState, ref double dFreq, double dStateFreq)
		{
			if (!ResponseTest.IsStateActive (eState))
			{
				return false;
			}
			//We have not yet found the first active state frequency.
			if (dFreq < 0.0)
			{
				dFreq = dStateFreq;
				return false;
			}
			return dStateFreq != dFreq;
		}

		/// <summary>
		/// Null for tests without multiple test points; CanOverlayResults and GetResultPlot check
		/// for that.
		/// </summary>
		public override IEnumerable<TestPoint> TestPointsList
		{
			get
			{
				return ResponseTest.MultipleTestPoints;
			}
		}

		public override double TestPointValue (TestPoint oPoint)
		{
			return ResponseTest.GetTestPointValue (oPoint);
		}

		#endregion

		#region Tolerance

		/// <summary>
		/// Does nothing until a response test exists. When it does, m_oAbsMinTolerance must already
		/// be set, since its current value is read here.
		/// </summary>
		internal void UpdateTolerance ()
		{
			if (m_oResponseTest != null)
			{
				// Converters are set again here so that the test uses the current converters after
				// its tolerance setup.
				m_oResponseTest.SetToleranceType (m_eToleranceType, m_oAbsMinTolerance.CurrentValue);
				m_oResponseTest.Converters = Converters;
			}
		}

		/// <summary>
		/// The element name tells the serializer which holder type to create, so a time-based
		/// absolute minimum is saved and reloaded as a FormulaHolderTime.
		/// </summary>
		[XmlElement("absolute-minimum-tolerance", typeof(FormulaHolder<double>))]
		[XmlElement("time-absolute-minimum-tolerance", typeof(FormulaHolderTime))]
		public FormulaHolder<double> AbsMinTolerance 
		{
			get { return m_oAbsMinTolerance; }
			// Goes through UpdateProperty so the new holder joins the formula context of this
			// test.
			set { FormulaContextSupport.UpdateProperty (ref m_oAbsMinTolerance, value, m_oFormulaContext); }
		}

		#endregion

		#region Names And Descriptions

		[XmlIgnore]
		public string Description
		{
			// Starts with the localized macro text when a predefined macro applies and the test
			// was not created as a plain response test; otherwise it starts with the response
			// test's own description.
			get
			{
				EProtestGRT eProtestGRT = ProtestMacro;
				StringBuilder oBuilder = new StringBuilder ();
				if ((eProtestGRT != EProtestGRT.NONE) && (eProtestGRT != EProtestGRT.CUSTOM)
					&& !CreatedAsResponseTest)
				{
					oBuilder.Append(F6Shared.Localizer.EnumString(typeof(EProtestGRT), eProtestGRT, "TXT"));
				}
				else
				{
					oBuilder.Append (m_oResponseTest.Description);
				}
				// Channel IDs of sources with an amplitude action are appended in parentheses, for
				// example " (VA, VB)". Only when no source changes amplitude are sources with a
				// phase action listed instead. When neither kind exists, fFirst stays true and
				// nothing is appended.
				StringBuilder oActions = new StringBuilder (" (");
				bool fFirst = true;
				for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
				{
					if (SourceInfo[ixSource].AmplitudeAction != EAmplitudeAction.NoChange)
					{
						if (fFirst)
						{
							fFirst = false;
						}
						else
						{
							oActions.Append (", ");
						}
						oActions.Append (Sources [ixSource].ChannelID);
					}
				}
				if (fFirst)
				{
					for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
					{
						if (SourceInfo[ixSource].PhaseAction != EPhaseAction.NoChange)
						{
							if (fFirst)
							{
								fFirst = false;
							}
							else
							{
								oActions.Append (", ");
							}
							oActions.Append (Sources [ixSource].ChannelID);
						}
					}
				}
				oActions.Append (")");
				if (!fFirst)
				{
					oBuilder.Append (oActions);
				}
				return oBuilder.ToString ();
			}
		}

		[XmlIgnore]
		public override string DefaultName
		{
			// Tests created as plain response tests, and tests whose macro is NONE or CUSTOM, use
			// the base name; every other test is named after its localized macro.
			get 
			{
				if (CreatedAsResponseTest)
				{
					return base.DefaultName;
				}
				else
				{
					EProtestGRT eProtestGRT = ProtestMacro;
					if ((eProtestGRT != EProtestGRT.CUSTOM) && (eProtestGRT != EProtestGRT.NONE))
					{
						return F6Shared.Localizer.EnumString (typeof(EProtestGRT), eProtestGRT);
					}
					else
					{
						return base.DefaultName;
					}
				}
			}
		}
		#endregion

		#region Common Test Functions

		/// <summary>
		/// The tolerance type and absolute minimum are copied into the test run before the base
		/// class starts running, so result processing during the run uses them.
		/// </summary>
		protected override bool RunTest ()
		{
			SetTestRunTolerance (ToleranceType, AbsMinTolerance.CurrentValue);
			return base.RunTest ();
		}

		/// <summary>
		/// The point counts and validity checks in this region all come straight from the response
		/// test.
		/// </summary>
		public override int ProtocolPointsCount 
		{
			get { return m_oResponseTest.NumProtocolPoints; }
		}

		protected override int ResultsCount 
		{
			get { return m_oResponseTest.NumResultPoints; }
		}

		protected override bool IsProtocolPointValid (int ixPoint)
		{
			return m_oResponseTest.IsProtocolPointValid (ixPoint);
		}

		protected override bool NoMorePointsNeeded (int ixPoint)
		{
			return m_oResponseTest.NoMorePointsNeeded (ixPoint);
		}
			
		#endregion

		#region Setup Functions

		[XmlIgnore]
		public ETestMode TestMode
		{
			get {
				// With no test the mode is None, which TestMode's setter also uses to clear the
				// test.
				return (m_oResponseTest == null) ? ETestMode.None : m_oResponseTest.TestMode;
			}
			set 
			{
				// Setting the current mode again returns early, so the existing test and its
				// settings are kept.
				if (value == TestMode)
				{
					return;
				}

				// Each mode starts from a fresh default test; Ramp starts as a stepped ramp, and
				// RampMode can then replace it. None leaves oNew null, so UpdateTest clears the
				// test.
				ResponseTestBase oNew = null;
				switch (value)
				{
				case ETestMode.Single:
					oNew = new ResponseTestSingle ();
					break;
				case ETestMode.Multiple:
					oNew = new ResponseTestMultiple ();
					break;
				case ETestMode.Ramp:
					oNew = new ResponseTestRampStepped ();
					break;
				case ETestMode.BinarySearch:
					oNew = new ResponseTestBinarySearch ();
					break;
				case ETestMode.None:
					break;
				default:
					throw new ArgumentException ("Unexpected Test Mode");
				}
				UpdateTest (oNew);
			}
		}

		[XmlIgnore]
		public ERampMode RampMode
		{
			get 
			{
				ResponseTestRampBase oRamp = m_oResponseTest as ResponseTestRampBase;
				return (oRamp == null) ? ERampMode.None : oRamp.RampMode; 
			}
			set 
			{
				if (value == RampMode)
				{
					return;
				}
				// Changing the ramp mode is allowed only while TestMode is Ramp; setting the
				// current ramp mode again returns early before that check.
				if (TestMode != ETestMode.Ramp)
				{
					throw new ArgumentException ("Cannot set RampMode unless TestMode is Ramp");
				}
				ResponseTestRampBase oNew;
				switch (value) 
				{
					case ERampMode.Stepped:
						oNew = new ResponseTestRampStepped ();
						break;
					case ERampMode.Pulsed:
						oNew = new ResponseTestRampPulsed ();
						break;
					case ERampMode.Smooth:
						// A smooth ramp becomes the timed variant when the timer is on, so
						// EnableTimer and the ramp type stay in step.
						oNew = EnableTimer ? (ResponseTestRampBase)new ResponseTestRampTimedSmooth () : new ResponseTestRampSmooth ();
						break;
					case ERampMode.DoubleStepped:
						oNew = new ResponseTestRampDoubleStepped (); 
						break;
					case ERampMode.DoubleSmooth:
						oNew = new ResponseTestRampDoubleSmooth (); 
						break;
					case ERampMode.IndPickup:
						oNew = new ResponseTestRampIndPickup (); 
						break; 
					case ERampMode.Angle:
						oNew = new ResponseTestRampAngle (); 
						break;
					case ERampMode.Manual:
						oNew = new ResponseTestRampManual (); 
						break;
					case ERampMode.RateOfChange:
						oNew = new ResponseTestRateOfChange ();
						break;
					case ERampMode.VperHz:
						oNew = new ResponseTestRampVperHz ();
						break;
					default:
						throw new ArgumentException ("Unexpected Ramp Mode");
				}
				UpdateTest (oNew);
			}
		}

		[XmlIgnore]
		public bool EnableTimer 
		{ 
			get { return m_oResponseTest.EnableTimer; } 
			set 
			{
				// The flag is set on the current test first; if it changed and the test is a
				// smooth ramp, the test is replaced by the timed or untimed smooth variant, and
				// UpdateTest copies the new flag into the new test.
				bool fChanged = (m_oResponseTest.EnableTimer != value);
				m_oResponseTest.EnableTimer = value;
				if (fChanged && (RampMode == ERampMode.Smooth))
				{
					if (value)
					{
						UpdateTest (new ResponseTestRampTimedSmooth ());
					}
					else
					{
						UpdateTest (new ResponseTestRampSmooth ());
					}
				}
			} 
		}

		/// <summary>
		/// Replaces the response test while keeping the settings the old and new tests share: the
		/// vary source, action type, timer flag and, between search tests, the impedance,
		/// differential and expected-value settings. Action parameters are copied by property name,
		/// so a parameter with the same name in both tests keeps its formula.
		/// </summary>
		public void UpdateTest (ResponseTestBase oNewTest)
		{
			bool fResetAbsMinTolerances = false;
			if ((oNewTest != null) && (m_oResponseTest != null))
			{
				oNewTest.CanVarySource = m_oResponseTest.CanVarySource;
				oNewTest.ActionType = m_oResponseTest.ActionType;
				oNewTest.EnableTimer = m_oResponseTest.EnableTimer;
				if (oNewTest is ResponseTestSearchBase && m_oResponseTest is ResponseTestSearchBase)
				{
					ResponseTestSearchBase oNewSearch = (ResponseTestSearchBase)oNewTest;
					ResponseTestSearchBase oOldSearch = (ResponseTestSearchBase)m_oResponseTest;
					oNewSearch.ImpedanceInfo = oOldSearch.ImpedanceInfo;
					oNewSearch.DifferentialInfo = oOldSearch.DifferentialInfo;
					oNewSearch.HasExpectedValues = oOldSearch.HasExpectedValues;
				}
				for (int ix = 0; ix < oNewTest.ActionParameterPropertyNames.Count; ix++)
				{
					string sPropName = oNewTest.ActionParameterPropertyNames[ix];
					int ixOld = m_oResponseTest.ActionParameterPropertyNames.IndexOf(sPropName);
					if (ixOld >= 0)
					{
						((FormulaHolderBase)oNewTest.ActionParameters[ix]).CopyFrom((FormulaHolderBase)m_oResponseTest.ActionParameters[ixOld]);
					}
				}
				// The absolute minimum must be rebuilt when exactly one of the two tests gives
				// time results. Example: old result type Time, new Current gives fIsOldTime true
				// and the new test not time, so the result is true; two time tests give false.
				bool fIsOldTime = m_oResponseTest.ResultType == ETestPointType.Time;
				fResetAbsMinTolerances = oNewTest.ResultType == ETestPointType.Time ? !fIsOldTime : fIsOldTime; 

				// Plot settings are set up again only when the characteristic type changes, so
				// plot choices survive switches within one type.
				if(oNewTest.CharacteristicType != m_oResponseTest.CharacteristicType)
				{
					m_oLocalPlotSettings.Initialize(oNewTest.CharacteristicType);
				}
			}
			// A null test or one that does not accept the current sense type falls back to Single
			// sense before the test is assigned.
			if ((oNewTest == null) || !oNewTest.AllowsSenseType(m_eSenseType))
			{
				m_eSenseType = ESenseType.Single;
			}
			ResponseTest = oNewTest;
			// Runs after the assignment because SetupAbsMin reads the new test's result type.
			if (fResetAbsMinTolerances)
			{
				SetupAbsMin ();
			}
		}

		/// <summary>
		/// After the action type has changed, fixes each source's action settings to what the new
		/// test can vary. Amplitude and phase start from protocol point 0 of the new test, or 0.0
		/// when it has no points.
		/// </summary>
		public void CorrectActions (EActionType eOldAction)
		{
			ResponseTestBase oNew = ResponseTest;
			double dNewAmp = (oNew.NumProtocolPoints == 0) ? 0.0 : oNew.GetActionAmplitude (0);
			double dNewAng = (oNew.NumProtocolPoints == 0) ? 0.0 : oNew.GetActionPhaseAngle (0, true);
			for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
			{
				Source oSource = Sources [ixSource];
				SourceInfo oInfo = SourceInfo [ixSource];
				bool fFixed = false;

				// A source that the new test marks as varying but cannot vary in amplitude is
				// frozen: its action amplitude becomes the test value, scaled by its own amplitude
				// when that is used. Example: test amplitude 2 and source amplitude 5 give a fixed
				// 10.
				if (!oNew.CanVary (EVaryType.Amplitude, oSource) && oNew.IsAmplitudeVaryingSource (ixSource))
				{
					double dAmp = dNewAmp;
					if (oInfo.ActionAmplitudeUsed)
					{
						dAmp *= oInfo.ActionInfo.Amplitude.CurrentValue;
					}
					oInfo.ActionInfo.Amplitude.SetCurrentValueAndClearFormula (dAmp);
					oInfo.AmplitudeAction = EAmplitudeAction.Fixed;
					fFixed = true;
				}

				// The same for phase, but the source's own phase is added rather than multiplied.
				// Example: test angle 30 and source phase 120 give a fixed 150.
				if (!oNew.CanVary (EVaryType.Phase, oSource) && oNew.IsPhaseVaryingSource (ixSource))
				{
					double dAng = dNewAng;
					if (oInfo.ActionPhaseUsed)
					{
						dAng += oInfo.ActionInfo.Phase.CurrentValue;
					}
					oInfo.ActionInfo.Phase.SetCurrentValueAndClearFormula (dAng);
					oInfo.PhaseAction = EPhaseAction.Fixed;
					fFixed = true;
				}

				// Switching to a frequency action keeps a multiplier only for sources frozen
				// above; leaving a frequency action returns sources to system frequency at the
				// relay's nominal value.
				if ((oNew.ActionType == EActionType.Freq) && (eOldAction != EActionType.Freq))
				{
					oInfo.FrequencyAction = fFixed ? EFrequencyAction.ActionMultiplier : EFrequencyAction.NoChange;
				}
				else if ((oNew.ActionType != EActionType.Freq) && (eOldAction == EActionType.Freq))
				{
					oInfo.FrequencyAction = EFrequencyAction.System;
					oInfo.ActionInfo.Frequency.SetCurrentValueAndClearFormula (RelayNominalFrequency);
				}

				// Final pass: any remaining action the new test cannot vary becomes Fixed for
				// amplitude and phase, and falls back from Action to System, or from
				// ActionMultiplier to SystemMultiplier, for frequency.
				if (!oNew.CanVary (EVaryType.Amplitude, oSource) && (oInfo.AmplitudeAction != EAmplitudeAction.NoChange))
				{
					oInfo.AmplitudeAction = EAmplitudeAction.Fixed;
				}
				if (!oNew.CanVary (EVaryType.Phase, oSource) && (oInfo.PhaseAction != EPhaseAction.NoChange))
				{
					oInfo.PhaseAction = EPhaseAction.Fixed;
				}
				if (!oNew.CanVary (EVaryType.Freq, oSource) && (oInfo.FrequencyAction == EFrequencyAction.Action))
				{
					oInfo.FrequencyAction = EFrequencyAction.System;
				}
				if (!oNew.CanVary (EVaryType.Freq, oSource) && (oInfo.FrequencyAction == EFrequencyAction.ActionMultiplier))
				{
					oInfo.FrequencyAction = EFrequencyAction.SystemMultiplier;
				}
			}
		}

		/// <summary>
		/// Maps the current test to a predefined macro from its mode, ramp mode, action type,
		/// timer, vary source and impedance or differential flags; any combination not listed falls
		/// through to CUSTOM.
		/// </summary>
		[XmlIgnore]
		public EProtestGRT ProtestMacro
		{
			get
			{
				if (m_oResponseTest == null)
				{
					return EProtestGRT.NONE;
				}

				// The asynch test is checked before the mode switch, so it is always reported as
				// ASYNCH whatever its test mode.
				if (m_oResponseTest is ResponseTestAsynch)
				{
					return EProtestGRT.ASYNCH;
				}
				ETestMode eMode = m_oResponseTest.TestMode;

				switch (eMode)
				{
				case ETestMode.Single:
					if (m_oResponseTest.EnableTimer)
					{
						switch (m_oResponseTest.ActionType)
						{
						case EActionType.Current:
							return EProtestGRT.TIMEI;
						case EActionType.Voltage:
							return EProtestGRT.TIMEV;
						case EActionType.Freq:
							return EProtestGRT.TIMEF;
						case EActionType.Phase:
							return EProtestGRT.TIMEPH;
						default:
							break;
						}
					}
					else
					{
						switch (m_oResponseTest.ActionType)
						{
						case EActionType.Current:
							return EProtestGRT.GONGOI;
						case EActionType.Voltage:
							return EProtestGRT.GONGOV;
						case EActionType.Freq:
							return EProtestGRT.GONGOF;
						case EActionType.Phase:
							// For an untimed single-point phase test, only current or voltage vary
							// sources map to a macro; Any gives CUSTOM.
							switch (m_oResponseTest.CanVarySource)
							{
							case ECanVarySource.Current:
								return EProtestGRT.PHSFTI;
							case ECanVarySource.Voltage:
								return EProtestGRT.PHSFTV;
							default:
								break;
							}
							break;
						default:
							break;
						}
					}
					break;
				case ETestMode.Multiple:
					switch (m_oResponseTest.ActionType)
					{
					case EActionType.Current:
						return EProtestGRT.TOCPLT;
					case EActionType.Voltage:
						return EProtestGRT.TOVPLT;
					case EActionType.Freq:
						return EProtestGRT.TFRPLT;
					case EActionType.Phase:
						return EProtestGRT.TPHPLT;
					default:
						break;
					}
					break;
				case ETestMode.BinarySearch:
					if (m_oResponseTest.IsDifferentialTest)
					{
						switch (m_oResponseTest.ActionType)
						{
						case EActionType.Current:
							return EProtestGRT.PLOTII;
						case EActionType.Voltage:
							return EProtestGRT.PLOTVV;
						default:
							break;
						}
					}
					else
					{
						switch (m_oResponseTest.ActionType)
						{
						case EActionType.Current:
							// SearchMacro picks between the four values from the impedance and
							// expected-value flags and the alternate-name flag, and it casts the
							// test to ResponseTestSearchBase.
							return SearchMacro (EProtestGRT.BSRHOI, EProtestGRT.RCHBOI, EProtestGRT.ZPLBOI, EProtestGRT.ZPXBOI);
						case EActionType.Voltage:
							return SearchMacro (EProtestGRT.BSRHOV, EProtestGRT.RCHBOV, EProtestGRT.ZPLBOV, EProtestGRT.ZPXBOV);
						default:
							break;
						}
					}
					break;
				case ETestMode.Ramp:
					if (!m_oResponseTest.IsDifferentialTest)
					{
						// The cast to ResponseTestRampBase relies on every Ramp-mode test being a
						// ramp test.
						switch (((ResponseTestRampBase)m_oResponseTest).RampMode)
						{
						case ERampMode.Stepped:
							switch (m_oResponseTest.ActionType)
							{
							case EActionType.Current:
								// For stepped and pulsed ramps the same value is passed for both
								// impedance choices, so the expected-value flag makes no
								// difference for these macros.
								return SearchMacro (EProtestGRT.LRAMPI, EProtestGRT.RCHLRI, EProtestGRT.ZPLLRI, EProtestGRT.ZPLLRI);
							case EActionType.Voltage:
								return SearchMacro (EProtestGRT.LRAMPV, EProtestGRT.RCHLRV, EProtestGRT.ZPLLRV, EProtestGRT.ZPLLRV);
							case EActionType.Freq:
								return EProtestGRT.LRMPFS;
							case EActionType.Phase:
								switch (m_oResponseTest.CanVarySource)
								{
								case ECanVarySource.Current:
									return EProtestGRT.PHROTI;
								case ECanVarySource.Voltage:
									return EProtestGRT.PHROTV;
								default:
									break;
								}
								break;
							default:
								break;
							}
							break;
						case ERampMode.Pulsed:
							switch (m_oResponseTest.ActionType)
							{
							case EActionType.Current:
								return SearchMacro (EProtestGRT.PRAMPI, EProtestGRT.RCHPRI, EProtestGRT.ZPLPRI, EProtestGRT.ZPLPRI);
							case EActionType.Voltage:
								return SearchMacro (EProtestGRT.PRAMPV, EProtestGRT.RCHPRV, EProtestGRT.ZPLPRV, EProtestGRT.ZPLPRV);
							default:
								break;
							}
							break;
						case ERampMode.Smooth:
							if (m_oResponseTest.ActionType == EActionType.Freq)
							{
								// A smooth frequency ramp maps to one macro with the timer on and
								// to another with it off; other action types give CUSTOM.
								return m_oResponseTest.EnableTimer ? EProtestGRT.FRRMPT : EProtestGRT.LRAMPF;
							}
							break;
						case ERampMode.DoubleStepped:
							if (!m_oResponseTest.IsImpedanceTest && !m_oResponseTest.IsDifferentialTest)
							{
								switch (m_oResponseTest.ActionType)
								{
								case EActionType.Current:
									return EProtestGRT.DRAMPI;
								case EActionType.Voltage:
									return EProtestGRT.DRAMPV;
								default:
									break;
								}
							}
							break;
						case ERampMode.DoubleSmooth:
							if (m_oResponseTest.ActionType == EActionType.Freq)
							{
								return EProtestGRT.FRDRMP;
							}
							break;
						case ERampMode.IndPickup:
							if (!m_oResponseTest.IsImpedanceTest && !m_oResponseTest.IsDifferentialTest)
							{
								switch (m_oResponseTest.ActionType)
								{
								case EActionType.Current:
									return EProtestGRT.INDPUI;
								case EActionType.Voltage:
									return EProtestGRT.INDPUV;
								default:
									break;
								}
							}
							break;
						case ERampMode.Angle:
							if (m_oResponseTest.ActionType == EActionType.Phase)
							{
								switch (m_oResponseTest.CanVarySource)
								{
								case ECanVarySource.Current:
									return EProtestGRT.MAXTAI;
								case ECanVarySource.Voltage:
									return EProtestGRT.MAXTAV;
								// For angle ramps an Any vary source has its own macro, unlike the
								// single-point phase test above.
								case ECanVarySource.Any:
									return EProtestGRT.CLOSEA;
								default:
									break;
								}
							}
							break;
						case ERampMode.Manual:
							if (!m_oResponseTest.IsImpedanceTest && !m_oResponseTest.IsDifferentialTest)
							{
								switch (m_oResponseTest.ActionType)
								{
								case EActionType.Current:
									return EProtestGRT.CREEPI;
								case EActionType.Voltage:
									return EProtestGRT.CREEPV;
								case EActionType.Freq:
									return EProtestGRT.CREEPF;
								default:
									break;
								}
							}
							break;
						default:
							break;
						}
					}
					break;
				default:
					break;
				}
				return EProtestGRT.CUSTOM;
			}
			set
			{
				// prevent duplicate predefined test and duplicate non-predefined test
				if (value == ProtestMacro || value == EProtestGRT.CUSTOM)
				{
					return;
				}

				// The alternate-name flag is stored before the test is built, so the getter's
				// SearchMacro later returns the alternate macro for these six values instead of
				// their normal twins, which build identical tests.
				bool useAlternate = false;
				switch (value)
				{
					case EProtestGRT.RCHBOI:
					case EProtestGRT.RCHBOV:
					case EProtestGRT.RCHLRI:
					case EProtestGRT.RCHLRV:
					case EProtestGRT.RCHPRI:
					case EProtestGRT.RCHPRV:
						useAlternate = true;
						break;
						
				}
				m_bUseAlternateProTesTName = useAlternate;

				switch (value)
				{
				case EProtestGRT.NONE:
					// NONE clears the response test completely.
					ResponseTest = null;
					break;
				case EProtestGRT.BSRHOI:
				case EProtestGRT.RCHBOI:
					SetupBinarySearch (EActionType.Current, false, false, false);
					break;
				case EProtestGRT.BSRHOV:
				case EProtestGRT.RCHBOV:
					SetupBinarySearch (EActionType.Voltage, false, false, false);
					break;
				case EProtestGRT.CLOSEA:
					SetupPhaseRamp (ERampMode.Angle, ECanVarySource.Any);
					break;
				case EProtestGRT.CREEPF:
					SetupRamp (EActionType.Freq, ERampMode.Manual, true, false);
					break;
				case EProtestGRT.CREEPI:
					SetupRamp (EActionType.Current, ERampMode.Manual, true, false);
					break;
				case EProtestGRT.CREEPV:
					SetupRamp (EActionType.Voltage, ERampMode.Manual, true, false);
					break;
				case EProtestGRT.DRAMPI:
					SetupRamp (EActionType.Current, ERampMode.DoubleStepped, true, false);
					break;
				case EProtestGRT.DRAMPV:
					SetupRamp (EActionType.Voltage, ERampMode.DoubleStepped, true, false);
					break;
				case EProtestGRT.FRDRMP:
					SetupRamp (EActionType.Freq, ERampMode.DoubleSmooth, true, false);
					break;
				case EProtestGRT.FRRMPT:
					SetupRamp (EActionType.Freq, ERampMode.Smooth, true, false);
					break;
				case EProtestGRT.GONGOF:
					SetupTest (EActionType.Freq, ETestMode.Single, false);
					break;
				case EProtestGRT.GONGOI:
					SetupTest (EActionType.Current, ETestMode.Single, false);
					break;
				case EProtestGRT.GONGOV:
					SetupTest (EActionType.Voltage, ETestMode.Single, false);
					break;
				case EProtestGRT.INDPUI:
					SetupInd (EActionType.Current);
					break;
				case EProtestGRT.INDPUV:
					SetupInd (EActionType.Voltage);
					break;
				case EProtestGRT.LRAMPF:
					SetupRamp (EActionType.Freq, ERampMode.Smooth, false, false);
					break;
				case EProtestGRT.LRMPFS:
					SetupRamp (EActionType.Freq, ERampMode.Stepped, true, false);
					break;
				case EProtestGRT.LRAMPI:
				case EProtestGRT.RCHLRI:
					SetupRamp (EActionType.Current, ERampMode.Stepped, true, false);
					break;
				case EProtestGRT.LRAMPV:
				case EProtestGRT.RCHLRV:
					SetupRamp (EActionType.Voltage, ERampMode.Stepped, true, false);
					break;
				case EProtestGRT.MAXTAI:
					SetupPhaseRamp (ERampMode.Angle, ECanVarySource.Current);
					break;
				case EProtestGRT.MAXTAV:
					SetupPhaseRamp (ERampMode.Angle, ECanVarySource.Voltage);
					break;
				case EProtestGRT.PHROTI:
					SetupPhaseRamp (ERampMode.Stepped, ECanVarySource.Current);
					break;
				case EProtestGRT.PHROTV:
					SetupPhaseRamp (ERampMode.Stepped, ECanVarySource.Voltage);
					break;
				case EProtestGRT.PHSFTI:
					SetupPhaseTest (ETestMode.Single, ECanVarySource.Current);
					break;
				case EProtestGRT.PHSFTV:
					SetupPhaseTest (ETestMode.Single, ECanVarySource.Voltage);
					break;
				case EProtestGRT.PLOTII:
					SetupBinarySearch (EActionType.Current, false, true, false);
					break;
				case EProtestGRT.PLOTVV:
					SetupBinarySearch (EActionType.Voltage, false, true, false);
					break;
				case EProtestGRT.PRAMPI:
				case EProtestGRT.RCHPRI:
					SetupRamp (EActionType.Current, ERampMode.Pulsed, true, false);
					break;
				case EProtestGRT.PRAMPV:
				case EProtestGRT.RCHPRV:
					SetupRamp (EActionType.Voltage, ERampMode.Pulsed, true, false);
					break;
				case EProtestGRT.TIMEF:
					SetupTest (EActionType.Freq, ETestMode.Single, true);
					break;
				case EProtestGRT.TIMEI:
					SetupTest (EActionType.Current, ETestMode.Single, true);
					break;
				case EProtestGRT.TIMEPH:
					SetupTest (EActionType.Phase, ETestMode.Single, true);
					break;
				case EProtestGRT.TIMEV:
					SetupTest (EActionType.Voltage, ETestMode.Single, true);
					break;
				case EProtestGRT.TOCPLT:
					SetupTest (EActionType.Current, ETestMode.Multiple, true);
					break;
				case EProtestGRT.TOVPLT:
					SetupTest (EActionType.Voltage, ETestMode.Multiple, true);
					break;
				case EProtestGRT.TPHPLT:
					SetupTest (EActionType.Phase, ETestMode.Multiple, true);
					break;
				case EProtestGRT.TFRPLT:
					SetupTest (EActionType.Freq, ETestMode.Multiple, true);
					break;
				case EProtestGRT.ZPLBOI:
					SetupBinarySearch (EActionType.Current, true, false, false);
					break;
				case EProtestGRT.ZPLBOV:
					SetupBinarySearch (EActionType.Voltage, true, false, false);
					break;
				case EProtestGRT.ZPLLRI:
					SetupRamp (EActionType.Current, ERampMode.Stepped, true, true);
					break;
				case EProtestGRT.ZPLLRV:
					SetupRamp (EActionType.Voltage, ERampMode.Stepped, true, true);
					break;
				case EProtestGRT.ZPLPRI:
					SetupRamp (EActionType.Current, ERampMode.Pulsed, true, true);
					break;
				case EProtestGRT.ZPLPRV:
					SetupRamp (EActionType.Voltage, ERampMode.Pulsed, true, true);
					break;
				case EProtestGRT.ZPXBOI:
					SetupBinarySearch (EActionType.Current, true, false, true);
					break;
				case EProtestGRT.ZPXBOV:
					SetupBinarySearch (EActionType.Voltage, true, false, true);
					break;
				// Async uses SetupNewTest with an absolute tolerance instead of SetupTest.
				case EProtestGRT.ASYNCH:
				SetupAsync ();
					break;
				case EProtestGRT.CUSTOM:
					break;
				default:
					break;

				}
			}
		}

		/// <summary>
		/// Rate-of-change tests are set up as untimed ramps without impedance info.
		/// </summary>
		public void SetupROC (EActionType eAction)
		{
			SetupRamp (eAction, ERampMode.RateOfChange, false, false);
		}

		/// <summary>
		/// Order matters: SetupTest creates a default ramp, RampMode then swaps it for the V/Hz
		/// ramp, and only that object can take the voltage vary source, relay defaults and auto
		/// configuration.
		/// </summary>
		public void SetupVpHzRamp (Relay oRelay)
		{
			SetupTest (EActionType.VoltageFreq, ETestMode.Ramp, false);
			RampMode = ERampMode.VperHz;
			m_oResponseTest.CanVarySource = ECanVarySource.Voltage;
			((ResponseTestRampVperHz)m_oResponseTest).SetDefaultValue (oRelay);
			((ResponseTestRampVperHz)m_oResponseTest).AutoConfiguration();
		}

		/// <summary>
		/// Impedance tests choose by expected values; all other search tests choose by the
		/// alternate-name flag.
		/// </summary>
		EProtestGRT SearchMacro (EProtestGRT eNormal, EProtestGRT eAlternate, EProtestGRT eImp, EProtestGRT eImpExp)
		{
			ResponseTestSearchBase oTest = (ResponseTestSearchBase)m_oResponseTest;
			if (oTest.IsImpedanceTest)
			{
				return oTest.HasExpectedValues ? eImpExp : eImp;
			}
			else
			{
				return m_bUseAlternateProTesTName ? eAlternate : eNormal;
			}
		}

		/// <summary>
		/// Setting TestMode first creates the test object that the later lines change. Only current
		/// and voltage actions keep the vary source they had; other actions may vary any source.
		/// EnableTimer can replace a smooth ramp, so plot setup and the absolute minimum come last
		/// and see the final test.
		/// </summary>
		void SetupTest (EActionType eType, ETestMode eMode, bool fTimed)
		{
			TestMode = eMode;
			if ((eType != EActionType.Current) && (eType != EActionType.Voltage))
			{
				m_oResponseTest.CanVarySource = ECanVarySource.Any;
			}
			m_oResponseTest.ActionType = eType;
			EnableTimer = fTimed;

			m_oLocalPlotSettings.Initialize(m_oResponseTest.CharacteristicType);
			SetupAbsMin ();
		}

		/// <summary>
		/// Builds a fresh, empty holder for the absolute minimum: a time holder in seconds for time
		/// results, a unitless one otherwise. It reads ResponseTest, so a test must be set.
		/// </summary>
		void SetupAbsMin ()
		{
			FormulaHolder<double> oHolder;
			if (ResponseTest.ResultType == ETestPointType.Time)
			{
				oHolder = new FormulaHolderTime (SR.AbsMin, EDisplayUnitsTime.Seconds);
			}
			else
			{
				oHolder = new FormulaHolder<double> (SR.AbsMin, string.Empty);
			}
			AbsMinTolerance = oHolder;
		}

		/// <summary>
		/// The absolute minimum is rebuilt before the tolerance type is set, because the
		/// ToleranceType setter passes its current value to the test.
		/// </summary>
		public void SetupNewTest (ResponseTestBase oTest, ETolerance eToleranceType)
		{
			UpdateTest (oTest);
			SetupAbsMin ();
			ToleranceType = eToleranceType;
		}
		void SetupAsync ()
		{
			SetupNewTest (new ResponseTestAsynch(), ETolerance.Absolute);
		}

		void SetupPhaseTest (ETestMode eMode, ECanVarySource eCanVary)
		{
			SetupTest (EActionType.Phase, eMode, false);
			m_oResponseTest.CanVarySource = eCanVary;
		}

		/// <summary>
		/// The test is first built as a default ramp and then switched to the wanted ramp mode; the
		/// final cast requires that ramp type to be a search test.
		/// </summary>
		void SetupRamp (EActionType eType, ERampMode eRampMode, bool fTimed, bool fImpedance)
		{
			SetupTest (eType, ETestMode.Ramp, fTimed);
			RampMode = eRampMode;
			((ResponseTestSearchBase)m_oResponseTest).HasImpedanceInfo = fImpedance;
		}

		/// <summary>
		/// Both expected results of the inductive pickup ramp are set to Operation.
		/// </summary>
		void SetupInd (EActionType eType)
		{
			SetupRamp (eType, ERampMode.IndPickup, true, false);
			ResponseTestRampIndPickup oTest = (ResponseTestRampIndPickup)m_oResponseTest;
			oTest.ExpectedValuePickup.Operation = EResultExpected.Operation;
			oTest.ExpectedValueDropout.Operation = EResultExpected.Operation;
		}

		/// <summary>
		/// Angle ramps with an Any vary source expect operation on their single expected value;
		/// otherwise the lead and lag expectations are both set to Operation. Other ramp types are
		/// left as created.
		/// </summary>
		void SetupPhaseRamp (ERampMode eRampMode, ECanVarySource eCanVary)
		{
			SetupRamp (EActionType.Phase, eRampMode, true, false);
			m_oResponseTest.CanVarySource = eCanVary;
			ResponseTestRampAngle oTest = m_oResponseTest as ResponseTestRampAngle;
			if (oTest != null)
			{
				if (eCanVary == ECanVarySource.Any)
				{
					oTest.ExpectedValue.Operation = EResultExpected.Operation;
				}
				else
				{
					oTest.ExpectedValueLead.Operation = EResultExpected.Operation;
					oTest.ExpectedValueLag.Operation = EResultExpected.Operation;
				}
			}
		}

		/// <summary>
		/// Builds an untimed binary search and then sets its impedance, differential and
		/// expected-value flags from the arguments.
		/// </summary>
		void SetupBinarySearch (EActionType eType, bool fIsImpedance, bool fIsDifferential, bool fHasExpectedValues)
		{
			SetupTest (eType, ETestMode.BinarySearch, false);
			ResponseTestSearchBase oTest = (ResponseTestSearchBase)m_oResponseTest;
			oTest.HasImpedanceInfo = fIsImpedance;
			oTest.HasDifferentialInfo = fIsDifferential;
			oTest.HasExpectedValues = fHasExpectedValues;
		}
		#endregion

		#region Sources

		/// <summary>
		/// Each new source gets a SourceInfo at the same index, set up with the relay's nominal
		/// frequency, so SourceInfo stays index-aligned with Sources.
		/// </summary>
		protected override void InsertNewSourceAt (Source oSource, int ixSource, string sChannelID)
		{
			base.InsertNewSourceAt (oSource, ixSource, sChannelID);
			SourceInfo oInfo = new SourceInfo(RelayNominalFrequency, oSource);
			m_cSourceInfo.Insert (ixSource, oInfo);
		}
		public override void RemoveSource (int ixSource)
		{
			// The SourceInfo is removed before the base removes the source, at the same index.
			m_cSourceInfo.RemoveAt (ixSource);
			base.RemoveSource (ixSource);
		}
		public override void ClearSources ()
		{
			m_cSourceInfo.Clear ();
			base.ClearSources ();
		}

		public override void MoveSourceUpDn (bool bMoveUp, int ixSource)
		{
			// Mirrors the base move in SourceInfo: moving up sends index 3 to 2, moving down sends
			// it to 4.
			base.MoveSourceUpDn (bMoveUp, ixSource);
			int ixDest = ixSource + (bMoveUp ? -1 : 1);
			SourceInfo oInfo = (SourceInfo)m_cSourceInfo [ixSource];
			m_cSourceInfo.RemoveAt (ixSource);
			m_cSourceInfo.Insert (ixDest, oInfo);
		}

		public override void SwapSources (int ix1, int ix2, string sOldName)
		{
			// Swaps the two SourceInfo entries to match the swapped sources.
			base.SwapSources (ix1, ix2, sOldName);
			SourceInfo oT = SourceInfo [ix1];
			SourceInfo[ix1] = SourceInfo[ix2];
			SourceInfo[ix2] = oT;
		}

		protected override bool HasFaultModel
		{
			get 
			{
				// A fault model exists exactly when the response test has fault phases.
				return m_oResponseTest.FaultPhases != EFaultPhases.None;
			}
		}

		/// <summary>
		/// Looks up the positions of the three grouped sources and moves their SourceInfo entries
		/// around one step: the entry at the first position goes to the second, the second to the
		/// third and the third to the first.
		/// </summary>
		protected override void RotatePhases(RotationGroup oRotationGroup)
		{
			int[] aixSources = new int[3];
			for (int ix = 0; ix < 3; ix++)
			{
				aixSources[ix] = m_cSources.IndexOf(oRotationGroup[ix]);
			}
			SourceInfo oLast = m_cSourceInfo[aixSources[2]];
			m_cSourceInfo[aixSources[2]] = m_cSourceInfo[aixSources[1]];
			m_cSourceInfo[aixSources[1]] = m_cSourceInfo[aixSources[0]];
			m_cSourceInfo[aixSources[0]] = oLast;
		}

		#endregion

		#region Formulas

		protected override void SetContext(FormulaContext oContext)
		{
			base.SetContext (oContext);
			// Every formula-owning part of this test is given the same context, so formulas in any
			// of them can refer to symbols from the others.
			FormulaContextSupport.SetContexts (oContext, new IFormulaOwner[] 
				{
					m_oResponseTest,
					m_cSourceInfo,
					m_oPrefaultDuration,
					m_oExtendDuration,
					m_oResetDuration,
					m_oSenseDelay,
					m_oSenseDuration,
					m_oAbsMinTolerance,
					m_cMinMaxHolders
				}
			);
		}

		/// <summary>
		/// Each SourceInfo is bound again to the source at its index and the test gets the current
		/// converters; calculations run only when the relay's formula context is connected.
		/// </summary>
		public override void OnRelayHookup (Relay oRelay)
		{
			base.OnRelayHookup (oRelay);
			for (int ix = 0; ix < m_cSourceInfo.Count; ix++)
			{
				m_cSourceInfo [ix].SetSource (Sources [ix]);
			}
			ResponseTest.Converters = Converters;
			if (oRelay.FormulaContext.IsConnected)
			{
				PerformAllCalculations ();
			}
		}

		/// <summary>
		/// Expected values are set on the test before the min/max holders update their
		/// dependencies. The expected holders take a time symbol or an expected-value symbol
		/// depending on the result type, and the fault calculation runs last, after the test's own
		/// calculations.
		/// </summary>
		protected override void BasicPerformAllCalculations ()
		{
			base.BasicPerformAllCalculations ();
			ResponseTest.SetAllExpected ();
			bool fIsTime = (m_oResponseTest.ResultType == ETestPointType.Time);
			m_oMaxExpectedHolder.Symbol = fIsTime ? "MaxTimeValue" : "MaxExpectedValue";
			m_oMinExpectedHolder.Symbol = fIsTime ? "MinTimeValue" : "MinExpectedValue";
			m_oMaxExpectedHolder.UpdateDependencies ();
			m_oMinExpectedHolder.UpdateDependencies ();
			m_oMaxTestPointHolder.UpdateDependencies ();
			m_oMinTestPointHolder.UpdateDependencies ();
			ResponseTest.PerformAllCalculations ();
			FaultCalculation = PerformFaultCalculation ();
		}

		/// <summary>
		/// Read-only formula value that gives the minimum or maximum of the test's expected results
		/// or test-point values, taken from the test each time it is read.
		/// </summary>
		class MinMaxHolder : PseudoFormulaHolder<double, GenericResponseTest>
		{
			public MinMaxHolder (string sSymbol, GenericResponseTest oDataSource, bool bIsExpected, bool bIsMin)
				: base (sSymbol, oDataSource)
			{
				m_bIsExpected = bIsExpected;
				m_bIsMin = bIsMin;
			}

			public override double CurrentValue
			{
				get 
				{ 
					// Min mode starts at double.MaxValue and max mode at 0.0. A test without
					// multiple points is treated as one point. Values equal to double.MinValue are
					// skipped.
					ResponseTestBase oTest = DataSource.ResponseTest;
					double dVal = m_bIsMin ? double.MaxValue : 0.0;
					if (oTest != null)
					{
						int cTestPoints = (oTest.MultipleTestPoints == null) ? 1 : oTest.MultipleTestPoints.Count;
						for (int ix = 0; ix < cTestPoints; ix++)
						{
							double dFixed;
							if (m_bIsExpected)
							{
								dFixed = oTest.GetExpectedResultForPoint (ix).Value.CurrentValue;
							
								// When the test is in impedance mode the expected value is in terms of OHMS,
								// therefore we need to convert it back to an amplitude.
								if (oTest.IsImpedanceTest)
								{
									// Impedance expected values are in ohms, so they are turned
									// back into amplitudes before being compared.
									dFixed = ((ResponseTestSearchBase)oTest).ImpedanceInfo.CalculateAmplitude (dFixed);
								}
							}
							else
							{
								// Test-point values exist only with multiple points; otherwise the
								// single point counts as 0.
								dFixed = (oTest.MultipleTestPoints == null) ? 0 : oTest.GetTestPointValue (oTest.MultipleTestPoints [ix]);
							}
							if (dFixed != double.MinValue)
							{
								dVal = m_bIsMin ? Math.Min (dFixed, dVal) : Math.Max (dFixed, dVal);
							}
						}
					}
					// A result still at an extreme means no usable value was found and becomes 0.
					// Example: min over points 3 and 5 gives 3; with no usable points it gives 0.
					// As max mode starts at 0, all-negative values also give 0.
					if ((dVal == double.MaxValue) || (dVal == double.MinValue))
					{
						dVal = 0.0;
					}
					return dVal;
				}
			}

			bool m_bIsExpected;
			bool m_bIsMin;
		}

		/// <summary>
		/// Groups the four holders so they can be registered with the formula context in one entry.
		/// </summary>
		readonly FormulaOwnerCollection<FormulaHolderBase> m_cMinMaxHolders = new FormulaOwnerCollection<FormulaHolderBase> ();

		MinMaxHolder m_oMaxExpectedHolder;
		MinMaxHolder m_oMinExpectedHolder;
		MinMaxHolder m_oMaxTestPointHolder;
		MinMaxHolder m_oMinTestPointHolder;

		#endregion

		#region Result and Pickup/Dropout Plots

		FormulaHolderTime m_oPrefaultDuration = new FormulaHolderTime (SR.EResponseTestState_Prefault, EDisplayUnitsTime.Seconds);
		FormulaHolderTime m_oExtendDuration = new FormulaHolderTime (SR.EResponseTestState_Extend, EDisplayUnitsTime.Seconds);
		FormulaHolderTime m_oResetDuration = new FormulaHolderTime (SR.Action_ResetTime, EDisplayUnitsTime.Seconds);
		FormulaHolderTime m_oSenseDelay = new FormulaHolderTime (SR.SenseDelay, EDisplayUnitsTime.Seconds);
		FormulaHolderTime m_oSenseDuration = new FormulaHolderTime (SR.SenseDuration, EDisplayUnitsTime.Seconds);

		LocalPlotSettings m_oLocalPlotSettings = new LocalPlotSettings ();
		#endregion

		#region Language-Neutral Formula Results

		public override string GetStateLabel (int ixState)
		{
			// State labels come from the localized names of EResponseTestState, indexed by the
			// full state value, not by protocol position.
			return F6Shared.Localizer.EnumString (typeof(EResponseTestState), ixState);
		}

		public override ELogicOut GetStateWiredOutputValue (int ixState, int ixOutput, EFaultType eFaultType)
		{
			// Output states are stored per fault type and output, indexed by state value.
			return GetTestPointFaultInfo (eFaultType).OutputInfo [ixOutput].GetOutputState (ixState);
		}

		public override void SetStateWiredOutputValue (int ixState, int ixOutput, ELogicOut eOutVal, EFaultType eFaultType)
		{
			GetTestPointFaultInfo (eFaultType).OutputInfo [ixOutput].SetOutputState (ixState, eOutVal);
		}

		public override double GetMaximumAmplitudeForSource (int ixSource, int ixPoint)
		{
			// The test's maximum is raised or limited further by the base LR adjustment when the
			// test has LR.
			double dMax = m_oResponseTest.GetMaximumAmplitudeForSource (ixSource, ixPoint);
			if (m_oResponseTest.HasLR)
			{
				dMax = AdjustMaxAmplitudeForLR (dMax, Sources [ixSource], ixPoint);
			}
			return dMax;
		}

		protected override void SetDetailedConfiguration (ProtestDetailedConfiguration oConfig, int ixPoint)
		{
			// The test sets up the overall configuration before each source configuration, taken
			// in source order.
			m_oResponseTest.SetupDetailedConfig (oConfig);
			for (int ixSource = 0; ixSource < Sources.Count; ixSource++)
			{
				PtDetailedSrcCfg oSrcCfg = oConfig.SourceConfigurations [ixSource];
				m_oResponseTest.ConfigureSource (oSrcCfg, ixSource);
			}
		}

		/// <summary>
		/// Built again on each read from the current test, in enum order; protocol state indexes
		/// are positions in this list.
		/// </summary>
		List<EResponseTestState> ActiveStates
		{
			get
			{
				List<EResponseTestState> cStates = new List<EResponseTestState> ();
				foreach (EResponseTestState eState in Enum.GetValues (typeof(EResponseTestState)))
				{
					if (m_oResponseTest.IsStateActive (eState))
					{
						cStates.Add (eState);
					}
				}
				return cStates;
			}
		}

		protected override int ProtocolStatesCount 
		{
			get 
			{
				return ActiveStates.Count;
			}
		}

		/// <summary>
		/// Returns the number of the "real" EResponseTestState
		/// </summary>
		/// <param name="ixProtocolState">An index to ActiveStates for a REALLY-existing EResponseTestState</param>
		public EResponseTestState ProtocolStateToState (int ixProtocolState)
		{
			return ActiveStates [ixProtocolState];
		} 

		/// <summary>
		/// Returns -1 for a state the current test does not use.
		/// </summary>
		public int StateToProtocolState (EResponseTestState eState)
		{
			List<EResponseTestState> states = ActiveStates;
			for (int ix = 0; ix < states.Count; ix++)
			{
				if (states [ix] == eState)
				{
					return ix;
				}
			}
			return -1;
		}

		protected override void ConfigureState (ProtestInputReportState oStateMsg, int ixState, int ixPoint, bool bLastPoint, List<Source> cAltSources)
		{
			// The protocol state index is turned into the real state first. The message's source
			// states and sense settings are cleared so the test fills them from scratch.
			EResponseTestState eState = ActiveStates [ixState];
			oStateMsg.SourceStates.Clear (); 
			oStateMsg.SenseSourceName = string.Empty;
			oStateMsg.SenseContact = EPtSenseContact.None;
			m_oResponseTest.ConfigureState (oStateMsg, ixPoint, eState, cAltSources);
			TestPointFaultInfoBase oPFI = GetTestPointFaultInfo (EFaultType.AllFaults);
			// ix2 counts only enabled outputs, so the message's output settings are packed, while
			// the fault info is still indexed by all outputs. Example: if output 1 of 0 to 2 is
			// disabled, output 2 fills setting slot 1.
			int ix2 = 0;
			for (int ix = 0; ix < oPFI.OutputInfo.Count; ix++)
			{
				if (DefaultWiredOutputs [ix].Enabled)
				{
					oStateMsg.OutputSettings [ix2++].OutputSetting =
						oPFI.OutputInfo [ix].GetOutputState ((int)eState) == ELogicOut.Closed;
				}
			}

			// Only the last active state gets the test's last-state setup, told whether this is
			// the last point.
			if (ixState == (ProtocolStatesCount - 1))
			{
				m_oResponseTest.SetupLastState (oStateMsg, eState, bLastPoint);
			}
		}

		protected override bool ProcessResults (int ixPoint, ProtestGetTimers oTimers, ProtestGetMeasurements oMeas, short iFinalState, bool fHasSourceError)
		{
			// Points past the last result slot write into the last one. Example: with 3 result
			// points, point 5 is stored at index 2.
			int ixResult = ixPoint;
			if (ixResult >= ResponseTest.NumResultPoints)
			{
				ixResult = ResponseTest.NumResultPoints - 1;
			}
			TestPointResult oResult = GetCurrentResultForPoint (ixResult);
			// The primary result comes from the test's own processing with the current absolute
			// minimum; timer results are then added to the same result.
			oResult.PrimaryResult = m_oResponseTest.ProcessResults (ixPoint, oResult, oTimers, oMeas, iFinalState, fHasSourceError, AbsMinTolerance.CurrentValue);
			m_oResponseTest.ProcessTimerResults (ixResult, oResult, oTimers);
			if (RampMode == ERampMode.Manual)
			{
				SaveNotesInResult (oResult.PrimaryResult);
			}
			return false; //returning true means that we cut the test short, and prematurely exit, possibly leaving relays in undesirable states.
		}

		/// <summary>
		/// In a manual ramp the runner waits for the user to confirm while the current state is
		/// Action, and runs freely in every other state.
		/// </summary>
		protected override void StateChangeAction ()
		{
			base.StateChangeAction ();
			if (RampMode == ERampMode.Manual) 
			{
				if (ProtocolStateToState (m_iCurrentState) == EResponseTestState.Action)
				{
					m_oRunner.Progress = ETestProgress.WaitConfirmProceed;
				}
				else
				{
					m_oRunner.Progress = ETestProgress.Running;
				}
			}
		}

		/// <summary>
		/// Recomputes the ohm values of saved impedance results from their amplitudes with the
		/// current impedance info; only results that operated are changed. The loop stops at
		/// whichever is smaller, the test's result point count or the results saved in the run.
		/// </summary>
		public void ReprocessImpedanceResults ()
		{
			TestRun oRun = CurrentTestRun;
			if (oRun == null)
			{
				return;
			}
			// The cast requires the test to be a search test.
			ResponseTestSearchBase oTest = (ResponseTestSearchBase)m_oResponseTest;
			int cPoints = oTest.NumResultPoints;
			if (cPoints > CurrentTestRun.TestPointResults.Count)
			{
				cPoints = CurrentTestRun.TestPointResults.Count;
			}
			for (int ixResult = 0; ixResult < cPoints; ixResult++)
			{
				TestPointResult oResult = CurrentTestRun.TestPointResults [ixResult];
				if (oResult != null)
				{
					ResultInfoImpedanceValue oImp = oResult.PrimaryResult as ResultInfoImpedanceValue;
					if (oImp != null && oImp.Operation == EResultOperation.Operation)
					{
						oImp.Actual = oTest.ImpedanceInfo.CalculateOhms (oImp.Amplitude);
					}
				}
			}
		}

		#endregion

		#region Reporting and History
		/// <summary>
		/// Fills the sources with fixed sample values for layouts. Example: source index 4, a
		/// current source, gets prefault amplitude 5, action amplitude 25 and phase (4 mod 3) × 120
		/// + 60 = 180 degrees, all at 60 Hz.
		/// </summary>
		public void SetDummySourceValues ()
		{
			InitializeSources (InstrumentConfiguration.Default6150Configuration);
			InitializeChannelColors ();
			int sourceIndex = 0;
			foreach (SourceInfo sourceInfo in SourceInfo)
			{
				sourceInfo.PrefaultInfo.Amplitude.CurrentValue = (double)(sourceIndex + 1);
				sourceInfo.PrefaultInfo.Phase.CurrentValue = (double)(((sourceIndex % 3) * 120) + ((Sources[sourceIndex].IsAnyCurrentSource) ? 60 : 0));
				sourceInfo.PrefaultInfo.Frequency.CurrentValue = 60.0;
				sourceInfo.ActionInfo.Amplitude.CurrentValue = (double)(5 * (sourceIndex + 1));
				sourceInfo.ActionInfo.Phase.CurrentValue = (double)(((sourceIndex % 3) * 120) + ((Sources[sourceIndex].IsAnyCurrentSource) ? 60 : 0));
				sourceInfo.ActionInfo.Frequency.CurrentValue = 60.0;
				sourceIndex++;
			}
		}
		/// <summary>
		/// A new output gets one state entry per EResponseTestState value, matching the state-value
		/// indexing used by GetOutputState.
		/// </summary>
		public override void ProcessNewWiredOutput (WiredOutput oOutput, EFaultType eFaultType)
		{
			TestPointFaultInfoBase oTPFI = GetTestPointFaultInfo (eFaultType);
			if (oOutput != null)
			{
				OutputInfo ocOutputInfo = new OutputInfo ();
				foreach (EResponseTestState _ in Enum.GetValues(typeof(EResponseTestState)))
				{
					ocOutputInfo.AddOutputState ();
				}
				oTPFI.OutputInfo.Add(ocOutputInfo);
			}
		}

		public override void RemoveWiredOutputAt (EFaultType eFaultType, int ixChan)
		{
			// The fault info is fetched before the base removes the output, then its entry at the
			// same index is removed.
			TestPointFaultInfoBase oTPFI = GetTestPointFaultInfo (eFaultType);
			base.RemoveWiredOutputAt (eFaultType, ixChan);
			oTPFI.OutputInfo.RemoveAt(ixChan);
		}

		public override void MoveWiredOutputAtTo (EFaultType eFaultType, int ixSrc, int ixDest)
		{
			TestPointFaultInfoBase oTPFI = GetTestPointFaultInfo (eFaultType);
			base.MoveWiredOutputAtTo (eFaultType, ixSrc, ixDest);
			// Mirrors the base move: the entry is taken out at ixSrc and put back at ixDest.
			OutputInfo oTempInfo = oTPFI.OutputInfo[ixSrc];
			oTPFI.OutputInfo.RemoveAt (ixSrc);
			oTPFI.OutputInfo.Insert (ixDest, oTempInfo);
		}
		#endregion

		#region GRT Inputs and Details

		/// <summary>
		/// Each sense input that triggers on this input adds one use to the base count, so the
		/// result can go up by two.
		/// </summary>
		public override int UsageCountGeneral (WiredInput oInput)
		{
			int cUse = base.UsageCountGeneral (oInput);
			if (m_oSenseInput1.Trigger == oInput)
			{
				cUse++;
			}
			if (m_oSenseInput2.Trigger == oInput)
			{
				cUse++;
			}
			return cUse;
		}

		public override void RemoveWhereUsed (WiredInput oInput)
		{
			// Sense inputs triggered by the removed input are left with no trigger.
			base.RemoveWhereUsed (oInput);
			if (m_oSenseInput1.Trigger == oInput)
			{
				m_oSenseInput1.Trigger = null;
			}
			if (m_oSenseInput2.Trigger == oInput)
			{
				m_oSenseInput2.Trigger = null;
			}
		}

		/// <summary>
		/// Sense inputs pointing at the old input are moved to the new one, along with whatever the
		/// base class updates.
		/// </summary>
		public override void ReplaceWhereUsed (WiredInput oInput, WiredInput oNew)
		{
			base.ReplaceWhereUsed (oInput, oNew);
			if (m_oSenseInput1.Trigger == oInput)
			{
				m_oSenseInput1.Trigger = oNew;
			}
			if (m_oSenseInput2.Trigger == oInput)
			{
				m_oSenseInput2.Trigger = oNew;
			}
		}

		/// <summary>
		/// Each sense input that uses this input adds its own entry to the usage text.
		/// </summary>
		public override string Usage (WiredInput oInput, bool bMultiLine)
		{
			string sUsage = base.Usage (oInput, bMultiLine);
			if (m_oSenseInput1.Trigger == oInput)
			{
				sUsage = AddUsage (sUsage, SR.SenseInput (1), bMultiLine);
			}
			if (m_oSenseInput2.Trigger == oInput)
			{
				sUsage = AddUsage (sUsage, SR.SenseInput (2), bMultiLine);
			}
			return sUsage;
		}

		public override void SetDefaultRecordingTrigger ()
		{
			RecordingModel.Trigger = new RecordingTriggerGRTState ();
		}

		#endregion

		#region Fault Details

		/// <summary>
		/// Returns null when the test has no fault phases. The source mapping must be set up before
		/// the calculations are applied.
		/// </summary>
		public FaultCalculation PerformFaultCalculation ()
		{
			if (m_oResponseTest.FaultPhases == EFaultPhases.None)
			{
				return null;
			}
			FaultCalculation oCalc = new FaultCalculation (this);
			oCalc.SetupSourceMapping ();
			oCalc.ApplyCalculations ();
			return oCalc;
		}

		/// <summary>
		/// Returns a value that is used to map test conditions to time characteristic data.
		/// If it is an impedance test, it returns the associated impedance zone. Otherwise, it returns the associated 
		/// Inv. time overcurrent element.
		/// </summary>
		public object CurrentCharacteristic
		{
			// The return type is intentionally Object, because the map cares only about identity,
			// not type. It takes an impedance zone in one case, ITimeCharacteristic in everything else.
			get
			{
				// Impedance tests give their zone, and current, voltage, frequency and V/Hz tests
				// give their time characteristic element; other types give null.
				switch (ResponseTest.CharacteristicType)
				{
					case EFunctionType.Impedance:
						//impedance relay characteristics are numbered 1-5.
						return ResponseTest.ImpedanceZone;
					case EFunctionType.Current:
					case EFunctionType.Voltage:
					case EFunctionType.Frequency:
					case EFunctionType.VperHz:
						return ResponseTest.TimeCharacteristicElement;
					default:
						return null;
				}
			}
		}

		/// <summary>
		/// Just like TestBase.CharacteristicContext, only for Response Tests.
		/// </summary>
		protected override FormulaContext CharacteristicContext
		{
			get
			{
				// A time characteristic wins over an impedance zone; either may be missing, and
				// then the context is null. Other tests use the base context.
				if (ResponseTest.IsTimeCharacteristic)
				{
					return TimeCharacteristicElement?.FormulaContext;
				}
				if (ResponseTest.IsImpedanceTest)
				{
					return ResponseTest.ImpedanceZone?.FormulaContext;
				}
				return base.CharacteristicContext;
			}
		}

		public override void ResyncCharacteristicContext ()
		{
			// After the base, the response test syncs its own characteristic context.
			base.ResyncCharacteristicContext ();
			ResponseTest.ResyncCharacteristicContext ();
		}

		#endregion

		#region Plotting

		/// <summary>
		/// Retrieves the image to be put into the History or Report.
		/// </summary>
		/// <param name="oRun">
		/// Test run to be displayed. This is provided so that the Report works properly,
		/// since the Report specifically works with the last run, which is not (may not
		/// be) the current run.
		/// </param>
		public override Image GetResultPlot (TestRun oRun)
		{
			// Only tests with multiple test points have a plot; for all others the result is null.
			if(ResponseTest.MultipleTestPoints != null)
			{
				using(GRTPointsPlot oPlot = new GRTPointsPlot (GRTPointsPlot.EPlotUsage.TestPoints))
				{
					oPlot.IsHistory = (oRun != null);
					oPlot.PlotLabel.Visible = false;   // default is visible = true
					bool bIsUnder = false;
					if (ResponseTest.TestTimeCharacteristicInfo != null)
					{
						bIsUnder = ResponseTest.TestTimeCharacteristicInfo.IsUnder;
					}
					// A run's own test supplies its characteristic when it has one; with no run,
					// or none found, this test's characteristic is used.
					object oCharacteristic = ((GenericResponseTest)oRun?.TestConditions.Test)?.CurrentCharacteristic ?? CurrentCharacteristic;
					oPlot.BuildNewPlot (oRun, this, oCharacteristic, bIsUnder);

					// prefer to create an image without setting an actual control to visible.
					return oPlot.GetPlotImage();
				}
			}
			
			return null;
		}

		/// <summary>
		/// Beyond the base checks, only the prefault, extend and reset durations and the response
		/// test's own conditions are compared; sense times are not.
		/// </summary>
		public override bool EqualTestConditions (HistorizedTestBase oOther)
		{
			if (!base.EqualTestConditions (oOther))
			{
				return false;
			}
			GenericResponseTest oOtherTest = (GenericResponseTest)oOther;
			if (PrefaultDuration.CurrentValue != oOtherTest.PrefaultDuration.CurrentValue)
			{
				return false;
			}
			if (ExtendDuration.CurrentValue != oOtherTest.ExtendDuration.CurrentValue)
			{
				return false;
			}
			if (ResetDuration.CurrentValue != oOtherTest.ResetDuration.CurrentValue)
			{
				return false;
			}
			if (!ResponseTest.EqualTestConditions (oOtherTest.ResponseTest))
			{
				return false;
			}
			return true;
		}

		#endregion

		#region Validation
		public override int FormulaErrorCount
		{
			get 
			{
				// Formula errors in each multiple test point's own context are added to the base
				// count.
				int cErrors = base.FormulaErrorCount;
				if (ResponseTest.MultipleTestPoints != null)
				{
					foreach (TestPoint oPoint in ResponseTest.MultipleTestPoints)
					{
						cErrors += oPoint.FormulaContext.CountFormulaErrors ();
					}
				}
				return cErrors;
			}
		}
		#endregion

		#region Balance and Copy Functions
		/// <summary>
		/// The three functions below act on the source-state records of the state named in the
		/// descriptor, with the descriptor's source as reference.
		/// </summary>
		public bool BalancePhases (SourceAndStateInfoEventDescriptor oDescriptor, bool bForward)
		{
			var ixSource = oDescriptor.Source.Index;
			var oSourceInfos = GetSourceInfos(oDescriptor);
			
			return BasicBalancePhases(oSourceInfos, ixSource, bForward);
		}

		public bool CopyAmplitudeToAllLikeSources (SourceAndStateInfoEventDescriptor oDescriptor)
		{
			var ixSource = oDescriptor.Source.Index;
			var oSourceInfos = GetSourceInfos(oDescriptor);

			return BasicCopyAmplitudeToAllLikeSources(oSourceInfos, ixSource);
		}

		public bool CopyFrequencyToAllSources (SourceAndStateInfoEventDescriptor oDescriptor)
		{
			var ixSource = oDescriptor.Source.Index;
			var oSourceInfos = GetSourceInfos(oDescriptor);

			return BasicCopyFrequencyToAllSources(oSourceInfos, ixSource, false);
		}
		
		/// <summary>
		/// Prefault, reset and action map to the matching records of every SourceInfo; any other
		/// state gives null.
		/// </summary>
		IList<SourceStateInfo> GetSourceInfos (SourceAndStateInfoEventDescriptor oDescriptor)
		{
			switch (oDescriptor.TestState)
			{
				case EResponseTestState.Prefault:
					return SourceInfo.Select(x => x.PrefaultInfo).ToList();
				case EResponseTestState.Reset:
					return SourceInfo.Select(x => x.ResetInfo).ToList();
				case EResponseTestState.Action:
					return SourceInfo.Select(x => x.ActionInfo).ToList();
				default:
					return null;
			}		
		}
		#endregion

		#region Reporting

		/// <summary>
		/// Gives the unit symbol for a result type; time follows the session's time-unit setting,
		/// and unknown types give an empty string.
		/// </summary>
		public static string GetUnits (ETestPointType eType)
		{
			switch (eType)
			{
				case ETestPointType.Angle:
					return SharedLocalizedStrings.EDisplayUnitsRotation_Degrees_SYMBOL;
				case ETestPointType.Time:
					//return the correct symbol to represent the current time units
					return GetTimeUnits(TestPlanBase.SessionF6Preferences.UnitsTime);
				case ETestPointType.Voltage:
					return SharedLocalizedStrings.EDisplayUnitsVoltage_Volts_SYMBOL;
				case ETestPointType.Current:
					return SharedLocalizedStrings.EDisplayUnitsCurrent_Amps_SYMBOL;
				case ETestPointType.PhaseAngle:
					return SharedLocalizedStrings.EDisplayUnitsRotation_Degrees_SYMBOL;
				case ETestPointType.Freq:
					return SR.EActionType_Freq_Units;
				case ETestPointType.Ohms:
					return SharedLocalizedStrings.EDisplayUnitsResistance_Ohms_SYMBOL;
				case ETestPointType.ROCOF:
					return "Hz/s";
				case ETestPointType.ROCOV:
					return "V/s";
				case ETestPointType.ROCOC:
					return "A/s";
				case ETestPointType.VperHz:
					return SR.EActionType_VoltageFreq_Units;
				default:
					return string.Empty;
			}
		}

		private static string GetTimeUnits(EDisplayUnitsTime eUnits)
		{
			// Any unit other than cycles or seconds is shown as milliseconds.
			switch (eUnits) {
			case EDisplayUnitsTime.Cycles:
				return SharedLocalizedStrings.EDisplayUnitsTime_Cycles_SYMBOL;
			case EDisplayUnitsTime.Seconds:
				return SharedLocalizedStrings.EDisplayUnitsTime_Seconds_SYMBOL;
			default:
				return SharedLocalizedStrings.EDisplayUnitsTime_Milliseconds_SYMBOL;
			}
		}
		#endregion

		#region Private
		private TimeFaultSpec TimeCharacteristic
		{
			get
			{
				// Both lookups below use the relay of the parent plan and the test's time
				// characteristic info, so they need a parent plan with a relay.
				return ParentPSPlan.Relay.FindTimeCharacteristic(ResponseTest.TestTimeCharacteristicInfo);
			}
		}

		private ITimeCharacteristic TimeCharacteristicElement
		{
			get
			{
				return ParentPSPlan.Relay.FindTimeCharacteristicElement(ResponseTest.TestTimeCharacteristicInfo);
			}
		}
		
		#endregion
		
		#region Only used in unit tests
		internal TestRunner GetCurrentTestRunner ()
		{
			return m_oRunner;
		}
		[XmlIgnore]
		public List<EResponseTestState> ActiveResponseTestStates { get { return ActiveStates; } }
		#endregion

		/// <summary>
		/// Turns a state into a protocol state index for the trigger. It walks the states in value
		/// order, remembering each active state's protocol index, and stops at the first active
		/// state at or after the requested one. Example: with states 0 and 2 active, asking for 1
		/// gives protocol index 1. If none follow, the last active index is kept; with none active,
		/// 0.
		/// </summary>
		internal ushort GetTriggerState (EResponseTestState eResponseTestState)
		{
			int iStateIndex = 0;
			int iTestStateValue = (int) eResponseTestState;
			int iMaxEnum = Enum.GetValues (typeof(EResponseTestState)).Length;
			for (int i = 0; i < iMaxEnum; i++)
			{
				int iInvalidCheck = StateToProtocolState ((EResponseTestState) i);
				if (iInvalidCheck >= 0)
				{
					iStateIndex = iInvalidCheck;
					if (i >= iTestStateValue)
					{
						break;
					}
				}
			}
			return (ushort) iStateIndex;
		}

        public override void ValidateParameters(ValidationResult oResult)
        {
            base.ValidateParameters(oResult);
            //piggy back of the base class, sense delay and sense duration check is valid.
            var fTotalTestSenseTime = this.SenseDuration.CurrentValueInSeconds + this.SenseDelay.CurrentValueInSeconds;
            // The test checks its sense parameters against that total before its general parameter
            // checks.
            this.ResponseTest.ValidateSenseParams(oResult, fTotalTestSenseTime);
            this.ResponseTest.ValidateParameters(oResult);
        }

		/// <summary>
		/// Only some macros have a default range; for all others the result is null. Under-tests
		/// run downward, for example TFRPLT at 60 Hz nominal spans 59 to 55 when under and 61 to 65
		/// otherwise. Impedance macros use 0 to 90 with step 10 and the point count 0.
		/// </summary>
		public MultipleTestPointsRange GetTestPointRange ()
		{
			MultipleTestPointsRange oMtpRange = null;

            bool isUnder = false;

            if (this.ResponseTest.TestTimeCharacteristicInfo != null)
            {
                isUnder = this.ResponseTest.TestTimeCharacteristicInfo.IsUnder;
            }

			switch (this.ProtestMacro)
			{
                case EProtestGRT.TOCPLT:
                    oMtpRange = this.SetupTestPointRange(2, 10, 5, false, 0);
                    break;

                case EProtestGRT.TOVPLT:
                    oMtpRange = isUnder ? this.SetupTestPointRange(0.95, 0.75, 5, false, 0) : this.SetupTestPointRange(1.05, 1.2, 5, false, 0);
                    break;

                case EProtestGRT.TFRPLT:
                    var dFreq = this.Relay.NominalFrequency.CurrentValue;
                    oMtpRange = isUnder ? this.SetupTestPointRange(dFreq - 1, dFreq - 5, 5, false, 0) : this.SetupTestPointRange(dFreq + 1, dFreq + 5, 5, false, 0);
                    break;

                case EProtestGRT.TPHPLT:
                    oMtpRange = this.SetupTestPointRange(0, 120, 5, false, 0);
                    break;

                case EProtestGRT.ZPLBOI:
                case EProtestGRT.ZPLBOV:
                case EProtestGRT.ZPLLRI:
                case EProtestGRT.ZPLLRV:
                case EProtestGRT.ZPLPRI:
                case EProtestGRT.ZPLPRV:
                case EProtestGRT.ZPXBOI:
                case EProtestGRT.ZPXBOV:
                    oMtpRange = this.SetupTestPointRange(0, 90, 0, true, 10);
                    break;

                default:
                    break;
			}

			return oMtpRange;
		}

        /// <summary>
        /// Adds 0 as the last constructor argument.
        /// </summary>
        private MultipleTestPointsRange SetupTestPointRange(double dMin, double dMax, long lcPoints, bool bImpedance, double dStep)
        {
            return new MultipleTestPointsRange(dMin, dMax, lcPoints, bImpedance, dStep, 0);
        }
	}
}
