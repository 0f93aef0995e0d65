/*
 * Runs a differential time test: each point gets a single shot at its stored bias and differential
 * currents, and the measured or simulated trip time decides between operation and no operation.
 * RunPoint checks for cancellation, sets the sources, calls Run and reports through
 * ProcessResults. SetExpMinMax decides whether operation is expected by comparing a point's
 * differential current with the characteristic value at its bias. GetSimExpectedTime feeds that
 * expectation to simulation mode.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Obsaro.Interfaces;
using CysaRo;
using CysaRo.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Differential Time Test object
    /// </summary>
    public class F6tDifferentialTimeTest : F6tDifferentialTest
    {
        #region Properties

        /// <summary>
        /// Test Type
        /// </summary>
        public override EPSTestStepType TestType { get { return EPSTestStepType.DifferentialTime; } }

        #endregion

        #region Public Functions

        #region RunPoint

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
            double dTestTime = -1;
            bool bResult = false;

            // Check if the user decided to cancel the test
            if (((BackgroundWorker)m_oRunner).CancellationPending)
            {
                // A pending cancellation on the runner ends the point before any source is set and
                // marks the whole test as aborted.
                bIsTestAbort = true;
                return false;
            }

            m_oPrefaultLoadCurrent = GetPrefaultLoadCurrent();

            GetMaximumFaultDuration = AbsMaxFaultDuration.CurrentValueInSeconds;

            var ePointGrid = TestPoints[ixPoint].PointGrid;
            EResultOperation eResult = EResultOperation.Undefined;

            EBiasEquation eEnumBiasEquation = EnumBiasEquation;

            double dIb = TestPoints[ixPoint].IbiasIpIs.CurrentValue;
            double dId = TestPoints[ixPoint].IdiffIs.CurrentValue;

            // Upper-grid points exchange bias and differential values before the sources are set.
            if (IsUpperCharacteristic(ePointGrid))
            {
                TypeHelpers.Swap(ref dIb, ref dId);
            }

            var dBias1 = PlotType == EDiffPlot.Ip1VsIs1 ? dIb * PrimarySideCompSetting.CorrectionFactor : dIb;
            var dBias2 = PlotType == EDiffPlot.Ip1VsIs1 ? dId * SecondarySideCompSetting.CorrectionFactor : dId;

            // dIb and dId were already exchanged for upper points, so this second exchange puts
            // dBias1 and dBias2 back in the point's stored order.
            if (IsUpperCharacteristic(TestPoints[ixPoint].PointGrid))
            {
                TypeHelpers.Swap(ref dBias1, ref dBias2);
            }

            SetSourceValues(dIb, dId, eEnumBiasEquation, ePointGrid, eFaultType);

            var bIsRangeChanged = IsRangeChanged(ixPoint);
            Run(bIsRangeChanged, bFirst, ixPoint, bIsPointValid, ixLastPoint, ref dTestTime, ref bIsTestAbort, ref eResult, dBias1, dBias2);

            bFirst = false;

            if (IsSimulationMode)
            {
                // In simulation mode, the measured time is replaced by one derived from the
                // point's expected operation.
                dTestTime = GetSimulationModeTime(GetSimExpectedTime(ixPoint));
            }

            // Run errors are reported with their own result code and the time as it stands.
            if (CheckRunTestError(eResult))
            {
                ProcessResults(ixPoint, dTestTime, eResult, eFaultType);
                bResult = true;
            }
            else
            {
                // A time above the maximum fault duration means no operation; a time exactly equal
                // to it counts as operation here.
                if (dTestTime > GetMaximumFaultDuration)
                {
                    eResult = EResultOperation.NoOperation;
                }
                else
                {
                    eResult = EResultOperation.Operation;
                    if (PlaySoundOnRelayOp.CurrentValue)
                    {
                        PlaySound();
                    }
                }

                ProcessResults(ixPoint, dTestTime, eResult, eFaultType);
                bResult = true;
            }
            return bResult;
        }

        #endregion

        /// <summary>
        /// Sets an expected outcome rather than an expected value. The bias is taken to primary and
        /// Idiff scaled by the secondary current so the characteristic can be evaluated at that
        /// bias; all three values are then taken back to secondary for the comparison.
        /// </summary>
        protected override void SetExpMinMax(F6tTestPointDifferential oPoint, double dIbiasIpIs, double dIdiffIpIs)
        {
            double dCalcTol;
            bool bPlotCheck = PlotType == EDiffPlot.IbiasVsIdiff; //Tell us if we are dealing with a x-y plot
            F6tTolerances oTemp = null;

            // Convert IIn to Primary for now, Idiff converted in GetMinMax()
            dIbiasIpIs = dIbiasIpIs*PrimarySideCurrent;


            //Multiply currents by actual transformer ratio
            dIdiffIpIs *= SecondarySideCurrent;

            switch (PlotType)
            {
                case EDiffPlot.IpVsIs: dCalcTol = GetIsOrIpValue(dIbiasIpIs, false); break;
                case EDiffPlot.Ip1VsIs1: dCalcTol = GetIs1OrIp1Value(dIbiasIpIs, false); break;
                default: dCalcTol = GetIDiffValue(dIbiasIpIs); break;
            }

            //Convert back to secondary to compare to testing results
            dIbiasIpIs = dIbiasIpIs / PrimarySideCurrent;
            dIdiffIpIs = dIdiffIpIs / SecondarySideCurrent;
            dCalcTol = dCalcTol / SecondarySideCurrent;

            oTemp = GetMinMax(dCalcTol);

            EResultExpected eExpectation;
            EToleranceValueType eTolMin, eTolMax;
            // Is it an X/Y plot and within band?
            if (Math.Round(dIdiffIpIs, 3) == Math.Round(dCalcTol, 3))
            {
                // Comparisons use three decimals, so 1.2344 and 1.2336 both round to 1.234 and
                // count as on the characteristic, with operation expected inside the range.
                eExpectation = EResultExpected.Operation; //Within limit
                eTolMin = eTolMax = EToleranceValueType.InsideRange;
            }
            else if (Math.Round(dIdiffIpIs, 3) < Math.Round(dCalcTol,3))
            {
                // Below the characteristic, an Ibias-vs-Idiff plot expects no operation and the
                // Ip/Is plots expect operation; the lower limit type turns to Operation when the
                // value also lies under the minus tolerance.
                eExpectation = bPlotCheck ? EResultExpected.NoOperation : EResultExpected.Operation;
                eTolMin = eTolMax = EToleranceValueType.NoOperation;

                if (Math.Round(dIdiffIpIs, 3) < Math.Round(oTemp.ToleranceMinus, 3))
                {
                    eTolMin = EToleranceValueType.Operation;
                }
            }
            else // dIdiffIpIs > dCalcTol
            {
                // Above the characteristic the expectations are reversed, and the upper limit type
                // turns to NoOperation beyond the plus tolerance.
                eExpectation = bPlotCheck ? EResultExpected.Operation : EResultExpected.NoOperation;
                eTolMin = eTolMax = EToleranceValueType.InsideRange;
                if (Math.Round(dIdiffIpIs, 3) > Math.Round(oTemp.TolerancePlus, 3))
                {
                    eTolMax = EToleranceValueType.NoOperation;
                }
            }

            // The expected value is set to 0; the operation and tolerance types carry the
            // expectation.
            oPoint.Expected.Value.CurrentValue = 0;
            oPoint.Expected.Operation = eExpectation;

            if (oTemp != null)
            {
                oPoint.Expected.Tolerance.Minus.CurrentValue = oTemp.ToleranceMinus;
                oPoint.Expected.Tolerance.MinType = eTolMin;
                oPoint.Expected.Tolerance.Plus.CurrentValue = oTemp.TolerancePlus;
                oPoint.Expected.Tolerance.MaxType = eTolMax;
            }
        }

        /// <summary>
        /// Recomputes each point from its stored bias and differential values and passes whether it
        /// lies on the upper grid.
        /// </summary>
        protected override void UpdateTestPoints()
        {
            for (int i = 0; i < m_cTestPoints.Count; i++)
            {
                var oPoint = m_cTestPoints[i];
                var bIsUpper = oPoint.PointGrid == EDiffPointGrid.Upper;
                BasicUpdateTestPoint(i, oPoint.IbiasIpIs.CurrentValue, oPoint.IdiffIs.CurrentValue, oPoint.PointGrid, bIsUpper);
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Gets the time at which we expect the test values to operate
        /// </summary>
        /// <param name="ixPoint">point index</param>
        /// <returns>Expected Time</returns>
        private double GetSimExpectedTime(int ixPoint)
        {
            double dResult = 0;

            // A point expected not to operate gets MaxValue as its expected time; otherwise the
            // IdG element's differential time in seconds is used.
            if (TestPoints[ixPoint].Expected.Operation == EResultExpected.NoOperation)
            {
                dResult = double.MaxValue;
            }
            else
            {
                dResult = IdGElementInfo.DiffTime.CurrentValueInSeconds;
            }
            return dResult;
        }

        #endregion
    }
}
