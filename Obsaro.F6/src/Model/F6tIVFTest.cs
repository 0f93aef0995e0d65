/*
 * Shared base for timed tests that plot operate time against a multiple of pickup or against a
 * test value, with separate over and under time plots. The TimePlot property decides whether fault
 * selection, scale and selected point index use the inherited over storage or this class's under
 * dictionaries, and which point list each fault info hands back. Point editing methods all end in
 * AddOrUpdateTestPoint, which derives a point's multiple, test value, expected time and tolerances
 * from the enabled elements of the selected fault spec. RunTest walks the plots from GetTimePlots,
 * then each fault to run, then each point; RunPoint has the subclass's CalculateTestValues build
 * source values, runs the point, and classifies the result against the duration from
 * FindMaxFaultDuration.
 */
using System;
using System.Xml;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Linq;


using System.Windows.Forms;

using Obsaro.Util;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;

using System.Xml.Serialization;
using Obsaro.F6.Services;
using System.Drawing;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// A/V and V/Hz, timed F6 tests have overlaps between them.  Goal of this class is to consolidate features that are common to these tests.
	/// </summary>
	[Serializable]
	public abstract class F6tIVFTest : F6tTestBase
	{
		//A dictionay to save the selections made for Under-Xx test. Using DictionarySerializer instead of Dictionary in order to save complex types. 
		//Using over-xx selection where ever not selected.
		protected DictionarySerializer<EFaultType, bool> m_cTestFaultsUnder = new DictionarySerializer<EFaultType, bool>();
		/// <summary>
		/// Scale chosen per fault type for the over plot; GetScale adds a missing key as
		/// EScale.Multiples, so a read can also write, and that default is then serialized through
		/// XML_ScalesOver.
		/// </summary>
		protected DictionarySerializer<EFaultType, EScale> m_cScalesOver = new DictionarySerializer<EFaultType, EScale>();
		/// <summary>
		/// Under-plot counterpart of m_cScalesOver, chosen whenever the bUnder argument is true.
		/// </summary>
		protected DictionarySerializer<EFaultType, EScale> m_cScalesUnder = new DictionarySerializer<EFaultType, EScale>();
		/// <summary>
		/// Selected point index per fault type for the under plot only; over indexes stay with the
		/// base class, and a key never set reads back as -1 through
		/// EnsureSelectedPoinIndexUnderKey.
		/// </summary>
		protected DictionarySerializer<EFaultType, int> m_cSelectedPointIndexesUnder = new DictionarySerializer<EFaultType, int>();

		protected const double MINMULTIPLEOVER = 0.8;
		protected const double MINMULTIPLEUNDER = 0.002;
		/// <summary>
		/// Also the multiple that InsertTestPointAt gives a new first point on the over plot.
		/// </summary>
		protected const double MAXMULTIPLEUNDER = 1.1;
		protected const double MINFREQUENCY = 0.1;

		/// <summary>
		/// One static list shared by all instances and returned as is by TestSourceRoles, so a
		/// caller that changed it would change it for every test.
		/// </summary>
		private static readonly List<ESourceRole> s_cSourceRoles = new List<ESourceRole> { ESourceRole.TestVoltage, ESourceRole.TestCurrent };

		protected F6tIVFTest()
			: base()
		{
		}

		/// <summary>
		/// Rated value used to convert between multiples and test values: AddOrUpdateTestPoint
		/// stores Value as multiple times this, and AddSingleTestPoint divides a test value by it.
		/// </summary>
		public abstract double GetElementRatedValue(EFaultType eTestPointFaultType, bool dUnder = false);
		/// <summary>
		/// Limits read by CheckMinMax; bIsMultiple true asks for limits in multiples, false for
		/// limits in test values.
		/// </summary>
		public abstract double GetMaxMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType, int iSetElementIndex);
		public abstract double GetMinMutltipleOrTestValue(bool bIsMultiple, EFaultType eTestPointFaultType, int iSetElementIndex);
		/// <summary>
		/// Receives the point's multiple already scaled by GetSetValueFactor, plus its test value
		/// and element index, and computes the source values for that one point; used by RunPoint
		/// and by the phasor preview.
		/// </summary>
		protected abstract void CalculateTestValues(EFaultType eFaultType, double dMultiple, double dTestValue, int ixSetElement);

		/// <summary>
		/// Describes whether this test is Under-Voltage-X or Under-Frequency-X
		/// </summary>
		[XmlAttribute("time-plot")]
		public ETimePlot TimePlot { get; set; }

		/// <summary>
		/// The setter replaces the whole over-scale store with what value.SetDictionary() returns,
		/// so scales read from XML overwrite any earlier entries.
		/// </summary>
		[XmlElement("scales-over")]
		public DictionarySerializer<EFaultType, EScale> XML_ScalesOver
		{
			get { return m_cScalesOver.GetDictionary(); }
			set { m_cScalesOver = value.SetDictionary(); }
		}

		/// <summary>
		/// Same pattern as XML_ScalesOver, for the under-plot scales.
		/// </summary>
		[XmlElement("scales-under")]
		public DictionarySerializer<EFaultType, EScale> XML_ScalesUnder
		{
			get { return m_cScalesUnder.GetDictionary(); }
			set { m_cScalesUnder = value.SetDictionary(); }
		}

		[XmlIgnore]
		public override List<ESourceRole> TestSourceRoles
		{
			get
			{
				return s_cSourceRoles; 
			}
		}

		/// <summary>
		/// Stores the relay after the base hookup, since FindMaxFaultDuration reads its nominal
		/// frequency, then copies its phase names and reapplies the current TestPointConverter to
		/// the existing points of the current TimePlot.
		/// </summary>
		public override void OnRelayHookup(Relay oRelay)
		{
			base.OnRelayHookup(oRelay);
			m_oRelay = oRelay;
			GetPhaseNames = oRelay.PhaseNamesString;
			SetTestPointConverter();
		}

		/// <summary>
		/// Follows TimePlot, which RunTest reassigns while looping, so during a run this reflects
		/// the plot currently being run.
		/// </summary>
		[XmlIgnore]
		public bool IsUnderXxTest { get { return TimePlot == ETimePlot.Under; } }
		/// <summary>Test has at least one point, or does not require points</summary>
		[XmlIgnore]
		public override bool HasPoints
		{
			get
			{
				// Check to see if any of the test types have points
				foreach (EFaultType eFaultType in TestPointFaultTypes)
				{
					// Only the point list of the current TimePlot is checked; points held only on
					// the other plot do not count, and a missing fault info or list counts as
					// none.
					F6tIVFTestPointFaultInfo oFaultInfo = GetTestPointFaultInfoIVF(eFaultType);

					// Counts as having points when at least one point is present.
					if (oFaultInfo != null && oFaultInfo.GetTestPoints(TimePlot)?.Count > 0)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Prefault voltages come from the relay function's nominal phase-phase and phase-neutral
		/// values; prefault current is zeroed.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			PrefaultVoltagePhPh.CurrentValue = RelayFunction.NominalVoltagePhPh.CurrentValue;
			PrefaultVoltagePhN.CurrentValue = RelayFunction.NominalVoltagePhN.CurrentValue;
			PrefaultCurrent.CurrentValue = 0;
		}

		/// <summary>
		/// Needs a selected fault spec for the type; when that spec has no multiplier holder for
		/// the chosen plot the result is 0.
		/// </summary>
		protected double GetMultiplier(EFaultType eTestPointFaultType, bool bUnder)
		{
			return GetFaultSpec(eTestPointFaultType).MultiplierHolder(bUnder)?.CurrentValue ?? 0;
		}
		
		/// <summary>
		/// The under plot reads its own selection dictionary, so under and over runs keep
		/// independent fault selections.
		/// </summary>
		protected override Dictionary<EFaultType, bool> SelectedFaults
		{
			get
			{
				if (IsUnderXxTest)
				{
					return m_cTestFaultsUnder.Dictionary;
				}
				else
				{
					return base.SelectedFaults;
				}
			}
		}

		/// <summary>
		/// GetFaultInfoTime casts element fault infos back to ElementFaultInfoTime, which holds
		/// because this factory creates them.
		/// </summary>
		protected override ElementFaultInfoBase MakeNewElementFaultInfo(EFaultType eFaultType)
		{
			return new ElementFaultInfoTime()	{ FaultType = eFaultType };
		}

		/// <summary>
		/// GetTestPointFaultInfoIVF relies on this factory for its cast to
		/// F6tIVFTestPointFaultInfo.
		/// </summary>
		protected override TestPointFaultInfoBase MakeNewTestPointFaultInfo(EFaultType eFaultType)
		{
			return new F6tIVFTestPointFaultInfo() { FaultType = eFaultType };
		}

		/// <summary>
		/// Turning CalculateMaxDuration on makes FindMaxFaultDuration use one duration derived from
		/// all points rather than a per-point value.
		/// </summary>
		public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
		{
			base.InitializeNewTest(oRelay, oCloneTest);

			// Calculate max test duration
			CalculateMaxDuration.CurrentValue = true;
		}

		/// <summary>
		/// Under selections written here are what GetTimePlots checks with ContainsValue(true) to
		/// decide whether the under plot runs.
		/// </summary>
		public override void SetTestFaultSelectedToRun(EFaultType eFaultType, bool bStatus)
		{
			if (TimePlot == ETimePlot.Under)
			{
				m_cTestFaultsUnder.Dictionary[eFaultType] = bStatus;
			}
			else
			{
				base.SetTestFaultSelectedToRun(eFaultType, bStatus);
			}
		}

		public override bool IsTestFaultSelectedToRun(EFaultType eFaultType)
		{
			if (TimePlot == ETimePlot.Under)
			{
				// A fault type never set for under reads as not selected.
				bool bSelected;
				return m_cTestFaultsUnder.Dictionary.TryGetValue(eFaultType, out bSelected) && bSelected;
			}
			// Over-plot selection, and any plot other than Under, is answered by the base class.
			return base.IsTestFaultSelectedToRun(eFaultType);
		}

		/// <summary>
		/// Stores the scale for the fault type in the under or over store picked by bUnder, adding
		/// the key if it is new.
		/// </summary>
		public void SetScale(EFaultType eFaultType, EScale eScale, bool bUnder)
		{
			DictionarySerializer<EFaultType,EScale> cScales = bUnder ? m_cScalesUnder : m_cScalesOver;
			if (!cScales.Dictionary.ContainsKey(eFaultType))
			{
				cScales.Dictionary[eFaultType] = EScale.Multiples;
			}
			cScales.Dictionary[eFaultType] = eScale;
		}

		/// <summary>
		/// A fault type with no stored scale is added as Multiples before it is returned, e.g. a
		/// fresh test returns Multiples for every type.
		/// </summary>
		public EScale GetScale(EFaultType eFaultType, bool bUnder)
		{
			DictionarySerializer<EFaultType,EScale> cScales = bUnder ? m_cScalesUnder : m_cScalesOver;
			if (!cScales.Dictionary.ContainsKey(eFaultType))
			{
				cScales.Dictionary[eFaultType] = EScale.Multiples;
			}
			return cScales.Dictionary[eFaultType];
		}

		/// <summary>
		/// Under indexes go to this class's dictionary; every other plot defers to the base.
		/// </summary>
		public override void SetSelectedPointIndex(EFaultType eTestPointFaultType, int ix)
		{
			if (TimePlot == ETimePlot.Under)
			{
				EnsureSelectedPoinIndexUnderKey(eTestPointFaultType);
				m_cSelectedPointIndexesUnder.Dictionary[eTestPointFaultType] = ix;
			}
			else
			{
				base.SetSelectedPointIndex(eTestPointFaultType, ix);
			}
		}
		
		/// <summary>
		/// Returns -1 for an under-plot fault type whose index was never set.
		/// </summary>
		public override int GetSelectedPointIndex(EFaultType eTestPointFaultType)
		{
			if (TimePlot == ETimePlot.Under)
			{
				EnsureSelectedPoinIndexUnderKey(eTestPointFaultType);
				return m_cSelectedPointIndexesUnder.Dictionary[eTestPointFaultType];
			}
			return base.GetSelectedPointIndex(eTestPointFaultType);  
		}

		/// <summary>
		/// Counts points on the current TimePlot, giving 0 when the fault info or its list is
		/// missing.
		/// </summary>
		public override int GetNumberOfTestPoints(EFaultType eTestPointFaultType)
		{
			return GetTestPointFaultInfoIVF(eTestPointFaultType)?.GetTestPoints(TimePlot)?.Count ?? 0;
		}

		/// <summary>
		/// Builds a new IVFPointsPlot on every call, syncs it with this test, the run and the fault
		/// type, and renders it; without a relay function no image is made.
		/// </summary>
		public override Image GetResultPlot(TestRun oTestRun, EFaultType eFaultType)
		{
			if (!HasRelayFunction)
			{
				return null;
			}

			IVFPointsPlot oPointsPlot = new IVFPointsPlot();
			oPointsPlot.ResyncTestPointsPlot(this, oTestRun, TestType, eFaultType, true);
			return oPointsPlot.GetPlotImage();
		}

		/// <summary>
		/// Reads the points of TestedFaultType on the current TimePlot, so RunTest assigns both
		/// before using this count.
		/// </summary>
		public override int ProtocolPointsCount
		{
			get
			{
				F6tIVFTestPointFaultInfo oTestPointsFaultInfo = GetTestPointFaultInfoIVF(TestedFaultType);

				return oTestPointsFaultInfo == null ? 0 : (oTestPointsFaultInfo.GetTestPoints(TimePlot)?.Count ?? 0);
			}
		}

		protected override bool RunTest()
		{
			bool bTestComplete = false;
			bool bFirst = true;

			// Source values and previous range are initialized once per run, not per plot or per
			// fault.
			InitializeSourceValues();
			InitializePreviousRange();

			bool bIsTestAbort = false;
			// TimePlot is assigned here so every point-list accessor, selection lookup and
			// IsUnderXxTest follow the plot being run; after the run it keeps the last plot
			// visited.
			foreach (ETimePlot eTimePlot in GetTimePlots())
			{
				TimePlot = eTimePlot;

				m_oRunner.Progress = ETestProgress.NewTimePlot;

				// Read after TimePlot is set, since under and over plots keep separate fault
				// selections.
				List<EFaultType> aFaultTypes = FaultsToRun();

				// A true result from ValidateFaultsToRun ends the whole run with false, not only
				// this plot.
				if (ValidateFaultsToRun(aFaultTypes.Count))
				{
					return false;
				}

				// bFirst turns false once any point has run, so the 500 ms pause only comes before
				// later plots.
				if (!bFirst)
				{
					Thread.Sleep(500);
				}

				foreach (EFaultType eFaultType in aFaultTypes)
				{
					TestedFaultType = eFaultType;

					// Source maxima are set for the fault before it is validated, and a failed
					// ValidateF6Test ends the whole run with false.
					SetMaxSources(eFaultType);

					if (!ValidateF6Test())
					{
						return false;
					}

					// Read after TestedFaultType is set, since ProtocolPointsCount uses it.
					int ixResults = ProtocolPointsCount;

					if (bIsTestAbort)
					{
						break;
					}

					// Update the current fault type for the report
					m_oRunner.CurrentFaultType = eFaultType;
					m_oRunner.Progress = ETestProgress.NewFault;

					// Advance to the last valid point.
					int ixLastPoint = -1;
					// ixLastPoint stays -1 when no point is valid and is passed unchanged to every
					// RunPoint call for this fault.
					for (int i = 0; i < ixResults; i++)
					{
						if (IsProtocolPointValid(i))
						{
							ixLastPoint = i;
						}
					}

					int start = 0;
					int stop = ixResults;
					// Single-point mode runs only StartPoint; one empty TestPointResult is stored
					// for each earlier index, e.g. StartPoint 3 stores three before the point's
					// own result.
					if ( m_oRunner.TestRunOptions == ETestRunOptions.SinglePoint)
					{
						start = m_oRunner.StartPoint;
						stop = start + 1;
						for (int i = 0; i < start ; i++)
						{
							TestPointResult currentResult = new TestPointResult();
							CurrentTestRun.SetF6tTestPointResult(eFaultType, TimePlot, currentResult);
						}

					}

					for (int ixPoint = start; ixPoint < stop; ixPoint++)
					{
						if (bIsTestAbort)
						{
							break;
						}

						bool bDoPointTest = IsProtocolPointValid(ixPoint);

						// A fresh result is stored only for indexes below ResultsCount; an invalid
						// point's result is marked with NoPrimaryResult(true) before RunPoint is
						// called for it.
						if (ixPoint < ResultsCount)
						{
							TestPointResult oResult = new TestPointResult();
							CurrentTestRun.SetF6tTestPointResult(eFaultType, TimePlot, oResult);
							//RESET RESULTS
							if (!bDoPointTest)
							{
								oResult.NoPrimaryResult(true);
							}
						}

						m_iCurrentPoint = ixPoint;
						// bTestComplete is overwritten by each point, so the run's return value is
						// the outcome of the last point run.
						bTestComplete = RunPoint(ixPoint, bDoPointTest, ixLastPoint, ref bIsTestAbort, eFaultType, ref bFirst);

						bFirst = false;

						if (bIsTestAbort)
						{
							break;
						}

						// Reset State display
						m_oRunner.CurrentState = -1;
						m_iCurrentState = -1;
					}
				}
			}
			// The next due date is reset only after a full run whose last RunPoint returned true;
			// single-point runs never reset it.
			if (bTestComplete && m_oRunner.TestRunOptions != ETestRunOptions.SinglePoint)
			{
				// Force extra test duration between protection element tests
				ParentPSPlan.ResetNextTestDueDate();
			}
			return bTestComplete;
		}

		protected override bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref bool bFirst)
		{
			double dResult = 0;
			double dMaxDuration = 0;
			double dMultiple = 0;
			double dMaximum = 0;
			bool bIsTestExecuted = false;

			// Cancellation is checked before any work and raises the abort flag, which makes every
			// enclosing loop in RunTest break.
			if (m_oRunner.CancellationPending)
			{
				bIsTestAbort = true;
				return false;
			}

			EResultExpected eExpected = EResultExpected.None;
			EResultOperation eOperation = EResultOperation.Undefined;
			F6tIVFTestPointFaultInfo oTestPointsFaultInfo = GetTestPointFaultInfoIVF(eFaultType);
			EFaultType eElementFaultType = GetElementFaultType(GetTestPointFaultType(eFaultType));

			// With no fault info or no point list the point is skipped and false is returned,
			// without setting the abort flag.
			if (oTestPointsFaultInfo == null || oTestPointsFaultInfo.GetTestPoints(TimePlot) == null)
			{
				return bIsTestExecuted;
			}

			FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = oTestPointsFaultInfo.GetTestPoints(TimePlot);
			// The duration found for this point is also written to GetMaximumFaultDuration and
			// serves as the limit for classifying the result.
			dMaxDuration = dMaximum = GetMaximumFaultDuration = FindMaxFaultDuration( oTestPoints, ixPoint);
			// The point's multiple is scaled to its element, e.g. multiple 1.2 on an element whose
			// pickup multiplier is twice that of the first element gives 2.4.
			dMultiple = oTestPoints[ixPoint].Multiple.CurrentValue * GetSetValueFactor(oTestPoints[ixPoint].SetElementIndex, eElementFaultType);
			// An upper tolerance of type NoOperation is treated as unbounded, so a late result on
			// such a point with expected operation is classified FDS.
			double maxTol = (((F6tTolerances)oTestPoints[ixPoint].Expected.Tolerance).MaxType == EToleranceValueType.NoOperation) ? double.MaxValue : oTestPoints[ixPoint].Expected.Tolerance.TolerancePlus;
			eExpected = oTestPoints[ixPoint].Expected.Operation;

			// Source values must be computed before Run so the point is run with this point's
			// values.
			CalculateTestValues(eFaultType, dMultiple, oTestPoints[ixPoint].Value.CurrentValue, oTestPoints[ixPoint].SetElementIndex);

			// Perform the test
			bool bNewRange = IsRangeChanged(ixPoint) || m_bConfigChanged;

			Run(bNewRange, bFirst, ixPoint, bIsPointValid, ixLastPoint, ref dResult, ref bIsTestAbort, ref eOperation, 0, 0);
			bFirst = false;
			// m_bConfigChanged is cleared after the first Run, so only the first point after a
			// configuration change forces a new range for that reason.
			m_bConfigChanged = false;

			if (IsSimulationMode)
			{
				// In simulation mode the measured time is replaced by one derived from the
				// expected value before classification.
				dResult = GetSimulationModeTime(oTestPoints[ixPoint].Expected.Value.CurrentValue);
			}

			// When CheckRunTestError reports true, the operation Run returned is recorded as is,
			// without comparing against the duration.
			if (CheckRunTestError(eOperation))
			{
				ProcessResults(ixPoint, dResult, eOperation, eFaultType);
				bIsTestExecuted = true;
			}
			else       // otherwise test was completed, determine if relay operated
			{
				// Example with a 1.05 s limit: 0.8 s is Operation; 1.3 s with expected operation
				// and plus tolerance 2.0 s is FDS; 1.3 s with plus tolerance 1.0 s is NoOperation.
				if (dResult <= dMaximum)
				{
					eOperation = EResultOperation.Operation;
					if (PlaySoundOnRelayOp.CurrentValue)
					{
						PlaySound();
					}
				}
				else if (maxTol > dMaximum && eExpected == EResultExpected.Operation)   // result is expected op, and max tolerance > max fault duration
				{
					eOperation = EResultOperation.FDS;
				}
				else
				{
					eOperation = EResultOperation.NoOperation;
				}
				ProcessResults(ixPoint, dResult, eOperation, eFaultType);
				bIsTestExecuted = true;
			}
			return bIsTestExecuted;
		}

		/// <summary>
		/// Records the point's unscaled multiple, element index, test value and the result against
		/// its expected value into a new F6tResultInfoIVF, which becomes the primary result of the
		/// point's current result; the fault info must exist for the current plot.
		/// </summary>
		protected void ProcessResults(int ixPoint, double dValue, EResultOperation eOperation, EFaultType eFaultType)
		{
			TestPointResult oCurrentResult = GetCurrentResultForPoint(ixPoint, eFaultType, TimePlot);
			F6tResultInfoIVF oResultInfo = new F6tResultInfoIVF();
			FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = GetTestPointFaultInfoIVF(eFaultType).GetTestPoints(TimePlot);

			oResultInfo.FaultType = eFaultType;
			oResultInfo.Multiple = oTestPoints[ixPoint].Multiple.CurrentValue;
			oResultInfo.SetElementIndex = oTestPoints[ixPoint].SetElementIndex;
			oResultInfo.Value = oTestPoints[ixPoint].Value.CurrentValue;
			oResultInfo.Set(eOperation, dValue, oTestPoints[ixPoint].Expected, DisplayErrorAs);
			oCurrentResult.PrimaryResult = oResultInfo;
		}

		/// <summary>
		/// After the base calculations every test point fault type has its points recomputed, for
		/// the current TimePlot only.
		/// </summary>
		protected override void  BasicPerformAllCalculations()
		{
			base.BasicPerformAllCalculations();
			foreach (EFaultType eFaultType in this.TestPointFaultTypes)
			{
				UpdateTestPoints(eFaultType);
			}
		}

		/// <summary>
		/// Points of the current TimePlot; null when the fault type has no fault info.
		/// </summary>
		public override IEnumerable<F6tTestPoint> F6tTestPointsList(EFaultType eTestPointFaultType)
		{
			return GetTestPointFaultInfoIVF(eTestPointFaultType)?.GetTestPoints(TimePlot);
		}

		public ElementFaultInfoTime GetFaultInfoTime(EFaultType eFaultType)
		{
			return (ElementFaultInfoTime)GetElementFaultInfo(eFaultType);
		}

		/// <summary>
		/// The fault type is first mapped through GetTestPointFaultType, so callers may pass either
		/// kind.
		/// </summary>
		private F6tIVFTestPointFaultInfo GetTestPointFaultInfoIVF(EFaultType eFaultType)
		{
			return (F6tIVFTestPointFaultInfo)GetTestPointFaultInfo(GetTestPointFaultType(eFaultType));
		}

		public FormulaOwnerCollection<F6tTestPointIVF> GetTestPoints(EFaultType eFaultType)
		{
			return GetTestPointFaultInfoIVF(eFaultType)?.GetTestPoints(TimePlot);
		}

		/// <summary>
		/// A negative index counts from the end: -1 becomes Count and appends, -2 inserts before
		/// the last point. The new point then gets a default multiple via UpdateTestPoint.
		/// </summary>
		public void InsertTestPointAt(int ixPoint, EFaultType eTestPointFaultType, int iSetElementIndex)
		{
			FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = GetTestPoints(eTestPointFaultType);

			F6tTestPointIVF oNewPoint = new F6tTestPointIVF() { TestPointConverter = TestPointConverter, SetElementIndex = iSetElementIndex };

			if (oTestPoints == null)
			{
				AddEmptyTestPoint(eTestPointFaultType, oNewPoint);
			}
			else
			{
				// Index adjustment only applies to an existing list; a new list takes the point
				// through AddEmptyTestPoint.
				if (ixPoint < 0)
				{
					ixPoint += oTestPoints.Count + 1;
				}
				oTestPoints.Insert(ixPoint, oNewPoint);
			}
			double dMultiple = 0;
			// The default follows the point before it, which is oTestPoints[ixPoint - 1] after
			// insertion: under halves it and over multiplies it by 1.5, e.g. 2.0 becomes 1.0 or
			// 3.0; a first point starts at 0.9 or MAXMULTIPLEUNDER.
			if (IsUnderXxTest)
			{
				dMultiple = (ixPoint <= 0) ? 0.9 : oTestPoints[ixPoint - 1].Multiple.CurrentValue * 0.5;
			}
			else
			{
				dMultiple = (ixPoint <= 0) ? MAXMULTIPLEUNDER : oTestPoints[ixPoint - 1].Multiple.CurrentValue * 1.5;
			}
			
			UpdateTestPoint(dMultiple, ixPoint, eTestPointFaultType, false);
		}

		/// <summary>
		/// Removes from the current TimePlot's list only.
		/// </summary>
		public void RemoveTestPointAt(int ixPos, EFaultType eFaultType)
		{
			GetTestPoints(eFaultType).RemoveAt(ixPos);
		}

		/// <summary>
		/// Clears the current TimePlot's list; nothing happens when no list exists.
		/// </summary>
		public void RemoveTestPointAll(EFaultType eFaultType)
		{
			FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = GetTestPoints(eFaultType);
			if (oTestPoints != null)
			{
				oTestPoints.Clear();
			}
		}


		/// <summary>
		/// For timed tests, is there a selected element that can be tested
		/// </summary>
		public bool HasSelectedElement(EFaultType eFaultType, bool bIsUnder)
		{
			// A V/Hz characteristic test uses the fault type directly; other tests map it to its
			// element fault type. Elements are walked in order with Enabled read at the same
			// position, and the first enabled element of the asked direction gives true.
			EFaultType eElementFaultType = ((TestType == EPSTestStepType.VoltsPerHzChar) ? eFaultType : GetElementFaultType(GetTestPointFaultType(eFaultType)));

			ElementFaultInfoTime oFaultInfo = GetFaultInfoTime(eElementFaultType);
			TimeFaultSpec oFault = (TimeFaultSpec)oFaultInfo?.SelectedFault;

			if (oFault != null)
			{
				int ix = 0;
				foreach (TimeCharacteristicElement oElement in oFault.Elements)
				{
					if (oElement.IsUnder == bIsUnder && oFaultInfo.Enabled[ix].CurrentValue)
					{
						return true;
					}
					ix++;
				}
			}
			return false;
		}

		/// <summary>
		/// Ratio of the chosen element's pickup multiplier to that of the first element in
		/// GetElements, e.g. 1.5 over 1.0 gives 1.5; the index is into that filtered list for the
		/// current plot, and the factor is 1 when the list is empty.
		/// </summary>
		public double GetSetValueFactor(int ixSetIndex, EFaultType eElementFaultType)
		{
			double dSetValueFactor = 1;
			List<TimeCharacteristicElement> oSelectedFaultElements = new List<TimeCharacteristicElement>();

			oSelectedFaultElements = GetElements(eElementFaultType);
			if (oSelectedFaultElements.Count > 0)
			{
				dSetValueFactor = oSelectedFaultElements[ixSetIndex].PickupMultiplier.CurrentValue / oSelectedFaultElements[0].PickupMultiplier.CurrentValue;
			}
			return dSetValueFactor;
		}

		/// <summary>
		/// Labels in the order GetElements returns them, so a label's position matches the
		/// SetElementIndex values used elsewhere.
		/// </summary>
		public List<string> GetSelectedSetElements(EFaultType eElementFaultType)
		{
			List<TimeCharacteristicElement> oSelectedFaultElements = GetElements(eElementFaultType);
			List<string> oSelectedElements = new List<string>();
			if (oSelectedFaultElements.Count > 0)
			{
				for (int iCount = 0; iCount < oSelectedFaultElements.Count; iCount++)
				{
					oSelectedElements.Add(oSelectedFaultElements[iCount].Label);
				}
			}
			return oSelectedElements;
		}
		
		/// <summary>
		/// With bRunTest false the point's source values are recomputed for preview and the source
		/// maxima set; with bRunTest true the values left by the run are returned unchanged.
		/// </summary>
		public override System.Tuple<List<SourceValue>, List<SourceValue>> PhasorValues(int ixPoint, EFaultType eFaultType, bool bRunTest)
		{
			if (!bRunTest)
			{
				EFaultType eElementFaultType = GetElementFaultType(GetTestPointFaultType(eFaultType));
				FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = GetTestPoints(GetTestPointFaultType(eFaultType));
				double dSetValueFactor = oTestPoints[ixPoint].Multiple.CurrentValue * GetSetValueFactor(oTestPoints[ixPoint].SetElementIndex, eElementFaultType);
				double dTestMagnitude = oTestPoints[ixPoint].Value.CurrentValue;
				
				BasicPhasorValues(ixPoint, eFaultType, dSetValueFactor, dTestMagnitude, oTestPoints[ixPoint].SetElementIndex);

				SetMaxSources(eElementFaultType);
			}

			return Tuple.Create(PrefaultValues, FaultValues);
		}

		public int AddSingleTestPoint(double dX, double dY, EFaultType eTestPointFaultType, int iSetElementIndex, bool bIsTestValue, bool bSorted)
		{
			int ixPoint = 0;
			bool bIsUnder = (TimePlot == ETimePlot.Under);
			double dValue = 0;

			FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = GetTestPoints(eTestPointFaultType);

			// Sorted adds go before the first point whose Multiple exceeds dX; unsorted adds keep
			// ixPoint 0 and go to the front.
			if (bSorted && (oTestPoints != null))
			{
				for (; ixPoint < oTestPoints.Count; ixPoint++)
				{
					if (oTestPoints[ixPoint].Multiple.CurrentValue > dX)
					{
						break;
					}
				}
			}

			F6tTestPointIVF oNewPoint = new F6tTestPointIVF(EUnitsType.PositiveRequired) { TestPointConverter = TestPointConverter };
			// A test value is turned into a multiple by the rated value, e.g. 66 with a rated
			// value of 60 gives 1.1; the point is filled before it is inserted.
			dValue = bIsTestValue ? ((dX / GetElementRatedValue(eTestPointFaultType, bIsUnder))) : dX;
			
			AddOrUpdateTestPoint(oNewPoint, dValue, eTestPointFaultType, iSetElementIndex, bIsUnder);
			// When no list exists the point starts a new one at index 0; the returned index is
			// where the point now sits.
			if (oTestPoints == null)
			{
				AddEmptyTestPoint(eTestPointFaultType, oNewPoint);
				ixPoint = 0;
			}
			else
			{
				if (ixPoint < 0)
				{
					ixPoint += oTestPoints.Count + 1;
				}
				oTestPoints.Insert(ixPoint, oNewPoint);
			}
			return ixPoint;
		}

		public void UpdateTestPoint(double dX, int ixPoint, EFaultType eTestPointFaultType, bool bIsTestValue)
		{
			bool bIsUnder = (TimePlot == ETimePlot.Under);

			double dMultiple = 0;
			EFaultType eElementFaultType = GetElementFaultType(eTestPointFaultType);
			FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = GetTestPoints(eTestPointFaultType);
			// A test value is divided by the element's pickup setting; both branches scale by
			// GetSetValueFactor, which AddOrUpdateTestPoint divides out again, so with factor 2
			// and dX 1.5 the stored Multiple stays 1.5 while the test value uses 3.0.
			if (bIsTestValue)
			{
				dMultiple = (dX * GetSetValueFactor(oTestPoints[ixPoint].SetElementIndex, eElementFaultType) / GetPickupSetting(oTestPoints[ixPoint].SetElementIndex, eElementFaultType));
			}
			else
			{
				dMultiple = dX * GetSetValueFactor(oTestPoints[ixPoint].SetElementIndex, eElementFaultType);
			}
			AddOrUpdateTestPoint(oTestPoints[ixPoint], dMultiple, eTestPointFaultType, oTestPoints[ixPoint].SetElementIndex, bIsUnder);
		}

		public void UpdateTestPoints(EFaultType eTestPointFaultType)
		{
			EFaultType eElementFaultType = GetElementFaultType(eTestPointFaultType);
			FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = GetTestPoints(eTestPointFaultType);
			if (oTestPoints == null)
			{
				return;
			}
			foreach (F6tTestPointIVF oTestPoint in oTestPoints)
			{
				// An element index beyond the current element list falls back to 0; the Multiple
				// survives the scale-and-unscale round trip while value, expected time and
				// tolerances are recomputed.
				int ixSelectedElement = (GetElements(eElementFaultType).Count > oTestPoint.SetElementIndex) ? oTestPoint.SetElementIndex : 0;
				double dSetValue = oTestPoint.Multiple.CurrentValue * GetSetValueFactor(ixSelectedElement, eElementFaultType);
				AddOrUpdateTestPoint(oTestPoint, dSetValue, eTestPointFaultType, ixSelectedElement, IsUnderXxTest);
			}
		}

		public List<TimeCharacteristicElement> GetEnabledAndSelectedElements(TimeFaultSpec oFault, EFaultType eElementFaultType, bool bIsUnder)
		{
			List<TimeCharacteristicElement> oSelElements = new List<TimeCharacteristicElement>();
			ElementFaultInfoTime oFaultInfo = GetFaultInfoTime(eElementFaultType);
			int iIndex = 0;
			foreach (TimeCharacteristicElement oElement in oFault.Elements)
			{
				// Enabled is indexed by position in the full Elements list, counted before
				// filtering, so it needs an entry for every element; kept elements are valid and
				// enabled, enabled in the fault info, and of the asked direction.
				bool bIsEnabled = oFaultInfo.Enabled[iIndex++].CurrentValue;
				if (oElement.IsValidAndEnabled && bIsEnabled && (oElement.IsUnder == bIsUnder))
				{
					oSelElements.Add(oElement);
				}
			}
			return oSelElements;
		}

		/// <summary>
		/// dX is a multiple already scaled to the element; nothing is changed when no fault spec is
		/// selected, though callers still insert the point.
		/// </summary>
		private void AddOrUpdateTestPoint(F6tTestPointIVF oPoint, double dX, EFaultType eTestPointFaultType, int iSetElementIndex, bool bUnder)
		{
			EFaultType eElementFaultType = GetElementFaultType(eTestPointFaultType);
			TimeFaultSpec oFault = GetFaultSpec(eTestPointFaultType);
			if (oFault == null)
			{
				return;
			}
			List<TimeCharacteristicElement> oElements = GetElements(eElementFaultType);
			double? dMultiplier = oFault.MultiplierHolder(bUnder)?.CurrentValue;
			// An expected time of -1 marks a point outside the selected elements' characteristic
			// and sets expected NoOperation below.
			double dExpected = oFault.GetExpectedTime(ETypeOfPlot.Characteristic, oElements, GetElementRatedValue(eTestPointFaultType, bUnder), dX, bUnder, true);
			// Multiple is stored relative to the element, dividing out the same factor the callers
			// multiplied in.
			oPoint.Multiple.CurrentValue = dX / GetSetValueFactor(iSetElementIndex, eElementFaultType);
			oPoint.Value.CurrentValue = dX * GetElementRatedValue(eTestPointFaultType, bUnder);
			oPoint.Expected.Value.CurrentValue = dExpected;
			// for all timed curve points it should be "Operate" except if curve point is outside selected element duration
			oPoint.Expected.Operation = (dExpected == -1 ? EResultExpected.NoOperation : EResultExpected.Operation);
			oPoint.SetElementIndex = iSetElementIndex;

			// The tolerance bounds use the same lookup with the tolerance plots; a -1 from either
			// sets that bound's type to NoOperation.
			double dPlus = oFault.GetExpectedTime(ETypeOfPlot.TolerancePlus, oElements, GetElementRatedValue(eTestPointFaultType, bUnder), dX, bUnder, true);

			double dMinus = oFault.GetExpectedTime(ETypeOfPlot.ToleranceMinus, oElements, GetElementRatedValue(eTestPointFaultType, bUnder), dX, bUnder, true);
			((F6tTolerances)oPoint.Expected.Tolerance).Plus.CurrentValue = dPlus;
			((F6tTolerances)oPoint.Expected.Tolerance).MaxType = dPlus == -1 ? EToleranceValueType.NoOperation : EToleranceValueType.Value;
			((F6tTolerances)oPoint.Expected.Tolerance).Minus.CurrentValue = dMinus;
			((F6tTolerances)oPoint.Expected.Tolerance).MinType = dMinus == -1 ? EToleranceValueType.NoOperation : EToleranceValueType.Value;
		}

		/// <summary>
		/// Like GetMultiplier, needs a selected fault spec and gives 0 when there is no tap holder
		/// for the chosen plot.
		/// </summary>
		public double GetTapValue(EFaultType eTestPointFaultType, bool bUnder)
		{
			return GetFaultSpec(eTestPointFaultType).TapValueHolder(bUnder)?.CurrentValue ?? 0; ;
		}
		
		/// <summary>
		/// Uses the bUnder argument to pick the plot, not the current TimePlot.
		/// </summary>
		public LocalPlotSettings GetXxLocalPlotSettings(EFaultType eTestPointFaultType, bool bUnder)
		{
			F6tIVFTestPointFaultInfoBase oFaultInfo = (F6tIVFTestPointFaultInfoBase)(EnsureTestPointFaultInfo(eTestPointFaultType));
			return oFaultInfo.GetLocalPlotSettings(RelayFunction.FunctionType, bUnder? ETimePlot.Under : ETimePlot.Over);
		}

		/// <summary>
		/// Never returns null: without a fault info or selected fault the list is empty, and the
		/// element direction follows the current TimePlot.
		/// </summary>
		public List<TimeCharacteristicElement> GetElements(EFaultType eElementFaultType)
		{
			ElementFaultInfoTime oFaultInfo = GetFaultInfoTime(eElementFaultType);
			List<TimeCharacteristicElement> oSelectedFaultElements = new List<TimeCharacteristicElement>();
			TimeFaultSpec oFault = (TimeFaultSpec)oFaultInfo?.SelectedFault;
			bool bIsUnder = (TimePlot == ETimePlot.Under);

			if (oFault != null)
			{
				oSelectedFaultElements = GetEnabledAndSelectedElements(oFault, eElementFaultType, bIsUnder);
			}
			return oSelectedFaultElements;
		}

		/// <summary>
		/// Ensures that the value is within the selected element's max and min thresholds.
		/// </summary>
		/// <param name="dValue">The value to be checked.</param>
		/// <param name="dMin">Minimum threshold for the selected element's test value/multiple setting</param>
		/// <param name="dMax">Maximum threshold for the selected element's test value/multiple setting</param>
		/// <returns>Returns true if the value is outside of element's max or min thresholds.</returns>
		public bool CheckMinMax(EFaultType eTestPointFaultType, double dValue, out double dMin, out double dMax)
		{
			// Limits always come from element index 0, and the scale for the current plot picks
			// which pair is compared and returned, e.g. limits 0.5 and 1.5 with value 2.0 gives
			// true, dMin 0.5 and dMax 1.5.
			bool bIsOutOfRange = false;

			double dMaxMultiple = GetMaxMutltipleOrTestValue(true, eTestPointFaultType, 0);
			double dMinMultiple = GetMinMutltipleOrTestValue(true, eTestPointFaultType, 0);
			double dMaxValue = GetMaxMutltipleOrTestValue(false, eTestPointFaultType, 0);
			double dMinValue = GetMinMutltipleOrTestValue(false, eTestPointFaultType, 0);

			if (GetScale(eTestPointFaultType, IsUnderXxTest) == EScale.Multiples)
			{
				if ((dValue < dMinMultiple) || (dValue > dMaxMultiple))
				{
					bIsOutOfRange = true;
				}
				dMin = dMinMultiple;
				dMax = dMaxMultiple;
			}
			else
			{
				if ((dValue < dMinValue) || (dValue > dMaxValue))
				{
					bIsOutOfRange = true;
				}
				dMin = dMinValue;
				dMax = dMaxValue;
			}

			return bIsOutOfRange;
		}

		/// <summary>
		/// Reaches only the points of the current TimePlot.
		/// </summary>
		public void SetTestPointConverter()
		{
			foreach (EFaultType eFaultType in TestPointFaultTypes)
			{
				FormulaOwnerCollection<F6tTestPointIVF> oTestPoints = GetTestPoints(eFaultType);

				if (oTestPoints != null)
				{
					foreach (F6tTestPointIVF oTestPoint in oTestPoints)
					{
						oTestPoint.TestPointConverter = TestPointConverter;
					}
				}
			}
		}
		/// <summary>
		/// The pickup setting of the element at this index in GetElements; 1 when the list is
		/// empty.
		/// </summary>
		protected double GetPickupSetting(int ixSetElement, EFaultType eElementFaultType)
		{
			double dPickupSetting = 1;
			List<TimeCharacteristicElement> oSelectedFaultElements = new List<TimeCharacteristicElement>();

			oSelectedFaultElements = GetElements(eElementFaultType);
			if (oSelectedFaultElements.Count > 0)
			{
				dPickupSetting = oSelectedFaultElements[ixSetElement].PickupSetting.CurrentValue;
			}
			return dPickupSetting;
		}

		/// <summary>
		/// A V/Hz relay function uses the fault type as given, others map it to the element fault
		/// type; null when no fault is selected.
		/// </summary>
		protected TimeFaultSpec GetFaultSpec(EFaultType eTestPointFaultType)
		{
			EFaultType eElementFaultType = (RelayFunction.FunctionType == EFunctionType.VperHz) ? eTestPointFaultType : GetElementFaultType(eTestPointFaultType);
			return (TimeFaultSpec)GetFaultInfoTime(eElementFaultType)?.SelectedFault;
		}

		/// <summary>
		/// Finds the maximum pickup settings among the relay's selected elements
		/// </summary>
		protected double GetMaxPickupSetting()
		{
			// Starts at 1, so the result is never below 1, e.g. pickups 0.5 and 0.8 give 1; the
			// scan covers every element fault type on the current plot.
			double dPickupSetting = 1;

			foreach (EFaultType eElementFaultType in ElementFaultTypes)
			{
				List<TimeCharacteristicElement> oSelectedFaultElements = new List<TimeCharacteristicElement>();

				oSelectedFaultElements = GetElements(eElementFaultType);
				foreach (TimeCharacteristicElement oSelectedFaultElement  in oSelectedFaultElements)
				{
					dPickupSetting = Math.Max(dPickupSetting, oSelectedFaultElement.PickupSetting.CurrentValue);
				}
			}
			return dPickupSetting;
		}
		/// <summary>
		/// Mirror of GetMaxPickupSetting starting at 1, so the result is never above 1.
		/// </summary>
		protected double GetMinPickupSetting()
		{
			double dPickupSetting = 1;

			foreach (EFaultType eElementFaultType in ElementFaultTypes)
			{
				List<TimeCharacteristicElement> oSelectedFaultElements = new List<TimeCharacteristicElement>();

				oSelectedFaultElements = GetElements(eElementFaultType);
				foreach (TimeCharacteristicElement oSelectedFaultElement  in oSelectedFaultElements)
				{
					dPickupSetting = Math.Min(dPickupSetting, oSelectedFaultElement.PickupSetting.CurrentValue);
				}
			}
			return dPickupSetting;
		}

		/// <summary>Returns the number of seconds that each point in the test suite should run for</summary>
		private double FindMaxFaultDuration(FormulaOwnerCollection<F6tTestPointIVF> oTestPoints, int ixPoint)
		{
			// In the shared mode every point gets the same duration; otherwise each point's plus
			// tolerance is used, and both results are capped by AbsMaxFaultDuration.
			double dMaxDuration = 0, dMaxExpectedTime=0, dDurationAfterMaxExpectedTime=0, dCycleHold=0, dDuration=0;
			
			// Twelve cycles in seconds, e.g. 0.2 s at 60 Hz; with no relay the value is null and
			// 60 is used instead.
			double? dCycle = 12 / m_oRelay?.NominalFrequency.CurrentValue;
			dCycleHold = dCycle ?? 60;

			// Find maximum fault duration after all points are entered
			if (CalculateMaxDuration.CurrentValue)
			{
				// Only points whose upper tolerance type is Value count; e.g. a maximum of 4.0 s
				// at 50 Hz gives 4.0 + max(0.2, 0.24) = 4.24 s.
				foreach (F6tTestPointIVF oPoint in oTestPoints)
				{
					if (((F6tTolerances)oPoint.Expected.Tolerance).MaxType == EToleranceValueType.Value)
					{
						dMaxExpectedTime = Math.Max(dMaxExpectedTime, oPoint.Expected.Tolerance.TolerancePlus);
					}
				}
				// Add either 5% over the maximum expected time or 12 cycles, whichever is bigger.
				dDurationAfterMaxExpectedTime = dMaxExpectedTime * 0.05;
				dCycleHold = (dCycleHold < dDurationAfterMaxExpectedTime) ? dDurationAfterMaxExpectedTime : dCycleHold;
				dMaxDuration = dMaxExpectedTime + dCycleHold;
			}
			else
			{
				// A NoOperation upper tolerance gives an unbounded duration, which the final cap
				// brings down to AbsMaxFaultDuration.
				dDuration = ((((F6tTolerances)oTestPoints[ixPoint].Expected.Tolerance).MaxType == EToleranceValueType.NoOperation) ? double.MaxValue : oTestPoints[ixPoint].Expected.Tolerance.TolerancePlus * FaultDurationMultiplier.CurrentValue);
				// if toleranceplus is 0 then AbsMaxFaultDuration gets applied
				dMaxDuration = (dDuration <= 0) ? AbsMaxFaultDuration.CurrentValueInSeconds : dDuration;
			}
			// Not to exceed user defined AbsMaxFaultDuration
			return Math.Min( dMaxDuration, AbsMaxFaultDuration.CurrentValueInSeconds);
		}

		/// <summary>
		/// Source values are initialized before each calculation, so every preview starts from
		/// initialized values.
		/// </summary>
		private void BasicPhasorValues(int ixPoint, EFaultType eFaultType, double dMultiple, double dTestValue, int ixSetElement)
		{
			InitializeSourceValues();
			CalculateTestValues(eFaultType, dMultiple, dTestValue, ixSetElement);
		}

		/// <summary>
		/// Adds to the current TimePlot's list; nothing happens when the fault info is missing.
		/// </summary>
		private void AddEmptyTestPoint(EFaultType eTestPointFaultType, F6tTestPointIVF oPoint)
		{
			// Add one point to use absent any test points
			F6tIVFTestPointFaultInfo oFaultInfo = (F6tIVFTestPointFaultInfo)GetTestPointFaultInfo(eTestPointFaultType);
			if (oFaultInfo != null)
			{
				oFaultInfo.AddTestPoint(TimePlot, oPoint);
			}
		}
		/// <summary>
		/// For timed tests, find whether we need to run the test for over or under or both time plots. 
		/// </summary>
		private List<ETimePlot> GetTimePlots()
		{
			// The current plot runs first and the other is appended only when it has a selected
			// fault and the run is not single point, e.g. an over test with both selections gives
			// Over then Under, and with only under selections gives Under.
			List<ETimePlot> eTimePlots = new List<ETimePlot>();
			if (IsUnderXxTest)
			{
				// Test like U27/MU27 and F81/F81M have overlapping ranges. Time curves should behave independently for each tests. 
				// override the over selection when under Xx test points are selected. Also allow overlapping ranges,
				// do not allow under test to take the over test check box as there is no realy way to use it.
				// only set Over xx's over-under selection.
				if (m_cTestFaultsUnder.Dictionary.ContainsValue(true) ||
					(m_oRunner.TestRunOptions == ETestRunOptions.SinglePoint))
				{
					eTimePlots.Add(ETimePlot.Under);
				}
				if (m_cTestFaults.Dictionary.ContainsValue(true) && m_oRunner.TestRunOptions != ETestRunOptions.SinglePoint)
				{
					eTimePlots.Add(ETimePlot.Over);
				}
			}
			else
			{
				if (m_cTestFaults.Dictionary.ContainsValue(true) ||
					(m_oRunner.TestRunOptions == ETestRunOptions.SinglePoint))
				{
					eTimePlots.Add(ETimePlot.Over);
				}
				if (m_cTestFaultsUnder.Dictionary.ContainsValue(true) && m_oRunner.TestRunOptions!= ETestRunOptions.SinglePoint)
				{
					eTimePlots.Add(ETimePlot.Under);
				}
			}
			if (eTimePlots.Count == 0)
			{
				// Avoid infinite loop
				eTimePlots.Add(TimePlot);
			}
			return eTimePlots;
		}
		
		/// <summary>
		/// -1 is the value read back for an under-plot fault type whose index was never set.
		/// </summary>
		private void EnsureSelectedPoinIndexUnderKey(EFaultType eTestPointFaultType)
		{
			if (!m_cSelectedPointIndexesUnder.Dictionary.ContainsKey(eTestPointFaultType))
			{
				m_cSelectedPointIndexesUnder.Dictionary[eTestPointFaultType] = -1;
			}
		}
	}
}
