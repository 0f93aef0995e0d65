/*
 * Shows bar charts of named traces in a leaf panel by wrapping one SignalControl and filling its
 * plot model. Callers reset the model with Clear, then pass traces to AddTrace, which finds or
 * creates a bar region per region name and one overlay per region. It builds a single X axis that
 * every trace shares when the first trace arrives, then scales each trace's values into integer
 * raw data through PackData. RebuildPlot redraws the chart, and HandlePreferencesChanged turns
 * preference changes into SignalControl settings or rebuild hints.
 */
#region namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Interfaces;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.Preferences;
using Obsaro.Plotting.UI;
using Obsaro.Preferences;
using Obsaro.UI.LeafPanels;
using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;
using Math = System.Math;

#endregion

namespace Obsaro.PSLib.UI
{
    public class BarChartPlot : LeafControlBase, IOverlayChangeListener
    {
        #region Class Member Declarations
        /// <summary>
        /// Overlay created when the first trace builds the shared X axis; later calls find it again
        /// by its ID in the model's overlay list rather than through this field.
        /// </summary>
        private OverlayInfo m_oOverlayInfo;
        /// <summary>
        /// Designer container released in Dispose when it has been set.
        /// </summary>
        private IContainer components;
        private SignalControl signalControl1;
        /// <summary>
        /// X extent given to a trace that has no Y values, so an empty trace still spans 60 cells
        /// instead of zero.
        /// </summary>
        private static int s_nXAxisDefaultCells = 60;
        #endregion


        #region Class Property Declarations

        /// <summary>
        /// Palette of 25 bar colours; Orange appears twice (zero-based positions 16 and 22). The
        /// field is public, static and not readonly, so any caller can replace it or its entries.
        /// </summary>
        public static Color[] CUSTOM_BAR_COLORS = new Color[]
            {
                Color.PaleTurquoise,
                Color.Goldenrod,
                Color.Blue,
                Color.DarkTurquoise,
                Color.Gold,
                Color.LightSalmon,
                Color.GreenYellow,
                Color.YellowGreen,
                Color.CornflowerBlue,
                Color.Crimson,
                Color.Orchid,
                Color.HotPink,
                Color.Teal,
                Color.LawnGreen,
                Color.DarkSeaGreen,
                Color.Olive,
                Color.Orange,
                Color.DarkBlue,
                Color.Magenta,
                Color.Cyan,
                Color.DarkRed,
                Color.Purple,
                Color.Orange,
                Color.Brown,
                Color.Plum
            };

        /// <summary>
        /// Sample period handed to the plot model when an X axis is created; the constructor starts
        /// it at 0.
        /// </summary>
        public double SamplePeriod_µs { get; set; }

        /// <summary>
        /// Pretrigger count passed to AddNewXAxis; AddTrace also subtracts it from the trace length
        /// to get the post-trigger sample count.
        /// </summary>
        public int PretriggerCount { get; set; }

        /// <summary>
        /// Sample count used only by ConfigureXAxis; AddTrace sizes its axis from the first trace's
        /// length instead.
        /// </summary>
        public int SampleCount { get; set; }

        /// <summary>
        /// Reads and writes the title label of the wrapped SignalControl directly, so nothing is
        /// stored in this class.
        /// </summary>
        public string PlotTitle
        {
            get { return signalControl1.PlotLabelTitle.Text; }
            set { signalControl1.PlotLabelTitle.Text = value; }
        }
        #endregion

        /// <summary>
        /// Empty hook called when the colour-scheme preference changes; a derived class overrides
        /// it to recolour its bars.
        /// </summary>
        protected virtual void ResetColorScheme(PreferencesChangedEventArgs e)
        {
        }

        /// <summary>
        /// Hidden from the designer's property grid and never written into designer code, because
        /// the value only exists once SignalControl is built.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public global::Iocomp.Instrumentation.Plotting.Plot PlotControl
        {
            get { return signalControl1.PlotControl; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TimebaseControlVisible
        {
            get { return signalControl1.TimebaseControlVisible; }
            set { signalControl1.TimebaseControlVisible = value; }
        }

        /// <summary>
        /// Builds the child SignalControl first, then fills the parent and sets the default sample
        /// period and count.
        /// </summary>
        public BarChartPlot()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            SamplePeriod_µs = 0;
            SampleCount = 100;
        }

       /// <summary>
       /// Hides the toolstrip, legend form and timebase control after SignalControl has been set up
       /// with its owner form.
       /// </summary>
       public void InitializeSignalControl(Form oOwner)
        {
            signalControl1.InitializeSignalComponent(oOwner);
            signalControl1.ToolstripVisible = false;
            signalControl1.LegendForm.Visible = false;
            TimebaseControlVisible = false;
        }

        /// <summary>
        /// The base handler runs first, then the preference item's enum type selects which switch
        /// applies. Plot items change SignalControl settings directly or rebuild with Y rescaling,
        /// while general items only rebuild with a narrower hint.
        /// </summary>
        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged(e);
            if (e.Item is EPreferenceItemPlot)
            {
                var eItem = (EPreferenceItemPlot) e.Item;
                switch (eItem)
                {
                    case EPreferenceItemPlot.PlotBackColor:
                        signalControl1.PlotBackColor = (Color) e.Value;
                        break;
                    case EPreferenceItemPlot.PlotGridColor:
                        signalControl1.PlotGridColor = (Color) e.Value;
                        break;
                    case EPreferenceItemPlot.ColorScheme:
                        ResetColorScheme(e);
                        break;
                    case EPreferenceItemPlot.AnalogSignalThickness:
                        signalControl1.SetLineThickness((int) e.Value);
                        break;
                    case EPreferenceItemPlot.PlotGridLines:
                        signalControl1.ShowPlotGridLines = (bool) e.Value;
                        break;
                    case EPreferenceItemPlot.YAxisPosition:
                        signalControl1.UpdateOrigins();
                        break;
                    case EPreferenceItemPlot.ForceYAxisZero:
                        signalControl1.UpdateForceYAxisZero(); 
                        break;
                    // Reapplies the common Y scaling for current signals, then rebuilds with Y
                    // rescaling so existing bars take the new range.
                    case EPreferenceItemPlot.YRange_Current:
                        signalControl1.HandlePreferenceChangeCommonYScalingCurrents();
                        signalControl1.RebuildPlot(ERebuildHints.ErrorsComputePercentages, ERebuildHints.ErrorsSignalAnnotationOne,
                            ERebuildHints.AxesRescaleY, ERebuildHints.GraphWithBackup);
                        break;
                    case EPreferenceItemPlot.YRange_Voltage:
                        signalControl1.HandlePreferenceChangeCommonYScalingVoltages();
                        signalControl1.RebuildPlot(ERebuildHints.ErrorsComputePercentages, ERebuildHints.ErrorsSignalAnnotationOne,
                            ERebuildHints.AxesRescaleY, ERebuildHints.GraphWithBackup);
                        break;
                    case EPreferenceItemPlot.NumberFormat:
                        // Leaves the whole handler when no plot model exists yet, because the loop
                        // below walks its regions.
                        if (signalControl1.PlotModel == null) return;

                        // Evaluates to 2, because Math.Max(1, 2) is 2 and Math.Min(9, 2) stays 2.
                        var nDecimalPlaces = Math.Min(9, Math.Max(1, 2));
                        // With 2 decimal places this takes the first 4 characters, giving "0.00".
                        var sStringFormat =
                            "0.00000000000".Substring(0, 2 + nDecimalPlaces); // 2 allows for "0."


                        // Only regions of type Errors get the new format; each is cast to
                        // PlotRegionAnalog to reach FormatString.
                        foreach (var oRegion in signalControl1.PlotModel.Regions)
                        {
                            if (oRegion.RegionType == ERegion.Errors)
                            {
                                var oRegionErrors = (PlotRegionAnalog)oRegion;
                                oRegionErrors.FormatString = sStringFormat;
                            }
                        }

                        // The cursor readouts form is optional, so it is rebuilt only when it
                        // exists, to show the new format.
                        if (signalControl1.CursorReadoutsForm != null) signalControl1.CursorReadoutsForm.Rebuild();
                        break;
                }
            }
            else if (e.Item is EPreferenceItem)
            {
                switch ((EPreferenceItem) e.Item)
                {
                    case EPreferenceItem.Application:
                        signalControl1.RebuildPlot(ERebuildHints.ErrorsComputePercentages, ERebuildHints.GraphWithBackup);
                        break;
                    case EPreferenceItem.Format:
                        // Skips the rebuild when no plot model exists yet.
                        if (signalControl1.PlotModel == null) return;

                        signalControl1.RebuildPlot(ERebuildHints.FormatAnnotations);
                        break;
                    case EPreferenceItem.Units:
                        signalControl1.RebuildPlot(ERebuildHints.FormatAnnotations);
                        break;
                    case EPreferenceItem.Reporting:
                        signalControl1.RebuildPlot(ERebuildHints.UpdateReports);
                        break;
                    case EPreferenceItem.Compliance:
                        signalControl1.RebuildPlot(ERebuildHints.UpdateAnnotations);
                        break;

                    case EPreferenceItem.Testing:
                        signalControl1.RebuildPlot(ERebuildHints.UpdateTesting);
                        break;

                    case EPreferenceItem.Equipment:
                        signalControl1.RebuildPlot(ERebuildHints.UpdateEquipment);
                        break;
                }
            }
        }

        
        /// <summary>
        /// Adds a new X axis to the current plot model with this control's sample settings. The
        /// axis is disabled and set to a linear scale with a step of 1, no minor ticks and no
        /// units, and its title also labels cursor readouts. A plot model must exist first.
        /// </summary>
        public XAxisInfo ConfigureXAxis(string sTitle)
        {
            var oXAxisInfo = signalControl1.PlotModel.AddNewXAxis(sTitle, SamplePeriod_µs, SampleCount, PretriggerCount);
            oXAxisInfo.XAxis.Enabled = false;

            oXAxisInfo.XAxis.ScaleDisplay.GeneratorAuto.FixedMinMaxMajors = false;
            oXAxisInfo.XAxis.ScaleDisplay.GeneratorAuto.DesiredIncrement = 1.0;
            oXAxisInfo.XAxis.ScaleDisplay.TickMinor.Length = 0;


            oXAxisInfo.IsTimeSamples = false;
            oXAxisInfo.AxisScaleType = ScaleType.Linear;
            oXAxisInfo.Units = null;
            oXAxisInfo.UnitsSymbol = null;

            oXAxisInfo.CursorReadoutsLabel = sTitle;


            // MinX starts at the largest double and MaxX at the smallest, the same starting pair
            // that PackData uses before its range scan.
            oXAxisInfo.MinX = double.MaxValue;
            oXAxisInfo.MaxX = double.MinValue;
            return oXAxisInfo;
        }

        /// <summary>
        /// Picks the Y axis to configure in the named bar region. The primary axis is reused when
        /// it is unnamed, already has the requested name, or has a name containing "Y_". Otherwise
        /// the first additional axis that is unnamed or matches is used, and a new one is appended
        /// when none fits. For example, a primary axis named "Y_1" asked for "Count" is renamed
        /// "Count".
        /// </summary>
        public PlotYAxis ConfigureYAxis(string sRegion, string sYAxisName)
        {
            var oBarChartRegion = GetPlotRegionInstance(sRegion) as PlotRegionBar;
            PlotYAxis oYAxis = null;
            if (string.IsNullOrWhiteSpace(oBarChartRegion.YAxis.Name) || oBarChartRegion.YAxis.Name == sYAxisName ||
                oBarChartRegion.YAxis.Name.Contains("Y_"))
            {
                oYAxis = oBarChartRegion.YAxis;
            }
            else
            {
                foreach (var oAdditionalAxis in oBarChartRegion.AdditionalYAxis)
                {
                    if (string.IsNullOrWhiteSpace(oAdditionalAxis.Name) || oAdditionalAxis.Name == sYAxisName)
                    {
                        oYAxis = oAdditionalAxis;
                        break;
                    }
                }

                if (oYAxis == null)
                {
                    oYAxis = new PlotYAxis();
                    oBarChartRegion.AdditionalYAxis.Add(oYAxis);
                }
            }

            // Each chosen axis is renamed, starts at 0 and uses linear, auto-scaled values with
            // whole-number labels, one minor tick and major grid lines.
            oBarChartRegion.AxisScaleType = ScaleType.Linear;
            oBarChartRegion.ForceAutoYScale = oBarChartRegion.AutoScaleVisibleSignals = true;
            oYAxis.Name = sYAxisName;
            oYAxis.Min = 0;
            oYAxis.ScaleDisplay.TextFormatting.Style = TextFormatDoubleStyle.Number;
            oYAxis.ScaleDisplay.TextFormatting.PrecisionStyle = PrecisionStyle.Significant;
            oYAxis.ScaleDisplay.TextFormatting.Precision = 0;
            oYAxis.ScaleDisplay.GeneratorAuto.MinorCount = 1;
            oYAxis.ScaleDisplay.TickMinor.Length = 3;
            oYAxis.GridLines.Major.Visible = true;
            oYAxis.Title.Visible = true;
            oYAxis.Title.MarginSpacing = 0;
            oYAxis.Enabled = false;
            return oYAxis;
        }

        /// <summary>
        /// Looks up the named bar region in the current plot model with a scale hint of 1.0.
        /// </summary>
        private PlotRegionBase GetPlotRegionInstance(string sRegion)
        {
            double scaleHint = 1.0;
            return signalControl1.PlotModel.GetPlotRegion(ERegion.Bars, sRegion, scaleHint);
        }

        /// <summary>
        /// Adds the traces one by one in list order, so the first one decides the shared X axis
        /// length.
        /// </summary>
        public void AddTraces(List<TraceInfo> cTraces)
        {
            foreach(var oTrace in cTraces)
                AddTrace(oTrace);
        }

        /// <summary>
        /// Adds one trace as a bar signal in its region. When the model has no X axis yet, this
        /// builds it from the trace's length minus PretriggerCount. It also creates an overlay
        /// named after the region and records the trace length as the model's maximum sample count.
        /// Every trace then uses X axis 0. It is joined to the overlay whose ID equals its region
        /// name, and a closable-disabled overlay is created when the region has none.
        /// </summary>
        public void AddTrace(TraceInfo oTrace, PlotChannelBase oPlotChannel = null)
        {
            var oPlotRegion = (PlotRegionBar)signalControl1.PlotModel.GetPlotRegion(ERegion.Bars, oTrace.RegionName, 1.0);
            // The region's unit symbol is overwritten by each trace added to it, so the last
            // trace's units win.
            oPlotRegion.UnitsSymbol = oTrace.YAxisUnits;

            var plotInfo = signalControl1.PlotModel;
            var sRegionName = oTrace.RegionName;

            XAxisInfo xAxis = null;

            if (signalControl1.PlotModel.XAxesInfos.Count == 0)
            {
                // Example: 12 Y values with PretriggerCount 0 give an axis of 12 samples and a
                // MaxSampleCount of 12.
                xAxis = plotInfo.AddNewXAxis(String.Empty, SamplePeriod_µs, oTrace.YValues.Length - PretriggerCount,
                    PretriggerCount);

                m_oOverlayInfo = new OverlayInfo(null)
                                 {
                                     ID = sRegionName,
                                     TerseID = sRegionName,
                                     XAxisInfo = xAxis,
                                 };
                plotInfo.AddOverlay(m_oOverlayInfo);
                plotInfo.MaxSampleCount = oTrace.YValues.Length;
            }

            OverlayInfo oOverlayInfo = null;
            var OverlaysList = plotInfo.Overlays;

            if (OverlaysList != null)
            {
                foreach (var oInfo in OverlaysList)
                {
                    // Matches on exact, case-sensitive ID, so region names differing only in case
                    // get separate overlays.
                    if (oInfo.ID.Equals(sRegionName))
                    {
                        oOverlayInfo = oInfo;
                        break;
                    }
                }
            }

            xAxis = plotInfo.XAxesInfos[0];

            if (oOverlayInfo == null)
            {
                oOverlayInfo = new OverlayInfo(null)
                               {
                                   ID = sRegionName,
                                   TerseID = sRegionName,
                                   XAxisInfo = xAxis,
                                   IsCloseEnabled = false
                               };
                plotInfo.AddOverlay(oOverlayInfo);
            }

            // The trace itself is the colour source, so the signal follows its colour settings.
            var signalInfo = new SignalInfoXY(oPlotRegion, oTrace.TraceName){
                OverlayInfo = oOverlayInfo,
                VisibleInNativeLegend = true,
                ColorizableSource = oTrace
            };
            // Raw data and range are packed before the signal is added to the region.
            PackData(signalInfo as SignalInfoXY, oTrace);
            signalInfo.PlotChannel = oPlotChannel;
            oPlotRegion.AddSignal(signalInfo);

            // Only bar channels get the fixed 0.2 width and a visible fill; other channel types
            // keep their own settings.
            if (signalInfo.PlotChannel is PlotChannelBar)
            {
               var oPlotChannel1 = signalInfo.PlotChannel as PlotChannelBar;
                oPlotChannel1.Width = .2;
                oPlotChannel1.Fill.Visible = true;
            }
            signalInfo.PlotChannel.Color = oTrace.CustomColor;
        }

        /// <summary>
        /// Rebuilds with the same hints as a Y range preference change, rescaling Y so newly added
        /// bars fit.
        /// </summary>
        public void RebuildPlot()
        {
            signalControl1.RebuildPlot(ERebuildHints.AxesRescaleY, 
                                       ERebuildHints.ErrorsComputePercentages,
                                       ERebuildHints.ErrorsSignalAnnotationOne, 
                                       ERebuildHints.GraphWithBackup);
        }

        /// <summary>
        /// Replaces the plot model, discarding every region, axis, overlay and trace added so far.
        /// The methods that add to the model need one, so this runs before them.
        /// </summary>
        public void Clear()
        {
            signalControl1.CreateNewPlotModel(this);
            // when these plots are added to leaves, some things are hidden and need to be made visible
            signalControl1.PlotControl.Legends[0].Visible = true;
        }

        /// <summary>
        /// Forwards the flag to SignalControl.
        /// </summary>
        public void ShowZoomBox(bool bShow)
        {
            signalControl1.ShowZoomBox = bShow;
        }

        /// <param name="oInfo"></param>
        /// <param name="oTrace"></param>
        private void PackData(SignalInfoXY oInfo, TraceInfo oTrace)
        {
            // Records the data range, then stores each value as an int scaled by RawScale.
            var length = oTrace.YValues.Length;
            oInfo.RawData = new int[length];

            // Compute the data range
            var dataMax = double.MinValue;
            var dataMin = double.MaxValue;

            foreach (var v in oTrace.YValues)
            {
                if (v > dataMax) dataMax = v;
                if (v < dataMin) dataMin = v;
            }

            oInfo.PlotDataMin = dataMin;
            oInfo.PlotDataMax = dataMax;

            // Maps the largest magnitude onto int.MaxValue. For values {-5, 10}, RawScale is 10 /
            // 2147483647, so 10 packs to about 2147483647 and -5 to about -1073741823; the cast
            // truncates toward zero.
            oInfo.RawScale = Math.Max(Math.Abs(dataMin), Math.Abs(dataMax))/int.MaxValue; 

            oInfo.XMin = 0;
            // X runs from 0 to the number of values, or to 60 for an empty trace.
            oInfo.XMax = ((oTrace.YValues.Length == 0) ? s_nXAxisDefaultCells : oTrace.YValues.Length);
            for (var i = 0; i < length; i++)
            {
                oInfo.RawData[i] = (int) (oTrace.YValues[i]/oInfo.RawScale);
            }
            // The trace's X values are passed on as given, without checking that their length
            // matches the Y values.
            oInfo.SampleXValues = oTrace.XValues;
        }

        #region IOverlayChangeListener Interface Implementation

        /// <summary>
        /// Overlay changes need no handling here; both members exist to satisfy
        /// IOverlayChangeListener.
        /// </summary>
        public void OverlayAdded(OverlayInfo oOverlayInfo)
        {
        }

        public void OverlayRemoved(OverlayInfo oOverlayInfo)
        {
        }
        #endregion

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the child control is set up and added, then resumed without
        /// forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            signalControl1 = new SignalControl();
            SuspendLayout();
            // 
            // signalControl1
            // 
            signalControl1.AllowCyclesTimebase = true;
            signalControl1.BackColor = Color.AliceBlue;
            signalControl1.Dock = DockStyle.Fill;
            signalControl1.Font = new Font("Tahoma", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            signalControl1.Location = new Point(0, 0);
            signalControl1.Name = "signalControl1";
            signalControl1.NativeLegendVisible = false;
            signalControl1.Size = new Size(1208, 391);
            signalControl1.TabIndex = 0;
            // 
            // BarChartPlot
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(signalControl1);
            Name = "SimpleSimulationResultsPlot";
            Size = new Size(1208, 391);
            ResumeLayout(false);
        }

        /// <summary>
        /// Input for AddTrace: bar heights, X positions, the region to plot into, the Y units and
        /// colours.
        /// </summary>
        public class TraceInfo: IColorizable
        {
            public string TraceName { get; set; }
            public double[] YValues { get; set; }
            public double[] XValues { get; set; }

            public string RegionName { get; set; }

            public string YAxisUnits { get; set; }

            public bool UseCustomColor { get; set; }
            public Color CustomColor { get; set; }
            public Color DefaultColor { get; set; }
            /// <summary>
            /// Returns CustomColor unless UseCustomColor is false; the constructor sets it true, so
            /// CustomColor applies by default.
            /// </summary>
            public Color DisplayColor
            {
                get
                {
                    if (!UseCustomColor)
                        return DefaultColor;
                    return CustomColor;
                }
            }

            public event ColorChangedEventHandler DisplayColorChanged;

            public TraceInfo(string sTraceName, double[] adfYValues, double[] adfXValues, string sRegionName, string sYUnits)
            {
                TraceName = sTraceName;
                YValues = adfYValues;
                XValues = adfXValues;
                RegionName = sRegionName;
                YAxisUnits = sYUnits;
                UseCustomColor = true;
            }

            /// <summary>
            /// Raises DisplayColorChanged with Color.Empty as the colour argument when any handler
            /// is attached.
            /// </summary>
            private void OnColorChanged()
            {
                if (DisplayColorChanged != null)
                    DisplayColorChanged(this, Color.Empty);
            }
        }
    }

    /// <summary>
    /// Separate namespace-level trace type holding a single value array and no X values; AddTrace
    /// takes the nested BarChartPlot.TraceInfo instead.
    /// </summary>
    public class TraceInfo: IColorizable
    {
        public string TraceName { get; set; }
        public double[] TraceValues { get; set; }

        public string RegionName { get; set; }

        public string YAxisUnits { get; set; }

        public bool UseCustomColor { get; set; }
        public Color CustomColor { get; set; }
        public Color DefaultColor { get; set; }
        public Color DisplayColor
        {
            get
            {
                if (!UseCustomColor)
                    return DefaultColor;
                return CustomColor;
            }
        }

        public event ColorChangedEventHandler DisplayColorChanged;

        /// <summary>
        /// Turns on UseCustomColor, so DisplayColor returns CustomColor until a caller clears the
        /// flag.
        /// </summary>
        public TraceInfo(string sTraceName, double[] adfValues, string sRegionName, string sYUnits)
        {
            TraceName = sTraceName;
            TraceValues = adfValues;
            RegionName = sRegionName;
            YAxisUnits = sYUnits;
            UseCustomColor = true;
        }

        /// <summary>
        /// Notifies listeners with Color.Empty, and does nothing when none are attached.
        /// </summary>
        private void OnColorChanged()
        {
            if (DisplayColorChanged != null)
                DisplayColorChanged(this, Color.Empty);
        }
    }
}
