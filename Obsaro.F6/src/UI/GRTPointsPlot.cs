using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Iocomp.Classes;
using Iocomp.Types;
using Iocomp.Instrumentation.Plotting;
using Obsaro.F6.Model;
using System.Diagnostics;
using System.Linq;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Preferences;
using Iocomp.Delegates;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.Plotting.Preferences;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;
using Syncfusion.Windows.Forms;
using Obsaro.UI.Shared;
using Obsaro.Plotting.UI;
using Iocomp.Dialogs;
using Iocomp.Instrumentation;
using Iocomp.Controls;

namespace Obsaro.F6.UI
{
   /// <summary>
   /// Nearly all state is rebuilt by UpdateAll from the fields below, so a property that changes
   /// the picture must be followed by UpdateAll (HighlightedSegment does this itself) or by
   /// BuildNewPlot.
   /// </summary>
   public class GRTPointsPlot : F6LeafControlBase
   {
      #region properties

      /// <summary>
      /// Holds either a zone (impedance) or a time characteristic element, and is null when a fault
      /// spec is shown instead; BuildNewPlot overwrites it on every call.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public CharacteristicElementBase Characteristic
      {
         get { return m_oCharacteristic; }
         set { m_oCharacteristic = value; }
      }

      /// <summary>
      /// Selects the under-function elements of a time fault and the under branch of
      /// CalculateXAxisRange, which makes the highest pickup the reference tap instead of the
      /// lowest.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool UseUnderXxFunction { get; set; }

      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public FaultSpecBase Fault
      {
         get { return m_oFault; }
         set { m_oFault = value; }
      }

      /// <summary>
      /// Index handed to each zone's Plot call in the impedance layout; -1 is the starting value,
      /// and every assignment redraws the whole plot through UpdateAll.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public int HighlightedSegment
      {
         get { return m_ixHighlightedSegment; }

         set
         {
            m_ixHighlightedSegment = value;
            UpdateAll();
         }
      }

      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public GRTPointsPlot.EPlotUsage PlotUsage
      {
         get {   return m_ePlotUsage; }
         set  {  m_ePlotUsage = value; }
      }

      public PlotXAxis XAxis
      {
         get { return m_oXAxis; }
      }

      public PlotYAxis YAxis
      {
         get { return m_oYAxis; }
      }

      /// <summary>
      /// Always the first label of the plot; GetPlotImage hides it while the report image is taken.
      /// </summary>
      public PlotLabelBase PlotLabel
      {
         get { return plot1.Labels[0]; }
      }

      /// <summary>
      /// Used to pick time units for the Y axis title and scale factor; BuildNewPlot replaces any
      /// value set here with the one from TimeUnitsConverter.
      /// </summary>
      public double ReferenceFrequency {get; set;}

      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public LocalPlotSettings LocalPlotSettings
      {
         get { return m_oLocalSettings;}
         set{ m_oLocalSettings = value; }
      }

      /// <summary>
      /// Write-only; BuildNewPlot also sets the backing field from the outer test, so a value set
      /// here lasts only until the next BuildNewPlot.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public EFunctionType FunctionType
      {
         set { m_eFunctionType = value; }
      }

      /// <summary>
      /// Optional; when null, double clicks in the data view are not reported.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public ITestPointsPlotListener Listener
      {
         set { m_oListener = value; }
      }

      /// <summary>
      /// Impedance drawn as the protected line; when null MakeProtectedLineMarker draws nothing
      /// even if the menu option is on.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public VectorFormulaImpedance LineImpedance
      {
         set { m_dLineImpedance = value; }
      }

      #endregion

      #region private members
      /// <summary>
      /// Receives double clicks converted to X and Y data values.
      /// </summary>
      private ITestPointsPlotListener m_oListener;
      private LocalPlotSettings m_oLocalSettings;
      /// <summary>
      /// Session-wide plot styles; every Update method reads it, so it must be non-null before
      /// UpdateAll runs.
      /// </summary>
      private PlotProperties m_oSettings;
      /// <summary>
      /// Test taken from the run's test conditions; read in place of the outer test when history
      /// data is shown.
      /// </summary>
      private GenericResponseTest m_oInnerGRT;
      private GenericResponseTest m_oOuterGRT;
      /// <summary>
      /// Stored results of the run, null when no run was given; NumPoints falls back to its count.
      /// </summary>
      private List<TestPointResult> m_cResults;
      /// <summary>
      /// Circles and radii currently on the plot, kept so they can be removed without touching
      /// other annotations.
      /// </summary>
      private List<PlotAnnotationOutlineBase> m_cPolarGrid = new List<PlotAnnotationOutlineBase>();
      /// <summary>
      /// Invisible text annotations placed at each drawn point, searched by ShowTooltip on mouse
      /// move; cleared with the plot data.
      /// </summary>
      private List<PlotAnnotationText> m_cTooltipAnnotations = new List<PlotAnnotationText>();
      private EFunctionType m_eFunctionType;
      private VectorFormulaImpedance m_dLineImpedance;
      /// <summary>
      /// True while this class itself changes an axis range, so axis_PropertyChanged does not
      /// switch the axis to manual mode.
      /// </summary>
      private bool m_bIgnoreScaleChange = false;
      /// <summary>
      /// Reference pickup found by CalculateXAxisRange and passed to the fault's Plot call.
      /// </summary>
      private double m_dTapValue;
      /// <summary>
      /// These four extents start at plus and minus infinity in each layout, widen through
      /// AdjustScale as points and curves are drawn, get padded by AdjustMinMax and are then
      /// applied by UpdateAxes.
      /// </summary>
      private double m_dAxisXMin;
      private double m_dAxisXMax;
      private double m_dAxisYMin;
      private double m_dAxisYMax;
      /// <summary>
      /// Multiplies every plotted Y value; 1 for impedance and differential, and the
      /// display-to-model time factor inverted for the time layout.
      /// </summary>
      private double m_dYScaleFactor;
      private Point m_oAxisMenuLocation;
      private PlotXAxis m_oXAxis;
      private PlotYAxis m_oYAxis;
      private PlotDataCursorXY m_oCrosshairCursor;
      private PlotChannelTraceXY m_oPassChan;
      private PlotChannelTraceXY m_oFailChan;
      private PlotChannelTraceXY m_oExpChan;
      private PlotChannelTraceXY m_oNoOpPassChan;
      private PlotChannelTraceXY m_oNoOpFailChan;
      private PlotChannelTraceXY m_oNoOpExpChan;
      private PlotChannelTraceXY m_oExpectedLineChan;
      private PlotChannelTraceXY m_oExtendedLineChan;
      private PlotChannelTraceXY m_oActualLineChan;
      private PlotLimitLineX m_oXOrigin;
      private PlotLimitLineY m_oYOrigin;
      private CharacteristicElementBase m_oCharacteristic;
      private FaultSpecBase m_oFault;
      /// <summary>
      /// Annotation for the selected point; removed and recreated on each UpdateMarker.
      /// </summary>
      private PlotAnnotationBase m_oCurrentPointMarker;
      private PlotAnnotationBaseCollection m_cProtectedLine;
      private PopupMenu m_oAxisPopupMenu;
      private PopupMenu m_oDataViewPopupMenu;
      /// <summary>
      /// -1 means no highlighted segment.
      /// </summary>
      private int m_ixHighlightedSegment = -1;
      /// <summary>
      /// Target number of major ticks used by SetLogAxisTicks.
      /// </summary>
      private static int MIN_TICKS = 10;
      /// <summary>
      /// Allowed counts of major ticks per decade, tried from sparse to dense; SetLogAxisTicks
      /// takes the first that reaches the target density.
      /// </summary>
      private static int[] TICKS_PER_DECADE = {1, 2, 4, 6, 8, 9};
      /// <summary>
      /// Order in which mantissas get major ticks within a decade: a density of 4 uses 1, 5, 2 and
      /// 7, and the rest become minor ticks.
      /// </summary>
      private static int[] TICK_PRIORITY = {1, 5, 2, 7, 3, 6, 4, 8, 9};
      private EPlotUsage m_ePlotUsage = EPlotUsage.TestPoints;
      /// <summary>
      /// Unsorted point index of the selected point; -1 or anything out of range hides the marker.
      /// </summary>
      private int m_ixCurrentPoint = -1;
      private bool m_bCanPlotShow;
      /// <summary>
      /// Number of points requested from each characteristic curve's Plot call.
      /// </summary>
      private const int NUM_CHAR_POINTS = 50;
      private bool m_bProtectedLine;
      /// <summary>
      /// Maps a display position to the raw point index, ordered by test value; GetTestPoint and
      /// GetPrimaryResult go through it, the Basic versions do not.
      /// </summary>
      private int[] m_aiSortedPointIndices;

      #endregion

      #region public properties

      public bool CanPlotShow
      {
         get { return m_bCanPlotShow; }
      }

      #endregion

      #region construction

      /// <summary>
      /// Decides the X axis title of the time layout, whether the properties dialog shows tap
      /// information, and whether the protected-line menu item exists.
      /// </summary>
      public enum EPlotUsage 
      { 
         Undefined, 
         TestPoints, 
         DeviceFunctions,
         CharacteristicLibrary
      }

      /// <summary>
      /// Chains to the default constructor first, so the usage is set only after all plot elements
      /// and handlers exist.
      /// </summary>
      public GRTPointsPlot(EPlotUsage ePlotUsage)
         : this()
      {
         m_ePlotUsage = ePlotUsage;
      }

      /// <summary>
      /// Session preferences may be null here; m_oSettings then stays null, InitializePlotElements
      /// skips UpdateOrigins, and BuildNewPlot reads the settings again.
      /// </summary>
      public GRTPointsPlot()
      {
         InitializeComponent();

         if (TabPanelBase.SessionPreferences != null)
         {
            m_oSettings = ((SessionF6Preferences)TabPanelBase.SessionPreferences).TestPointPlotSettings;
         }

         InitializePlotElements();

         plot1.BackColor = Color.Transparent;
         plot1.MouseMove += new MouseEventHandler(plot1_MouseMove);

         PlotDataView oDataView = plot1.DataViews[0];
         oDataView.MouseMove += new MouseEventHandler(dataview_MouseMove);
         oDataView.MouseRight += new MouseEventHandler(dataview_MouseRight);
         oDataView.MouseLeft += new MouseEventHandler(dataview_MouseLeft);
         oDataView.BeforeZoomBox += new PlotDataViewZoomBoxEventHandler(dataView_BeforeZoomBox);
         oDataView.CursorSelectMode = Cursors.Hand;

         m_oXAxis.MouseRight += new MouseEventHandler(xAxis_MouseRight);
         m_oYAxis.MouseRight += new MouseEventHandler(yAxis_MouseRight);

         m_oXAxis.ScaleRange.PropertyChanged += new PropertyChangeEventHandler(axis_PropertyChanged);
         m_oYAxis.ScaleRange.PropertyChanged += new PropertyChangeEventHandler(axis_PropertyChanged);
      }

      /// <summary>
      /// Unhooks exactly the handlers attached in the constructor.
      /// </summary>
      private void Close()
      {
         plot1.MouseMove -= new MouseEventHandler(plot1_MouseMove);

         PlotDataView oDataView = plot1.DataViews[0];
         oDataView.MouseMove -= new MouseEventHandler(dataview_MouseMove);
         oDataView.MouseRight -= new MouseEventHandler(dataview_MouseRight);
         oDataView.MouseLeft -= new MouseEventHandler(dataview_MouseLeft);
         oDataView.BeforeZoomBox -= new PlotDataViewZoomBoxEventHandler(dataView_BeforeZoomBox);

         m_oXAxis.MouseRight -= new MouseEventHandler(xAxis_MouseRight);
         m_oYAxis.MouseRight -= new MouseEventHandler(yAxis_MouseRight);

         m_oXAxis.ScaleRange.PropertyChanged -= new PropertyChangeEventHandler(axis_PropertyChanged);
         m_oYAxis.ScaleRange.PropertyChanged -= new PropertyChangeEventHandler(axis_PropertyChanged);
      }

      /// <summary>
      /// components is always created in InitializeComponent, so Close runs on every disposing
      /// call.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
            Close();
         }
         base.Dispose(disposing);
      }
      #endregion

      #region public methods
      
      /// <summary>
      /// Resets all per-run references before reading the run, so data from an earlier call cannot
      /// leak into this one. A null run leaves the results and inner test null, which makes
      /// NumPoints use the outer test or zero depending on m_bIsHistoryUsage.
      /// </summary>
      public void BuildNewPlot(TestRun oRun, GenericResponseTest oOuterTest, object oCurrentCharacteristic, bool bIsUnder)
      {
         m_oOuterGRT = oOuterTest;
         m_oInnerGRT = null;
         m_cResults = null;
         UseUnderXxFunction = bIsUnder;
         ReferenceFrequency = TimeUnitsConverter.Instance.ReferenceFrequency;

         if (oRun != null)
         {
            m_cResults = oRun.TestPointResults;

            if (oRun.TestConditions != null)
            {
               m_oInnerGRT = (GenericResponseTest) oRun.TestConditions.Test;
            }
         }

         // The settings are read again on each build so that changes made through the properties
         // dialog and saved in the session preferences are picked up.
         m_oSettings = ((SessionF6Preferences)TabPanelBase.SessionPreferences).TestPointPlotSettings;
         m_oLocalSettings = m_oOuterGRT.LocalPlotSettings;

         m_eFunctionType = m_oOuterGRT.ResponseTest.CharacteristicType;

         // The function type picks how the current characteristic object is cast: a zone for
         // impedance, a time fault spec, or else a single time element. An object of another type
         // makes the cast throw.
         if (m_oOuterGRT.ResponseTest.CharacteristicType == EFunctionType.Impedance)
         {
            m_oFault = null;
            m_oCharacteristic = (ZoneElementBase)oCurrentCharacteristic;
         }
         else if(oCurrentCharacteristic is TimeFaultSpec)
         {
            m_oCharacteristic = null;
            m_oFault = (TimeFaultSpec)oCurrentCharacteristic;
         }
         else
         {
            m_oCharacteristic = (TimeCharacteristicElement)oCurrentCharacteristic;
            m_oFault = null;
         }

         // The control hides itself when the test has no multiple test points; UpdateAll then
         // returns at once.
         m_bCanPlotShow = Visible = (m_oOuterGRT != null) && (m_oOuterGRT.ResponseTest.MultipleTestPoints != null);

         if (m_bCanPlotShow)
         {
            int iMax = NumPoints;
            m_aiSortedPointIndices = new int[iMax];

            for (int i = 0; i < iMax; i++)
               m_aiSortedPointIndices[i] = i;

            // Sorts indices by test value so traces and tolerance lines run left to right; for
            // values 5, 1 and 3 at indices 0, 1 and 2 the array becomes 1, 2, 0. In history mode
            // points with no result sort first because their value is double.MinValue; Array.Sort
            // does not keep the order of equal values.
            Array.Sort(m_aiSortedPointIndices, (i1, i2) =>
               {
                  TestPoint oPoint1 = BasicGetTestPoint(i1);
                  TestPoint oPoint2 = BasicGetTestPoint(i2);
                  ResultInfoTestPointValue oResult1 = BasicGetPrimaryResult(i1);
                  ResultInfoTestPointValue oResult2 = BasicGetPrimaryResult(i2);
                  double dValue1 = GetValue(oPoint1, oResult1);
                  double dValue2 = GetValue(oPoint2, oResult2);
                  return dValue1.CompareTo(dValue2);
               }
            );
         }

         UpdateAll();
      }

      /// <summary>
      /// The order matters: UpdatePlot fills the extent fields that UpdateAxes applies, and the
      /// grid, marker and tolerance tails read the axis range and pixel scale, so they must run
      /// after UpdateAxes.
      /// </summary>
      public void UpdateAll()
      {
         if (Visible == false)
         {
            return;
         }

         UpdatePlotStyles();
         UpdatePlot();
         UpdateOrigins();
         UpdateCursor();
         UpdateAxes();
         UpdatePolarGrid();
         UpdateMarker();
         UpdateToleranceTails();
         UpdateProtectedLine();
      }

      /// <summary>
      /// The index is a raw point index, not a sorted position; the marker is redrawn only while
      /// the control is visible.
      /// </summary>
      public void MarkerChanged(int ixPoint)
      {
         m_ixCurrentPoint = ixPoint;

         if (Visible)
         {
            UpdateMarker();
         }
      }

      /// <summary>
      /// Switches both axes to Arial 12 titles and Arial 10 tick labels and reapplies the axes
      /// before taking the image; only the label visibility is restored afterwards, so the fonts
      /// stay changed until the next UpdateAll reapplies the tick font from the settings.
      /// </summary>
      public Image GetPlotImage()
      {
         bool bVisible = PlotLabel.Visible;
         PlotLabel.Visible = false;

         Font oTitleFont = new Font("Arial", 12);
         Font oLabelFont = new Font("Arial", 10);

         plot1.XAxes[0].Title.Font = oTitleFont;
         plot1.YAxes[0].Title.Font = oTitleFont;

         plot1.XAxes[0].ScaleDisplay.TickMajor.Font = oLabelFont;
         plot1.YAxes[0].ScaleDisplay.TickMajor.Font = oLabelFont;

         UpdateAxes();       

         Image oImage = ImageHelper.GetPlotImageForReport(plot1, 3);
         PlotLabel.Visible = bVisible;
         return oImage;
      }

      #endregion

      #region Event Handlers

      /// <summary>
      /// Mouse moves over the whole plot only look for a tooltip hit; the crosshair is moved by the
      /// data view handlers.
      /// </summary>
      private void plot1_MouseMove(object sender, MouseEventArgs e)
      {
         ShowTooltip(e);
      }

      /// <summary>
      /// Dragging with the left button drags the crosshair along with the mouse.
      /// </summary>
      private void dataview_MouseMove(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left)
         {
            MoveCrosshairCursor(e);
         }
      }

      /// <summary>
      /// A single left click moves the crosshair; a double click also passes the clicked point to
      /// the listener in data units.
      /// </summary>
      private void dataview_MouseLeft(object sender, MouseEventArgs e)
      {
         MoveCrosshairCursor(e);

         if (m_oListener != null)
         {
            if (e.Clicks == 2)
            {
               m_oListener.HandlePlotDoubleClick(m_oXAxis.GetMouseValue(e), m_oYAxis.GetMouseValue(e));
            }
         }
      }

      /// <summary>
      /// Stored in each item's Tag and read back in dataviewContextMenu_ItemClick.
      /// </summary>
      private enum EContextMenu { Clipboard, Properties, Export, ProtectedLine };
      /// <summary>
      /// The menu is rebuilt on each right-button press so the protected-line item shows its
      /// current check state.
      /// </summary>
      private void dataview_MouseRight(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Right)
         {
            BuildPlotPopupMenu();
         }

         m_oDataViewPopupMenu.Show(plot1, e.Location);
      }

      private void dataviewContextMenu_ItemClick(Object oSender, EventArgs e)
      {
         BarItem barItem = (BarItem)oSender;
         EContextMenu eMenu = (EContextMenu)barItem.Tag;
         switch (eMenu)
         {
            case EContextMenu.Clipboard:
               plot1.ToolBarAdapter.DoButtonClickCopyPicture();
               break;
            case EContextMenu.Properties:
               // Tap information is offered for test points, and for device functions unless the
               // function is impedance.
               bool bShowTapInfo = m_ePlotUsage==EPlotUsage.TestPoints ||
                            (m_ePlotUsage==EPlotUsage.DeviceFunctions && m_eFunctionType != EFunctionType.Impedance);

               using (PlotPropertiesDlg dlg = new PlotPropertiesDlg(bShowTapInfo))
               {
                  dlg.Settings = m_oSettings;

                  // Settings are replaced only when the dialog returns OK and reports a change,
                  // and only then is the session notified.
                  if (dlg.ShowDialog(TopLevelControl) == DialogResult.OK)
                  {
                     if (dlg.SettingsChanged)
                     {
                        m_oSettings = dlg.Settings;
                        NotifyPreferencesChanged(Obsaro.Preferences.EPreferenceHint.Session, Preferences.EPreferenceItemF6.TestPointPlotPrefs, null);
                     }
                  }
               }
               break;
            case EContextMenu.Export:
               ExportPlot(plot1);
               break;
            case EContextMenu.ProtectedLine:
               m_bProtectedLine = !m_bProtectedLine;
               // The plot is rebuilt, so the marker is drawn only if the flag is now set.
               UpdateAll();
               break;
         }
      }

      /// <summary>
      /// Empty handler; zoom boxes proceed normally and their range change arrives through
      /// axis_PropertyChanged.
      /// </summary>
      private void dataView_BeforeZoomBox(object sender, PlotDataViewZoomBoxEventArgs e)
      {
      }

      /// <summary>
      /// The axis menu is built once on first use and shared by both axes; ShowPopupAxisMenu
      /// retitles it for the axis clicked.
      /// </summary>
      private void xAxis_MouseRight(object oSender, MouseEventArgs e)
      {
         if (m_oAxisPopupMenu == null)
         {
            BuildAxisPopupMenu();
         }

         ShowPopupAxisMenu(true, e);
      }

      private void yAxis_MouseRight(object oSender, MouseEventArgs e)
      {
         if (m_oAxisPopupMenu == null)
         {
            BuildAxisPopupMenu();
         }

         ShowPopupAxisMenu(false, e);
      }

      /// <summary>
      /// The axis comes from the Tag set when the menu was shown, and the new state is the inverse
      /// of the item's current check: clicking a checked Auto item gives bChecked false and moves
      /// the axis to manual at its current range.
      /// </summary>
      private void axisMenuItem_click(object oSender, EventArgs e)
      {
         BarItem oBarItem = (BarItem)oSender;
         bool bXAxis = (bool)m_oAxisPopupMenu.ParentBarItem.Tag;
         bool bChecked = ! oBarItem.Checked;

         LocalPlotAxisInfo oAxisInfo = bXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;
         // Set before any range change, because UpdateAll and the manual dialog both change axis
         // ranges and those changes must not be taken as user zooms; cleared only after the
         // redraw.
         m_bIgnoreScaleChange = true;
         PlotAxis oAxis = bXAxis ? (PlotAxis)m_oXAxis : m_oYAxis;

         if(oBarItem.Tag is EAxisMenu)
         {
            EAxisMenu eMenu = (EAxisMenu)oBarItem.Tag;
         
            switch (eMenu)
            {
               case EAxisMenu.Log:
                  oAxisInfo.IsLogScale = bChecked;
                  break;

               case EAxisMenu.LogLog:
                  m_oLocalSettings.XAxisInfo.IsLogScale = bChecked;
                  m_oLocalSettings.YAxisInfo.IsLogScale = bChecked;
                  break;

               case EAxisMenu.Auto:
                  if (bChecked)
                  {
                     oAxisInfo.IsAutoRange = true;
                  }
                  else
                  {
                     oAxisInfo.GoManual(oAxis);
                  }
                  break;

               case EAxisMenu.AutoAll:
                  if (bChecked)
                  {
                     m_oLocalSettings.XAxisInfo.IsAutoRange = true;
                     m_oLocalSettings.YAxisInfo.IsAutoRange = true;
                  }
                  else
                  {
                     m_oLocalSettings.XAxisInfo.GoManual(m_oXAxis);
                     m_oLocalSettings.YAxisInfo.GoManual(m_oYAxis);
                  }
                  break;

               case EAxisMenu.Aspect11:
                  m_oLocalSettings.FixAspectRatio = bChecked;
                  break;

               case EAxisMenu.Manual:
                  ManualAxisScaleDialog dlg = new ManualAxisScaleDialog(bXAxis);

                  // Axis limits of 1E10 or more are replaced by 1 and 10 as the dialog's starting
                  // values.
                  dlg.AxisMin = (oAxis.Min < 1E10) ? oAxis.Min : 1;
                  dlg.AxisMax = (oAxis.Max < 1E10) ? oAxis.Max : 10;
                  dlg.Location = m_oAxisMenuLocation;
                  if (DialogResult.OK == dlg.ShowDialog(plot1))
                  {
                     // The new range is set on the plot axis first, then copied into the local
                     // settings by GoManual, so the following UpdateAll keeps it.
                     oAxis.ScaleRange.SetMinMax(dlg.AxisMin, dlg.AxisMax);
                     oAxisInfo.GoManual(oAxis);
                     SetLogAxisTicks(oAxis);
                  }

                  dlg.Dispose();
                  break;
            }
         }

         UpdateAll();
         NotifyModelChanged(false);
         m_bIgnoreScaleChange = false;
      }

      /// <summary>
      /// Only changes to Min or Span coming from outside this class count; they come from user
      /// zooming or panning and switch that axis to a manual range that matches what is on screen.
      /// </summary>
      private void axis_PropertyChanged(object oSender, Iocomp.Classes.PropertyChangedEventArgs e)
      {
         if (m_bIgnoreScaleChange || (e.Name != "Min" && e.Name != "Span"))
            return;
      
         // The sender is a ScaleRange, so it is compared with the X axis ScaleRange rather than
         // with the axis.
         bool bXAxis = (oSender == m_oXAxis.ScaleRange);
         PlotAxis oAxis = bXAxis ? (PlotAxis)m_oXAxis : m_oYAxis;
  
         LocalPlotAxisInfo localInfo = bXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;
         localInfo.IsAutoRange = false;
         localInfo.Min = oAxis.Min;
         localInfo.Max = oAxis.Max;
         SetLogAxisTicks(oAxis);

         NotifyModelChanged(false);

         // With a fixed aspect ratio in the impedance layout, a change on one axis rescales the
         // other axis to keep equal units per pixel.
         if(m_eFunctionType== EFunctionType.Impedance && m_oLocalSettings.FixAspectRatio)
         {
            FixAspectRatio(bXAxis ? m_oYAxis : (PlotAxis)m_oXAxis);
         }

         // Grid circles and radii depend on the visible range, so they are rebuilt after every
         // user range change.
         UpdatePolarGrid();
      }

      #endregion


      #region Private GUI updates

      /// <summary>
      /// Copies the session styles onto every channel, the grid lines, both axes and the data view
      /// background; channel visibility comes from each style's Visible flag.
      /// </summary>
      private void UpdatePlotStyles()
      {
         ApplyMarkerStyle(m_oPassChan, m_oSettings.PassValueMarker);
         ApplyMarkerStyle(m_oFailChan, m_oSettings.FailValueMarker);
         ApplyMarkerStyle(m_oExpChan, m_oSettings.ExpectedValueMarker);
         ApplyMarkerStyle(m_oNoOpPassChan, m_oSettings.NoOpPassMarker);
         ApplyMarkerStyle(m_oNoOpFailChan, m_oSettings.NoOpFailMarker);
         ApplyMarkerStyle(m_oNoOpExpChan, m_oSettings.NoOpExpectedMarker);

         ApplyLineStyle(m_oExpectedLineChan, m_oSettings.ExpectedValueLine);
         ApplyLineStyle(m_oExtendedLineChan, m_oSettings.ExtendedValueLine);
         ApplyLineStyle(m_oActualLineChan, m_oSettings.ActualValueLine);

         ApplyCartesianStyle(m_oXAxis);
         ApplyCartesianStyle(m_oYAxis);

         InitAxis(m_oXAxis, m_oSettings.XAxisInfo);
         InitAxis(m_oYAxis, m_oSettings.YAxisInfo);

         plot1.DataViews[0].FillInside.Brush.SolidColor = m_oSettings.PlotBackcolor;
      }

      private void ApplyMarkerStyle(PlotChannelTraceXY oTrace, PlotMarkerInfo oStyle)
      {
         oTrace.Visible = oStyle.Visible;
         oStyle.ApplyToMarker(oTrace.Markers);
      }

      private void ApplyLineStyle(PlotChannelTraceXY oTrace, PlotLineInfo oStyle)
      {
         oTrace.Visible = oStyle.Visible;
         oStyle.ApplyToPen(oTrace.Trace);
      }

      private void ApplyCartesianStyle(PlotAxis oAxis)
      {
         m_oSettings.CartesianGrid.ApplyToPen(oAxis.GridLines.Major);
      }

      /// <summary>
      /// Removes every annotation, including tolerance lines, polar grid, protected line and
      /// marker; the lists that track them are emptied so later removals do not target annotations
      /// that are gone.
      /// </summary>
      private void Clear()
      {
         plot1.ClearAllData();
         plot1.Annotations.Clear();
          m_oCurrentPointMarker = null;
         m_cPolarGrid.Clear();
          m_cTooltipAnnotations.Clear();
      }

      /// <summary>
      /// Reset to 1 first so only the time layout uses a different Y scale factor.
      /// </summary>
      private void UpdatePlot()
      {
         Clear();

         m_dYScaleFactor = 1.0;

         switch (m_eFunctionType)
         {
            case EFunctionType.Impedance:
               UpdateImpedancePlot();
               break;

            case EFunctionType.Differential:
               UpdateDifferentialPlot();
               break;

            default:
               // Time values are divided by the display-to-model factor of the primary time units,
               // so Y is drawn in display units.
               m_dYScaleFactor = 1.0 / TimeUnitsConverter.GetDisplayToModelScaleFactor(TabPanelBase.SessionPreferences, ETimeBindingUnits.Primary, ReferenceFrequency);
               // The time plot is drawn when there is no outer test or when the test has multiple
               // points.
               if (m_oOuterGRT == null || m_oOuterGRT.ResponseTest.MultipleTestPoints != null)
               {
                  UpdateTimePlot();
               }
               break;
         }
      }

      /// <summary>
      /// The old marker is removed before the checks, so a hidden marker style or an out-of-range
      /// index clears it.
      /// </summary>
      private void UpdateMarker()
      {
         if (m_oCurrentPointMarker != null)
         {
            plot1.Annotations.Remove(m_oCurrentPointMarker);
         }

         m_oCurrentPointMarker = null;

         if (! m_oSettings.CurrentPointMarker.Visible || m_ixCurrentPoint < 0 || m_ixCurrentPoint >= NumPoints)
         {
            return;
         }

         TestPoint oPoint = BasicGetTestPoint(m_ixCurrentPoint);
         ResultInfoTestPointValue oResult = BasicGetPrimaryResult(m_ixCurrentPoint);

         // Time functions and differential get a vertical line at the point's X, impedance gets a
         // radius at the point's angle, and any other function type leaves no marker.
         switch (m_eFunctionType)
         {
            case EFunctionType.Current:
            case EFunctionType.Voltage:
            case EFunctionType.Frequency:
            case EFunctionType.VperHz:
               m_oCurrentPointMarker = MakeTimeMarker(oPoint, oResult);
               break;
            case EFunctionType.Impedance:
               m_oCurrentPointMarker = MakeImpedanceMarker(oPoint, oResult);
               break;
            case EFunctionType.Differential:
               m_oCurrentPointMarker = MakeDifferentialMarker(oPoint, oResult);
               break;
         }
      }

      private void UpdatePolarGrid()
      {
         ClearPolarGrid();

         // The polar grid is drawn only for impedance and only when its style is visible;
         // otherwise the earlier grid is still removed.
         if (m_oSettings.PolarGrid.Visible && m_eFunctionType == EFunctionType.Impedance)
         {
            MakePolarGrid();
         }
      }

      private void UpdateProtectedLine()
      {
         ClearProtectedLine();

         // The protected line is removed first, so turning the flag off or leaving impedance drops
         // it on the next UpdateAll.
         if (m_bProtectedLine && m_eFunctionType == EFunctionType.Impedance)
         {
            MakeProtectedLineMarker(m_dLineImpedance);
         }
      }

      private void UpdateAxes()
      {
         // Applies the collected extents unless the local axis settings hold a manual range.
         SetAxis(m_oXAxis, m_oLocalSettings.XAxisInfo, m_dAxisXMin, m_dAxisXMax);
         SetAxis(m_oYAxis, m_oLocalSettings.YAxisInfo, m_dAxisYMin, m_dAxisYMax);

         // Passing null lets FixAspectRatio widen whichever axis is too short instead of scaling a
         // given one.
         if (m_eFunctionType == EFunctionType.Impedance && m_oLocalSettings.FixAspectRatio)
         {
            FixAspectRatio(null);
         }

         SetLogAxisTicks(m_oXAxis);
         SetLogAxisTicks(m_oYAxis);
      }

      /// <summary>
      /// Impedance never uses a log scale, even if the local settings ask for it.
      /// </summary>
      private void SetAxis(PlotAxis oAxis, LocalPlotAxisInfo oLocalInfo, double dMin, double dMax)
      {
         m_bIgnoreScaleChange = true;

         bool bIsLog = oLocalInfo.IsLogScale && m_eFunctionType != EFunctionType.Impedance;
         SetAxisScaleType(oAxis, bIsLog);

         if (! oLocalInfo.IsAutoRange)
         {
            dMin = oLocalInfo.Min;
            dMax = oLocalInfo.Max;
         }

         // A log axis needs positive limits: a range of -5 to 0 becomes 0.01 to 0.02, and -5 to
         // 100 becomes 0.01 to 100.
         if(bIsLog && dMin <= 0)
         {
            dMin = 0.01;
         }
         if(bIsLog && dMax <= 0.01)
         {
            dMax = 0.02;
         }

         oAxis.ScaleRange.SetMinMax(dMin, dMax);

         m_bIgnoreScaleChange = false;
      }

      /// <summary>
      /// fRatio compares data units per pixel on Y with those on X. With a 400 by 200 pixel view
      /// and both spans 10, fRatio is (10/200)/(10/400) = 2, so the X range grows by 5 on each side
      /// to span 20, giving 0.05 units per pixel on both axes.
      /// </summary>
      private void FixAspectRatio(PlotAxis oAxis )
      {
         double w = plot1.DataViews[0].BoundsClip.Width;
         double h = plot1.DataViews[0].BoundsClip.Height;
         double X = m_oXAxis.Span;
         double Y = m_oYAxis.Span;
         double fRatio = (Y/h)/(X/w);

         if (fRatio == 1.0)
         {
            return;
         }

         m_bIgnoreScaleChange =true;

         // With an axis given, only that axis is scaled about zero: the X axis is multiplied by
         // fRatio and the Y axis divided by it, keeping the axis the user just changed.
         if(oAxis != null)
         {
            double fFactor = oAxis == m_oXAxis ? fRatio : 1/fRatio;
            oAxis.ScaleRange.SetMinMax(oAxis.Min*fFactor, oAxis.Max*fFactor);
         }
         else
         {
            // Without an axis, the axis with fewer units per pixel is widened symmetrically about
            // its centre, so no data leaves the view.
            if(fRatio > 1.0)
            {
               double dDelta = (Y*w/h) - X;
               dDelta /= 2.0;
               m_oXAxis.ScaleRange.SetMinMax(m_oXAxis.Min - dDelta, m_oXAxis.Max + dDelta);
            }
            else
            {
               double dDelta = X*h/w -Y;
               dDelta /= 2.0;
               m_oYAxis.ScaleRange.SetMinMax(m_oYAxis.Min - dDelta, m_oYAxis.Max + dDelta);
            }
         }

         m_bIgnoreScaleChange = false;
      }

      private void UpdateToleranceTails()
      {
         // The tails are drawn only when tolerance bars are visible and an outer test exists.
         if (!m_oSettings.ToleranceBars.Visible || m_oOuterGRT == null)
         {
            return;
         }

         for(int ixPoint=0; ixPoint<NumPoints; ixPoint++)
         {
            TestPoint oPoint = GetTestPoint(ixPoint);
            ResultInfoTestPointValue oResult = GetPrimaryResult(ixPoint);

            if (! IgnorePoint(oPoint, oResult))
            {
               double dValue = GetValue(oPoint, oResult);

               // For time functions the expected value is drawn straight up at the point's X (an
               // angle of 90 degrees); for impedance the test value is the angle in degrees from
               // the origin.
               switch (m_eFunctionType)
               {
                  case EFunctionType.Current:
                  case EFunctionType.Voltage:
                  case EFunctionType.Frequency:
                  case EFunctionType.VperHz:
                     DrawToleranceTails(dValue, 90, oPoint, oResult);
                     break;

                  case EFunctionType.Impedance:
                     DrawToleranceTails(0, dValue, oPoint, oResult);
                     break;

                  case EFunctionType.Differential:
                     DrawDifferentialToleranceTails(oPoint, oResult);
                     break;
               }
            }
         }
      }

      private void UpdateCursor()
      {
         m_oSettings.CrosshairCursor.ApplyToPen(m_oCrosshairCursor.Line);
      }

      #endregion


      #region Private data gathering

      /// <summary>
      /// When m_bIsHistoryUsage is false the count comes from the outer test; otherwise it comes
      /// from the inner test, then the stored results, and is zero when neither exists.
      /// </summary>
      private int NumPoints
      {
         get {

            if (! m_bIsHistoryUsage) 
            {
               return m_oOuterGRT.ResponseTest.NumResultPoints;
            }

            if (m_oInnerGRT != null)
            {
               return m_oInnerGRT.ResponseTest.NumResultPoints;
            }

            if (m_cResults == null)
            {
               return 0;
            }

            return m_cResults.Count;
         }
      }

      private ResultInfoTestPointValue BasicGetPrimaryResult(int ixPoint)
      {
         ResponseTestBase oTest = m_oOuterGRT.ResponseTest;
         bool bMultiple = oTest.MultipleTestPoints != null;
         // The live test value is looked up only outside history mode with multiple points;
         // otherwise 0 is passed.
         double dSourceValue = bMultiple && ! m_bIsHistoryUsage ? oTest.GetTestPointValue(oTest.MultipleTestPoints[ixPoint]): 0;

         return (ResultInfoTestPointValue)GetResult(m_oOuterGRT, m_cResults, ixPoint, bMultiple, dSourceValue);
      }

      /// <summary>
      /// Takes a sorted position; converts it to the raw index before looking up the result.
      /// </summary>
      private ResultInfoTestPointValue GetPrimaryResult(int ixPoint)
      {
         return BasicGetPrimaryResult(m_aiSortedPointIndices[ixPoint]);
      }

      private TestPoint BasicGetTestPoint(int ixPoint)
      {
         // IsHistory picks the inner test; a null test yields a null point that the value helpers
         // must cope with.
         GenericResponseTest oGRT = IsHistory ? m_oInnerGRT : m_oOuterGRT;
         if (oGRT == null)
         {
            return null;
         }

         return oGRT.ResponseTest.MultipleTestPoints[ixPoint];
      }

      private TestPoint GetTestPoint(int ixPoint)
      {
         return BasicGetTestPoint(m_aiSortedPointIndices[ixPoint]);
      }

      /// <summary>
      /// double.MinValue is the marker for "no value": IgnorePoint skips such points and the Draw
      /// methods skip expected or actual parts that carry it.
      /// </summary>
      private double GetValue(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         if (! m_bIsHistoryUsage)
         {
            return m_oOuterGRT.ResponseTest.GetTestPointValue(oPoint);
         }

         if (oResult != null)
         {
            return oResult.Value;
         }

         return double.MinValue;
      }

      private double GetExpected(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         if (! m_bIsHistoryUsage)
         {
            return oPoint.Expected.Value.CurrentValue;
         }

         if (oResult != null)
         {
            return oResult.Expected;
         }

         return double.MinValue;
      }

      /// <summary>
      /// Outside history mode the verdict is recomputed from the point's current expected value and
      /// tolerance, so edits to the test show without a new run; in history mode the stored verdict
      /// is used. A null result is always Undefined.
      /// </summary>
      private EPassFail GetPassFail(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         if (oResult == null)
         {
            return EPassFail.Undefined;
         }

         if (! m_bIsHistoryUsage)
         {
            ExpectedValue oExpValue = oPoint.Expected;
            double dExp = oExpValue.Value.CurrentValue;
            double dMin = oExpValue.Tolerance.Min(dExp);
            double dMax = oExpValue.Tolerance.Max(dExp);
            double dMinDelta;
            double dMaxDelta;
            return oResult.EvaluatePassFail(oExpValue.Operation, dExp, oExpValue.Severity, dMin, dMax, out dMinDelta, out dMaxDelta);
         }

         return oResult.PassFail;
      }

      /// <summary>
      /// The tolerance limits are absolute values; callers subtract the expected value to get
      /// signed deltas.
      /// </summary>
      private double GetMin(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         if (! m_bIsHistoryUsage)
         {
            return oPoint.Expected.Tolerance.Min(oPoint.Expected.Value.CurrentValue);
         }

         if (oResult != null)
         {
            return oResult.Min;
         }

         return double.MinValue;
      }

      private double GetMax(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         if (! m_bIsHistoryUsage)
         {
            return oPoint.Expected.Tolerance.Max(oPoint.Expected.Value.CurrentValue);
         }

         if (oResult != null)
         {
            return oResult.Max;
         }

         return double.MinValue;
      }

      private EResultExpected GetExpectedOperation(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         if (! m_bIsHistoryUsage)
         {
            return oPoint.Expected.Operation;
         }

         if (oResult != null)
         {
            return oResult.ExpectedOperation;
         }

         return EResultExpected.None;
      }

      /// <summary>
      /// Returns the inner test only in history mode and only when one exists; otherwise the outer
      /// test.
      /// </summary>
      private GenericResponseTest CurrentGRT
      {
         get
         {
            if (! m_bIsHistoryUsage || m_oInnerGRT == null)
            {
               return m_oOuterGRT;
            }

            return m_oInnerGRT;
         }
      }
      #endregion

      #region Plot helpers

      /// <summary>
      /// The lookups rely on the channel and limit names set in InitializeComponent; renaming one
      /// there makes the cast here fail.
      /// </summary>
      private void InitializePlotElements()
      {
         m_oXAxis = plot1.XAxes[0];
         m_oYAxis = plot1.YAxes[0];
         m_oXAxis.ScaleDisplay.TextWidthMinValue = 8.0;

         m_oPassChan = (PlotChannelTraceXY)plot1.Channels["Pass"];
         m_oFailChan = (PlotChannelTraceXY)plot1.Channels["Fail"];
         m_oExpChan = (PlotChannelTraceXY)plot1.Channels["Expected"];

         m_oNoOpPassChan = (PlotChannelTraceXY)plot1.Channels["NoOpPass"];
         m_oNoOpFailChan = (PlotChannelTraceXY)plot1.Channels["NoOpFail"];
         m_oNoOpExpChan = (PlotChannelTraceXY)plot1.Channels["NoOpExpected"];

         m_oExpectedLineChan = (PlotChannelTraceXY)plot1.Channels["ExpectedLine"];
         m_oExtendedLineChan = (PlotChannelTraceXY)plot1.Channels["ExtendedLine"];
         m_oActualLineChan = (PlotChannelTraceXY)plot1.Channels["ActualLine"];

         m_oCrosshairCursor = (PlotDataCursorXY)plot1.DataCursors[0];

         m_oXOrigin = (PlotLimitLineX)plot1.Limits["X-Origin"];
         m_oYOrigin = (PlotLimitLineY)plot1.Limits["Y-Origin"];

         m_oCrosshairCursor.Style = PlotDataCursorMultipleStyle.ValueXY;

         // Higher layers draw on top: measured markers at 90, expected markers, the actual line
         // and the extended line at 85, and the expected line at 80 beneath them.
         m_oPassChan.Layer = 90;
         m_oFailChan.Layer = 90;
         m_oNoOpFailChan.Layer = 90;
         m_oNoOpPassChan.Layer = 90;

         m_oExpChan.Layer = 85;
         m_oNoOpExpChan.Layer = 85;
         m_oActualLineChan.Layer = 85;
         m_oExpectedLineChan.Layer = 80;
         m_oExtendedLineChan.Layer = 85;

         SessionPlotPreferences oPrefs = (SessionPlotPreferences)TabPanelBase.SessionPreferences;

         if (oPrefs != null)
         {
            m_oExpectedLineChan.Trace.Thickness = m_oExtendedLineChan.Trace.Thickness = m_oActualLineChan.Trace.Thickness = oPrefs.PlotLineThickness;
         }

         // The extended line is drawn 5 units thicker than the other lines, on top of the
         // preference thickness when one is set.
         m_oExtendedLineChan.Trace.Thickness += 5.0;

         // Places both origin lines at zero, replacing the designer value of 10.
         m_oXOrigin.XReference = m_oYOrigin.YReference = 0;

         if (m_oSettings != null)
         {
            UpdateOrigins();
         }
      }

      /// <summary>
      /// Makes both axes docked at their usual sides with no tracking, no user editing and no
      /// context menu of the plot library, so the right-click menus of this class are the only ones
      /// shown.
      /// </summary>
      private void InitAxis(PlotAxis oAxis, PlotAxisInfo oAxisInfo)
      {
         oAxis.Layer = 1;

         oAxis.Title.Visible = true;
         oAxisInfo.AxisTitleInfo.ApplyToTitle(oAxis.Title);

         oAxis.Title.TextLayout.AlignmentHorizontal.Margin= 0;
         oAxis.Title.TextLayout.AlignmentHorizontal.Style = StringAlignment.Center;
         oAxis.Title.TextLayout.AlignmentVertical.Style = StringAlignment.Center;
         oAxis.Title.TextLayout.AlignmentVertical.Margin = 0;
         oAxis.Title.MarginOuter = 0.2;
         oAxis.Title.MarginSpacing = -0.5;

         oAxis.DockOrder = 0;
         oAxis.DockSide = (oAxis is PlotXAxis) ? AlignmentQuadSide.Bottom : AlignmentQuadSide.Left;
         oAxis.DockMargin = 0;

         oAxis.Tracking.Enabled = false;
         oAxis.GridLines.Minor.Visible = false;

         oAxis.ScaleDisplay.TextFormatting.Precision = 1;
         oAxis.ScaleDisplay.TextFormatting.PrecisionStyle = PrecisionStyle.ZeroStrip;
         oAxis.ScaleDisplay.TickMajor.Font = new Font("Tahoma", oAxisInfo.MajorTickInfo.FontSize);
         oAxisInfo.MajorTickInfo.ApplyToTick(oAxis.ScaleDisplay.TickMajor);

         oAxis.ScaleDisplay.GeneratorAuto.MinorCount = oAxisInfo.MinorTickInfo.TickCount;
         oAxisInfo.MinorTickInfo.ApplyToTick(oAxis.ScaleDisplay.TickMinor);
         
         oAxis.ScaleDisplay.TickMid.TextVisible = false;
         oAxis.ScaleDisplay.GeneratorAuto.MinTextSpacing = 0.5;

         oAxis.Enabled = true;
         oAxis.ControlKeyToggleEnabled = true;
         oAxis.UserCanEdit = false;
         oAxis.ContextMenuEnabled = false;
      }

      /// <summary>
      /// Any function type outside the four handled gives the Current title.
      /// </summary>
      private string GetTimPlotXAxisTitle()
      {
         EActionType eActionType = EActionType.Current;

         switch (m_eFunctionType)
         {
            case EFunctionType.Current: 
               eActionType = EActionType.Current;
               break;

            case EFunctionType.Voltage:
               eActionType = EActionType.Voltage;
               break;

            case EFunctionType.Frequency:
               eActionType = EActionType.Freq;
               break;

            case EFunctionType.VperHz:
               eActionType = EActionType.VoltageFreq;
               break;
         }

         return F6Shared.Localizer.EnumString(typeof(EActionType), eActionType) + ", " + 
                F6Shared.Localizer.EnumString(typeof(EActionType), eActionType, "Units_SYMBOL");
      }

      /// <summary>
      /// Linear scales use uniform tick generation and log scales use per-decade generation;
      /// SetLogAxisTicks then replaces the ticks on log axes.
      /// </summary>
      private void SetAxisScaleType(PlotAxis oAxis, bool bIsLog)
      {
         ScaleType eScaleType = (bIsLog) ? ScaleType.Log : ScaleType.Linear;
         ScaleGeneratorStyle eGeneratorStyle = (eScaleType == ScaleType.Linear) ? ScaleGeneratorStyle.Uniform : 
            ScaleGeneratorStyle.LogDecade;

         oAxis.ScaleType = eScaleType;
         oAxis.ScaleDisplay.GeneratorStyle = eGeneratorStyle;
      }

      // Sets logarithmic axis ticks so that there are at least
      // MIN_TICKS ticks on the axis.
      private static void SetLogAxisTicks(PlotAxis oAxis)
      {
         // Cleared first so a linear axis loses any custom ticks left from an earlier log scale.
         oAxis.ScaleDisplay.TickList.Clear();

         if (oAxis.ScaleType != ScaleType.Log)
         {
            return;
         }

         double dLogSpan = Math.Log10(oAxis.Max / oAxis.Min);
         // Equal limits give a zero span, and the axis is left without custom ticks.
         if (dLogSpan == 0)
         {
            return;
         }

         // conservatively set the initial tick target value
         int ixMin = (int) Math.Floor(Math.Log10(oAxis.Min));
         // Decade bounds round outward, so 3 to 4000 covers the decades from 1 up to 10000.
         int ixMax = (int) Math.Ceiling(Math.Log10(oAxis.Max));
         double dTarget = Math.Pow(10, ixMin);

         // plot ticks for each decade (or greater)
         double dMinTicksPerDecade = MIN_TICKS / dLogSpan;
         // Spans of 10 decades or more. For 15 decades 10/15 gives 0.67, one decade per tick and a
         // minor tick at 5 times each major; for 25 decades it gives 0.4, a major every 2 decades
         // and a minor one decade after each.
         if (dMinTicksPerDecade <= 1)
         {
            int iDecadesPerTick = (int)Math.Floor(1 / dMinTicksPerDecade);
            double fMultiplier = Math.Pow(10, iDecadesPerTick); // start at the first power, multiply by this for each subsequent tick
            for (int ixDecade = ixMin; ixDecade < ixMax; ixDecade += iDecadesPerTick)
            {
               AddTick(oAxis, dTarget);
               if (iDecadesPerTick % 2 == 0)
               {
                  AddMinor(oAxis, dTarget * Math.Pow(10, iDecadesPerTick / 2));
               }
               else
               {
                  AddMinor(oAxis, dTarget * 5 * Math.Pow(10, iDecadesPerTick / 2));
               }
               dTarget *= fMultiplier;
            }
         }
         // plot a number of ticks per decade
         else if (dMinTicksPerDecade <= 9)
         {
            // index of least dense number of ticks per decade that exceed minimum
            int ix;
            // For 1 to 1000 (3 decades) the target is 3.33 per decade, so the index stops at the
            // value 4 and the ticks fall at 1, 5, 2 and 7 times each power of ten.
            for (ix = 0; ix < TICKS_PER_DECADE.Length && TICKS_PER_DECADE[ix] < dMinTicksPerDecade; ix++)
               ;
            // the number of ticks plotted per decade
            int iTicksPerDecade = TICKS_PER_DECADE[ix];

            // keep track of the ticks that are plotted
            bool[] aeTickSelected = new bool[10];
            for (int ixTicksPerDecade = 0; ixTicksPerDecade < iTicksPerDecade; ixTicksPerDecade++)
            {
               aeTickSelected[TICK_PRIORITY[ixTicksPerDecade]] = true;
            }

            // plot ticks and minors
            for (int ixDecade = ixMin; ixDecade < ixMax; ixDecade++)
            {
               // Ticks outside the axis range are dropped by AddTick and AddMinor, so the first
               // and last decades may be partly filled.
               for (int ixTicksPerDecade = 0; ixTicksPerDecade < iTicksPerDecade; ixTicksPerDecade++)
               {
                  AddTick(oAxis, dTarget * TICK_PRIORITY[ixTicksPerDecade]);
               }
               // plot minors where ticks aren't plotted
               for (int ixTick = 0; ixTick < 10; ixTick++)
               {
                  if (!aeTickSelected[ixTick])
                  {
                     AddMinor(oAxis, dTarget * ixTick);
                  }
               }
               dTarget *= 10;
            }
         }
         // Plot a number of ticks per span
         else
         {
            // Less than 10/9 of a decade. For 10 to 20 the spacing starts at 10, steps through
            // factors 2 and 5 and then drops to 1 with factor 1, where 10 ticks fit; majors fall
            // at 10, 11 up to 20 with minors halfway.
            double dSpan = oAxis.Max - oAxis.Min;
            // start at the largest power of ten not above the span
            double dSpacing = Math.Pow(10, Math.Floor(Math.Log10(dSpan)));
            int iFactor = 1;
            while (iFactor * dSpan / dSpacing < MIN_TICKS)
            {
               // the appropriate factors to find are 1, 2, 5
               switch (iFactor)
               {
                  case 1:
                     iFactor = 2;
                     break;
                  case 2:
                     iFactor = 5;
                     break;
                  case 5:
                     iFactor = 1;
                     dSpacing /= 10;
                     break;
               }
            }
            dSpacing /= iFactor;

            // construct major tick and minor ticks
            double dFirstTick = dSpacing * Math.Ceiling(oAxis.Min / dSpacing);
            for (double dValue = dFirstTick; dValue <= oAxis.Max; dValue += dSpacing)
            {
               AddTick(oAxis, dValue);
               // don't plot minors if factor is 5
               if(iFactor != 5)
               {
                  AddMinor(oAxis, dValue + dSpacing / 2);
               }
            }
         }
      }

      // Adds a tick to axis if it is within the axis span
      private static void AddTick(PlotAxis oAxis, double dValue)
      {
         if(dValue >= oAxis.Min && dValue <= oAxis.Max)
         {
            // The label is the plain ToString of the value, so it follows the current culture's
            // number format.
            oAxis.ScaleDisplay.AddTickMajor(dValue, dValue.ToString(), true);
         }
      }

      // Adds a minor tick to axis if it is within the axis span
      private static void AddMinor(PlotAxis oAxis, double dValue)
      {
         if (dValue >= oAxis.Min && dValue <= oAxis.Max)
         {
            oAxis.ScaleDisplay.AddTickMinor(dValue, true);
         }
      }

      #endregion

      #region Impedance plot

      private void UpdateImpedancePlot()
      {
         m_oXAxis.TitleText = SR.ImpedancePlot_XAxisLabel;
         m_oYAxis.TitleText = SR.ImpedancePlot_YAxisLabel;

         // Layout is recalculated after the titles change so that pixel measurements used later
         // match the new axis sizes.
         plot1.ReCalcLayout();

         m_dAxisXMin = double.PositiveInfinity;
         m_dAxisXMax = double.NegativeInfinity;
         m_dAxisYMin = double.PositiveInfinity;
         m_dAxisYMax = double.NegativeInfinity;

         if (m_oOuterGRT != null)
         {
            // The larger of the limit and offset, both converted to ohms, is the position used for
            // points without operation.
            double dLimit = 0;
            ResponseTestSearchBase oSearch = (ResponseTestSearchBase)CurrentGRT.ResponseTest;
            dLimit = Math.Max(
               oSearch.ImpedanceInfo.CalculateOhms(oSearch.LimitValue.CurrentValue), 
               oSearch.ImpedanceInfo.CalculateOhms(oSearch.OffsetValue.CurrentValue)
            );

            for (int ixPoint = 0; ixPoint < NumPoints; ixPoint++)
            {
               TestPoint oPoint = GetTestPoint(ixPoint);
               ResultInfoTestPointValue oResult = GetPrimaryResult(ixPoint);

               if (!IgnorePoint(oPoint, oResult))
               {
                  DrawPointWithTolerance(0, GetValue(oPoint, oResult), oPoint, oResult, dLimit,
                     m_oCharacteristic == null);
               }
            }

            // After the first pass, the smallest absolute extent in any direction; with X from -3
            // to 5 and Y from -2 to 8 it is 2.
            double dLimitAxis = double.PositiveInfinity;
            dLimitAxis = Math.Min(dLimitAxis, Math.Abs(m_dAxisXMax));
            dLimitAxis = Math.Min(dLimitAxis, Math.Abs(m_dAxisXMin));
            dLimitAxis = Math.Min(dLimitAxis, Math.Abs(m_dAxisYMax));
            dLimitAxis = Math.Min(dLimitAxis, Math.Abs(m_dAxisYMin));

            // The second pass redraws points whose limit is infinite (no result, an infinite
            // actual, or an infinite or NaN limit) at the radius found above, because the first
            // pass could not place them.
            for (int ixPoint = 0; ixPoint < NumPoints; ixPoint++)
            {
               TestPoint oPoint = GetTestPoint(ixPoint);
               ResultInfoTestPointValue oResult = GetPrimaryResult(ixPoint);

               if (!IgnorePoint(oPoint, oResult))
               {
                  bool bIsNoOpWithInfinityLimit = false;
                  if (oResult == null)
                  {
                     bIsNoOpWithInfinityLimit = true;
                  }
                  else if (oResult.Operation == EResultOperation.Operation)
                  {
                     bIsNoOpWithInfinityLimit = double.IsInfinity(oResult.Actual);
                  }
                  else
                  {
                     // History results carry NaN for an infinite limit. Those points are included
                     // in the second pass.
                     bIsNoOpWithInfinityLimit = double.IsInfinity(dLimit) || double.IsNaN(dLimit); // double.NaN is the infinity limit for History
                  }

                  if (bIsNoOpWithInfinityLimit)
                  {
                     DrawPointWithTolerance(0, GetValue(oPoint, oResult), oPoint, oResult, dLimitAxis, false);
                  }
               }
            }
         }

         // Zone colours cycle through blue, red and green, so a fourth zone is blue again.
         List<Color> aoCharacteristicColors = new List<Color>();
         aoCharacteristicColors.Add(Color.Blue);
         aoCharacteristicColors.Add(Color.Red);
         aoCharacteristicColors.Add(Color.Green);

         int ixColor = 0;

         List<ZoneElementBase> cZones = new List<ZoneElementBase>();

         if (m_oFault != null)
         {
            cZones.AddRange(((ImpedanceFaultSpec)m_oFault).Zones);
         }
         else if (m_oCharacteristic != null)
         {
            cZones.Add((ZoneElementBase)m_oCharacteristic);
         }

         foreach (ZoneElementBase oZone in cZones)
         {
            Color oColor = aoCharacteristicColors[ixColor++];
            if (ixColor == aoCharacteristicColors.Count)
            {
               ixColor = 0;
            }

            // With no single characteristic every enabled zone of the fault is drawn; otherwise
            // only the zone that is the characteristic.
            if ((m_oCharacteristic == null && oZone.Enabled.CurrentValue == true) ||
               (m_oCharacteristic == oZone))
            {
               double dMinCalcX = 0.0;
               double dMinCalcY = 0.0;
               double dMaxCalcX = 0.0;
               double dMaxCalcY = 0.0;

               oZone.Plot(plot1, oColor, m_ixHighlightedSegment, ref dMinCalcX, ref dMinCalcY, ref dMaxCalcX, ref dMaxCalcY);
               AdjustScale(dMinCalcX, dMaxCalcX);
               AdjustScale(dMinCalcY, dMaxCalcY);
            }
         }

         // No Y clamp is applied in the impedance layout.
         AdjustMinMax(0);
      }

      #endregion

      #region Time plot
      private void UpdateTimePlot()
      {
         string sXAxisLabel;
         switch(m_ePlotUsage)
         {
            default:
               sXAxisLabel = SR.TimePlot_XAxisLabel; 
               break;

            case EPlotUsage.CharacteristicLibrary:
               sXAxisLabel = SR.CharEdit_Plot_Xaxis_Label;
               break;

            case EPlotUsage.TestPoints:
               sXAxisLabel = m_oOuterGRT.ResponseTest.ActionTypeName;
               break;

            case EPlotUsage.DeviceFunctions:
               sXAxisLabel = GetTimPlotXAxisTitle();
               break;
         }

         m_oXAxis.TitleText = sXAxisLabel;
         // The Y title carries the current time unit symbol for the reference frequency.
         m_oYAxis.TitleText = string.Format("{0} - {1}", SR.TimePlot_YAxisLabel, TabPanelBase.SessionPreferences.CurrentTimeUnitsSymbol(ReferenceFrequency));

         plot1.ReCalcLayout();

         m_dAxisXMin = double.PositiveInfinity;
         m_dAxisXMax = double.NegativeInfinity;
         m_dAxisYMin = double.PositiveInfinity;
         m_dAxisYMax = double.NegativeInfinity;

         List<TimeCharacteristicElement> cElements = new List<TimeCharacteristicElement>();
         TimeFaultSpec oFault = (TimeFaultSpec)m_oFault;
         
         if (oFault != null)
         {
            // Only valid and enabled elements of the under or over set are plotted.
            FormulaOwnerCollection<TimeCharacteristicElement> cUsedElements = (UseUnderXxFunction) ? oFault.UnderTimeElements : oFault.OverTimeElements;
            foreach (TimeCharacteristicElement oElement in cUsedElements)
            {
               if (oElement.IsValidAndEnabled)
               {
                  cElements.Add(oElement);
               }
            }
         }
         else if (m_oCharacteristic != null)
         {
            TimeCharacteristicElement oElement = (TimeCharacteristicElement)m_oCharacteristic;
            cElements.Add(oElement);
         }

         // Seeds the X extents from the pickups before any point is drawn, so points only widen
         // that range.
         CalculateXAxisRange(cElements, UseUnderXxFunction);

         List<double> cTestValues = new List<double>();

         if(m_oOuterGRT!=null)
         {

            for (int ixPoint=0; ixPoint<NumPoints; ixPoint++)
            {
               TestPoint oPoint = GetTestPoint(ixPoint);
               ResultInfoTestPointValue oResult = GetPrimaryResult(ixPoint);

               if (! IgnorePoint(oPoint, oResult))
               {
                  double dValue = GetValue(oPoint, oResult);
                  double dMaxOnTime = 0.0;
                  // Timed tests supply a maximum on-time used as the position of points without
                  // operation; other tests use 0.
                  if(CurrentGRT.ResponseTest is ResponseTestTimedBase)
                  {
                     dMaxOnTime = ((ResponseTestTimedBase)CurrentGRT.ResponseTest).MaxOnTime.CurrentValue;
                  }
                  else if(CurrentGRT.ProtestMacro == EProtestGRT.FRRMPT)
                  {
                     dMaxOnTime = ((ResponseTestRampTimedSmooth)CurrentGRT.ResponseTest).MaxOnTime.CurrentValue;
                  }
                  // The expected line through the points is drawn only when neither a fault nor a
                  // characteristic is shown.
                  DrawPointWithTolerance(dValue, 90, oPoint, oResult, dMaxOnTime, m_oFault == null && m_oCharacteristic==null);
                  cTestValues.Add(dValue);
               }
            }
         }

         for (int ixElement=0; ixElement<cElements.Count; ixElement++)
         {
            TimeCharacteristicElement oElement = (TimeCharacteristicElement)cElements[ixElement];

            double dTapValue = oElement.PickupSetting.CurrentValue;
            // In the characteristic library every element is drawn on the expected line; elsewhere
            // only the selected element is drawn, on the extended line.
            if (m_ePlotUsage == EPlotUsage.CharacteristicLibrary || oElement == m_oCharacteristic)
            {
               PlotChannelTraceXY oTrace = (m_ePlotUsage == EPlotUsage.CharacteristicLibrary) ? m_oExpectedLineChan : m_oExtendedLineChan;

               oElement.Plot(dTapValue, m_dYScaleFactor, oTrace, dTapValue, UseUnderXxFunction ? m_dAxisXMin : m_dAxisXMax, 
                  10000, 10000, ref m_dAxisYMin, ref m_dAxisYMax, NUM_CHAR_POINTS, cTestValues, m_oLocalSettings.XAxisInfo.IsLogScale);

               // A null point ends the trace, so curves of different elements are not joined.
               oTrace.AddNull(m_dAxisXMin);
            }
         }

         if (oFault != null && m_ePlotUsage != EPlotUsage.CharacteristicLibrary)
         {
            oFault.Plot(m_dTapValue, m_dYScaleFactor, m_oExpectedLineChan, m_dTapValue, UseUnderXxFunction ? m_dAxisXMin : m_dAxisXMax, 
               UseUnderXxFunction? 0 : 10000, 10000, ref m_dAxisYMin, ref m_dAxisYMax, 
               NUM_CHAR_POINTS, cTestValues, m_oLocalSettings.XAxisInfo.IsLogScale);
         }

         // The Y extents are clamped to plus and minus this many display time units.
         double dDefaultYMax = 10000*TimeUnitsConverter.Instance.UnitsFactor(TabPanelBase.SessionPreferences.UnitsTime);
         AdjustMinMax(dDefaultYMax);
      }

      /// <summary>
      /// Starts from 0.9 to 1.1 with a tap of 1, kept when there are no elements. For over-current
      /// taps 2 and 5 the tap is 2 and the range 2 to 100; for under-voltage taps 80 and 60 the tap
      /// is 80 and the range 8 to 80. Type and direction pairs not listed keep the 0.9 to 1.1
      /// range.
      /// </summary>
      private void CalculateXAxisRange(List<TimeCharacteristicElement> cElements, bool bIsUnder)
      {
         m_dTapValue = 1;
         m_dAxisXMin = 0.9;
         m_dAxisXMax = 1.1;

         if (cElements.Count == 0)
         {
            return;
         }

         m_dTapValue = bIsUnder ? double.NegativeInfinity : double.PositiveInfinity;
         double dMinTap = double.PositiveInfinity;
         double dMaxTap = double.NegativeInfinity;

         foreach (TimeCharacteristicElement oElement in cElements)
         {
            double dVal = oElement.PickupSetting.CurrentValue;

            if (bIsUnder ? dVal > m_dTapValue : dVal < m_dTapValue)
            {
               m_dTapValue = dVal;
            }

            if (dVal > dMaxTap)
            {
               dMaxTap = dVal;
            }

            if (dVal < dMinTap)
            {
               dMinTap = dVal;
            }
         }
            
         if (bIsUnder)
         {
            switch (m_eFunctionType)
            {
               case EFunctionType.Voltage:
                  m_dAxisXMin = Math.Min(m_dTapValue / 10.0, dMinTap / 2.0);
                  m_dAxisXMax = m_dTapValue;
                  break;

               case EFunctionType.Frequency:
                  m_dAxisXMin = Math.Min(m_dTapValue / 2.0, dMinTap * 0.8);
                  m_dAxisXMax = m_dTapValue;
                  break;
            }
         }
         else
         {
            switch (m_eFunctionType)
            {
               case EFunctionType.Current:
               case EFunctionType.Voltage:
                  m_dAxisXMin = m_dTapValue;
                  m_dAxisXMax = Math.Max(50 * m_dTapValue, 2.0 * dMaxTap);
                  break;
               
               case EFunctionType.Frequency:
               case EFunctionType.VperHz:
                  m_dAxisXMin = m_dTapValue;
                  m_dAxisXMax = Math.Max(10 * m_dTapValue, 1.1 * dMaxTap);
                  break;
            }
         }
      }
      #endregion

      #region Differential plot
      private void UpdateDifferentialPlot()
      {
         m_oXAxis.TitleText = SR.DiffPlot_XAxisLabel;
         m_oYAxis.TitleText = SR.DiffPlot_YAxisLabel;

         plot1.ReCalcLayout();

         m_dAxisXMin = double.PositiveInfinity;
         m_dAxisXMax = double.NegativeInfinity;
         m_dAxisYMin = double.PositiveInfinity;
         m_dAxisYMax = double.NegativeInfinity;

         if (m_oOuterGRT != null)
         {
            int iMax = NumPoints;
            for (int ixPoint = 0; ixPoint < iMax; ixPoint++)
            {
               TestPoint oPoint = GetTestPoint(ixPoint);
               ResultInfoTestPointValue oResult = GetPrimaryResult(ixPoint);

               if (!IgnorePoint(oPoint, oResult))
               {
                  DrawDifferentialPointWithTolerance(oPoint, oResult);
               }
            }
         }

         AdjustMinMax(0);
      }
      #endregion

      /// <summary>
      /// Pads the extents. For linear X from 2 to 10, 5 percent wins: 1.9 to 10.5. At 0 the 0.1
      /// step wins, giving -0.1. Log axes and impedance use no step, so a 0 limit stays 0. Infinite
      /// extents from an empty plot become 0 first.
      /// </summary>
      private void AdjustMinMax(double dYMax)
      {
         if (double.IsInfinity(m_dAxisXMin) || double.IsInfinity(m_dAxisXMax))
         {
            m_dAxisXMin = m_dAxisXMax = 0.0;
         }

         double dDelta = m_oLocalSettings.XAxisInfo.IsLogScale || m_eFunctionType == EFunctionType.Impedance ? 0.0 : 0.1;
         m_dAxisXMin = Math.Min((m_dAxisXMin > 0 ? 0.95 : 1.05)*m_dAxisXMin, m_dAxisXMin - dDelta);
         m_dAxisXMax = Math.Max((m_dAxisXMax > 0 ? 1.05 : 0.95)*m_dAxisXMax, m_dAxisXMax + dDelta);

         if (double.IsInfinity(m_dAxisYMin) || double.IsInfinity(m_dAxisYMax))
         {
            m_dAxisYMin = m_dAxisYMax = 0.0;
         }

         dDelta = m_oLocalSettings.YAxisInfo.IsLogScale || m_eFunctionType == EFunctionType.Impedance ? 0.0 : 0.1;
         m_dAxisYMin = Math.Min((m_dAxisYMin > 0 ? 0.95 : 1.05)*m_dAxisYMin, m_dAxisYMin - dDelta);
         m_dAxisYMax = Math.Max((m_dAxisYMax > 0 ? 1.05 : 0.95)*m_dAxisYMax, m_dAxisYMax + dDelta);

         // A positive dYMax clamps the Y range to plus and minus that value; 0 disables the clamp.
         if (dYMax > 0)
         {
            m_dAxisYMin = Math.Max(-dYMax, m_dAxisYMin);
            m_dAxisYMax = Math.Min(dYMax, m_dAxisYMax);
         }
      }

      /// <summary>
      /// Converts the angle from degrees and uses it for the tolerance direction too, so tolerance
      /// bars lie along the point's radius. The actual value is double.MinValue when there is no
      /// result or results are not shown.
      /// </summary>
      private void DrawPointWithTolerance(double dX, double dAngle, TestPoint oPoint, ResultInfoTestPointValue oResult, double dLimit, bool bPlotExpectedPoint)
      {
         double dExp = GetExpected(oPoint, oResult);
         double dMinDelta = GetMin(oPoint, oResult) - dExp;
         double dMaxDelta = GetMax(oPoint, oResult) - dExp;
         double dActual = (oResult != null && IsShowingResult) ? oResult.Actual : double.MinValue;
         EResultOperation eActual = (oResult != null) ? oResult.Operation : EResultOperation.Undefined;
         EPassFail ePassFail = GetPassFail(oPoint, oResult);

         dAngle = dAngle*(Math.PI/180);
         DrawPointWithTolerance(dX, dX, dAngle, dActual, dExp, dMinDelta, dMaxDelta, dAngle, dLimit, GetExpectedOperation(oPoint, oResult), eActual, ePassFail, bPlotExpectedPoint);
      }

      /// <summary>
      /// The expected, tolerance-limit and actual values are mapped to plane points through
      /// CalculateX and CalculateY. The tolerance is drawn along the line from the minimum point to
      /// the maximum point, with each delta the distance from the expected point; the minimum delta
      /// is negated so it falls on the other side.
      /// </summary>
      private void DrawDifferentialPointWithTolerance(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         double dActual = (oResult != null && IsShowingResult) ? oResult.Actual : double.MinValue;
         double dValue = GetValue(oPoint, oResult);
         double dExpected = GetExpected(oPoint, oResult);
         double dMax = GetMax(oPoint, oResult);
         double dMin = GetMin(oPoint, oResult);
         double dLimit = (CurrentGRT != null) ? ((ResponseTestSearchBase)CurrentGRT.ResponseTest).LimitValue.CurrentValue : 0.0;
         DifferentialInfo oDiffInfo = ((ResponseTestSearchBase)CurrentGRT.ResponseTest).DifferentialInfo;

         double dExpX = oDiffInfo.CalculateX(dValue, (oResult == null || !IsShowingResult) ? dExpected : dActual, dExpected);
         double dActualX = (oResult != null && IsShowingResult) ? oDiffInfo.CalculateY(dValue, dActual, dExpected) : double.MinValue;

         double dExpY = oDiffInfo.CalculateX(dValue, dExpected, dExpected);
         double dExpYY = oDiffInfo.CalculateY(dValue, dExpected, dExpected);

         double dX2 = oDiffInfo.CalculateX(dValue, dMin, dExpected);
         double dY2 = oDiffInfo.CalculateY(dValue, dMin, dExpected);
         double dX3 = oDiffInfo.CalculateX(dValue, dMax, dExpected);
         double dY3 = oDiffInfo.CalculateY(dValue, dMax, dExpected);

         double dLimitY = oDiffInfo.CalculateY(dValue, dLimit, dExpected);

         EResultOperation eActual = (oResult != null && IsShowingResult) ? oResult.Operation : EResultOperation.Undefined;
         EPassFail ePassFail = GetPassFail(oPoint, oResult);

         double dDeltaX2 = dX2 - dExpY;
         double dDeltaY2 = dY2 - dExpYY;
         double dDeltaX3 = dX3 - dExpY;
         double dDeltaY3 = dY3 - dExpYY;

         double dDeltaMin = -Math.Sqrt(dDeltaX2 * dDeltaX2 + dDeltaY2 * dDeltaY2);
         double dDeltaMax = Math.Sqrt(dDeltaX3 * dDeltaX3 + dDeltaY3 * dDeltaY3);
         double dAngle = Math.Atan2(dY3 - dY2, dX3 - dX2);

         // An angle of 90 degrees makes cosine zero, so the X passed in becomes the plotted X and
         // the radial value becomes Y.
         DrawPointWithTolerance(dExpY, dExpX, Math.PI/2, dActualX, dExpYY, dDeltaMin, dDeltaMax, dAngle, dLimitY, GetExpectedOperation(oPoint, oResult), eActual, ePassFail, true);
      }

      /// <summary>
      /// Each value is placed at X plus value times cosine of the angle, and at Y equal to value
      /// times sine. For a time point with X 3, an angle of 90 degrees and an expected time of 0.5,
      /// the point lands at (3, 0.5); for impedance with X 0 it becomes (Z cos a, Z sin a).
      /// </summary>
      private void DrawPointWithTolerance(double dExpX, double dActualX, double dAngle, double dActual, double dExp, double dDeltaMin, double dDeltaMax, double dTolAngle, double dLimit, EResultExpected eExpOp, EResultOperation eActualOp, EPassFail ePassFail, bool bPlotExpectedLine)
      {
         PlotChannelTraceXY oExpChan;

         bool bIsWaitingForMatch = eExpOp == EResultExpected.NoOperation;
         bool bIsPlottingExpectedChan = ((eExpOp == EResultExpected.Value) || bIsWaitingForMatch);

         // An expected NoOperation is drawn at the limit instead of at a value.
         if (bIsWaitingForMatch)
         {
            dExp = dLimit;
         }

         if (dExpX != double.MinValue && dExp != double.MinValue)
         {
            double dExpCX = dExpX + dExp * Math.Cos(dAngle);
            double dExpCY = dExp * Math.Sin(dAngle);
            double dMinCX = dExpCX + dDeltaMin * Math.Cos(dTolAngle);
            double dMinCY = dExpCY + dDeltaMin * Math.Sin(dTolAngle);
            double dMaxCX = dExpCX + dDeltaMax * Math.Cos(dTolAngle);
            double dMaxCY = dExpCY + dDeltaMax * Math.Sin(dTolAngle);

            // Only the expected point's Y is scaled here; the tolerance endpoints stay unscaled
            // because AddToleranceAnnotation applies the factor itself.
            dExpCY *= m_dYScaleFactor;

            if (bIsPlottingExpectedChan && !Double.IsInfinity(dExp) && !Double.IsNaN(dExp))
            {
               if (m_oSettings.ToleranceBars.Visible && !bIsWaitingForMatch)
               {
                  AddToleranceAnnotation(dMinCX, dMinCY, dMaxCX, dMaxCY);
               }

               oExpChan = bIsWaitingForMatch ? m_oNoOpExpChan : m_oExpChan;
               if (oExpChan.Visible)
               {
                  oExpChan.AddXY(dExpCX, dExpCY);
                  AddToolTipForPoint(dExpCX, dExpCY);
                  // A waiting point passes infinity as Y, so it widens only the X extents.
                  AdjustScale(dExpCX, bIsWaitingForMatch ? double.PositiveInfinity : dExpCY);
               }

               if(bPlotExpectedLine && !bIsWaitingForMatch)
               {
                  m_oExpectedLineChan.AddXY(dExpCX, dExpCY);
               }
            }
         }

         if (dActual != double.MinValue && dActualX != double.MinValue)
         {
            bool bIsNoOp = eActualOp != EResultOperation.Operation;
            // A measured point without operation is drawn at the limit, and is skipped when that
            // limit is infinite.
            double dAct = bIsNoOp ? dLimit : dActual;

            double dActCX = dActualX + dAct * Math.Cos(dAngle);
            double dActCY = dAct * Math.Sin(dAngle);

            dActCY *= m_dYScaleFactor;

            if (!double.IsInfinity(dAct))
            {
               PlotChannelTraceXY oChan;
               if (ePassFail == EPassFail.Pass)
               {
                  oChan = bIsNoOp ? m_oNoOpPassChan : m_oPassChan;
               }
               else
               {
                  oChan = bIsNoOp ? m_oNoOpFailChan : m_oFailChan;
               }

               oChan.AddXY(dActCX, dActCY);
               AddToolTipForPoint(dActCX, dActCY);
               // Only operated points join the actual line, so no-operation markers do not pull it
               // to the limit.
               if (!bIsNoOp)
               {
                  m_oActualLineChan.AddXY(dActCX, dActCY);
               }

               // Hidden channels still receive data but do not widen the axes.
               if (oChan.Visible || (!bIsNoOp && m_oActualLineChan.Visible))
               {
                  AdjustScale(dActCX, dActCY);
               }
            }
         }
      }

      /// <summary>
      /// Adds an empty annotation at each drawn point so ShowTooltip can hit-test it; the
      /// coordinates must already be Y-scaled.
      /// </summary>
      private void AddToolTipForPoint(double dfX, double dfY)
      {
          PlotAnnotationText oTooltipAnnotation = new PlotAnnotationText();
          oTooltipAnnotation.Text = string.Empty;
          oTooltipAnnotation.Font = new Font("Arial", 6);
          oTooltipAnnotation.Enabled = oTooltipAnnotation.CanFocus = true; // needed for the MouseMove to fire on the Annotation
          oTooltipAnnotation.X = dfX;
          oTooltipAnnotation.Y = dfY;

          plot1.Annotations.Add(oTooltipAnnotation);
          m_cTooltipAnnotations.Add(oTooltipAnnotation);
      }

      private void DrawToleranceTails(double dX, double dAngle, TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         double dExp = GetExpected(oPoint, oResult);
         double dMinDelta = GetMin(oPoint, oResult) - dExp;
         double dMaxDelta = GetMax(oPoint, oResult) - dExp;

         dAngle = dAngle*(Math.PI/180);
         DrawToleranceTails(dX, dAngle, dExp, dMinDelta, dMaxDelta, dAngle, GetExpectedOperation(oPoint, oResult));
      }

      private void DrawDifferentialToleranceTails(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         double dValue = GetValue(oPoint, oResult);
         double dExpected = GetExpected(oPoint, oResult);
         double dMax = GetMax(oPoint, oResult);
         double dMin = GetMin(oPoint, oResult);

         DifferentialInfo oDiffInfo = ((ResponseTestSearchBase)CurrentGRT.ResponseTest).DifferentialInfo;

         double dExpY = oDiffInfo.CalculateX(dValue, dExpected, dExpected);
         double dExpX = oDiffInfo.CalculateY(dValue, dExpected, dExpected);

         double dX2 = oDiffInfo.CalculateX(dValue, dMin, dExpected);
         double dY2 = oDiffInfo.CalculateY(dValue, dMin, dExpected);
         double dX3 = oDiffInfo.CalculateX(dValue, dMax, dExpected);
         double dY3 = oDiffInfo.CalculateY(dValue, dMax, dExpected);

         double dDeltaX2 = dX2 - dExpY;
         double dDeltaY2 = dY2 - dExpX;
         double dDeltaX3 = dX3 - dExpY;
         double dDeltaY3 = dY3 - dExpX;

         double dDeltaMin = -Math.Sqrt(dDeltaX2*dDeltaX2 + dDeltaY2*dDeltaY2);
         double dDeltaMax = Math.Sqrt(dDeltaX3 * dDeltaX3 + dDeltaY3 * dDeltaY3);
         double dAngle = Math.Atan2(dY3 - dY2, dX3 - dX2);

         // Mirrors the geometry of DrawDifferentialPointWithTolerance so the tails land on the
         // ends of those tolerance bars.
         DrawToleranceTails(dExpY, Math.PI/2, dExpX, dDeltaMin, dDeltaMax, dAngle, GetExpectedOperation(oPoint, oResult));
      }

      private void DrawToleranceTails(double dX, double dAngle, double dExp, double dDeltaMin, double dDeltaMax, double dTolAngle, EResultExpected eOp)
      {
         // Tails are drawn only for expectations of a plain value.
         if (eOp != EResultExpected.Value)
         {
            return;
         }

         double dExpCX = dX + dExp * Math.Cos(dAngle);
         double dExpCY = dExp * Math.Sin(dAngle);
         double dMinCX = dExpCX + dDeltaMin * Math.Cos(dTolAngle);
         double dMinCY = dExpCY + dDeltaMin * Math.Sin(dTolAngle);
         double dMaxCX = dExpCX + dDeltaMax * Math.Cos(dTolAngle);
         double dMaxCY = dExpCY + dDeltaMax * Math.Sin(dTolAngle);

         // Both tails use the bar's direction; AddToleranceTail turns it into the perpendicular on
         // screen.
         AddToleranceTail(dMinCX, dMinCY, dTolAngle);
         AddToleranceTail(dMaxCX, dMaxCY, dTolAngle);
      }

      private void AddToleranceAnnotation(double x1, double y1, double x2, double y2)
      {
         PlotAnnotationLine oLine = new PlotAnnotationLine();

         // Y is scaled here, so callers pass unscaled tolerance endpoints.
         y1 *= m_dYScaleFactor;
         y2 *= m_dYScaleFactor;

         oLine.Point1X = x1;
         oLine.Point1Y = y1;
         oLine.Point2X = x2;
         oLine.Point2Y = y2;

         AdjustScale(x1, y1);
         AdjustScale(x2, y2);

         m_oSettings.ToleranceBars.ApplyToPen(oLine.Pen);
         oLine.Layer = 85;
         plot1.Annotations.Add(oLine);
      }

      /// <summary>
      /// Turns the bar's direction into screen space using pixels per unit on each axis, rotates it
      /// by 90 degrees, and converts it back. Width and height are then chosen so the tail is 8
      /// pixels long: in pixels its length is width times the square root of the sum of the squared
      /// X ratio and the squared Y ratio times the squared tangent.
      /// </summary>
      private void AddToleranceTail(double x, double y, double angle)
      {
         PlotAnnotationLine oLine = new PlotAnnotationLine();

         double xRatio = GetRatio(m_oXAxis, x);
         double yRatio = GetRatio(m_oYAxis, y);

         double angle2 = Math.Atan2(Math.Sin(angle) * yRatio, Math.Cos(angle) * xRatio) + Math.PI/2.0;
         angle = Math.Atan2( Math.Sin(angle2) * xRatio, Math.Cos(angle2) * yRatio);

         double targetHeight = 8;
         double width;
         double height;

         if (Math.Cos(angle) == 0)
         {
            width = 0;
            height = targetHeight;
         }
         else
         {
            double tangent = Math.Tan(angle);
            double temp = xRatio*xRatio + yRatio*yRatio*tangent*tangent;

            width = targetHeight/Math.Sqrt(temp);
            height = width*tangent;
         }

         oLine.X = x;
         // The ratios are taken at the unscaled Y while the line is placed at the scaled Y.
         oLine.Y = y * m_dYScaleFactor;

         oLine.Width = width;
         oLine.Height = height;

         m_oSettings.ToleranceBars.ApplyToPen(oLine.Pen);
         oLine.Layer = 85;
         plot1.Annotations.Add(oLine);
      }

      /// <summary>
      /// Pixels per data unit at that value; if one pixel covers 0.05 units the ratio is 20. On a
      /// log axis it depends on where the value sits.
      /// </summary>
      private double GetRatio(PlotAxis oAxis, double dValue)
      {
         int pixValue = oAxis.ValueToPixels(dValue);
         double span = (oAxis.PixelsToValue(pixValue+1) - oAxis.PixelsToValue(pixValue));
         return 1.0 / span;
      }

      /// <summary>
      /// 0 when the test has no current state, otherwise the mapped state plus one, used to pick
      /// the marker colour.
      /// </summary>
      private int GetMarkerColorIndex()
      {
         int ixColor = 0;
         if (m_oOuterGRT.CurrentState >= 0)
         {
            ixColor = ((int)m_oOuterGRT.ProtocolStateToState(m_oOuterGRT.CurrentState)) + 1;
         }
         return ixColor;
      }

      /// <summary>
      /// The test value is the radius angle in degrees.
      /// </summary>
      protected PlotAnnotationBase MakeImpedanceMarker(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         PlotAnnotationLine oRadialMarker = MakeRadius(GetValue(oPoint, oResult));
         m_oSettings.CurrentPointMarker.ApplyToPen(oRadialMarker.Pen, GetMarkerColorIndex());
         oRadialMarker.Layer = 60;
         plot1.Annotations.Add(oRadialMarker);

         return oRadialMarker;
      }

      protected PlotAnnotationBase MakeTimeMarker(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         double dValue = GetValue(oPoint, oResult);
         return MakeVerticalMarker(dValue);
      }

      protected PlotAnnotationBase MakeDifferentialMarker(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         double dValue = GetValue(oPoint, oResult);
         double dExpected = GetExpected(oPoint, oResult);
         // Without a result the expected value stands in for the actual one when placing the X.
         double dActual = (oResult == null) ? dExpected : oResult.Actual;
         double dValueX = ((ResponseTestSearchBase)CurrentGRT.ResponseTest).DifferentialInfo.CalculateX(dValue, dActual, dExpected);

         return MakeVerticalMarker(dValueX);
      }

      /// <summary>
      /// Spans the Y axis range at the moment of creation, so it must be made after UpdateAxes, as
      /// UpdateAll does.
      /// </summary>
      private PlotAnnotationBase MakeVerticalMarker(double x)
      {
         PlotAnnotationLine oLine = new PlotAnnotationLine();

         oLine.Point1X = x;
         oLine.Point1Y = m_oYAxis.Min;
         oLine.Point2X = x;
         oLine.Point2Y = m_oYAxis.Max;

         m_oSettings.CurrentPointMarker.ApplyToPen(oLine.Pen, GetMarkerColorIndex());
         oLine.Layer = 60;
         plot1.Annotations.Add(oLine);

         return oLine;
      }

      /// <summary>
      /// Draws radii at the line angle and at the opposite angle, and marks the line impedance as a
      /// point in the fail channel at its resistance and reactance.
      /// </summary>
      protected void MakeProtectedLineMarker(VectorFormulaImpedance oLineImpedncae)
      {
         if (oLineImpedncae == null)
         {
            return;
         }

         PlotAnnotationLine oRadialMarker = MakeRadius(oLineImpedncae.CurrentValue2);

         m_cProtectedLine = new PlotAnnotationBaseCollection();

         m_oSettings.ProtectedLine.ApplyToPen(oRadialMarker.Pen);
         oRadialMarker.Layer = 60;
         m_cProtectedLine.Add(oRadialMarker);
         plot1.Annotations.Add(oRadialMarker);

         PlotAnnotationLine oRadialMarkerOpposite = MakeRadius(180.0+oLineImpedncae.CurrentValue2);
         m_oSettings.ProtectedLine.ApplyToPen(oRadialMarkerOpposite.Pen);
         oRadialMarkerOpposite.Layer = 60;
         m_cProtectedLine.Add(oRadialMarkerOpposite);
         plot1.Annotations.Add(oRadialMarkerOpposite);

         m_oFailChan.AddXY( oLineImpedncae.Resistance, oLineImpedncae.Reactance);
      }

      private void UpdateOrigins()
      {
         m_oSettings.XAxisOrigin.ApplyToPen(m_oXOrigin.Line);
         m_oSettings.YAxisOrigin.ApplyToPen(m_oYOrigin.Line);
      }

      /// <summary>
      /// Ends the radius where the ray leaves the visible range. At 45 degrees with X from -10 to
      /// 10 and Y from -5 to 5, the two trial values are 10 and 5, and clamping gives the end (5,
      /// 5). At 0 degrees the end is XMax, with Y 0 clamped into the range.
      /// </summary>
      private PlotAnnotationLine MakeRadius(double dAngle)
      {
         PlotAnnotationLine oOut = new PlotAnnotationLine();
         dAngle = dAngle*(Math.PI/180);

         oOut.Point1X = 0;
         oOut.Point1Y = 0;
         oOut.Point2X = 0;
         oOut.Point2Y = 0;

         double dX;
         double dY;

         if (Math.Sin(dAngle) == 0)
         {
            dY = double.MaxValue;
            dX = 0;
         }
         else if (Math.Cos(dAngle) == 0)
         {
            dX = double.MaxValue;
            dY = 0;
         }
         else
         {
            if (Math.Cos(dAngle) >= 0)
            {
               dX = m_oXAxis.Max*Math.Tan(dAngle);
            }
            else
            {
               dX = m_oXAxis.Min*Math.Tan(dAngle);
            }

            if (Math.Sin(dAngle) >= 0)
            {
               dY = m_oYAxis.Max/Math.Tan(dAngle);
            }
            else
            {
               dY = m_oYAxis.Min/Math.Tan(dAngle);
            }
         }

         oOut.Point2X = Math.Min(m_oXAxis.Max, Math.Max(m_oXAxis.Min, dY));
         oOut.Point2Y = Math.Min(m_oYAxis.Max, Math.Max(m_oYAxis.Min, dX));
         return oOut;
      }

      /// <summary>
      /// On a log Y axis, points with Y at or below 0 are dropped entirely; infinite coordinates
      /// are skipped one at a time.
      /// </summary>
      private void AdjustScale(double x, double y)
      {
         if (y <= 0 && m_oLocalSettings.YAxisInfo.IsLogScale)
         {
            return;
         }

         if (!double.IsInfinity(x))
         {
            if (x < m_dAxisXMin)
            {
               m_dAxisXMin = x;
            }

            if (x > m_dAxisXMax)
            {
               m_dAxisXMax = x;
            }
         }
         if (!double.IsInfinity(y))
         {
            if (y < m_dAxisYMin)
            {
               m_dAxisYMin = y;
            }

            if (y > m_dAxisYMax)
            {
               m_dAxisYMax = y;
            }
         }
      }

      /// <summary>
      /// Points without a value are skipped; a value of 0 is also skipped, except for impedance and
      /// for phase tests where 0 is a real angle.
      /// </summary>
      private bool IgnorePoint(TestPoint oPoint, ResultInfoTestPointValue oResult)
      {
         double dValue = GetValue(oPoint, oResult);
         if (dValue == double.MinValue)
         {
            return true;
         }

         return (dValue == 0 && 
                 m_eFunctionType != EFunctionType.Impedance &&
                 m_oOuterGRT.ResponseTest.ActionType != EActionType.Phase);
      }

      /// <summary>
      /// After the loop the variable holds the distance from the origin to the farthest corner,
      /// which bounds the outermost circle.
      /// </summary>
      private void MakePolarGrid()
      {
         double dKeyAngleMin = 0.0;
         double dKeyAngleMax = 360.0;
         double dKeyAngleDelta = 10.0;
         double dMin = 0.0;

         dMin = Math.Max(dMin, m_oXAxis.Min*m_oXAxis.Min + m_oYAxis.Min*m_oYAxis.Min);
         dMin = Math.Max(dMin, m_oXAxis.Min*m_oXAxis.Min + m_oYAxis.Max*m_oYAxis.Max);
         dMin = Math.Max(dMin, m_oXAxis.Max*m_oXAxis.Max + m_oYAxis.Min*m_oYAxis.Min);
         dMin = Math.Max(dMin, m_oXAxis.Max*m_oXAxis.Max + m_oYAxis.Max*m_oYAxis.Max);

         dMin = Math.Sqrt(dMin);

         double dInnerRadius = double.PositiveInfinity;
         // When an axis range excludes zero, the inner radius is the nearest edge of that range;
         // the angle range is narrowed only then, and otherwise radii run every 10 degrees over a
         // full turn.
         if (m_oXAxis.Min < 0 && m_oXAxis.Max < 0 || m_oXAxis.Min > 0 && m_oXAxis.Max > 0)
         {
            dInnerRadius = Math.Min(dInnerRadius, Math.Abs(m_oXAxis.Min));
            dInnerRadius = Math.Min(dInnerRadius, Math.Abs(m_oXAxis.Max));
         }
         if (m_oYAxis.Min < 0 && m_oYAxis.Max < 0 || m_oYAxis.Min > 0 && m_oYAxis.Max > 0)
         {
            dInnerRadius = Math.Min(dInnerRadius, Math.Abs(m_oYAxis.Min));
            dInnerRadius = Math.Min(dInnerRadius, Math.Abs(m_oYAxis.Max));
         }

         if (double.IsPositiveInfinity(dInnerRadius))
         {
            dInnerRadius = 0;
         }
         else
         {
            CalculateMinMaxAngles(ref dKeyAngleMin, ref dKeyAngleMax);
            dKeyAngleDelta = CalculateDelta(dKeyAngleMin, dKeyAngleMax, 25);
            dKeyAngleMin = dKeyAngleDelta * (int)(dKeyAngleMin/dKeyAngleDelta);
         }

         int ixCircle = 0;
         // For X 2 to 8 and Y -3 to 3 the outer radius is about 8.54, the step comes out as 0.5,
         // and circles run from 2 to 8.5.
         double dDelta = CalculateDelta(dInnerRadius, dMin, 25);
         dInnerRadius = dDelta*(int)(dInnerRadius/dDelta);
         if (dInnerRadius == 0)
         {
            dInnerRadius = dDelta;
         }

         double dCircleRadius = dInnerRadius;

         while (dCircleRadius <= dMin)
         {
            PlotAnnotationArc oArc = new PlotAnnotationArc();
            oArc.X = 0;
            oArc.Y = 0;
            oArc.Width = 2*dCircleRadius;
            oArc.Height = 2*dCircleRadius;
            oArc.StartAngle = 0;
            oArc.SweepAngle = 360;
            m_oSettings.PolarGrid.ApplyToPen(oArc.Pen);
            oArc.Layer = 0;
            oArc.Name = "PolarCircle_" + (ixCircle++);
            plot1.Annotations.Add(oArc);
            m_cPolarGrid.Add(oArc);
            dCircleRadius += dDelta;
         }

         ixCircle = 0;
         double dAngle = dKeyAngleMin;
         while (dAngle < dKeyAngleMax)
         {
            PlotAnnotationLine oRadial = MakeRadius(dAngle);
            m_oSettings.PolarGrid.ApplyToPen(oRadial.Pen);
            oRadial.Name = "PolarRadius_" + (ixCircle++);
            plot1.Annotations.Add(oRadial);
            m_cPolarGrid.Add(oRadial);
            dAngle += dKeyAngleDelta;
         }
      }

      /// <summary>
      /// Steps through 0.01, 0.05, 0.1, 0.5, 1, 5, 10 and so on, alternately multiplying by 5 and
      /// by 2, and returns the first step at least the range divided by iLimit.
      /// </summary>
      private double CalculateDelta(double dMin, double dMax, int iLimit)
      {
         double dDelta = 0.01;
         bool bX2 = false;
         while (dDelta < (dMax - dMin)/iLimit)
         {
            if (bX2)
            {
               dDelta *= 2;
            }
            else
            {
               dDelta *= 5;
            }
            bX2 = !bX2;
         }

         return dDelta;
      }

      /// <summary>
      /// Finds the corners of the visible box that bound it in angle, using the same strict sign
      /// tests MakePolarGrid uses, so each call it makes lands in one of the branches. For X 2 to 8
      /// and Y -3 to 3 this gives about -56.3 to 56.3 degrees.
      /// </summary>
      private void CalculateMinMaxAngles(ref double dMinAngle, ref double dMaxAngle)
      {
         double dXA0 = m_oXAxis.Min;
         double dXA1 = m_oXAxis.Max;
         double dYA0 = m_oYAxis.Min;
         double dYA1 = m_oYAxis.Max;

         if (dXA0 > 0 && dXA1 > 0)
         {
            if (dYA0 > 0 && dYA1 > 0)
            {
               dMinAngle = Math.Atan2(dYA0, dXA1);
               dMaxAngle = Math.Atan2(dYA1, dXA0);
            }
            else if (dYA0 < 0 && dYA1 < 0)
            {
               dMinAngle = Math.Atan2(dYA0, dXA0);
               dMaxAngle = Math.Atan2(dYA1, dXA1);
            }
            else
            {
               dMinAngle = Math.Atan2(dYA0, dXA0);
               dMaxAngle = Math.Atan2(dYA1, dXA0);
            }
         }
         else if (dXA0 < 0 && dXA1 < 0)
         {
            if (dYA0 > 0 && dYA1 > 0)
            {
               dMinAngle = Math.Atan2(dYA1, dXA1);
               dMaxAngle = Math.Atan2(dYA0, dXA0);
            }
            else if (dYA0 < 0 && dYA1 < 0)
            {
               dMinAngle = Math.Atan2(dYA1, dXA0);
               dMaxAngle = Math.Atan2(dYA0, dXA1);
            }
            else
            {
               dMinAngle = Math.Atan2(dYA1, dXA1);
               dMaxAngle = Math.Atan2(dYA0, dXA1);
            }
         }
         else if (dYA0 > 0 && dYA1 > 0)
         {
            dMinAngle = Math.Atan2(dYA0, dXA1);
            dMaxAngle = Math.Atan2(dYA0, dXA0);
         }
         else if (dYA0 < 0 && dYA1 < 0)
         {
            dMinAngle = Math.Atan2(dYA1, dXA0);
            dMaxAngle = Math.Atan2(dYA1, dXA1);
         }

         dMinAngle = dMinAngle*(180/Math.PI);
         dMaxAngle = dMaxAngle*(180/Math.PI);

         // Boxes left of the origin can give a minimum above the maximum: for X -8 to -2 and Y -3
         // to 3 the minimum 123.7 becomes -236.3, below the maximum of -123.7.
         if (dMinAngle > dMaxAngle)
         {
            dMinAngle = dMinAngle - 360;
         }
      }

      private void ClearPolarGrid()
      {
         foreach (PlotAnnotationBase oAnnotation in m_cPolarGrid)
         {
            plot1.Annotations.Remove(oAnnotation);
         }

         m_cPolarGrid.Clear();
      }

      private void ClearProtectedLine()
      {
         if (m_cProtectedLine == null)
         {
            return;
         }

         // Only annotations still on the plot are removed, since Clear may already have removed
         // them.
         foreach (PlotAnnotationBase oAnnotation in m_cProtectedLine)
         {
            if (plot1.Annotations.Contains(oAnnotation))
            {
               plot1.Annotations.Remove(oAnnotation);
            }
         }

         m_cProtectedLine.Clear();
         // The protected-line point is stored in the fail channel. It is removed with the rest of
         // the plot data when UpdatePlot clears the plot.
      }

      /// <summary>
      /// The item order fixes the indices ShowPopupAxisMenu uses: log 0, log-log 1, auto 2, auto
      /// all 3, manual 4, aspect 5.
      /// </summary>
      private void BuildAxisPopupMenu()
      {
         ParentBarItem oMenu = new ParentBarItem();

         oMenu.Items.Add(MenuHelper.CreateItem(SR.AxisMenuItem_LogX, new EventHandler(axisMenuItem_click), EAxisMenu.Log));                              
         oMenu.Items.Add(MenuHelper.CreateItem(SR.AxisMenuItem_LogLog, new EventHandler(axisMenuItem_click), EAxisMenu.LogLog));                              
         oMenu.Items.Add(MenuHelper.CreateItem(SR.AxisMenuItem_AutoScaleX, new EventHandler(axisMenuItem_click), EAxisMenu.Auto));                                                                 
         oMenu.Items.Add(MenuHelper.CreateItem(SR.AxisMenuItem_AutoScaleAll, new EventHandler(axisMenuItem_click), EAxisMenu.AutoAll));
         oMenu.Items.Add(MenuHelper.CreateItem(SR.AxisMenuItem_ManualX, new EventHandler(axisMenuItem_click), EAxisMenu.Manual));
         oMenu.Items.Add(MenuHelper.CreateItem(SR.AxisMenuItem_Aspect11, new EventHandler(axisMenuItem_click), EAxisMenu.Aspect11));
         oMenu.SeparatorIndices.AddRange(new int[]{2,5});

         m_oAxisPopupMenu = new PopupMenu();
         m_oAxisPopupMenu.ParentBarItem = oMenu;
      }

      private void ShowPopupAxisMenu(bool bIsXAxis, MouseEventArgs e)
      {
         // The axis is stored in the menu's Tag for axisMenuItem_click to read.
         m_oAxisPopupMenu.ParentBarItem.Tag = bIsXAxis;

         if(bIsXAxis)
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

         LocalPlotAxisInfo info = bIsXAxis ? m_oLocalSettings.XAxisInfo : m_oLocalSettings.YAxisInfo;
         // Both log items are hidden when the axis does not allow a log scale; their check state
         // is then left as it was.
         bool bLogEnabled = info.EnableLogAxis;
         m_oAxisPopupMenu.ParentBarItem.Items[0].Visible = bLogEnabled;
         m_oAxisPopupMenu.ParentBarItem.Items[1].Visible = bLogEnabled;
         if(bLogEnabled)
         {
            m_oAxisPopupMenu.ParentBarItem.Items[0].Checked = info.IsLogScale;
            m_oAxisPopupMenu.ParentBarItem.Items[1].Checked = m_oLocalSettings.XAxisInfo.IsLogScale && m_oLocalSettings.YAxisInfo.IsLogScale;
         }
         m_oAxisPopupMenu.ParentBarItem.Items[2].Checked = info.IsAutoRange;
         m_oAxisPopupMenu.ParentBarItem.Items[3].Checked = m_oLocalSettings.XAxisInfo.IsAutoRange && m_oLocalSettings.YAxisInfo.IsAutoRange;
         m_oAxisPopupMenu.ParentBarItem.Items[4].Checked = !info.IsAutoRange;
         m_oAxisPopupMenu.ParentBarItem.Items[5].Visible = m_oLocalSettings.EnableFixedAspectRatio;
         m_oAxisPopupMenu.ParentBarItem.Items[5].Checked = m_oLocalSettings.FixAspectRatio;
         // The location is kept so the manual scale dialog opens where the menu was shown.
         m_oAxisMenuLocation = TopLevelControl.PointToClient(plot1.PointToScreen(new Point(e.X, e.Y)));

         m_oAxisPopupMenu.Show(TopLevelControl, m_oAxisMenuLocation);
      }

      private void MoveCrosshairCursor(MouseEventArgs e)
      {
         if (m_oCrosshairCursor.Line.Visible)
         {
            // Values are rounded to two decimals before positioning; positions at or beyond the
            // edges leave that pointer where it was.
            double dHorizontalPercent = m_oXAxis.ValueToPercent(Math.Round(m_oXAxis.GetMouseValue(e), 2));        
            double dVerticalPercent = m_oYAxis.ValueToPercent(Math.Round(m_oYAxis.GetMouseValue(e), 2));

            if (dHorizontalPercent > 0 && dHorizontalPercent < 1)
            {
               m_oCrosshairCursor.Pointer1.Position = dHorizontalPercent;
            }

            if (dVerticalPercent > 0 && dVerticalPercent < 1)
            {
               m_oCrosshairCursor.Pointer2.Position = dVerticalPercent;
            }
         }
      }

      /// <summary>
      /// Shows the first hit only; values use the format 0.### so 1.23456 reads 1.235, and Y is the
      /// plotted value, after scaling.
      /// </summary>
      private void ShowTooltip(MouseEventArgs e)
      {
          foreach (PlotAnnotationText oTootip in m_cTooltipAnnotations)
          {
             if (oTootip.HitTest(e))
             {
               int iPixelX = m_oXAxis.ValueToPixels(oTootip.X);
               int iPixelY = m_oYAxis.ValueToPixels(oTootip.Y);
               string sToolTip =  " X: " + oTootip.X.ToString("0.###  ") + "\n"  + 
                                  " Y: " + oTootip.Y.ToString("0.###  ");
               
               toolTip1.Hide(this);
               toolTip1.Show(sToolTip, this, e.X - 35, e.Y - 35, 3000);
               return;
             }
          }
      }

      private void BuildPlotPopupMenu()
      {
         ParentBarItem oMenu = MenuHelper.CreateParentItem(string.Empty);

         // The protected-line item exists only for device functions, which is why it sits at index
         // 2 only then.
         bool bSupportsProtectedLine = (m_ePlotUsage == EPlotUsage.DeviceFunctions);
         oMenu.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Clipboard, new EventHandler(dataviewContextMenu_ItemClick), EContextMenu.Clipboard));
         oMenu.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Export, new EventHandler(dataviewContextMenu_ItemClick), EContextMenu.Export));
         if(bSupportsProtectedLine)
         {
            oMenu.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Protected, new EventHandler(dataviewContextMenu_ItemClick), EContextMenu.ProtectedLine));
         }
         oMenu.Items.Add(MenuHelper.CreateItem(SR.PlotContextMenu_Properties, new EventHandler(dataviewContextMenu_ItemClick), EContextMenu.Properties));
         oMenu.SeparatorIndices.Add(1);
         oMenu.SeparatorIndices.Add(2);
         oMenu.SeparatorIndices.Add(3);

         if (m_bProtectedLine && bSupportsProtectedLine)
         {
            oMenu.Items[2].Checked = true;
         }

         m_oDataViewPopupMenu = new PopupMenu();
         m_oDataViewPopupMenu.ParentBarItem = oMenu;
      }

      #region Component Designer generated code

      /// <summary>
      /// Container for the tooltip; Dispose releases it.
      /// </summary>
      private IContainer components;
      private Plot plot1;
      private ToolTip toolTip1;

      /// <summary>
      /// The channel names set here are the keys InitializePlotElements uses, and the origin
      /// references of 10 are replaced with 0 there.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY1 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY2 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY3 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY4 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY5 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY6 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY7 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY8 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotChannelTraceXY plotChannelTraceXY9 = new Iocomp.Classes.PlotChannelTraceXY();
         Iocomp.Classes.PlotDataCursorXY plotDataCursorXY1 = new Iocomp.Classes.PlotDataCursorXY();
         Iocomp.Classes.PlotDataView plotDataView1 = new Iocomp.Classes.PlotDataView();
         Iocomp.Classes.PlotLabelBasic plotLabelBasic1 = new Iocomp.Classes.PlotLabelBasic();
         Iocomp.Classes.PlotLimitLineX plotLimitLineX1 = new Iocomp.Classes.PlotLimitLineX();
         Iocomp.Classes.PlotLimitLineY plotLimitLineY1 = new Iocomp.Classes.PlotLimitLineY();
         Iocomp.Classes.PlotXAxis plotXAxis1 = new Iocomp.Classes.PlotXAxis();
         Iocomp.Classes.PlotYAxis plotYAxis1 = new Iocomp.Classes.PlotYAxis();
         this.plot1 = new Iocomp.Instrumentation.Plotting.Plot();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.SuspendLayout();
         // 
         // plot1
         // 
         this.plot1.LoadingBegin();
         this.plot1.BackColor = System.Drawing.Color.Transparent;
         this.plot1.Border.Margin = 0;
         this.plot1.Border.Style = Iocomp.Types.BorderStyleControl.Raised;
         this.plot1.Border.ThicknessDesired = 5;
         plotChannelTraceXY1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
         plotChannelTraceXY1.ContextMenuEnabled = false;
         plotChannelTraceXY1.LegendName = "Pass Point(s)";
         plotChannelTraceXY1.Name = "Pass";
         plotChannelTraceXY1.TitleText = "Pass";
         plotChannelTraceXY1.UserCanEdit = false;
         plotChannelTraceXY2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
         plotChannelTraceXY2.ContextMenuEnabled = false;
         plotChannelTraceXY2.LegendName = "Fail Point(s)";
         plotChannelTraceXY2.Name = "Fail";
         plotChannelTraceXY2.TitleText = "Fail";
         plotChannelTraceXY2.UserCanEdit = false;
         plotChannelTraceXY3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
         plotChannelTraceXY3.ContextMenuEnabled = false;
         plotChannelTraceXY3.Markers.Size = 1;
         plotChannelTraceXY3.Name = "Expected";
         plotChannelTraceXY3.TitleText = "Expected";
         plotChannelTraceXY3.Trace.Color = System.Drawing.Color.Blue;
         plotChannelTraceXY3.UserCanEdit = false;
         plotChannelTraceXY4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
         plotChannelTraceXY4.ContextMenuEnabled = false;
         plotChannelTraceXY4.Markers.Fill.Brush.Visible = false;
         plotChannelTraceXY4.Markers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
         plotChannelTraceXY4.Markers.Style = Iocomp.Types.PlotMarkerStyle.X;
         plotChannelTraceXY4.Name = "NoOpPass";
         plotChannelTraceXY4.TitleText = "NoOpPass";
         plotChannelTraceXY4.UserCanEdit = false;
         plotChannelTraceXY5.Color = System.Drawing.Color.Red;
         plotChannelTraceXY5.ContextMenuEnabled = false;
         plotChannelTraceXY5.Markers.Fill.Brush.Visible = false;
         plotChannelTraceXY5.Markers.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
         plotChannelTraceXY5.Markers.Style = Iocomp.Types.PlotMarkerStyle.X;
         plotChannelTraceXY5.Name = "NoOpFail";
         plotChannelTraceXY5.TitleText = "NoOpFail";
         plotChannelTraceXY5.UserCanEdit = false;
         plotChannelTraceXY6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
         plotChannelTraceXY6.ContextMenuEnabled = false;
         plotChannelTraceXY6.Markers.Fill.Brush.Visible = false;
         plotChannelTraceXY6.Markers.ForeColor = System.Drawing.Color.Blue;
         plotChannelTraceXY6.Markers.Style = Iocomp.Types.PlotMarkerStyle.X;
         plotChannelTraceXY6.Name = "NoOpExpected";
         plotChannelTraceXY6.TitleText = "NoOpExpected";
         plotChannelTraceXY6.UserCanEdit = false;
         plotChannelTraceXY6.VisibleInLegend = false;
         plotChannelTraceXY7.Color = System.Drawing.Color.Green;
         plotChannelTraceXY7.ContextMenuEnabled = false;
         plotChannelTraceXY7.Enabled = false;
         plotChannelTraceXY7.LegendName = "Characteristic/Zone 1";
         plotChannelTraceXY7.Markers.Visible = false;
         plotChannelTraceXY7.Name = "ExpectedLine";
         plotChannelTraceXY7.TitleText = "ExpectedLine";
         plotChannelTraceXY7.Trace.Visible = true;
         plotChannelTraceXY7.UserCanEdit = false;
         plotChannelTraceXY7.VisibleInLegend = false;
         plotChannelTraceXY8.Color = System.Drawing.Color.LimeGreen;
         plotChannelTraceXY8.ContextMenuEnabled = false;
         plotChannelTraceXY8.Enabled = false;
         plotChannelTraceXY8.Markers.Visible = false;
         plotChannelTraceXY8.Name = "ExtendedLine";
         plotChannelTraceXY8.TitleText = "ExtendedLine";
         plotChannelTraceXY8.Trace.Visible = true;
         plotChannelTraceXY8.UserCanEdit = false;
         plotChannelTraceXY8.VisibleInLegend = false;
         plotChannelTraceXY9.Color = System.Drawing.Color.Lime;
         plotChannelTraceXY9.ContextMenuEnabled = false;
         plotChannelTraceXY9.Enabled = false;
         plotChannelTraceXY9.Markers.Visible = false;
         plotChannelTraceXY9.Name = "ActualLine";
         plotChannelTraceXY9.TitleText = "ActualLine";
         plotChannelTraceXY9.Trace.Color = System.Drawing.Color.Blue;
         plotChannelTraceXY9.Trace.Visible = true;
         plotChannelTraceXY9.UserCanEdit = false;
         plotChannelTraceXY9.VisibleInLegend = false;
         this.plot1.Channels.Add(plotChannelTraceXY1);
         this.plot1.Channels.Add(plotChannelTraceXY2);
         this.plot1.Channels.Add(plotChannelTraceXY3);
         this.plot1.Channels.Add(plotChannelTraceXY4);
         this.plot1.Channels.Add(plotChannelTraceXY5);
         this.plot1.Channels.Add(plotChannelTraceXY6);
         this.plot1.Channels.Add(plotChannelTraceXY7);
         this.plot1.Channels.Add(plotChannelTraceXY8);
         this.plot1.Channels.Add(plotChannelTraceXY9);
         plotDataCursorXY1.CanFocus = false;
         plotDataCursorXY1.Color = System.Drawing.Color.DarkOrchid;
         plotDataCursorXY1.ContextMenuEnabled = false;
         plotDataCursorXY1.Enabled = false;
         plotDataCursorXY1.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
         plotDataCursorXY1.Hint.Font = new System.Drawing.Font("Tahoma", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         plotDataCursorXY1.Name = "Data-Cursor 1";
         plotDataCursorXY1.StyleMenuItems.ShowDeltaX = false;
         plotDataCursorXY1.StyleMenuItems.ShowDeltaY = false;
         plotDataCursorXY1.StyleMenuItems.ShowInverseDeltaX = false;
         plotDataCursorXY1.TitleText = "Data-Cursor 1";
         plotDataCursorXY1.UserCanEdit = false;
         plotDataCursorXY1.Visible = true;
         this.plot1.DataCursors.Add(plotDataCursorXY1);
         plotDataView1.AxesControlEnabled = false;
         plotDataView1.ContextMenuEnabled = false;
         plotDataView1.FillInside.Brush.SolidColor = System.Drawing.Color.WhiteSmoke;
         plotDataView1.FillInside.Brush.Visible = true;
         plotDataView1.FillInside.Pen.Color = System.Drawing.Color.Black;
         plotDataView1.FillOutside.Brush.GradientStartColor = System.Drawing.Color.Azure;
         plotDataView1.FillOutside.Brush.GradientStopColor = System.Drawing.Color.AliceBlue;
         plotDataView1.Name = "Data-View 1";
         plotDataView1.TitleText = "Data-View 1";
         plotDataView1.UserCanEdit = false;
         this.plot1.DataViews.Add(plotDataView1);
         this.plot1.DefaultGridLineColor = System.Drawing.Color.PaleGoldenrod;
         this.plot1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.plot1.ForeColor = System.Drawing.Color.Black;
         plotLabelBasic1.DockMargin = 1;
         plotLabelBasic1.DockOrder = 0;
         plotLabelBasic1.DockStyle = Iocomp.Types.PlotDockStyleAll.TopLeft;
         plotLabelBasic1.Name = "PlotLabel";
         plotLabelBasic1.Text = "$Plot Label";
         plotLabelBasic1.TitleText = "Label 1";
         this.plot1.Labels.Add(plotLabelBasic1);
         plotLimitLineX1.CanFocus = false;
         plotLimitLineX1.Color = System.Drawing.Color.Cyan;
         plotLimitLineX1.ContextMenuEnabled = false;
         plotLimitLineX1.Enabled = false;
         plotLimitLineX1.Layer = 5;
         plotLimitLineX1.Name = "X-Origin";
         plotLimitLineX1.UserCanEdit = false;
         plotLimitLineX1.XReference = 10;
         plotLimitLineY1.CanFocus = false;
         plotLimitLineY1.Color = System.Drawing.Color.Cyan;
         plotLimitLineY1.ContextMenuEnabled = false;
         plotLimitLineY1.Enabled = false;
         plotLimitLineY1.Layer = 5;
         plotLimitLineY1.Name = "Y-Origin";
         plotLimitLineY1.UserCanEdit = false;
         plotLimitLineY1.YReference = 10;
         this.plot1.Limits.Add(plotLimitLineX1);
         this.plot1.Limits.Add(plotLimitLineY1);
         this.plot1.Location = new System.Drawing.Point(0, 0);
         this.plot1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
         this.plot1.Name = "plot1";
         this.plot1.Size = new System.Drawing.Size(645, 505);
         this.plot1.TabIndex = 14;
         plotXAxis1.CanFocus = false;
         plotXAxis1.ContextMenuEnabled = false;
         plotXAxis1.DockOrder = 0;
         plotXAxis1.Name = "X-Axis 1";
         plotXAxis1.ScaleDisplay.Margin = 0;
         plotXAxis1.Title.MarginSpacing = 0;
         plotXAxis1.Title.Text = "$X-Axis 1";
         plotXAxis1.Title.Visible = true;
         plotXAxis1.Tracking.Enabled = false;
         plotXAxis1.UserCanEdit = false;
         this.plot1.XAxes.Add(plotXAxis1);
         plotYAxis1.CanFocus = false;
         plotYAxis1.ContextMenuEnabled = false;
         plotYAxis1.DockOrder = 0;
         plotYAxis1.Name = "Y-Axis 1";
         plotYAxis1.ScaleDisplay.Margin = 0;
         plotYAxis1.ScaleDisplay.TextWidthMinValue = 3;
         plotYAxis1.Title.MarginSpacing = 0;
         plotYAxis1.Title.Text = "$Y-Axis 1";
         plotYAxis1.Title.TextLayout.AlignmentHorizontal.Margin = 0;
         plotYAxis1.Title.TextLayout.AlignmentVertical.Margin = 0;
         plotYAxis1.Title.Visible = true;
         plotYAxis1.Tracking.Enabled = false;
         plotYAxis1.UserCanEdit = false;
         this.plot1.YAxes.Add(plotYAxis1);
         this.plot1.LoadingEnd();
         // 
         // toolTip1
         // 
         this.toolTip1.AutoPopDelay = 5000;
         this.toolTip1.InitialDelay = 0;
         this.toolTip1.ReshowDelay = 100;
         this.toolTip1.ShowAlways = true;
         // 
         // GRTPointsPlot
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.Controls.Add(this.plot1);
         this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
         this.Name = "TestPointsPlot";
         this.Size = new System.Drawing.Size(645, 505);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
   }
}
