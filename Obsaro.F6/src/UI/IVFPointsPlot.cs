/*
 * Draws an operate-time plot for current, voltage, frequency and volts-per-hertz characteristic
 * tests on an Iocomp plot: the reference characteristic, optional tolerance lines, the test points
 * split by pass or fail, and an optional straight or spline trace through the operated results.
 * ResyncTestPointsPlot runs InitializeVariables to choose the outer test, the inner test recorded
 * in a run, their results and fault types, then calls UpdateAll. UpdatePlot clears all data, sets
 * the Y scale factor, widens the axis range fields while drawing characteristic and tolerance
 * lines, and then draws the points. DrawActualPoint replaces one marker per incoming result. The
 * right-click menu is rebuilt from the show flags on every right click, and its handler toggles
 * those flags and redraws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Obsaro.UI.Shared;
using Obsaro.Units;
using Obsaro.Util;
using Iocomp.Classes;
using Iocomp.Delegates;
using Iocomp.Types;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Plot control for I/V/F time characteristic tests. Most plot state, such as channels, axes,
    /// show flags, axis range fields, result lists and menus, comes from F6tPlotControlBase; this
    /// class fills it for IVF tests.
    /// </summary>
    public class IVFPointsPlot : F6tPlotControlBase, IPlotPropertiesListener
    {
        // Constants
        private const int NUM_CHAR_POINTS = 50;

        // Variables
        private IF6tIVFTestPointsPlotListener m_oListener;
        /// <summary>
        /// Fault type passed in by the caller. It is kept so the expanded overlay dialog can be
        /// opened for the same fault type.
        /// </summary>
        private EFaultType m_eOverViewFaultType;
        /// <summary>
        /// Fault type of the characteristic elements. It is derived from the test-point fault type
        /// and is used to select elements and set-value factors.
        /// </summary>
        private EFaultType m_eElementFaultType;
        /// <summary>
        /// Smallest pickup multiplier among the selected elements, or the largest for under
        /// functions. CalculateXAxisRange sets it to 1.0 when no elements are selected, and it is
        /// passed to the fault's Plot calls as the tap.
        /// </summary>
        private double m_dTapValue;
        /// <summary>
        /// Copy of the X-axis minimum that CalculateXAxisRange computes. Under functions pass it as
        /// the end value when the characteristic is drawn.
        /// </summary>
        private double m_dMinTapValue;
        /// <summary>
        /// Factor that converts model time values into the time units shown on the Y axis.
        /// UpdatePlot sets it before any drawing, and every Y value is multiplied by it.
        /// </summary>
        private double m_dYScaleFactor;
        /// <summary>
        /// Selected fault spec for the element fault type. It is cast to TimeFaultSpec when lines
        /// are drawn, and when it is null no characteristic or tolerance lines are drawn.
        /// </summary>
        private FaultSpecBase m_oFault;
        /// <summary>
        /// True when the test's TimePlot is Under. It flips the tap search and axis range rules and
        /// is passed to every scale and element query.
        /// </summary>
        private bool m_bUseUnderXxFunction;
        /// <summary>
        /// Test used to read the scale and elements for drawing. It is the inner test when
        /// IsHistory is true, otherwise the outer test.
        /// </summary>
        private F6tIVFTest m_oEffectiveTest;

        /// <summary>
        /// Test handed to ResyncTestPointsPlot, cast to its concrete characteristic type. Most
        /// scale, rated-value and set-value-factor queries go through it, even when history data is
        /// shown.
        /// </summary>
        private F6tIVFTest m_oIVFOuterTest;
        /// <summary>
        /// Test stored in the run's test conditions, or null when there is no run or the run has no
        /// conditions. It supplies the test points for history views.
        /// </summary>
        private F6tIVFTest m_oIVFInnerTest;
        #region		Designer

        /// <summary>
        /// Designer container that owns the tooltip and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Iocomp.Instrumentation.Plotting.Plot plot1;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Builds the plot with thirteen channels. Their Name values are used to look channels up
        /// by name (InitializePlotElements finds "SplineCurve" this way), so renaming a channel
        /// breaks that lookup. The characteristic, tolerance and actual-line channels start
        /// disabled and without markers. All plot settings sit between LoadingBegin and LoadingEnd.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(IVFPointsPlot));
            var oPassChannel = new PlotChannelTraceXY();
            var oFailChannel = new PlotChannelTraceXY();
            var oExpectedChannel = new PlotChannelTraceXY();
            var oNoOpPassChannel = new PlotChannelTraceXY();
            var oNoOpFailChannel = new PlotChannelTraceXY();
            var oNoOpExpectedChannel = new PlotChannelTraceXY();
            var oExpectedLineChannel = new PlotChannelTraceXY();
            var oExtendedLineChannel = new PlotChannelTraceXY();
            var oActualLineChannel = new PlotChannelTraceXY();
            var oTolerancePlusChannel = new PlotChannelTraceXY();
            var oToleranceMinusChannel = new PlotChannelTraceXY();
            var oSearchPointChannel = new PlotChannelTraceXY();
            var oSplineCurveChannel = new PlotChannelCubicSpline();
            var oDataCursor = new PlotDataCursorXY();
            var oDataView = new PlotDataView();
            var oLabel = new PlotLabelBasic();
            var oXOriginLimit = new PlotLimitLineX();
            var oYOriginLimit = new PlotLimitLineY();
            var oXAxis = new PlotXAxis();
            var oYAxis = new PlotYAxis();
            this.plot1 = new Iocomp.Instrumentation.Plotting.Plot();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // imgListSortArrows
            // 
            this.imgListSortArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSortArrows.ImageStream")));
            this.imgListSortArrows.Images.SetKeyName(0, "SmUpArrow.bmp");
            this.imgListSortArrows.Images.SetKeyName(1, "SmDnArrow.bmp");
            // 
            // plot1
            // 
            this.plot1.LoadingBegin();
            this.plot1.BackColor = System.Drawing.Color.Transparent;
            this.plot1.Border.Margin = 0;
            this.plot1.Border.Style = default(BorderStyleControl);
            this.plot1.Border.ThicknessDesired = 5;
            oPassChannel.Color = System.Drawing.Color.FromArgb(0, 192, 0);
            oPassChannel.ContextMenuEnabled = false;
            oPassChannel.LegendName = "Pass Point(s)";
            oPassChannel.MarkersTurnOffLimit = 0;
            oPassChannel.Name = "Pass";
            oPassChannel.TitleText = "Pass";
            oPassChannel.UserCanEdit = false;
            oFailChannel.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            oFailChannel.ContextMenuEnabled = false;
            oFailChannel.LegendName = "Fail Point(s)";
            oFailChannel.MarkersTurnOffLimit = 0;
            oFailChannel.Name = "Fail";
            oFailChannel.TitleText = "Fail";
            oFailChannel.UserCanEdit = false;
            oExpectedChannel.Color = System.Drawing.Color.FromArgb(0, 192, 0);
            oExpectedChannel.ContextMenuEnabled = false;
            oExpectedChannel.Markers.Size = 1;
            oExpectedChannel.MarkersTurnOffLimit = 0;
            oExpectedChannel.Name = "Expected";
            oExpectedChannel.TitleText = "Expected";
            oExpectedChannel.Trace.Color = System.Drawing.Color.Blue;
            oExpectedChannel.UserCanEdit = false;
            oNoOpPassChannel.Color = System.Drawing.Color.FromArgb(0, 192, 0);
            oNoOpPassChannel.ContextMenuEnabled = false;
            oNoOpPassChannel.Markers.Fill.Brush.Visible = false;
            oNoOpPassChannel.Markers.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            oNoOpPassChannel.Markers.Style = PlotMarkerStyle.TriangleUp;
            oNoOpPassChannel.MarkersTurnOffLimit = 0;
            oNoOpPassChannel.Name = "NoOpPass";
            oNoOpPassChannel.TitleText = "NoOpPass";
            oNoOpPassChannel.UserCanEdit = false;
            oNoOpFailChannel.Color = System.Drawing.Color.Red;
            oNoOpFailChannel.ContextMenuEnabled = false;
            oNoOpFailChannel.Markers.Fill.Brush.Visible = false;
            oNoOpFailChannel.Markers.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            oNoOpFailChannel.Markers.Style = PlotMarkerStyle.TriangleUp;
            oNoOpFailChannel.MarkersTurnOffLimit = 0;
            oNoOpFailChannel.Name = "NoOpFail";
            oNoOpFailChannel.TitleText = "NoOpFail";
            oNoOpFailChannel.UserCanEdit = false;
            oNoOpExpectedChannel.Color = System.Drawing.Color.FromArgb(0, 0, 255);
            oNoOpExpectedChannel.ContextMenuEnabled = false;
            oNoOpExpectedChannel.Markers.Fill.Brush.Visible = false;
            oNoOpExpectedChannel.Markers.ForeColor = System.Drawing.Color.Blue;
            oNoOpExpectedChannel.Markers.Style = PlotMarkerStyle.TriangleUp;
            oNoOpExpectedChannel.MarkersTurnOffLimit = 0;
            oNoOpExpectedChannel.Name = "NoOpExpected";
            oNoOpExpectedChannel.TitleText = "NoOpExpected";
            oNoOpExpectedChannel.UserCanEdit = false;
            oNoOpExpectedChannel.VisibleInLegend = false;
            oExpectedLineChannel.Color = System.Drawing.Color.Green;
            oExpectedLineChannel.ContextMenuEnabled = false;
            oExpectedLineChannel.Enabled = false;
            oExpectedLineChannel.LegendName = "Characteristic/Zone 1";
            oExpectedLineChannel.Markers.Visible = false;
            oExpectedLineChannel.MarkersTurnOffLimit = 0;
            oExpectedLineChannel.Name = "ExpectedLine";
            oExpectedLineChannel.TitleText = "ExpectedLine";
            oExpectedLineChannel.Trace.Visible = true;
            oExpectedLineChannel.UserCanEdit = false;
            oExpectedLineChannel.VisibleInLegend = false;
            oExtendedLineChannel.Color = System.Drawing.Color.LimeGreen;
            oExtendedLineChannel.ContextMenuEnabled = false;
            oExtendedLineChannel.Enabled = false;
            oExtendedLineChannel.Markers.Visible = false;
            oExtendedLineChannel.MarkersTurnOffLimit = 0;
            oExtendedLineChannel.Name = "ExtendedLine";
            oExtendedLineChannel.TitleText = "ExtendedLine";
            oExtendedLineChannel.Trace.Visible = true;
            oExtendedLineChannel.UserCanEdit = false;
            oExtendedLineChannel.VisibleInLegend = false;
            oActualLineChannel.Color = System.Drawing.Color.Lime;
            oActualLineChannel.ContextMenuEnabled = false;
            oActualLineChannel.Enabled = false;
            oActualLineChannel.Markers.Visible = false;
            oActualLineChannel.MarkersTurnOffLimit = 0;
            oActualLineChannel.Name = "ActualLine";
            oActualLineChannel.TitleText = "ActualLine";
            oActualLineChannel.Trace.Color = System.Drawing.Color.Blue;
            oActualLineChannel.Trace.Visible = true;
            oActualLineChannel.UserCanEdit = false;
            oActualLineChannel.VisibleInLegend = false;
            oTolerancePlusChannel.Color = System.Drawing.Color.Blue;
            oTolerancePlusChannel.ContextMenuEnabled = false;
            oTolerancePlusChannel.Enabled = false;
            oTolerancePlusChannel.Markers.Visible = false;
            oTolerancePlusChannel.MarkersTurnOffLimit = 0;
            oTolerancePlusChannel.Name = "TolerancePlus";
            oTolerancePlusChannel.TitleText = "TolerancePlus";
            oTolerancePlusChannel.Trace.Color = System.Drawing.Color.Cyan;
            oTolerancePlusChannel.Trace.Visible = true;
            oTolerancePlusChannel.UserCanEdit = false;
            oTolerancePlusChannel.VisibleInLegend = false;
            oToleranceMinusChannel.Color = System.Drawing.Color.Yellow;
            oToleranceMinusChannel.ContextMenuEnabled = false;
            oToleranceMinusChannel.Enabled = false;
            oToleranceMinusChannel.Markers.Visible = false;
            oToleranceMinusChannel.MarkersTurnOffLimit = 0;
            oToleranceMinusChannel.Name = "ToleranceMinus";
            oToleranceMinusChannel.TitleText = "ToleranceMinus";
            oToleranceMinusChannel.Trace.Color = System.Drawing.Color.Cyan;
            oToleranceMinusChannel.Trace.Visible = true;
            oToleranceMinusChannel.UserCanEdit = false;
            oToleranceMinusChannel.VisibleInLegend = false;
            oSearchPointChannel.Color = System.Drawing.Color.Yellow;
            oSearchPointChannel.ContextMenuEnabled = false;
            oSearchPointChannel.LegendName = "Point";
            oSearchPointChannel.MarkersTurnOffLimit = 0;
            oSearchPointChannel.Name = "SearchPoint";
            oSearchPointChannel.TitleText = "SearchPoint";
            oSearchPointChannel.UserCanEdit = false;
            oSplineCurveChannel.Color = System.Drawing.Color.Blue;
            oSplineCurveChannel.MarkersTurnOffLimit = 0;
            oSplineCurveChannel.Name = "SplineCurve";
            oSplineCurveChannel.TitleText = "SplineCurve";
            this.plot1.Channels.Add(oPassChannel);
            this.plot1.Channels.Add(oFailChannel);
            this.plot1.Channels.Add(oExpectedChannel);
            this.plot1.Channels.Add(oNoOpPassChannel);
            this.plot1.Channels.Add(oNoOpFailChannel);
            this.plot1.Channels.Add(oNoOpExpectedChannel);
            this.plot1.Channels.Add(oExpectedLineChannel);
            this.plot1.Channels.Add(oExtendedLineChannel);
            this.plot1.Channels.Add(oActualLineChannel);
            this.plot1.Channels.Add(oTolerancePlusChannel);
            this.plot1.Channels.Add(oToleranceMinusChannel);
            this.plot1.Channels.Add(oSearchPointChannel);
            this.plot1.Channels.Add(oSplineCurveChannel);
            oDataCursor.CanFocus = false;
            oDataCursor.Color = System.Drawing.Color.DarkOrchid;
            oDataCursor.ContextMenuEnabled = false;
            oDataCursor.Enabled = false;
            oDataCursor.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
            oDataCursor.Hint.Font = new System.Drawing.Font("Tahoma", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            oDataCursor.Name = "Data-Cursor 1";
            oDataCursor.StyleMenuItems.ShowDeltaX = false;
            oDataCursor.StyleMenuItems.ShowDeltaY = false;
            oDataCursor.StyleMenuItems.ShowInverseDeltaX = false;
            oDataCursor.TitleText = "Data-Cursor 1";
            oDataCursor.UserCanEdit = false;
            oDataCursor.Visible = true;
            this.plot1.DataCursors.Add(oDataCursor);
            oDataView.AxesControlEnabled = false;
            oDataView.ContextMenuEnabled = false;
            oDataView.FillInside.Brush.SolidColor = System.Drawing.Color.WhiteSmoke;
            oDataView.FillInside.Brush.Visible = true;
            oDataView.FillInside.Pen.Color = System.Drawing.Color.Black;
            oDataView.FillOutside.Brush.GradientStartColor = System.Drawing.Color.Azure;
            oDataView.FillOutside.Brush.GradientStopColor = System.Drawing.Color.AliceBlue;
            oDataView.Name = "Data-View 1";
            oDataView.TitleText = "Data-View 1";
            oDataView.UserCanEdit = false;
            this.plot1.DataViews.Add(oDataView);
            this.plot1.DefaultGridLineColor = System.Drawing.Color.PaleGoldenrod;
            this.plot1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plot1.ForeColor = System.Drawing.Color.Black;
            oLabel.DockMargin = 1;
            oLabel.DockOrder = 0;
            oLabel.DockStyle = default(PlotDockStyleAll);
            oLabel.Name = "Label 1";
            oLabel.Text = "$I/V/F Plot Label";
            this.plot1.Labels.Add(oLabel);
            oXOriginLimit.CanFocus = false;
            oXOriginLimit.Color = System.Drawing.Color.Cyan;
            oXOriginLimit.ContextMenuEnabled = false;
            oXOriginLimit.Enabled = false;
            oXOriginLimit.Layer = 5;
            oXOriginLimit.Name = "X-Origin";
            oXOriginLimit.UserCanEdit = false;
            oXOriginLimit.XReference = 10D;
            oYOriginLimit.CanFocus = false;
            oYOriginLimit.Color = System.Drawing.Color.Cyan;
            oYOriginLimit.ContextMenuEnabled = false;
            oYOriginLimit.Enabled = false;
            oYOriginLimit.Layer = 5;
            oYOriginLimit.Name = "Y-Origin";
            oYOriginLimit.UserCanEdit = false;
            oYOriginLimit.YReference = 10D;
            this.plot1.Limits.Add(oXOriginLimit);
            this.plot1.Limits.Add(oYOriginLimit);
            this.plot1.Location = new System.Drawing.Point(0, 0);
            this.plot1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.plot1.Name = "plot1";
            this.plot1.Size = new System.Drawing.Size(645, 505);
            this.plot1.TabIndex = 14;
            oXAxis.CanFocus = false;
            oXAxis.ContextMenuEnabled = false;
            oXAxis.DockOrder = 0;
            oXAxis.Name = "X-Axis 1";
            oXAxis.ScaleDisplay.Margin = 0;
            oXAxis.Title.MarginSpacing = 0D;
            oXAxis.Title.Text = "$X-Axis 1";
            oXAxis.Title.Visible = true;
            oXAxis.Tracking.Enabled = false;
            oXAxis.UserCanEdit = false;
            this.plot1.XAxes.Add(oXAxis);
            oYAxis.CanFocus = false;
            oYAxis.ContextMenuEnabled = false;
            oYAxis.DockOrder = 0;
            oYAxis.Name = "Y-Axis 1";
            oYAxis.ScaleDisplay.Margin = 0;
            ((ScaleDisplay)oYAxis.ScaleDisplay).TextWidthMinValue = 3D;
            oYAxis.Title.MarginSpacing = 0D;
            oYAxis.Title.Text = "$Y-Axis 1";
            ((TextLayoutBase)oYAxis.Title.TextLayout).AlignmentHorizontal.Margin = 0D;
            ((TextLayoutBase)oYAxis.Title.TextLayout).AlignmentVertical.Margin = 0D;
            oYAxis.Title.Visible = true;
            oYAxis.Tracking.Enabled = false;
            oYAxis.UserCanEdit = false;
            this.plot1.YAxes.Add(oYAxis);
            this.plot1.LoadingEnd();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // IVFPointsPlot
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.plot1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "IVFPointsPlot";
            this.Size = new System.Drawing.Size(645, 505);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Write-only receiver for plot double-clicks. It is hidden from the designer so it is
        /// never serialized, and it may stay null, in which case double-clicks are ignored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IF6tIVFTestPointsPlotListener Listener { set { m_oListener = value; } }

        /// <summary>
        /// True only when at least two test points have an operated result across the full X range.
        /// It controls whether the trace submenu is enabled.
        /// </summary>
        protected override bool HasSufficientActualPoints => GetActualPoints(0, double.MaxValue).Count > 1;

        /// <summary>
        /// Number of test points to iterate. The outer test's points are used for live views, then
        /// the inner test's points, then the result count, and a null point list counts as zero.
        /// Indices passed to GetTestPoint and GetPrimaryResult are expected to stay below this
        /// count.
        /// </summary>
        private int NumPoints
        {
            get
            {
                if (!m_bIsHistoryUsage && m_oIVFOuterTest != null)
                {
                    return m_oIVFOuterTest.GetTestPoints(m_eTestPointFaultType)?.Count ?? 0;
                }
                else if (m_oIVFInnerTest != null)
                {
                    return m_oIVFInnerTest.GetTestPoints(m_eTestPointFaultType)?.Count ?? 0;
                }
                else if (m_cResults != null)
                {
                    return m_cResults.Count;
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion

        /// <summary>
        /// Initialization order matters here. The designer controls must exist before m_oPlot is
        /// assigned and InitializePlotElements runs, and events are hooked last. Plot properties
        /// are taken from session preferences only when they are present; InitializeVariables reads
        /// them again later.
        /// </summary>
        public IVFPointsPlot()
        {
            InitializeComponent();

            if (TabPanelBase.SessionPreferences != null)
            {
                m_oPlotProperties = ((SessionF6Preferences)TabPanelBase.SessionPreferences).TestPointPlotSettings;
            }

            m_oPlot = plot1;
            InitializePlotElements(plot1);

            plot1.BackColor = Color.Transparent;

            var oDataView = plot1.DataViews[0];
            oDataView.CursorSelectMode = Cursors.Hand;
            // HookEvents subscribes to m_oXAxis and m_oYAxis, so it has to run after
            // InitializePlotElements, once those fields are set.
            HookEvents(oDataView);
        }

        /// <summary>
        /// When InitializeVariables returns false, for example when the test has no selected
        /// element for the fault type, the method returns without redrawing. The previous drawing
        /// then stays on screen, although some fields have already been updated.
        /// </summary>
        public void ResyncTestPointsPlot(TestBase oTest, TestRun oRun, EPSTestStepType eTestType, EFaultType m_eFaultType, bool bIsOverViewUsage)
        {
            if (!InitializeVariables(oTest, oRun, eTestType, m_eFaultType, bIsOverViewUsage))
            {
                return;
            }
            UpdateAll();
        }
        /// <summary>
        /// Moves one point to the channel for its new verdict. X is the multiple or the absolute
        /// value, depending on the outer test's scale, and Y is the actual time converted to
        /// display units. m_oIVFOuterTest must already be set by a successful resync.
        /// </summary>
        public void DrawActualPoint(F6tResultInfoIVF oInfo)
        {
            if (oInfo == null)
                return;

            var dXValue = (m_oIVFOuterTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction) == EScale.Multiples) ? oInfo.Multiple : oInfo.Value;
            var dYValue = oInfo.Actual * m_dYScaleFactor;

            // The expected, pass and fail channels are compared, and the marker nearest to the X
            // value among them is removed. Only one old marker is removed.
            var dExpDist = NearestDistance(m_oExpChan, dXValue);
            var dPassDist = NearestDistance(m_oPassChan, dXValue);
            var dFailDist = NearestDistance(m_oFailChan, dXValue);
            if (dExpDist <= dPassDist && dExpDist <= dFailDist)
                RemoveOldPoint(m_oExpChan, dXValue);
            else if (dPassDist <= dFailDist)
                RemoveOldPoint(m_oPassChan, dXValue);
            else
                RemoveOldPoint(m_oFailChan, dXValue);

            // A None verdict removes the old marker and adds no new one, because DrawEval maps
            // None to no channel.
            DrawEval(dXValue, dYValue, oInfo.PassFail);
        }

        public void ClearPlot()
        {
            // Refresh repaints the plot straight away, so the emptied plot shows without waiting
            // for the next paint.
            Clear();
            plot1.Refresh();
        }

        #region Events

        private void plot1_MouseMove(object sender, MouseEventArgs e)
        {
            ShowTooltip(e, toolTip1);
        }

        private void dataview_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveCrosshairCursor(e);
            }
        }

        /// <summary>
        /// Wired to the data view's MouseLeft event. Every left click moves the crosshair. A double
        /// click (Clicks equal to 2) also sends the mouse position, converted to axis values, to
        /// the listener.
        /// </summary>
        private void dataview_MouseLeft(object sender, MouseEventArgs e)
        {
            MoveCrosshairCursor(e);

            if (m_oListener != null && e.Clicks == 2)
            {
                m_oListener.HandlePlotDoubleClick(m_oXAxis.GetMouseValue(e), m_oYAxis.GetMouseValue(e));
            }
        }
        /// <summary>
        /// The menu is rebuilt on a right click so that its check marks and enabled states match
        /// the current show flags.
        /// </summary>
        private void dataview_MouseRight(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                BuildPlotPopupMenu();
            }

            m_oDataViewPopupMenu.Show(plot1, e.Location);
        }

        private void dataviewContextMenu_ItemClick(object oSender, EventArgs e)
        {
            // Each menu item carries its EContextMenu value in Tag, which MenuHelper.CreateItem
            // sets in BuildPlotPopupMenu.
            var eContextMenu = (EContextMenu)((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag;

            if (eContextMenu == EContextMenu.Properties)
            {
                var bIsTestPointUsage = (m_ePlotUsage == EPlotUsage.TestPoints);
                using (var oDlg = new PlotPropertiesDlg(bIsTestPointUsage))
                {
                    oDlg.Settings = m_oPlotProperties;
                    if (oDlg.ShowDialog(TopLevelControl) != DialogResult.Cancel)
                    {
                        if (oDlg.SettingsChanged)
                        {
                            ApplyPlotPropertyChanges(oDlg.Settings);
                        }
                    }
                }
            }
            else if (eContextMenu == EContextMenu.Clipboard)
            {
                plot1.ToolBarAdapter.DoButtonClickCopyPicture();
            }
            else if (eContextMenu == EContextMenu.ShowTolerance)
            {
                {
                    // Items[2] is the Show Tolerance item in the order BuildPlotPopupMenu uses.
                    // Its check mark shows the state at the time the menu was built, so a checked
                    // item means tolerance is on and this click turns it off.
                    if (!m_oDataViewPopupMenu.ParentBarItem.Items[2].Checked)
                    {
                        m_bShowTolerance = true;
                    }
                    else
                    {
                        m_bShowTolerance = false;
                        ClearToleranceLines();
                    }
                    // Redraws everything, because the tolerance lines change the Y axis range in
                    // DrawTimeToleranceLines.
                    UpdateAll();
                }
            }
            else if (eContextMenu == EContextMenu.ShowRefCharacteristic)
            {
                {
                    // Items[3] is Show Characteristic, which exists only in overview test-point
                    // usage. Turning it on calls UpdateTimePlot, which redraws the characteristic
                    // and the test points without clearing the point channels first.
                    if (m_oDataViewPopupMenu.ParentBarItem.Items[3].Checked)
                    {
                        m_bShowRefCharacteristic = false;
                        m_oExpectedLineChan.Clear();
                    }
                    else
                    {
                        m_bShowRefCharacteristic = true;
                        UpdateTimePlot();
                    }
                }
            }
            else if (eContextMenu == EContextMenu.StraightLine)
            {
                // The straight line and the spline are mutually exclusive. Turning one on clears
                // the other's channel and flag before drawing, and turning it off only clears its
                // own channel.
                if (m_bShowStraightLine == false)
                {
                    m_bShowStraightLine = true;
                    m_bShowSplineCurve = false;
                    ClearActualLines();
                    m_oSplineCurveChan.Clear();

                    DrawStraightLine();
                }
                else
                {
                    m_bShowStraightLine = false;
                    m_oActualLineChan.Clear();
                }
            }
            else if (eContextMenu == EContextMenu.SplineCurve)
            {
                if (m_bShowSplineCurve == false)
                {
                    m_bShowSplineCurve = true;
                    m_bShowStraightLine = false;
                    m_oActualLineChan.Clear();

                    DrawSplineCurve();
                }
                else
                {
                    m_bShowSplineCurve = false;
                    m_oSplineCurveChan.Clear();
                }
            }
            else if (eContextMenu == EContextMenu.SpecifyPointsRange)
            {
                // The trace submenu is enabled only when HasSufficientActualPoints is true, so at
                // least two operated points exist here and indexing the first and last entries is
                // valid.
                var cActualPoints = GetActualPoints();
                var bIsMultiples = m_oIVFOuterTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction) == EScale.Multiples;
                var sFormatString = m_oIVFOuterTest.GetFormatString(GetTestPointType(m_eTestType), bIsMultiples, true);
                var sUnit = bIsMultiples ? string.Empty : GenericResponseTest.GetUnits(GetTestPointType(m_eTestType));

                sFormatString = sFormatString.Trim();
                // Formatting and parsing back rounds the first and last X values to the displayed
                // precision, so the dialog opens with the numbers the user sees. Both steps use
                // the current culture.
                var dActualStartPoint = Convert.ToDouble(cActualPoints[0].Item1.ToString(sFormatString));
                var dActualFinishPoint = Convert.ToDouble(cActualPoints[cActualPoints.Count - 1].Item1.ToString(sFormatString));

                // Passes the trimmed format string's length minus three to the dialog as a
                // precision value. The unit is empty on a multiples scale.
                using (var oDlg = new SpecifyPointsRangeDialog(m_eTestType, dActualStartPoint, dActualFinishPoint, m_oXAxis.TitleText, (sFormatString.Length - 3), sUnit))
                {
                    if (oDlg.ShowDialog(Dispatcher.MainForm) == DialogResult.OK)
                    {
                        DrawSpecifiedRange(oDlg.StartAt, oDlg.FinishAt);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else if (eContextMenu == EContextMenu.Export)
            {
                ExportPlot(plot1);
            }
            else if (eContextMenu == EContextMenu.ExpandPlot)
            {
                UpdateExpandPlot();
            }
        }

        /// <summary>
        /// Maps a test step type to the point type used for format strings and units. CurrentChar
        /// and every other unlisted type map to Current.
        /// </summary>
        private ETestPointType GetTestPointType(EPSTestStepType eTestType)
        {
            switch (eTestType)
            {
                case EPSTestStepType.VoltageChar:
                    return ETestPointType.Voltage;
                case EPSTestStepType.FrequencyChar:
                    return ETestPointType.Freq;
                case EPSTestStepType.VoltsPerHzChar:
                    return ETestPointType.VperHz;
                default:
                    return ETestPointType.Current;
            }
        }

        private void dataView_BeforeZoomBox(object sender, PlotDataViewZoomBoxEventArgs e)
        {
        }

        /// <summary>
        /// The axis menu is built only once and then reused. PopupAxisMenu relabels and rechecks it
        /// for the axis that was clicked.
        /// </summary>
        private void xAxis_MouseRight(object oSender, MouseEventArgs e)
        {
            if (m_oAxisPopupMenu == null)
            {
                BuildAxisPopupMenu();
            }
            PopupAxisMenu(true, e);
        }
        private void yAxis_MouseRight(object oSender, MouseEventArgs e)
        {
            if (m_oAxisPopupMenu == null)
            {
                BuildAxisPopupMenu();
            }
            PopupAxisMenu(false, e);
        }

        #endregion

        #region Implementations

        /// <summary>
        /// Returns (X, Y) pairs in ascending order of multiple, using only points whose primary
        /// result is Operation. Bounds are inclusive: points at multiples 2, 5 and 10 with a range
        /// of 3 to 10 give 5 and 10. X follows the outer test's scale. Y is the scaled actual time,
        /// or double.MinValue while IsShowingResult is false.
        /// </summary>
        protected override List<Tuple<double, double>> GetActualPoints(double dStartPoint = 0, double dEndPoint = double.MaxValue)
        {
            var bIsMultiples = m_oIVFOuterTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction) == EScale.Multiples;
            // Rebuilds m_aiSortedPointIndices so the loop below visits points in X order, which
            // both the line and the spline traces need.
            SortPoints();

            var cResults = new List<Tuple<double, double>>();
            var cTestPoints = m_oEffectiveTest.GetTestPoints(m_eTestPointFaultType);

            for (var ixPoint = 0; ixPoint < NumPoints; ixPoint++)
            {
                var oPoint = GetTestPoint(m_aiSortedPointIndices[ixPoint]);
                var oResult = GetPrimaryResult(m_aiSortedPointIndices[ixPoint]);
                if (oResult == null || oResult.Operation != EResultOperation.Operation)
                    continue;

                var dXValue = bIsMultiples ? GetMultiple(oPoint, oResult) : GetValue(oPoint, oResult);
                var dYValue = oResult == null || !IsShowingResult ? double.MinValue : (oResult.Actual * m_dYScaleFactor);

                if (dXValue >= dStartPoint && dXValue <= dEndPoint)
                {
                    cResults.Add(Tuple.Create(dXValue, dYValue));
                }
            }

            return cResults;
        }

        /// <summary>
        /// Fills m_aiSortedPointIndices with 0 to NumPoints-1 and sorts them by multiple times the
        /// set-value factor. For example, multiples [5, 2, 10] give [1, 0, 2]. The order is always
        /// by multiple, even on absolute scales. Array.Sort is not stable, so points with equal
        /// multiples may appear in either order.
        /// </summary>
        protected override void SortPoints()
        {
            var ixNumPoints = NumPoints;

            m_aiSortedPointIndices = new int[ixNumPoints];

            //Initialize
            for (var ixPoint = 0; ixPoint < ixNumPoints; ixPoint++)
            {
                m_aiSortedPointIndices[ixPoint] = ixPoint;
            }

            System.Array.Sort(m_aiSortedPointIndices,
                (i1, i2) =>
                {
                    var oPoint1 = GetTestPoint(i1);
                    var oPoint2 = GetTestPoint(i2);
                    var oResult1 = GetPrimaryResult(i1);
                    var oResult2 = GetPrimaryResult(i2);

                    var dXValue1 = GetMultiple(oPoint1, oResult1);
                    var dXValue2 = GetMultiple(oPoint2, oResult2);

                    return dXValue1.CompareTo(dXValue2);
                });
        }

        /// <summary>
        /// The base styles are applied first, then the spline channel, which this class adds, gets
        /// the actual-value line style, and then the background colour is set.
        /// </summary>
        protected override void UpdatePlotStyles()
        {
            base.UpdatePlotStyles();
            ApplyLineStyle(m_oSplineCurveChan, m_oPlotProperties.ActualValueLine);

            // Plot Backcolor
            plot1.DataViews[0].FillInside.Brush.SolidColor = m_oPlotProperties.PlotBackcolor;
        }

        /// <summary>
        /// Sets visibility from the style and lets the style configure the trace pen.
        /// </summary>
        private void ApplyLineStyle(PlotChannelCubicSpline oTrace, PlotLineInfo oStyle)
        {
            oTrace.Visible = oStyle.Visible;
            oStyle.ApplyToPen(oTrace.Trace);
        }

        /// <summary>
        /// Drops the marker reference and the tooltip list together with the annotations they point
        /// to, so UpdateMarker never tries to remove an annotation that has already been cleared.
        /// </summary>
        private void Clear()
        {
            plot1.ClearAllData();
            plot1.Annotations.Clear();
            m_oCurrentPointMarker = null;

            m_cTooltipAnnotations.Clear();
        }

        /// <summary>
        /// The order is fixed: clear, then the Y scale factor, then drawing, because every Y value
        /// drawn afterwards is multiplied by m_dYScaleFactor. It is the reciprocal of the
        /// display-to-model factor, so a factor of 0.001 gives a Y scale of 1000.
        /// </summary>
        protected override void UpdatePlot()
        {
            Clear();

            m_dYScaleFactor = 1.0 / TimeUnitsConverter.GetDisplayToModelScaleFactor(TabPanelBase.SessionPreferences, 0, ReferenceFrequency);

            UpdateTimePlot();
            UpdateActualLine();
        }

        /// <summary>
        /// The actual trace appears only in overview usage, and only in the mode that is currently
        /// selected.
        /// </summary>
        private void UpdateActualLine()
        {
            if (!m_bIsOverviewUsage)
                return;

            if (m_bShowStraightLine)
            {
                DrawStraightLine();
            }
            else if (m_bShowSplineCurve)
            {
                DrawSplineCurve();
            }
        }

        /// <summary>
        /// Replaces the vertical marker for m_ixCurrentPoint. It does nothing more when the marker
        /// style is hidden or the index is outside 0 to NumPoints-1.
        /// </summary>
        protected override void UpdateMarker()
        {
            if (m_oCurrentPointMarker != null)
            {
                plot1.Annotations.Remove(m_oCurrentPointMarker);
            }
            m_oCurrentPointMarker = null;

            if (!m_oPlotProperties.CurrentPointMarker.Visible || m_ixCurrentPoint < 0 || m_ixCurrentPoint >= NumPoints)
                return;

            var oPoint = GetTestPoint(m_ixCurrentPoint);
            var oResult = GetPrimaryResult(m_ixCurrentPoint);

            plot1.Refresh();
            m_oCurrentPointMarker = MakeTimeMarker(oPoint, oResult);
        }

        /// <summary>
        /// Sets the axis titles, rebuilds the axis range fields from the lines it draws, and then
        /// draws the test points. The X title shows whether the effective test uses an absolute
        /// scale or multiples of the setting.
        /// </summary>
        private void UpdateTimePlot()
        {
            string s;
            var eScale = m_oEffectiveTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction);
            switch (m_eTestType)
            {
                case EPSTestStepType.CurrentChar:
                    s = eScale == EScale.Ampere ? SR.TimePlot_A : SR.TimePlot_Iset;
                    break;
                case EPSTestStepType.VoltageChar:
                    s = eScale == EScale.Volts ? SR.TimePlot_V : SR.TimePlot_Vset;
                    break;
                case EPSTestStepType.FrequencyChar:
                    s = eScale == EScale.Hertz ? SR.TimePlot_F : SR.TimePlot_Fset;
                    break;
                case EPSTestStepType.VoltsPerHzChar:
                    s = eScale == EScale.VpHz ? SR.TimePlot_VF : SR.TimePlot_Vfset;
                    break;
                default:
                    s = SR.TimePlot_XAxisLabel;
                    break;
            }

            m_oXAxis.TitleText = s;
            m_oYAxis.TitleText = string.Format("{0} - {1}", SR.TimePlot_YAxisLabel, TabPanelBase.SessionPreferences.CurrentTimeUnitsSymbol(ReferenceFrequency));

            plot1.ReCalcLayout();

            // Starting at plus and minus infinity lets the Plot calls passed these fields by ref
            // widen the Y range from the first drawn value. CalculateXAxisRange overwrites the X
            // range.
            m_dAxisXMin = double.PositiveInfinity;
            m_dAxisXMax = double.NegativeInfinity;
            m_dAxisYMin = double.PositiveInfinity;
            m_dAxisYMax = double.NegativeInfinity;

            if (m_bShowRefCharacteristic)
            {
                DrawTimeCharacteristic();
            }
            if (m_bShowTolerance && m_oPlotProperties.ToleranceLine.Visible)
            {
                DrawTimeToleranceLines();
            }

            // The ranges above are worked out in multiples, so on an absolute scale they are
            // multiplied by the outer test's rated value. For example, 0.9 to 1.1 with a rated
            // value of 5 becomes 4.5 to 5.5. This has to happen after the line drawing and before
            // the points are drawn.
            if (m_oEffectiveTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction) != EScale.Multiples)
            {
                m_dAxisXMin *= m_oIVFOuterTest.GetElementRatedValue(m_eTestPointFaultType, m_bUseUnderXxFunction);
                m_dAxisXMax *= m_oIVFOuterTest.GetElementRatedValue(m_eTestPointFaultType, m_bUseUnderXxFunction);
            }

            DrawTimeTestPoints();
        }

        /// <summary>
        /// Opens a non-modal overlay with the same test, run, fault type and usage, so the plot can
        /// be viewed larger.
        /// </summary>
        private void UpdateExpandPlot()
        {
            if (m_oPlotOverlay != null)
                m_oPlotOverlay = null;

            m_oPlotOverlay = new PlotOverlayDialog(Dispatcher, m_eTestType, m_oIVFOuterTest, m_oRun, m_eOverViewFaultType, m_bIsOverviewUsage);
            m_oPlotOverlay.Show();
            m_oPlotOverlay.BringToFront();
        }

        /// <summary>
        /// Draws the reference characteristic for the effective test's enabled and selected
        /// elements into m_oExpectedLineChan, after CalculateXAxisRange has set the tap and the X
        /// range. Under functions pass m_dMinTapValue with 0, otherwise m_dAxisXMax with 10000. The
        /// Y range is then widened through the ref arguments, lowered by CalculateYAxisRange, and
        /// adjusted with AdjustMinMax.
        /// </summary>
        private void DrawTimeCharacteristic()
        {
            var cElements = new List<TimeCharacteristicElement>();
            var oFault = (TimeFaultSpec)m_oFault;
            double dRatedValue, dPickupPosition;

            if (oFault != null)
            {
                cElements = m_oEffectiveTest.GetEnabledAndSelectedElements(oFault, m_eElementFaultType, m_bUseUnderXxFunction);
                CalculateXAxisRange(cElements, m_bUseUnderXxFunction);
                var oRF = (RelayFunctionTime)m_oEffectiveTest.RelayFunction;
                dRatedValue = m_oEffectiveTest.GetElementRatedValue(m_eTestPointFaultType, m_bUseUnderXxFunction);
                var bIsMultiples = m_oEffectiveTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction) == EScale.Multiples;
                oFault.Plot(ETypeOfPlot.Characteristic,
                            cElements,
                            dRatedValue,
                            m_dTapValue,
                            m_dYScaleFactor,
                            m_oExpectedLineChan,
                            m_dTapValue,
                            m_bUseUnderXxFunction ? m_dMinTapValue : m_dAxisXMax,
                            m_bUseUnderXxFunction ? 0 : 10000,
                            10000,
                            ref m_dAxisYMin,
                            ref m_dAxisYMax,
                            NUM_CHAR_POINTS,
                            true,
                            bIsMultiples,
                            m_bUseUnderXxFunction);
            }

            // When the fault is null, cElements stays empty. The Y range step still runs and
            // applies the default 10% margin.
            dPickupPosition = 10000.0 * TimeUnitsConverter.Instance.UnitsFactor(TabPanelBase.SessionPreferences.UnitsTime);

            CalculateYAxisRange(cElements);
            AdjustMinMax(dPickupPosition);
        }

        /// <summary>
        /// Draws the minus and plus tolerance lines for the outer test's elements. It clears both
        /// channels first so that repeated redraws do not stack lines. The X range and tap are
        /// recomputed exactly as for the characteristic, and under functions use m_dAxisXMin as the
        /// end value.
        /// </summary>
        private void DrawTimeToleranceLines()
        {
            ClearToleranceLines();

            var cElements = new List<TimeCharacteristicElement>();
            var oFault = (TimeFaultSpec)m_oFault;
            double dRatedValue, dPickupPosition;

            if (oFault != null)
            {
                cElements = m_oIVFOuterTest.GetEnabledAndSelectedElements(oFault, m_eElementFaultType, m_bUseUnderXxFunction);
                CalculateXAxisRange(cElements, m_bUseUnderXxFunction);
                var oRF = (RelayFunctionTime)m_oIVFOuterTest.RelayFunction;
                dRatedValue = m_oIVFOuterTest.GetElementRatedValue(m_eTestPointFaultType, m_bUseUnderXxFunction);
                var bIsMultiples = m_oIVFOuterTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction) == EScale.Multiples;
                #region Lines
                oFault.Plot(ETypeOfPlot.ToleranceMinus,
                            cElements,
                            dRatedValue,
                            m_dTapValue,
                            m_dYScaleFactor,
                            m_oToleranceMinusLineChan,
                            m_dTapValue,
                            m_bUseUnderXxFunction ? m_dAxisXMin : m_dAxisXMax,
                            m_bUseUnderXxFunction ? 0 : 10000,
                            10000,
                            ref m_dAxisYMin,
                            ref m_dAxisYMax,
                            NUM_CHAR_POINTS,
                            true,
                            bIsMultiples,
                            m_bUseUnderXxFunction);

                oFault.Plot(ETypeOfPlot.TolerancePlus,
                            cElements,
                            dRatedValue,
                            m_dTapValue,
                            m_dYScaleFactor,
                            m_oTolerancePlusLineChan,
                            m_dTapValue,
                            m_bUseUnderXxFunction ? m_dAxisXMin : m_dAxisXMax,
                            m_bUseUnderXxFunction ? 0 : 10000,
                            10000,
                            ref m_dAxisYMin,
                            ref m_dAxisYMax,
                            NUM_CHAR_POINTS,
                            true,
                            bIsMultiples,
                            m_bUseUnderXxFunction);
                #endregion
            }

            // Unlike DrawTimeCharacteristic, the pickup position here is scaled by m_dYScaleFactor
            // instead of the time units factor.
            dPickupPosition = 10000 * m_dYScaleFactor;

            CalculateYAxisRange(cElements);
            AdjustMinMax(dPickupPosition);
        }

        /// <summary>
        /// Appends the sorted points to the actual-line channel in X order. Callers clear the
        /// channel first, or the new points are added after the old ones.
        /// </summary>
        private void DrawStraightLine(double dStartPoint = 0, double dEndPoint = double.MaxValue)
        {
            var cPoints = GetActualPoints(dStartPoint, dEndPoint);

            for (var ixPoint = 0; ixPoint < cPoints.Count; ixPoint++)
            {
                m_oActualLineChan.AddXY(cPoints[ixPoint].Item1, cPoints[ixPoint].Item2);
            }
        }

        /// <summary>
        /// Samples the curve 25 times per interval between neighbouring points and then adds the
        /// last point itself. Points at x=1 and x=2 give a step of 0.04, samples at 1.00 to 1.96,
        /// and then 2, which is 26 X values. With a single point the loop does not run and only
        /// that point is added. Each sampled Y value comes from GetSplineCurveY.
        /// </summary>
        private void DrawSplineCurve(double dStartPoint = 0, double dEndPoint = double.MaxValue)
        {
            // Get the actual points
            var cPoints = GetActualPoints(dStartPoint, dEndPoint);
            var cFinalPoints = new List<double>();
            var cFinalYPoints = new List<double>();

            if (cPoints.Count == 0)
                return;

            //Draw the spline based on the points that we have already sorted
            for (var ix = 0; ix < cPoints.Count - 1; ix++)
            {
                // Divide the space between one point and the next one in 25 segments
                var dDivison = (cPoints[ix + 1].Item1 - cPoints[ix].Item1) / 25;
                for (var ixSegment = 0; ixSegment <= 24; ixSegment++)
                {
                    var dXAxisToAdd = cPoints[ix].Item1 + (ixSegment * dDivison);
                    cFinalPoints.Add(dXAxisToAdd);

                    cFinalYPoints.Add(GetSplineCurveY(cPoints, dXAxisToAdd));
                }
            }

            cFinalPoints.Add(cPoints[cPoints.Count - 1].Item1);
            cFinalYPoints.Add(cPoints[cPoints.Count - 1].Item2);
            m_oSplineCurveChan.AddDataArray(cFinalPoints.ToArray(), cFinalYPoints.ToArray());
            cFinalPoints.Clear();
            cFinalPoints.Clear();
        }

        /// <summary>
        /// Clears both trace channels and redraws inside the chosen range. When spline mode is off,
        /// a straight line is drawn even if straight-line mode is off as well. The menu enables the
        /// range item only when one of the two modes is on.
        /// </summary>
        private void DrawSpecifiedRange(double dStartPoint, double dFinishEndPoint)
        {
            m_oActualLineChan.Clear();
            m_oSplineCurveChan.Clear();
            if (m_bShowSplineCurve)
            {
                DrawSplineCurve(dStartPoint, dFinishEndPoint);
            }
            else
            {
                DrawStraightLine(dStartPoint, dFinishEndPoint);
            }
        }

        private void ClearToleranceLines()
        {
            m_oTolerancePlusLineChan.Clear();
            m_oToleranceMinusLineChan.Clear();
        }

        private void ClearActualLines()
        {
            m_oActualLineChan.Clear();
        }

        /// <summary>
        /// Sets the tap and the X range in multiples. Without elements the result is a tap of 1.0
        /// and a range of 0.9 to 1.1. GetMinMultiple never returns more than 1 and GetMaxMultiple
        /// never less than 1, so the point multiples always widen the range. Function types without
        /// a case for the current direction keep 0.9 to 1.1, for example Current with an under
        /// plot.
        /// </summary>
        private void CalculateXAxisRange(List<TimeCharacteristicElement> cElements, bool bIsUnder)
        {
            m_dTapValue = 1.0;
            m_dAxisXMin = 0.9;
            m_dAxisXMax = 1.1;

            if (cElements.Count == 0)
                return;

            m_dTapValue = bIsUnder ? double.NegativeInfinity : double.PositiveInfinity;
            var dMinValue = double.PositiveInfinity;
            var dMaxValue = double.NegativeInfinity;
            foreach (var oElement in cElements)
            {
                var dTempValue = oElement.PickupMultiplier.CurrentValue;

                // Under functions keep the largest pickup as the tap, and over functions keep the
                // smallest.
                if (bIsUnder ? dTempValue > m_dTapValue : dTempValue < m_dTapValue)
                {
                    m_dTapValue = dTempValue;
                }

                if (dTempValue > dMaxValue)
                {
                    dMaxValue = dTempValue;
                }
                if (dTempValue < dMinValue)
                {
                    dMinValue = dTempValue;
                }
            }

            var dMaxMultiple = GetMaxMultiple();
            var dMinMultiple = GetMinMultiple();


            if (bIsUnder)
            {
                switch (m_eFunctionType)
                {
                    case EFunctionType.Voltage:
                        // For example, under-voltage pickups of 0.8 and 0.9 give a tap of 0.9 and
                        // a minimum of min(0.09, 0.4) = 0.09.
                        m_dAxisXMin = Math.Min(m_dTapValue / 10.0, dMinValue / 2);
                        m_dAxisXMax = Math.Max(1, dMaxMultiple);
                        break;
                    case EFunctionType.Frequency:
                        m_dAxisXMin = Math.Min(m_dTapValue / 2, dMinValue * 0.8);
                        m_dAxisXMax = Math.Max(m_dTapValue, dMaxMultiple);
                        break;
                }
            }
            else
            {
                switch (m_eFunctionType)
                {
                    case EFunctionType.Current:
                        // For example, with a tap of 1.2, a minimum multiple of 1 and a maximum
                        // multiple of 10, the range is min(1, 1.2) = 1 to max(20, 15) = 20.
                        m_dAxisXMin = Math.Min(dMinMultiple, m_dTapValue < 1 ? 1 : m_dTapValue);
                        dMaxValue = 15;
                        m_dAxisXMax = Math.Max(dMaxMultiple * 2, dMaxValue);
                        break;
                    case EFunctionType.Voltage:
                        {
                            if (dMinValue <= 1)
                                dMinValue = 1;
                            m_dAxisXMin = Math.Min(dMinMultiple, dMinValue);
                            // ThreeV0 and V2 elements use 10, a single element uses 2.5, and
                            // otherwise twice the largest pickup is used. For example, two
                            // elements at 1.1 and 1.3 with a maximum multiple of 1.2 give max(1.8,
                            // 2.6) = 2.6.
                            dMaxValue = (m_eElementFaultType == EFaultType.ThreeV0 || m_eElementFaultType == EFaultType.V2) ? 10 : (cElements.Count == 1 ? 2.5 : (dMaxValue * 2));
                            m_dAxisXMax = Math.Max(dMaxMultiple * 1.5, dMaxValue);
                            break;
                        }
                    case EFunctionType.Frequency:
                    case EFunctionType.VperHz:
                        {
                            if (dMinValue <= 1)
                                dMinValue = 1;
                            m_dAxisXMin = Math.Min(dMinMultiple, dMinValue);
                            m_dAxisXMax = Math.Max(dMaxMultiple * 1.5, 2.0 * dMaxValue);
                            break;
                        }
                }
            }

            // Saved so that under-function characteristic plots can use this minimum as their end
            // value.
            m_dMinTapValue = m_dAxisXMin;
        }

        /// <summary>
        /// Lowers m_dAxisYMin to make room for tolerances. It first takes the smaller of the
        /// minimum point time and the current minimum, then multiplies by one minus the largest
        /// minus tolerance, which defaults to 10%. For example, a minimum of 0.5 with a 20%
        /// tolerance becomes 0.4. The Y maximum is not changed here.
        /// </summary>
        private void CalculateYAxisRange(List<TimeCharacteristicElement> cElements)
        {
            var dMinValue = GetMinTime();
            double dMaximumTolerance = 0;
            var oRF = (RelayFunctionTime)m_oIVFOuterTest.RelayFunction;

            foreach (var oElement in cElements)
            {
                var dTolerance = oElement.EffectiveAmplitudeTolerances.ToleranceMinus / 100;
                dMaximumTolerance = Math.Max(dMaximumTolerance, dTolerance);
            }

            m_dAxisYMin = Math.Min(dMinValue, m_dAxisYMin);

            if (dMaximumTolerance == 0)
            {
                dMaximumTolerance = 0.1;
            }
            m_dAxisYMin *= 1 - dMaximumTolerance;
        }

        /// <summary>
        /// Largest test-point multiple times its set-value factor, starting from 1. A null point
        /// list returns 1.
        /// </summary>
        private double GetMaxMultiple()
        {
            double dMaxValue = 1;

            var cPoints = m_oIVFOuterTest.GetTestPoints(m_eTestPointFaultType);
            if (cPoints != null)
            {
                foreach (var oPoint in cPoints)
                {
                    var dValue = oPoint.Multiple.CurrentValue * m_oIVFOuterTest.GetSetValueFactor(oPoint.SetElementIndex, m_eElementFaultType);
                    dMaxValue = Math.Max(dMaxValue, dValue);
                }
            }

            return dMaxValue;
        }

        /// <summary>
        /// Smallest scaled test-point multiple, starting from 1, so the result is never above 1.
        /// For example, multiples of 0.5 and 2 give 0.5. A non-positive result falls back to 1.
        /// </summary>
        private double GetMinMultiple()
        {
            double dMinValue = 1;

            var cPoints = m_oIVFOuterTest.GetTestPoints(m_eTestPointFaultType);
            if (cPoints != null)
            {
                foreach (var oPoint in cPoints)
                {
                    var dValue = oPoint.Multiple.CurrentValue * m_oIVFOuterTest.GetSetValueFactor(oPoint.SetElementIndex, m_eElementFaultType);
                    dMinValue = Math.Min(dMinValue, dValue);
                }
            }

            if (dMinValue <= 0)
                dMinValue = 1;

            return dMinValue;
        }

        /// <summary>
        /// Starts from the current Y minimum and lowers it with the scaled TolerancePlus of each
        /// point whose tolerance MinType is Value. A non-positive result falls back to the current
        /// Y minimum. That minimum may still be positive infinity when no line has been drawn.
        /// </summary>
        private double GetMinTime()
        {
            var dMinValue = m_dAxisYMin;

            var cPoints = m_oIVFOuterTest.GetTestPoints(m_eTestPointFaultType);
            if (cPoints != null)
            {
                foreach (var oPoint in cPoints)
                {
                    if (((F6tTolerances)oPoint.Expected.Tolerance).MinType == EToleranceValueType.Value)
                    {
                        var dValue = ((F6tTolerances)oPoint.Expected.Tolerance).TolerancePlus * m_dYScaleFactor;
                        dMinValue = Math.Min(dMinValue, dValue);
                    }
                }
            }

            if (dMinValue <= 0)
            {
                dMinValue = m_dAxisYMin;
            }

            return dMinValue;
        }

        #region Drawing
        /// <summary>
        /// Pass and Fail go to their channels and None is not drawn. Every other verdict, including
        /// Undefined for points that have no result yet, goes to the expected channel.
        /// </summary>
        private void DrawEval(double dXValue, double dYValue, EPassFail ePassFail)
        {
            var oChan = ePassFail == EPassFail.Fail ? m_oFailChan : ePassFail == EPassFail.Pass ? m_oPassChan : ePassFail == EPassFail.None ? null : m_oExpChan;

            if (oChan != null)
            {
                oChan.AddXY(dXValue, dYValue);
                AddToolTipForPoint(dXValue, dYValue);
            }
        }

        /// <summary>
        /// Walks the test points in list order, not in sorted order. Outside overview usage, each
        /// point is drawn at its expected time on the expected channel. In overview usage, points
        /// with a result use the actual time and are placed on a channel by verdict.
        /// </summary>
        private void DrawTimeTestPoints()
        {
            int ixPoint = 0;
            var bIsMultiples = m_oEffectiveTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction) == EScale.Multiples;
            var cPoints = IsHistory ? m_oIVFInnerTest.GetTestPoints(m_eTestPointFaultType) : m_oIVFOuterTest.GetTestPoints(m_eTestPointFaultType);

            if (cPoints == null)
            {
                return;
            }

            foreach (var oPoint in cPoints)
            {
                F6tTestPointIVF oTestPoint = GetTestPoint(ixPoint);
                F6tResultInfoIVF oResult = GetPrimaryResult(ixPoint);
                var dXValue = bIsMultiples ? GetMultiple(oTestPoint, oResult) : GetValue(oTestPoint, oResult);
                var dYValue = GetExpected(oTestPoint, oResult) * m_dYScaleFactor;

                if (m_bIsOverviewUsage)
                {
                    if (oResult != null)
                    {
                        dYValue = oResult.Actual * m_dYScaleFactor;
                    }
                    var ePassFail = GetPassFail(oTestPoint, oResult);
                    DrawEval(dXValue, dYValue, ePassFail);
                }
                else
                {
                    m_oExpChan.AddXY(dXValue, dYValue);
                    AddToolTipForPoint(dXValue, dYValue);
                }
                ixPoint++;
            }
        }

        /// <summary>
        /// The marker is a vertical line at the point's X, either the multiple or the absolute
        /// value following the outer test's scale.
        /// </summary>
        private PlotAnnotationBase MakeTimeMarker(F6tTestPointIVF oPoint, F6tResultInfoIVF oResult)
        {
            var dXAxisPoint = (m_oIVFOuterTest.GetScale(m_eTestPointFaultType, m_bUseUnderXxFunction) == EScale.Multiples) ? GetMultiple(oPoint, oResult) : GetValue(oPoint, oResult);
            return MakeVerticalMarker(dXAxisPoint);
        }

        /// <summary>
        /// 此函数从结果失败类型中检索表达式结果
        /// </summary>
        ///
        /// <param name="ixPoint">必须检索的点索引。</param>
        ///
        /// <returns>与测试点索引对应的fail类型中的表达式结果。</returns>
        private F6tResultInfoIVF GetPrimaryResult(int ixPoint)
        {
            // bShowSetting is true whenever an outer test exists. The set value is the point's
            // multiple outside history usage and 0 in history usage. When it is read, ixPoint must
            // be a valid index into the outer test's points.
            bool bShowSetting = false;

            // Don't show the set value when showing history or xx plots
            bShowSetting = m_oIVFOuterTest != null;
            double dSetValue = bShowSetting && !m_bIsHistoryUsage ? m_oIVFOuterTest.GetTestPoints(m_eTestPointFaultType)[ixPoint].Multiple.CurrentValue : 0;

            return (F6tResultInfoIVF)GetF6tIVFCharResult(m_oIVFOuterTest, m_eTestPointFaultType, m_cResults, ixPoint, bShowSetting, dSetValue);
        }

        /// <summary>
        /// Reads from the inner test for history views and from the outer test otherwise. It
        /// returns null only when there is no outer test.
        /// </summary>
        private F6tTestPointIVF GetTestPoint(int ixPoint)
        {
            var oTest = IsHistory ? m_oIVFInnerTest : m_oIVFOuterTest;
            if (m_oIVFOuterTest == null)
                return null;
            
            return oTest.GetTestPoints(m_eTestPointFaultType)[ixPoint];
        }

        /// <summary>
        /// Outside history usage, or when no result exists, the expected time comes from the test
        /// point. In history usage it comes from the recorded result.
        /// </summary>
        private double GetExpected(F6tTestPoint oPoint, F6tResultInfoValue oResult)
        {
            if (!m_bIsHistoryUsage || oResult == null)
            {
                return ((F6tTestPointIVF)oPoint).Expected.Value.CurrentValue;
            }

            if (oResult != null)
            {
                return ((F6tResultInfoIVF)oResult).Expected;
            }
            else
            {
                return double.MinValue;
            }
        }

        /// <summary>
        /// A missing result gives Undefined. Outside history usage the verdict is computed from the
        /// point's expected value and tolerances, and only operated results, or non-operations in
        /// DifferentialTime tests, are evaluated; other results give None. History usage returns
        /// the stored verdict.
        /// </summary>
        private EPassFail GetPassFail(F6tTestPoint oPoint, F6tResultInfoValue oResult)
        {
            if (oResult == null)
            {
                return EPassFail.Undefined;
            }

            if (!m_bIsHistoryUsage)
            {
                var oExpected = oPoint.Expected;
                var dExpValue = oExpected.Value.CurrentValue;
                var dExpMinus = ((F6tTolerances)oExpected.Tolerance).Minus.CurrentValue;
                var dExpPlus = ((F6tTolerances)oExpected.Tolerance).Plus.CurrentValue;
                var dActValue = oResult.Actual;

                if (oResult.Operation == EResultOperation.Operation
                    || (oResult.Operation == EResultOperation.NoOperation && m_eTestType == EPSTestStepType.DifferentialTime))
                {
                    double dMinExpected, dMaxExpected;

                    // The expected bounds returned through the out parameters are not used.
                    return oResult.EvaluatePassFail(oExpected.Operation, dActValue, dExpValue, ((F6tTolerances)oExpected.Tolerance).MaxType, dExpPlus,
                        ((F6tTolerances)oExpected.Tolerance).MinType, dExpMinus, out dMinExpected, out dMaxExpected);
                }
                else
                {
                    return EPassFail.None;
                }
            }
            else
            {
                return oResult.PassFail;
            }
        }

        /// <summary>
        /// Both paths scale by the outer test's set-value factor. The live path uses the point's
        /// element index, and the history path uses the result's recorded multiple and element
        /// index.
        /// </summary>
        private double GetMultiple(F6tTestPointIVF oPoint, F6tResultInfoIVF oResult)
        {
            if (!m_bIsHistoryUsage || oResult == null)
            {
                return oPoint.Multiple.CurrentValue * m_oIVFOuterTest.GetSetValueFactor(oPoint.SetElementIndex, m_eElementFaultType);
            }

            if (oResult != null)
            {
                return oResult.Multiple * m_oIVFOuterTest.GetSetValueFactor(oResult.SetElementIndex, m_eElementFaultType);
            }
            else
            {
                return double.MinValue;
            }
        }

        /// <summary>
        /// Absolute X value. It comes from the test point outside history usage or when there is no
        /// result, and from the recorded result otherwise.
        /// </summary>
        private double GetValue(F6tTestPointIVF oPoint, F6tResultInfoIVF oResult)
        {
            if (!m_bIsHistoryUsage || oResult == null)
            {
                return oPoint.Value.CurrentValue;
            }

            if (oResult != null)
            {
                return oResult.Value;
            }
            else
            {
                return double.MinValue;
            }
        }

        /// <summary>
        /// Distance from dX to the nearest marker on the trace, or double.MaxValue when no nearest
        /// index is reported. DrawActualPoint uses it to choose which channel loses a marker.
        /// </summary>
        private double NearestDistance(PlotChannelTraceXY oTrace, double dX)
        {
            var ixPoint = oTrace.CalculateXValueNearestIndex(dX);
            return ixPoint >= 0 ? Math.Abs(oTrace[ixPoint].X - dX) : double.MaxValue;
        }

        /// <summary>
        /// Removes the marker nearest to dX and reports whether one was removed.
        /// </summary>
        private bool RemoveOldPoint(PlotChannelTraceXY oTrace, double dX)
        {
            var bData = false;

            var ixPoint = oTrace.CalculateXValueNearestIndex(dX);
            if (ixPoint >= 0)
            {
                oTrace.RemoveAt(ixPoint);
                bData = true;
            }
            return bData;
        }

        #endregion

        #endregion

        #region Initialization
        /// <summary>
        /// The spline channel is looked up by the name set in InitializeComponent. Layer 85 sets
        /// its drawing layer.
        /// </summary>
        protected override void InitializePlotElements(Iocomp.Instrumentation.Plotting.Plot oPlot)
        {
            base.InitializePlotElements(oPlot);
            m_oSplineCurveChan = (PlotChannelCubicSpline)plot1.Channels["SplineCurve"];          
            m_oSplineCurveChan.Layer = 85;
        }

        /// <summary>
        /// Tag records which axis opened the menu. Items 0, 2 and 4 are relabelled for that axis,
        /// and the logarithmic items 0 and 1 are shown only when the axis allows a log scale. Items
        /// 1 and 3 are checked only when both axes are logarithmic or both auto-ranged. Item 4
        /// (manual) is the opposite of auto range.
        /// </summary>
        private void PopupAxisMenu(bool bIsXAxis, MouseEventArgs e)
        {
            m_oAxisPopupMenu.ParentBarItem.Tag = bIsXAxis;
            if (bIsXAxis)
            {
                m_oAxisPopupMenu.ParentBarItem.Items[0].Text = SR.AxisMenuItem_LogX;
                m_oAxisPopupMenu.ParentBarItem.Items[2].Text = SR.AxisMenuItem_AutoScaleX;
                m_oAxisPopupMenu.ParentBarItem.Items[4].Text = SR.AxisMenuItem_ManualX;
            }
            else
            {
                m_oAxisPopupMenu.ParentBarItem.Items[0].Text = SR.AxisMenuItem_LogY;
                m_oAxisPopupMenu.ParentBarItem.Items[2].Text = SR.AxisMenuItem_AutoScaleY;
                m_oAxisPopupMenu.ParentBarItem.Items[4].Text = SR.AxisMenuItem_ManualY;
            }

            var oLocalSettings = bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;
            var bCanLogarithmic = oLocalSettings.EnableLogAxis;

            m_oAxisPopupMenu.ParentBarItem.Items[0].Visible = bCanLogarithmic; //logarithmic
            m_oAxisPopupMenu.ParentBarItem.Items[1].Visible = bCanLogarithmic; //logarithmic

            if (bCanLogarithmic)
            {
                m_oAxisPopupMenu.ParentBarItem.Items[0].Checked = oLocalSettings.IsLogScale;
                m_oAxisPopupMenu.ParentBarItem.Items[1].Checked = m_oLocalSettings.XAxisInfo.IsLogScale && m_oLocalSettings.YAxisInfo.IsLogScale;
            }

            m_oAxisPopupMenu.ParentBarItem.Items[2].Checked = oLocalSettings.IsAutoRange;
            m_oAxisPopupMenu.ParentBarItem.Items[3].Checked = m_oLocalSettings.XAxisInfo.IsAutoRange && m_oLocalSettings.YAxisInfo.IsAutoRange;
            m_oAxisPopupMenu.ParentBarItem.Items[4].Checked = !oLocalSettings.IsAutoRange;

            // Converts the click from plot coordinates to top-level coordinates, because the menu
            // is shown relative to the top-level control.
            m_oAxisMenuLocation = this.TopLevelControl.PointToClient(plot1.PointToScreen(new Point(e.X, e.Y)));

            // The menu is prepared but not shown when the plot is expanded.
            if(!m_bIsExpandPlot)
            m_oAxisPopupMenu.Show(this.TopLevelControl, m_oAxisMenuLocation);
        }

        /// <summary>
        /// Builds a new menu on each call. The order is: 0 Clipboard, 1 Export, 2 Show Tolerance
        /// (test-point usage only), 3 Show Characteristic and 4 trace submenu (overview only), then
        /// Expand (not expanded) and Properties. The handler reads Items[2] and Items[3] by
        /// position, so reordering these items breaks the toggles.
        /// </summary>
        private void BuildPlotPopupMenu()
        {
            var oParentBarItem = Obsaro.Util.MenuHelper.CreateParentItem(string.Empty);
            var oTraceItem = Obsaro.Util.MenuHelper.CreateParentItem("Show Actual Characteristic");
            EventHandler menuItemClick = new EventHandler(dataviewContextMenu_ItemClick);

            //plot items - generic
            oParentBarItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_CpyClip, menuItemClick, EContextMenu.Clipboard));
            oParentBarItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_Export, menuItemClick, EContextMenu.Export));

            if (m_ePlotUsage == EPlotUsage.TestPoints)
            {
                oParentBarItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_ShowTol, menuItemClick, EContextMenu.ShowTolerance));
            }

            if (m_ePlotUsage == EPlotUsage.TestPoints && m_bIsOverviewUsage)
            {
                oParentBarItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_ShowChar, menuItemClick, EContextMenu.ShowRefCharacteristic));
                oParentBarItem.Items.Add(oTraceItem);
                oTraceItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_StraightLine, menuItemClick, EContextMenu.StraightLine));
                oTraceItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_ShowSpline, menuItemClick, EContextMenu.SplineCurve));
                oTraceItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_Range, menuItemClick, EContextMenu.SpecifyPointsRange));
            }
            oParentBarItem.SeparatorIndices.AddRange(new int[] { 1, 2, 3 });

            if (m_bShowTolerance)
            {
                oParentBarItem.Items[2].Checked = true;
            }

            if (m_ePlotUsage == EPlotUsage.TestPoints && m_bIsOverviewUsage)
            {
                oParentBarItem.SeparatorIndices.AddRange(new int[] { 4, 5, 6 });
                oTraceItem.SeparatorIndices.Add(1);

                if (m_bShowRefCharacteristic)
                {
                    oParentBarItem.Items[3].Checked = true;
                }

                // The trace submenu is enabled only when at least two operated points exist.
                oParentBarItem.Items[4].Enabled = HasSufficientActualPoints;

                if (m_bShowStraightLine)
                {
                    oTraceItem.Items[0].Checked = true;
                }
                else if (m_bShowSplineCurve)
                {
                    oTraceItem.Items[1].Checked = true;
                }

                // Range selection is available only while a straight line or spline is shown.
                // Otherwise it is also unchecked.
                if (m_bShowStraightLine || m_bShowSplineCurve)
                {
                    oTraceItem.Items[2].Enabled = true;
                }
                else
                {
                    oTraceItem.Items[2].Enabled = false;
                    oTraceItem.Items[2].Checked = false;
                }            
            }

            if (!m_bIsExpandPlot)
            {
                oParentBarItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_Expand, menuItemClick, EContextMenu.ExpandPlot));
            }     

            oParentBarItem.Items.Add(Obsaro.Util.MenuHelper.CreateItem(SR.PlotContextMenu_Properties, menuItemClick, EContextMenu.Properties));
            m_oDataViewPopupMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu();
            m_oDataViewPopupMenu.ParentBarItem = oParentBarItem;
        }

        /// <summary>
        /// Resets results and the inner test, derives the test-point and element fault types, and
        /// then returns false when the test has no selected element of that type. In history views
        /// with run conditions, the fault, function type and under flag come from the recorded
        /// test. The switch then casts the outer and inner tests to the concrete type for the
        /// function. Visibility follows whether an outer test exists.
        /// </summary>
        private bool InitializeVariables(TestBase oTest, TestRun oRun, EPSTestStepType eTestType, EFaultType m_eFaultType, bool bIsOverViewUsage)
        {
            m_cResults = null;
            m_oIVFInnerTest = null;
            m_eTestType = eTestType;
            m_eOverViewFaultType = m_eFaultType;
            m_oPlotProperties = ((SessionF6Preferences)TabPanelBase.SessionPreferences).TestPointPlotSettings;
            m_eTestPointFaultType = ((F6tTestBase)oTest).GetTestPointFaultType(m_eOverViewFaultType);
            m_eElementFaultType = ((F6tTestBase)oTest).GetElementFaultType(m_eTestPointFaultType);
            m_bIsOverviewUsage = bIsOverViewUsage;
            ReferenceFrequency = TimeUnitsConverter.Instance.ReferenceFrequency;

            m_oRun = oRun;

            if (!((F6tIVFTest)oTest).HasSelectedElement(m_eElementFaultType))
                return false;

            ElementFaultInfoTime oFaultInfo = null;
            if (oRun?.TestConditions != null && IsHistory)
            {
                oFaultInfo = ((F6tIVFTest)oRun.TestConditions.Test).GetFaultInfoTime(m_eElementFaultType);
                m_oFault = oFaultInfo?.SelectedFault;
                m_eFunctionType = ((F6tIVFTest)oRun.TestConditions.Test).RelayFunction.FunctionType;
                m_bUseUnderXxFunction = ((F6tIVFTest)oRun.TestConditions.Test).TimePlot == ETimePlot.Under;
            }
            else
            {
                oFaultInfo = ((F6tIVFTest)oTest).GetFaultInfoTime(m_eElementFaultType);
                m_oFault = oFaultInfo?.SelectedFault;
                m_eFunctionType = ((F6tIVFTest)oTest).RelayFunction.FunctionType;
                m_bUseUnderXxFunction = ((F6tIVFTest)oTest).TimePlot == ETimePlot.Under;
            }

            switch (m_eFunctionType)
            {
                case EFunctionType.Current:
                    m_oIVFOuterTest = (F6tCurrentCharTest)oTest;
                    m_oLocalSettings = m_oIVFOuterTest.GetXxLocalPlotSettings(m_eTestPointFaultType, m_bUseUnderXxFunction);
                    if (oRun != null)
                    {
                        m_cResults = oRun.GetF6tTestPointResults(m_eOverViewFaultType, m_oIVFOuterTest.TimePlot);
                        if (oRun.TestConditions != null)
                        {
                            m_oIVFInnerTest = (F6tCurrentCharTest)oRun.TestConditions.Test;
                        }
                    }
                    break;
                case EFunctionType.Voltage:
                    m_oIVFOuterTest = (F6tVoltageCharTest)oTest;
                    m_oLocalSettings = m_oIVFOuterTest.GetXxLocalPlotSettings(m_eTestPointFaultType, m_bUseUnderXxFunction);
                    if (oRun != null)
                    {
                        m_cResults = oRun.GetF6tTestPointResults(m_eOverViewFaultType, m_oIVFOuterTest.TimePlot);
                        if (oRun.TestConditions != null)
                        {
                            m_oIVFInnerTest = (F6tVoltageCharTest)oRun.TestConditions.Test;
                        }
                    }
                    break;
                case EFunctionType.Frequency:
                    m_oIVFOuterTest = (F6tFreqCharTest)oTest;
                    m_oLocalSettings = m_oIVFOuterTest.GetXxLocalPlotSettings(m_eTestPointFaultType, m_bUseUnderXxFunction);
                    if (oRun != null)
                    {
                        m_cResults = oRun.GetF6tTestPointResults(m_eOverViewFaultType, m_oIVFOuterTest.TimePlot);
                        if (oRun.TestConditions != null)
                        {
                            m_oIVFInnerTest = (F6tFreqCharTest)oRun.TestConditions.Test;
                        }
                    }
                    break;
                case EFunctionType.VperHz:
                    m_oIVFOuterTest = (F6tVperHzCharTest)oTest;
                    m_oLocalSettings = m_oIVFOuterTest.GetXxLocalPlotSettings(m_eTestPointFaultType, m_bUseUnderXxFunction);
                    if (oRun != null)
                    {
                        m_cResults = oRun.GetF6tTestPointResults(m_eOverViewFaultType, m_oIVFOuterTest.TimePlot);
                        if (oRun.TestConditions != null)
                        {
                            m_oIVFInnerTest = (F6tVperHzCharTest)oRun.TestConditions.Test;
                        }
                    }
                    break;
            }
            // History views draw from the recorded test. All other views draw from the test that
            // was passed in.
            m_oEffectiveTest = IsHistory ? m_oIVFInnerTest : m_oIVFOuterTest;

            m_bCanPlotShow = Visible = m_oIVFOuterTest != null;
            return true;
        }

        /// <summary>
        /// Subscribes the plot, data view and axis handlers. Range changes on either axis go to
        /// axis_PropertyChanged.
        /// </summary>
        private void HookEvents(PlotDataView oDataView)
        {
            //PlotPanel
            plot1.MouseMove += plot1_MouseMove;

            //DataView
            oDataView.MouseMove += new MouseEventHandler(dataview_MouseMove);
            oDataView.MouseRight += new MouseEventHandler(dataview_MouseRight);
            oDataView.MouseLeft += new MouseEventHandler(dataview_MouseLeft);
            oDataView.BeforeZoomBox += new PlotDataViewZoomBoxEventHandler(dataView_BeforeZoomBox);

            //axis events
            m_oXAxis.MouseRight += new MouseEventHandler(xAxis_MouseRight);
            m_oYAxis.MouseRight += new MouseEventHandler(yAxis_MouseRight);
            m_oXAxis.ScaleRange.PropertyChanged += new PropertyChangeEventHandler(axis_PropertyChanged);
            m_oYAxis.ScaleRange.PropertyChanged += new PropertyChangeEventHandler(axis_PropertyChanged);
        }

        /// <summary>
        /// Disposes the designer container, which holds the tooltip, and then lets the base class
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
