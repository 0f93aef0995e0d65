using System;
using System.ComponentModel;

using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using Obsaro.Preferences;

using Obsaro.F6.Model;
using Obsaro.F6.UI;

using Syncfusion.Windows.Forms.Grid;


namespace Obsaro.F6.UI
{

    /// <summary>
    /// Class that implements the results grid.
    /// </summary>
    public partial class TestPointsOverviewGrid
    {

        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Grid.BoundGrid grid1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }


        #region COM Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method
        /// with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle oSelectionColStyle = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle oPassFailColStyle  = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle oBannerStyle       = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle oValueHeaderStyle  = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle oExpectedHeaderStyle = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle oActualHeaderStyle = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();

            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();

            this.grid1.ActivateCurrentCellBehavior   = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectFocusedElement;
            this.grid1.BreakGroupColsModulo          = 2;
            this.grid1.BreakGroupRowsModulo          = 5;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectCell;
            this.grid1.ColCount                      = 5;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new GridColWidth(0, 35),
            new GridColWidth(1, 25),
            new GridColWidth(2, 85),
            new GridColWidth(3, 76),
            new GridColWidth(4, 67),
            new GridColWidth(5, 26)});
            this.grid1.CountBreakColGroups_L2R       = null;
            this.grid1.CountBreakRowGroups_B2T       = null;
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            GridRangeInfo.Cells(2, 4, 2, 5),
            GridRangeInfo.Cells(1, 2, 1, 4)});
            this.grid1.DefaultColWidth               = 100;
            this.grid1.DefaultRowHeight              = 23;
            this.grid1.ForceGridToExactSize          = false;
            this.grid1.ForceVerticalFitToParent      = false;
            this.grid1.ForeColor                     = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine           = false;
            this.grid1.HMargin                       = 10;
            this.grid1.HorizontalThumbTrack          = true;
            this.grid1.HScrollBehavior               = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel                  = true;
            this.grid1.Location                      = new System.Drawing.Point(3, 3);
            this.grid1.MaxRows                       = -1;
            this.grid1.Name                          = "grid1";
            oSelectionColStyle.Range                  = GridRangeInfo.Col(1);
            oSelectionColStyle.StyleInfo.BaseStyle    = "Invisible";
            oPassFailColStyle.Range                   = GridRangeInfo.Col(5);
            oPassFailColStyle.StyleInfo.BaseStyle     = "Invisible";
            oBannerStyle.Range                        = GridRangeInfo.Cell(1, 2);
            oBannerStyle.StyleInfo.BaseStyle          = "TableBanner";
            oBannerStyle.StyleInfo.Text               = "$Results";
            oValueHeaderStyle.Range                   = GridRangeInfo.Cell(2, 2);
            oValueHeaderStyle.StyleInfo.BaseStyle     = "ColumnHeader2Sortable";
            oValueHeaderStyle.StyleInfo.Text          = "$Value";
            oExpectedHeaderStyle.Range                = GridRangeInfo.Cell(2, 3);
            oExpectedHeaderStyle.StyleInfo.BaseStyle  = "ColumnHeader2";
            oExpectedHeaderStyle.StyleInfo.Text       = "$Expected";
            oActualHeaderStyle.Range                  = GridRangeInfo.Cell(2, 4);
            oActualHeaderStyle.StyleInfo.BaseStyle    = "ColumnHeader2";
            oActualHeaderStyle.StyleInfo.Text         = "$Actual";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            oSelectionColStyle,
            oPassFailColStyle,
            oBannerStyle,
            oValueHeaderStyle,
            oExpectedHeaderStyle,
            oActualHeaderStyle});
            this.grid1.ResizeColsBehavior            = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeColumnMixed | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClickFitColumnWidthToHeaderText | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClickFitColumnWidthToCells;
            this.grid1.RightToLeft                   = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount                      = 8;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new GridRowHeight(0, 21)});
            this.grid1.SerializeCellsBehavior        = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeComposits;
            this.grid1.Size                          = new System.Drawing.Size(322, 220);
            this.grid1.SizingParent                  = this;
            this.grid1.SmartSizeBox                  = false;
            this.grid1.TabIndex                      = 2;
            this.grid1.ThemesEnabled                 = true;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack              = true;
            this.grid1.VMargin                         = 10;
            this.grid1.VScrollBehavior                 = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel                    = true;
            this.grid1.WatermarkString                 = null;
            this.grid1.WrapByColumns                   = false;
            base.Controls.Add(this.grid1);
            
            this.Name     = "ResponseTestPointsOverviewControl";
            this.Size     = new System.Drawing.Size( 378, 278 ); 

            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();

            this.ResumeLayout( false );
        }

        #endregion

    }
}
