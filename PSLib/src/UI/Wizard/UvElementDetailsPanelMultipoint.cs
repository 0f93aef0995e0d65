using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Grid;
using Obsaro.F6;
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;

namespace Obsaro.PSLib.UI.Wizard
{
   /// <summary>
   /// This subclass of WizardInnerPanelBase is used when the method info instance stores multi-point data.
   /// </summary>
   public partial class UvElementDetailsPanelMultipoint : WizardInnerPanelBase, ICellChangeListener, Obsaro.UI.LeafPanels.ILeafControlHost
   {
      // grid indices
      const int INS = 1;
      const int NUM = 2;
      const int CUR = 3;
      const int OPR = 4;
      const int TIM = 5;
      const int DEL = 6;
      /// <summary>
      /// The first test point goes in grid row 4, below the three frozen header rows (banner,
      /// header, sub-header) set up in InitializeGrid and the designer.
      /// </summary>
      const int s_ixRow1stPoint = 4;

      // Other Literals.
      const string ADDBTN = "AddBtn";
      const string DELBTN = "DelBtn";

      private WizMethodInfoBase m_oMethodInfo;
      private bool m_bIsCombinedTiming;

      /// <summary>
      /// Default constructor allowing the wizard to use it via reflection.
      /// </summary>
      public UvElementDetailsPanelMultipoint() : this(null, true)
      {

      }

      /// <summary>
      /// Constructor
      /// </summary>
      public UvElementDetailsPanelMultipoint(WizMethodInfoBase oMethodInfo, bool bIsCombinedTiming)
         : base()
      {
         m_bIsCombinedTiming = bIsCombinedTiming;
         m_oMethodInfo = oMethodInfo;
         if (oMethodInfo != null)
         {
            // In combined timing the first element of the parent group supplies the characteristic
            // flag; otherwise the method's own element does.
            m_oElement = bIsCombinedTiming
               ? oMethodInfo.ParentGroup.Elements[0]
               : oMethodInfo.ParentElement;
         }
         InitializeComponent();

         InitializeGrid();
         InitializeLiterals();

         chkUseMultiple.CheckedChanged += new EventHandler(chkUseMultiple_CheckedChanged);
         grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
      }

      /// <summary>
      /// Override the OnLayout to ensure we're consistent when re-laid out.
      /// </summary>
      protected override void OnLayout(LayoutEventArgs e)
      {
         base.OnLayout(e);
         DoLayout();
      }

      private void grid1_SizeChanged(object sender, EventArgs e)
      {
         DoLayout();
      }

      private void chkUseMultiple_CheckedChanged(object sender, EventArgs e)
      {
         if (m_bIgnoreCheckChange)
         {
            return;
         }

         // Changing this alters how values are shown, so the change is reported to rebuild the
         // grid and plot.
         m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
         NotifyModelChanged(true);
      }

      /// <summary>
      /// Configures the grid, sets the columns, headers, and formatting
      /// </summary>
      private void InitializeGrid()
      {
         grid1.UseNewLayoutApproach = true;
         grid1.BeginUpdate();
         // Rows 1 to 3 are headers; point rows are added in ResyncGridToModel.
         grid1.RowCount = 4;

         grid1.HideRows[0] = grid1.HideCols[0] = true;	// hide the left margin

         grid1.ColWidths[INS] = grid1.ColWidths[DEL] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
         grid1.Rows.FrozenCount = 3;

         grid1.SetButtonBinding(3, INS, this,
                                -1, ECustomCellModel.ImageButton,
                                ADDBTN);

         grid1.EndUpdate();

         // layout the grid in the panel.
         grid1.Location = new System.Drawing.Point(20, 40);
         grid1.Width = grid1.ExactWidth + 30;
      }

      private void InitializeLiterals()
      {
      }

      /// <summary>
      /// Resyncs the grid, title, check box and plot to the model.
      /// </summary>
      protected override void ResyncToModel()
      {
         ResyncMultipleExpectedValues(m_oMethodInfo, m_bIsCombinedTiming);

         ResyncSingleGridToModel(grid1);

         lblTitle.Text = Title;

         if (m_oMethodInfo != null)
         {
            // The flag stops the handler from writing the loaded value back into the model and
            // raising a model change.
            m_bIgnoreCheckChange = true;
            chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
            m_bIgnoreCheckChange = false;
         }
               
         // plot points
         ResyncPlotToModel(pltPoints, m_oMethodInfo, m_bIsCombinedTiming);
      }

      protected override void ResyncGridToModel(BoundGrid oGrid)
      {
         // clear stale enum rows.
         grid1.RowCount = 3;

         int nPointCount = m_oMethodInfo.TestPoints.Count;
         grid1.RowCount += nPointCount;

         // for characteristic elements, add OC/CO, Trip/Open capability...
         if (m_oElement.HasCharacteristic)
         {
            grid1.SetBaseStyle(EGridBaseStyle.EnumCell, GridRangeInfo.Cols(OPR, TIM));
         }

         string sValueFormat = GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting);

         // now we set the text and # of points automatically
         for (int ix = 0; ix < nPointCount; ix++)
         {
            int ixRow = s_ixRow1stPoint + ix;
            WizTestPoint oPoint = m_oMethodInfo.TestPoints[ix];
            // test point id
            grid1.SetCellValue(ixRow, NUM, 1 + ix);

            // Current value.
            grid1.SetDecimalBinding(ixRow, CUR, this, null,
                  oPoint, "Value",
                  sValueFormat);

            // With a characteristic the operation is shown as text rather than an editable choice.
            if (m_oElement.HasCharacteristic)
            {
               grid1.SetCellValue(ixRow, OPR, F6Shared.Localizer.EnumString(typeof(EResultExpected), oPoint.Operation));
            }
            else
            {
               grid1.SetEnumBinding(ixRow, OPR, this, null,
                  oPoint, "Operation",
                  F6Shared.Localizer, typeof(EResultExpected));
            }

            // Only a Nominal operation has an expected time; other operations show a blank time
            // cell.
            if (oPoint.Operation != EResultExpected.Greater)
            {
               grid1.SetCellValue(ixRow, TIM, string.Empty);
            }
            else
            {
               // Expected time
               grid1.SetTimeUnitsBinding(ixRow, TIM, this, null,
                                         oPoint, "ExpectedTime",
                                         ETimeBindingUnits.Seconds,
                                         ProtSuite.SessionF6Preferences,
                                         Model.NominalFrequency.Value, false);
               // With a characteristic the time comes from the curve, so the cell is shown but not
               // editable.
               grid1.SetCellReadOnly(ixRow, TIM, m_oElement.HasCharacteristic);
            }

            grid1.SetButtonBinding(ixRow, INS, this, ix,
                                ECustomCellModel.ImageButton,
                                   ADDBTN);

            grid1.SetButtonBinding(ixRow, DEL, this,
                                   ix, ECustomCellModel.DropDownButton,
                                   DELBTN);

         }

      }

      /// <summary>
      /// Call backs from the grids.
      /// </summary>
      public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
      {
         bool bModelChanged = false;
         switch (sDataMember)
         {
            case ADDBTN:
               // The tag of an add button is the index of the point on its row; the new point goes
               // just after it. The header add button has tag -1, so it inserts at position 0.
               HandleInsertNewPoint(1 + (int)oTag);
               bModelChanged = true;
               break;

            case DELBTN:
               // The tag is the point's index in TestPoints at the time of the last resync, so the
               // grid must be rebuilt after every removal before another delete is handled.
               m_oMethodInfo.TestPoints.RemoveAt((int)oTag);
               bModelChanged = true;
               break;

            // Edits to the current value, operation and expected time are reported as model
            // changes; other edited members notify with false.
            case "Value":
            case "Operation":
            case "ExpectedTime":
               bModelChanged = true;
               break;
         }
         NotifyModelChanged(bModelChanged);
      }

      private void HandleInsertNewPoint(int ixPosition)
      {
         WizTestPoint oNewPoint = new WizTestPoint();
         WizTestPoint oSiblingPoint = null;
         // A new point copies the point just before it, or the first point when inserted at the
         // top, so the user edits from a nearby value. With an empty list it keeps the defaults of
         // WizTestPoint.
         if (ixPosition > 0)
         {
            oSiblingPoint = m_oMethodInfo.TestPoints[ixPosition - 1];
         }
         else if( m_oMethodInfo.TestPoints.Count > 0)
         {
            oSiblingPoint = m_oMethodInfo.TestPoints[0];
         }

         if (oSiblingPoint != null)
         {
            oNewPoint.Value = oSiblingPoint.Value;
            oNewPoint.Operation = oSiblingPoint.Operation;
            oNewPoint.ExpectedTime = oSiblingPoint.ExpectedTime;
         }

         m_oMethodInfo.TestPoints.Insert(ixPosition, oNewPoint);
      }

      /// This panel has some controls whose distance to the bottom edge is fixed, so
      /// the margin at the top right of the grid is calculated to achieve that.
      private void DoLayout()
      {
         if (grid1.UseNewLayoutApproach)
         {
            // The grid's height is capped so its bottom stays 10 pixels above the check box; it
            // never grows past its exact height.
            grid1.FitExactWithinSize(new System.Drawing.Size(grid1.ExactWidth,
               Math.Min(grid1.ExactHeight, chkUseMultiple.Top - 10 - grid1.Top)));
         }
      }
   }
}
