/*
 * Shows the families of the shared characteristics library in a bound grid and lets the user add,
 * drop, rename and lock or unlock them. The constructor builds the grid, fills in the localized
 * texts and then calls ResyncToModel, which rebuilds one row per family, storing the family in the
 * hidden column 0 Tag. Button clicks and name edits come back through CellChanged. CellChanged
 * changes the library list directly and then calls ResyncToModel again, so the grid always mirrors
 * the list order. CharacteristicChanged and AddedFamilyName stay on the form for the caller to
 * read after it closes.
 */
namespace Obsaro.PSLib.UI
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Obsaro.Util;
	using Obsaro.UI.Grid;
	using Obsaro.F6.Model;
	using Obsaro.Preferences;
	using Obsaro.UI.Shared;
	using Syncfusion.Windows.Forms.Grid;
	using Syncfusion.Windows.Forms.Tools;

	/// <summary>
	/// Dialog box for editing characteristic families
	/// </summary>
	public class EditCharacteristicFamiliesDialog : Form, ICellChangeListener 
	{
        /// <summary>
        /// Passed as the data member of the button bindings, so CellChanged can tell add and drop
        /// clicks from edits of a bound "Name" cell.
        /// </summary>
        private const string DROP_FAM = "DROP_FAM";
        /// <summary>
        /// Bound to the add button at cell (1,1) in InitializeGrid.
        /// </summary>
        private const string ADD_FAM = "ADD_FAM";
        /// <summary>
        /// Only ever set to true here, after an add, drop, accepted rename or lock toggle; nothing
        /// in this class clears it.
        /// </summary>
        public bool CharacteristicChanged { get; set; }
        /// <summary>
        /// Holds the name from the latest successful add; a second add in the same session
        /// overwrites it.
        /// </summary>
        public string AddedFamilyName { get; set; }
        /// <summary>
        /// Family rows start at row 2: row 0 is hidden and row 1 holds the frozen banner and add
        /// button.
        /// </summary>
        private int m_ixSelRow = 2;

        private PSDispatcher m_oDispatcher;

        /// <summary>
        /// Constructor
        /// </summary>
        public EditCharacteristicFamiliesDialog(PSDispatcher oDispatcher)
		{
            m_oDispatcher = oDispatcher;

			// The grid must be built before InitializeLiterals, which writes the banner text into
			// cell (1,2).
			InitializeComponent();
            InitializeGrid();
            InitializeLiterals();

            // Ctrl+Shift+L toggles a family's lock; the handler is attached after the grid exists
            // so it can read row Tags.
            grdFamilies.KeyDown += new KeyEventHandler(grdFamilies_KeyDown);
            // The designer leaves only two rows, so this first call creates every family row.
            ResyncToModel();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        private System.Windows.Forms.Panel pnlCenter;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
        private Obsaro.UI.Grid.BoundGrid grdFamilies;
        private Obsaro.UI.Shared.HintPanelButton btnClose;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.grdFamilies = new Obsaro.UI.Grid.BoundGrid();
            this.lblTitle = new System.Windows.Forms.Label();
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.btnClose = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.pnlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFamilies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCenter.Controls.Add(this.grdFamilies);
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.pnlCenter.ForeColor = System.Drawing.Color.DarkRed;
            this.pnlCenter.Location = new System.Drawing.Point(44, 21);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(784, 580);
            this.pnlCenter.TabIndex = 1;
            // 
            // grdFamilies
            // 
            this.grdFamilies.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret;
            this.grdFamilies.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCellOnly;
            this.grdFamilies.ColCount = 5;
            this.grdFamilies.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 407),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 26)});
            this.grdFamilies.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 4)});
            this.grdFamilies.DefaultColWidth = 100;
            this.grdFamilies.DefaultRowHeight = 23;
            this.grdFamilies.ForceGridToExactSize = false;
            this.grdFamilies.ForceVerticalFitToParent = false;
            this.grdFamilies.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdFamilies.HighlightFrozenLine = false;
            this.grdFamilies.HMargin = 10;
            this.grdFamilies.HorizontalThumbTrack = true;
            this.grdFamilies.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grdFamilies.HScrollPixel = true;
            this.grdFamilies.Location = new System.Drawing.Point(78, 14);
            this.grdFamilies.MaxRows = -1;
            this.grdFamilies.Name = "grdFamilies";
            this.grdFamilies.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grdFamilies.Properties.MarkColHeader = false;
            this.grdFamilies.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
            gridRangeStyle3.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle5.StyleInfo.Text = "$Manufacturers";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            this.grdFamilies.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6});
            this.grdFamilies.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
            this.grdFamilies.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grdFamilies.RowCount = 2;
            this.grdFamilies.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grdFamilies.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeCellsWithText;
            this.grdFamilies.Size = new System.Drawing.Size(585, 157);
            this.grdFamilies.SizingParent = this.pnlCenter;
            this.grdFamilies.SmartSizeBox = false;
            this.grdFamilies.TabIndex = 1;
            this.grdFamilies.ThemesEnabled = true;
            this.grdFamilies.UseNewLayoutApproach = false;
            this.grdFamilies.UseRightToLeftCompatibleTextBox = true;
            this.grdFamilies.VerticalThumbTrack = true;
            this.grdFamilies.VMargin = 10;
            this.grdFamilies.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grdFamilies.VScrollPixel = true;
            this.grdFamilies.WatermarkString = null;
            this.grdFamilies.WrapByColumns = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = System.Drawing.Color.DarkRed;
            this.lblTitle.Location = new System.Drawing.Point(30, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0, 16);
            this.lblTitle.TabIndex = 0;
            // 
            // flowLayout1
            // 
            this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Far;
            this.flowLayout1.HGap = 15;
            this.flowLayout1.TopMargin = 10;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnClose.Location = new System.Drawing.Point(703, 626);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(117, 35);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "$Close";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // EditCharacteristicFamiliesDialog
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(872, 673);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlCenter);
            this.Font = new System.Drawing.Font("Tahoma", 8.930233F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCharacteristicFamiliesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "<title>";
            this.pnlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFamilies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Paints the button and image columns in the panel's colour so they blend into the
            // background.
            grdFamilies.SetCellBackColor(pnlCenter.BackColor, GridRangeInfo.Cols(1,2));
            grdFamilies.SetCellBackColor(pnlCenter.BackColor, GridRangeInfo.Col(5));
        }
        /// <summary>
        /// Toggles the lock of the family under the mouse pointer when Ctrl+Shift+L is pressed.
        /// </summary>
        private void grdFamilies_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift && e.KeyCode == Keys.L)
            {
                int ixRow;
                int ixCol;
                // The row comes from the mouse pointer's position, not from the current cell.
                System.Drawing.Point oCurPos = grdFamilies.PointToClient(Cursor.Position);
                grdFamilies.PointToRowCol(oCurPos, out ixRow, out ixCol);
                // Column 2 is the lock image column. The Tag test rejects the banner row, the
                // hidden header and any point off the family rows, since only family rows carry a
                // CharacteristicFamily.
                if (ixCol == 2 && grdFamilies[ixRow, 0].Tag is CharacteristicFamily)
                {
                    CharacteristicFamily oFamily = (CharacteristicFamily)grdFamilies[ixRow, 0].Tag;
                    // ResyncToModel rebuilds the row, so a locked family loses its editable name
                    // and its drop button.
                    oFamily.Locked = !oFamily.Locked;
                    this.CharacteristicChanged = true;
                    ResyncToModel();
                }
            }
        }

        #region Implementation
        /// <summary>
        /// Sets the fixed layout once: hidden header row and Tag column, button-width columns,
        /// frozen banner row and the add button binding.
        /// </summary>
        private void InitializeGrid()
        {
            this.grdFamilies.BeginUpdate();
            // Column 0 is hidden because it only stores each row's family in its Tag.
            this.grdFamilies.HideRows[0] = this.grdFamilies.HideCols[0] = true;
            GridModelRowColSizeIndexer oCoWidth = this.grdFamilies.ColWidths;
            int ixIdx = 1;
            // The chained assignment gives columns 1, 2 and 5 the same button width, replacing the
            // designer's 22, 22 and 26.
            oCoWidth[ixIdx] = grdFamilies.ColWidths[2] = grdFamilies.ColWidths[5] = StylePreferences.GridButtonCellWidth;
            // Keeps the banner and add button in view while family rows scroll.
            this.grdFamilies.Rows.FrozenCount = 1;
            this.grdFamilies.ForceVerticalFitToParent = true;
            this.grdFamilies.VMargin = 25;
            // The add button sits in the frozen row 1, so it stays reachable however many families
            // are listed.
            grdFamilies.SetButtonBinding(1, 1, 
                                        this,
                                        null,
                                        ECustomCellModel.AddDropButtonModel,
                                        new string[] { ADD_FAM });
            this.grdFamilies.EndUpdate(false);
            // Centres the grid in the panel; a 784-wide panel and a 585-wide grid give Left = 99.
            grdFamilies.Left = (pnlCenter.Width - grdFamilies.Width) / 2;
        }
        /// <summary>
        /// Replaces the designer's placeholder texts for the banner, the form title and the close
        /// button with localized strings.
        /// </summary>
        private void InitializeLiterals()
        {
            grdFamilies[1,2].Text = LocalizedStrings.SR.FamilyPanel_GridTitle;

            this.Text = LocalizedStrings.SR.FamilyPanel_Title;
            btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;


        }
        /// <summary>
        /// Rebuilds every family row from the library list, with fresh Tags and bindings. It runs
        /// after every change, so row contents never go stale after a reorder or removal.
        /// </summary>
        private void ResyncToModel()
        {
            grdFamilies.BeginUpdate();

            List<CharacteristicFamily> oList = DeviceFunctionBase.CharacteristicsLibrary.CharacteristicFamilies;

            // Resetting to 1 keeps only the header and banner rows, so family i lands on row i +
            // 2, which CellChanged relies on.
            grdFamilies.RowCount = 1;
            // Three families give RowCount 4, so rows 2, 3 and 4 hold list entries 0, 1 and 2.
            grdFamilies.RowCount += oList.Count;

            int ixRow = 2;
            foreach (CharacteristicFamily oFam in oList)
            {
                grdFamilies[ixRow, 0].Tag = oFam;
                // Image index 0 shows locked and 1 shows unlocked.
                grdFamilies.MakeImageCell(ixRow, 2, GeneralImagesHelper.LockedUnlockedList, oFam.Locked ? 0 : 1);
                // The image cell is left editable so clicks on the lock column still reach the
                // cell.
                grdFamilies[ixRow, 2].ReadOnly = false;
                grdFamilies[ixRow, 3].CellValue = ixRow + 1;
                grdFamilies.SetCellReadOnly(ixRow, 3, true);

                // Locked families get plain read-only text and no drop button, so they can't be
                // renamed or deleted here.
                if (oFam.Locked)
                {
                    grdFamilies[ixRow, 4].Text = oFam.Name;
                    grdFamilies.SetCellReadOnly(ixRow, 4, oFam.Locked);
                } 
                else
                {
                    // Binds column 4 to the family's Name property; edits reach CellChanged with
                    // the data member "Name" and the family as data source.
                    grdFamilies.SetTextBinding(ixRow, 4, this, null, oFam, "Name");
                    // The drop button is added only for unlocked families; locked rows leave
                    // column 5 empty.
                    grdFamilies.SetButtonBinding(ixRow, 5, this, null, ECustomCellModel.DropButtonModel, new string[] { DROP_FAM });
                }
                ixRow ++;
            }
            // With an empty library RowCount is 1, so the initial value 2 skips the scroll.
            if (m_ixSelRow <= grdFamilies.RowCount)
            {
                grdFamilies.ScrollCellInView(ixRow, 1);
            }
            grdFamilies.EndUpdate();
        }
        #endregion

        #region ICellChangeListener implementation

        /// <summary>
        /// Called by the grid for bound button clicks and bound text edits; sDataMember tells which
        /// kind it is. Each branch that changes the library rebuilds the grid itself.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            switch (sDataMember)
            {
                case ADD_FAM:
                {
                    // The using block disposes the name dialog however the branch exits, including
                    // the early returns.
                    using (CharacteristicQueryFamilyDlg frmDlg = new CharacteristicQueryFamilyDlg(CharacteristicQueryFamilyDlg.EUsage.New))
                    {
                        // A cancelled dialog or an empty name leaves the library and
                        // CharacteristicChanged unchanged.
                        if (frmDlg.ShowDialog(this.TopLevelControl) != DialogResult.OK || string.IsNullOrEmpty(frmDlg.Family))
                        {
                            return;
                        }
                        // A name already in the library is refused with an error box, and nothing
                        // is added.
                        if (DeviceFunctionBase.CharacteristicsLibrary.ContainsFamilyNamed(frmDlg.Family))
                        {
                            MessageBox.Show(this.TopLevelControl, LocalizedStrings.SR.QueryFamilyDlg_Error(frmDlg.Family), LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // The new family is appended unlocked, so after the rebuild it appears as
                        // the last row with an editable name and a drop button.
                        DeviceFunctionBase.CharacteristicsLibrary.CharacteristicFamilies.Add(new CharacteristicFamily() {Name=frmDlg.Family, Locked=false });
                        this.AddedFamilyName = frmDlg.Family;
                    }
                    // Records the row count from before the new family's row is added.
                    m_ixSelRow = grdFamilies.RowCount;
                    ResyncToModel();
                }
                    break;
                case DROP_FAM:
                {
                    // Row 2 maps to list index 0, matching the layout built in ResyncToModel.
                    string sFamily = DeviceFunctionBase.CharacteristicsLibrary.CharacteristicFamilies[ixRow - 2].Name;
                    // Gathers the family's curves by name while the family is still in the list.
                    System.Collections.Generic.List<Obsaro.F6.Model.TimeCharacteristic> oTime = DeviceFunctionBase.CharacteristicsLibrary.FindAllTimeCharacteristicsInFamily(sFamily);
                    // Confirmation is asked only when the family has curves; an empty family is
                    // removed at once.
                    if (oTime.Count > 0)
                    {
                        string sMessage = LocalizedStrings.SR.FamilyPanel_Confirm(sFamily, oTime.Count);
                        // Any answer but OK, including closing the box, leaves the family and its
                        // curves untouched.
                        if (DialogResult.OK != MessageBox.Show(this.TopLevelControl, sMessage, CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Error))
                        {
                            return; 
                        }
                    }
                    // The curve list was gathered by name before this, so removing the family
                    // doesn't affect it.
                    DeviceFunctionBase.CharacteristicsLibrary.CharacteristicFamilies.RemoveAt(ixRow - 2);
                    foreach (TimeCharacteristic oCurve in oTime)
                    {
                        // Each curve of the dropped family is removed from the library as well, so
                        // no curve is left pointing at a missing family.
                        DeviceFunctionBase.CharacteristicsLibrary.Characteristics.Remove(oCurve);
                    }
                    ResyncToModel();
                }
                    break;
                // Sent by the Name text bindings of unlocked rows in column 4.
                case "Name":
                    // The edited family is excluded from the check, so keeping its current name
                    // isn't a duplicate.
                    if (DeviceFunctionBase.CharacteristicsLibrary.ContainsFamilyNamedIgnore((string)oNewValue, (CharacteristicFamily)oDataSource))
                    {
                        MessageBox.Show(this.TopLevelControl, LocalizedStrings.SR.QueryFamilyDlg_Error((string)oNewValue), LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Puts the old name back in the cell; the early return leaves
                        // CharacteristicChanged unchanged.
                        grdFamilies.RefreshBinding(ixRow, ixCol, oOldValue);
                        return;
                    }
                    // A name that passes the check needs no further work here and falls through to
                    // set CharacteristicChanged.
                    break;
            }
            // Reached only after an add, drop or rename has gone through.
            CharacteristicChanged = true;
        }
        #endregion
    }
}
