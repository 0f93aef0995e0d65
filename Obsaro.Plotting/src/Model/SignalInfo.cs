using System;
using System.Drawing;

using Iocomp.Classes;

using Obsaro.Interfaces;

namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// One signal of a plot: its samples as integers with a scale and offset, the range the values
    /// take, and the plot channel that draws it. The value of sample i is RawData[i] * RawScale +
    /// RawOffset.
    /// </summary>
    public class SignalInfo
    {
        #region Static Data

        // The plot's own palette, used when the colour scheme is Default.
        private static readonly Color[] s_aoPalette = new Color[]
        {
            Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Teal,
            Color.Brown, Color.Magenta, Color.Olive, Color.SteelBlue, Color.Crimson, Color.DarkCyan
        };

        #endregion

        #region Fields

        protected PlotRegionBase m_oPlotRegion;
        private PlotChannelBase m_oPlotChannel;
        private IColorizable m_oColorizableSource;
        private XAxisInfo m_oXAxisInfo;
        private string m_sSignalName;
        private string m_sID;
        private string m_sAxisText = string.Empty;
        private bool m_bTraceVisible = true;
        private bool m_bHighlighted = false;

        #endregion

        #region Construction

        public SignalInfo(PlotRegionBase oPlotRegion, string sSignalName)
            : this(oPlotRegion, sSignalName, sSignalName)
        {
        }

        public SignalInfo(PlotRegionBase oPlotRegion, string sID, string sLabel)
        {
            m_oPlotRegion = oPlotRegion;
            m_sID = sID;
            // A signal without a label of its own is named by its ID (a source with no user label).
            m_sSignalName = string.IsNullOrEmpty(sLabel) ? sID : sLabel;
            RawScale = 1.0;
        }

        #endregion

        #region Properties

        public int[] RawData { get; set; }
        public double RawScale { get; set; }
        public double RawOffset { get; set; }
        public double PlotDataMin { get; set; }
        public double PlotDataMax { get; set; }
        public double XMin { get; set; }
        public double XMax { get; set; }
        public OverlayInfo OverlayInfo { get; set; }
        public bool VisibleInNativeLegend { get; set; } = true;

        public string SignalName { get { return m_sSignalName; } }
        public string ID { get { return m_sID; } }

        /// <summary>
        /// Text for the region's axis title instead of the signal name; empty to use the name.
        /// </summary>
        public string AxisText
        {
            get { return m_sAxisText; }
            set { m_sAxisText = value ?? string.Empty; }
        }

        public PlotRegionBase PlotRegion
        {
            get { return m_oPlotRegion; }
            internal set { m_oPlotRegion = value; }
        }

        public PlotChannelBase PlotChannel
        {
            get { return m_oPlotChannel; }
            set { m_oPlotChannel = value; }
        }

        /// <summary>
        /// The time axis of the signal: its overlay's, else the first of the model.
        /// </summary>
        public XAxisInfo XAxisInfo
        {
            get
            {
                if (m_oXAxisInfo != null)
                    return m_oXAxisInfo;
                if (OverlayInfo != null && OverlayInfo.XAxisInfo != null)
                    return OverlayInfo.XAxisInfo;
                return m_oPlotRegion.PlotModel.XAxesInfos[0];
            }
            set { m_oXAxisInfo = value; }
        }

        public int DataLength
        {
            get { return RawData == null ? 0 : RawData.Length; }
        }

        /// <summary>
        /// The source the signal stands for; its colour changes follow onto the trace.
        /// </summary>
        public IColorizable ColorizableSource
        {
            get { return m_oColorizableSource; }
            set
            {
                if (m_oColorizableSource != null)
                    m_oColorizableSource.DisplayColorChanged -= colorSource_ColorChanged;
                m_oColorizableSource = value;
                if (m_oColorizableSource != null)
                    m_oColorizableSource.DisplayColorChanged += colorSource_ColorChanged;
            }
        }

        public virtual bool TraceVisible
        {
            get { return m_bTraceVisible; }
            set
            {
                m_bTraceVisible = value;
                if (m_oPlotChannel != null)
                    m_oPlotChannel.Visible = value && (OverlayInfo == null || OverlayInfo.IsVisible);
            }
        }

        /// <summary>
        /// A highlighted trace is drawn twice as thick.
        /// </summary>
        public bool Highlighted
        {
            get { return m_bHighlighted; }
            set
            {
                m_bHighlighted = value;
                PlotChannelTrace oTrace = m_oPlotChannel as PlotChannelTrace;
                if (oTrace != null)
                    oTrace.Trace.Thickness = PlotModel.PlotPreferences.PlotLineThickness * (value ? 2 : 1);
            }
        }

        #endregion

        #region Methods

        public double GetY(int ixSample)
        {
            return RawData[ixSample] * RawScale + RawOffset;
        }

        /// <summary>
        /// The colour to draw in: the source's own with the Custom scheme, else the palette's entry
        /// for the signal's place in the model.
        /// </summary>
        public Color GetDisplayColor()
        {
            if (PlotModel.PlotPreferences.PlotColorScheme == EPlotColorScheme.Custom && m_oColorizableSource != null)
                return m_oColorizableSource.DisplayColor;
            int ix = m_oPlotRegion.PlotModel.Signals.IndexOf(this);
            return s_aoPalette[Math.Max(0, ix) % s_aoPalette.Length];
        }

        public virtual void SetSignalColor(Color oNewColor)
        {
            if (m_oPlotChannel != null)
                m_oPlotChannel.Color = oNewColor;
        }

        protected virtual void colorSource_ColorChanged(IColorizable oSource, Color oNewColor)
        {
            if (PlotModel.PlotPreferences.PlotColorScheme == EPlotColorScheme.Custom)
                SetSignalColor(oNewColor);
        }

        #endregion
    }
}
