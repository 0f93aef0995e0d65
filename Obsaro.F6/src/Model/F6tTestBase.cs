using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Obsaro.F6.Services;
using Obsaro.Infrastructure;
using Obsaro.Util;
using log4net;
using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using Obsaro.F6.Protocol;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.F6.UI;
using Polar = Obsaro.Util.Complex.Polar;

namespace Obsaro.F6.Model
{
	/// <summary>
	///   F-6t test class family base. It provides support for finding points of pickup/trip or measure based on
	///   design choice of derived classes, which include:
	///   1) ability to have n number of sources, with number of polarizing sources availabe and number of operating
	///   sources available.
	///   2) V/I, CosPhi/SinPhi pair makes up a point.  no separate list of currents.
	/// </summary>
	public abstract class F6tTestBase : InstrumentTestBase
	{
		protected const double RAD = Math.PI / 180.0;
		protected const double DEG = 180.0 / Math.PI;

		protected const int a = 120;
		protected const int a2 = -120;
		private static readonly List<EFaultType> s_cTestFaultTypes = new List<EFaultType>
		{
			EFaultType.AN,
			EFaultType.BN,
			EFaultType.CN,
			EFaultType.AB,
			EFaultType.BC,
			EFaultType.CA,
			EFaultType.ABC
		};

		#region XML Serialization

		protected ECTDirection m_eCTDirection;
		protected string m_sFunctionName;
		protected bool m_bConfigChanged;
		protected Relay m_oRelay;
		protected FormulaHolderTime m_oPrefaultDuration = new FormulaHolderTime();
		protected FormulaHolderTime m_oAbsMaxFaultDuration = new FormulaHolderTime();
		protected FormulaHolderTime m_oCBTripTime = new FormulaHolderTime();
		protected FormulaHolderTime m_oTimeBetweenShots = new FormulaHolderTime();
		protected FormulaHolder<double> m_oFaultDurationMultiplier = new FormulaHolder<double>();
		protected FormulaHolderPriSec m_oPrefaultVoltagePhN = new FormulaHolderPriSec();
		protected FormulaHolderPriSec m_oPrefaultVoltagePhPh = new FormulaHolderPriSec();
		protected FormulaHolderPriSec m_oPrefaultCurrent = new FormulaHolderPriSec();
		protected FormulaHolder<double> m_oPrefaultCurrentAngle = new FormulaHolder<double>();
		protected FormulaHolder<bool> m_bCalculateMaxDuration = new FormulaHolder<bool>();
		protected FormulaHolder<bool> m_bSoundOnRelayOperate = new FormulaHolder<bool>();
		protected List<Trigger> m_cTriggers = new List<Trigger>();
		protected List<SourceValue> m_cFaultValues = new List<SourceValue>();
		protected List<SourceValue> m_cPrefaultValues = new List<SourceValue>();
		protected double[] m_aPreviousRange = new double[6];

		protected DictionarySerializer<EFaultType, bool> m_cTestFaults =
			new DictionarySerializer<EFaultType, bool>();

		protected DictionarySerializer<EFaultType, int> m_cSelectedPointIndexes =
			new DictionarySerializer<EFaultType, int>();

		/// <summary>
		///   Display results as percent or angle error. This is used by Directional and Distance tests,
		///   but not by the stepped tests.
		/// </summary>
		[XmlAttribute("display-error-as")]
		public ETolerance DisplayErrorAs { get; set; } = ETolerance.Percent;

		public F6tTestBase()
		{
			m_oPrefaultVoltagePhN.PSConverter = Converters.VoltageConverter;
			m_oPrefaultVoltagePhPh.PSConverter = Converters.VoltageConverter;
			m_oPrefaultCurrent.PSConverter = Converters.CurrentConverter;
		}

		[XmlIgnore]
		public virtual List<EFaultType> TestFaultTypes => s_cTestFaultTypes;

		public abstract bool HasPoints { get; }

		/// <summary>
		///   Gets the test point converter used to convert to and from user selected units and relay units.
		/// </summary>
		protected abstract PriSecConverter TestPointConverter { get; }

		[XmlIgnore]
		public abstract List<ESourceRole> TestSourceRoles { get; }

		public abstract Tuple<List<SourceValue>, List<SourceValue>> PhasorValues(int ixPoint, EFaultType eFaultType,
			bool bRunTest);

		public abstract Image GetResultPlot(TestRun oTestRun, EFaultType eFaultType);

		public static bool IsRoleVoltage(ESourceRole eRole)
		{
			return eRole == ESourceRole.PolarizingVoltage || eRole == ESourceRole.TestVoltage;
		}

		/// <summary>
		///   Gets or sets the prefault duration.
		/// </summary>
		/// <value>The prefault duration.</value>
		[XmlElement("prefault-duration")]
		public FormulaHolderTime PrefaultDuration
		{
			get { return m_oPrefaultDuration; }
			set { m_oPrefaultDuration.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets the fault duration mutliplier.
		/// </summary>
		/// <value>The fault duration mutliplier.</value>
		[XmlElement("fault-duration-mutliplier")]
		public FormulaHolder<double> FaultDurationMultiplier
		{
			get { return m_oFaultDurationMultiplier; }
			set { m_oFaultDurationMultiplier.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets the max fault duration.
		/// </summary>
		/// <value>The max fault duration.</value>
		[XmlElement("abs-max-fault-duration")]
		public FormulaHolderTime AbsMaxFaultDuration
		{
			get { return m_oAbsMaxFaultDuration; }
			set { m_oAbsMaxFaultDuration.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets the CB trip time.
		/// </summary>
		/// <value>The CB trip time.</value>
		[XmlElement("cb-trip-time")]
		public FormulaHolderTime CBTripTime
		{
			get { return m_oCBTripTime; }
			set { m_oCBTripTime.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets the time between shots.
		/// </summary>
		/// <value>The time between shots.</value>
		[XmlElement("time-between-shots")]
		public FormulaHolderTime TimeBetweenShots
		{
			get { return m_oTimeBetweenShots; }
			set { m_oTimeBetweenShots.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets the prefault voltage phN.
		/// </summary>
		/// <value>The prefault voltage phN.</value>
		[XmlElement("prefault-voltage-phN")]
		public FormulaHolderPriSec PrefaultVoltagePhN
		{
			get { return m_oPrefaultVoltagePhN; }
			set { m_oPrefaultVoltagePhN.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets the prefault voltage phPh.
		/// </summary>
		/// <value>The prefault voltage phPh.</value>
		[XmlElement("prefault-voltage-phph")]
		public FormulaHolderPriSec PrefaultVoltagePhPh
		{
			get { return m_oPrefaultVoltagePhPh; }
			set { m_oPrefaultVoltagePhPh.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets the magnitude of the prefault current.
		/// </summary>
		/// <value>The prefault current.</value>
		[XmlElement("prefault-current")]
		public FormulaHolderPriSec PrefaultCurrent
		{
			get { return m_oPrefaultCurrent; }
			set { m_oPrefaultCurrent.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets a value indicating whether [calculate max duration].
		/// </summary>
		/// <value><c>true</c> if [calculate max duration]; otherwise, <c>false</c>.</value>
		[XmlElement("calculate-max-duration")]
		public FormulaHolder<bool> CalculateMaxDuration
		{
			get { return m_bCalculateMaxDuration; }
			set { m_bCalculateMaxDuration.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets a value indicating whether [play sound on relay op].
		/// </summary>
		/// <value><c>true</c> if [play sound on relay op]; otherwise, <c>false</c>.</value>
		[XmlElement("play-sound-relay-operates")]
		public FormulaHolder<bool> PlaySoundOnRelayOp
		{
			get { return m_bSoundOnRelayOperate; }
			set { m_bSoundOnRelayOperate.CopyFrom(value); }
		}

		/// <summary>
		///   Determines whether it is necessary to send the relay/iface function before running.
		/// </summary>
		/// <value><c>true</c> if [needs relay function]; otherwise, <c>false</c>.</value>
		[XmlIgnore]
		public override bool NeedsRelayFunction
		{
			get { return true; }
		}

		/// <summary>
		///   Gets or sets the prefault current angle.
		/// </summary>
		/// <value>The prefault current angle.</value>
		[XmlElement("prefault-current-angle")]
		public FormulaHolder<double> PrefaultCurrentAngle
		{
			get { return m_oPrefaultCurrentAngle; }
			set { m_oPrefaultCurrentAngle.CopyFrom(value); }
		}

		/// <summary>
		///   Gets or sets (during fault) the current direction of the CT.
		/// </summary>
		/// <value>The CT direction.</value>
		[XmlAttribute("ct-direction")]
		public ECTDirection CTDirection
		{
			get { return m_eCTDirection; }
			set { m_eCTDirection = value; }
		}

		[XmlElement("test-faults")]
		public DictionarySerializer<EFaultType, bool> XML_TestFaults
		{
			get { return m_cTestFaults.GetDictionary(); }
			set { m_cTestFaults = value.SetDictionary(); }
		}

		[XmlElement("selected-point-indexes")]
		public DictionarySerializer<EFaultType, int> XML_SelectedPointIndexes
		{
			get { return m_cSelectedPointIndexes.GetDictionary(); }
			set { m_cSelectedPointIndexes = value.SetDictionary(); }
		}

		[XmlArray("triggers")]
		[XmlArrayItem("trigger")]
		public List<Trigger> Triggers
		{
			get { return m_cTriggers; }
		}

		[XmlAttribute("use-all-faults")]
		public bool UseAllFaults { get; set; }

		/// <summary>
		///   Determines whether XML elements hold values in pri/sec units.
		/// </summary>
		[XmlAttribute("display-primary-secondary")]
		public EDisplayUnitsPriSec DisplayValuesIn { get; set; }

		/// <summary>
		///   Gets children of this test.
		/// </summary>
		[XmlIgnore]
		public override object[] Children
		{
			get { return AddChildren(base.Children, m_cTriggers); }
		}

		[XmlIgnore]
		public string GetPhaseNames { get; set; }

		/// <summary>
		///   Gets a value indicating whether this instance is fault selected.
		/// </summary>
		[XmlIgnore]
		public virtual bool IsFaultSelected
		{
			get { return m_cTestFaults.Dictionary.ContainsValue(true); }
		}

		#endregion

		/// <summary>
		///   Gets or sets the fault type tested.
		/// </summary>
		/// <value>The fault type tested.</value>
		[XmlIgnore]
		public EFaultType SelectedFault { get; set; }

		/// <summary>
		///   Gets whether this test can simulate test results.
		/// </summary>
		[XmlIgnore]
		public override bool CanSimulateResults
		{
			get { return true; }
		}

		/// <summary>
		///   Public for use by output report or section report. Sets the fault type for the current set of Test Point Info.
		/// </summary>
		[XmlIgnore]
		public EFaultType TestedFaultType { get; set; }

		[XmlIgnore]
		public virtual bool IsPolarizing { get; }

		[XmlIgnore]
		public int MaxVoltageSources { get; set; }

		[XmlIgnore]
		public int MaxCurrentSources { get; set; }

		/// <summary>
		///   The states that actually have durations not equal to 0 to be shown in the reports.
		/// </summary>
		[XmlIgnore]
		protected List<ETestState> ActiveStates
		{
			get
			{
				List<ETestState> list = new List<ETestState>();
				foreach (ETestState eTestState in Enum.GetValues(typeof(ETestState)))
				{
					if (IsStateActive(eTestState))
					{
						list.Add(eTestState);
					}
				}

				return list;
			}
		}

		[XmlIgnore]
		protected List<SourceValue> PrefaultValues => m_cPrefaultValues;

		[XmlIgnore]
		protected List<SourceValue> FaultValues => m_cFaultValues;

		[XmlIgnore]
		protected double GetMaximumFaultDuration { get; set; }

		/// <summary>
		///   Set the value of the fault type to run for the sequence of tests.
		/// </summary>
		/// <param name="eFaultType"></param>
		/// <param name="bStatus"></param>
		public virtual void SetTestFaultSelectedToRun(EFaultType eFaultType, bool bStatus)
		{
			m_cTestFaults.Dictionary[eFaultType] = bStatus;
		}

		/// <summary>
		///   Get the value of the fault type for the sequence of tests.
		/// </summary>
		/// <param name="eFaultType"></param>
		/// <returns></returns>
		public virtual bool IsTestFaultSelectedToRun(EFaultType eFaultType)
		{
			// This throws if the fault type was never added. EnsureTestFaultKey adds it as false.
			return m_cTestFaults.Dictionary[eFaultType];
		}

		/// <summary>
		///   Sets the index of the selected point in the Search Dialog for the given StateTypes.
		/// </summary>
		/// <param name="eTestPointFaultType"></param>
		/// <param name="ix"></param>
		public virtual void SetSelectedPointIndex(EFaultType eTestPointFaultType, int ix)
		{
			EnsureSelectedPoinIndexKey(eTestPointFaultType);
			m_cSelectedPointIndexes.Dictionary[eTestPointFaultType] = ix;
		}

		/// <summary>
		///   Gets the index of the selected point in the Search Dialog for the given StateTypes.
		/// </summary>
		/// <param name="eTestPointFaultType"></param>
		/// <returns></returns>
		public virtual int GetSelectedPointIndex(EFaultType eTestPointFaultType)
		{
			EnsureSelectedPoinIndexKey(eTestPointFaultType);
			return m_cSelectedPointIndexes.Dictionary[eTestPointFaultType];
		}

		/// <summary>
		///   Determines whether the specified state type is active by checking if the duration is zero.
		/// </summary>
		/// <param name="eState"></param>
		/// <returns></returns>
		public virtual bool IsStateActive(ETestState eState)
		{
			switch (eState)
			{
				case ETestState.Prefault:
					// A state with zero duration is inactive. CBOpening and Reset are always
					// active.
					return PrefaultDuration.CurrentValue != 0;
				case ETestState.Fault:
					return AbsMaxFaultDuration.CurrentValue != 0;
				case ETestState.CBOpening:
					return true;
				case ETestState.Reset:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		///   Takes any specializations from the Element fault types and makes the corresponding Test point fault types, which
		///   are
		///   separated like:
		///   AN, BN CN and AB, BC, CA and ABC.
		/// </summary>
		/// <param name="eTestFaultType"></param>
		/// <returns></returns>
		public EFaultType GetTestPointFaultType(EFaultType eTestFaultType)
		{
			switch (eTestFaultType)
			{
				case EFaultType.AN:
				case EFaultType.BN:
				case EFaultType.CN:
					return EFaultType.PhaseToNeutral;
				case EFaultType.AB:
				case EFaultType.BC:
				case EFaultType.CA:
					return EFaultType.PhaseToPhase;
				case EFaultType.ABC:
					return EFaultType.ThreePhase;
				default:
					return eTestFaultType;
			}
		}

		/// <summary>
		///   Takes any specializations from the Test point fault types and makes the corresponding Element fault types.
		///   This can only work in the case when the test point MBA or MPE fault types are not selected, such as in this
		///   example.  You could select SLG, like AN, BN, CN, the corresponding fault types to simultaneously set the
		///   voltages and currents for, which overide the relay result info with the specific fault type info.
		/// </summary>
		/// <param name="eTestPointFaultType"></param>
		/// <returns></returns>
		public EFaultType GetElementFaultType(EFaultType eTestPointFaultType)
		{
			// When elements use Multiphase, both phase-to-phase and three-phase test points map to
			// Multiphase.
			if (ElementFaultTypes.Contains(EFaultType.Multiphase))
			{
				if (eTestPointFaultType == EFaultType.PhaseToPhase || eTestPointFaultType == EFaultType.ThreePhase)
				{
					return EFaultType.Multiphase;
				}
			}

			return eTestPointFaultType;
		}

		/// <summary>
		///   Gets the number of search points available for the given test point fault type.
		/// </summary>
		/// <param name="eTestPointFaultType"></param>
		/// <returns></returns>
		public virtual int GetNumberOfTestPoints(EFaultType eTestPointFaultType)
		{
			return 0;
		}

		/// <summary>
		///   This produces a voltage range from zero to the allowable maximum test voltage, which is limited by the
		///   test source ranges and the relay's max test voltage.
		/// </summary>
		/// <param name="dMin"></param>
		/// <param name="dMax"></param>
		public virtual void GetVoltageMinMax(out double dMin, out double dMax)
		{
			dMax = Math.Round(GetAllowableMaxVoltage(), 2);
			dMin = 0;
		}

		public virtual void GetCurrentMinMax(bool bIsPU, out double dMin, out double dMax)
		{
			dMax = Math.Round(GetAllowableMaxCurrent(), 3);
			dMin = 0;
		}

		protected virtual void SetDefaultTriggers()
		{
			// Default triggers are created only when none exist, so loaded or user-edited triggers
			// are kept.
			if (Triggers.Count > 0)
			{
				return;
			}

			foreach (EFaultType eFaultType in TestFaultTypes)
			{
				Triggers.Add(SetTrigger(eFaultType));
			}
		}

		protected Trigger SetTrigger(EFaultType eFaultType)
		{
			Trigger trigger = new Trigger();
			WiredInput faultTrigger = AddNewWiredInput();

			// Every default trigger senses the same channel, closing a contact on "LN1".
			faultTrigger.Label = "LN1";
			faultTrigger.ChannelID = "LN1";

			trigger.SenseInputType = ESenseType.Single;
			trigger.FaultType = eFaultType;
			trigger.SenseInput.Trigger = faultTrigger;
			trigger.SenseInput.Trigger.ChannelID = faultTrigger.ChannelID;
			trigger.SenseInput.Event = ETriggerEvent.OffOpen_OnClose;
			trigger.SenseInput.Trigger.InputType = EWiredInput.Contact;

			return trigger;
		}

		protected virtual void PlotAnimatedSearchPoint(double dX, double dY)
		{
		}

		protected virtual void RotateTestValues(EFaultType eFaultType)
		{
			List<SourceValue> originalPrefaultValues = new List<SourceValue>();
			List<SourceValue> originalFaultValues = new List<SourceValue>();
			bool bB2AFault, bC2BFault;

			// Only the first three sources are rotated. PrefaultValues and FaultValues must each
			// hold at least three entries.
			for (int i = 0; i < 3; i++) //only store V/I for first three sources
			{
				originalPrefaultValues.Add(PrefaultValues[i]);
				originalFaultValues.Add(FaultValues[i]);
			}

			// For BN and BC, the values shift one phase position: entry 0 moves to 1, 1 moves to
			// 2, and 2 moves to 0.
			bB2AFault = eFaultType == EFaultType.BN || eFaultType == EFaultType.BC; //is it B-to-A or C-to-B?
			// For CN and CA, the values shift the other way: entry 0 moves to 2, 1 moves to 0, and
			// 2 moves to 1. AN, AB and ABC are left as they are.
			bC2BFault = eFaultType == EFaultType.CN || eFaultType == EFaultType.CA; //is it C-to-B or A-to-C?

			if (bB2AFault || bC2BFault)
			{
				// The old entry 2 is kept in a temporary copy, because slot 2 is overwritten
				// before slots 0 or 1 read it.
				SourceValue tempPrefault = PrefaultValues[2];
				PrefaultValues[2] = bB2AFault ? originalPrefaultValues[1] : originalPrefaultValues[0];
				PrefaultValues[1] = bB2AFault ? originalPrefaultValues[0] : tempPrefault;
				PrefaultValues[0] = bB2AFault ? tempPrefault : originalPrefaultValues[1];

				tempPrefault = FaultValues[2];
				FaultValues[2] = bB2AFault ? originalFaultValues[1] : originalFaultValues[0];
				FaultValues[1] = bB2AFault ? originalFaultValues[0] : tempPrefault;
				FaultValues[0] = bB2AFault ? tempPrefault : originalFaultValues[1];
			}

			// All angles are normalised after the rotation, including those of sources 4 to 6. The
			// loop also assumes that FaultValues has as many entries as PrefaultValues.
			for (int i = 0; i < PrefaultValues.Count; i++)
			{
				PrefaultValues[i].Voltage.Angle = Polar.Deg.Normalize(PrefaultValues[i].Voltage.Angle);
				PrefaultValues[i].Current.Angle = Polar.Deg.Normalize(PrefaultValues[i].Current.Angle);
				FaultValues[i].Voltage.Angle = Polar.Deg.Normalize(FaultValues[i].Voltage.Angle);
				FaultValues[i].Current.Angle = Polar.Deg.Normalize(FaultValues[i].Current.Angle);
			}
		}

		protected virtual void SetMaxSources(EFaultType eFaultType)
		{
			MaxVoltageSources = 3;
			MaxCurrentSources = 3;
		}

		protected bool ValidateFaultsToRun(int iCountFaultsToRun)
		{
			if (iCountFaultsToRun == 0)
			{
				Validation.ValidationResult oResult = new Validation.ValidationResult();
				oResult.AddError(Validation.Messages.EValidationMessages.MustHaveFaults);
				m_oRunner.NotifyValidationError(this, oResult);
				// Returns true when validation fails, meaning there are no faults to run, and it
				// has already notified the runner.
				return true;
			}

			return false;
		}

		public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
		{
			base.InitializeNewTest(oRelay, oCloneTest);
			SetDefaultTriggers();
			CreateDefaultConfiguration();
		}

		protected override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(oContext, m_oPrefaultDuration, m_oFaultDurationMultiplier,
				m_oAbsMaxFaultDuration, m_oCBTripTime, m_oTimeBetweenShots, m_oPrefaultVoltagePhN, m_oPrefaultVoltagePhPh,
				m_oPrefaultCurrent, m_oPrefaultCurrentAngle, m_bCalculateMaxDuration, m_bSoundOnRelayOperate);
		}

		protected int VoltageSourceSVCount
		{
			get
			{
				int iCount = 0;
				foreach (Source oSource in Sources)
				{
					if (oSource.IsVoltageSource && oSource.IsSVSource)
					{
						iCount++;
					}
				}

				return iCount;
			}
		}

		protected int CurrentSourceSVCount
		{
			get
			{
				int iCount = 0;
				foreach (Source oSource in Sources)
				{
					if (oSource.IsAnyCurrentSource && oSource.IsSVSource)
					{
						iCount++;
					}
				}

				return iCount;
			}
		}


		protected bool IsRangeChanged(int ixPoint)
		{
			bool bRangeChanged = false;
			int j = 0;
			for (int i = 0; i < Sources.Count; i++)
			{
				// Only non-SV current sources are tracked. There can be at most 6 of them, because
				// m_aPreviousRange has length 6.
				if (!Sources[i].IsSVSource && !Sources[i].IsVoltageSource)
				{
					double dRange = ActualRange(i, ixPoint);
					if (m_aPreviousRange[j] != dRange)
					{
						bRangeChanged = true;
					}

					// The new range is stored even when it is unchanged, so the next call compares
					// against this point.
					m_aPreviousRange[j] = dRange;
					j++;
				}
			}

			return bRangeChanged;
		}

		protected bool IsAmplitudeAboveSourceMaxRange(int ixPoint, ref EResultOperation eResultOperation)
		{
			for (int i = 0; i < Sources.Count; i++)
			{
				Source oSource = Sources[i];
				double dMaxAmp = GetMaximumAmplitudeForSource(i, ixPoint);
				double dMaxRange = oSource.EffectiveMaxRange(i, double.PositiveInfinity, m_oConfig);

				if (oSource.IsVoltageSource && dMaxAmp > dMaxRange)
				{
					eResultOperation = EResultOperation.TooHighVoltage;
					return true;
				}

				if (!oSource.IsVoltageSource && dMaxAmp > dMaxRange)
				{
					eResultOperation = EResultOperation.TooHighCurrent;
					return true;
				}
			}

			return false;
		}

		protected void InitializeSourceValues()
		{
			PrefaultValues.Clear();
			FaultValues.Clear();

			//Set Max Source Voltage/Current Lists
			for (int i = 0; i < 6; i++)
			{
				PrefaultValues.Add(new SourceValue());
				FaultValues.Add(new SourceValue());
			}
		}

		protected void ClearSourceValues()
		{
			for (int i = 0; i < 6; i++)
			{
				PrefaultValues[i].Voltage.Magnitude = 0;
				PrefaultValues[i].Voltage.Angle = 0;
				PrefaultValues[i].Current.Magnitude = 0;
				PrefaultValues[i].Current.Angle = 0;

				FaultValues[i].Voltage.Magnitude = 0;
				FaultValues[i].Voltage.Angle = 0;
				FaultValues[i].Current.Magnitude = 0;
				FaultValues[i].Current.Angle = 0;
			}
		}

		protected void InitializePreviousRange()
		{
			//Set Max Source Voltage/Current Lists
			for (int i = 0; i < m_aPreviousRange.Length; i++)
			{
				m_aPreviousRange[i] = 0;
			}
		}

		/// <summary>
		///   Clear PrefaultValues and FaultValues lists
		/// </summary>
		protected void ClearLists()
		{
			PrefaultValues.Clear();
			FaultValues.Clear();
		}

		/// <summary>
		///   Set Timing Settings to default values
		///   related to the default test type.
		/// </summary>
		/// <param name="eTestType"></param>
		/// <returns></returns>
		protected void SetDefaultTiming(EPSTestStepType eTestType)
		{
			bool bKeepMultiplier = eTestType == EPSTestStepType.DifferentialChar || eTestType == EPSTestStepType.DifferentialTime ||
			         eTestType == EPSTestStepType.Directional;
			ValidTestTimingRange oTiming =
				new ValidTestTimingRange(eTestType, EDisplayUnitsTime.Seconds, m_oRelay?.NominalFrequency.CurrentValue ?? 60);
			m_oPrefaultDuration.SetCurrentValueInUnits(oTiming.PrefaultDuration.Default, EDisplayUnitsTime.Seconds);
			m_oAbsMaxFaultDuration.SetCurrentValueInUnits(oTiming.FaultDuration.Default, EDisplayUnitsTime.Seconds);

			// Differential and directional tests keep their existing fault duration multiplier.
			if (!bKeepMultiplier)
			{
				m_oFaultDurationMultiplier.CurrentValue = oTiming.Multiplier.Default;
			}

			m_oCBTripTime.SetCurrentValueInUnits(oTiming.CBTripTime.Default, EDisplayUnitsTime.Seconds);
			m_oTimeBetweenShots.SetCurrentValueInUnits(oTiming.TimeBetweenShots.Default, EDisplayUnitsTime.Seconds);
		}

		/// <summary>
		///   Simulation mode only, around .1 sec to get to even 6 cycle tests.
		/// </summary>
		/// <param name="dExpectedTime"></param>
		/// <returns></returns>
		protected double GetSimulationModeTime(double dExpectedTime)
		{
			Stopwatch oStopWatch = new Stopwatch();
			oStopWatch.Start();

			// Produces pseudo-random time in the interval from .99 to 1.01 expected time
			double dMinMultiplier = 0.99;
			double dMaxMultiplier = 1.01;
			double dTime = 0;

			System.Random oRandom = new System.Random();
			// The expected time is scaled by a random factor between 0.99 and 1.01. For example,
			// 0.1 s gives between 0.099 s and 0.101 s.
			double dRandomTime = dExpectedTime * ((dMaxMultiplier - dMinMultiplier) * oRandom.NextDouble() +
			                                      dMinMultiplier);
			// The busy wait is capped at 12 s, but the full uncapped random time is returned.
			dTime = dRandomTime > 12 ? 12 : dRandomTime; //wait at most 12 seconds

			//wait random time before allowing the test to continue
			bool bDone = dTime == 0;
			while (!bDone)
			{
				// Elapsed.Seconds is whole seconds, so even short times wait until more than one
				// whole second has passed.
				bDone = oStopWatch.Elapsed.Seconds > dTime;
			}

			oStopWatch.Stop();

			return dRandomTime;
		}

		protected double GetMinOfAllowableSourceRanges(bool bIsVoltageSource, out bool bIsSVConfig)
		{
			double dRange = 0;
			bIsSVConfig = false;
			Source oRefSource = new Source();
			List<Source> oTestSources = Sources.Where(x => x.IsVoltageSource == bIsVoltageSource).ToList();

			if (oTestSources.Count > 0)
			{
				for (int i = 0; i < oTestSources.Count; i++)
				{
					if (oTestSources[i].IsSVSource)
					{
						// If any SV source is present, its range is used directly, and the minimum
						// is not taken over all sources.
						dRange = oTestSources[i].MaxSVRange;
						bIsSVConfig = true;
						break;
					}
				}

				if (!bIsSVConfig)
				{
					// Voltage sources use MaxRange and current sources use MaxTransientRange. The
					// lowest value across all sources is taken. If no source of that kind exists,
					// the result is 0.
					dRange = bIsVoltageSource ? oTestSources[0].Config.MaxRange : oTestSources[0].Config.MaxTransientRange;
					for (int i = 0; i < oTestSources.Count; i++)
					{
						oRefSource = oTestSources[i];
						double dRangeAux = bIsVoltageSource ? oRefSource.Config.MaxRange : oRefSource.Config.MaxTransientRange;
						dRange = Math.Min(dRange, dRangeAux);
					}
				}
			}

			return dRange;
		}

		protected double GetAllowableMaxVoltage()
		{
			bool bIsSVSource = false;
			// A phase-to-phase relay limit is divided by √3 to give a per-source limit. For
			// example, 120 becomes about 69.28. In this code, a limit of 0 means the source range
			// alone applies.
			double dMaxVoltage = m_oRelay.MaxTestVoltOrientation == EVoltOrientation.LineNeutral
				? m_oRelay.MaxTestVoltage.CurrentValue
				: m_oRelay.MaxTestVoltage.CurrentValue / Math.Sqrt(3);
			double dRangeMaxVoltage = GetMinOfAllowableSourceRanges(true, out bIsSVSource);

			if (!bIsSVSource)
			{
				if (dMaxVoltage != 0)
				{
					return Math.Min(dRangeMaxVoltage, dMaxVoltage);
				}

				return dRangeMaxVoltage;
			}

			return dRangeMaxVoltage;
		}

		public double GetAllowableMaxCurrent()
		{
			bool bIsSVSource = false;
			// A relay maximum current of 0 means that only the source range limits the current.
			double dMaxCurrent = m_oRelay.MaxTestCurrent.CurrentValue;
			double dRangeMaxCurrent = GetMinOfAllowableSourceRanges(false, out bIsSVSource);

			if (!bIsSVSource)
			{
				if (dMaxCurrent != 0)
				{
					return Math.Min(dRangeMaxCurrent, dMaxCurrent);
				}

				return dRangeMaxCurrent;
			}

			return dRangeMaxCurrent;
		}

		protected DoubleVector VectorAddition(double dMagnitude1, double dAngle1, double dMagnitude2, double dAngle2)
		{
			DoubleVector oVector = new DoubleVector();
			double dReal = 0;
			double dImaginary = 0;

			// Angles are in degrees. For example, 1∠0 + 1∠90 gives √2∠45.
			dReal = dMagnitude1 * Math.Cos(dAngle1 * RAD) + dMagnitude2 * Math.Cos(dAngle2 * RAD);
			dImaginary = dMagnitude1 * Math.Sin(dAngle1 * RAD) + dMagnitude2 * Math.Sin(dAngle2 * RAD);

			oVector.Magnitude = Math.Sqrt(Math.Pow(dReal, 2) + Math.Pow(dImaginary, 2));
			oVector.Angle = Math.Atan2(dImaginary, dReal) * DEG;

			return oVector;
		}

		protected DoubleVector VectorSubstraction(double dMagnitude1, double dAngle1, double dMagnitude2, double dAngle2)
		{
			DoubleVector oVector = new DoubleVector();
			double dReal = 0;
			double dImaginary = 0;

			dReal = dMagnitude1 * Math.Cos(dAngle1 * RAD) - dMagnitude2 * Math.Cos(dAngle2 * RAD);
			dImaginary = dMagnitude1 * Math.Sin(dAngle1 * RAD) - dMagnitude2 * Math.Sin(dAngle2 * RAD);

			oVector.Magnitude = Math.Sqrt(Math.Pow(dReal, 2) + Math.Pow(dImaginary, 2));
			oVector.Angle = Math.Atan2(dImaginary, dReal) * DEG;

			return oVector;
		}

		protected DoubleVector AddOrSubsractVectors(DoubleVector oVector1, DoubleVector oVector2, bool bIsSubstraction)
		{
			DoubleVector oVector = new DoubleVector();
			double dReal = 0;
			double dImaginary = 0;

			if (bIsSubstraction)
			{
				dReal = oVector1.Real - oVector2.Real;
				dImaginary = oVector1.Imaginary - oVector2.Imaginary;
			}
			else
			{
				dReal = oVector1.Real + oVector2.Real;
				dImaginary = oVector1.Imaginary + oVector2.Imaginary;
			}

			oVector.Magnitude = Math.Sqrt(Math.Pow(dReal, 2) + Math.Pow(dImaginary, 2));
			oVector.Angle = Math.Atan2(dImaginary, dReal) * DEG;

			return oVector;
		}

		protected bool CheckRunTestError(EResultOperation eResultOperation)
		{
			if (eResultOperation == EResultOperation.SenseCheck || eResultOperation == EResultOperation.SourceError
			    || eResultOperation == EResultOperation.TooHighVoltage || eResultOperation == EResultOperation.TooHighCurrent
			    || eResultOperation == EResultOperation.TimeDurationTooLong ||
			    eResultOperation == EResultOperation.Abort)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		///   Play Relay Operate sound if turned on
		/// </summary>
		protected void PlaySound()
		{
			var sRelayOperateSnd = @"Obsaro.F6.Resources.RelayOp.wav";
			var oStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(sRelayOperateSnd);

			System.Media.SoundPlayer oSoundPlayer = new System.Media.SoundPlayer(oStream);
			oSoundPlayer.Play();
		}

		public override void ProcessNewWiredOutput(WiredOutput oOutput, EFaultType eFaultType)
		{
			TestPointFaultInfoBase oFaultInfo = GetTestPointFaultInfo(eFaultType);
			if (oOutput != null)
			{
				OutputInfo oInfo = new OutputInfo();

				foreach (object e in Enum.GetValues(typeof(ETestState)))
				{
					oInfo.AddOutputState();
				}

				oFaultInfo.OutputInfo.Add(oInfo);
			}
		}

		public override int StatesCount => ProtocolStatesCount;

		public override string GetStateLabel(int ixState)
		{
			switch (ixState)
			{
				case 0:
					return LocalizedStrings.SR.F6tBase_Prefault;
				case 1:
					return LocalizedStrings.SR.F6tBase_Fault;
				case 2:
					return LocalizedStrings.SR.F6tBase_Extend;
				case 3:
					return LocalizedStrings.SR.F6tBase_Reset;
				default:
					return string.Empty;
			}
		}

		public override void SetStateWiredOutputValue(int ixState, int ixOutput, ELogicOut eOutVal,
			EFaultType eFaultType)
		{
			GetTestPointFaultInfo(eFaultType).OutputInfo[ixOutput].SetOutputState(ixState, eOutVal);
		}

		public override ELogicOut GetStateWiredOutputValue(int ixState, int ixOutput, EFaultType eFaultType)
		{
			return (GetTestPointFaultInfo(eFaultType).OutputInfo[ixOutput].GetOutputState(ixState));
		}

		public override double ActualRange(int ixSource, int ixPoint)
		{
			var oSource = Sources[ixSource];
			var dAmplitude = GetMaximumAmplitudeForSource(ixSource, ixPoint);
			// The range depends on whether the source runs as a transient source for this point,
			// and on its peak amplitude.
			var isTransient = GetEffectiveSourceType(ixSource, ixPoint) == ESource.Transient;
			return oSource.Config.ActualRange(isTransient, dAmplitude);
		}

		public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
		{
			Source oSource = Sources[ixSource];
			double amplitude;

			// Get index of source within its voltage or current group. 
			int sourceIndex = Sources.Where(x => x.IsVoltageSource == oSource.IsVoltageSource).ToList().IndexOf(oSource);

			// Clamp index within group.
			// Note that this code relies on a compatibility hack in which, for example,
			// the first three voltage sources experience state changes after T1 and then
			// the next three voltage sources might again observe state changes after T2
			// and so on.
			if (sourceIndex > 5)
			{
				// The value lists hold 6 entries. For example, the 8th voltage source (index 7)
				// reads entry 1.
				sourceIndex = sourceIndex % 6;
			}

			if (Sources[ixSource].IsVoltageSource)
			{
				// The range must cover the larger of the prefault and fault magnitudes, because
				// the source has to produce both.
				amplitude = Math.Max(m_cPrefaultValues[sourceIndex].Voltage.Magnitude,
					m_cFaultValues[sourceIndex].Voltage.Magnitude);
			}
			else
			{
				amplitude = Math.Max(m_cPrefaultValues[sourceIndex].Current.Magnitude,
					m_cFaultValues[sourceIndex].Current.Magnitude);
			}

			return amplitude;
		}

		protected virtual Dictionary<EFaultType, bool> SelectedFaults => m_cTestFaults.Dictionary;

		/// <summary>
		///   Gets the fault types from the user selected point to run for air box input and counts parameters.
		/// </summary>
		/// <returns></returns>
		public List<EFaultType> FaultsToRun()
		{
			List<EFaultType> cFaultsToRun = new List<EFaultType>();

			// In single-point mode only SelectedFault is run. Otherwise a fault runs only if it is
			// ticked and maps to an element that has at least one enabled entry.
			if (m_oRunner.TestRunOptions == ETestRunOptions.SinglePoint)
			{
				cFaultsToRun.Add(SelectedFault);
			}
			else
			{
				foreach (var kvp in
					SelectedFaults.Where(x => x.Value && HasSelectedElement(GetElementFaultType(GetTestPointFaultType(x.Key)))))
				{
					cFaultsToRun.Add(kvp.Key);
				}
			}

			return cFaultsToRun;
		}


		protected override bool RunTest()
		{
			bool bPass = false;
			bool bFirst = true;
			InitializeSourceValues();
			InitializePreviousRange();

			bool bIsTestAbort = false;
			List<EFaultType> cFaultsToRun = FaultsToRun();

			// Check if at least one fault type has been selected
			if (ValidateFaultsToRun(cFaultsToRun.Count))
			{
				return false;
			}

			foreach (EFaultType eFaultType in cFaultsToRun)
			{
				SetMaxSources(eFaultType);
				TestedFaultType = eFaultType;

				if (!ValidateF6Test())
				{
					return false;
				}

				// ProtocolPointsCount is read after SetMaxSources and TestedFaultType, because
				// these values can depend on the fault.
				int ixPointCount = ProtocolPointsCount;

				if (bIsTestAbort)
				{
					break;
				}

				m_oRunner.CurrentFaultType = eFaultType;
				m_oRunner.Progress = ETestProgress.NewFault;
				m_oRunner.NotifyStatus(this, ETestProgress.NewFault, string.Empty, m_oRunner.CurrentPoint, m_oRunner.CurrentState, false);

				double dPrevFoundErr = 0;

				//Figure out the last valid point to run to
				int ixLastPoint = -1;
				// ixLastPoint stays -1 when no point is valid. In that case no point is ever
				// treated as the last one.
				for (int i = 0; i < ixPointCount; i++)

				{
					if (IsProtocolPointValid(i))
					{
						ixLastPoint = i;
					}
				}

				int scanPointStart = 0;
				int scanPointStop = ixPointCount;

				if (m_oRunner.TestRunOptions == ETestRunOptions.SinglePoint)
				{
					scanPointStart = m_oRunner.StartPoint;
					// Single-point mode runs exactly one point, at StartPoint.
					scanPointStop = 1 + scanPointStart;

					// Clear the results for any points that will not be run to preserve consistency with
					// the user-visible results.
					for (int i = 0; i < scanPointStart; i++)
					{
						TestPointResult oResult = new TestPointResult();
						CurrentTestRun.SetF6tTestPointResult(eFaultType, oResult);
					} 
				}

				for (int ixPoint = scanPointStart; ixPoint < scanPointStop; ixPoint++)
				{
					if (bIsTestAbort)
					{
						break;
					}

					bool bIsPointValid = IsProtocolPointValid(ixPoint);

					// A new result is stored for each point before it runs. Invalid points are
					// marked as having no primary result.
					if (ixPoint < ResultsCount)
					{
						TestPointResult oTestPoint = new TestPointResult();
						CurrentTestRun.SetF6tTestPointResult(eFaultType, oTestPoint);

						if (!bIsPointValid)
						{
							oTestPoint.NoPrimaryResult(true);
						}
					}

					m_iCurrentPoint = ixPoint;

					// Impedance tests use the overload that carries the previous error from one
					// point to the next.
					if (TestType == EPSTestStepType.ImpedanceChar)
					{
						bPass = RunPoint(ixPoint, bIsPointValid, ixLastPoint, ref bIsTestAbort, eFaultType, ref dPrevFoundErr,
							ref bFirst);
					}
					else
					{
						bPass = RunPoint(ixPoint, bIsPointValid, ixLastPoint, ref bIsTestAbort, eFaultType, ref bFirst);
					}

					if (bIsTestAbort)
					{
						break;
					}

					// The current state is reset to -1 between points.
					m_oRunner.CurrentState = -1;
					m_iCurrentState = -1;
				}
			}

			// The next due date is reset only after a full run that passed. bPass reflects only
			// the last point that ran.
			if (bPass && m_oRunner.TestRunOptions != ETestRunOptions.SinglePoint)
			{
				ParentPSPlan.ResetNextTestDueDate();
			}

			return bPass;
		}

		/// <summary>
		///   For distance and directional tests only.
		/// </summary>
		/// <param name="ixPoint"></param>
		/// <param name="bIsPointValid"></param>
		/// <param name="ixLastPoint"></param>
		/// <param name="bIsTestAbort"></param>
		/// <param name="eFaultType"></param>
		/// <param name="dPrevOhmsErr"></param>
		/// <param name="bFirst"></param>
		/// <returns></returns>
		protected virtual bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort,
			EFaultType eFaultType, ref double dPrevFoundErr, ref bool bFirst)
		{
			return false;
		}

		/// <summary>
		///   For distance and directional tests only.
		/// </summary>
		/// <param name="ixPoint"></param>
		/// <param name="bIsPointValid"></param>
		/// <param name="ixLastPoint"></param>
		/// <param name="bIsTestAbort"></param>
		/// <param name="eFaultType"></param>
		/// <param name="bFirst"></param>
		/// <returns></returns>
		protected virtual bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort,
			EFaultType eFaultType, ref bool bFirst)
		{
			return false;
		}

		/// <summary>
		///   Do the actual RUN, but compute run point parameters first and notify status
		/// </summary>
		/// <param name="bRangeChanged"></param>
		/// <param name="bFirst"></param>
		/// <param name="ixPoint"></param>
		/// <param name="bIsPointValid"></param>
		/// <param name="ixLastPoint"></param>
		/// <param name="dTimeValue"></param>
		/// <param name="bIsTestAbort"></param>
		/// <param name="eResultOperation"></param>
		protected void Run(bool bRangeChanged, bool bFirst, int ixPoint, bool bIsPointValid, int ixLastPoint,
			ref double dTimeValue, ref bool bIsTestAbort, ref EResultOperation eResultOperation, double dX, double dY)
		{
			if (m_oRunner.CancellationPending)
			{
				bIsTestAbort = true;
				eResultOperation = EResultOperation.Abort;
				return;
			}

			// Let's wait delay between shots first thing before trying anything else.
			if (!bFirst)
			{
				WaitBewteenShots();
			}

			// if the range is changed, then send the basic configuration
			if (bIsPointValid && !IsSimulationMode && bRangeChanged)
			{
				SendBasicConfiguration(ixPoint);
			}

			if (m_oRunner.CancellationPending)
			{
				bIsTestAbort = true;
				eResultOperation = EResultOperation.Abort;
				return;
			}

			PlotAnimatedSearchPoint(dX, dY);
			m_oRunner.NotifyStatus(this, ETestProgress.Running, string.Empty, ixPoint, m_oRunner.CurrentState, false);

			if (IsSimulationMode)
			{
				Thread.Sleep(500);
			}

			// This check runs in simulation mode too, so simulated points can also fail with
			// TooHigh results.
			if (IsAmplitudeAboveSourceMaxRange(ixPoint, ref eResultOperation))
			{
				return;
			}

			if (IsDurationTooLong() && !IsSimulationMode)
			{
				eResultOperation = EResultOperation.TimeDurationTooLong;
				return;
			}

			if (bIsPointValid && !IsSimulationMode)
			{
				List<Source> cAltSources = SendDetailedConfiguration(ixPoint);

				if (m_oRunner.CancellationPending)
				{
					bIsTestAbort = true;
					eResultOperation = EResultOperation.Abort;
					return;
				}

				ConfigureStates(ixPoint, ixPoint == ixLastPoint, cAltSources);

				if (m_oRunner.CancellationPending)
				{
					bIsTestAbort = true;
					eResultOperation = EResultOperation.Abort;
					return;
				}

				// SourceErrors is read right after the run. On any error, the method returns
				// before the timers are read.
				short nReason = BasicRunTest();

				bool bHadErrors = m_oInstrument.SourceErrors.Count > 0;
				if (bHadErrors)
				{
					m_oRunner.NotifySourceError(this, ixPoint, m_oRunner.CurrentState);
					eResultOperation = EResultOperation.SourceError;
					return;
				}

				if (m_oRunner.CancellationPending)
				{
					bIsTestAbort = true;
					eResultOperation = EResultOperation.Abort;
					return;
				}

				ProtestGetTimers oTimerMsg = m_oInstrument.UseExtendedTimerMessages
					? (ProtestGetTimers)new ProtestGetTimersExtended()
					: new ProtestGetTimers();
				oTimerMsg.Execute(m_oInstrument.Channel);

				// Timer values are in microseconds and are converted to seconds. For example,
				// 35000 becomes 0.035 s.
				dTimeValue = oTimerMsg.TimerResults[0].TimerValue / HardwareConstants.CONV_S_TO_US;
				EResultOperation eTimerOperation = TimerOperation(oTimerMsg.TimerResults[0].TimerStatus, nReason);

				if (eTimerOperation == EResultOperation.SenseCheck)
				{
					eResultOperation = EResultOperation.SenseCheck;
					return;
				}

				if (m_oRunner.CancellationPending)
				{
					bIsTestAbort = true;
					eResultOperation = EResultOperation.Abort;
					return;
				}

				// The method has already returned when bHadErrors was true, so this branch does
				// not run on this path.
				if (bHadErrors)
				{
					eResultOperation = EResultOperation.SourceError;

					//Abort after the source error
					ProtestAbort oAbortMsg = new ProtestAbort();
					oAbortMsg.Execute(m_oInstrument.Channel);
				}
			}
		}

		protected override int ProtocolStatesCount => 4;

		protected override void SetDetailedConfiguration(ProtestDetailedConfiguration oConfig, int ixPoint)
		{
			ProtestSetSourceStayOnMask oSource = new ProtestSetSourceStayOnMask
				{ SourceStayOnMask = 0xFFFF }; // all sources enabled
			oSource.Execute(m_oInstrument.Channel);

			// The source configurations are cut down to one per entry in Sources. This assumes
			// that oConfig holds at least Sources.Count of them.
			var sourceConfigTemp = oConfig.SourceConfigurations.ToArray();
			oConfig.SourceConfigurations.Clear();

			for (int i = 0; i < Sources.Count; i++)
			{
				oConfig.SourceConfigurations.Add(sourceConfigTemp[i]);
			}

			// Only the first trigger that matches the tested fault type is used. If none matches,
			// no timer is added.
			Trigger trigger = Triggers.FirstOrDefault(x => x.FaultType == TestedFaultType);

			if (trigger?.SenseInput.Trigger != null)
			{
				var oWire = trigger.SenseInput.Trigger;
				EPtSenseContact eSenseContact = oWire.DetermineSenseContact(trigger.SenseInput.Event);
				var oTimer = new PtTimerCfg
				{
					SenseContact = eSenseContact,
					EnableState = 1,
					SenseSource = oWire.F6LogicIOChannelID
				};

				// Set a single timer to sense on whatever condition is provided
				oConfig.Timers.Add(oTimer);
				oConfig.SenseContact = oTimer.SenseContact;
				oConfig.SenseSource = oTimer.SenseSource;
				oConfig.IsTimerMacro = false;
			}
		}

		protected override void ConfigureState(ProtestInputReportState oStateMsg, int ixState, int ixPoint,
			bool bLastPoint, List<Source> cAltSources)
		{
			// Set default state values not specified bet test-specific configuration
			oStateMsg.Duration = 0;
			// Every state defaults to advancing with -8; the last state defaults to -4, the end
			// state. The branches below may override this default.
			oStateMsg.NextState = (ixState == StatesCount - 1) ? (short)-4 : (short)-8;
			oStateMsg.TransitionState = -1;
			oStateMsg.NotTransitionState = -1;
			oStateMsg.SenseCheckState = -1;
			oStateMsg.NotSenseCheckState = -1;
			oStateMsg.SenseSourceName = string.Empty;
			oStateMsg.SenseContact = 0;
			// Frequencies are sent in microhertz. For example, 60 Hz becomes 60000000.
			oStateMsg.BaseFrequency.Set((int)(1e6 * RelayNominalFrequency));
			oStateMsg.AlternateFrequency.Set((int)(1e6 * RelayNominalFrequency));

			var def = oStateMsg.ActionDefinitions;
			def.Clear();

			var oldOut = oStateMsg.OutputSettings;
			oldOut.Clear();

			if (ixState == 0) // Prefault state
			{
				// Durations are sent in microseconds. For example, a prefault of 0.5 s is sent as
				// 500000.
				oStateMsg.Duration = (ulong)Math.Round(1000000 * PrefaultDuration.CurrentValueInSeconds);
				oStateMsg.NextState = -8;
			}
			else if (ixState == ProtocolStatesCount - 1) // Reset state
			{
				// The reset state always lasts 0.2 s (200000 microseconds), whatever the timing
				// settings are.
				oStateMsg.Duration = (ulong)Math.Round(1000000 * 0.2);
				oStateMsg.NextState = -4; // go to end state
				// Setting the transition state to -4 stops the timer and makes reset the final
				// state.
				oStateMsg.TransitionState = -4; // Will stop the timer and become the final state
			}
			else if (ixState != 0)
			{
				oStateMsg.NextState = -8;

				if (ixState == 1)
				{
					// In the fault state, a sense transition moves on with -8, and a failed sense
					// check goes to -6. The state lasts for GetMaximumFaultDuration, so that value
					// must be set before the states are configured.
					oStateMsg.TransitionState = -8;
					oStateMsg.SenseCheckState = -6;

					// Fault state
					oStateMsg.Duration = (ulong)Math.Round(1000000 * GetMaximumFaultDuration);
				}
				else
				{
					// extension state
					oStateMsg.Duration = (CBTripTime.CurrentValueInSeconds == 0)
						? (ulong)Math.Round(1000000 / RelayNominalFrequency)
						: (ulong)Math.Round(1000000 * CBTripTime.CurrentValueInSeconds);
				}
			}

			SetLogicOutput(oStateMsg, ixState);
			SetupState(oStateMsg, ixState, ixPoint);
		}

		protected void SetupState(ProtestInputReportState oStateMsg, int ixState, int ixPoint)
		{
			oStateMsg.SourceStates.Clear();
			double dFrequency = 1.0;
			double dTime = 1.0;

			foreach (Source oSource in Sources.Where(x => !x.IsVoltageSource))
			{
				SourceStateInfo c = GetSourceStateInfo(Sources.IndexOf(oSource), ixPoint, ixState, MaxCurrentSources);
				string sEffectiveId = GetEffectiveChannelID(Sources.IndexOf(oSource), 0);

				// Amplitudes are scaled by 1e6 before they are sent. Current sources are added
				// before voltage sources, and each keeps its order within the Sources list.
				AddSource(oStateMsg, sEffectiveId, c.Amplitude.CurrentValue * 1000000, c.Phase.CurrentValue, dFrequency,
					dTime);
			}

			foreach (Source oSource in Sources.Where(x => x.IsVoltageSource))
			{
				SourceStateInfo c = GetSourceStateInfo(Sources.IndexOf(oSource), ixPoint, ixState, MaxVoltageSources);
				string sEffectiveId = GetEffectiveChannelID(Sources.IndexOf(oSource), 0);

				AddSource(oStateMsg, sEffectiveId, c.Amplitude.CurrentValue * 1000000, c.Phase.CurrentValue, dFrequency,
					dTime);
			}
		}

		protected void WaitBewteenShots()
		{
			double dTimeBetweenShots = TimeBetweenShots.CurrentValueInSeconds;

			Stopwatch oStopWatch = new Stopwatch();
			oStopWatch.Start();

			// Take away 4 secs from 5 secs of Extend
			if (IsSimulationMode)
			{
				// In simulation mode the wait is at least 1 s.
				dTimeBetweenShots = dTimeBetweenShots < 1 ? 1 : dTimeBetweenShots;
			}
			else
			{
				// Here 4 s are subtracted, because the text above says they come from the 5 s of
				// the extend state. A setting of 4 s or less means no wait.
				dTimeBetweenShots = dTimeBetweenShots <= 4 ? 0 : dTimeBetweenShots - 4;
			}

			bool bDone = dTimeBetweenShots == 0;

			while (!bDone)
			{
				if (!IsSimulationMode)
				{
					// The wait polls every 500 ms, sends a heartbeat to the instrument, and ends
					// early when the runner's wait handle is signalled.
					if (m_oRunner.WaitHandle.WaitOne(500))
					{
						break;
					}

					m_oInstrument.Heartbeat();
				}

				// The whole seconds of the elapsed time are compared, so the loop ends about one
				// second after the target, and a wait of a minute or more ends too.
				bDone = (int)oStopWatch.Elapsed.TotalSeconds > dTimeBetweenShots;
			}

			oStopWatch.Stop();
		}

		private void SetLogicOutput(ProtestInputReportState oStateMsg, int ixState)
		{
			EFaultType eFaultType = UseAllFaults ? EFaultType.AllFaults : GetTestPointFaultType(TestedFaultType);
			TestPointFaultInfoBase oFaultInfo = GetTestPointFaultInfo(eFaultType);

			for (int i = oFaultInfo.Outputs.Count, j = 0; j < i; j++)
			{
				var oWire = oFaultInfo.Outputs[j];
				if (oWire.Enabled)
				{
					PtOutputSetting oLogicOut = new PtOutputSetting();
					oLogicOut.FrontPanelLabel = oWire.F6LogicIOChannelID;
					// All four states are sent, a zero-duration one too, so the protocol state index
					// is the state itself, as the outputs grid stores it.
					var eState = (ETestState)ixState;
					// A logic output is energised in a state only when its stored state is Closed.
					oLogicOut.OutputSetting = oFaultInfo.OutputInfo[j].GetOutputState((int)eState) == ELogicOut.Closed;
					oStateMsg.OutputSettings.Add(oLogicOut);
				}
			}
		}

		protected virtual SourceStateInfo GetSourceStateInfo(int ixSource, int ixPoint, int ixState,
			int iMaxNoOfSources)
		{
			SourceStateInfo oResult = new SourceStateInfo();
			oResult.Amplitude.SetCurrentValueAndClearFormula(0);
			oResult.Phase.SetCurrentValueAndClearFormula(0);
			Source oSource = Sources[ixSource];

			int index = Sources.Where(x => x.IsVoltageSource == oSource.IsVoltageSource).ToList().IndexOf(oSource);

			// The index is zero-based and is compared with ">", so index == iMaxNoOfSources still
			// passes. Callers must make sure the value lists have at least iMaxNoOfSources + 1
			// entries.
			if (index > iMaxNoOfSources)
			{
				return oResult;
			}

			bool bIsVoltageSource = oSource.IsVoltageSource;

			switch (ixState)
			{
				//Prefault State
				case 0:
					oResult.Amplitude.SetCurrentValueAndClearFormula(
						bIsVoltageSource ? PrefaultValues[index].Voltage.Magnitude : PrefaultValues[index].Current.Magnitude);
					oResult.Phase.SetCurrentValueAndClearFormula(
						bIsVoltageSource ? PrefaultValues[index].Voltage.Angle : PrefaultValues[index].Current.Angle);
					break;
				//Fault State
				case 1:
					// When the CT points towards the bus, the fault current is reversed by 180
					// degrees in the fault state only. The extend state below sends the angle
					// without this reversal.
					var dCurrentAngle = CTDirection == ECTDirection.TowardsBus
						? FaultValues[index].Current.Angle + 180
						: FaultValues[index].Current.Angle;
					oResult.Amplitude.SetCurrentValueAndClearFormula(
						bIsVoltageSource ? FaultValues[index].Voltage.Magnitude : FaultValues[index].Current.Magnitude);
					oResult.Phase.SetCurrentValueAndClearFormula(
						bIsVoltageSource ? FaultValues[index].Voltage.Angle : Polar.Deg.Normalize(dCurrentAngle));
					break;
				//Extend State
				case 2:
					oResult.Amplitude.SetCurrentValueAndClearFormula(
						bIsVoltageSource ? FaultValues[index].Voltage.Magnitude : FaultValues[index].Current.Magnitude);
					oResult.Phase.SetCurrentValueAndClearFormula(bIsVoltageSource
						? FaultValues[index].Voltage.Angle
						: FaultValues[index].Current.Angle);
					break;
				//Reset State
				case 3:
					oResult.Amplitude.SetCurrentValueAndClearFormula(0);
					oResult.Phase.SetCurrentValueAndClearFormula(0);
					break;
			}

			return oResult;
		}

		protected virtual int GetSourceIndex(int ixSource)
		{
			Source oSource = Sources[ixSource];

			int sourceIndex = Sources.Where(x => x.IsVoltageSource == oSource.IsVoltageSource).ToList().IndexOf(oSource);

			return sourceIndex;
		}

		/// <summary>
		///   Turns off the Output Voltage and Current.
		/// </summary>
		public override void TurnOffSources()
		{
			var oAbortMsg = new ProtestAbort { TurnOffBattery = BatteryOffAtTestAbort };
			oAbortMsg.Execute(m_oInstrument.Channel);
		}

		#region Private/Helper methods

		public void EnsureTestFaultKey(EFaultType eFaultType)
		{
			if (!m_cTestFaults.Dictionary.ContainsKey(eFaultType))
			{
				m_cTestFaults.Dictionary[eFaultType] = false;
			}
		}

		public bool HasSelectedElement(EFaultType eFaultType)
		{
			ElementFaultInfoBase oInfo = GetElementFaultInfo(eFaultType);

			// A missing element info counts as not selected.
			if (oInfo == null)
			{
				return false;
			}

			return oInfo.Enabled.Any(e => e.CurrentValue);
		}

		/// <summary>
		///   Returns the format string to use for formatting a result based on its test type and whether the result
		///   has multiple combined entry for display purposes.
		/// </summary>
		/// <param name="eType"></param>
		/// <param name="bIsMultiple">
		///   Writes with the extra space when you're in TIF mode and need multiple values in the same
		///   column, like for directional.
		/// </param>
		/// <param name="bNoUnit">Excludes the escaped value of the result unit</param>
		/// <returns></returns>
		public string GetFormatString(ETestPointType eType, bool bIsMultiple = false, bool bNoUnit = false)
		{
			string sUnit = bIsMultiple ? string.Empty : GenericResponseTest.GetUnits(eType);

			if (bIsMultiple)
			{
				return GetMultipleFormat(eType);
			}

			if (bNoUnit)
			{
				return GetFormat(eType);
			}

			return GetFormat(eType) + " " + UnitsConverterBase.EscapedFormatString(sUnit);
		}

		public string GetTimeUnits(EDisplayUnitsTime eUnits)
		{
			switch (eUnits)
			{
				case EDisplayUnitsTime.Cycles:
					return CysaRo.LocalizedStrings.SR.EDisplayUnitsTime_Cycles_SYMBOL;
				case EDisplayUnitsTime.Seconds:
					return CysaRo.LocalizedStrings.SR.EDisplayUnitsTime_Seconds_SYMBOL;
				default:
					return CysaRo.LocalizedStrings.SR.EDisplayUnitsTime_Milliseconds_SYMBOL;
			}
		}

		public string GetTestFaultLabel(EFaultType eTestFaultType)
		{
			string[] vLabels =
				{ m_oRelay.PhaseSymbolA, m_oRelay.PhaseSymbolB, m_oRelay.PhaseSymbolC };
			switch (eTestFaultType)
			{
				case EFaultType.AN:
					return vLabels[0] + "N";
				case EFaultType.BN:
					return vLabels[1] + "N";
				case EFaultType.CN:
					return vLabels[2] + "N";
				case EFaultType.AB:
					return vLabels[0] + vLabels[1];
				case EFaultType.BC:
					return vLabels[1] + vLabels[2];
				case EFaultType.CA:
					return vLabels[2] + vLabels[0];
				case EFaultType.ABC:
					return m_oRelay.PhaseNamesString;
				case EFaultType.ZeroSequence:
					return "ZS";
				case EFaultType.NegativeSequence:
					return "NS";
				default:
					return Enum.GetName(typeof(EFaultType), eTestFaultType);
			}
		}

		public virtual int SourceCountForRole(ESourceRole eRole)
		{
			return eRole == ESourceRole.TestVoltage || eRole == ESourceRole.TestCurrent ? 3 : 1;
		}

		/// <summary>
		///   Gets list of source roles map this tests.
		/// </summary>
		/// <remarks>Used for the Report Viewer Screen column headings.</remarks>
		public List<string> GetSourceRoles()
		{
			List<string> oRoleList = new List<string>();

			List<ESourceRole> oVoltageRoleList = TestSourceRoles.Where(r => IsRoleVoltage(r)).ToList();
			List<ESourceRole> oCurrentRoleList = TestSourceRoles.Where(r => !IsRoleVoltage(r)).ToList();

			int iCurrentVoltageRoleIndex = 0;
			int iCurrentCurrentRoleIndex = 0;

			int iVoltageRoleSourceOrdinal = 0;
			int iCurrentRoleSourceOrdinal = 0;

			foreach (Source oSource in Sources)
			{
				ESourceRole eRole;
				string sApparatusPrefix = null;

				if (oSource.IsVoltageSource)
				{
					if (iCurrentVoltageRoleIndex == oVoltageRoleList.Count)
					{
						eRole = ESourceRole.None;
					}
					else
					{
						eRole = oVoltageRoleList[iCurrentVoltageRoleIndex];
						int iVoltageRoleSourceCount = SourceCountForRole(eRole);
						if (iVoltageRoleSourceCount > 1)
						{
							sApparatusPrefix = Relay.GetPhaseLabel(iVoltageRoleSourceOrdinal, false);
						}

						if (++iVoltageRoleSourceOrdinal == iVoltageRoleSourceCount)
						{
							iCurrentVoltageRoleIndex++;
							iVoltageRoleSourceOrdinal = 0;
						}
					}
				}
				else
				{
					if (iCurrentCurrentRoleIndex == oCurrentRoleList.Count)
					{
						eRole = ESourceRole.None;
					}
					else
					{
						eRole = oCurrentRoleList[iCurrentCurrentRoleIndex];
						int iCurrentRoleSourceCount = SourceCountForRole(eRole);
						if (iCurrentRoleSourceCount > 1)
						{
							sApparatusPrefix = Relay.GetPhaseLabel(iCurrentRoleSourceOrdinal, true);
						}

						if (++iCurrentRoleSourceOrdinal == iCurrentRoleSourceCount)
						{
							iCurrentCurrentRoleIndex++;
							iCurrentRoleSourceOrdinal = 0;
						}
					}
				}

				string sRoleName = string.Empty;

				if (eRole != ESourceRole.None)
				{
					sRoleName = F6Shared.Localizer.EnumString(typeof(ESourceRole), eRole);
				}

				// incorporate potential phase prefix
				if (sApparatusPrefix != null)
				{
					sRoleName += String.Format(" ({0})", sApparatusPrefix);
				}

				oRoleList.Add(sRoleName);
			}

			return oRoleList;
		}

		/// <summary>
		///   Validation override.
		/// </summary>
		/// <param name="oResult"></param>
		public override void ValidateParameters(Validation.ValidationResult oResult)
		{
			bool bHasElements = false;

			foreach (EFaultType e in ElementFaultTypes)
			{
				if (HasSelectedElement(e))
				{
					bHasElements = true;
				}
			}

			if (!bHasElements)
			{
				oResult.AddError(Validation.Messages.EValidationMessages.MustHaveElements);
				return;
			}

			if (ProtocolPointsCount == 0)
			{
				oResult.AddError(Validation.Messages.EValidationMessages.MustHaveTestPoints);
			}

			// The hardware sources plus the SV sources of each kind must reach the counts set by
			// SetMaxSources.
			if (m_oConfig.VoltageSourceCount + VoltageSourceSVCount < MaxVoltageSources ||
			    m_oConfig.CurrentSourceCount + CurrentSourceSVCount < MaxCurrentSources)
			{
				string[] args =
				{
					Convert.ToString(MaxVoltageSources),
					Convert.ToString(MaxCurrentSources)
				};
				oResult.AddError(Validation.Messages.EValidationMessages.MinimumSourcesRequiredToConductTest, args);
			}
		}

		protected string GetFormat(ETestPointType eType)
		{
			switch (eType)
			{
				case ETestPointType.Angle:
					return "#0.00 ";
				case ETestPointType.Voltage:
					return "#0.00 ";
				case ETestPointType.Current:
					return "#0.000";
				case ETestPointType.PhaseAngle:
					return "#0.00 ";
				case ETestPointType.Freq:
					return "#0.00 ";
				case ETestPointType.Ohms:
					return "#0.000";
				case ETestPointType.VperHz:
					return "#0.00 ";
				default:
					return string.Empty;
			}
		}

		protected string GetMultipleFormat(ETestPointType eType)
		{
			switch (eType)
			{
				case ETestPointType.Voltage:
					return "#0.00000";
				case ETestPointType.Current:
					return "#0.000  ";
				case ETestPointType.Freq:
					return "#0.00000";
				case ETestPointType.VperHz:
					return "#0.000  ";
				default:
					return string.Empty;
			}
		}

		private void EnsureSelectedPoinIndexKey(EFaultType eTestPointFaultType)
		{
			if (!m_cSelectedPointIndexes.Dictionary.ContainsKey(eTestPointFaultType))
			{
				// A selected point index of -1 means no point has been selected yet.
				m_cSelectedPointIndexes.Dictionary[eTestPointFaultType] = -1;
			}
		}

		/// <summary>
		///   Determines if the test fault duration times exceed certain instrument limits.
		/// </summary>
		/// <returns></returns>
		private bool IsDurationTooLong()
		{
			// The duration limit applies only to the F6150 class.
			if (m_oConfig.InstrumentClass != EInstrumentClass.F6150)
			{
				return false;
			}

			bool bTooLong = false;

			//Only current transient sources supported for psc.
			for (int i = 0; i < Sources.Count; i++)
			{
				if (!Sources[i].IsVoltageSource && !Sources[i].IsSVSource
				    && Sources[i].EffectiveSourceType(i, false) == ESource.Transient
				    && GetMaximumFaultDuration > 1.5)
				{
					return true;
				}
			}

			return bTooLong;
		}

		#endregion
	}
}
