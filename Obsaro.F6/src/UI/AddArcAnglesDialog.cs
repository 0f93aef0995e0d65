/*
 * A dialog where the user chooses zones and lists arc angle ranges (from, to, delta), with an
 * option to replace existing test points. The left grid shows one row per zone passed to the
 * constructor, each with a checkbox. The right grid shows one row per arc range, with ADD and DROP
 * buttons on each row. Button clicks come back through CellChanged, which edits the arc list and
 * rebuilds only the arc grid. The caller reads IncludeZones, ArcAngles and Replace after the
 * dialog closes; checkbox and angle cells are bound by property name to the list objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Obsaro.UI.Shared;
using Obsaro.UI.Grid;
using Obsaro.Format;
using Obsaro.F6.Model;
using Syncfusion.Windows.Forms.Grid;
using SR = CysaRo.LocalizedStrings.SR;
using SRObsaro = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.F6.UI
{
	/// <summary>
	/// Lets the user pick the zones and the arc angle ranges (from, to, delta) used to add test points.
	/// The user can also choose to replace the existing test points.
	/// </summary>
	public class AddArcAnglesDialog : System.Windows.Forms.Form, ICellChangeListener
    {
        /// <summary>
        /// Holds the caller's list reference as passed to the constructor; a null list fails at the
        /// first Count read in ResyncGridZones.
        /// </summary>
        List<IncludeZoneToAddBoundaryPoints> m_cIncludeZones;

        /// <summary>
        /// Starts empty, so the arc grid first shows only its two header rows until the header ADD
        /// button inserts a range.
        /// </summary>
        List<BoundaryPointsArcAngle> m_ocBoundValues = new List<BoundaryPointsArcAngle>();
        public  List<BoundaryPointsArcAngle> ArcAngles
        {
            get
            {
                return m_ocBoundValues;
            }
            set
            {
                // Replacing the list does not redraw the grid; it shows on the next
                // ResynchGridArcs call, which only an ADD or DROP click makes after construction.
                m_ocBoundValues = value;
            }
        }

        public List<IncludeZoneToAddBoundaryPoints> IncludeZones
        {
            get
            {
                return m_cIncludeZones;
            }
            set {
                // ResyncGridZones runs only from the constructor, so a list set here is not shown
                // in the grid.
                m_cIncludeZones = value;
            }
        }

        public bool Replace
        {
            // Reads the checkbox live, so it is meaningful after the dialog closes while the form
            // is not yet disposed.
            get { return chkReplace.Checked; }
        }

        // Arc angles
        const int s_ixRow1stZone = 3;
        /// <summary>
        /// Zone grid layout: row 1 banner, row 2 column headers, zones from row 3; column 1 name,
        /// column 2 checkbox. Row and column 0 are hidden.
        /// </summary>
        const int ZRHD = 1;
        const int ZRCH = 2;
        // Zone 
        const int ZCNM = 1;
        const int ZCS = 2;


        //Arc Angles
        const int s_ixRow1stArc = 3;
        /// <summary>
        /// Arc grid layout: row 1 banner, row 2 headers plus a header ADD button; columns are add,
        /// number, from, to, delta, drop, matching ColCount 6.
        /// </summary>
        const int ARHD = 1;
        const int HDR2 = 2;
        const int AADD = 1;
        const int ANUM = 2;
        const int ACFR = 3;
        const int ACTO = 4;
        const int ACDE = 5;
        const int ADEL = 6;

        /// <summary>
        /// These strings serve as both the button captions and the data member names that
        /// CellChanged switches on.
        /// </summary>
        const string ADD_PT = "ADD";
        const string DROP_PT = "DROP";

        
        
		#region Windows Form Designer Label

        private Obsaro.UI.Shared.HintPanelButton btnCancel;
		private Obsaro.UI.Shared.HintPanelButton btnOK;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Panel pnlArcAngles;
		private System.Windows.Forms.CheckBox chkReplace;
		private Obsaro.UI.Grid.BoundGrid gridZones;




		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private BoundGrid gridArcs;

		#endregion


		#region Construction + Destruction

        /// <summary>
        /// InitializeComponent must come first because the literal and grid setup write into the
        /// controls it creates.
        /// </summary>
        public AddArcAnglesDialog(List<IncludeZoneToAddBoundaryPoints> cIncludeZones )
		{
			InitializeComponent();

            m_cIncludeZones = cIncludeZones;

            InitializeLiterals();
            InitializeGrid();

            ResyncGrid();
		}

        /// <summary>
        /// Every layout pass refits both grids to their content width.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            LayoutThisControl();
        }
        #endregion

        #region Resync The Grid

        private void ResyncGrid()
        {

            ResyncGridZones();
            ResynchGridArcs();
        }

        private void ResyncGridZones()
        {
            gridZones.BeginUpdate();

            // Trimming at the first zone row before inserting keeps row 3 + ix paired with zone
            // ix; for example, 4 zones fill rows 3 to 6.
            gridZones.TrimRows(s_ixRow1stZone, 0);
            int ixRows = m_cIncludeZones.Count;
            gridZones.Rows.InsertRange(s_ixRow1stZone, ixRows);
            for (int ix = 0; ix < ixRows; ix++)
            {
                int ixRow = s_ixRow1stZone + ix;

                IncludeZoneToAddBoundaryPoints cIncludeZone = m_cIncludeZones[ix];

                gridZones.SetCellValue(ixRow, ZCNM, cIncludeZone.ZoenName);
                gridZones.SetCellReadOnly(ixRow, ZCNM, true);

                // The checkbox is bound to the zone object's IncludeZone property.
                gridZones.SetCheckBoxBinding(ixRow, ZCS, this, null, cIncludeZone, "IncludeZone");

            }

          

           gridZones.EndUpdate();

        }

        private void ResynchGridArcs()
        {
            // Arc Angles Row
            gridArcs.TrimRows(s_ixRow1stArc, 0);

            // Rows follow list positions; for example, 2 ranges occupy rows 3 and 4 and are
            // numbered 1 and 2.
            int ixRows = m_ocBoundValues.Count;
            gridArcs.Rows.InsertRange(s_ixRow1stArc, ixRows);

            for (int ix = 0; ix < ixRows; ix++)
            {
                BoundaryPointsArcAngle cBoundAngle = m_ocBoundValues[ix];
                int ixRow = ix + s_ixRow1stArc;
              
                gridArcs.SetCellValue(ixRow, ANUM, ix + 1);
                gridArcs.SetCellReadOnly(ixRow, ANUM, true);
                // The tag ix is the range's list index, which CellChanged uses to know where to
                // insert or remove.
                gridArcs.SetButtonBinding(ixRow, AADD, this, ix, ECustomCellModel.BUTTON_ADDITIONAL, new string[] { ADD_PT });
                gridArcs.SetButtonBinding(ixRow, ADEL, this, ix, ECustomCellModel.BUTTON_DELETE, new string[] { DROP_PT });

                gridArcs.SetDecimalBinding(ixRow, ACFR, this, null, cBoundAngle, "FromAngle", "0.00");
                // From and To are limited to -360 to 360 degrees, and Delta to 0 to 90.
                gridArcs.SetMinMaxValidation(ixRow, ACFR, SRObsaro.Arc_FromAngle, SR.EDisplayUnitsRotation_Degrees_SYMBOL, -360, 360);

                gridArcs.SetDecimalBinding(ixRow, ACTO, this, null, cBoundAngle, "ToAngle", "0.00");
                gridArcs.SetMinMaxValidation(ixRow, ACTO, SRObsaro.Arc_ToAngle, SR.EDisplayUnitsRotation_Degrees_SYMBOL, -360, 360);

                gridArcs.SetDecimalBinding(ixRow, ACDE, this, null, cBoundAngle, "Delta", "0.00");
                gridArcs.SetMinMaxValidation(ixRow, ACDE, SRObsaro.Arc_Delta, SR.EDisplayUnitsRotation_Degrees_SYMBOL, 0.0, 90);


            }


            // The row count may have changed, so the grids are refitted.
            LayoutThisControl();
        }

        /// <summary>
        /// Catch the Add and Drop button clicks
        /// </summary>
        public void CellChanged(BoundGrid oGrid, int ixRow, int ixCol, Object oDataSource, String sDataMember, 
            Object oTag, Object oNewValue, Object oOldValue)
        {
            // Only the button members need handling here; checkbox and decimal edits fall to
            // default.
            switch (sDataMember)
            {
                case ADD_PT:
                    //Add a new row
                    BoundaryPointsArcAngle cAdded = new BoundaryPointsArcAngle();
                    // Inserting at tag + 1 puts the new range just below the clicked row. For
                    // example, ADD on row #2 (tag 1) inserts at index 2, making it #3. The header
                    // button's tag of -1 inserts at index 0.
                    int indexToAdd = 1+ (int)oTag; // base-1 for row below, base-0 for insert
                    m_ocBoundValues.Insert(indexToAdd, cAdded);

                    //Resync the grid
                    ResynchGridArcs();

                    break;

                case DROP_PT:
                    // Later ranges move up one, and the resync renumbers them and gives their
                    // buttons new tags.
                    m_ocBoundValues.RemoveAt((int)oTag);

                    //Resync the grid
                    ResynchGridArcs();

                    break;

                default:
                    break;
            }
        }


        #endregion



        #region Initialize Literals, Layout, + Localization


        /// <summary>
        /// Write all the literals into the controls.
        /// </summary>
        private void InitializeLiterals()
        {
            this.lblHeader.Text = SRObsaro.AddTestPointsMenu_ArcAngle;

            // Cell (1,1) is the arc banner; the designer covers it across columns 1 to 5.
            this.gridArcs[ZRHD, ZCNM].Text = SRObsaro.Arc_Angles;
            this.gridArcs[HDR2, ACFR].Text = SRObsaro.Arc_FromAngle;
            this.gridArcs[HDR2, ACTO].Text = SRObsaro.Arc_ToAngle;
            this.gridArcs[HDR2, ACDE].Text = SRObsaro.Arc_Delta;

            this.gridZones[ZRHD, ZCNM].Text = SRObsaro.Arc_ZoneSel;
            this.gridZones[ZRCH, ZCNM].Text = SRObsaro.Arc_Zones;
            this.gridZones[ZRCH, ZCS].Text = SRObsaro.Arc_Sel;


            //Add an option for whether to replace existing test points
            this.chkReplace.Text = SRObsaro.Arc_Replace;

            // Set remaining dialog buttons
            this.btnOK.Text = SR.BtnOK;
            this.btnCancel.Text = SR.BtnCancel;
        }

        #endregion



        private void InitializeGrid()
        {
            InitializeGridZones();
            InitializeGridArcs();

        }

        private void InitializeGridZones()
        {
            gridZones.BeginUpdate();

            // Hides the grid's row 0 and column 0.
            this.gridZones.HideCols[0] = this.gridZones.HideRows[0] = true;
            this.gridZones.UseNewLayoutApproach = true;
            this.gridZones.ForceGridToExactSize = true;

            gridZones.EndUpdate();
        }

        private void InitializeGridArcs()
        {
            gridArcs.BeginUpdate();

            this.gridArcs.HideCols[0] = this.gridArcs.HideRows[0] = true;
            this.gridArcs.UseNewLayoutApproach = true;
            this.gridArcs.ForceGridToExactSize = true;

            // The header ADD button uses tag -1, so the user can add a range when the list is
            // empty.
            gridArcs.SetButtonBinding(HDR2, AADD, this, -1, ECustomCellModel.BUTTON_ADDITIONAL, new string[] { ADD_PT });

            gridArcs.EndUpdate();
        }

        private void LayoutThisControl()
        {
            // Freeze the window while playing around with the layout
            SuspendLayout();
            // Place within a fixed size hint panel (the scroll bars allow us to limit to size of hint panel)
            gridArcs.FitExactWithinSize(gridArcs.ExactWidth + 20, 184);
            // Both grids get the same 184-pixel height cap, and 20 pixels are added to each width.
            gridZones.FitExactWithinSize(gridZones.ExactWidth + 20, 184);


            // Passing false skips an immediate layout pass, which would call OnLayout and so
            // re-enter this method.
            ResumeLayout(false);
        }



        #region Dispose To Ensure All That Resources Are Released

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the designer's component container.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.pnlArcAngles = new System.Windows.Forms.Panel();
            this.gridArcs = new Obsaro.UI.Grid.BoundGrid();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gridZones = new Obsaro.UI.Grid.BoundGrid();
            this.pnlArcAngles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridArcs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridZones)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(462, 346);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 35);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(331, 346);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(117, 35);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // chkReplace
            // 
            this.chkReplace.AutoSize = true;
            this.chkReplace.Location = new System.Drawing.Point(11, 275);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Size = new System.Drawing.Size(211, 22);
            this.chkReplace.TabIndex = 75;
            this.chkReplace.Text = "$Replace existing test points";
            this.chkReplace.UseVisualStyleBackColor = true;
            // 
            // pnlArcAngles
            // 
            this.pnlArcAngles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlArcAngles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlArcAngles.Controls.Add(this.gridArcs);
            this.pnlArcAngles.Controls.Add(this.chkReplace);
            this.pnlArcAngles.Controls.Add(this.lblHeader);
            this.pnlArcAngles.Controls.Add(this.gridZones);
            this.pnlArcAngles.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.pnlArcAngles.ForeColor = System.Drawing.Color.DarkRed;
            this.pnlArcAngles.Location = new System.Drawing.Point(36, 25);
            this.pnlArcAngles.Name = "pnlArcAngles";
            this.pnlArcAngles.Size = new System.Drawing.Size(543, 306);
            this.pnlArcAngles.TabIndex = 4;
            // 
            // gridArcs
            // 
            this.gridArcs.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ActivateSingleClickArrowKeysAndEdit;
            this.gridArcs.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateWrappingCell;
            this.gridArcs.ColCount = 6;
            this.gridArcs.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 82),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 20)});
            this.gridArcs.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5)});
            this.gridArcs.DefaultColWidth = 100;
            this.gridArcs.DefaultRowHeight = 23;
            this.gridArcs.ForceGridToExactSize = false;
            this.gridArcs.ForceVerticalFitToParent = false;
            this.gridArcs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridArcs.HighlightFrozenLine = false;
            this.gridArcs.HMargin = 10;
            this.gridArcs.HorizontalThumbTrack = true;
            this.gridArcs.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridArcs.HScrollPixel = true;
            this.gridArcs.Location = new System.Drawing.Point(216, 55);
            this.gridArcs.MaxRows = -1;
            this.gridArcs.Name = "gridArcs";
            this.gridArcs.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$Arc Angles";
            gridRangeStyle3.StyleInfo.VerticalScrollbar = false;
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "#";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$From";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$To";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Delta";
            this.gridArcs.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7});
            this.gridArcs.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeStyle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsOnly) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleStyle)));
            this.gridArcs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridArcs.RowCount = 2;
            this.gridArcs.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 5)});
            this.gridArcs.Size = new System.Drawing.Size(311, 190);
            this.gridArcs.SizingParent = this.pnlArcAngles;
            this.gridArcs.SmartSizeBox = false;
            this.gridArcs.TabIndex = 80;
            this.gridArcs.ThemesEnabled = true;
            this.gridArcs.UseNewLayoutApproach = false;
            this.gridArcs.UseRightToLeftCompatibleTextBox = true;
            this.gridArcs.VerticalThumbTrack = true;
            this.gridArcs.VMargin = 10;
            this.gridArcs.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridArcs.VScrollPixel = true;
            this.gridArcs.WatermarkString = null;
            this.gridArcs.WrapByColumns = false;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(14, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(414, 23);
            this.lblHeader.TabIndex = 76;
            this.lblHeader.Text = "$Add test points using arc angles";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gridZones
            // 
            this.gridZones.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ActivateSingleClickArrowKeysAndEdit;
            this.gridZones.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateWrappingCell;
            this.gridZones.ColCount = 2;
            this.gridZones.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50)});
            this.gridZones.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2)});
            this.gridZones.DefaultColWidth = 100;
            this.gridZones.DefaultRowHeight = 23;
            this.gridZones.ForceGridToExactSize = false;
            this.gridZones.ForceVerticalFitToParent = false;
            this.gridZones.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridZones.HighlightFrozenLine = false;
            this.gridZones.HMargin = 10;
            this.gridZones.HorizontalThumbTrack = true;
            this.gridZones.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridZones.HScrollPixel = true;
            this.gridZones.Location = new System.Drawing.Point(13, 55);
            this.gridZones.MaxRows = -1;
            this.gridZones.Name = "gridZones";
            this.gridZones.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle8.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle8.StyleInfo.Text = "$Zone Selection";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle9.StyleInfo.Text = "$ Zones";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle10.StyleInfo.Text = "$Select";
            this.gridZones.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10});
            this.gridZones.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeStyle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsOnly) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SimpleStyle)));
            this.gridZones.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridZones.RowCount = 2;
            this.gridZones.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 5)});
            this.gridZones.Size = new System.Drawing.Size(197, 190);
            this.gridZones.SizingParent = this.pnlArcAngles;
            this.gridZones.SmartSizeBox = false;
            this.gridZones.TabIndex = 78;
            this.gridZones.ThemesEnabled = true;
            this.gridZones.UseNewLayoutApproach = false;
            this.gridZones.UseRightToLeftCompatibleTextBox = true;
            this.gridZones.VerticalThumbTrack = true;
            this.gridZones.VMargin = 10;
            this.gridZones.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridZones.VScrollPixel = true;
            this.gridZones.WatermarkString = null;
            this.gridZones.WrapByColumns = false;
            // 
            // AddArcAnglesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(614, 393);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlArcAngles);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddArcAnglesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pnlArcAngles.ResumeLayout(false);
            this.pnlArcAngles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridArcs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridZones)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
