/*
 * Plans and runs an angle test for the mho and offset-mho zones of a relay. After the base
 * calculations, each such zone gets one test point: its expected angle is the zone's
 * characteristic angle, and its lead and lag limits come from the circle geometry in
 * GetReachOrArcRadius. Running a point makes two searches along a circle of fixed radius, first
 * for the lead boundary and then for the lag boundary. Each search compares the trip time returned
 * by Run with a threshold built from the zone operating times. ProcessResults then stores the
 * midpoint of the two found angles as the measured angle, and the optional listener is told each
 * angle as it is found.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Summary description for F6tImpedanceMTATest.
    /// </summary>
    public class F6tImpedanceMTATest : F6tImpedanceTestBase
    {
        #region Constructor

        public F6tImpedanceMTATest()
        {
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the test type.
        /// </summary>
        /// <value>The type of the test.</value>
        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.ImpedanceMTA; }
        }

        /// <summary>
        /// Gets or sets the angle search accuracy.
        /// </summary>
        /// <value>The angle search accuracy.</value>
        /// <remarks>Supported by formulas.</remarks>
        [System.Xml.Serialization.XmlElement("angle-Search-accuracy")]
        public FormulaHolder<double> AngleSearchAccuracy
        {
            //Defines the angle search accuracy
            get { return m_oAngleSearchAccuracy; }
            // The setter copies into the existing holder and never replaces the field, so any
            // reference already taken to the holder stays valid.
            set { m_oAngleSearchAccuracy.CopyFrom(value); }
        }

        /// <summary>
        /// Gets/sets the test point definitions.
        /// </summary>
        /// <value>The test point definitions.</value>
        [System.Xml.Serialization.XmlArray("test-points")]
        [System.Xml.Serialization.XmlArrayItem("test-point")]
        public FormulaOwnerCollection<F6tTestPointImpedanceMTA> TestPoint
        {
            get { return m_cTestPoints; }
        }

        /// <summary>
        /// Gets whether any of the test point fault types holds more than one test point.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override bool HasPoints
        {
            get
            {
                // A fault type with at least one test point counts.
                foreach (EFaultType eFaultType in TestPointFaultTypes)
                {
                    // The fault type is passed directly, because TestPointFaultTypes already
                    // yields test point fault types.
                    ElementFaultInfoImpedanceMTA oInfo = GetFaultInfoImpedanceMTA(eFaultType);

                    if (oInfo != null && oInfo.TestPoints.Count > 0)
                        return true;
                }

                // Also reached when there are no test point fault types or every info is null.
                return false;
            }
        }

        /// <summary>
        /// Sets the listener notified of the found angles.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IImpedanceMTATestListener ImpedMTATestListener
        {
            // Write-only, and it may be left unset: RunPoint checks for null before each
            // notification.
            set { m_oImpedMTATestListener = value; }
        }

        /// <summary>
        /// Display instance test values.
        /// </summary>
        /// <param name="ixPoint"></param>
        /// <param name="eFaultType"></param>
        public override void DisplayTestValues(int ixPoint, EFaultType eFaultType)
        {
            // The requested fault type is mapped to its test point fault type before the lookup,
            // as in the other per-point methods.
            ElementFaultInfoImpedanceMTA oInfo = GetFaultInfoImpedanceMTA(GetTestPointFaultType(eFaultType));

            if (oInfo == null)  // we don't have any way to deal with this... return
                return;

            // An out-of-range index returns quietly, so nothing is displayed for it.
            if (ixPoint < 0 || ixPoint >= oInfo.TestPoints.Count)
                return;

            ZoneElementBase oZone = GetZone(ixPoint, GetTestPointFaultType(eFaultType));
            // By default the circle radius is the arc radius magnitude (bIsReach false) and the
            // angle is the expected characteristic angle.
            double dReach = GetReachOrArcRadius(oZone.Label, eFaultType, false).Magnitude;
            double dExp = oInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;

            DoubleVector lastResult = GetActualResult(ixPoint, eFaultType);

            // GetActualResult is non-null only when a stored result has Operation, so the overlay
            // shows the measured midpoint angle on the same radius.
            if (lastResult != null && TestPlanBase.SessionF6Preferences.OverlayLatestResult)
            {
                dReach = lastResult.Magnitude;
                dExp = lastResult.Angle;
            }

            BasicPhasorValues(ixPoint, eFaultType, oZone, dReach, dExp);

            if (m_oListener != null)
                m_oListener.DisplayTestValues(TestVoltage, TestCurrent, ExceedLimit);
        }
        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Gets the number of test points for a test point fault type.
        /// </summary>
        public override int GetNumberOfTestPoints(EFaultType eTestPointFaultType)
        {
            ElementFaultInfoImpedanceMTA oInfo = GetFaultInfoImpedanceMTA(eTestPointFaultType);
            // Zero when no info exists for the fault type.
            return oInfo != null ? oInfo.TestPoints.Count : 0;
        }

        /// <summary>
        /// Gets a test point for a test point fault type.
        /// </summary>
        public override object GetTestPoint(int ixPoint, EFaultType eTestPointFaultType)
        {
            // There is no null or range check, so the caller must pass a fault type that has info
            // and a valid index.
            return GetFaultInfoImpedanceMTA(eTestPointFaultType).TestPoints[ixPoint];
        }

        /// <summary>
        /// Gets the MTA fault info for a fault type.
        /// </summary>
        public ElementFaultInfoImpedanceMTA GetFaultInfoImpedanceMTA(EFaultType eFaultType)
        {
            // A null info passes through the cast. An info of another type throws
            // InvalidCastException.
            return (ElementFaultInfoImpedanceMTA)GetElementFaultInfo(eFaultType);
        }

        /// <summary>
        /// Any zone that is not ZoneElementOMho is cast to ZoneElementMho, so the label must match
        /// a zone of one of these two kinds. Without a match, Find returns null and reading Reach
        /// throws.
        /// </summary>
        public double GetReach(string sZoneName, EFaultType eFaultType)
        {
            List<ZoneElementBase> zones = new List<ZoneElementBase>();
            ZoneElementBase zone = null;

            zones = GetZones(GetTestPointFaultType(eFaultType));

            zone = zones.Find(n => n.Label == sZoneName);

            if (zone is ZoneElementOMho)
                return ((ZoneElementOMho)zone).Reach.CurrentValue;
            else
                return ((ZoneElementMho)zone).Reach.CurrentValue;
        }

        /// <summary>
        /// Here dAng1 holds the zone reach and dAng2 the zone angle. For a plain mho zone, offset
        /// and offset angle stay 0. With bIsReach true it returns v5, else v2.
        /// </summary>
        public DoubleVector GetReachOrArcRadius(string sZoneName, EFaultType eFaultType, bool bIsReach)
        {
            double dAng1 = 0.0;
            double dAng2 = 0.0;
            double dOffset = 0;
            double dOffsetAngle = 0;
            DoubleVector v1 = new DoubleVector();
            DoubleVector v2 = new DoubleVector();
            List<ZoneElementBase> zones = new List<ZoneElementBase>();

            zones = GetZones(GetTestPointFaultType(eFaultType));

            ZoneElementBase zone = zones.Find(n => n.Label == sZoneName);

            if (zone is ZoneElementOMho)
            {
                dAng1 = ((ZoneElementOMho)zone).Reach.CurrentValue;
                dOffset = ((ZoneElementOMho)zone).Offset.CurrentValue;
                dAng2 = ((ZoneElementOMho)zone).Angle.CurrentValue;
                dOffsetAngle = ((ZoneElementOMho)zone).OffsetAngle.CurrentValue;
            }
            else
            {
                dAng1 = ((ZoneElementMho)zone).Reach.CurrentValue;
                dAng2 = ((ZoneElementMho)zone).Angle.CurrentValue;
            }

            // v3 and v4 come from VectorSubstraction and VectorAddition applied to the same
            // reach/angle and offset/offset-angle pairs. Half of each magnitude feeds the results
            // below.
            DoubleVector v3 = VectorSubstraction(dAng1, dAng2, dOffset, dOffsetAngle);

            DoubleVector v4 = VectorAddition(dAng1, dAng2, dOffset, dOffsetAngle);

            // v5 adds half of each magnitude, both placed at v4's angle.
            DoubleVector v5 = VectorAddition(v3.Magnitude / 2, v4.Angle, v4.Magnitude / 2, v4.Angle);

            // v2 is the hypotenuse of the two half magnitudes, and its angle is their atan2 in
            // degrees. For example, halves of 3 and 4 give magnitude 5 and angle about 36.87.
            v2.Magnitude = Math.Sqrt(Math.Pow(v3.Magnitude / 2, 2) + Math.Pow(v4.Magnitude / 2, 2));

            v2.Angle = (Math.Atan2(v3.Magnitude / 2, v4.Magnitude / 2) * DEG);

            if (!bIsReach)
                return v2;

            return v5;
        }

        /// <summary>
        /// Gets the expected.
        /// </summary>
        /// <param name="ixPoint">Index of the point.</param>
        /// <param name="eTestPointFaultType">Type of the test point fault.</param>
        /// <returns></returns>
        public double GetExpected(int ixPoint, EFaultType eTestPointFaultType)
        {
            // Returns 0 when the fault type has no info. The index is not range-checked.
            ElementFaultInfoImpedanceMTA oInfo = GetFaultInfoImpedanceMTA(eTestPointFaultType);
            if (oInfo == null)
                return 0;

            return oInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;
        }

        /// <summary>
        /// Returns (expected, lead, lag): the characteristic angle plus and minus the v2 angle from
        /// GetReachOrArcRadius. For example, a characteristic angle of 75 and a v2 angle of 30 give
        /// 75, 105 and 45.
        /// </summary>
        public Tuple<double, double, double> GetExpLeadLagAngle(string sZoneName, EFaultType eFaultType)
        {
            double dCharAng = 0.0;
            double dAng1 = 0.0;
            double dAng2 = 0.0;
            double dOffset = 0.0;
            double dOffsetAngle = 0.0;
            List<ZoneElementBase> zones = new List<ZoneElementBase>();

            zones = GetZones(GetTestPointFaultType(eFaultType));

            ZoneElementBase zone = zones.Find(n => n.Label == sZoneName);

            dCharAng = zone.CharacteristicAngle.CurrentValue;

            if (zone is ZoneElementOMho)
            {
                dAng1 = ((ZoneElementOMho)zone).Reach.CurrentValue;
                dOffset = ((ZoneElementOMho)zone).Offset.CurrentValue;
            }
            else
            {
                dAng1 = ((ZoneElementMho)zone).Reach.CurrentValue;
            }

            double dLeadLagAngle = GetReachOrArcRadius(sZoneName, eFaultType, false).Angle;

            // Only an offset-mho zone can take the flipped branch, because dOffset stays 0 for a
            // plain mho zone. With both values negative, 75 and 30 give 255, 225 and 285: the
            // expected angle turns by 180 and the lead and lag swap sides.
            double dExp = dAng1 < 0 && dOffset < 0 ? dCharAng + 180 : dCharAng;
            double dLead = dAng1 < 0 && dOffset < 0 ? 180 + dCharAng - dLeadLagAngle : dCharAng + dLeadLagAngle;
            double dLag = dAng1 < 0 && dOffset < 0 ? 180 + dCharAng + dLeadLagAngle : dCharAng - dLeadLagAngle;

            return Tuple.Create(dExp, dLead, dLag);
        }

        /// <summary>
        /// Initializes a new test from the relay and the test to clone.
        /// </summary>
        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);

            // The timing defaults are applied after base initialization so that they are not
            // overwritten by the cloned values.
            SetDefaultTiming(EPSTestStepType.ImpedanceMTA);

            // The default accuracy is the smallest angle step at which FindLeadLagAngle stops, in
            // the same units as the searched angles.
            AngleSearchAccuracy.CurrentValue = 0.05;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Creates the fault info for a fault type.
        /// </summary>
        protected override ElementFaultInfoBase MakeNewElementFaultInfo(EFaultType eFaultType)
        {
            // Supplies the info type that GetFaultInfoImpedanceMTA casts to, so the cast holds for
            // every info made here.
            return new ElementFaultInfoImpedanceMTA { FaultType = eFaultType };
        }

        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
        }

        /// <summary>
        /// Get a point in the test state.
        /// </summary>
        /// <param name="ixPoint">The point index to get.</param>
        /// <param name="bIsPointValid">Specifies if point is valid.</param>
        /// <param name="ixLastPoint">The last point index to test.</param>
        /// <param name="bIsTestAbort">Out parameter to specify if test is aborted.</param>
        /// <param name="eFaultType"></param>
        /// <returns>TRUE if repeat same point is needed.</returns>
        protected override bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint,
                                        ref bool bIsTestAbort, EFaultType eFaultType, ref bool bFirst)
        {
            //Variable Declarations
            bool bRet;
            double dLeadAct = 0.0;
            double dLagAct = 0.0;
            double dTolerance = 0.0;
            string sZoneName = String.Empty;
            EResultOperation eLeadResultOperation = EResultOperation.Undefined;
            EToleranceValueType eLeadActType = EToleranceValueType.Undefined;
            EToleranceValueType eLagActType = EToleranceValueType.Undefined;

            // Read only after both searches, to take the point tolerance for the final result.
            ElementFaultInfoImpedanceMTA oInfo = GetFaultInfoImpedanceMTA(GetTestPointFaultType(eFaultType));

            //Find the Lead Angle
            bRet = FindLeadLagAngle(ixPoint, ref sZoneName, bIsPointValid, ixLastPoint, ref bIsTestAbort,
                                     ref dLeadAct,
                                     ref eLeadActType,
                                     ref eLeadResultOperation, eFaultType, true, ref bFirst);

            // An abort returns false at once, with no result stored.
            if (bIsTestAbort)
                return false;

            // If the lead is NotFound, or a run error left it Undefined, the lag search is
            // skipped. The result is stored with lag Undefined and tolerance 0. On a run error
            // this replaces the result already stored inside FindLeadLagAngle, keeping the same
            // operation but with zero angles.
            if (eLeadActType != EToleranceValueType.Value)
            {
                ProcessResults(ixPoint, sZoneName, dLeadAct, eLeadActType, dLagAct, eLagActType, dTolerance, TestVoltage, TestCurrent, eLeadResultOperation, eFaultType);
                return true;
            }

            // This point is reached only with a found lead angle.
            if (m_oImpedMTATestListener != null)
                m_oImpedMTATestListener.DisplayActualValue(ixPoint, dLeadAct, true);

            //Find the Lag Angle
            bRet = FindLeadLagAngle(ixPoint, ref sZoneName, bIsPointValid, ixLastPoint, ref bIsTestAbort,
                                     ref dLagAct,
                                     ref eLagActType,
                                     ref eLeadResultOperation, eFaultType, false, ref bFirst);

            if (bIsTestAbort)
                return false;

            // Unlike the lead, the lag angle is displayed only when it was found. The lag search
            // writes its operation into eLeadResultOperation, so the lag run's outcome is the one
            // passed on.
            if (m_oImpedMTATestListener != null && eLagActType == EToleranceValueType.Value)
                m_oImpedMTATestListener.DisplayActualValue(ixPoint, dLagAct, false);

            dTolerance = oInfo.TestPoints[ixPoint].Tolerance.CurrentValue;

            ProcessResults(ixPoint, sZoneName, dLeadAct, eLeadActType, dLagAct, eLagActType, dTolerance, TestVoltage, TestCurrent, eLeadResultOperation, eFaultType);

            // FindLeadLagAngle returns true on every path, so this always returns true unless the
            // test was aborted.
            return bRet;
        }

        /// <summary>
        /// Protected method to return actual impedance for instance
        /// point test.
        /// </summary>
        /// <param name="ixPoint"></param>
        /// <param name="eFaultType"></param>
        /// <returns></returns>
        protected override DoubleVector GetActualResult(int ixPoint, EFaultType eFaultType)
        {
            DoubleVector vResult = new DoubleVector();

            List<TestPointResult> results = null;

            // Returns null for no run, no results list, an index past the results, no primary
            // result, or any operation other than Operation.
            if (CurrentTestRun == null)
                return null;

            results = CurrentTestRun.GetF6tTestPointResults(eFaultType);

            if (results == null)
                return null;

            if (ixPoint > results.Count - 1)
                return null;

            // The primary result must be an F6tResultInfoImpedanceMTA, as ProcessResults stores
            // it, or the cast throws.
            F6tResultInfoImpedanceMTA oTempResult = (F6tResultInfoImpedanceMTA)results[ixPoint].PrimaryResult;

            if (oTempResult == null)
                return null;

            if (oTempResult.Operation != EResultOperation.Operation)
                return null;

            // The radius is recomputed from the zone recorded in the result, and the angle is the
            // stored midpoint.
            vResult.Magnitude = GetReachOrArcRadius(oTempResult.ZoneName, GetTestPointFaultType(eFaultType), false).Magnitude;
            vResult.Angle = oTempResult.Actual;

            return vResult;
        }

        protected override double GetFaultInceptionAngle(double dFaultAngle)
        {
            // The fault angle is returned unchanged. This class offers no inception angle options
            // of its own.
            return dFaultAngle;
        }

        /// <summary>
        /// Performs the calculations and rebuilds the test points from the zones.
        /// </summary>
        protected override void BasicPerformAllCalculations()
        {
            base.BasicPerformAllCalculations();
            // The test points are rebuilt only after the base calculations, so they use the zone
            // values just computed. Per-point tolerances are kept by position.
            AddOrUpdateTestPoints();
        }

        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Find the preliminary fault Lead and Lag incidence angle of the one zone for each test point.
        /// </summary>
        /// <param name="ixPoint">The index point.</param>
        private bool FindLeadLagAngle(int ixPoint, ref string sZoneName, bool bIsPointValid, int ixLastPoint,
                                        ref bool bIsTestAbort,
                                        ref double dAcutalAngle,
                                        ref EToleranceValueType eActualAngleType,
                                        ref EResultOperation eResultOperation, EFaultType eFaultType,
                                        bool bIsLeadTest, ref bool bFirst)
        {
            double dCauStartAngle = 0.0;
            double dCauStopAngle = 0.0;
            double dCorStartAngle = 0.0;
            double dCorStopAngle = 0.0;
            double dCorToBeTestedAngle = 0.0;
            double dToBeTestAngle = 0.0;
            double dPreviousTestAngle = 0.0;
            double dReturnNumber = 0.0;
            double dTMax = 0;
            double dCbTol = 0;
            double dReach = 0.0;
            double dCbExp = 0.0;

            double dTolPlus = 0.0;
            double dTolMinus = 0.0;
            double dExpTrip = 0.0;
            double dSearchAccuracy = 0.0;

            int iLoop = 0;
            int ixCurrentZone = 0;

            bool bIsTimeChange = false;
            bool bIsFirstExpansion = true;
            bool bIsFirstLoop = true;
            bool bIsSearchStopped = false;
            bool bReturnFlag = false;
            bool bIsRangeChanged = false;

            double[] dTolLimit = new double[2];

            List<double> dPointToleranceList = new List<double>();
            List<double> dPointTimeList = new List<double>();

            List<ZoneElementBase> zones = new List<ZoneElementBase>();

            ZoneElementBase selectedZone = null;

            ElementFaultInfoImpedanceMTA oInfo = null;

            // The point's zone is picked by label. sZoneName goes back to RunPoint, which uses it
            // for the stored result.
            oInfo = GetFaultInfoImpedanceMTA(GetTestPointFaultType(eFaultType));

            zones = GetZones(GetTestPointFaultType(eFaultType));

            selectedZone = zones.Find(n => n.Label == oInfo.TestPoints[ixPoint].ZoneName);

            sZoneName = oInfo.TestPoints[ixPoint].ZoneName;

            //get the operating time(s) of the zone(s) selected for f6t testing

            for (int i = 0; i < zones.Count; i++)
            {
                // ixCurrentZone stays 0 if no label matches.
                if (oInfo.TestPoints[ixPoint].ZoneName == zones[i].Label)
                {
                    ixCurrentZone = i;
                    break;
                }
            }

            //iterate thru the rest of the zones to get the time
            foreach (ZoneElementBase oZone in zones)
            {
                TolerancesPercent oZoneTol = oZone.EffectiveTimeTolerances;

                // dTolMinus keeps a running maximum across the zones, so entry i holds the largest
                // time tolerance of zones 0 to i. For example, tolerances 5/5, 10/3 and 4/4 give
                // 5, 10 and 10.
                dTolMinus = Math.Max(dTolMinus, oZoneTol.TolerancePlus);
                dTolMinus = Math.Max(dTolMinus, oZoneTol.ToleranceMinus);

                dPointToleranceList.Add(dTolMinus);
                dPointTimeList.Add((double)(oZone.NominalOpTime.CurrentValueInSeconds));
            }

            dTMax = AbsMaxFaultDuration.CurrentValueInSeconds;
            // Cycle counts below are divided by this factor before they are combined with times in
            // seconds.
            double dConverstionFactor = TimeUnitsConverter.Instance.UnitsFactor(EDisplayUnitsTime.Cycles);

            // dCbTol is the trip time threshold. With a later zone, that zone's tolerance is
            // clamped to 5..15 and the threshold becomes (1 - tol/100) times its time. For
            // example, a time of 0.4 s and a tolerance of 10 give 0.36 s. The threshold is then
            // raised to at least the current zone time minus 10 cycles. If it exceeds the next
            // zone time plus 25 cycles, it becomes that time plus 15 cycles.
            if (ixCurrentZone < dPointToleranceList.Count - 1)
            {
                if (((double)(dPointToleranceList[ixCurrentZone + 1])) > 15.0)
                    dPointToleranceList[ixCurrentZone + 1] = 15.0;
                if (((double)(dPointToleranceList[ixCurrentZone + 1])) < 5)
                    dPointToleranceList[ixCurrentZone + 1] = 5;

                dCbTol = (double)((1.0 - ((double)(dPointToleranceList[ixCurrentZone + 1])) / 100.0) * (double)(dPointTimeList[ixCurrentZone + 1]));

                double dMinLimitStart = ((double)(dPointTimeList[ixCurrentZone]) - 10 / dConverstionFactor);

                if (dCbTol < dMinLimitStart)
                    dCbTol = dMinLimitStart;

                double dMinLimitStop = ((double)(dPointTimeList[ixCurrentZone + 1]) + (double)(25 / dConverstionFactor));

                double dMaxLimit = ((double)(dPointTimeList[ixCurrentZone + 1]) + (double)(15 / dConverstionFactor));

                if (dCbTol > dMinLimitStop)
                    dCbTol = dMaxLimit;
            }
            else if (ixCurrentZone == zones.Count - 1)
            {
                // The last zone has no successor, so its own time plus 15 cycles is used.
                dCbTol = (double)(dPointTimeList[ixCurrentZone]) + (double)(15 / dConverstionFactor);
            }
            else
            {
                // Since ixCurrentZone lies in 0..Count-1, this branch is taken only when the zone
                // list is empty.
                dCbTol = dTMax;
            }

            // Plus holds the lead angle and Minus the lag angle, as set by AddOrUpdateTestPoints.
            // dExpTrip is the boundary this search looks for.
            dTolLimit[0] = ((F6tTolerances)oInfo.TestPoints[ixPoint].Expected.Tolerance).TolerancePlus;
            dTolLimit[1] = ((F6tTolerances)oInfo.TestPoints[ixPoint].Expected.Tolerance).ToleranceMinus;
            dCbExp = oInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;
            dExpTrip = bIsLeadTest ? dTolLimit[0] : dTolLimit[1];

            // The search window runs from the lower end dCauStartAngle to the upper end
            // dCauStopAngle. With expected 75, lead 105 and lag 45, the lead window is 75..135 and
            // the lag window 15..75, each twice the distance from expected to the limit.
            dCauStartAngle = bIsLeadTest ? dCbExp : dCbExp - 2 * (dCbExp - dTolLimit[1]);
            dCauStopAngle = bIsLeadTest ? dCbExp + 2 * (dTolLimit[0] - dCbExp) : dCbExp;

            // dTolMinus is reused from here on as the point's tolerance.
            dTolMinus = oInfo.TestPoints[ixPoint].Tolerance.CurrentValue;
            dSearchAccuracy = AngleSearchAccuracy.CurrentValue;

            //Maximum time
            dCorStopAngle = bIsLeadTest ? dCbExp + 2 * (dCbExp - dTolLimit[1]) : dCbExp;

            //Minimum time
            dCorStartAngle = bIsLeadTest ? dCbExp : dCbExp - 2 * (dCbExp - dTolLimit[1]);
            dPreviousTestAngle = double.MaxValue;
            // The fixed step is the point tolerance when positive, otherwise a sixth of the
            // window. For a width of 60 the step is 10.
            dTolPlus = dTolMinus > 0.0 ? dTolMinus : Math.Abs(dCauStartAngle - dCauStopAngle) / 6;

            // The search starts at the expected boundary when it lies inside the window. Otherwise
            // half the window width itself is used as the first angle.
            dToBeTestAngle = (dExpTrip >= dCauStartAngle && dExpTrip <= dCauStopAngle) ? dExpTrip : Math.Abs(dCauStartAngle - dCauStopAngle) / 2;

            // The radius stays fixed for the whole search, so only the angle changes.
            dReach = GetReachOrArcRadius(selectedZone.Label, eFaultType, false).Magnitude;

            while (!bIsSearchStopped)
            {
                // The limit of 25 runs counts only runs whose returned value is not -1. A -1
                // resets the counter. Going over the limit is reported as NotFound at the lower
                // bound.
                if (dReturnNumber != -1)
                {
                    ++iLoop;
                    if (iLoop > 25)
                    {
                        dToBeTestAngle = double.MinValue;
                        bIsSearchStopped = true;
                        break;
                    }
                }
                else
                {
                    iLoop = 0;
                }

                #region Tripping Time Calculation

                GetMaximumFaultDuration = AbsMaxFaultDuration.CurrentValueInSeconds;

                // Test values are recomputed for each angle before the run.
                CalculateTestValues(ixPoint, eFaultType, selectedZone, dReach, dToBeTestAngle, true);

                bIsRangeChanged = IsRangeChanged(ixPoint);

                // The polar point (radius, angle in degrees) is turned into R and X using RAD.
                double dTestRi = dReach * Math.Cos(dToBeTestAngle * RAD);
                double dTestXi = dReach * Math.Sin(dToBeTestAngle * RAD);

                Run(bIsRangeChanged,
                    bFirst, ixPoint,
                    bIsPointValid, ixLastPoint, ref dReturnNumber,
                    ref bIsTestAbort, ref eResultOperation,
                    dTestRi, dTestXi);

                // bFirst is passed by reference, so after the first run both this search and the
                // following lag search see false.
                bFirst = false;

                // In simulation mode the measured time is replaced by a synthetic one that falls
                // on either side of dCbTol.
                if (TestBase.IsSimulationMode)
                    dReturnNumber = GetSimTime(dToBeTestAngle, dExpTrip, dCbTol, bIsLeadTest);

                if (CheckRunTestError(eResultOperation))
                {
                    // On a run error the window bounds are stored as Undefined angles and the
                    // method returns at once, leaving eActualAngleType and dAcutalAngle unchanged.
                    ProcessResults(ixPoint, sZoneName, dCorStopAngle, EToleranceValueType.Undefined, dCorStartAngle, EToleranceValueType.Undefined, dTolMinus, TestVoltage, TestCurrent, eResultOperation, eFaultType);
                    return bReturnFlag = true;
                }

                #endregion Tripping Time Calculation

                #region Binary Search

                // The test decides which end the tested angle replaces. The lead boundary lies
                // above expected, so a trip faster than the threshold makes it the new lower end.
                // For the lag boundary, below expected, a time at or over the threshold does so.
                if (bIsLeadTest ? dReturnNumber < dCbTol : dReturnNumber >= dCbTol)//need for changing the sequenceby tightening the zone along the lead
                {
                    bIsTimeChange = true;
                    bIsFirstLoop = false;
                    dCauStartAngle = dToBeTestAngle;
                }
                else//at this point the zone is too tight and the algorithm will start expanding this zone until the correct time is found
                {
                    bIsTimeChange = false;
                    bIsFirstExpansion = false;
                    dCauStopAngle = dToBeTestAngle;
                }

                //break if both angles are too close
                if (Math.Abs(dToBeTestAngle - dPreviousTestAngle) <= dSearchAccuracy)
                    break;

                //update previous anlge
                dPreviousTestAngle = dToBeTestAngle;

                // Until the other end has moved once, the angle steps by the fixed dTolPlus. After
                // that it bisects toward the other end. Trace with window 75..135, step 10 and
                // start 105: a fast trip sets start to 105 and tries 115. A slow trip there sets
                // stop to 115 and tries 110, and bisection goes on.
                if (!bIsTimeChange)
                {
                    if (bIsFirstLoop)
                        dToBeTestAngle -= dTolPlus;
                    else
                        dToBeTestAngle = (dToBeTestAngle + dCauStartAngle) / 2;
                }
                else
                {
                    if (bIsFirstExpansion)
                        dToBeTestAngle += dTolPlus;
                    else
                        dToBeTestAngle = (dToBeTestAngle + dCauStopAngle) / 2;
                }

                // Leaving the window is marked with a sentinel. Below the fixed lower limit gives
                // MinValue, and reaching the current upper end gives MaxValue.
                if (dToBeTestAngle <= dCorStartAngle)
                {
                    dToBeTestAngle = double.MinValue;
                    break;
                }
                else if (dToBeTestAngle >= dCauStopAngle)
                {
                    dToBeTestAngle = double.MaxValue;
                    break;
                }

                #endregion Binary Search
            }

            #region Calculating Minimum and Maximum Time

            // A sentinel is reported as NotFound, together with the window limit on that side. Any
            // other angle is the found boundary, with type Value.
            if (dToBeTestAngle == double.MinValue)
            {
                dCorToBeTestedAngle = dCorStartAngle;
                eActualAngleType = EToleranceValueType.NotFound;
                bReturnFlag = true;
            }
            else if (dToBeTestAngle == double.MaxValue)
            {
                dCorToBeTestedAngle = dCorStopAngle;
                eActualAngleType = EToleranceValueType.NotFound;
                bReturnFlag = true;
            }
            else
            {
                dCorToBeTestedAngle = dToBeTestAngle;
                eActualAngleType = EToleranceValueType.Value;
                bReturnFlag = true;
            }

            #endregion Calculating Minimum and Maximum Time

            dAcutalAngle = dCorToBeTestedAngle;

            return bReturnFlag;
        }

        private void ProcessResults(int ixPoint, string sZoneName, double dActualLead, EToleranceValueType eLeadType,
                                    double dActualLag, EToleranceValueType eLagType, double dTolerance, double dTestVoltage, double dTestCurrent,
                                    EResultOperation eOperation, EFaultType eFaultType)

        {
            // The result is stored as the primary result of the point's current result, which
            // GetActualResult reads back later.
            TestPointResult currentResult = GetCurrentResultForPoint(ixPoint, eFaultType);
            F6tResultInfoImpedanceMTA oResult = new F6tResultInfoImpedanceMTA();

            ElementFaultInfoImpedanceMTA oInfo = GetFaultInfoImpedanceMTA(GetTestPointFaultType(eFaultType));

            double dExpected = oInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;
            double dPlus = ((F6tTolerances)oInfo.TestPoints[ixPoint].Expected.Tolerance).TolerancePlus;
            double dMinus = ((F6tTolerances)oInfo.TestPoints[ixPoint].Expected.Tolerance).ToleranceMinus;

            oResult.ZoneName = sZoneName;
            oResult.Tolerance = dTolerance;
            oResult.FaultType = eFaultType;

            double dActual = 0.0;

            // With both boundaries found, the measured angle is their midpoint and the operation
            // becomes Operation. For example, lead 104 and lag 46 give 75.
            if (eLeadType == EToleranceValueType.Value && eLagType == EToleranceValueType.Value)
            {
                dActual = (dActualLead + dActualLag) / 2;
                eOperation = EResultOperation.Operation;
            }
            else if (eLeadType == EToleranceValueType.NotFound || eLagType == EToleranceValueType.NotFound)
            {
                eOperation = EResultOperation.NotFound;
            }

            oResult.Set(eOperation, dActual, eLeadType, dActualLead, eLagType, dActualLag, oInfo.TestPoints[ixPoint].Expected, dTestVoltage, dTestCurrent, dTolerance);

            currentResult.PrimaryResult = oResult;
        }

        /// <summary>
        /// dTmax receives the time threshold dCbTol. The simulated boundary lies 3 above the
        /// searched limit.
        /// </summary>
        private double GetSimTime(double dTest, double dExp, double dTmax, bool bIsLeadTest)
        {
            double val = dExp + 3;
            double frequency = m_oRelay.NominalFrequency.CurrentValue;

            // A lead test below the boundary, or a lag test above it, returns 0.2 cycles under the
            // threshold, and every other angle 0.5 cycles over it. At 50 Hz with a threshold of
            // 0.36 s, these are 0.356 s and 0.37 s.
            val = (bIsLeadTest ? dTest < val : dTest > val) ? dTmax - 0.2 / frequency : dTmax + 0.5 / frequency;

            return val;
        }

        /// <summary>
        /// Rebuilds the test points of every test point fault type from the mho zones,
        /// keeping the tolerances already set.
        /// </summary>
        private void AddOrUpdateTestPoints()
        {
            foreach (EFaultType eFaultType in TestPointFaultTypes)
            {
                List<ZoneElementBase> zones = new List<ZoneElementBase>();
                ElementFaultInfoImpedanceMTA oInfo = GetFaultInfoImpedanceMTA(eFaultType);

                if (oInfo == null)
                    continue;

                List<double> dToleranceList = new List<double>();
                int ixTolerance;

                // Old tolerances are saved in order before the clear. New points take them by
                // position, not by zone name, so adding or reordering zones shifts which zone gets
                // which tolerance.
                foreach (F6tTestPointImpedanceMTA oOldPoint in oInfo.TestPoints)
                    dToleranceList.Add(oOldPoint.Tolerance.CurrentValue);

                ixTolerance = 0;
                oInfo.TestPoints.Clear();
                zones = GetZones(eFaultType);

                // With no zones, the points stay cleared for this fault type.
                if (zones == null)
                    continue;

                foreach (ZoneElementBase oZone in zones)
                {
                    // Other zone kinds are skipped and use up no saved tolerance.
                    if (!(oZone is ZoneElementOMho || oZone is ZoneElementMho))
                        continue;

                    F6tTestPointImpedanceMTA oNewPoint = new F6tTestPointImpedanceMTA();
                    Tuple<double, double, double> angles = GetExpLeadLagAngle(oZone.Label, eFaultType);

                    oNewPoint.TestPointConverter = TestPointConverter;
                    oNewPoint.Expected.Value.CurrentValue = angles.Item1;
                    ((F6tTolerances)oNewPoint.Expected.Tolerance).Plus.CurrentValue = angles.Item2;
                    ((F6tTolerances)oNewPoint.Expected.Tolerance).Minus.CurrentValue = angles.Item3;
                    // Points beyond the old count get the default tolerance of 2.0.
                    oNewPoint.Tolerance.CurrentValue = ixTolerance > dToleranceList.Count - 1 ? 2.0 : dToleranceList[ixTolerance];
                    oNewPoint.ZoneName = oZone.Label;

                    oInfo.TestPoints.Add(oNewPoint);
                    ixTolerance++;
                }
            }
        }

        #endregion Private Methods

        #region Protected Members

        /// <summary>
        /// The angle search accuracy.
        /// </summary>
        protected FormulaHolder<double> m_oAngleSearchAccuracy = new FormulaHolder<double>();

        /// <summary>
        /// Test request fault location list.
        /// </summary>
        protected FormulaOwnerCollection<F6tTestPointImpedanceMTA> m_cTestPoints = new FormulaOwnerCollection<F6tTestPointImpedanceMTA>();

        protected IImpedanceMTATestListener m_oImpedMTATestListener;

        #endregion Protetcted Membet

        #region IProtocol Implementation

        /// <summary>
        /// Gets the instance test points.
        /// </summary>
        public override IEnumerable<F6tTestPoint> F6tTestPointsList(EFaultType eTestPointFaultType)
        {
            // Null when the fault type has no info.
            ElementFaultInfoImpedanceMTA oInfo = GetFaultInfoImpedanceMTA(eTestPointFaultType);
            return oInfo == null ? null : oInfo.TestPoints;
        }

        /// <summary>
        /// Gets the number of instance test points.
        /// </summary>
        public override int ProtocolPointsCount
        {
            // Counts the points of the test point fault type mapped from TestedFaultType, or 0
            // without info.
            get { var info = GetFaultInfoImpedanceMTA(GetTestPointFaultType(TestedFaultType)); return info != null ? info.TestPoints.Count : 0; }
        }

        public override System.Tuple<List<SourceValue>, List<SourceValue>> PhasorValues(int ixPoint, EFaultType eFaultType, bool bRunTest)
        {
            ZoneElementBase zone;         // the selected zone
            ElementFaultInfoImpedanceMTA oInfo = null;

            oInfo = GetFaultInfoImpedanceMTA(GetTestPointFaultType(eFaultType));
            // There is no null check, so the fault type must have info and the index must be
            // valid.
            double faultMag = GetReachOrArcRadius(oInfo.TestPoints[ixPoint].ZoneName, GetTestPointFaultType(eFaultType), false).Magnitude;
            double faultAngle = oInfo.TestPoints[ixPoint].Expected.Value.CurrentValue;

            // When bRunTest is true, nothing is recomputed: the sources last set during the run
            // are returned as they stand.
            if (!bRunTest) // we are just rotating prefault and fault currents after the fault
            {
                zone = GetZone(ixPoint, GetTestPointFaultType(eFaultType));
                DoubleVector lastResult = GetActualResult(ixPoint, eFaultType);
                // As in DisplayTestValues, a stored Operation result replaces the radius and the
                // expected angle when the overlay preference is on.
                if (lastResult != null && TestPlanBase.SessionF6Preferences.OverlayLatestResult)
                {
                    faultMag = lastResult.Magnitude;
                    faultAngle = lastResult.Angle;
                }

                SetMaxSources(EFaultType.None);

                BasicPhasorValues(ixPoint, eFaultType, zone, faultMag,
                                    faultAngle);
            }

            return System.Tuple.Create(PrefaultValues, FaultValues);
        }

        #endregion IProtocol Implementation
    }
}
