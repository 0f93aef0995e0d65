using System;
using System.Linq;
using System.Windows.Forms;
using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.UI.Shared;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The overlay dialog's differential plot for a relay function: the function's characteristic
    /// table drawn on the bias/differential plane, bounded by its fault's Id> element.
    /// </summary>
    public class DiffPointsPlotTests
    {
        [Fact]
        public void AFunctionsCharacteristicIsDrawnFromItsTable()
        {
            Draw(0.3, null, (oPlot, oLine) =>
            {
                Assert.Equal(new[] { 0, 2, 6.0 }, Enumerable.Range(0, oLine.Count).Select(ix => oLine[ix].X));
                Assert.Equal(new[] { 0.3, 0.3, 1.3 }, Enumerable.Range(0, oLine.Count).Select(ix => oLine[ix].Y));
                Assert.NotNull(oPlot.GetPlotImage());
            });
        }

        [Fact]
        public void ACurveWhoseFirstRowIsAboveTheIdGLevelStartsAtThatRow()
        {
            Draw(0.2, 2.0, (oPlot, oLine) =>
            {
                // the table's rows, then the Id>> line from where the last segment reaches it
                Assert.Equal(new[] { 0.3, 0.3, 1.3, 2.0, 2.0 }, Enumerable.Range(0, oLine.Count).Select(ix => oLine[ix].Y));
                Assert.Equal(new[] { 0, 2, 6.0 }, Enumerable.Range(0, 3).Select(ix => oLine[ix].X));
            });
        }

        /// <summary>
        /// Draws the plot of an 87 function with its Id> at dIdG (and an Id>> at dIdGG where one is
        /// given) over the table 0/0.3, 2/0.3, 6/1.3, and hands on the plot and its expected line.
        /// </summary>
        private static void Draw(double dIdG, double? dIdGG, Action<DiffPointsPlot, PlotChannelTraceXY> fnCheck)
        {
            var oSaved = TabPanelBase.SessionPreferences;
            var oScope = new F6PreferencesScope();
            try
            {
                TabPanelBase.SessionPreferences = oScope.Preferences;
                RelayFunctionDifferential oFunction = RelayFunctionDifferential.Create("87");
                var oIdG = new DifferentialCharacteristicElement { ElementType = EDiffElement.Ibias_vs_Idiff };
                oIdG.DiffCurrent.CurrentValue = dIdG;
                oFunction.DifferentialFault.DifferentialElements.Add(oIdG);
                if (dIdGG.HasValue)
                {
                    var oIdGG = new DifferentialCharacteristicElement { ElementType = EDiffElement.None };
                    oIdGG.DiffCurrent.CurrentValue = dIdGG.Value;
                    oFunction.DifferentialFault.DifferentialElements.Add(oIdGG);
                }
                var oCharacteristic = new DifferentialCharacteristic(EDiffElement.Ibias_vs_Idiff);
                oCharacteristic.AddEntryIbiasIdiff(0, 0.3, 0);
                oCharacteristic.AddEntryIbiasIdiff(2, 0.3, 25);
                oCharacteristic.AddEntryIbiasIdiff(6, 1.3, 50);

                using (var oPlot = new DiffPointsPlot { DifferentialFunction = oFunction, DiffCharacteristic = oCharacteristic })
                {
                    oPlot.UpdateAll();
                    fnCheck(oPlot, (PlotChannelTraceXY)oPlot.Controls.OfType<Plot>().Single().Channels["ExpectedLine"]);
                }
            }
            finally
            {
                TabPanelBase.SessionPreferences = oSaved;
                oScope.Dispose();
            }
        }
    }
}
