/*
 * Shows the timers of the current test in a grid, one row per timer, and applies cell edits and
 * button clicks back to the timer objects. The constructor builds the grid, fixes its three header
 * rows and writes their localized headings. ResyncGridToModel then rebuilds the rows below them
 * from m_oTest.Timers, binding each cell to a timer property. Every bound cell passes its timer
 * index as the tag, and CellChanged dispatches on the data-member string. The app context chooses
 * between the playback and state-simulation variants of the timers and of the start column.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.Model;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.TransWin.LocalizedStrings;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Util;
using Obsaro.UI.Shared;
using Obsaro.Infrastructure;
using Obsaro.TransWin.StateSimulation;
using CysaRo;

namespace Obsaro.TransWin.Shared
{
    public class TimersPanel : TransWinLeafPanelBase, ICellChangeListener
    {
        #region Constants
        /// <summary>
        /// Data rows start at row 4 because rows 1 to 3 are the title and the two header rows,
        /// which InitializeGrid freezes.
        /// </summary>
        private const int s_ixRowFirstTimer = 4;

		/// <summary>
		/// Row 1, where the title banner is written.
		/// </summary>
		private const int INSRT = 1;
		private const int TITLE = 2;
		/// <summary>
		/// Several constants share a number because one grid column holds a heading in one row and
		/// a different bound field in the data rows. For example, column 2 holds the title in row 1
		/// and the timer number in the data rows.
		/// </summary>
		private const int NUMBR = TITLE;
		private const int LABEL = 3;
		/// <summary>
		/// Also used as a row base: EXPEC-2 is header row 2 and EXPEC-1 is header row 3.
		/// </summary>
		private const int EXPEC = 4;
        private const int OPNOP = EXPEC;
        private const int TIME = 5;
        private const int TOLR = 6;
        private const int MINUS = TOLR;
        private const int PLUS = 7;
		private const int ABSPC = 8;
		private const int START = 9;
		private const int STOP = 10;
        /// <summary>
        /// Column 10 is both the stop-event column and the header column labelled with the input
        /// text.
        /// </summary>
        private const int INPUT = STOP;
        private const int COND = 11;
		private const int DELET = 12;
        #endregion

        #region Member Variables
        /// <summary>
        /// Read by InitializeGridLiterals, ResyncGridToModel, CellChanged and AddTimerAt to choose
        /// between the playback and state-simulation behaviour.
        /// </summary>
        private EAppContext m_eAppContext;

		private Obsaro.UI.Grid.BoundGrid grid1;
		private System.Windows.Forms.ImageList wiredInputTypesImageList;
		private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors
        public TimersPanel(EAppContext eContext) : base()
		{
            // Set before InitializeGridLiterals, which reads it to choose the start-column
            // heading. InitializeComponent must run first because it creates grid1.
            m_eAppContext = eContext;
			InitializeComponent();

			InitializeGrid();
			InitializeGridLiterals();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, not from the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion
        #region Component Designer generated code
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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimersPanel));
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell)));
			this.grid1.BreakGroupColsModulo = 2;
			this.grid1.BreakGroupRowsModulo = 5;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
			this.grid1.ColCount = 12;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 103),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 150),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(COND, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(DELET, 21)});
			this.grid1.CountBreakColGroups_L2R = null;
			this.grid1.CountBreakRowGroups_B2T = null;
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 9, 3, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, DELET, 3, DELET),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, COND),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, COND),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(3, 13);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle2.StyleInfo.Text = "$Timers Setup";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, DELET);
			gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "$Timer";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Label";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Expected Result";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "$Tolerance";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 8);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";

			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle10.StyleInfo.Text = "$Start State";

			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle11.StyleInfo.CellType = "Static";
			gridRangeStyle11.StyleInfo.Text = "$Stop Event";
			
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3);
			gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";

			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
			gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle13.StyleInfo.Text = "$Op";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
			gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle14.StyleInfo.Text = "$Time";

			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
			gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle15.StyleInfo.Text = "$Minus";
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
			gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle16.StyleInfo.Text = "$Plus";
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
			gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle17.StyleInfo.Text = "$Abs/Percent";

			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
			gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";

			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
			gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle19.StyleInfo.CellType = "TextBox";
			gridRangeStyle19.StyleInfo.Text = "$Input";
			
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, COND);
			gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle20.StyleInfo.CellType = "Static";
			gridRangeStyle20.StyleInfo.Text = "$Condition";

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
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20});

			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 11;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.grid1.Size = new System.Drawing.Size(1010, 288);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 2;
			this.grid1.ThemesEnabled = true;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollPixel = true;
			this.grid1.WrapByColumns = false;
			// 
			// wiredInputTypesImageList
			// 
			this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
			this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.wiredInputTypesImageList.Images.SetKeyName(0, "");
			this.wiredInputTypesImageList.Images.SetKeyName(1, "");
			// 
			// TimersPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.grid1);
			this.Name = "TimersPanel";
			this.Size = new System.Drawing.Size(1052, 323);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Protected Methods

        /// <summary>
        /// Fetches the current test from the dispatcher before the grid is rebuilt, so the row
        /// building works on the latest test.
        /// </summary>
        protected override void ResyncToModel()
        {
            m_oTest = TWDispatcher.Test;
            base.ResyncSingleGridToModel(grid1,false);

        }

        protected void InitializeGrid()
        {
            grid1.BeginUpdate();
            grid1.Location = new Point(5, 5);
            grid1.HideRows[0] = true;
            grid1.HideCols[0] = true;
            // Keeps the title and the two header rows visible while the timer rows scroll.
            grid1.Rows.FrozenCount = 3;
            grid1.ForceVerticalFitToParent = true;
            // Puts the append button in row 3, column 1. Its tag is -1, so CellChanged sets no
            // current timer for it.
            grid1.SetButtonBinding(3, 1, this, -1, null, null, ECustomCellModel.ListAppendButton, null, "AddTimer");
            grid1.CountBreakColGroups_L2R = new int[] { NUMBR, 1, 3 };
            grid1.EndUpdate(false);
        }


		/// <summary>
		/// Overwrites the designer's placeholder texts with localized strings. For example, EXPEC-2
		/// = 2 and EXPEC-1 = 3 select the two header rows.
		/// </summary>
		protected void InitializeGridLiterals()
		{
			grid1.SetCellValue(INSRT,TITLE,SR.Timers_SetupTitle);
			grid1.SetCellValue(EXPEC-2,NUMBR,SR.Timers_Timer);
			grid1.SetCellValue(EXPEC-2,LABEL,SR.Timers_Label);
			grid1.SetCellValue(EXPEC-2,EXPEC,SR.Timers_ExpectedResult);
			grid1.SetCellValue(EXPEC-1,EXPEC,SR.Timers_Mode);
			grid1.SetCellValue(EXPEC-1,TIME,SR.Timers_Time);
			grid1.SetCellValue(EXPEC-2,TOLR,SR.Timers_Tolerance);
			grid1.SetCellValue(EXPEC-1,MINUS,SR.Timers_Minus);
			grid1.SetCellValue(EXPEC-1,PLUS,SR.Timers_Plus);
			grid1.SetCellValue(EXPEC-1,ABSPC,SR.Timers_AbsOrPercent);
			string stStart;
			// Playback timers start at a sample number, while state-simulation timers start at a
			// state.
			if (m_eAppContext == EAppContext.PlayBack)
				stStart = SR.Timers_StartSample;
			else
				stStart = SR.Timers_StartState;
			grid1.SetCellValue(EXPEC-2,START,stStart);
			grid1.SetCellValue(EXPEC-2,STOP,SR.Timers_StopEvent);
			grid1.SetCellValue(EXPEC-1,INPUT,SR.Timers_Input);
			grid1.SetCellValue(EXPEC-1,COND,SR.Timers_Condition);
		}

        /// <summary>
        /// Rebuilds all timer rows from scratch on each call.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // A missing test or timer list is treated as zero timers, which leaves only the header
            // rows.
            int iTimers = (m_oTest != null) && (m_oTest.Timers != null) ? m_oTest.Timers.Count : 0;
            // RowCount ends up equal to the last row index. For example, with 2 timers it becomes
            // 5 and the timers sit in rows 4 and 5.
            grid1.RowCount = 3;
            if (iTimers > 0)
            {
                grid1.RowCount += iTimers;
				// Column NUMBR - 1 is column 1, the one holding the append button in the header.
				this.grid1.SetBaseStyle(EGridBaseStyle.TextLeft, GridRangeInfo.Cells(s_ixRowFirstTimer, NUMBR - 1, grid1.RowCount, NUMBR - 1));
				this.grid1.SetBaseStyle(EGridBaseStyle.Numbers3, GridRangeInfo.Cells(s_ixRowFirstTimer, NUMBR, grid1.RowCount, NUMBR));
				// Playback start cells show whole sample numbers, and other contexts show text.
				EGridBaseStyle stBase = ((m_eAppContext == EAppContext.PlayBack) ? EGridBaseStyle.Digits0 : EGridBaseStyle.TextBox);
				this.grid1.SetBaseStyle(stBase,GridRangeInfo.Cells(s_ixRowFirstTimer,START,grid1.RowCount,START));
				this.grid1.SetBaseStyle(EGridBaseStyle.TextBox,GridRangeInfo.Cells(s_ixRowFirstTimer,STOP,grid1.RowCount,STOP));
                grid1.MakeImageCells(GridRangeInfo.Cells(s_ixRowFirstTimer, COND, grid1.RowCount, COND), this.wiredInputTypesImageList);

				for (int ix=0;ix<iTimers;ix++)
				{
					// For example, ix 0 maps to row 4.
					int row = ix+s_ixRowFirstTimer;

                    TwTimerBase oTimer = (TwTimerBase)m_oTest.Timers[ix];

					grid1[row,NUMBR].Text = (ix+1).ToString();

					grid1.SetTextBinding(row,LABEL,this,ix,oTimer,"Label");

                    grid1.SetEnumBinding(row,EXPEC,
                        this,ix,
                        oTimer,"ExpectedOperation",
                        F6Shared.Localizer,
                        typeof(ETwResultExpected),
                        "SYMB");

					// Time and tolerance are bound only for timed expectations. For every other
					// expected operation, columns 5 to 8 become read-only.
					if (oTimer.ExpectedOperation==ETwResultExpected.Timed)
					{
						grid1.SetTimeUnitsBinding(row,TIME,
                            this,ix,
                            oTimer,"ExpectedTime",
                            ETimeBindingUnits.Cycles,
                            TabPanelBase.SessionPreferences,
                            this.m_oTest.CyclesReferenceFrequency,
                            false);
                        // An absolute tolerance is edited in time units, the same as the expected
                        // time. A percent tolerance is edited as a decimal shown as, for example,
                        // "5.00 %".
                        if (oTimer.Tolerance.ToleranceType == ETolerance.Absolute)
                        {
                            grid1.SetTimeUnitsBinding(row,MINUS,
                                this,ix,
                                oTimer.Tolerance,"MinusTolerance",
                                ETimeBindingUnits.Cycles,
                                TabPanelBase.SessionPreferences,
                                this.m_oTest.CyclesReferenceFrequency,
                                false);
                            grid1.SetTimeUnitsBinding(row,PLUS,
                                this,ix,
                                oTimer.Tolerance,"PlusTolerance",
                                ETimeBindingUnits.Cycles,
                                TabPanelBase.SessionPreferences,
                                this.m_oTest.CyclesReferenceFrequency,
                                false);
                        }
                        else
                        {
                            grid1.SetDecimalBinding(row, MINUS, this, ix, oTimer.Tolerance, "MinusTolerance", "0.00 \\%");
                            grid1.SetDecimalBinding(row, PLUS, this, ix, oTimer.Tolerance, "PlusTolerance", "0.00 \\%");
                        }
						grid1.SetBaseStyle(EGridBaseStyle.TextBox,GridRangeInfo.Cell(row,ABSPC));
						grid1.SetEnumBinding(row,ABSPC,
                            this,ix,
                            oTimer.Tolerance,"ToleranceType",
                            CysaRo.CysaRo.Localizer,
                            typeof(ETolerance),
                            null,
                            ETolerance.Undefined);
					}
					else
					{
						grid1.SetCellReadOnly(GridRangeInfo.Cells(row,TIME,row,ABSPC),true);
					}

					if (m_eAppContext == EAppContext.PlayBack)
					{
						// These casts assume a playback context always holds a playback test and
						// playback timers. Otherwise they throw InvalidCastException.
						TwPlaybackTest oPBTest = (TwPlaybackTest)m_oTest;
						PlaybackTimer oPBTimer = (PlaybackTimer)oTimer;
						grid1.SetIntegerBinding(row,START,this,ix,oPBTimer,"StartSample","0");
						// Allowed start samples run from 1 up to the sample count in the COMTRADE
						// header.
						grid1.SetMinMaxValidation(row,START,SR.PBStates_FirstSample,"",1,oPBTest.Comtrade.ComtradeHeader.SampleCount); 
					}
					else if (m_eAppContext == EAppContext.StateSimul)
					{
                        TWStateSimulationTimer oSSTimer = (TWStateSimulationTimer)oTimer;
                        // The start state is chosen through the link button, not typed, so the
                        // cell is read-only. The link uses the members SelectStartState and
                        // NavigateStartState.
                        grid1.SetButtonBinding(row, START, this, ix, oSSTimer.StartState, "Label", ECustomCellModel.ReferenceClickableLink, null, "SelectStartState", "NavigateStartState");
                        grid1.SetCellReadOnly(row, START, true);
						grid1.SetCellTipText(row,START,oSSTimer.StartState!=null? oSSTimer.StartState.Label : null);
					}
					grid1.SetButtonBinding(row,STOP,this,ix,oTimer.Trigger,"IDPlusLabel",
						ECustomCellModel.ReferenceClickableLink,null,"SelectTrigger","NavigateTrigger");
                    grid1.SetCellReadOnly(row, STOP, true);
					// The tip shows the trigger's ID and label, or an empty string when the timer
					// has no trigger.
					grid1.SetCellTipText(row,STOP,oTimer.Trigger!=null? oTimer.Trigger.IDPlusLabel : "");
					grid1.SetTextTrimming(row,STOP,StringTrimming.EllipsisCharacter);

                    // A timer with no trigger gets the NotDefined input type for its condition
                    // cell.
                    EWiredInput iInputType = ((oTimer.Trigger != null)? oTimer.Trigger.InputType : EWiredInput.NotDefined);
                    this.SetupTriggerEventCell(grid1,row,COND,this,ix,oTimer.Trigger,oTimer,iInputType,m_eAppContext==EAppContext.StateSimul);
                    grid1.SetButtonBinding(row,DELET,this,ix,null,null,ECustomCellModel.ListRemoveButton,null,"RemoveTimer");

                }
            }
        }

		/// <summary>
		/// Cases that open a menu or navigate return early without calling NotifyModelChanged.
		/// Every other path calls it, passing true only when the model was altered. An edit of the
		/// label column itself reports false.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			bool bModelChanged = false;

			int ixTimer = (int)oTag;
			// A tag of -1, from the append button, leaves no current timer, so only AddTimer may
			// run in that state.
			m_oCurrentTimer = (ixTimer < 0) ? null : (TwTimerBase)m_oTest.Timers[ixTimer];
			switch(sDataMember)
			{
				case "Label":
					// The start-state link is also bound to a member named "Label", so the column
					// tells it apart from the label column. Here only the tooltip is refreshed.
					if (ixColumn == START)
					{
						grid1.SetCellTipText(ixRow,START, oNewValue as string);
					}
					break;
				case "AddTimer":
					// Adding is ignored once the list holds 128 timers.
					if (m_oTest.Timers.Count < 128)
					{
						AddTimerAt(m_oTest.Timers.Count);
						bModelChanged = true;
					}
					break;
				case "RemoveTimer":
					RemoveTimer(ixTimer);
					bModelChanged = true;
					break;
				case "SelectStartState":
					ShowStatesMenu(this.grid1,ixRow,ixColumn,new EventHandler(statesMenu_click),Obsaro.F6.LocalizedStrings.SR.MenuItemNone);
					return;
				case "NavigateStartState":
                    TWStateSimulationTimer oSSTimer = (TWStateSimulationTimer)m_oCurrentTimer;
					GoToStatesTab(oSSTimer.StartState);
					return;
				case "SelectTrigger":
                    base.ShowTriggersMenu(this.grid1, ixRow, ixColumn, m_oCurrentTimer);
					return;
				case "NavigateTrigger":
					F6Dispatcher.ActivateWiredInputsTab();
					return;
				case "ToleranceType":
                    // The tolerance type is changed on the timer and its result re-evaluated
                    // before the change is reported.
                    m_oCurrentTimer.SetToleranceType((ETolerance)oNewValue);
                    m_oCurrentTimer.EvaluateTimerResult();
					bModelChanged = true;
					break;
				case "ExpectedOperation":
                    m_oCurrentTimer.EvaluateTimerResult();
					bModelChanged = true;
					break;
				case "ExpectedTime":
				case "MinusTolerance":
				case "PlusTolerance":
					m_oCurrentTimer.EvaluateTimerResult();
					bModelChanged = true;
					break;
			}	
			NotifyModelChanged(bModelChanged);

		}

		/// <summary>
		/// The new timer is always appended at the end of the list, and its label numbers it after
		/// the append. For example, adding to 2 timers gives "Timer 3".
		/// </summary>
		private void AddTimerAt(int ixPosition)
		{
			TwTimerBase oTimer;
			if (m_eAppContext == EAppContext.PlayBack)
				oTimer = new PlaybackTimer();
			else
				oTimer = new TWStateSimulationTimer();

			m_oTest.Timers.Add(oTimer);
			oTimer.ParentTest = m_oTest;
			oTimer.Label = "Timer " + m_oTest.Timers.Count;
			oTimer.Tolerance = new TwToleranceAbsolute();
		}

		private void RemoveTimer(int ixPosition)
		{
			// Later timers shift down by one index, and the rows are renumbered on the next
			// rebuild.
			m_oTest.Timers.RemoveAt(ixPosition);
		}

		private void GoToStatesTab(State oState)
		{
			// Only state-simulation tests have a states tab to jump to. A null state selects index
			// 0.
			if (m_oTest is TwStateSimulationTest)
			{
				StatesDetailPanel oSDP = (StatesDetailPanel)Dispatcher.MainForm.FindInnerTabPanelBySelectors(                    
					ESharedMainTabs.TestPlan,
					ETestPlanTab.Details, true);
				oSDP.SelectState(oState==null? 0 : oState.Index);
			}
		}

        /// <summary>
        /// Handles a pick from the start-state menu. A BarItem whose tag is not a State, such as
        /// the "None" item, sets the start state to null.
        /// </summary>
        private void statesMenu_click(object oSender, EventArgs e)
        {
            BarItem oBarItem = oSender as BarItem;
            TWStateSimulationTimer oSSTimer = (TWStateSimulationTimer)m_oCurrentTimer;

            if (oBarItem != null)
            {
                oSSTimer.StartState = oBarItem.Tag as State;
                this.NotifyModelChanged(true);
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Sizes the grid against the real parent once the panel is placed.
            grid1.SizingParent = Parent;
            grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
            // Widening the grid by one pixel raises SizeChanged right after the handler is
            // attached, so the panel fits the grid at load.
            grid1.Width += 1;
        }


        void grid1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps a 10-pixel margin right of and below the grid.
            this.Size = new Size(10 + grid1.Right, 10 + grid1.Bottom);
        }

        /// <summary>
        /// A direct cast that throws InvalidCastException when the test is not a state-simulation
        /// test.
        /// </summary>
        private TwStateSimulationTest StateSimulationTest { get { return (TwStateSimulationTest)m_oTest; } }

        #endregion
    }
}
