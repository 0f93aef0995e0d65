using System;
using System.Collections.Generic;
using System.Drawing;

using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;

using Obsaro.Plotting.Preferences;
using Obsaro.Plotting.UI;

namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// A horizontal band of the plot with its own Y axis, axis label, origin line and signals.
    /// The bands share the time axis and are stacked down the plot by their weights.
    /// </summary>
    public abstract class PlotRegionBase
    {
        #region Fields

        protected ERegion m_eRegion;
        protected PlotModel m_oModel;
        protected PlotYAxis m_oYAxis;
        protected PlotLabelBasic m_oLabel;
        protected PlotLimitLineY m_oOrigin;
        protected List<SignalInfo> m_cSignalInfo = new List<SignalInfo>();
        protected bool m_bUseManualYScale = false;
        protected SignalControl m_oSignalControl;
        protected Plot m_oPlotControl;
        protected string m_sUnitsSymbol = string.Empty;
        protected string m_sUnitsName = string.Empty;
        protected string[] m_asFixedYAxisTitle = null;

        #endregion

        #region Construction

        protected PlotRegionBase(ERegion eRegion, PlotModel oModel)
        {
            m_eRegion = eRegion;
            m_oModel = oModel;
            Weight = 1.0;
            CreatePlotObjects();
        }

        /// <summary>
        /// A new region like the given one: same kind, model, units and axis settings, no signals.
        /// </summary>
        protected PlotRegionBase(PlotRegionBase oRegion)
        {
            m_eRegion = oRegion.m_eRegion;
            m_oModel = oRegion.m_oModel;
            CreateCommonPlotObjects(oRegion);
        }

        private void CreatePlotObjects()
        {
            int iID = PlotModel.UniqueID;
            m_oYAxis = new PlotYAxis();
            m_oYAxis.Name = "Y_" + iID;
            m_oYAxis.UserCanEdit = false;
            m_oYAxis.Min = 0;
            m_oYAxis.Span = 1;
            m_oYAxis.Title.Visible = false;
            m_oYAxis.ScaleDisplay.TextWidthMinValue = "-000.0";
            m_oYAxis.ScaleDisplay.GeneratorAuto.MinorCount = 1;

            m_oLabel = new PlotLabelBasic();
            m_oLabel.Name = "Label_" + iID;
            m_oLabel.DockStyle = PlotDockStyleAll.Left;

            if (AllowOrigin)
            {
                m_oOrigin = new PlotLimitLineY();
                m_oOrigin.Name = "Origin_" + iID;
                m_oOrigin.YAxisName = m_oYAxis.Name;
                m_oOrigin.Line.Color = Color.DimGray;
                m_oOrigin.Line.Style = PlotPenStyle.Dash;
                m_oOrigin.Layer = 5;
                m_oOrigin.UserCanEdit = false;
            }
            ApplyPreferences();
        }

        protected virtual void CreateCommonPlotObjects(PlotRegionBase oPlotRegion)
        {
            CreatePlotObjects();
            Weight = oPlotRegion.Weight;
            FixedShare = oPlotRegion.FixedShare;
            m_sUnitsSymbol = oPlotRegion.m_sUnitsSymbol;
            m_sUnitsName = oPlotRegion.m_sUnitsName;
            LegendGroupTitle = oPlotRegion.LegendGroupTitle;
            AutoScaleVisibleSignals = oPlotRegion.AutoScaleVisibleSignals;
            m_oYAxis.Min = oPlotRegion.m_oYAxis.Min;
            m_oYAxis.Span = oPlotRegion.m_oYAxis.Span;
        }

        #endregion

        #region Properties

        public ERegion RegionType { get { return m_eRegion; } }
        public PlotModel PlotModel { get { return m_oModel; } }
        public PlotYAxis YAxis { get { return m_oYAxis; } }
        public List<SignalInfo> SignalInfos { get { return m_cSignalInfo; } }

        public string RegionName { get; set; }
        public string LegendGroupTitle { get; set; }

        /// <summary>
        /// The region's share of the plot's height against the other regions' weights.
        /// </summary>
        public double Weight { get; set; }

        /// <summary>
        /// A share of the plot's height the region keeps besides its weight (0..1).
        /// </summary>
        public double FixedShare { get; set; }

        /// <summary>
        /// When set, only visible signals count in the automatic Y scale.
        /// </summary>
        public bool AutoScaleVisibleSignals { get; set; }

        public string UnitsSymbol
        {
            get { return m_sUnitsSymbol; }
            set { m_sUnitsSymbol = value ?? string.Empty; }
        }

        public string UnitsName
        {
            get { return m_sUnitsName; }
            set { m_sUnitsName = value ?? string.Empty; }
        }

        public ScaleType AxisScaleType
        {
            get { return m_oYAxis.ScaleType; }
            set { m_oYAxis.ScaleType = value; }
        }

        /// <summary>
        /// When set, the region rescales its Y axis whenever the set of visible signals changes.
        /// </summary>
        public virtual bool ForceAutoYScale { get; set; }

        /// <summary>
        /// When set, RescaleYAxis keeps the range the user gave.
        /// </summary>
        public virtual bool UseManualYScale
        {
            get { return m_bUseManualYScale; }
            set { m_bUseManualYScale = value; }
        }

        /// <summary>
        /// Whether the region may draw a line at Y = 0.
        /// </summary>
        protected virtual bool AllowOrigin
        {
            get { return true; }
        }

        /// <summary>
        /// A region shows while any of its signals is visible.
        /// </summary>
        public bool IsRegionVisible
        {
            get { return m_cSignalInfo.Exists(o => o.TraceVisible); }
        }

        #endregion

        #region Signals

        public void AddSignal(SignalInfo oInfo)
        {
            AddSignal(oInfo, true);
        }

        /// <summary>
        /// Takes a signal whose data is filled: gives it a channel on this region's axes, fills
        /// the channel and, when asked, rescales the Y axis to it.
        /// </summary>
        public void AddSignal(SignalInfo oInfo, bool bRescaleYAxis)
        {
            oInfo.PlotRegion = this;
            m_oModel.RegisterSignal(oInfo);
            if (!m_cSignalInfo.Contains(oInfo))
                m_cSignalInfo.Add(oInfo);

            if (oInfo.PlotChannel == null)
                oInfo.PlotChannel = CreateNewChannel(oInfo);

            PlotChannelBase oChannel = oInfo.PlotChannel;
            oChannel.Name = "Channel_" + PlotModel.UniqueID;
            oChannel.TitleText = oInfo.SignalName;
            oChannel.XAxisName = oInfo.XAxisInfo.XAxis.Name;
            oChannel.YAxisName = m_oYAxis.Name;
            oChannel.VisibleInLegend = oInfo.VisibleInNativeLegend;
            oChannel.UserCanEdit = false;
            oChannel.Color = oInfo.GetDisplayColor();
            oInfo.TraceVisible = oInfo.TraceVisible;

            SetPlotChannelData(oInfo);
            if (bRescaleYAxis)
                RescaleYAxis();
            MakeYAxisTitle();
        }

        protected abstract PlotChannelBase CreateNewChannel(SignalInfo oInfo);

        public abstract void SetPlotChannelData(SignalInfo oInfo);

        #endregion

        #region Axis and Plot

        /// <summary>
        /// Fits the Y axis to the signals' ranges with 5% to spare, taking in zero when the
        /// preferences ask for it. A flat signal gets a range of one either side.
        /// </summary>
        public virtual void RescaleYAxis()
        {
            if (m_cSignalInfo.Count < 1 || m_bUseManualYScale)
                return;

            double dfYMin = double.MaxValue;
            double dfYMax = double.MinValue;
            foreach (SignalInfo oInfo in m_cSignalInfo)
            {
                if (AutoScaleVisibleSignals && !oInfo.TraceVisible)
                    continue;
                dfYMin = Math.Min(dfYMin, oInfo.PlotDataMin);
                dfYMax = Math.Max(dfYMax, oInfo.PlotDataMax);
            }
            if (dfYMin > dfYMax)
                return;

            if (PlotModel.PlotPreferences.ForceYAxisZero)
            {
                dfYMin = Math.Min(dfYMin, 0);
                dfYMax = Math.Max(dfYMax, 0);
            }

            double dfSpan = dfYMax - dfYMin;
            if (dfSpan <= 0)
            {
                dfYMin -= 1;
                dfSpan = 2;
            }
            m_oYAxis.Min = dfYMin - dfSpan * 0.05;
            m_oYAxis.Span = dfSpan * 1.1;
        }

        /// <summary>
        /// The region's label: the fixed title when one is set, else the names of its visible
        /// signals (two at most, "+..." for more) over the units symbol.
        /// </summary>
        public virtual void MakeYAxisTitle()
        {
            if (m_asFixedYAxisTitle != null)
            {
                m_oLabel.TextLines = m_asFixedYAxisTitle;
                return;
            }

            List<string> cLines = new List<string>();
            bool bMore = false;
            foreach (SignalInfo oInfo in m_cSignalInfo)
            {
                if (!oInfo.TraceVisible)
                    continue;
                string sName = oInfo.AxisText.Length > 0 ? oInfo.AxisText : oInfo.SignalName;
                if (cLines.Contains(sName))
                    continue;
                if (cLines.Count >= 2)
                {
                    bMore = true;
                    break;
                }
                cLines.Add(sName);
            }
            if (bMore)
                cLines[cLines.Count - 1] += " +...";
            if (!string.IsNullOrEmpty(m_sUnitsSymbol))
                cLines.Add("(" + m_sUnitsSymbol + ")");
            m_oLabel.TextLines = cLines.ToArray();
        }

        /// <summary>
        /// Puts the region's axis, label, origin line and channels on the signal control's plot.
        /// </summary>
        public virtual void AddRegionToPlot(SignalControl oSignalControl)
        {
            m_oSignalControl = oSignalControl;
            m_oPlotControl = oSignalControl.PlotControl;

            if (!m_oPlotControl.YAxes.Contains(m_oYAxis))
            {
                m_oPlotControl.YAxes.Add(m_oYAxis);
                m_oPlotControl.Labels.Add(m_oLabel);
            }

            if (m_oOrigin != null && !m_oPlotControl.Limits.Contains(m_oOrigin))
            {
                m_oOrigin.YAxisName = m_oYAxis.Name;
                m_oPlotControl.Limits.Add(m_oOrigin);
            }

            foreach (SignalInfo oInfo in m_cSignalInfo)
            {
                if (!m_oPlotControl.Channels.Contains(oInfo.PlotChannel))
                    m_oPlotControl.Channels.Add(oInfo.PlotChannel);
            }
            ApplyPreferences();
        }

        /// <summary>
        /// Shows or hides the axis, label and origin line; a hidden region takes no height.
        /// </summary>
        public virtual void SetRegionVisible(bool bShow)
        {
            m_oYAxis.Visible = bShow;
            m_oLabel.Visible = bShow;
            if (m_oOrigin != null)
                m_oOrigin.Visible = bShow && PlotModel.PlotPreferences.YOriginDrawPolicy == EDrawYOrigin.Always;
        }

        /// <summary>
        /// Places the axis, its label and clip area between two fractions of the plot's height.
        /// </summary>
        public void SetVerticalPlacement(double dfStart, double dfStop)
        {
            m_oYAxis.DockStart = dfStart;
            m_oYAxis.DockStop = dfStop;
            m_oLabel.DockStart = dfStart;
            m_oLabel.DockStop = dfStop;
        }

        /// <summary>
        /// Takes the grid, origin and line settings of the plot preferences.
        /// </summary>
        public virtual void ApplyPreferences()
        {
            SessionPlotPreferences oPrefs = PlotModel.PlotPreferences;
            m_oYAxis.GridLines.Visible = oPrefs.ShowPlotGridLines;
            m_oYAxis.GridLines.Major.Color = oPrefs.PlotGridColor;
            if (m_oOrigin != null)
                m_oOrigin.Visible = IsRegionVisible && oPrefs.YOriginDrawPolicy == EDrawYOrigin.Always;
            foreach (SignalInfo oInfo in m_cSignalInfo)
                oInfo.Highlighted = oInfo.Highlighted;
        }

        #endregion
    }
}
