using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Iocomp.Classes;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Plots the zones of an impedance fault on the R-X plane, with the test points of an
    /// impedance test step: expected points, and, once a run has results, the actual points
    /// marked pass or fail. Channels are looked up by the names set in InitializePointsPlot.
    /// </summary>
    public class ImpedPointsPlot : F6tPlotControlBase
    {
        private const double RAD = Math.PI / 180;

        private FaultSpec<ZoneElementBase> m_oFault;
        private F6tImpedanceTestBase m_oImpedTest;
        private F6tImpedanceTestBase m_oImpedInnerTest;

        public ImpedPointsPlot()
        {
            InitializePointsPlot("ImpedPointsPlot", EFunctionType.Impedance);
        }

        /// <summary>The fault whose zones are drawn; null draws no zones.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FaultSpec<ZoneElementBase> Fault
        {
            get { return m_oFault; }
            set { m_oFault = value; }
        }

        /// <summary>
        /// Takes the test, its run (null for none) and the fault type shown, and redraws. In
        /// history usage the points come from the test recorded with the run.
        /// </summary>
        public void ResyncTestPointsPlot(TestBase oTest, TestRun oRun, EPSTestStepType eTestType, bool bIsOverViewUsage, EFaultType eFaultType)
        {
            m_oImpedTest = oTest as F6tImpedanceTestBase;
            if (m_oImpedTest == null)
            {
                return;
            }

            m_eTestPointFaultType = m_oImpedTest.GetTestPointFaultType(eFaultType);
            m_oLocalSettings = m_oImpedTest.GetLocalPlotSettings(m_eTestPointFaultType) ?? new LocalPlotSettings();
            m_oImpedInnerTest = oRun?.TestConditions?.Test as F6tImpedanceTestBase;
            ShowPointsRun(oRun, eTestType, eFaultType, bIsOverViewUsage);
        }

        #region Implementations

        protected override void UpdatePlot()
        {
            ClearPointsPlot(SR.ImpedancePlot_XAxisLabel, SR.ImpedancePlot_YAxisLabel);

            DrawZones();
            DrawTestPoints();

            AdjustMinMax(0);
        }

        #endregion

        #region Private methods

        /// <summary>Draws each enabled zone of the fault in the colour of its zone number.</summary>
        private void DrawZones()
        {
            if (m_oFault == null)
            {
                return;
            }

            PlotMarkerInfo[] aoZoneStyles =
            {
                m_oPlotProperties.Zone1LineAndMarker, m_oPlotProperties.Zone2LineAndMarker, m_oPlotProperties.Zone3LineAndMarker, m_oPlotProperties.Zone4LineAndMarker,
                m_oPlotProperties.Zone5LineAndMarker, m_oPlotProperties.Zone6LineAndMarker, m_oPlotProperties.Zone7LineAndMarker, m_oPlotProperties.Zone8LineAndMarker
            };

            int ixZone = 0;
            foreach (ZoneElementBase oZone in m_oFault.Elements)
            {
                if (oZone.Enabled.CurrentValue)
                {
                    Color oColor = aoZoneStyles[Math.Min(ixZone, aoZoneStyles.Length - 1)].Color;
                    oZone.Plot(m_oPlot, oColor, -1, ref m_dAxisXMin, ref m_dAxisXMax, ref m_dAxisYMin, ref m_dAxisYMax);
                }
                ixZone++;
            }
        }

        /// <summary>
        /// Characteristic points lie at their expected impedance, MTA points at the zone reach on
        /// their expected angle. A result moves the point to its actual impedance, in the pass or
        /// fail channel. Steps whose points carry no impedance draw their results only.
        /// </summary>
        private void DrawTestPoints()
        {
            F6tImpedanceTestBase oTest = IsHistory && m_oImpedInnerTest != null ? m_oImpedInnerTest : m_oImpedTest;
            IEnumerable<F6tTestPoint> cPoints = oTest?.F6tTestPointsList(m_eTestPointFaultType);
            if (cPoints == null)
            {
                return;
            }

            int ixPoint = 0;
            foreach (F6tTestPoint oTestPoint in cPoints)
            {
                string sZoneName = ((F6tTestPointImpedanceBase)oTestPoint).ZoneName;
                if (oTest is F6tImpedanceCharTest)
                {
                    DoubleVector oExpected = ((F6tImpedanceCharTest)oTest).GetExpected(ixPoint, m_eTestPointFaultType);
                    var oResult = (F6tResultInfoImpedanceChar)GetF6tImpCharResult(oTest, m_eTestPointFaultType, m_cResults, ixPoint, true, oExpected, sZoneName);
                    if (oResult != null && oResult.Operation == EResultOperation.Operation)
                    {
                        DrawPoint(oResult.Actual, oResult.ActualAngle, oResult.PassFail);
                    }
                    else
                    {
                        DrawPoint(oExpected.Magnitude, oExpected.Angle, EPassFail.NotTested);
                    }
                }
                else if (oTest is F6tImpedanceMTATest)
                {
                    var oMTATest = (F6tImpedanceMTATest)oTest;
                    double dReach = oMTATest.GetReach(sZoneName, m_eTestPointFaultType);
                    double dExpected = oMTATest.GetExpected(ixPoint, m_eTestPointFaultType);
                    var oResult = GetF6tImpMTAResult(oTest, m_eTestPointFaultType, m_cResults, ixPoint, true, dExpected, sZoneName);
                    if (oResult != null && oResult.Operation == EResultOperation.Operation)
                    {
                        DrawPoint(dReach, oResult.Actual, oResult.PassFail);
                    }
                    else
                    {
                        DrawPoint(dReach, dExpected, EPassFail.NotTested);
                    }
                }
                else if (m_cResults != null && ixPoint < m_cResults.Count && IsShowingResult)
                {
                    var oResult = m_cResults[ixPoint].PrimaryResult as F6tResultInfoImpedanceTime;
                    if (oResult != null && oResult.Operation == EResultOperation.Operation)
                    {
                        DrawPoint(oResult.Impedance, oResult.Angle, oResult.PassFail);
                    }
                }
                ixPoint++;
            }
        }

        /// <summary>Draws an impedance given as magnitude and angle in degrees.</summary>
        private void DrawPoint(double dMagnitude, double dAngle, EPassFail ePassFail)
        {
            double dR = dMagnitude * Math.Cos(dAngle * RAD);
            double dX = dMagnitude * Math.Sin(dAngle * RAD);
            PlotChannelTraceXY oChan = ePassFail == EPassFail.Pass ? m_oPassChan : ePassFail == EPassFail.Fail ? m_oFailChan : m_oExpChan;
            oChan.AddXY(dR, dX);
            AddToolTipForPoint(dR, dX);

            m_dAxisXMin = Math.Min(m_dAxisXMin, dR);
            m_dAxisXMax = Math.Max(m_dAxisXMax, dR);
            m_dAxisYMin = Math.Min(m_dAxisYMin, dX);
            m_dAxisYMax = Math.Max(m_dAxisYMax, dX);
        }

        #endregion
    }
}
