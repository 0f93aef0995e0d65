/*
 * Shows the playback states of the current test as a Syncfusion grid in which each state takes a
 * data column followed by a thin separator column, with fixed rows for label, sample range,
 * timestamps, durations, loop count and the first transition. ResyncGridToModel rebuilds the state
 * columns from the test each time the panel resyncs. Edits come back through CellChanged, which
 * dispatches on the bound data-member name, changes the model and pushes an undo/redo action.
 * Sample-boundary edits move the end sample of the state before the boundary, so neighbouring
 * states stay contiguous, and the footnote on the last row sums the looped sample counts of every
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.PSLib.LocalizedStrings;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;


namespace Obsaro.PSLib.UI
{
	public class PlaybackStatesPanel : PSLeafPanelBase, ICellChangeListener
	{
		#region Class Members / Inner Classes

		/// <summary>
		/// Grid column of the first state; state ix sits at column 4 + 2*ix, so 3 states use
		/// columns 4, 6 and 8, with separators at 5, 7 and 9.
		/// </summary>
		private const int s_ixColFirstState  = 4;
		private const int s_icColsInState    = 2;
		/// <summary>
		/// Fixed row layout: first sample at row 4 with its timestamp at 5, last sample at 6 with
		/// its timestamp at 7, duration at 8 (loop count 9, total 10) and trigger at 11 (event 12,
		/// mode 13, next state 14).
		/// </summary>
		private const int s_ixRowFirstSample = 4;
		private const int s_ixRowLastSample  = 6;
		private const int s_ixRowDuration    = 8;
		private const int s_ixRowTransition  = 11;

		/// <summary>
		/// Data-member name bound to the duration cell's button and matched again in CellChanged.
		/// </summary>
		private const string RESIZE_STATE    = "ResizeState";

		private BoundGrid grid1;
		private ImageList wiredInputTypesImageList;
		private HintPanelButton btnEditStates;
		private IContainer components;

		/// <summary>
		/// Undoable insert or removal of one state, keyed by its index in the state list rather
		/// than by grid row.
		/// </summary>
		protected class PlaybackInsertDeleteAction : GridRowInsertDeleteAction<PlaybackState>
		{
			private readonly PlaybackStatesPanel m_oPanel;
			private int m_iPos;

			/// <summary>
			/// Column 0 is handed to the base; m_iPos, not the base's row or position, decides
			/// which state is inserted or removed.
			/// </summary>
			internal PlaybackInsertDeleteAction( BoundGrid oGrid, int ixRow, int iPos, PlaybackState oState, PlaybackStatesPanel oPanel ) : base( oGrid, ixRow, 0, oState )
			{
				m_oPanel = oPanel;
				m_iPos   = iPos;
			}

			// An add or remove changes the grid's state columns, so undo and redo rebuild it.
			public override bool RequiresFullResync { get { return true; } }


			/// <summary>
			/// ixPosition is ignored; the state goes back at the stored state index.
			/// </summary>
			protected override void InsertEntry( int ixPosition, PlaybackState oState, UndoRedoAction.EUndoRedoAction eAction )
			{
				m_oPanel.InsertState( m_iPos, oState );
			}

			protected override void DeleteEntry( PlaybackState oState, UndoRedoAction.EUndoRedoAction eAction )
			{
				m_oPanel.RemovePlaybackStateAt( m_iPos );
			}

			protected override PlaybackState NewEntry()
			{
				return m_oPanel.InsertNewPlaybackStateAt( m_iPos );
			}
		}

		/// <summary>
		/// Undoable change of a state boundary; every undo or redo replays the boundary move in the
		/// model and then swaps old and new values so the next call goes the other way.
		/// </summary>
		private class SampleGridAction : GridCellChangeAction
		{
			private readonly IPlaybackTest m_oTest;
			private int m_ixState;
			private int m_iNewValue;
			private int m_iOldValue;

			public SampleGridAction( BoundGrid oGrid, int ixRow, int ixCol,
			                         object oDataSource   , string sDataMember     , 
			                         int ixState          , int iNewValue          ,
			                         object oOldValue     , IPlaybackTest oTest    
			                       ) : base( oGrid       , ixRow                  , ixCol , oDataSource, sDataMember, 
			                                 oOldValue
			                               )
			{
				m_oTest     = oTest;
				m_ixState   = ixState;
				m_iNewValue = iNewValue;
				// The old value must be a boxed int here, which holds for the integer-bound sample
				// cells.
				m_iOldValue = (int) oOldValue;
			}

			public override string Description { get { return "$sample change"; } }

			public override void Act( UndoRedoAction.EUndoRedoAction eAction )
			{
				base.Act( eAction );

				// Discard only releases the action, so the model is touched only on undo or redo.
				if ( eAction != UndoRedoAction.EUndoRedoAction.Discard )
				{
					int iTemp = m_iOldValue;

					// A state's start is set by moving the previous state's end to one sample
					// before it: restoring start 101 on state 2 sets state 1's end to 100.
					if (m_sDataMember == "StartSample")
					{
						m_oTest.MoveEndSampleOfStateTo( m_ixState - 1, iTemp - 1  );
					}
					else if (m_sDataMember == "EndSample")
					{
						m_oTest.MoveEndSampleOfStateTo( m_ixState    , iTemp      );
					}

					// Swap so that a redo after this undo re-applies the value that was just
					// undone.
					m_iOldValue = m_iNewValue;
					m_iNewValue = iTemp;
				}
			}
		}
		#endregion

		public PlaybackStatesPanel()
		{
			InitializeComponent();

			// InitializeGrid and InitializeGridLiterals must run after InitializeComponent has
			// created grid1.
			InitializeGrid();

			InitializeGridLiterals();
			InitializeLiterals();

			Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Cleaning up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybackStatesPanel));
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
			this.btnEditStates = new Obsaro.UI.Shared.HintPanelButton(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCellEdit;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCellIgnoreBehavior;
			this.grid1.ColCount = 8;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 5)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 1, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 1, 15, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 2, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 7, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 10, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 1, 14, 1)});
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
			this.grid1.Location = new System.Drawing.Point(5, 12);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(3);
			gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(5);
			gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
			gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2);
			gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
			gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle5.StyleInfo.Text = "$Playback States Summary";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
			gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Selected";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Selected";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
			gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Selected";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle13.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle13.StyleInfo.Text = "$State Details";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
			gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle14.StyleInfo.Text = "$First Sample*";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 1, 6, 1);
			gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle15.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			gridRangeStyle15.StyleInfo.Text = "";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
			gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle16.StyleInfo.Text = "$Timestamp";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
			gridRangeStyle17.StyleInfo.BaseStyle = "";
			gridRangeStyle17.StyleInfo.Text = "";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 6);
			gridRangeStyle18.StyleInfo.BaseStyle = "";
			gridRangeStyle18.StyleInfo.Text = "";
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 8);
			gridRangeStyle19.StyleInfo.BaseStyle = "";
			gridRangeStyle19.StyleInfo.Text = "";
			gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
			gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle20.StyleInfo.Text = "$Last Sample";
			gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
			gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle21.StyleInfo.Text = "$Timestamp";
			gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(8);
			gridRangeStyle22.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Double, System.Drawing.Color.Black);
			gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
			gridRangeStyle23.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle23.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle23.StyleInfo.Text = "$Playback Timing**";
			gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
			gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle24.StyleInfo.Text = "$State Duration";
			gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 2);
			gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle25.StyleInfo.Text = "Loop Count";
			gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
			gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle26.StyleInfo.Text = "";
			gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 2);
			gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle27.StyleInfo.Text = "$Loop Total Duration";
			gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(11);
			gridRangeStyle28.StyleInfo.Borders.Top = new Syncfusion.Windows.Forms.Grid.GridBorder(Syncfusion.Windows.Forms.Grid.GridBorderStyle.Double, System.Drawing.Color.Black);
			gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
			gridRangeStyle29.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle29.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
			gridRangeStyle29.StyleInfo.Text = "$Transition";
			gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 2);
			gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle30.StyleInfo.Text = "$Trigger";
			gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 2);
			gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle31.StyleInfo.Text = "$Event";
			gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 2);
			gridRangeStyle32.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle32.StyleInfo.Text = "$Mode";
			gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
			gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle33.StyleInfo.Text = "$Transition To";
			gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
			gridRangeStyle34.StyleInfo.BaseStyle = "Footnote";
			gridRangeStyle34.StyleInfo.Font.Italic = false;
			gridRangeStyle34.StyleInfo.Text = "  $* Sample count: \n$** Total playback duration: ";
			gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 2, 15, 8);
			gridRangeStyle35.StyleInfo.BaseStyle = "Footnote";
			gridRangeStyle35.StyleInfo.Text = "";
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
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35});
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSynchronized;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 15;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(14, 23),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(15, 43)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeContent;
			this.grid1.Size = new System.Drawing.Size(648, 387);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 3;
			this.grid1.ThemesEnabled = true;
			this.grid1.UseNewLayoutApproach = false;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.VScrollPixel = true;
			this.grid1.WatermarkString = null;
			this.grid1.WrapByColumns = false;
			// 
			// wiredInputTypesImageList
			// 
			this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
			this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.wiredInputTypesImageList.Images.SetKeyName(0, "");
			this.wiredInputTypesImageList.Images.SetKeyName(1, "");
			// 
			// btnEditStates
			// 
			this.btnEditStates.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnEditStates.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEditStates.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnEditStates.Location = new System.Drawing.Point(27, 405);
			this.btnEditStates.Name = "btnEditStates";
			this.btnEditStates.Size = new System.Drawing.Size(200, 33);
			this.btnEditStates.TabIndex = 4;
			this.btnEditStates.Text = "$Edit States Graphically";
			this.btnEditStates.UseVisualStyleBackColor = true;
			this.btnEditStates.Click += new System.EventHandler(this.btnEditStates_Click);
			// 
			// PlaybackStatesPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.btnEditStates);
			this.Controls.Add(this.grid1);
			this.Name = "PlaybackStatesPanel";
			this.Size = new System.Drawing.Size(1040, 712);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			
			// Places the button 15 pixels under the grid once the grid has its final layout.
			this.btnEditStates.Top = this.grid1.Bottom + 15;
		}
		
		private void btnEditStates_Click(object sender, EventArgs e)
		{
			// Opens graphical state editing on the plot panel found under the details tab.
			PlotSignalsEditingPanel panel = this.Dispatcher.MainForm.FindInnerTabPanelBySelectors( EPSMainTabs.Details, ETransTabs.ComtradePlots, true, true ) as PlotSignalsEditingPanel ;
			panel.BeginEditingStates();
		}
		
		/// <summary>
		/// Rebuilds the panel from the dispatcher's current test and enables the edit button only
		/// when plottable signals exist.
		/// </summary>
		protected override void ResyncToModel()
		{
			// Pick out the test
			//
			if ( m_oTest != this.PSDispatcher.Test )
				ResetActionStacks();
			m_oTest = this.PSDispatcher.Test;

			// OK, resync single grid
			//
			ResyncSingleGridToModel( grid1, false );

			// Set the state on the edit button
			//
			btnEditStates.Enabled = this.F6Dispatcher.HasPlottableTestPlanSignals( false );
		}

		/// <summary>
		/// Throws away and rebuilds every state column; the grid width becomes 3 fixed columns plus
		/// two per state.
		/// </summary>
		protected override void ResyncGridToModel( BoundGrid oGrid, bool bPreserveColumnWidths )
		{
			// Remove any covered range that is on the last row. That can happen
			// because we are about to repaint
			foreach ( GridRangeInfo oRange in this.grid1.CoveredRanges.Ranges )
			{
				// The footnote covers the whole last row at the old width, so it is removed before
				// the column count changes and added again at the end. The loop stops at the first
				// match.
				if ( oRange.Top == this.grid1.RowCount )
				{
					this.grid1.CoveredRanges.Remove( oRange );
					break;
				}
			}

			// Back to the three label columns; the state columns are added again below.
			this.grid1.ColCount = 3;

			// How many states we got?
			//
			int icStates        = TransTest.States.Count;
			// Sample count of the recording, the upper bound for sample validation and the number
			// shown in the footnote.
			int cSampleCount    = TransTest.Comtrade.ComtradeHeader.SampleCount;
			// Running total of looped samples over all states, reported in the footnote.
			int ixTotSamp       = 0;

			// This is how we determine if we are displaying any states...
			//
			if ( icStates > 0 )
			{
				// Example: 3 states give 3 + 6 = 9 columns, and the banner covers row 1 from
				// column 4 to 8, leaving out the last separator.
				this.grid1.ColCount += 2 * icStates;
				this.grid1.CoveredRanges.Add( GridRangeInfo.Cells( 1, s_ixColFirstState, 1, this.grid1.ColCount - 1 ) );

				this.grid1.SetBaseStyle( 1, 4, EGridBaseStyle.LeftHeaderDefault );
				this.grid1.SetCellValue( 1, 4, SR.PBStates_Summary );


				// The add button left of the states carries tag -1, so CellChanged inserts at -1 +
				// 1 = 0, before the first state.
				this.grid1.SetButtonBinding( 3, 2, this, -1, ECustomCellModel.AddStateButton, new string[]{"AddState" } );

				// Now for every column
				//
				for ( int ix = 0 ; ix < icStates ; ++ix )
				{
					// Actual column
					//
					int ixCol = s_ixColFirstState + ix * s_icColsInState;

					// Format it
					//
					this.grid1.ColWidths[ixCol] = 175;

					// The data
					//
					PlaybackState oState = TransTest.StateAt( ix );

					// State names
					//
					this.grid1.SetBaseStyle( 2, ixCol, EGridBaseStyle.FormFieldData );
					// Makes the label cell editable as a text box bound to the state's Label.
					this.grid1.SetCellReadOnly( 2, ixCol, false );
					this.grid1.SetCellDisabled( 2, ixCol, false );
					this.grid1[2, ixCol].CellType = "TextBox";

					this.grid1.SetTextBinding( 2, ixCol, this, ix, oState, "Label" );

					this.grid1.SetCellTipText( 2, ixCol, oState.Label );
					this.grid1.SetTextTrimming( 2, ixCol, StringTrimming.EllipsisCharacter );
					this.grid1.SetTextWrapping( 2, ixCol, false );
					

					// State columns, each row is a different state
					//
					this.grid1.SetBaseStyle( 3, ixCol, EGridBaseStyle.TableBannerLeftAligned );
					// Banner text such as state 2 of 3 uses a 1-based number.
					this.grid1.SetCellValue( 3, ixCol, F6.LocalizedStrings.SR.StateNofM( 1 + ix, icStates ) );
					this.grid1.SetButtonBinding( 3, ixCol, this, ix, ECustomCellModel.RemoveStateAddStateButton, new string[]{ "RemoveState", "AddState" } );

					// First Sample
					//
					if ( ix == 0 )
						this.grid1.SetCellValue( s_ixRowFirstSample, ixCol, oState.StartSample );
					else
					{
						this.grid1.SetIntegerBinding( s_ixRowFirstSample, ixCol, this, ix, oState, "StartSample" );
						// Other starts are edited and checked to lie within 1 to the sample count.
						this.grid1.SetMinMaxValidation( s_ixRowFirstSample, ixCol, SR.PBStates_FirstSample, "(S)", 1, cSampleCount );
					}

					// Last sample
					//
					if ( ix == ( icStates - 1 ) )
						this.grid1.SetCellValue( s_ixRowLastSample, ixCol, oState.EndSample );
					else
					{
						this.grid1.SetIntegerBinding( s_ixRowLastSample, ixCol, this, ix, oState, "EndSample" );
						this.grid1.SetMinMaxValidation( s_ixRowLastSample, ixCol, SR.PBStates_LastSample, "(S)", 1, cSampleCount );
					}

					// NULL State?
					//
					if ( TransTest.IsNullState( ix ) )
					{
						this.grid1.SetCellValue( s_ixRowFirstSample, ixCol, "*" );
						this.grid1.SetCellValue( 5, ixCol, "*" );
						this.grid1.SetCellValue( s_ixRowLastSample , ixCol, "*" );
						this.grid1.SetCellValue( 7, ixCol, "*" );
					}
					else
					{
						this.grid1.SetCellValue( 5, ixCol, TimeStampOfSample( oState.StartSample ) );
						this.grid1.SetCellValue( 7, ixCol, TimeStampOfSample( oState.EndSample   ) );
					}
					
					// Read-only rules match the bindings above: only inner boundaries are
					// editable, and timestamp rows never are.
					this.grid1.SetCellReadOnly( s_ixRowFirstSample, ixCol, ix == 0 );
					this.grid1.SetCellReadOnly( 5, ixCol, true );
					this.grid1.SetCellReadOnly( s_ixRowLastSample , ixCol,  ix == ( icStates - 1 ) );
					this.grid1.SetCellReadOnly( 7, ixCol, true );


					// State Duration
					//
					int cState    = oState.EndSample - oState.StartSample + 1;
					// Example: start 1 and end 100 give 100 samples; a loop count of 3 gives 300,
					// and that is what is added to the footnote total.
					int cStateDup = oState.TransitionLoopCount * cState;

					string sDuration        = TimeStringFromSamples( cState );
					string sTotalDuration   = TimeStringFromSamples( cStateDup );

					ixTotSamp               += cStateDup;

					// Null states still add their looped samples to the total even though their
					// own cells show an asterisk.
					this.grid1.SetCellValue( s_ixRowDuration, ixCol, TransTest.IsNullState( ix ) ? "*" : sDuration );
					this.grid1.SetButtonBinding( s_ixRowDuration, ixCol, this, ix, ECustomCellModel.ResizeState, new string[]{ RESIZE_STATE } );
					
					this.grid1.SetIntegerBinding( 9, ixCol, this, ix, oState, "TransitionLoopCount" );
					this.grid1.SetCellValue( 10, ixCol, TransTest.IsNullState( ix ) ? "*" : sTotalDuration );

					this.grid1.SetCellReadOnly( s_ixRowDuration, ixCol, true );
					this.grid1.SetCellReadOnly( 10, ixCol, true );


					// Transition
					//
					this.grid1.SetButtonBinding( s_ixRowTransition, ixCol, this, ix, ECustomCellModel.SelectTriggerNavigateWiredInput, new string[]{ "SelectTrigger", "NavigateWiredInputs" } );

					// Only the first transition of a state is shown and edited here.
					if ( oState.Transitions.Count > 0 )
					{
						StateTransition oTransition = oState.Transitions[0];
						WiredInput      oInput      = oTransition.Trigger;
						State           oNextState  = oTransition.NextState;

						this.grid1.SetCellValue( s_ixRowTransition, ixCol, oInput.IDPlusLabel, true );
						this.grid1.SetCellTipText( s_ixRowTransition, ixCol, oInput.IDPlusLabel );
						this.grid1.SetTextTrimming( 11, ixCol, StringTrimming.EllipsisCharacter );

						this.grid1.MakeImageCells( GridRangeInfo.Cell( 12, ixCol ),  wiredInputTypesImageList, -1 );
						SetupTriggerEventCell( grid1, 12, ixCol, this, ix, oTransition.Trigger, oTransition, oInput.InputType, false );

						oGrid.SetEnumBinding( 13, ixCol, this, ix, oState, "TransitionMode", F6.F6Shared.Localizer, typeof( EPBTransitionMode ), null );

						
						// Next state
						//
						oGrid.SetBaseStyle( EGridBaseStyle.Toolbar, GridRangeInfo.Cell( 14, ixCol ) );

						// A missing next state shows the placeholder text instead of a
						// description.
						string sNextState = oNextState == null ? SR.NextState : oNextState.Description;
						this.grid1.SetCellValue( 14, ixCol, sNextState, true );

						this.grid1.SetButtonBinding( 14, ixCol, this, ix, ECustomCellModel.SelectNextState, new string[]{ "SelectNextState" } );
						this.grid1[14, ixCol].ReadOnly = true;

					}
					else
					{
						// With no transition, the trigger, mode and next-state texts are cleared
						// and rows 12 to 14 are styled as disabled.
						this.grid1.SetCellValue( s_ixRowTransition, ixCol, "", true );
						this.grid1.SetCellValue( 13, ixCol, "", true );
						this.grid1.SetCellValue( 14, ixCol, "", true );
						oGrid.SetBaseStyle( EGridBaseStyle.FormFieldDataDisabled, GridRangeInfo.Cells( 12, ixCol, 14, ixCol ) );
					}

					this.grid1[s_ixRowTransition, ixCol].ReadOnly = true;
					
					// Column separator
					//
					this.grid1.SetBaseStyle( EGridBaseStyle.LeftHeaderHandle, GridRangeInfo.Col( 1 + ixCol ) );
					// The column after each state is a 5-pixel separator.
					this.grid1.ColWidths[1 + ixCol] = 5;
				}

			}


			// Footnote at the bottom
			//
			this.grid1.CoveredRanges.Add( GridRangeInfo.Cells( this.grid1.RowCount, 1, this.grid1.RowCount, this.grid1.ColCount ) );
			
			// Footnote line one gives the recording's sample count, line two the summed looped
			// duration.
			string sFootnote = String.Format( "  {0}\n{1}", SR.PBStates_Footnote1( TransTest.Comtrade.ComtradeHeader.SampleCount ),
																		SR.PBStates_Footnote2( TimeStringFromSamples( ixTotSamp ) ) );
			this.grid1.SetCellValue( this.grid1.RowCount, 1, sFootnote );
		}

		/// <summary>
		/// Receives every edit and button press from the grid. Most cases build an undo action and
		/// fall through to DoAction and NotifyModelChanged; cases that push their own action or
		/// only navigate return early.
		/// </summary>
		public void CellChanged( BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue )
		{
			UndoRedoAction oAction = null;
			bool bModelResyncNeeded = false;

			switch ( sDataMember )
			{
                case "Label":
                    // Only the label row keeps a tooltip, refreshed to the new text.
                    if( ixRow == 2 )
                    {
                        this.grid1.SetCellTipText( 2, ixColumn, oNewValue as string );
                    }
                    oAction = new LabelGridAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue );
					break;
				
				case "AddState":
					bModelResyncNeeded = true;
					// The tag is the clicked state index, so the new state is inserted just after
					// it.
					oAction = new PlaybackInsertDeleteAction( oSrcGrid, ixRow, (int) oTag +1, null, this );
					break;
				
				case RESIZE_STATE :
					// Screen point one default row height under the duration cell, 5 pixels in,
					// where the resize handling opens.
					Point oPoint = this.grid1.PointToScreen( this.grid1.RangeInfoToRectangle( GridRangeInfo.Cell( ixRow, ixColumn ) ).Location );
					oPoint.Y += this.grid1.DefaultRowHeight;
					oPoint.X += 5;
					this.HandleResizeStateAction( (int) oTag, oPoint );
					bModelResyncNeeded = true;
					break;

				case "RemoveState" :
					// If the delete check returns true the removal is dropped.
					if ( VerifyGridRowDelete( oSrcGrid ) )
						return;

					PlaybackState oState = (PlaybackState) m_oTest.States[(int) oTag];
					oAction = new PlaybackInsertDeleteAction( oSrcGrid, ixRow, (int) oTag, oState, this );
					DoAction( oAction );
					// Returns before NotifyModelChanged; the action itself asks for a full resync.
					return;

				case "SelectTrigger" :
                    {
                        m_oCurrentState = m_oTest.States[(int) oTag];

                        // The trigger label and the number of wired inputs are read before and
                        // after the menu to tell whether the trigger changed and whether a wired
                        // input was added.
                        string sTriggerLabelOld = m_oCurrentState.Trigger == null ? null : m_oCurrentState.Trigger.Label;
                        int ixWiredInputsOld    = this.m_oTest.WiredInputs.Count;

                        this.ShowTriggersMenu(this.grid1, ixRow, ixColumn, m_oCurrentState);

                        string sTriggerLabel = m_oCurrentState.Trigger == null ? null : m_oCurrentState.Trigger.Label;
                        if ( sTriggerLabelOld != sTriggerLabel )
                        {
                            // The last wired input in the list is passed to the swap action
                            // together with whether the list grew.
                            WiredInput oWIRemoved = this.m_oTest.WiredInputs[this.m_oTest.WiredInputs.Count - 1];
                            oAction = new TriggerSwapAction(sTriggerLabelOld, (m_oTest.WiredInputs.Count > ixWiredInputsOld), oWIRemoved, m_oTest, m_oCurrentState);
                            DoAction( oAction );
                        }

                        return;
                    }

				case "SelectNextState" :
					// Pick off current state
					//
					m_oCurrentState      = m_oTest.States[(int) oTag];
					// Old next state and cell text are taken before the menu so the action can
					// restore them; an action is recorded even when the selection stays the same.
					State oOldState      = m_oCurrentState.Transitions[ 0 ].NextState;
					string sOldCellValue = (string) oSrcGrid[ixRow, ixColumn].CellValue;

					ShowNextStateMenu( this.grid1, ixRow, ixColumn, (int) oTag );

					State oNewState  = m_oCurrentState.Transitions[ 0 ].NextState;
					oAction  = new SelectNextStateGridAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, sOldCellValue,
															oOldState, oNewState, m_oCurrentState );

					DoAction( oAction );
					return;
					

				case "NavigateWiredInputs" :
					// Only switches tabs; no model change and no action.
					F6Dispatcher.ActivateWiredInputsTab();
					return;

				case "StartSample" :
				    {
				        // Column back to state index: column 8 gives (8 - 4) / 2 = 2.
				        int ixState     = ( ixColumn - s_ixColFirstState) / s_icColsInState;
				        int iNewValue   = (int) oNewValue;

				        // The model is changed now; the action only replays it on undo or redo.
				        // Setting state 2's start to 101 moves state 1's end to 100.
				        this.PlaybackTest.MoveEndSampleOfStateTo( ixState -1, iNewValue -1 );
                        
				        bModelResyncNeeded  = true;
				        oAction             = new SampleGridAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, ixState, iNewValue,
				                                                    oOldValue, this.PlaybackTest );
				        break;
				    }
				
				case "EndSample" :
				    {
				        int ixState     = ( ixColumn - s_ixColFirstState) / s_icColsInState;
				        int iNewValue   = (int) oNewValue;

				        // An end edit moves the end of the edited state itself.
				        this.PlaybackTest.MoveEndSampleOfStateTo( ixState,            iNewValue   );
				        
				        bModelResyncNeeded  = true;
				        oAction             = new SampleGridAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, ixState, iNewValue,
				                                                    oOldValue, this.PlaybackTest );
				        break;
				    }

				case "TransitionLoopCount" :
					// Changing the loop count changes the durations and the footnote total, so a
					// resync is requested.
					bModelResyncNeeded = true;
					oAction = new GridCellChangeAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue );
					break;
				
				default:
					oAction = new GridCellChangeAction( oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue );
					break;

			}

			DoAction( oAction );
			NotifyModelChanged( bModelResyncNeeded );
		}

		#region Initialization: Grid

		/// <summary>
		/// Hides the header row and column and freezes the first three columns so the row captions
		/// stay in view.
		/// </summary>
		private void InitializeGrid()
		{
			grid1.BeginUpdate();

			// Hide top col and left row
			//
			this.grid1.Model.HideRows[0] = true;
			this.grid1.Model.HideCols[0] = true;

			this.grid1.Cols.FrozenCount = 3;

			grid1.EndUpdate( true );
		}

		private void InitializeLiterals()
		{
			this.btnEditStates.Text = SR.PBStates_EditStatesGraphically;
		}

		/// <summary>
		/// Replaces the designer's placeholder captions with localized strings at the same cells.
		/// </summary>
		private void InitializeGridLiterals()
		{
			this.grid1.SetCellValue( 4, 1, SR.PBStates_StateDetails );
			this.grid1.SetCellValue( s_ixRowFirstSample, 2, SR.PBStates_FirstSample );
			this.grid1.SetCellValue( 5, 2, SR.PBStates_TimeStamp1 );
			this.grid1.SetCellValue( s_ixRowLastSample, 2, SR.PBStates_LastSample );
			this.grid1.SetCellValue( 7, 2, SR.PBStates_TimeStamp2 );
			this.grid1.SetCellValue( s_ixRowDuration, 1, SR.PBStates_Playback );
			this.grid1.SetCellValue( s_ixRowDuration, 2, SR.PBStates_StateDuration );
			this.grid1.SetCellValue( 9, 2, SR.PBStates_LoopCount );
			this.grid1.SetCellValue( 10, 2, SR.PBStates_TotalDuration );

			this.grid1.SetCellValue( s_ixRowTransition, 1, SR.State_Transition );
			this.grid1.SetCellValue( s_ixRowTransition, 2, SR.State_Trigger );
			this.grid1.SetCellValue( 12, 2, SR.State_Event );
			this.grid1.SetCellValue( 13, 2, SR.State_Mode );
			this.grid1.SetCellValue( 14, 2, SR.State_TransitionTo );

			return;
		}
		
		#endregion Initialization: Grid

		/// <summary>
		/// Converts a 1-based sample number to the time of its offset from the start: sample 1 and
		/// sample 0 both give the time of 0 samples, and sample 101 gives that of 100.
		/// </summary>
		private string TimeStampOfSample( int ixSample )
		{
			if ( ixSample == 0 )
				return TimeStringFromSamples( 0 );
			else
				return TimeStringFromSamples( ixSample - 1 );

		}

		#region Overrides

		/// <summary>
		/// Turns on the base class's undo/redo handling for this panel.
		/// </summary>
		protected override bool SupportsUndoRedo
		{
			get
			{
				return true;
			}
		}

		#endregion

		private void InsertState( int iPos, PlaybackState oState )
		{
			// When the state is still in the list, nothing is inserted. Otherwise the state goes
			// back at the position with its label, which the insert renames, and takes back the
			// samples its removal gave to its neighbour.
			if ( m_oTest.States.Contains( oState ) )
				return;
			
			string sLabel = oState.Label;
			PlaybackTest.InsertStateAt( iPos, oState );
			oState.Label = sLabel;
			// Example: a state restored at position 2 that starts at 201 sets state 1's end to
			// 200; at position 0, state 0's end is set to its own end sample instead.
			if ( iPos > 0 )
				PlaybackTest.MoveEndSampleOfStateTo( iPos - 1, oState.StartSample - 1 );
			else
				PlaybackTest.MoveEndSampleOfStateTo( 0, oState.EndSample );
		}
	}
}
