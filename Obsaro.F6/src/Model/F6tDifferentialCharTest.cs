/*
 * Runs a differential characteristic test: for each point it searches, shot by shot, for the
 * differential current at which the relay starts to operate and reports that value. RunPoint picks
 * StandardBinarySearch when the differential element type is unknown and BinarySearchDifferential
 * otherwise. Both set the sources, call Run, treat a trip time below the maximum fault duration as
 * operation, narrow a min/max bracket and stop once two successive guesses differ by less than
 * CharSearchAccuracy percent. A search that finds no operating point ends with double.MinValue or
 * double.MaxValue, and that value is then reported as NotFound at the matching search limit.
 */
using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Interfaces;
using CysaRo;
using CysaRo.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Differential Characteristic Test object
    /// </summary>
    public class F6tDifferentialCharTest : F6tDifferentialTest
    {
        #region Fields

        /// <summary>
        /// Char Search Accuracy (percent)
        /// </summary>
        protected FormulaHolder<double> m_oCharSearchAccuracy = new FormulaHolder<double>();

        #endregion

        #region Properties

        /// <summary>
        /// Test Type
        /// </summary>
        public override EPSTestStepType TestType { get { return EPSTestStepType.DifferentialChar; } }

        /// <summary>
        /// Char Search Accuracy
        /// </summary>
        [XmlElement("char-search-accuracy")]
        public FormulaHolder<double> CharSearchAccuracy
        {
            get { return m_oCharSearchAccuracy; }
            // Copies into the existing holder instead of replacing it, so the instance that
            // SetContext hands to FormulaContextSupport stays the one this property returns.
            set { m_oCharSearchAccuracy.CopyFrom(value); }
        }

        /// <summary>
        /// Ignore char during search
        /// </summary>
        [XmlAttribute("ignore-char-during-search")]
        public bool IgnoreCharDuringSearch { get; set; }

        #endregion

        #region Public Functions

        #region SetContext


        /// <summary>
        /// Connects the base formulas first and then the search-accuracy formula, so the percentage
        /// is evaluated in the same context as the other test settings.
        /// </summary>
        protected override void SetContext(FormulaContext oContext)
        {
            // Set the contexts of the formulas
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, m_oCharSearchAccuracy);
        }

        #endregion

        /// <summary>
        /// Runs a point
        /// </summary>
        /// <param name="ixPoint">Point Number</param>
        /// <param name="bIsPointValid">Is Point Valid</param>
        /// <param name="ixLastPoint">Last point Number</param>
        /// <param name="bIsTestAbort">Is test Aborted</param>
        /// <param name="eFaultType">Fault Type</param>
        /// <param name="bFirst">Is it the first point</param>
        /// <returns>true if run is successful, false otherwise</returns>
        protected override bool RunPoint(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref bool bFirst)
        {
            // Both values are refreshed once per point, before either search fires its first shot.
            m_oPrefaultLoadCurrent = GetPrefaultLoadCurrent();
            GetMaximumFaultDuration = AbsMaxFaultDuration.CurrentValueInSeconds;
            // An unknown differential element selects the generic search over the Ip/Is limits;
            // any known element uses the search that starts from the expected Idiff and its
            // amplitude tolerances.
            if (DiffElementType == EDiffElement.Unknown)
            {
                return StandardBinarySearch(ixPoint, bIsPointValid, ixLastPoint, ref bIsTestAbort, eFaultType, ref bFirst);
            }
            return BinarySearchDifferential(ixPoint, bIsPointValid, ixLastPoint, ref bIsTestAbort, eFaultType, ref bFirst);
        }

        /// <summary>
        /// Writes the expected differential current of a point and its tolerance band, which
        /// GetMinMax derives from that current; the bias argument is not read here.
        /// </summary>
        protected override void SetExpMinMax(F6tTestPointDifferential oPoint, double dIbiasIpIs, double dIdiffIpIs)
        {
            F6tTolerances oTemp = null;
            // Set Expected to Idiff
            oPoint.Expected.Value.CurrentValue = dIdiffIpIs;
            // When the characteristic is unknown, neither operation nor a tolerance type is
            // expected, so the point is reported without a pass or fail verdict. Otherwise the
            // measured value passes only inside the tolerance band.
            oPoint.Expected.Operation = IsUnknownCharacteristic ? EResultExpected.Unknown : EResultExpected.Value;

            // get the tolerance
            oTemp = GetMinMax(dIdiffIpIs);
            // When GetMinMax returns null, the point's tolerance fields keep their previous values
            // and only the expected value and operation are written.
            if (oTemp != null)
            {
                // Set the tolerances
                EToleranceValueType eTol = IsUnknownCharacteristic ? EToleranceValueType.Undefined : EToleranceValueType.Operation;
                oPoint.Expected.Tolerance.Minus.CurrentValue = oTemp.ToleranceMinus;
                oPoint.Expected.Tolerance.Plus.CurrentValue = oTemp.TolerancePlus;
                // Both limits get the same type: Operation for a known characteristic, Undefined
                // when it is unknown.
                oPoint.Expected.Tolerance.MinType = oPoint.Expected.Tolerance.MaxType = eTol;
            }
        }

        public override void InitializeNewTest(Relay oRelay, TestBase oCloneTest)
        {
            base.InitializeNewTest(oRelay, oCloneTest);
            // Because this runs after the base initialization, a new test starts with 2 percent
            // accuracy, so the search stops once successive guesses differ by less than 2 % of the
            // current guess.
            CharSearchAccuracy.CurrentValue = 2.0;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Converts the point into the plot's coordinates, derives the limits dVoltIdMinGuess and
        /// dVoltIdMaxGuess and a starting guess, then fires shots repeatedly: an operating shot
        /// moves one edge of the bracket and a non-operating shot moves the other. Until both
        /// outcomes have occurred, it steps the guess in quarter-tolerance steps, or jumps to a
        /// limit when IgnoreCharDuringSearch is set; after that it bisects. Every path reports
        /// through ProcessResults and returns true.
        /// </summary>
        private bool BinarySearchDifferential(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref bool bFirst)
        {
            var dMin = 0.0;
            var dMax = 0.0;
            double dVoltIdMinGuess = 0.0, dVoltIdMaxGuess = 0.0;
            double dSimulationMaximumFaultDuration = 0.0, dTime = -1, dIdiffIsOld = 0;
            double dDiffunNoTol = 0.0;
            double dMaxToleranceMinus = 0.0, dMaxTolerancePlus = 0.0;
            double dCharSearchAccuracy = 0.0;
            double dIdiffGuess = 0.0;

            // bAllOperated and bNoneOperated stay true until the first non-operating or operating
            // shot respectively; the two boundary flags record that each outcome has occurred at
            // least once, which the convergence test requires.
            bool bUpdateMin = false, bStopTest = false;
            bool bAllOperated = true, bNoneOperated = true;
            bool bUpdateMinBoundary = false, bUpdateMaxBoundary = false;

            int ixSearchCount = 0, ixMinMaxCount = 0;

            var diffCurrent = new DiffCurrent();
            var eDiffPointGrid = TestPoints[ixPoint].PointGrid;
            EResultOperation eTempResult = EResultOperation.Undefined;
            var eEnumBiasEquation = EnumBiasEquation;

            double dIbiasIn = TestPoints[ixPoint].IbiasIpIs.CurrentValue;
            double dIdiffIn = TestPoints[ixPoint].Expected.Value.CurrentValue;

            var minAmplTol = 0.05;
            var maxAmplTol = 0.20;

            var dIdiffAccuracy = ((FormulaHolder<double>)m_oDiffFunction.AbsMinCurrentTolerance).CurrentValue;
            // Clamps the accuracy to 0.05–0.20 before GetToleranceValue receives it: 0.01 becomes
            // 0.05, 0.30 becomes 0.20, and 0.12 is kept.
            dIdiffAccuracy = dIdiffAccuracy < minAmplTol ? minAmplTol : dIdiffAccuracy > maxAmplTol ? maxAmplTol : dIdiffAccuracy;

            // For upper-grid points, the stored bias and differential values are exchanged before
            // FillinDiffCurrent converts them.
            if (IsUpperCharacteristic(eDiffPointGrid))
            {
                TypeHelpers.Swap(ref dIbiasIn, ref dIdiffIn);
            }

            dSimulationMaximumFaultDuration = AbsMaxFaultDuration.CurrentValueInSeconds; // Maximum fault duration

            FillinDiffCurrent(diffCurrent, PlotType, eDiffPointGrid, dIbiasIn, dIdiffIn, EnumBiasEquation);

            // Re-reads both search coordinates from the filled DiffCurrent: Ibias and Idiff on an
            // Ibias-vs-Idiff plot, otherwise Ip and Is, with Is as the fixed value and Ip as the
            // searched value for upper points, and the reverse for lower points.
            dIbiasIn = PlotType == EDiffPlot.IbiasVsIdiff ? diffCurrent.Ibias :
                                    IsUpperCharacteristic(eDiffPointGrid) ? diffCurrent.Is : diffCurrent.Ip;
            dIdiffIn = PlotType == EDiffPlot.IbiasVsIdiff ? diffCurrent.Idiff :
                                    IsUpperCharacteristic(eDiffPointGrid) ? diffCurrent.Ip : diffCurrent.Is;

            // Uses the IdGG element's amplitude tolerances when that element exists, has a nonzero
            // threshold and the point's Idiff is at or above that threshold; otherwise it uses the
            // IdG element's tolerances, or null when that element is missing too.
            var mAmplitudeTolerances = IdGGElementInfo != null && diffCurrent.Idiff >= IdGGElementInfo.DiffCurrent.CurrentValue &&
                                         IdGGElementInfo.DiffCurrent.CurrentValue != 0
                                             ? IdGGElementInfo.AmplitudeTolerances
                                             : IdGElementInfo != null
                                                   ? IdGElementInfo.AmplitudeTolerances
                                                   : null;

            dMaxTolerancePlus = GetToleranceValue(mAmplitudeTolerances, dIdiffIn, dIdiffAccuracy);
            dMaxToleranceMinus = GetToleranceValue(mAmplitudeTolerances, dIdiffIn, dIdiffAccuracy);

            // Index 0 is the lower and index 1 the upper search limit; these limits bound the
            // guesses and are the values reported when nothing is found.
            double[] oMinMaxSearch = GetMinMaxSearchCurrent(dIbiasIn, dIdiffIn, eEnumBiasEquation, eFaultType, eDiffPointGrid);
            dVoltIdMaxGuess = oMinMaxSearch[1];
            dVoltIdMinGuess = oMinMaxSearch[0];

            // For Method1, an inverted bracket skips the loop entirely, and the MaxValue marker
            // reports NotFound at dVoltIdMinGuess.
            if (TestMethod == EDiffTestMethod.Method1 && dVoltIdMaxGuess < dVoltIdMinGuess)
            {
                dIdiffGuess = double.MaxValue;
                bStopTest = true;
            }
            else
            {
                // Method2 searches from 0 to √2 times the fixed current and caps the expected
                // value there; a fixed current of 1.0 gives an upper limit of about 1.414, so an
                // expected 1.6 starts at 1.414.
                if (TestMethod == EDiffTestMethod.Method2)
                {
                    dVoltIdMinGuess = 0;
                    dVoltIdMaxGuess = Math.Sqrt(2) * dIbiasIn;
                    if (dIdiffIn > dVoltIdMaxGuess)
                    {
                        dIdiffIn = dVoltIdMaxGuess;
                    }
                }

                // Kept apart from the moving guess so that simulation mode compares every guess
                // against this one expected value.
                dDiffunNoTol = dIdiffIn; // expected value used by the simulation

                // With the characteristic in use, the search starts at the expected value clamped
                // into the limits; otherwise it starts at their midpoint, e.g. limits 0.2 and 1.0
                // give 0.6.
                if (!IgnoreCharDuringSearch)
                {
                    dMax = dIdiffIn - dMaxToleranceMinus / 4;
                    dMin = dIdiffIn + dMaxTolerancePlus / 4;
                    dIdiffGuess = dIdiffIn;
                    dIdiffIn = dIdiffGuess = dIdiffGuess > dVoltIdMaxGuess ?
                               dVoltIdMaxGuess :
                               dIdiffGuess < dVoltIdMinGuess ?
                                   dVoltIdMinGuess :
                                   dIdiffGuess;
                }
                else
                {
                    dMax = dVoltIdMinGuess;
                    dMin = dVoltIdMaxGuess;
                    dIdiffIn = dIdiffGuess = (dVoltIdMinGuess + dVoltIdMaxGuess) / 2;
                }
                ixSearchCount = 0;

                // MaxValue keeps the first convergence test from passing, since no earlier guess
                // exists.
                dIdiffIsOld = double.MaxValue;

                while (!bStopTest)
                {
                    // dTime starts at -1, so the first pass counts as 0; the counter goes back to
                    // 0 whenever dTime is still -1 after a shot, and otherwise grows by one per
                    // shot.
                    ixSearchCount = dTime == -1 ? 0 : ixSearchCount + 1;

                    // More than 25 counted shots ends the search with the MinValue marker, which
                    // is reported as NotFound at the upper limit.
                    if (ixSearchCount > 25)
                    {
                        dIdiffGuess = double.MinValue;
                        bStopTest = true;
                        break;
                    }

                    // On an Ip1-vs-Is1 plot, Run receives the currents scaled by each side's
                    // correction factor, while SetSourceValues gets the unscaled values; for upper
                    // points the scaled pair is exchanged.
                    var dBias1 = PlotType == EDiffPlot.Ip1VsIs1 ? dIbiasIn * PrimarySideCompSetting.CorrectionFactor : dIbiasIn;
                    var dBias2 = PlotType == EDiffPlot.Ip1VsIs1 ? dIdiffIn * SecondarySideCompSetting.CorrectionFactor : dIdiffIn;

                    if (IsUpperCharacteristic(TestPoints[ixPoint].PointGrid))
                    {
                        TypeHelpers.Swap(ref dBias1, ref dBias2);
                    }

                    SetSourceValues(dIbiasIn, dIdiffIn, eEnumBiasEquation, eDiffPointGrid, eFaultType);

                    var bIsRangeChanged = IsRangeChanged(ixPoint);

                    Run(bIsRangeChanged, bFirst, ixPoint, bIsPointValid, ixLastPoint, ref dTime, ref bIsTestAbort, ref eTempResult, dBias1, dBias2);

                    // Cleared through the ref parameter, so later shots of this point and all
                    // later points are not run as first.
                    bFirst = false;

                    // A run error ends the search at once, and the current guess is reported with
                    // that error result.
                    if (CheckRunTestError(eTempResult))
                    {
                        ProcessResults(ixPoint, dIdiffGuess, eTempResult, eFaultType);
                        return true;
                    }

                    // In simulation mode, GetSimulationTime replaces the shot's time: 0 for a
                    // trip, MaxValue for none.
                    if (IsSimulationMode)
                    {
                        // Pre-calculated "time" for simulation mode tests
                        dTime = GetSimulationTime(dIdiffGuess, dDiffunNoTol);
                    }

                    // Operation
                    if (dTime < dSimulationMaximumFaultDuration)
                    {
                        // Only a trip time strictly below the maximum fault duration counts as
                        // operation; a time equal to it counts as no operation.
                        bUpdateMin = true;
                        bNoneOperated = false;
                        bUpdateMinBoundary = true;
                    }
                    else
                    {
                        bUpdateMin = false;
                        bAllOperated = false;
                        bUpdateMaxBoundary = true;
                    }

                    // The stop tolerance is a percentage of the current guess: a guess of 1.0 at 2
                    // % gives 0.02.
                    dCharSearchAccuracy = dIdiffGuess * CharSearchAccuracy.CurrentValue / 100;

                    // Stops only after at least three counted shots, with both outcomes seen, a
                    // change under the tolerance and an operating last shot; e.g. guesses 1.015
                    // then 1.000 at 2 % differ by 0.015 < 0.02, so the search stops if 1.000
                    // operated.
                    if (ixSearchCount >= 3 && Math.Abs(dIdiffGuess - dIdiffIsOld) < dCharSearchAccuracy &&
                        bUpdateMinBoundary && bUpdateMaxBoundary)
                    {
                        if (bUpdateMin)
                        {
                            bStopTest = true;
                            break;
                        }
                    }

                    dIdiffIsOld = dIdiffGuess;

                    // After a non-operating shot, the guess becomes one edge of the bracket; &&
                    // binds tighter than ||, so dMin is moved for Method3, or for Method5 on the
                    // upper grid.
                    if (!bUpdateMin)
                    {
                        if (TestMethod == EDiffTestMethod.Method3 || TestMethod == EDiffTestMethod.Method5 && eDiffPointGrid == EDiffPointGrid.Upper)
                        {
                            dMin = dIdiffGuess;
                        }
                        else
                        {
                            dMax = dIdiffGuess;
                        }

                        // While nothing has operated there is no bracket to bisect, so the guess
                        // walks toward operation: upward for Method1 and Method2, downward
                        // otherwise, by a quarter of the minus tolerance.
                        if (bNoneOperated)
                        {
                            if (!IgnoreCharDuringSearch)
                            {
                                // ixMinMaxCount counts steps from the fifth counted shot on; each
                                // time it reaches 2 it resets and the tolerance doubles, so a 0.1
                                // tolerance steps by 0.025, then 0.05, then 0.1, two steps at each
                                // size once counting starts.
                                if (ixMinMaxCount == 2)
                                {
                                    ixMinMaxCount = 0;

                                    dMaxToleranceMinus = 2.0 * dMaxToleranceMinus;
                                }

                                dIdiffGuess = TestMethod == EDiffTestMethod.Method1 ||
                                              TestMethod == EDiffTestMethod.Method2
                                                  ? dIdiffGuess + dMaxToleranceMinus / 4
                                                  : dIdiffGuess - dMaxToleranceMinus / 4;

                                if (ixSearchCount > 4)
                                {
                                    ixMinMaxCount++;
                                }
                            }
                            else if (TestMethod == EDiffTestMethod.Method1 || TestMethod == EDiffTestMethod.Method2)
                            {
                                if (dIdiffGuess == dVoltIdMaxGuess)
                                {
                                    dIdiffGuess = double.MinValue;
                                    bStopTest = true;
                                    break;
                                }

                                dIdiffGuess = dVoltIdMaxGuess;
                            }
                            else
                            {
                                if (dIdiffGuess == dVoltIdMinGuess)
                                {
                                    dIdiffGuess = double.MaxValue;
                                    bStopTest = true;
                                    break;
                                }

                                dIdiffGuess = dVoltIdMinGuess;
                            }
                        }
                        else
                        {
                            // Once both outcomes have been seen, the search bisects the bracket
                            // and step counting stops.
                            ixMinMaxCount = 0;
                            dIdiffGuess = (dMin + dMax) / 2;
                        }

                        dIdiffIn = dIdiffGuess;
                    }
                    else
                    {
                        // After an operating shot, the opposite edge moves, with the same Method3
                        // / Method5-upper grouping.
                        if (TestMethod == EDiffTestMethod.Method3 || TestMethod == EDiffTestMethod.Method5 && eDiffPointGrid == EDiffPointGrid.Upper)
                        {
                            dMax = dIdiffGuess;
                        }
                        else
                        {
                            dMin = dIdiffGuess;
                        }

                        // While every shot so far has operated, the guess walks away from
                        // operation by a quarter of the plus tolerance with the same doubling
                        // rule, or jumps to the other limit when the characteristic is ignored.
                        if (bAllOperated)
                        {
                            if (!IgnoreCharDuringSearch)
                            {
                                if (ixMinMaxCount == 2)
                                {
                                    ixMinMaxCount = 0;

                                    dMaxTolerancePlus = 2.0 * dMaxTolerancePlus;
                                }
                                dIdiffGuess = TestMethod == EDiffTestMethod.Method1 ||
                                              TestMethod == EDiffTestMethod.Method2
                                                  ? dIdiffGuess - dMaxTolerancePlus / 4
                                                  : dIdiffGuess + dMaxTolerancePlus / 4;

                                if (ixSearchCount > 4)
                                {
                                    ixMinMaxCount++;
                                }
                            }
                            else if (TestMethod == EDiffTestMethod.Method1 || TestMethod == EDiffTestMethod.Method2)
                            {
                                if (dIdiffGuess == dVoltIdMinGuess)
                                {
                                    dIdiffGuess = double.MaxValue;
                                    bStopTest = true;
                                    break;
                                }

                                dIdiffGuess = dVoltIdMinGuess;
                            }
                            else
                            {
                                if (dIdiffGuess == dVoltIdMaxGuess)
                                {
                                    dIdiffGuess = double.MinValue;
                                    bStopTest = true;
                                    break;
                                }

                                dIdiffGuess = dVoltIdMaxGuess;
                            }
                        }
                        else
                        {
                            ixMinMaxCount = 0;
                            dIdiffGuess = (dMin + dMax) / 2;
                        }

                        dIdiffIn = dIdiffGuess;
                    }

                    // These exits apply only while ixMinMaxCount is nonzero, which happens only in
                    // the stepping phase with IgnoreCharDuringSearch off: reaching the upper limit
                    // gives MinValue, and reaching the lower limit gives MaxValue.
                    if (dIdiffGuess >= dVoltIdMaxGuess && ixMinMaxCount > 0)
                    {
                        dIdiffGuess = double.MinValue;
                        bStopTest = true;
                        break;
                    }

                    if (dIdiffGuess <= dVoltIdMinGuess && ixMinMaxCount > 0)
                    {
                        dIdiffGuess = double.MaxValue;
                        bStopTest = true;
                        break;
                    }
                }
            }

            double dResult;

            // MinValue maps to NotFound at the upper limit and MaxValue to NotFound at the lower
            // limit; any other guess is the operating value found.
            if (dIdiffGuess == double.MinValue)
            {
                dResult = dVoltIdMaxGuess;
                eTempResult = EResultOperation.NotFound;
            }
            else if (dIdiffGuess == double.MaxValue)
            {
                dResult = dVoltIdMinGuess;
                eTempResult = EResultOperation.NotFound;
            }
            else
            {
                dResult = dIdiffGuess;
                eTempResult = EResultOperation.Operation;
            }

            // On an Ip1-vs-Is1 plot, the result is scaled by the secondary correction factor
            // before it is reported.
            dResult = PlotType == EDiffPlot.Ip1VsIs1 ? dResult * m_oSecondarySideCompSetting.CorrectionFactor : dResult;

            ProcessResults(ixPoint, dResult, eTempResult, eFaultType);

            return true;
        }

        #region StandardBinarySearch

        /// <summary>
        /// The expected value stays fixed as the first source value, while dTarget, the second, is
        /// searched between the limits from GetMinMaxIpOrIs, starting at their midpoint. Until both
        /// outcomes are seen it jumps to a limit; afterwards it bisects. Returns false only on
        /// abort, and true after reporting a result.
        /// </summary>
        private bool StandardBinarySearch(int ixPoint, bool bIsPointValid, int ixLastPoint, ref bool bIsTestAbort, EFaultType eFaultType, ref bool bFirst)
        {
            var dMinGuess = 0.0;
            var dMaxGuess = 0.0;
            double dMin = 0.0;
            double dTarget = 0.0;
            double dMax = 0.0;
            double dLimit = 0.0;
            double dOldDiffun = 0.0;
            double dSimExpected = 0.0;
            int ixCounter = 0;
            double dSimMaxDurTime = 0.0, dTime = 0;

            // bReqMin stays true until a shot operates, and bLowerMax until a shot does not; while
            // true, they send the next shot to dMaxGuess or dMinGuess instead of bisecting.
            bool bReqMin = true;
            bool bLowerMax = true;
            bool bSense = false;

            bool result = false;

            var eDiffPointGrid = TestPoints[ixPoint].PointGrid;

            var eEnumBiasEquation = EnumBiasEquation;

            // Auxiliary variables to access the point

            double dIdiffIn;

            EResultOperation eTempResult = EResultOperation.Undefined;

            dIdiffIn = TestPoints[ixPoint].Expected.Value.CurrentValue;


            dSimMaxDurTime = AbsMaxFaultDuration.CurrentValueInSeconds;

            // Min and Max test limits

            double[] dGetMinMax = GetMinMaxIpOrIs(dIdiffIn, eDiffPointGrid);

            dMinGuess = dGetMinMax[0];
            dMaxGuess = dGetMinMax[1];

            // The first shot is at the middle of the limits; limits 0 and 2 give 1.
            dTarget = (dMaxGuess + dMinGuess) / 2;

            // Calculated Target

            double dResult;
            dResult = dTarget;

            // Auxiliary variables for the test
            dOldDiffun = double.MaxValue;
            dMin = dMinGuess;
            dMax = dMaxGuess;
            dSimExpected = dTarget;

            while (!result)
            {
                // ReSharper disable once CompareOfFloatsByEqualityOperator
                ixCounter = dTime == -1 ? 0 : ixCounter + 1;
                // dTime starts at 0 here, so the first shot already counts as 1; more than 25
                // counted shots ends with the MinValue marker.
                if (ixCounter > 25)
                {
                    dResult = double.MinValue;
                    result = true;
                    break;
                }

                // Sets the source values for the check
                SetSourceValues(dIdiffIn, dTarget, eEnumBiasEquation, eDiffPointGrid, eFaultType);

                var dBias1 = PlotType == EDiffPlot.Ip1VsIs1 ? dIdiffIn * PrimarySideCompSetting.CorrectionFactor : dIdiffIn;
                var dBias2 = PlotType == EDiffPlot.Ip1VsIs1 ? dTarget * SecondarySideCompSetting.CorrectionFactor : dTarget;

                if (IsUpperCharacteristic(eDiffPointGrid))
                {
                    TypeHelpers.Swap(ref dBias1, ref dBias2);
                }

                var bIsRangeChanged = IsRangeChanged(ixPoint);

                Run(bIsRangeChanged, bFirst, ixPoint, bIsPointValid, ixLastPoint, ref dTime, ref bIsTestAbort, ref eTempResult, dBias1, dBias2);

                bFirst = false;

                // An abort returns false at once without reporting a result.
                if (bIsTestAbort)
                {
                    eTempResult = EResultOperation.Abort;
                    return false;
                }

                // A sense-check result is reported at the current target and ends the point.
                if (eTempResult == EResultOperation.SenseCheck)
                {
                    ProcessResults(ixPoint, dResult, eTempResult, eFaultType);
                    return true;
                }

                if (IsSimulationMode)
                {
                    // Simulation compares against the initial midpoint, not against the point's
                    // expected value.
                    dTime = GetSimulationTime(dResult, dSimExpected);
                }

                // Operation Needed
                if (dTime < dSimMaxDurTime)
                {
                    bSense = true;
                    bReqMin = false;
                }
                else
                {
                    bSense = false;
                    bLowerMax = false;
                }

                // Convergence needs only a change below CharSearchAccuracy percent of the current
                // target; the first pass cannot stop because dOldDiffun starts at MaxValue.
                dLimit = dResult * CharSearchAccuracy.CurrentValue / 100;
                if (Math.Abs(dResult - dOldDiffun) < dLimit)
                {
                    result = true;
                    break;
                }

                dOldDiffun = dResult;

                // For a lower point with limits 0 and 2: an operation at 1 sets dMax to 1 and,
                // with no non-operating shot yet, jumps to 0; no operation at 0 sets dMin to 0 and
                // bisects to 0.5. Upper points move the other edges.
                if (bSense)
                {
                    if (IsUpperCharacteristic(eDiffPointGrid))
                    {
                        dMin = dResult;
                    }
                    else
                    {
                        dMax = dResult;
                    }

                    if (bLowerMax)
                    {
                        // An operation even at the lower limit leaves no change-over point inside
                        // the limits, so the search ends with MaxValue, reported as NotFound at
                        // dMinGuess.
                        if (dResult == dMinGuess)
                        {
                            dResult = double.MaxValue;
                            result = true;
                            break;
                        }

                        dResult = dMinGuess;
                    }
                    else
                    {
                        dResult = (dMin + dMax) / 2;
                    }
                }
                else
                {
                    if (IsUpperCharacteristic(eDiffPointGrid))
                    {
                        dMax = dResult;
                    }
                    else
                    {
                        dMin = dResult;
                    }

                    if (bReqMin)
                    {
                        // No operation even at the upper limit ends with MinValue, reported as
                        // NotFound at dMaxGuess.
                        if (dResult == dMaxGuess)
                        {
                            dResult = double.MinValue;
                            result = true;
                            break;
                        }

                        dResult = dMaxGuess;
                    }
                    else
                    {
                        dResult = (dMin + dMax) / 2;
                    }
                }

                dTarget = dResult;
            }

            double dPlotTypeResult;

            if (dResult == double.MinValue)
            {
                eTempResult = EResultOperation.NotFound;
                dPlotTypeResult = dMaxGuess;
            }
            else if (dResult == double.MaxValue)
            {
                eTempResult = EResultOperation.NotFound;
                dPlotTypeResult = dMinGuess;
            }
            else
            {
                eTempResult = EResultOperation.Operation;
                dPlotTypeResult = dResult;
            }

            result = true;

            // Scaled as in the other search on an Ip1-vs-Is1 plot.
            dPlotTypeResult = PlotType == EDiffPlot.Ip1VsIs1 ? dPlotTypeResult * m_oSecondarySideCompSetting.CorrectionFactor : dPlotTypeResult;

            ProcessResults(ixPoint, dPlotTypeResult, eTempResult, eFaultType);
            return result;
        }

        #endregion

        /// <summary>
        /// Simulates the trip decision with a 3 % margin: 0 means operation and MaxValue means
        /// none. For Method1 and Method2 a point at or above 1.03 × expected operates; otherwise a
        /// point at or below it does. With expected 1.0, a point of 1.05 operates under Method1 and
        /// 1.02 does not.
        /// </summary>
        private double GetSimulationTime(double dTestPoint, double dExpected)
        {
            double dTime;
            if (IsTestMethod1Or2)
            {
                dTime = dTestPoint >= 1.03 * dExpected ? 0.0 : double.MaxValue;
            }
            else
            {
                dTime = dTestPoint <= 1.03 * dExpected ? 0.0 : double.MaxValue;
            }
            return dTime;
        }


        /// <summary>
        /// Gets the maximum value we can test for
        /// </summary>
        /// <param name="ixPoint">Point index</param>
        /// <returns>Maximum Value</returns>
        public double GetMaxValue(int ixPoint)
        {
            var dMaxValue = 0.0;

            // For the ABC equations on an Ibias-vs-Idiff plot the value is ConstantC × bias /
            // ConstantA, and on the Ip plots it is the point's bias value; MaxIpIs also uses the
            // bias value, and Unknown uses MaxTestCurrentAmpere or MaxTestCurrentIn depending on
            // Scale. Any other equation leaves 0.
            switch (EnumBiasEquation)
            {
                case EBiasEquation.AbsIpIsABC:
                case EBiasEquation.PhasorIpIsABC:
                    switch (PlotType)
                    {
                        case EDiffPlot.IbiasVsIdiff:
                            dMaxValue = m_oDiffFunction.ConstantC.CurrentValue * m_cTestPoints[ixPoint].IbiasIpIs.CurrentValue / m_oDiffFunction.ConstantA.CurrentValue;
                            break;
                        case EDiffPlot.IpVsIs:
                        case EDiffPlot.Ip1VsIs1:
                            dMaxValue = m_cTestPoints[ixPoint].IbiasIpIs.CurrentValue;
                            break;
                    }
                    break;
                case EBiasEquation.MaxIpIs:
                    dMaxValue = m_cTestPoints[ixPoint].IbiasIpIs.CurrentValue;
                    break;
                case EBiasEquation.Unknown:
                    dMaxValue = Scale == EScale.Ampere ? ((FormulaHolder<double>)MaxTestCurrentAmpere).CurrentValue : MaxTestCurrentIn.CurrentValue;
                    break;
            }

            // The result is then multiplied by SecondarySideCurrent, so C 2, bias 1, A 0.5 and a
            // secondary current of 5 give 20.
            dMaxValue = dMaxValue * SecondarySideCurrent;
            return dMaxValue;
        }

        #endregion
    }
}
