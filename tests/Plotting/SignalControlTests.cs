using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Iocomp.Classes;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;
using Xunit;

namespace Obsaro.Tests.Plotting
{
    /// <summary>
    /// A SignalControl on a shown form, fed the way the test panels feed it: a model of time
    /// samples with analog regions for the voltages and a digital region for a contact.
    /// </summary>
    public class SignalControlTests : IDisposable
    {
        private const int SAMPLES = 1000;
        private const int PRETRIGGER = 100;
        private const double PERIOD_US = 100;   // 0.1 ms a sample

        private readonly PlotPreferencesScope m_oPreferences = new PlotPreferencesScope();
        private readonly Form m_oForm;
        private readonly SignalControl m_oControl;

        public SignalControlTests()
        {
            m_oForm = new Form { Size = new Size(900, 600), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            m_oControl = new SignalControl { Dock = DockStyle.Fill };
            m_oForm.Controls.Add(m_oControl);
            m_oForm.Show();
            m_oControl.InitializeSignalComponent(m_oForm);
        }

        public void Dispose()
        {
            m_oForm.Dispose();
            m_oPreferences.Dispose();
        }

        /// <summary>
        /// Va rises 0.1 V a sample, Vb falls 0.2 V a sample, Trip closes at sample 400.
        /// </summary>
        private PlotModel BuildModel()
        {
            PlotModel oModel = m_oControl.CreateNewPlotModel(null);
            oModel.MaxSampleCount = SAMPLES;
            oModel.AddNewXAxis(string.Empty, PERIOD_US, SAMPLES - PRETRIGGER, PRETRIGGER);
            AddAnalog(oModel, "Va", 0.1);
            AddAnalog(oModel, "Vb", -0.2);

            PlotRegionDigital oDigital = oModel.AddNewDigitalRegion(0.2);
            SignalInfo oTrip = new SignalInfo(oDigital, "Trip");
            oTrip.RawData = Enumerable.Range(0, SAMPLES).Select(i => i >= 400 ? 1 : 0).ToArray();
            oTrip.PlotDataMax = 1;
            oDigital.AddSignal(oTrip);
            return oModel;
        }

        private static void AddAnalog(PlotModel oModel, string sName, double dfScale)
        {
            PlotRegionAnalog oRegion = oModel.AddNewAnalogRegion();
            oRegion.UnitsName = "Volts";
            oRegion.UnitsSymbol = "V";
            SignalInfo oInfo = new SignalInfo(oRegion, sName);
            oInfo.RawData = Enumerable.Range(0, SAMPLES).ToArray();
            oInfo.RawScale = dfScale;
            oInfo.PlotDataMin = Math.Min(0, dfScale * (SAMPLES - 1));
            oInfo.PlotDataMax = Math.Max(0, dfScale * (SAMPLES - 1));
            oRegion.AddSignal(oInfo);
        }

        private PlotRegionBase Region(int ix)
        {
            return m_oControl.PlotModel.Regions[ix];
        }

        private ListView Readouts
        {
            get { return m_oControl.CursorReadoutsForm.Controls.OfType<ListView>().Single(); }
        }

        private string Readout(string sRow, int ixColumn)
        {
            return Readouts.Items.Cast<ListViewItem>().Single(o => o.Text == sRow).SubItems[ixColumn].Text;
        }

        private void Mouse(string sMethod, MouseButtons eButton, PointF oAt)
        {
            MouseEventArgs oArgs = new MouseEventArgs(eButton, 1, (int)Math.Round(oAt.X), (int)Math.Round(oAt.Y), 0);
            typeof(Control).GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_oControl.PlotControl, new object[] { oArgs });
        }

        /// <summary>Drags a cursor along the time axis with the left button.</summary>
        private void DragCursor(DataCursor oCursor, double dfToX)
        {
            PlotXAxis oAxis = m_oControl.PlotModel.XAxesInfos[0].XAxis;
            float fY = m_oControl.PlotControl.DataViewBounds.Top + 20;
            Mouse("OnMouseDown", MouseButtons.Left, new PointF(oAxis.ValueToPixels(oCursor.XReference), fY));
            Mouse("OnMouseMove", MouseButtons.Left, new PointF(oAxis.ValueToPixels(dfToX), fY));
            Mouse("OnMouseUp", MouseButtons.Left, new PointF(oAxis.ValueToPixels(dfToX), fY));
        }

        [Fact]
        public void ShowsAnalogAndDigitalSignalsAgainstTimeWithCursorReadouts()
        {
            BuildModel();
            m_oControl.RebuildPlot(ERebuildHints.Everything);

            // Time runs from the first pretrigger sample to the end: -10 ms to 90 ms.
            PlotXAxis oTime = m_oControl.PlotModel.XAxesInfos[0].XAxis;
            Assert.Equal(-10.0, oTime.Min, 9);
            Assert.Equal(100.0, oTime.Span, 9);
            Assert.Equal(3, m_oControl.PlotControl.Channels.Count);

            // The regions are stacked top to bottom, the digital one the narrowest.
            Assert.True(Region(0).YAxis.DockStop <= Region(1).YAxis.DockStart);
            Assert.True(Region(1).YAxis.DockStop <= Region(2).YAxis.DockStart);
            Assert.True(Region(2).YAxis.DockStop - Region(2).YAxis.DockStart < Region(0).YAxis.DockStop - Region(0).YAxis.DockStart);
            // Vb falls to -199.8 V, so its axis takes in that and, by preference, zero.
            Assert.True(Region(1).YAxis.Min < -199.8 && Region(1).YAxis.Max > 0);

            // The contact is drawn from its changes: open at -10 ms, closed at 30 ms, to the end.
            PlotChannelBase oTrip = Region(2).SignalInfos[0].PlotChannel;
            Assert.Equal(new[] { -10.0, 30.0, 90.0 }, Enumerable.Range(0, oTrip.Count).Select(i => Math.Round(oTrip[i].X, 9)));
            Assert.Equal(new[] { 0.0, 1.0, 1.0 }, Enumerable.Range(0, oTrip.Count).Select(i => oTrip[i].Y));

            // The traces are painted in their channels' colours.
            using (Bitmap oImage = m_oControl.PlotControl.GetBitmap())
            {
                Color oVa = Region(0).SignalInfos[0].PlotChannel.Color;
                Rectangle oData = m_oControl.PlotControl.DataViewBounds;
                bool bFound = false;
                for (int x = oData.Left; x < oData.Right && !bFound; x++)
                    for (int y = oData.Top; y < oData.Bottom && !bFound; y++)
                        bFound = oImage.GetPixel(x, y).ToArgb() == oVa.ToArgb();
                Assert.True(bFound);
            }

            // Two cursors; C1 put at sample 300 (20 ms) reads Va 30 V and Vb -60 V there.
            m_oControl.DataCursorMgr.CursorsVisible = true;
            Assert.Equal(2, m_oControl.DataCursorMgr.Count);
            m_oControl.DataCursorMgr.GetCursor(0).XReference = 20.0;
            m_oControl.CursorReadoutsForm.Rebuild();
            Assert.Equal(300, m_oControl.DataCursorMgr.SampleFromCursor(0));
            Assert.Equal("30.000 V", Readout("Va", 1));
            Assert.Equal("-60.000 V", Readout("Vb", 1));
            Assert.Equal("0", Readout("Trip", 1));
        }

        private class Listener : ICursorTrackingListener
        {
            public object Source;
            public bool Reordered;

            public void HandleCursorTrackingChange(object oSource, bool bCursorsWereReordered)
            {
                Source = oSource;
                Reordered = bCursorsWereReordered;
            }
        }

        [Theory]
        [InlineData(false, true, 60.0)]   // C1 dragged past C2 becomes the right cursor, labels stay left to right
        [InlineData(true, false, 40.0)]   // with RestrictSort it stops at its neighbour
        public void DraggingACursorTellsListenersAndKeepsTheLabelsInOrder(bool bRestrictSort, bool bReordered, double dfDraggedEndsAt)
        {
            BuildModel();
            m_oControl.RebuildPlot(ERebuildHints.Everything);
            DataCursorMgr oMgr = m_oControl.DataCursorMgr;
            oMgr.CursorsVisible = true;
            oMgr.GetCursor(0).XReference = 10.0;
            oMgr.GetCursor(1).XReference = 40.0;
            oMgr.RestrictSort = bRestrictSort;
            Listener oListener = new Listener();
            oMgr.AddCursorTrackingListener(oListener);
            m_oControl.PlotControl.ReCalcLayout();

            DataCursor oDragged = oMgr.GetCursor(0);
            DragCursor(oDragged, 60.0);

            Assert.Same(oDragged, oListener.Source);
            Assert.Equal(bReordered, oListener.Reordered);
            Assert.Equal(dfDraggedEndsAt, oDragged.XReference, 0);
            Assert.Equal(new[] { "C1", "C2" }, oMgr.DataCursors.Select(o => o.Label));
            Assert.True(oMgr.GetCursor(0).XReference <= oMgr.GetCursor(1).XReference);
        }

        [Fact]
        public void AYAxisScaledByHandKeepsItsRangeWhenThePlotRescales()
        {
            BuildModel();
            m_oControl.RebuildPlot(ERebuildHints.Everything);
            m_oControl.PlotControl.ReCalcLayout();
            PlotYAxis oAxis = Region(0).YAxis;
            PointF oOnAxis = new PointF(m_oControl.PlotControl.DataViewBounds.Left - 5, (oAxis.ValueToPixels(oAxis.Min) + oAxis.ValueToPixels(oAxis.Max)) / 2);

            // The dialog opens modal on the right-click; fill it in and press OK as a user would.
            Timer oTimer = new Timer { Interval = 50 };
            oTimer.Tick += (s, e) =>
            {
                ManualAxisScaleDialog oDlg = Application.OpenForms.OfType<ManualAxisScaleDialog>().FirstOrDefault();
                if (oDlg == null)
                    return;
                oTimer.Stop();
                oDlg.Controls["txtMin"].Text = "-50";
                oDlg.Controls["txtMax"].Text = "250";
                ((Button)oDlg.Controls["btnOK"]).PerformClick();
            };
            oTimer.Start();
            Mouse("OnMouseDown", MouseButtons.Right, oOnAxis);
            oTimer.Dispose();

            Assert.True(Region(0).UseManualYScale);
            Assert.Equal(-50.0, oAxis.Min, 9);
            Assert.Equal(250.0, oAxis.Max, 9);

            m_oControl.RebuildPlot(ERebuildHints.AutoScaleAmplitudeRange);
            Assert.Equal(-50.0, oAxis.Min, 9);
            Assert.Equal(250.0, oAxis.Max, 9);
            Assert.False(Region(1).UseManualYScale);
        }

        /// <summary>
        /// A bar region of readings below zero, as the battery history's bar chart shows: the
        /// automatic scale pads outward, so the lowest and the highest bar both stay on the axis.
        /// </summary>
        [Fact]
        public void ABarRegionsAutomaticScaleTakesInItsNegativeBars()
        {
            PlotModel oModel = m_oControl.CreateNewPlotModel(null);
            oModel.AddNewXAxis(string.Empty, PERIOD_US, 4, 0);
            PlotRegionBar oRegion = (PlotRegionBar)oModel.GetPlotRegion(ERegion.Bar, "Bars", 1.0);
            SignalInfoXY oInfo = new SignalInfoXY(oRegion, "Drop");
            oInfo.RawData = new[] { -40, -25, -10, -30 };
            oInfo.PlotDataMin = -40;
            oInfo.PlotDataMax = -10;
            oRegion.AddSignal(oInfo);

            Assert.True(oRegion.YAxis.Min <= -40 && oRegion.YAxis.Max >= -10, oRegion.YAxis.Min + " to " + oRegion.YAxis.Max);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CommonVoltageScalingGivesTheVoltageRegionsOneRange(bool bCommon)
        {
            PlotModel.PlotPreferences.UseCommonVoltageScaling = bCommon;
            BuildModel();
            m_oControl.RebuildPlot(ERebuildHints.Everything);

            PlotYAxis oVa = Region(0).YAxis, oVb = Region(1).YAxis;
            Assert.Equal(bCommon, oVa.Min == oVb.Min && oVa.Max == oVb.Max);
            // Either way every value of a region lies inside its axis.
            Assert.True(oVa.Min <= 0 && oVa.Max >= 99.9);
            Assert.True(oVb.Min <= -199.8 && oVb.Max >= 0);
        }
    }
}
