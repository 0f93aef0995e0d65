/*
 * Shows the overcurrent groups and their elements in an editable grid, where the user adds
 * elements from a popup menu and drops them with minus buttons. ResyncGridToModel rebuilds every
 * row from the model, and AddGroup writes one banner, one row per element and a spacer for each
 * enabled group. The grid's bindings send clicks and edits back to CellChanged, which changes the
 * model and calls NotifyModelChanged. A full resync is requested only after a drop. For an add,
 * the chosen group travels through the shared menu's ParentBarItem.Tag to MenuAdd_Click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.Util;
using Obsaro.Preferences;
using Obsaro.F6;
using Obsaro.F6.Model.Wizard;



 

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// The grid's bindings name this panel as their listener, so every bound cell edit or button
    /// click arrives in CellChanged.
    /// </summary>
    public class OcElementAddDropPanel : WizardInnerPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Row 2 is where the first group's banner lands, right after the header row.
        /// </summary>
        const int s_ixRow1stGrp = 2;

        /// <summary>
        /// These data-member strings are given to the plus and minus button bindings, and
        /// CellChanged matches on them to tell an add click from a drop click.
        /// </summary>
        const string ADD_ELEMENT = "AddElemnt";
        const string DROP_ELEMENT = "DropElemnt";
        /// <summary>
        /// These are the tags of the two add-menu items, which MenuAdd_Click reads to choose the
        /// element type.
        /// </summary>
        const string ADD_TOC = "TOC";
        const string ADD_DTOC = "DTOC";

        /// <summary>
        /// One popup menu serves every group, because only its ParentBarItem.Tag changes from one
        /// opened menu to the next.
        /// </summary>
        PopupMenu m_oAddMenu;
        /// <summary>
        /// These name grid columns 1 to 6 in order: plus button, number, type, label, comment and
        /// minus button.
        /// </summary>
        const int INS = 1; const int NUM = 2; const int TYP = 3; const int LBL = 4; const int COM = 5; const int DEL = 6;

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BoundGrid grid1;

        /// <summary>
        /// InitializeComponent must run first, because it creates grid1, which InitializeGrid then
        /// configures.
        /// </summary>
        public OcElementAddDropPanel()
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
        }


        /// <summary>
        /// Every layout pass recenters and resizes the grid through DoLayout.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            DoLayout();
        }
        private void MenuAdd_Click(Object oSender, EventArgs e)
        {
            EWizElementType eType;

            string sAddType;

            sAddType = (string)((BarItem)oSender).Tag;

            // Any tag other than the TOC tag yields a definite-time element.
            eType = (sAddType == ADD_TOC) ? EWizElementType.InverseTime : EWizElementType.DefiniteTime;

            ((WizGroupBase)m_oAddMenu.ParentBarItem.Tag).AddElement(eType);

            // Passing true rebuilds the grid so the new element row appears.
            NotifyModelChanged(true);
        }
        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            // Row 0 and column 0 are hidden, so visible content begins at row 1 and column 1.
            grid1.HideRows[0] = grid1.HideCols[0] = true;

            // Columns 1 and 6 hold the plus and minus buttons, so both get the shared button width
            // from preferences.
            grid1.ColWidths[1] = grid1.ColWidths[6] = StylePreferences.GridButtonCellWidth;
            // Freezing one visible row keeps the column headers in place.
            grid1.Rows.FrozenCount = 1;

            grid1.UseNewLayoutApproach = true;

            grid1.EndUpdate();


            // This replaces the designer position, and the Top of 20 becomes the margin that
            // DoLayout keeps at the bottom.
            grid1.Location = new System.Drawing.Point(20, 20);
            // The width is derived from the exact column width plus 30 pixels of slack.
            grid1.Width = grid1.ExactWidth + 30;
        }


        private void InitializeLiterals()
        {
        }

        #region Standard Overrides to Allow Sync to Model and Localization

        protected override void ResyncToModel()
        {
            // The add menu is built once, on the first resync, and reused for every group.
            if (m_oAddMenu == null)
                BuildMenuAddElement();

            ResyncSingleGridToModel(grid1);
        }
        /// <summary>
        /// Groups appear in the order given by WizardModel.OverCurrentGroups.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            WizGroupBase oGrp;
            int ix;

            // Row 1 holds the column headers, so rebuilding starts from one row and old covered
            // banner ranges are cleared before they are added again.
            grid1.RowCount = ix = 1;                //always have room for group labels across the top
            grid1.ResetCoveredRanges();
           
            foreach (EWizGroup gp in WizardModel.OverCurrentGroups)
            {
                oGrp = Model.OcGroups[gp];
                // Disabled groups get no banner and no rows at all.
                if (!oGrp.Enabled)
                    continue;

                AddGroup(oGrp);
            }
        }
        #endregion

        void AddGroup(WizGroupBase oGrp)
        {
            int r;

            // RowCount is bumped before use, so the banner takes the new last row. Starting from
            // RowCount 1, a group with two elements puts its banner in row 2, the elements in rows
            // 3 and 4, and the spacer in row 5; the next group's banner lands in row 6.
            r = ++this.grid1.RowCount;

            //Group Banner
            grid1.CoveredRanges.Add(GridRangeInfo.Cells(r, 2, r, 5));
            grid1.SetBaseStyle(r, 2, EGridBaseStyle.TableBanner);
            grid1.SetBaseStyle(r, 6, EGridBaseStyle.TableBannerInvis);

            grid1.SetCellValue(r, 2, F6Shared.Localizer.EnumString(typeof(EWizGroup), oGrp.Group, "El"));
            // The group passed as the bound object comes back as oTag in the ADD_ELEMENT case of
            // CellChanged.
            grid1.SetButtonBinding(r, 1, this, oGrp, ECustomCellModel.ButtonPlus, new string[] { ADD_ELEMENT });
            // The hidden column 0 keeps the group on its banner row.
            grid1[r, 0].Tag = oGrp;

            for (int r2 = 0; r2 < oGrp.Elements.Count; r2++)
            {
                r = ++this.grid1.RowCount;
                //Element

                WizElementBase oElem = oGrp.Elements[r2];

                // Element numbers shown to the user are 1-based, while the list index stays
                // 0-based.
                grid1.SetCellValue(r, 2, r2 + 1);
                // The type cell reads as the localized type name followed by the element ID in
                // parentheses.
                grid1.SetCellValue(r, 3, F6Shared.Localizer.EnumString(typeof(EWizElementType), oElem.ElementType) + " - (" + oElem.ElementID + ")");
                // The element passed here comes back as oTag, and the "Label" case of CellChanged
                // writes the new text into its TimedInfo.Label.
                grid1.SetTextBinding(r, 4, this, oElem, oElem.PickupInfo,"Label");
                // Comment edits match no case in CellChanged, so they only notify the model,
                // without a resync.
                grid1.SetTextBinding(r, 5, this, null, oElem.PickupInfo, "Comment");
               
                // The pair of group and list index tells the DROP_ELEMENT case exactly which
                // element to remove.
                grid1.SetButtonBinding(r, 6, this, new InfoTuple(oGrp, r2), ECustomCellModel.ButtonMinus, new string[] { DROP_ELEMENT });
            }
            //Blank line after banner
            r = ++this.grid1.RowCount;
            // The 5-pixel spacer row takes the panel's back color, so it reads as a gap between
            // groups.
            grid1.RowHeights[r] = 5;
            grid1.SetBaseStyle(EGridBaseStyle.TableBannerInvis, GridRangeInfo.Row(r));
            grid1.SetCellBackColor(this.BackColor, GridRangeInfo.Row(r));
        }
        /// <summary>
        /// Only a drop asks for a rebuild, because removing an element shifts the indices of the
        /// rows after it. A label edit changes no row layout.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool fDoResync = false;
 
            switch (sDataMember)
            {

                case DROP_ELEMENT:
                    {
                        InfoTuple oInfo = (InfoTuple)oTag;

                        // Target is the element index captured when the rows were built. It stays
                        // valid only because every drop forces a full resync, which rebuilds the
                        // minus buttons with fresh indices.
                        oInfo.Group.Elements.RemoveAt(oInfo.Target);
                        fDoResync = true;

                    }
                    break;


                case ADD_ELEMENT:
                    {
                        // The plus button's cell rectangle anchors the menu 5 pixels right of and
                        // below the cell's top-left corner.
                        Rectangle oCellRect = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, 1));

 
                        // The popup menu carries the target group in its parent item's Tag, so
                        // this must be set before Show; MenuAdd_Click reads it back to know which
                        // group gets the new element.
                        m_oAddMenu.ParentBarItem.Tag = oTag;
                        m_oAddMenu.Show(grid1, new Point(5 + oCellRect.X, 5 + oCellRect.Y));

                        // Opening the menu changes nothing yet, so this returns without notifying;
                        // the model is notified from MenuAdd_Click once an item is chosen.
                        return;
                       
                    }
                   

                // Writing the label needs no resync, because the edited cell already shows the new
                // text.
                case "Label":

                    ((WizElementBase)(oTag)).TimedInfo.Label = (string)oNewValue;
                    break;
            }
 
            NotifyModelChanged(fDoResync);
        }
        private void BuildMenuAddElement()
        {
            // Both items share one handler, and only their tags tell inverse time apart from
            // definite time.
            ParentBarItem oMenu = new ParentBarItem();
            EventHandler oSave = new System.EventHandler(this.MenuAdd_Click);

            MenuHelper.AddItem(oMenu, "$Add inverse time (TOC) overcurrent element", oSave, ADD_TOC);
            MenuHelper.AddItem(oMenu, "$Add definite time (DTOC) overCurrent element", oSave, ADD_DTOC);

            m_oAddMenu = new PopupMenu();
            m_oAddMenu.ParentBarItem = oMenu;
        }
 

        /// <summary>
        /// With the panel at 750 by 300 and Top at 20, the grid's Height becomes 300 - 40 = 260,
        /// and a 689-wide grid gets Left (750 - 689) / 2 = 30.
        /// </summary>
        private void DoLayout()
        {
            // This centers the grid horizontally and keeps the bottom margin equal to the top
            // margin.
            grid1.Left = (this.Width - grid1.Width) / 2;
            grid1.Height = this.Height - 2 * grid1.Top;
       }

        #region Component Designer generated code
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposing is true, not when
            // called from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer fills rows 2 to 11 with five sample banners and their spacers. At run time
        /// ResyncGridToModel cuts RowCount back to 1 and clears the covered ranges before
        /// rebuilding. The header range styles of row 1 are left as they are.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ActivateCurrentCellAndOnlyEditAction2;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 292),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 170),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 2, 10, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 4, 5),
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
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "#";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Element Type";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Label";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Comment";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle8.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle8.StyleInfo.Text = "$Phase Elements";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(3);
            gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle10.StyleInfo.Text = "$Ground Elements";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
            gridRangeStyle11.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle12.StyleInfo.Text = "$Neutral Ground Elements";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
            gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            gridRangeStyle14.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle14.StyleInfo.Text = "$Residual Ground Elements";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(9);
            gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 2);
            gridRangeStyle16.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle16.StyleInfo.Text = "$Negative Sequence Ground Elements";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(11);
            gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCurrentAndFormerCol | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowSizeColByMouseDrag | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowSmartSizeCol;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 11;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(11, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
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
            // OcElementAddDropPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "OcElementAddDropPanel";
            this.Size = new System.Drawing.Size(750, 300);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
