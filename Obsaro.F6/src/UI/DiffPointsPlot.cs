using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Iocomp.Classes;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Plots a differential characteristic, either of a relay function (overview) or of a
    /// differential test step together with its test points: expected points, and, once a run has
    /// results, the actual points marked pass or fail. Channels are looked up by the names set in
    /// InitializePointsPlot.
    /// </summary>
    public class DiffPointsPlot : F6tPlotControlBase
    {
        private F6tDifferentialTest m_oDiffTest;
        private F6tDifferentialTest m_oDiffInnerTest;
        private RelayFunctionDifferential m_oDiffFunction;
        private DifferentialCharacteristic m_oDiffCharacteristic;

        public DiffPointsPlot()
        {
            InitializePointsPlot("DiffPointsPlot", EFunctionType.Differential);
        }

        #region Properties

        /// <summary>The function whose characteristic is drawn in overview usage.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RelayFunctionDifferential DifferentialFunction
        {
            set
            {
                m_oDiffFunction = value;
                m_oDiffTest = null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DifferentialCharacteristic DiffCharacteristic
        {
            set { m_oDiffCharacteristic = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LocalPlotSettings LocalPlotSettings
        {
            set { m_oLocalSettings = value; }
        }

        /// <summary>Set by the overlay dialog along with the characteristic.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PlotComposite { get; set; }

        #endregion

        /// <summary>
        /// Takes the test step, its run (null for none) and the fault type shown, and redraws. In
        /// history usage the points come from the test recorded with the run.
        /// </summary>
        public void ResyncTestPointsPlot(TestBase oTest, TestRun oRun, EPSTestStepType eTestType, EFaultType eFaultType, bool bIsOverViewUsage)
        {
            m_oDiffTest = oTest as F6tDifferentialTest;
            if (m_oDiffTest == null)
            {
                return;
            }

            m_oLocalSettings = m_oDiffTest.LocalPlotSettings;
            m_oDiffInnerTest = oRun?.TestConditions?.Test as F6tDifferentialTest;
            ShowPointsRun(oRun, eTestType, eFaultType, bIsOverViewUsage);
        }

        #region Implementations

        public override void UpdateAll()
        {
            if (m_oLocalSettings == null)
            {
                m_oLocalSettings = new LocalPlotSettings();
            }
            base.UpdateAll();
        }

        protected override void UpdatePlot()
        {
            ClearPointsPlot(SR.DiffPlot_XAxisLabel, SR.DiffPlot_YAxisLabel);

            if (m_oDiffTest != null)
            {
                DrawTestCharacteristic();
                DrawTestPoints();
            }
            else if (m_oDiffFunction != null && m_oDiffCharacteristic != null)
            {
                DrawFunctionCharacteristic();
            }

            AdjustMinMax(0);
        }

        #endregion

        #region Private methods

        /// <summary>The characteristic rows of the function, as the function converts them to plot points.</summary>
        private void DrawFunctionCharacteristic()
        {
            var cX = new List<double>();
            var cY = new List<double>();
            var cIbiasIp = new List<double>();
            var cIdiffIs = new List<double>();
            foreach (DifferentialTableRowBase oRow in m_oDiffCharacteristic.Rows)
            {
                cIbiasIp.Add(oRow.IbiasIp);
                cIdiffIs.Add(oRow.IdiffIs);
            }

            // The Id> (G) and Id>> (GG) elements of the function's fault bound the curve, as in a
            // test step's characteristic.
            DifferentialCharacteristicElement oIdG = m_oDiffFunction.DifferentialFault?.IdGElement;
            DifferentialCharacteristicElement oIdGG = m_oDiffFunction.DifferentialFault?.IdGGElement;
            double dIdG = oIdG == null ? 0 : oIdG.DiffCurrent.CurrentValue;
            double dIdGG = oIdGG == null ? 0 : oIdGG.DiffCurrent.CurrentValue;
            if (m_oDiffCharacteristic.ElementType == EDiffElement.Ip_vs_Is)
            {
                m_oDiffFunction.GetIpIsPlotPoints(m_oDiffCharacteristic, cX, cY, cIbiasIp, cIdiffIs, dIdG, dIdGG, oIdG != null, oIdGG != null);
            }
            else
            {
                bool bIsHighIdGG;
                m_oDiffFunction.GetIbiasIdiffPlotPoints(m_oDiffCharacteristic, cX, cY, cIbiasIp, cIdiffIs, dIdG, dIdGG, oIdG != null, oIdGG != null, out bIsHighIdGG);
            }

            for (int ix = 0; ix < cX.Count; ix++)
            {
                AddLinePoint(cX[ix], cY[ix]);
            }
        }

        /// <summary>The graph points the test builds for its scale, in the test's plot type.</summary>
        private void DrawTestCharacteristic()
        {
            m_oDiffTest.UpdateCharacteristic(m_oDiffTest.Scale);
            if (m_oDiffTest.GraphPoints == null)
            {
                return;
            }

            foreach (F6tDifferentialTest.DiffCurrent oCurrent in m_oDiffTest.GraphPoints)
            {
                double dX = 0, dY = 0;
                oCurrent.GetCoordinates(m_oDiffTest.PlotType, EDiffPointGrid.Lower, m_oDiffTest.TestMethod, ref dX, ref dY);
                AddLinePoint(dX, dY);
            }
        }

        /// <summary>
        /// Each point sits at its bias and expected differential value; an operated result moves
        /// it to the actual value, in the pass or fail channel.
        /// </summary>
        private void DrawTestPoints()
        {
            F6tDifferentialTest oTest = IsHistory && m_oDiffInnerTest != null ? m_oDiffInnerTest : m_oDiffTest;
            int ixPoint = 0;
            foreach (F6tTestPointDifferential oPoint in oTest.TestPoints)
            {
                double dX = oPoint.IbiasIpIs.CurrentValue;
                double dY = oPoint.IdiffIs.CurrentValue;
                var oResult = GetF6tDiffResult(oTest, m_cResults, ixPoint, true, dX, oPoint.PointGrid) as F6tResultInfoDifferential;
                PlotChannelTraceXY oChan = m_oExpChan;
                if (oResult != null && oResult.Operation == EResultOperation.Operation)
                {
                    dY = oTest.PlotType == EDiffPlot.IbiasVsIdiff ? oResult.ActualIdiff : oResult.ActualIpIs;
                    oChan = oResult.PassFail == EPassFail.Pass ? m_oPassChan : oResult.PassFail == EPassFail.Fail ? m_oFailChan : m_oExpChan;
                }

                oChan.AddXY(dX, dY);
                AddToolTipForPoint(dX, dY);
                Extend(dX, dY);
                ixPoint++;
            }
        }

        private void AddLinePoint(double dX, double dY)
        {
            m_oExpectedLineChan.AddXY(dX, dY);
            Extend(dX, dY);
        }

        private void Extend(double dX, double dY)
        {
            m_dAxisXMin = Math.Min(m_dAxisXMin, dX);
            m_dAxisXMax = Math.Max(m_dAxisXMax, dX);
            m_dAxisYMin = Math.Min(m_dAxisYMin, dY);
            m_dAxisYMax = Math.Max(m_dAxisYMax, dY);
        }

        #endregion
    }
}
