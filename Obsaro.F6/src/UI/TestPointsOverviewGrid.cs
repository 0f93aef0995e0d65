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
    public partial class TestPointsOverviewGrid : TestPointsGridBase, ICellChangeListener
    {
        /// <summary>
        /// Grid rows 0 to 2 are the hidden row, the banner row and the column header row, so test
        /// point 0 sits on row 3.
        /// </summary>
        private const int s_ixRow1stPoint   = 3;
        /// <summary>
        /// Several constants share a number because BNR, HD1 and HD2 index rows while SEL through
        /// PF index columns.
        /// </summary>
        private const int BNR               = 1; // Navigation/selection column
        private const int HD1               = 2; // Points header
        private const int HD2               = 3; // Results header
        private const int SEL               = 1; // Point Value Selection column
        private const int VAL               = 2; // Values column
        private const int EXP               = 3; // Expected column
        private const int ACT               = 4; // Actual (Result) column
        private const int PF                = 5; // Pass Fail

        #region Construction & Destruction

        /// <summary>
        /// Creates the TestPointsOverviewGrid
        /// </summary>
        public TestPointsOverviewGrid()
        {
            this.InitializeComponent();

            // The handlers are attached after InitializeComponent, so the designer setup never
            // raises them.
            this.grid1.SizeChanged         += new EventHandler(this.grid1_SizeChanged);
            this.grid1.SelectedRowChanged  += new SelectedRowChangedEventHandler(this.grid1_SelectedRowChanged);
            this.grid1.CellClick           += new GridCellClickEventHandler(this.grid1_CellClick);
        }
		#endregion

        #region Properties

        /// <summary>
        /// Gets or sets the index of the selected test point, -1 if none selected
        /// </summary>
        public int SelectedTestPoint
        {
            get
            {
                // Rows above the first point (banner and headers) count as no selection and return
                // -1, not a row number.
                return (grid1.SelectedRow >= s_ixRow1stPoint) ? grid1.SelectedRow - s_ixRow1stPoint : -1;
            }
            set
            {
                // Out-of-range values and negative values deselect by passing -1; a valid index is
                // shifted by s_ixRow1stPoint, so point 2 selects row 5.
                grid1.SelectRow((value >= 0) && (value <= (this.grid1.RowCount - s_ixRow1stPoint)) ? value + s_ixRow1stPoint : -1);
            }
        }

        /// <summary>
        /// Return the preferred height (including drop shadow).
        /// </summary>
        public int PreferredHeight
        {
            get
            {
                // The extra 20 pixels leave room for the drop shadow around the grid.
                return 20 + grid1.ExactHeight;
            }
        }

        /// <summary>
        /// Return the preferred width (including drop shadow).
        /// </summary>
        public int PreferredWidth 
        {
            get
            {
                return 20 + this.grid1.ExactWidth;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Resyncs the grid.
        /// </summary>
        public void HandleValueChange(object oDataSource)
        {
            // Passing -1 as the point index asks for a resync that is not tied to one row.
            HandleValueChange(oDataSource, this.grid1, -1);
        }

        /// <summary>
        /// Resyncs the result row for the specified point.
        /// </summary>
        public void ResyncSingleTestPoint(int ixPoint)
        {
            // Begin and end updates bracket the row resync so the grid repaints once, not once per
            // cell change.
            this.grid1.BeginUpdate();
            ResyncResultRow(ixPoint);
            this.grid1.EndUpdate();
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Overrides the OnLoad in the base class.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Grid setup waits until OnLoad, so the control's BackColor is final when it is copied
            // into the grid.
            InitializeGrid();
            InitializeLiterals();
            this.grid1.Properties.BackgroundColor = this.BackColor;    
        }

        /// <summary>
        /// Handles clicks on the grid.
        /// </summary>
        private void grid1_CellClick(object oSender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {
            // Only a click on the value header cell sorts, and only when the test has multiple
            // points.
            if ((e.RowIndex == HD1) && (e.ColIndex == VAL) && (m_oGRT.ResponseTest.MultipleTestPoints != null))
            {
                m_oGRT.ResponseTest.SortTestPoints();
                NotifyModelChanged(true);
            }
        }
        
        /// <summary>
        /// Raised after a user selects a row.
        /// </summary>
        private void grid1_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            // This handler exists to ensure that test points can never be deselected while tests are
            // running. If the user selects a non-point, then force the selection back to the previously
            // selected test point.
            if ((e.NewRow < 0) && (e.OldRow >= s_ixRow1stPoint))
            {
                // A deselection while a point was selected is undone by reselecting the old row,
                // so one point always stays selected.
                this.grid1.SelectRow(e.OldRow);
            }
            else if (e.NewRow < s_ixRow1stPoint)
            {
                // Picking a banner or header row moves the selection to the first point; this also
                // raises the handler again, which then reports the change.
                this.grid1.SelectRow(s_ixRow1stPoint);
            }
            else
            {
                // Selection change is reported only when a real point row ends up selected.
                OnSelectionChanged();
            }    
        }

        /// <summary>
        /// Resizes the control according to the width of the grid.
        /// </summary>
        private void grid1_SizeChanged(object sender, EventArgs e)
        {
            // Both sides get the grid's left offset as margin, plus 30 extra pixels.
            this.Width = 2 * grid1.Left + this.grid1.ExactWidth + 30;       
        }
        #endregion

        #region Protected overrides & Methods

        /// <summary>
        /// Synchronize the grid's cells with the model.
        /// Subclass will override if more than one grid.
        /// </summary>
        protected override void ResyncToModel()
        {
            base.ResyncSingleGridToModel(this.grid1, true);
        }
        
        /// <summary>
        ///  Synchronize the grid's cells with the model.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Points start on s_ixRow1stPoint and the header row HD1 receives the point values.
            ResyncPointsGrid(this.grid1, s_ixRow1stPoint, -1, HD1, -1);
            this.grid1.SetCellValue(HD1, VAL, F6Shared.Localizer.EnumString(typeof(ETestPointType), m_oOuterGRT.ResponseTest.ValueType, "HDR"));
            // The footer is anchored on the header row and actual column; FooterRowCount tells the
            // step below whether rows were added.
            ResyncTestPointsFooter(this.grid1, HD1, ACT, false);

            // Adapt the row style if there are footers displayed.
            if (this.grid1.FooterRowCount > 0)
            {
                // Set the style for the row that contains the comment
                this.grid1.SetBaseStyle(this.grid1.RowCount, 5, EGridBaseStyle.TableCell);
            }
        }

        /// <summary>
        /// Sets up the result row.
        /// Row is 0-based
        /// </summary>
        protected override void ResyncResultRow(int ixPoint)
        {
            ExpectedValue     oExpected = (m_oGRT != null) ? m_oGRT.ResponseTest.GetExpectedResultForPoint(ixPoint) : null;
            // A point may have no result yet when results are fewer than points, or when the entry
            // is null; oResult is then null.
            ResultInfoValue   oResult   = ((ixPoint < m_cResults.Count) && (m_cResults[ixPoint] != null)) ? (ResultInfoValue)m_cResults[ixPoint].PrimaryResult : null;
            ETestPointType    eType     = ResultType(ixPoint);
            
            // The result is evaluated before any cell is written, so the cells below show its
            // outcome.
            EvaluateResult(ixPoint, oExpected, oResult, eType);

            // ixPoint is 0-based; row = s_ixRow1stPoint + ixPoint, so point 0 is on row 3.
            int ixRow = s_ixRow1stPoint + ixPoint;

            SetupExpectedCell  (this.grid1, ixRow, EXP, this, oExpected, oResult, eType, CurrentCharacteristic != null);

            if (m_oOuterGRT.IsGONGO)
            {
                // In GONGO mode the actual cell shows the operation symbol, or stays empty when
                // there is no result.
                this.grid1.SetCellValue(ixRow, ACT, (oResult == null) ? string.Empty : F6Shared.Localizer.EnumString(typeof(EResultOperation), oResult.Operation, "SYMB"));
            }
            else
            {
                SetupActualCell(this.grid1, ixRow, ACT, this, oResult, eType);
            }

            // Values are editable only when there are no special results and the panel is not
            // read-only; actual results are never editable.
            this.grid1.SetCellReadOnly(ixRow, VAL, HasSpecialResults || ReadOnly);
            this.grid1.SetCellReadOnly(ixRow, ACT, true);

            if( this.ReadOnly )
                this.grid1.SetCellReadOnly (GridRangeInfo.Cell(ixRow, EXP), true); 


            // Set the pass fail image.
            int ixImage = (oResult == null) ? -1 : (int)oResult.PassFail;
            // An index of -1 clears the image when no result exists; otherwise the PassFail value
            // picks the image.
            this.grid1.SetImageIndex(ixRow, PF, ixImage);
        }

        /// <summary>
        /// Receives change events from the grid.
        /// </summary>
        public override void CellChanged(int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            switch (sDataMember)
            {
                case "EDITPOINTS":
                    // The edit button raises a request and returns, so the model is not marked as
                    // changed.
                    OnEditPointsReqeusted();
                    return;

                case "Value":
                    // The grid row is converted back to a 0-based point index before handing it
                    // on.
                    HandleValueChange(oDataSource, this.grid1, ixRow - s_ixRow1stPoint);
                    break;

                case "TapMultiple":
                    // The tap and amplitude events return early and skip the change notification
                    // below.
                    HandleTapMultipleEvent(grid1);
                    return;
                    
                case "ShowAmplitude":
                    HandleShowAmplitudeEvent(grid1);
                    return;
            }

            // Only value edits and unknown members reach here and mark the model as changed.
            NotifyModelChanged(false);
            OnValuesChanged();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the grid
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            // Row 0 and column 0 are hidden, so row 1 and column 1 are the first visible ones.
            this.grid1.HideRows[0] = this.grid1.HideCols[0] = true;
            grid1.MaxRows                                   = 15;
            grid1.ColWidths[BNR]                            = StylePreferences.GridRowSelectTickColWidth;
            grid1.HeaderRowCount                            = 2;
            grid1.MarkerColumn                              = BNR;
            grid1.RowSelectionMode                          = EGridRowSelectionMode.Ticked;
            grid1.ForceVerticalFitToParent                  = true;

            this.grid1.ColWidths[PF]                        = 22;
            // The edit button sits in the banner row's pass/fail cell; its member name
            // "EDITPOINTS" is what CellChanged switches on.
            this.grid1.SetButtonBinding(BNR, PF, this, string.Empty, ECustomCellModel.Button, "EDITPOINTS");

            this.grid1.SetBaseStyle(EGridBaseStyle.TableCell, GridRangeInfo.Cell(BNR, PF));
            
            grid1.MakeImageCells(GridRangeInfo.Col(PF), GeneralImagesHelper.PassFailImageList, -1);
            grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader, GridRangeInfo.Cols(ACT, PF));

            // Freezing HD1 rows keeps the banner and the header visible while the points scroll.
            this.grid1.Rows.FrozenCount                   = HD1;            
            grid1.EndUpdate(false);
        }

        /// <summary>
        /// Initializes the column headers, setting the font.
        /// </summary>
        private void InitializeLiterals()
        {
            grid1.SetCellValue(BNR, VAL, SR.RTOTestPoints_Title);
            grid1.SetCellValue(HD1, EXP, SR.RTOTestPoints_Expected);
            grid1.SetCellValue(HD1, ACT, SR.RTOTestPoints_Actual);
            grid1.SetCellTipText(BNR, PF, SR.RTOEdit_TT);
        }
        #endregion
    }
}
