/*
 * Shows each enabled over-frequency group of the wizard model as a block of grid rows, and lets
 * the user add, drop and relabel that group's elements. ResyncToModel builds the add-element popup
 * menu on first use and then passes grid1 to the base resync, while ResyncGridToModel clears the
 * grid and calls AddGroup for each enabled group. The cell bindings made in AddGroup name this
 * panel as their listener, so button clicks and text edits come back through CellChanged, keyed by
 * their data member string. Adding takes two steps: CellChanged stores the group on the menu's
 * ParentBarItem.Tag and shows the menu, and MenuAdd_Click later reads that tag to find the group.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.Preferences;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI.Wizard
{
    public class OfElementAddDropPanel  : WizardInnerPanelBase,  ICellChangeListener
    {
        const int               s_ixRow1stGrp   = 2;
        const string            ADD_ELEMENT     = "AddElemnt";
        const string            DROP_ELEMENT    = "DropElemnt";
        const string            ADD_ITOV        = "ITOV";
        const string            ADD_DTOV        = "DTOV";
        PopupMenu               m_oAddMenu;
        /// <summary>
        /// Grid column indices. Column 0 is hidden and only carries the group tag, column 1 holds
        /// the add button and column 6 the delete button.
        /// </summary>
        const int INS = 1, NUM = 2, TYP = 3, LBL = 4, COM = 5, DEL = 6;

        #region Construction

        public OfElementAddDropPanel()
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            DoLayout();
        }

        #endregion Construction

        #region Event Handlers

        /// <summary>
        /// The item tag is one of the two strings given in BuildMenuAddElement, and any tag other
        /// than ADD_ITOV adds a definite-time element.
        /// </summary>
        void MenuAdd_Click(object oSender, EventArgs e)
        {
            object oTag = ((BarItem)oSender).Tag;
            string sType = (string)oTag;
            WizOfGroup oGrp = (WizOfGroup) m_oAddMenu.ParentBarItem.Tag;

            if (sType == ADD_ITOV)
               oGrp.AddElement(EWizElementType.InverseTime);
            else
                oGrp.AddElement(EWizElementType.DefiniteTime);

            NotifyModelChanged(true);
        }
        #endregion Event Handlers

        #region Methods

        void InitializeGrid()
        {
            grid1.BeginUpdate();
            // Row 0 and column 0 are hidden, so row 1 becomes the visible header row, and freezing
            // one row keeps it in place.
            grid1.HideRows[0]  = grid1.HideCols[0] = true;
            grid1.ColWidths[INS]  = grid1.ColWidths[DEL] = StylePreferences.GridButtonCellWidth;
            grid1.Rows.FrozenCount = 1;
            // This runs after InitializeComponent, so it overrides the designer's
            // UseNewLayoutApproach = false.
            grid1.UseNewLayoutApproach = true;
            grid1.EndUpdate();
            this.grid1.Location = new System.Drawing.Point(20, 20);
            this.grid1.Width = this.grid1.ExactWidth + 30;
        }

        void InitializeLiterals()
        {
            
        }

        protected override void ResyncToModel()
        {
            // The menu is created on the first resync, so it exists before any add button can be
            // clicked.
            if (m_oAddMenu == null)
                BuildMenuAddElement();

            ResyncSingleGridToModel(grid1);
        }

        protected override void  ResyncGridToModel(BoundGrid oGrid)
        {
            // Setting RowCount to 1 keeps only the header row. Clearing covered ranges also drops
            // the designer's merged cell in row 2, because AddGroup merges its own title cells.
            int ixRow = grid1.RowCount = 1;
            grid1.ResetCoveredRanges();

            foreach (EWizGroup ixGrp in    WizardModel.OverFrequencyGroups)
            {
                WizOfGroup oGrp = Model.OfGroups[ixGrp];

                if ( oGrp.Enabled)
                    AddGroup( oGrp );
            }
        }

        /// <summary>
        /// Each group takes a title row, one row per element and a spacer row. For example,
        /// starting from RowCount 1, a group with two elements fills row 2 (title), rows 3 and 4
        /// (elements) and row 5 (spacer), and the next group starts at row 6.
        /// </summary>
        void AddGroup(WizGroupBase oGrp)
        {
            int ixRow = ++grid1.RowCount;

            // Merges columns NUM through COM so that the localized group name spans the middle of
            // the title row.
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, NUM, ixRow, COM));

            grid1.SetBaseStyle(ixRow, NUM, EGridBaseStyle.ArrowButtonCell);
            grid1.SetBaseStyle(ixRow, DEL, EGridBaseStyle.DeleteButtonCell);
            grid1.SetCellValue(ixRow, NUM, Localizer.EnumString(typeof(EWizGroup), oGrp.Group, @"El"));
            grid1.SetButtonBinding(ixRow, INS, this, oGrp, ECustomCellModel.ContextMenu, ADD_ELEMENT); // Add button
            grid1[ixRow, 0].Tag = oGrp;

            for (int i=0;  i < oGrp.Elements.Count; ++i)                       // Add a row for each data entry
            {
                ixRow = ++grid1.RowCount;
                WizElementBase oElem = oGrp.Elements[i];

                grid1.SetCellValue(ixRow, NUM, i+1);                           // Row number
                grid1.SetCellValue(ixRow, TYP, Localizer.EnumString(typeof(EWizElementType), oElem.ElementType) + @" - (" + oElem.ElementID + @")");
                grid1.SetTextBinding(ixRow, LBL, this, oElem, oElem.PickupInfo, "Label");
                grid1.SetTextBinding(ixRow, COM, this, null, oElem.PickupInfo, "Comment");
                // The tag records the group and the element's index at the time the rows are
                // built, and CellChanged uses it for RemoveAt.
                grid1.SetButtonBinding(ixRow, DEL, this, new InfoTuple(oGrp, i), ECustomCellModel.DeleteButton, DROP_ELEMENT);
            }

            ixRow = ++grid1.RowCount;                                          // Row height spacer after elements
            // This 5-pixel row is painted in the panel's back color, so it reads as a gap between
            // groups.
            grid1.RowHeights[ixRow] = 5;
            grid1.SetBaseStyle(EGridBaseStyle.DeleteButtonCell, GridRangeInfo.Row(ixRow));
            grid1.SetCellBackColor(BackColor, GridRangeInfo.Row(ixRow));
        }

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool bModelChanged = false;

            switch (sDataMember)
            {
                case DROP_ELEMENT:
                    {
                        InfoTuple  oLoc = (InfoTuple) oTag;
                        // The removal goes by the stored index, so the rows must match the model's
                        // current element order when the delete button is clicked.
                        oLoc.Group.Elements.RemoveAt(oLoc.Target);
                        bModelChanged = true;
                        break;
                        }

                case ADD_ELEMENT:
                    {
                        // The menu opens 5 pixels inside the add button cell of the clicked row.
                        // This branch returns before NotifyModelChanged because nothing changes
                        // until a menu item is picked.
                        Rectangle oRc = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, INS));
                        m_oAddMenu.ParentBarItem.Tag = oTag;
                        m_oAddMenu.Show(grid1, new Point(5 + oRc.X, 5 + oRc.Y));      // Show Type menu
                        return;
                    }

                case "Label":
                    ((WizElementBase) oTag).TimedInfo.Label = (string) oNewValue;   // PickupInfo sets string
                    break;
            }
                // Drops, label edits and any other data member such as Comment reach this line,
                // and the flag is true only after a drop.
                NotifyModelChanged(bModelChanged);
        }
        
        private void BuildMenuAddElement()
        {
            ParentBarItem oParentMenu = new ParentBarItem();
            EventHandler oEv = new EventHandler(MenuAdd_Click);

            MenuHelper.AddItem(oParentMenu, "$Add inverse time (ITOF) overfrequency element", oEv, ADD_ITOV);
            MenuHelper.AddItem(oParentMenu, "$Add definite time (DTOF) overfrequency element", oEv, ADD_DTOV);

            m_oAddMenu = new PopupMenu();
            m_oAddMenu.ParentBarItem  = oParentMenu;
        }

        #region Layout and Presentation

        void DoLayout()
        {
            // Center the grid
            grid1.Left = (Width - grid1.Width) / 2;
            // Leaves the same margin below the grid as above it. With Top 20 and a panel height of
            // 300, the grid is 260 high.
            grid1.Height = Height - 2 * grid1.Top;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid1 = new BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();

            // 
            // grid1
            // 

            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell)));
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.BeepAtResizing;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 292),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 170),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 5)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(31, 22);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            Syncfusion.Windows.Forms.Grid.GridRangeStyle style1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            style1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            style1.StyleInfo.BaseStyle = "InvisibleEnabled";
            style1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            Syncfusion.Windows.Forms.Grid.GridRangeStyle style2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            style2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            style2.StyleInfo.BaseStyle = "InvisibleEnabled";
            style2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            Syncfusion.Windows.Forms.Grid.GridRangeStyle style3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            style3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            style3.StyleInfo.BaseStyle = "ColumnHeader2";
            style3.StyleInfo.Text = "#";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle style4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            style4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            style4.StyleInfo.BaseStyle = "ColumnHeader2";
            style4.StyleInfo.Text = "$Element Type";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle style5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            style5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            style5.StyleInfo.BaseStyle = "ColumnHeader2";
            style5.StyleInfo.Text = "$Label";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle style6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            style6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            style6.StyleInfo.BaseStyle = "ColumnHeader2";
            style6.StyleInfo.Text = "$Comment";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle style7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            style7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            style7.StyleInfo.BaseStyle = "Invisible";
            Syncfusion.Windows.Forms.Grid.GridRangeStyle style8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            style8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            style8.StyleInfo.BaseStyle = "TableBanner";
            style8.StyleInfo.Text = "$Phase Elements";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            style1,
            style2,
            style3,
            style4,
            style5,
            style6,
            style7,
            style8});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 2;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeReadOnly;
            this.grid1.Size = new System.Drawing.Size(689, 225);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 1;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            //
            // OfElementAddDropPanel
            //

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "OfElementAddDropPanel";
            this.Size = new System.Drawing.Size(750, 300);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code

        BoundGrid                                   grid1;
        private IContainer components;
        #endregion Layout and Presentation

        #endregion Methods
    }
}
