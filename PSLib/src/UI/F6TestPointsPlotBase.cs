using System.Windows.Forms;
using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Obsaro.F6.Model;
using Obsaro.F6.UI;

namespace Obsaro.PSLib
{
    /// <summary>
    /// The test points plot of a differential test's points panel: the points of the fault type
    /// shown, a double click on the plot handed to the listener with its plot coordinates.
    /// </summary>
    public class F6TestPointsPlotBase : DiffPointsPlot
    {
        public Obsaro.PSLib.UI.IF6tTestPointsPlotListener Listener { get; set; }

        public EFunctionType FunctionType
        {
            get { return m_eFunctionType; }
            set { m_eFunctionType = value; }
        }

        /// <summary>The fault type whose points are shown.</summary>
        public EFaultType OverViewFaultType { get; set; }

        /// <summary>Shows the points of the test (its latest run with them) for the fault type set.</summary>
        public void ResyncTestPointsPlot(TestBase oTest, EPSTestStepType eTestType, F6tDifferentialCharTest oDiffTest)
        {
            TestBase oShown = (TestBase)oDiffTest ?? oTest;
            ResyncTestPointsPlot(oShown, oShown?.LatestTestRun, eTestType, OverViewFaultType, true);
        }

        protected override void InitializePlotElements(Plot oPlot)
        {
            base.InitializePlotElements(oPlot);
            oPlot.DataViews[0].MouseLeft += dataview_MouseLeft;
        }

        private void dataview_MouseLeft(object sender, MouseEventArgs e)
        {
            if (Listener != null && e.Clicks == 2)
                Listener.HandlePlotDoubleClick(m_oXAxis.GetMouseValue(e), m_oYAxis.GetMouseValue(e));
        }
    }
}
