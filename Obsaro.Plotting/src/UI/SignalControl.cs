using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;

using Obsaro.Infrastructure;
using Obsaro.Interfaces;
using Obsaro.Plotting.LocalizedStrings;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI.Legend;
using Obsaro.Preferences;
using Obsaro.UI.Shared;

namespace Obsaro.Plotting.UI
{
    /// <summary>
    /// Shows a PlotModel: its regions stacked down a plot over a shared time axis, data cursors
    /// with a readouts window, and a toolbar for the cursors, zoom and time units. The model is
    /// built first and shown by RebuildPlot, which redoes only what the gathered hints ask for.
    /// Right-clicking an axis scales it by hand.
    /// </summary>
    public class SignalControl : UserControl
    {
        public enum EZoom
        {
            Fit,
            In,
            Out
        }

        #region Fields

        private ToolStrip m_oToolStrip;
        private ToolStripButton m_btnCursors;
        private ToolStripButton m_btnZoomFit;
        private ToolStripButton m_btnLegend;
        private ToolStripComboBox m_cmbTimebase;
        private ToolStripLabel m_lblSampleCount;
        private Plot m_oPlot;
        private PlotDataView m_oDataView;
        private PlotLegend m_oLegend;
        private PlotLabelBasic m_oTitleLabel;

        private PlotModel m_oPlotModel = null;
        private DataCursorMgr m_oDataCursorMgr;
        private CursorReadoutsForm m_oCursorReadoutsForm = null;
        private LegendForm m_oLegendForm = null;
        private List<ERebuildHints> m_cHints = new List<ERebuildHints>();
        private bool m_bModelChanged = false;
        private bool m_bAllowCyclesTimebase = false;
        private bool m_bSampleCountVisible = true;
        private Point m_oZoomStart = Point.Empty;
        private Rectangle m_oZoomFrame = Rectangle.Empty;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the user picks other time units on the toolbar.
        /// </summary>
        public event PreferencesChangedEventHandler TimebaseChanged;

        /// <summary>
        /// Raised when a trace is shown or hidden.
        /// </summary>
        public event EventHandler TraceVisibilityChanged;

        #endregion

        #region Construction

        public SignalControl()
        {
            m_oDataCursorMgr = new DataCursorMgr(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            m_oToolStrip = new ToolStrip();
            m_btnCursors = new ToolStripButton();
            m_btnZoomFit = new ToolStripButton();
            m_btnLegend = new ToolStripButton();
            m_cmbTimebase = new ToolStripComboBox();
            m_lblSampleCount = new ToolStripLabel();
            m_oPlot = new Plot();
            m_oDataView = new PlotDataView();
            m_oLegend = new PlotLegend();
            m_oTitleLabel = new PlotLabelBasic();
            SuspendLayout();

            m_btnCursors.Text = SR.SignalControl_Cursors;
            m_btnCursors.CheckOnClick = true;
            m_btnCursors.Click += new EventHandler(m_btnCursors_Click);
            m_btnZoomFit.Text = SR.SignalControl_ZoomFit;
            m_btnZoomFit.Click += new EventHandler(m_btnZoomFit_Click);
            m_btnLegend.Text = SR.SignalControl_Legend;
            m_btnLegend.CheckOnClick = true;
            m_btnLegend.Click += new EventHandler(m_btnLegend_Click);
            m_cmbTimebase.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cmbTimebase.ToolTipText = SR.SignalControl_Timebase;
            m_cmbTimebase.SelectedIndexChanged += new EventHandler(m_cmbTimebase_SelectedIndexChanged);
            m_oToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_oToolStrip.Items.AddRange(new ToolStripItem[] { m_btnCursors, m_btnZoomFit, m_btnLegend, m_cmbTimebase, m_lblSampleCount });

            m_oPlot.Dock = DockStyle.Fill;
            m_oPlot.BackColor = Color.White;
            m_oDataView.Name = "DataView";
            m_oPlot.DataViews.Add(m_oDataView);
            m_oLegend.Name = "Legend";
            m_oLegend.DockAutoSizeAlignment = PlotDockAutoSizeAlignment.Near;
            m_oPlot.Legends.Add(m_oLegend);
            m_oTitleLabel.Name = "Title";
            m_oTitleLabel.DockStyle = PlotDockStyleAll.Top;
            m_oTitleLabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            m_oPlot.Labels.Add(m_oTitleLabel);
            m_oPlot.MouseDown += new MouseEventHandler(m_oPlot_MouseDown);
            m_oPlot.MouseMove += new MouseEventHandler(m_oPlot_MouseMove);
            m_oPlot.MouseUp += new MouseEventHandler(m_oPlot_MouseUp);

            Controls.Add(m_oPlot);
            Controls.Add(m_oToolStrip);
            Size = new Size(600, 400);
            FillTimebaseCombo();
            ApplyPlotPreferences();
            ResumeLayout(false);
        }

        /// <summary>
        /// Makes the windows that belong to the plot, owned by the given form: the cursor readouts
        /// and the legend.
        /// The plot has no probe-voltage view, so the button flag changes nothing.
        /// </summary>
        public void InitializeSignalComponent(Form oOwner, bool showProbeVoltageButton = true)
        {
            if (m_oCursorReadoutsForm == null)
            {
                m_oCursorReadoutsForm = new CursorReadoutsForm(oOwner, this);
                m_oDataCursorMgr.VisibleChanged += new EventHandler(m_oDataCursorMgr_VisibleChanged);
            }
            if (m_oLegendForm == null)
                m_oLegendForm = new LegendForm(oOwner, this);
        }

        #endregion

        #region Properties

        public Plot PlotControl { get { return m_oPlot; } }
        public PlotModel PlotModel { get { return m_oPlotModel; } }
        public DataCursorMgr DataCursorMgr { get { return m_oDataCursorMgr; } }
        public CursorReadoutsForm CursorReadoutsForm { get { return m_oCursorReadoutsForm; } }
        public LegendForm LegendForm { get { return m_oLegendForm; } }
        public PlotLabelBasic PlotLabelTitle { get { return m_oTitleLabel; } }

        public bool ToolstripVisible
        {
            get { return m_oToolStrip.Visible; }
            set { m_oToolStrip.Visible = value; }
        }

        public bool TimebaseControlVisible
        {
            get { return m_cmbTimebase.Visible; }
            set { m_cmbTimebase.Visible = value; }
        }

        public bool AllowCyclesTimebase
        {
            get { return m_bAllowCyclesTimebase; }
            set { m_bAllowCyclesTimebase = value; FillTimebaseCombo(); }
        }

        public bool SampleCountVisible
        {
            get { return m_bSampleCountVisible; }
            set { m_bSampleCountVisible = value; m_lblSampleCount.Visible = value; }
        }

        /// <summary>
        /// The plot's own legend of trace names on its right.
        /// </summary>
        public bool NativeLegendVisible
        {
            get { return m_oLegend.Visible; }
            set { m_oLegend.Visible = value; }
        }

        /// <summary>
        /// When set, dragging across the plot with the left button zooms the time axes to the box.
        /// </summary>
        public bool ShowZoomBox { get; set; }

        public bool ShowPlotGridLines
        {
            get { return PlotModel.PlotPreferences.ShowPlotGridLines; }
            set
            {
                PlotModel.PlotPreferences.ShowPlotGridLines = value;
                ApplyPlotPreferences();
            }
        }

        public Color PlotBackColor
        {
            get { return m_oDataView.FillInside.Brush.SolidColor; }
            set
            {
                PlotModel.PlotPreferences.PlotBackColor = value;
                ApplyPlotPreferences();
            }
        }

        public Color PlotGridColor
        {
            get { return PlotModel.PlotPreferences.PlotGridColor; }
            set
            {
                PlotModel.PlotPreferences.PlotGridColor = value;
                ApplyPlotPreferences();
            }
        }

        #endregion

        #region Model and Rebuilding

        /// <summary>
        /// Starts an empty model and takes the old one off the plot. The new model shows at the
        /// next RebuildPlot.
        /// </summary>
        public PlotModel CreateNewPlotModel(IOverlayChangeListener oListener)
        {
            m_oPlotModel = new PlotModel(oListener);
            m_bModelChanged = true;
            ClearPlotItems();
            return m_oPlotModel;
        }

        public void AddRebuildHints(params ERebuildHints[] aeHints)
        {
            foreach (ERebuildHints eHint in aeHints)
            {
                if (!m_cHints.Contains(eHint))
                    m_cHints.Add(eHint);
            }
        }

        /// <summary>
        /// Applies the given and the gathered hints. A new model is always built, fitted and scaled.
        /// </summary>
        public void RebuildPlot(params ERebuildHints[] aeHints)
        {
            AddRebuildHints(aeHints);
            bool bRebuild = m_bModelChanged || HasHint(ERebuildHints.Everything, ERebuildHints.RebuildPlotModel, ERebuildHints.Overlay,
                ERebuildHints.Metadata, ERebuildHints.Legend, ERebuildHints.UpdateSeries, ERebuildHints.GraphWithBackup);
            bool bFitX = m_bModelChanged || HasHint(ERebuildHints.Everything, ERebuildHints.AutoScaleTimeRange, ERebuildHints.FitToAxes,
                ERebuildHints.UpdateXAxis, ERebuildHints.XTotalMinMax);
            bool bRescaleY = m_bModelChanged || HasHint(ERebuildHints.Everything, ERebuildHints.AutoScaleAmplitudeRange, ERebuildHints.AxesRescaleY,
                ERebuildHints.UpdateYAxis, ERebuildHints.Y1Axis, ERebuildHints.Y2Axis, ERebuildHints.YAxes);
            m_cHints.Clear();
            m_bModelChanged = false;

            if (m_oPlotModel == null)
                return;

            m_oPlot.LoadingBegin();
            try
            {
                if (bRebuild)
                    BuildPlotFromModel();
                if (bFitX)
                    FitXAxes();
                if (bRescaleY)
                {
                    foreach (PlotRegionBase oRegion in m_oPlotModel.Regions)
                        oRegion.RescaleYAxis();
                    RecalcCommonYAxisInfo();
                }
                LayoutRegions();
                if (bRebuild)
                {
                    m_oDataCursorMgr.AttachToPlot();
                    if (m_oLegendForm != null)
                        m_oLegendForm.Rebuild(m_oPlotModel);
                }
            }
            finally
            {
                m_oPlot.LoadingEnd();
            }
            m_lblSampleCount.Text = SR.SignalControl_Samples(m_oPlotModel.MaxSampleCount);
            if (m_oCursorReadoutsForm != null)
                m_oCursorReadoutsForm.Rebuild();
        }

        private bool HasHint(params ERebuildHints[] aeHints)
        {
            foreach (ERebuildHints eHint in aeHints)
            {
                if (m_cHints.Contains(eHint))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Takes everything but the title, legend and data view off the plot.
        /// </summary>
        private void ClearPlotItems()
        {
            m_oPlot.Channels.Clear();
            m_oPlot.XAxes.Clear();
            m_oPlot.YAxes.Clear();
            m_oPlot.Limits.Clear();
            m_oPlot.Annotations.Clear();
            for (int i = m_oPlot.Labels.Count - 1; i >= 0; i--)
            {
                if (m_oPlot.Labels[i] != m_oTitleLabel)
                    m_oPlot.Labels.RemoveAt(i);
            }
        }

        private void BuildPlotFromModel()
        {
            ClearPlotItems();
            string sTimeSymbol = SessionPreferences.GetUnitSymbol(typeof(EDisplayUnitsTime), PlotModel.PlotPreferences.UnitsTime);
            foreach (XAxisInfo oXInfo in m_oPlotModel.XAxesInfos)
            {
                if (!string.IsNullOrEmpty(oXInfo.AxisLabelText))
                    oXInfo.XAxis.Title.Text = oXInfo.AxisLabelText;
                else if (string.IsNullOrEmpty(oXInfo.XAxis.Title.Text) && oXInfo.IsTimeSamples)
                    oXInfo.XAxis.Title.Text = SR.SignalControl_TimeAxis(sTimeSymbol);
                m_oPlot.XAxes.Add(oXInfo.XAxis);
            }

            foreach (PlotRegionBase oRegion in m_oPlotModel.Regions)
            {
                foreach (SignalInfo oInfo in oRegion.SignalInfos)
                    oRegion.SetPlotChannelData(oInfo);
                oRegion.AddRegionToPlot(this);
                oRegion.MakeYAxisTitle();
            }
            ApplyPlotPreferences();
        }

        /// <summary>
        /// Stacks the visible regions down the plot: each keeps its fixed share, the rest of the
        /// height goes by weight, with a small gap between regions.
        /// </summary>
        private void LayoutRegions()
        {
            const double GAP = 0.02;
            List<PlotRegionBase> cVisible = new List<PlotRegionBase>();
            double dfFixed = 0, dfWeights = 0;
            foreach (PlotRegionBase oRegion in m_oPlotModel.Regions)
            {
                bool bVisible = oRegion.IsRegionVisible;
                oRegion.SetRegionVisible(bVisible);
                if (!bVisible)
                    continue;
                cVisible.Add(oRegion);
                dfFixed += oRegion.FixedShare;
                dfWeights += oRegion.Weight;
            }
            if (cVisible.Count == 0)
                return;

            double dfFree = Math.Max(0, 1.0 - dfFixed - GAP * (cVisible.Count - 1));
            double dfStart = 0;
            foreach (PlotRegionBase oRegion in cVisible)
            {
                double dfShare = oRegion.FixedShare + (dfWeights > 0 ? dfFree * oRegion.Weight / dfWeights : 0);
                oRegion.SetVerticalPlacement(dfStart, Math.Min(1.0, dfStart + dfShare));
                dfStart += dfShare + GAP;
            }
        }

        /// <summary>
        /// Draws the state marks again after the states changed.
        /// </summary>
        public void RebuildStateChannel(SignalInfoState oInfo)
        {
            oInfo.PlotRegion.SetPlotChannelData(oInfo);
            m_oPlot.Invalidate();
            if (m_oCursorReadoutsForm != null)
                m_oCursorReadoutsForm.Rebuild();
        }

        #endregion

        #region Axes

        /// <summary>
        /// Fit shows every sample; In halves and Out doubles the time shown about its middle.
        /// </summary>
        public void ZoomXAxes(EZoom eZoom)
        {
            if (m_oPlotModel == null)
                return;
            if (eZoom == EZoom.Fit)
            {
                FitXAxes();
            }
            else
            {
                double dfFactor = eZoom == EZoom.In ? 0.5 : 2.0;
                foreach (XAxisInfo oXInfo in m_oPlotModel.XAxesInfos)
                {
                    PlotXAxis oAxis = oXInfo.XAxis;
                    double dfMiddle = oAxis.Min + oAxis.Span / 2;
                    oAxis.Span *= dfFactor;
                    oAxis.Min = dfMiddle - oAxis.Span / 2;
                }
            }
            m_oPlot.Invalidate();
        }

        private void FitXAxes()
        {
            foreach (XAxisInfo oXInfo in m_oPlotModel.XAxesInfos)
            {
                double dfMin = oXInfo.MinX, dfMax = oXInfo.MaxX;
                if (!(dfMax > dfMin))
                {
                    // No range set on the axis: take it from its signals.
                    dfMin = double.MaxValue;
                    dfMax = double.MinValue;
                    foreach (SignalInfo oInfo in m_oPlotModel.Signals)
                    {
                        if (oInfo.XAxisInfo != oXInfo)
                            continue;
                        dfMin = Math.Min(dfMin, oInfo.XMin);
                        dfMax = Math.Max(dfMax, oInfo.XMax);
                    }
                }
                if (dfMax > dfMin)
                {
                    oXInfo.XAxis.Min = dfMin;
                    oXInfo.XAxis.Span = dfMax - dfMin;
                }
            }
        }

        /// <summary>
        /// Gives the voltage regions one shared Y range, and the current regions another, when the
        /// preferences ask for common scaling. Regions scaled by hand keep their own.
        /// </summary>
        public void RecalcCommonYAxisInfo()
        {
            if (m_oPlotModel == null)
                return;
            if (PlotModel.PlotPreferences.UseCommonVoltageScaling)
                ApplyCommonScale("V");
            if (PlotModel.PlotPreferences.UseCommonCurrentScaling)
                ApplyCommonScale("A");
            m_oPlot.Invalidate();
        }

        private void ApplyCommonScale(string sUnitsSymbol)
        {
            List<PlotRegionBase> cRegions = new List<PlotRegionBase>();
            CommonYAxisInfo oCommon = new CommonYAxisInfo();
            foreach (PlotRegionBase oRegion in m_oPlotModel.Regions)
            {
                if (!(oRegion is PlotRegionAnalog) || oRegion.UseManualYScale || oRegion.UnitsSymbol != sUnitsSymbol)
                    continue;
                cRegions.Add(oRegion);
                oCommon.TestForMinMax(oRegion.YAxis.Min, oRegion.YAxis.Max);
            }
            if (cRegions.Count < 2)
                return;
            foreach (PlotRegionBase oRegion in cRegions)
                oCommon.ApplyCommonYAxis(oRegion.YAxis);
        }

        public void HandlePreferenceChangeCommonYScalingVoltages()
        {
            RescaleAllYAxes();
        }

        public void HandlePreferenceChangeCommonYScalingCurrents()
        {
            RescaleAllYAxes();
        }

        public void UpdateForceYAxisZero()
        {
            RescaleAllYAxes();
        }

        private void RescaleAllYAxes()
        {
            if (m_oPlotModel == null)
                return;
            foreach (PlotRegionBase oRegion in m_oPlotModel.Regions)
                oRegion.RescaleYAxis();
            RecalcCommonYAxisInfo();
        }

        /// <summary>
        /// Shows or hides the Y = 0 lines as the preferences now say.
        /// </summary>
        public void UpdateOrigins()
        {
            ApplyPlotPreferences();
        }

        public void SetLineThickness(int iThickness)
        {
            PlotModel.PlotPreferences.PlotLineThickness = iThickness;
            ApplyPlotPreferences();
        }

        /// <summary>
        /// Takes the colours, grid, origin and line settings of the plot preferences.
        /// </summary>
        private void ApplyPlotPreferences()
        {
            Preferences.SessionPlotPreferences oPrefs = PlotModel.PlotPreferences;
            m_oDataView.FillInside.Brush.SolidColor = oPrefs.PlotBackColor;
            foreach (PlotXAxis oAxis in m_oPlot.XAxes)
            {
                oAxis.GridLines.Visible = oPrefs.ShowPlotGridLines;
                oAxis.GridLines.Major.Color = oPrefs.PlotGridColor;
            }
            if (m_oPlotModel != null)
            {
                foreach (PlotRegionBase oRegion in m_oPlotModel.Regions)
                    oRegion.ApplyPreferences();
            }
            m_oPlot.Invalidate();
        }

        /// <summary>
        /// Asks for a range for the axis under the point: a region's Y axis left of the data, the
        /// time axis below it. A Y axis scaled by hand no longer scales itself.
        /// </summary>
        private void ScaleAxisManually(Point oAt)
        {
            Rectangle oData = m_oPlot.DataViewBounds;
            PlotAxis oAxis = null;
            PlotRegionBase oYRegion = null;
            if (oAt.X < oData.Left)
            {
                foreach (PlotRegionBase oRegion in m_oPlotModel.Regions)
                {
                    if (oRegion.IsRegionVisible && oAt.Y <= oRegion.YAxis.ValueToPixels(oRegion.YAxis.Min) && oAt.Y >= oRegion.YAxis.ValueToPixels(oRegion.YAxis.Max))
                    {
                        oYRegion = oRegion;
                        oAxis = oRegion.YAxis;
                    }
                }
            }
            else if (oAt.Y > oData.Bottom && m_oPlotModel.XAxesInfos.Count > 0)
            {
                oAxis = m_oPlotModel.XAxesInfos[0].XAxis;
            }
            if (oAxis == null)
                return;

            using (ManualAxisScaleDialog oDlg = new ManualAxisScaleDialog(oYRegion == null))
            {
                oDlg.AxisMin = oAxis.Min;
                oDlg.AxisMax = oAxis.Max;
                oDlg.Location = m_oPlot.PointToScreen(oAt);
                if (oDlg.ShowDialog(this) != DialogResult.OK)
                    return;
                if (oYRegion != null)
                    oYRegion.UseManualYScale = true;
                oAxis.Min = oDlg.AxisMin;
                oAxis.Span = oDlg.AxisMax - oDlg.AxisMin;
            }
            m_oPlot.Invalidate();
            if (m_oCursorReadoutsForm != null)
                m_oCursorReadoutsForm.Rebuild();
        }

        #endregion

        #region Signals

        public void HighlightSignal(IColorizable oSource)
        {
            SetHighlight(oSource, true);
        }

        public void ClearHighlight(IColorizable oSource)
        {
            SetHighlight(oSource, false);
        }

        public void ClearAllHighlights()
        {
            if (m_oPlotModel == null)
                return;
            foreach (SignalInfo oInfo in m_oPlotModel.Signals)
                oInfo.Highlighted = false;
            m_oPlot.Invalidate();
        }

        private void SetHighlight(IColorizable oSource, bool bHighlight)
        {
            if (m_oPlotModel == null)
                return;
            foreach (SignalInfo oInfo in m_oPlotModel.Signals)
            {
                if (oInfo.ColorizableSource == oSource)
                    oInfo.Highlighted = bHighlight;
            }
            m_oPlot.Invalidate();
        }

        /// <summary>
        /// Called when a trace was shown or hidden: regions that show no trace give up their
        /// height, and regions that always scale themselves rescale.
        /// </summary>
        public void HandleTraceVisibilityChanged(SignalInfo oInfo)
        {
            if (oInfo.PlotRegion.ForceAutoYScale || oInfo.PlotRegion.AutoScaleVisibleSignals)
                oInfo.PlotRegion.RescaleYAxis();
            oInfo.PlotRegion.MakeYAxisTitle();
            LayoutRegions();
            m_oPlot.Invalidate();
            if (m_oCursorReadoutsForm != null)
                m_oCursorReadoutsForm.Rebuild();
            if (TraceVisibilityChanged != null)
                TraceVisibilityChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Toolbar and Activation

        /// <summary>
        /// Adds an item at the end of the toolbar, after a separator when asked.
        /// </summary>
        public void AddToolStripItem(ToolStripItem oItem, bool bAddSeparator)
        {
            if (bAddSeparator)
                m_oToolStrip.Items.Add(new ToolStripSeparator());
            m_oToolStrip.Items.Add(oItem);
        }

        /// <summary>
        /// The readouts and legend windows show and hide with the panel that holds the plot.
        /// </summary>
        public void HandleActivated()
        {
            if (m_oCursorReadoutsForm != null && m_oDataCursorMgr.CursorsVisible)
                m_oCursorReadoutsForm.Visible = true;
            if (m_oLegendForm != null && m_btnLegend.Checked)
                m_oLegendForm.Visible = true;
        }

        public void HandleDeactivated()
        {
            if (m_oCursorReadoutsForm != null)
                m_oCursorReadoutsForm.Visible = false;
            if (m_oLegendForm != null)
                m_oLegendForm.Visible = false;
        }

        private void FillTimebaseCombo()
        {
            m_cmbTimebase.Items.Clear();
            foreach (EDisplayUnitsTime eUnits in Enum.GetValues(typeof(EDisplayUnitsTime)))
            {
                if (eUnits != EDisplayUnitsTime.Cycles || m_bAllowCyclesTimebase)
                    m_cmbTimebase.Items.Add(eUnits);
            }
            EDisplayUnitsTime eCurrent = PlotModel.PlotPreferences.UnitsTime;
            m_cmbTimebase.SelectedItem = m_cmbTimebase.Items.Contains(eCurrent) ? (object)eCurrent : null;
        }

        /// <summary>
        /// Shows time in the chosen units. The cursors stay on their samples.
        /// </summary>
        private void m_cmbTimebase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_cmbTimebase.SelectedItem == null)
                return;
            EDisplayUnitsTime eUnits = (EDisplayUnitsTime)m_cmbTimebase.SelectedItem;
            if (eUnits == PlotModel.PlotPreferences.UnitsTime)
                return;

            int[] aixSamples = new int[m_oDataCursorMgr.Count];
            bool bHaveAxis = m_oPlotModel != null && m_oPlotModel.XAxesInfos.Count > 0;
            for (int i = 0; bHaveAxis && i < aixSamples.Length; i++)
                aixSamples[i] = m_oDataCursorMgr.SampleFromCursor(i);

            PlotModel.PlotPreferences.UnitsTime = eUnits;
            if (bHaveAxis)
            {
                foreach (XAxisInfo oXInfo in m_oPlotModel.XAxesInfos)
                    oXInfo.XAxis.Title.Text = string.Empty;
                for (int i = 0; i < aixSamples.Length; i++)
                    m_oDataCursorMgr.GetCursor(i).XReference = m_oPlotModel.XAxesInfos[0].GetXValueFromSampleIndex(aixSamples[i]);
            }
            RebuildPlot(ERebuildHints.RebuildPlotModel, ERebuildHints.AutoScaleTimeRange);

            if (TimebaseChanged != null)
                TimebaseChanged(this, new PreferencesChangedEventArgs(EPreferenceHint.Units, EPreferenceItem.TimeUnits, eUnits));
        }

        private void m_btnCursors_Click(object sender, EventArgs e)
        {
            m_oDataCursorMgr.CursorsVisible = m_btnCursors.Checked;
        }

        private void m_btnZoomFit_Click(object sender, EventArgs e)
        {
            ZoomXAxes(EZoom.Fit);
        }

        private void m_btnLegend_Click(object sender, EventArgs e)
        {
            if (m_oLegendForm == null)
                return;
            if (m_btnLegend.Checked && IsHandleCreated)
            {
                m_oLegendForm.Location = PointToScreen(new Point(Width - m_oLegendForm.Width, Height - m_oLegendForm.Height));
                m_oLegendForm.Show();
            }
            else
                m_oLegendForm.Hide();
        }

        private void m_oDataCursorMgr_VisibleChanged(object sender, EventArgs e)
        {
            m_btnCursors.Checked = m_oDataCursorMgr.CursorsVisible;
            if (m_oDataCursorMgr.CursorsVisible && !m_oCursorReadoutsForm.Visible && IsHandleCreated)
            {
                Point oCorner = PointToScreen(new Point(Width - m_oCursorReadoutsForm.Width, m_oToolStrip.Height));
                m_oCursorReadoutsForm.Location = oCorner;
                m_oCursorReadoutsForm.Show();
            }
            else if (!m_oDataCursorMgr.CursorsVisible)
            {
                m_oCursorReadoutsForm.Hide();
            }
            m_oCursorReadoutsForm.Rebuild();
        }

        #endregion

        #region Mouse

        private void m_oPlot_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && m_oPlotModel != null)
            {
                ScaleAxisManually(e.Location);
            }
            else if (e.Button == MouseButtons.Left && ShowZoomBox && m_oPlot.DataViewBounds.Contains(e.Location) && m_oPlot.Cursor != Cursors.VSplit)
            {
                m_oZoomStart = e.Location;
                m_oZoomFrame = Rectangle.Empty;
            }
        }

        private void m_oPlot_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_oZoomStart == Point.Empty)
                return;
            if (m_oZoomFrame != Rectangle.Empty)
                ControlPaint.DrawReversibleFrame(m_oZoomFrame, Color.Black, FrameStyle.Dashed);
            Point oStart = m_oPlot.PointToScreen(m_oZoomStart);
            Point oNow = m_oPlot.PointToScreen(e.Location);
            m_oZoomFrame = Rectangle.FromLTRB(Math.Min(oStart.X, oNow.X), Math.Min(oStart.Y, oNow.Y), Math.Max(oStart.X, oNow.X), Math.Max(oStart.Y, oNow.Y));
            ControlPaint.DrawReversibleFrame(m_oZoomFrame, Color.Black, FrameStyle.Dashed);
        }

        /// <summary>
        /// A zoom box wider than a few pixels sets every time axis to the time it spans.
        /// </summary>
        private void m_oPlot_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_oZoomStart == Point.Empty)
                return;
            if (m_oZoomFrame != Rectangle.Empty)
                ControlPaint.DrawReversibleFrame(m_oZoomFrame, Color.Black, FrameStyle.Dashed);
            int iLeft = Math.Min(m_oZoomStart.X, e.X), iRight = Math.Max(m_oZoomStart.X, e.X);
            m_oZoomStart = Point.Empty;
            m_oZoomFrame = Rectangle.Empty;
            if (iRight - iLeft < 4)
                return;
            foreach (XAxisInfo oXInfo in m_oPlotModel.XAxesInfos)
            {
                double dfMin = oXInfo.XAxis.PixelsToValue(iLeft);
                double dfMax = oXInfo.XAxis.PixelsToValue(iRight);
                oXInfo.XAxis.Min = dfMin;
                oXInfo.XAxis.Span = dfMax - dfMin;
            }
            m_oPlot.Invalidate();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_oCursorReadoutsForm != null)
            {
                m_oCursorReadoutsForm.Dispose();
                m_oCursorReadoutsForm = null;
            }
            if (disposing && m_oLegendForm != null)
            {
                m_oLegendForm.Dispose();
                m_oLegendForm = null;
            }
            base.Dispose(disposing);
        }
    }
}
