/*
 * Draws a bar chart of harmonic amplitudes for each visible trace in the visible analog regions of
 * a signal control's plot model, measured over one fundamental cycle that ends at the current data
 * cursor. The constructor registers the form as a cursor tracking listener, replaces the x-axis
 * labels with "DC" and 1 to 10, and draws once at the first cursor. After that, each cursor change
 * reaches HandleCursorTrackingChange and triggers a full redraw. UpdatePlot rebuilds every channel
 * on each call and lists each signal's amplitude, relative phase and frequency in the text box.
 * DropListener undoes the registration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using NationalInstruments.Analysis.SpectralMeasurements;
using Iocomp.Classes;

using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Summary description for HarmonicSpectrum.
    /// </summary>
    public partial class HarmonicSpectrumPanel : 
        Form, ICursorTrackingListener
    {
        private SignalControl m_oSignalControl = null;
        private DataCursor m_oCurrentCursor = null;
        /// <summary>
        /// Sets both the number of numbered axis ticks and the highest harmonic drawn for each
        /// signal.
        /// </summary>
        private static int MAX_HARMONICS = 10;

        public HarmonicSpectrumPanel(Form oOwner, SignalControl oSignalControl) :
            this()
        {
            this.Owner = oOwner;
            this.m_oSignalControl = oSignalControl;
            this.ShowInTaskbar = false;
            this.TopMost = false;

            // The cursor manager calls HandleCursorTrackingChange on this form until DropListener
            // removes it.
            this.m_oSignalControl.DataCursorMgr.AddCursorTrackingListener(this);
            this.m_oSignalControl.DataCursorMgr.CursorsVisible = true;

            Iocomp.Classes.PlotAxis oAxisX = plot1.XAxes[0];
            // A span of 11 holds the DC bar at 0 and harmonics 1 to 10, along with the offset bars
            // of later signals.
            oAxisX.Span = MAX_HARMONICS + 1;
            oAxisX.ScaleDisplay.GeneratorStyle = Iocomp.Types.ScaleGeneratorStyle.Custom;
            oAxisX.ScaleDisplay.AddTickMajor(0.0, "DC", true);
            for (int i = 1; i <= MAX_HARMONICS; i++)
            {
                oAxisX.ScaleDisplay.AddTickMajor(i, i.ToString(), true);

            }

            // The first draw uses cursor 0, so the manager must already hold at least one cursor.
            this.UpdatePlot(this.m_oSignalControl.DataCursorMgr.DataCursors[0]);
            return;
        }

        public HarmonicSpectrumPanel()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Text = LocalizedStrings.SR.HarmonicsSpectrumPnl_Title;
        }

        public void DropListener()
        {
            this.m_oSignalControl.DataCursorMgr.DropCursorTrackingListener(this);
        }

        //HACK to set up cursor synchronization across plots
        public void HandleCursorTrackingChange(object oSource, bool bCursorsWereReordered)
        {
            // Only DataCursor sources cause a redraw; any other source is ignored.
            if (oSource is DataCursor)
            {
                this.UpdatePlot(oSource as DataCursor);
            }
            return;
        }

        public void UpdatePlot(DataCursor oCursor)
        {
            // A null cursor keeps the last one, so the plot is redrawn at the previous position.
            if (oCursor != null)
            {
                this.m_oCurrentCursor = oCursor;

            }

            PlotModel oSignalPlotModel = this.m_oSignalControl.PlotModel;
            int iSignalCount = 0;
            double dAngleRef = 0.0;
            StringBuilder sbInfo = new StringBuilder();

            // Remove all the waveforms of the plot Control.
            this.plot1.Channels.Clear();

            foreach (PlotRegionBase oRegion in oSignalPlotModel.Regions)
            {
                // Ignore non-time-series plots.
                if (oRegion is PlotRegionAnalog && oRegion.IsRegionVisible)
                {
                    foreach (SignalInfo oSignalInfo in oRegion.SignalInfos)
                    {
                        if (oSignalInfo.TraceVisible)
                        {
                            Iocomp.Classes.PlotChannelBar oPlotChannelBar = new Iocomp.Classes.PlotChannelBar();
                            plot1.Channels.Add(oPlotChannelBar);

                            int iDataPoints = oSignalInfo.DataLength;
                            double[] adRawData = new double[iDataPoints];

                            for (int i = 0; i < iDataPoints; i++)
                            {
                                adRawData[i] = oSignalInfo.RawData[i];
                            }
                            // Convert Usec to SEC
                            double dSamplePeriod_SEC = oSignalInfo.XAxisInfo.SamplePeriod / 1e6;

                            // Calculate the fundamental frequency for the signal
                            SingleToneInformation s1 = new SingleToneInformation(adRawData, 1 / dSamplePeriod_SEC);

                            // The fundamental is estimated from the whole record, not just the
                            // cycle at the cursor.
                            double dFreqFund = s1.Frequency;

                            // Gives the samples in one cycle. For example, 50 Hz with a 1000 µs
                            // sample period gives round(1 / (50 × 0.001)) = 20 samples.
                            int iFundamentalIndexSize = 
                                (int)Math.Round(1 / (dFreqFund * dSamplePeriod_SEC));

                            // A size of zero or less, or one longer than the record, falls back to
                            // the whole record.
                            if (iFundamentalIndexSize <= 0 || iFundamentalIndexSize > iDataPoints)
                            {
                                iFundamentalIndexSize = iDataPoints;
                            }

                            // The window ends at the cursor's sample. With the cursor at sample
                            // 100 and a size of 20, it covers samples 81 to 100.
                            int iStartIndex = oSignalInfo.XAxisInfo.GetSampleIndexFromDataCursor
                                                    (this.m_oCurrentCursor) - iFundamentalIndexSize + 1;

                            double[] adAmplitudeRef;
                            double[] adPhase;
                            double dDC;

                            // Extract the data from the fundamental cycle
                            double[] adRawData2 = new double[iFundamentalIndexSize];

                            for (int i = 0; i < iFundamentalIndexSize; i++)
                            {
                                // Indices before the record start are skipped and stay zero, which
                                // pads the window when the cursor is inside the first cycle.
                                if (iStartIndex + i >= 0)
                                {
                                    adRawData2[i] = oSignalInfo.GetY(iStartIndex + i);
                                }
                            }

                            // Calculate amplitude and phase for harmonics
                            Measurements.AmplitudePhaseSpectrum(adRawData2, true, dSamplePeriod_SEC, out adAmplitudeRef, out adPhase, out dDC);

                            // The window spans one cycle, so bin k of the spectrum is harmonic k
                            // and bin 1 is the fundamental.
                            double dAmplitudeRef = adAmplitudeRef[1];
                            double dAngle = adPhase[1] * 180 / Math.PI;

                            // The first plotted signal sets the phase reference, so its angle
                            // shows as 0 and the others are given relative to it.
                            if (iSignalCount == 0)
                            {
                                dAngleRef = dAngle;
                            }
                            dAngle -= dAngleRef;
                            dAngle = Obsaro.Util.Complex.Polar.Deg.Normalize(dAngle);

                            sbInfo.AppendLine(string.Format("{0}: {1:0.00} {2}, {3:0.00} {4}, {5:0.00} {6}",
                            oSignalInfo.SignalName,
                            dAmplitudeRef, oRegion.UnitsSymbol,
                            dAngle, LocalizedStrings.SR.EActionType_Phase_Units_SYMBOL,
                            dFreqFund, LocalizedStrings.SR.EActionType_Freq_Units_SYMBOL
                            ));

                            // Stuff the bar Graph
                            oPlotChannelBar.Clear();
                            // Matches the bar color to the trace color on the signal plot.
                            oPlotChannelBar.Color = oSignalInfo.ColorizableSource.DisplayColor;
                            oPlotChannelBar.Width = 0.05;

                            double dMaxAmplitudeRef = double.NegativeInfinity;
                            // Draws no more bins than the spectrum returned, and no more than
                            // MAX_HARMONICS.
                            int iHarmonicCount = Math.Min(adAmplitudeRef.Length - 1, MAX_HARMONICS);

                            // First find the max amplitude;

                            for (int nharmonics = 0; nharmonics <= iHarmonicCount; nharmonics++)
                            {
                                // The maximum includes the DC bin, so a large offset can shrink
                                // every harmonic bar.
                                dMaxAmplitudeRef = Math.Max(dMaxAmplitudeRef, adAmplitudeRef[nharmonics]);
                            }

                            // Next fill in the data
                            for (int nharmonics = 0; nharmonics <= iHarmonicCount; nharmonics++)
                            {
                                // Bars are scaled to a percentage of the largest bin. Amplitudes
                                // [0, 10, 2] give 0, 100 and 20. An all-zero spectrum gives 0
                                // instead of dividing by zero.
                                double dPercentAmplitude = dMaxAmplitudeRef == 0.0 ? 0.0 : 100.0 * (adAmplitudeRef[nharmonics] / dMaxAmplitudeRef);

                                // Each signal's bars are shifted by 0.1 so they sit side by side.
                                // For example, the third signal's harmonic 2 is drawn at 2.2.
                                oPlotChannelBar.AddXY(nharmonics + 0.1 * iSignalCount, dPercentAmplitude);
                            }
                            iSignalCount++;

                        }
                    }
                }
            }
            this.plot1.Refresh();
            txtSignals.Text = sbInfo.ToString();
            // Puts the caret at the start with nothing selected.
            txtSignals.Select(0, 0);
            txtSignals.Refresh();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
