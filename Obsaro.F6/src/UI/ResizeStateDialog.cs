/*
 * Dialog that lets the user pick one state of a playback test, choose whether to add or remove
 * samples, and enter the amount either as a sample count or as a time. The two amounts are kept in
 * step through the sample rate. Grid rows are fixed: 2 is the state, 3 the action, SAMP the count,
 * TIME the time, and 6 the truncation side, which is shown only for COMTRADE tests. The
 * constructor fills the state list and binds the grid. CellChanged converts between the two
 * amounts and rebinds. The caller reads the public properties after the dialog closes.
 */
namespace Obsaro.F6.UI
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Obsaro.Infrastructure;
    using Obsaro.UI.Grid;
    using Obsaro.F6.Model;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Tools;
    using Obsaro.UI.Shared;

    /// <summary>
    /// Dialog for resizing a regular playback state in F6.
    /// </summary>
    public class ResizeStateDialog : Form, ICellChangeListener
    {
        #region Grid ID constants

        /// <summary>
        /// Grid row indexes of the sample-count and time cells; CellChanged and the bindings match
        /// rows against these.
        /// </summary>
        private const int SAMP = 4;
        private const int TIME = 5;

        #endregion

        #region Public Properties

        /// <summary>
        /// Backing value for the SAMP row; CellChanged also recomputes it when the time is edited.
        /// </summary>
        private int m_icSamples;

        /// <summary>
        /// Gets/sets the number of samples
        /// </summary>
        public int SampleCount
        {
            get { return m_icSamples; }

            set { m_icSamples = value; }
        }

        /// <summary>
        /// Target state that we are truncating or extending
        /// </summary>
		public int TargetStateIndex => m_cStateNames.IndexOf( ( string ) grid1[ 2, 2 ].CellValue );

        /// <summary>
        /// Length of the target state in samples, counting both end samples; used as the upper
        /// limit only in remove mode.
        /// </summary>
        private int m_icMaxSamples;

        /// <summary>
        /// Backing value for the TIME row; CellChanged also recomputes it when the sample count is
        /// edited.
        /// </summary>
        private double m_dfTime_ms;

        /// <summary>
        /// Time of extend in milliseconds
        /// </summary>
        public double ExtendTime_ms
        {
            get { return m_dfTime_ms; }

            set { m_dfTime_ms = value; }
        }

		/// <summary>
		/// Flags that we should add samples
		/// </summary>
		public bool AddSamples => ( int ) grid1[ 3, 2 ].CellValue == 1;

		/// <summary>
		/// Flags that we should add at end
		/// </summary>
		public bool AdjustAtEnd => ( int ) grid1[ 6, 2 ].CellValue == 0;
		#endregion

		private IPlaybackTest m_oTest;

        /// <summary>
        /// Samples per second, since CellChanged divides milliseconds by 1000 against it.
        /// </summary>
        private double m_dfSampleRate;

        /// <summary>
        /// Display names in state order, so a name's position equals its state index;
        /// TargetStateIndex depends on this, and if two names had the same text IndexOf would
        /// return the first.
        /// </summary>
        private StringCollection m_cStateNames = new StringCollection();

        /// <summary>
        /// Default constructor
        /// </summary>
        public ResizeStateDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor which initializes the dialog to resize the specified test state
        /// </summary>
        public ResizeStateDialog( IPlaybackTest oTest, double dfSampleRate, int ixTargetState, Point oLocation )
            : this()
        {
            m_oTest = oTest;
            m_dfSampleRate = dfSampleRate;
            // The grid layout is set before the state names are filled; ResyncGrid, which needs
            // those names for the choice list, runs only after they are built.
            this.InitializeGrid();
            this.IntializeLiterals();
            this.Location = oLocation;

            int icStateCount;                       // Total number of states

            // Get the state names
            {
                icStateCount = m_oTest.States.Count;

                for( int x = 0; x < icStateCount; x++ )
                {
                    // Each entry receives its 1-based position, the state total and the state
                    // label.
                    m_cStateNames.Add( LocalizedStrings.SR.ResizeStateDlg_StateItem( x + 1, icStateCount, m_oTest.States[ x ].Label ) );
                }
            }

            // Set initial parameters
            if( ixTargetState < 0 || ixTargetState >= m_cStateNames.Count ) ixTargetState = m_cStateNames.Count - 1;
            // An out-of-range index has already been replaced by the last state's index at this
            // point.
            grid1.SetCellValue( 2, 2, m_cStateNames[ ixTargetState ] );

            PlaybackState oState = oTest.StateAt( ixTargetState );
            // The end sample is inclusive; for example StartSample 100 and EndSample 199 give 100
            // samples.
            m_icMaxSamples = 1 + oState.EndSample - oState.StartSample;

            // Update the sample count validation when the action or the truncation option changes
            grid1.CurrentCellValidated += this.Grid1_CurrentCellValidated;

            // Hide Amount to Truncate if the test is not a COMTRADE test
            if( oTest.Comtrade.Count < 1 )
            {
                // The buttons and the form move up by the height of row 6 so no gap is left where
                // the truncation row is hidden.
                btnCancel.Top = btnOK.Top = btnOK.Top - grid1.RowHeights[ 6 ];
                this.Height -= grid1.RowHeights[ 6 ];
                grid1.HideRows[ 6 ] = true;
            }

            this.ResyncGrid();

            // Centres the grid horizontally once its exact size is known.
            this.grid1.Left = ( ClientRectangle.Width - grid1.ExactWidth ) / 2;
        }

        /// <summary>
        /// Runs after a cell's edit is accepted, so the limit follows the value that was just
        /// committed.
        /// </summary>
        private void Grid1_CurrentCellValidated( object sender, EventArgs e )
        {
            // Row 2 is the target state, row 3 the add or remove choice and row 6 the truncation
            // side; a change to any of them reapplies the sample limit.
            if( grid1.CurrentCell.RowIndex == 2 ||
                grid1.CurrentCell.RowIndex == 3 ||
                grid1.CurrentCell.RowIndex == 6 )
            {
                this.SetSampleCountValidation();
            }
        }

        /// <summary>
        /// Rebinds the state list, count and time cells inside one BeginUpdate/EndUpdate pair. It
        /// runs at construction and after each amount edit, so the other amount's cell shows the
        /// converted value.
        /// </summary>
        private void ResyncGrid()
        {
            grid1.BeginUpdate();

            // Initialize the target state
            grid1.SetBaseStyle( 2, 2, EGridBaseStyle.TextChoice );

            // Bind the grid
            grid1.SetChoiceListBinding( 2, 2, this, null, null, null, m_cStateNames );
            // The "#,##0" format shows the count with thousands separators and no decimals.
            grid1.SetIntegerBinding( SAMP, 2, this, null, this, "SampleCount", "#,##0" );
			grid1.SetTimeUnitsBinding( TIME, 2, this, null, this, "ExtendTime_ms", ETimeBindingUnits.Milliseconds, TabPanelBase.SessionPreferences, 
				m_oTest.RelayNominalFrequency );

            this.SetSampleCountValidation();

            grid1.EndUpdate();
        }

        /// <summary>
        /// In add mode the count has no upper limit. In remove mode it is capped at the length of
        /// the currently selected state, which is read again because row 2 may have changed.
        /// </summary>
        private void SetSampleCountValidation()
        {
            if( this.AddSamples )
            {
                grid1[ SAMP, 2 ].ValidateValue.ResetMaximum();
            }
            else
            {
                PlaybackState oState = m_oTest.StateAt( this.TargetStateIndex );
                m_icMaxSamples = 1 + oState.EndSample - oState.StartSample;
                grid1.SetMaxValidation( SAMP, 2, LocalizedStrings.SR.ResizeStateDlg_RemoveLimit, string.Empty, m_icMaxSamples );
            }
        }

        /// <summary>
        /// Handles grid value change events.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Only the SAMP and TIME rows trigger a conversion. Edits to any other row return
            // without rebinding.
            if (ixRow == SAMP)
            {
                // Convert from samples to ms
                m_dfTime_ms = (double)((m_icSamples * 1000) / m_dfSampleRate);
            }
            else if (ixRow == TIME)
            {
                // Convert from ms to samples
                m_icSamples = (int)Math.Round((double)((m_dfTime_ms * m_dfSampleRate) / 1000.0f));
            }
            else
            {
                return;
            }

            this.ResyncGrid();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnLoad(e);
            // Repaints the dialog each time it becomes active.
            Refresh();
        }

        // Initializes grid attributes that do not change until the dialog is closed
        void InitializeGrid()
        {
            // Hides the header row and column, makes rows 3 and 6 radio-button groups, defaults
            // both to choice 0, and sets a minimum of 1 on the count.
            grid1.BeginUpdate();

            grid1.HideCols[0] = grid1.HideRows[0] = true;
            grid1.ForceGridToExactSize = true;

            //----
            // Initialize options
            grid1[3, 2].CellType = "RadioButton";
            grid1[6, 2].CellType = "RadioButton";

            StringCollection csResizeChoices = new StringCollection();
            StringCollection csChopChoices = new StringCollection();
            // Choice order matters: index 0 is remove and index 1 is add, which is what AddSamples
            // tests for.
            csResizeChoices.AddRange(new string[] {
                LocalizedStrings.SR.ResizeStateDlg_Remove,
                LocalizedStrings.SR.ResizeStateDlg_Add });
            // Index 0 is the end and index 1 the beginning; AdjustAtEnd is true only for index 0.
            csChopChoices.AddRange(new string[] {
                LocalizedStrings.SR.ResizeStateDlg_End,
                LocalizedStrings.SR.ResizeStateDlg_Beginning});

            grid1[3, 2].ChoiceList = csResizeChoices;
            grid1[6, 2].ChoiceList = csChopChoices;
            // Default to removing samples
            grid1.SetCellValue(3, 2, 0);
            // Default to removing the end of a state
            grid1.SetCellValue(6, 2, 0);

            // Initialize the sample count
            grid1.SetMinValidation( SAMP, 2, LocalizedStrings.SR.ResizeStateDlg_Samples, string.Empty, 1.0f );

            grid1.EndUpdate();
        }

        /// <summary>
        /// Initializes the dialog's literals
        /// </summary>
        private void IntializeLiterals()
        {
            // Sets the localized title, row captions and button texts at runtime, replacing the
            // texts set in InitializeComponent.
            Text = LocalizedStrings.SR.ResizeStateDlg_Title;
            grid1[1, 1].Text = LocalizedStrings.SR.ResizeStateDlg_Details;
            grid1[2, 1].Text = LocalizedStrings.SR.ResizeStateDlg_State;
            grid1[3, 1].Text = LocalizedStrings.SR.ResizeStateDlg_Action;
            grid1[SAMP, 1].Text = LocalizedStrings.SR.ResizeStateDlg_Samples;
            grid1[TIME, 1].Text = LocalizedStrings.SR.ResizeStateDlg_Time;
            grid1[6, 1].Text = LocalizedStrings.SR.ResizeStateDlg_Truncate;

            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
        }

        /// <summary>
        /// Disposes object resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer container only on an explicit dispose, then lets the base form
            // release its own resources.
            if( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private GradientPanel pnlGradient;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        /// <summary>
        /// Six rows and three columns. Row 1 spans columns 1 to 3, and rows 2 to 6 merge columns 2
        /// and 3, so each value occupies column 2.
        /// </summary>
        private Obsaro.UI.Grid.BoundGrid grid1;

        /// <summary>
        /// Initializes the form and its components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle GridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();

            this.pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton( this.components );
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton( this.components );

            ( ( System.ComponentModel.ISupportInitialize ) ( this.pnlGradient ) ).BeginInit();
            this.pnlGradient.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.grid1 ) ).BeginInit();
            this.SuspendLayout();

            this.pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, System.Drawing.Color.FromArgb(224, 232, 239), System.Drawing.Color.AliceBlue);
            this.pnlGradient.Controls.Add(this.grid1);
            this.pnlGradient.Controls.Add(this.btnCancel);
            this.pnlGradient.Controls.Add(this.btnOK);
            this.pnlGradient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGradient.Location = new System.Drawing.Point(0, 0);
            this.pnlGradient.Name = "pnlGradient";
            this.pnlGradient.Size = new System.Drawing.Size(664, 268);
            this.pnlGradient.TabIndex = 0;
            //
            //grid1
            //
            this.grid1.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.PositionCaret;
            this.grid1.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.SelectCell;
            this.grid1.ColCount = 3;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 14),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 250),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 250)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 4, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3)});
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
            this.grid1.Location = new System.Drawing.Point(21, 20);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            GridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            GridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            GridRangeStyle1.StyleInfo.Text = "$Resize State Details";
            GridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            GridRangeStyle2.StyleInfo.BaseStyle = "";
            GridRangeStyle2.StyleInfo.Text = "";
            GridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            GridRangeStyle3.StyleInfo.BaseStyle = "RowHeader3";
            GridRangeStyle3.StyleInfo.Text = "$State";
            GridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            GridRangeStyle4.StyleInfo.CellType = "";
            GridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            GridRangeStyle5.StyleInfo.CellType = "RadioButton";
            GridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            GridRangeStyle6.StyleInfo.BaseStyle = "RowHeader3";
            GridRangeStyle6.StyleInfo.Text = "$Action";
            GridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            GridRangeStyle7.StyleInfo.BaseStyle = "";
            GridRangeStyle7.StyleInfo.CellType = "TextBox";
            GridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            GridRangeStyle8.StyleInfo.BaseStyle = "RowHeader3";
            GridRangeStyle8.StyleInfo.Text = "$Samples";
            GridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            GridRangeStyle9.StyleInfo.BaseStyle = "RowHeader3";
            GridRangeStyle9.StyleInfo.Text = "$Time";
            GridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            GridRangeStyle10.StyleInfo.BaseStyle = "RowHeader3";
            GridRangeStyle10.StyleInfo.Text = "$Truncate samples (COMTRADE)";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            GridRangeStyle1,
            GridRangeStyle2,
            GridRangeStyle3,
            GridRangeStyle4,
            GridRangeStyle5,
            GridRangeStyle6,
            GridRangeStyle7,
            GridRangeStyle8,
            GridRangeStyle9,
            GridRangeStyle10});
            this.grid1.ResizeColsBehavior = GridResizeCellsBehavior.ResizeColumn | GridResizeCellsBehavior.ResizeCell|GridResizeCellsBehavior.ResizeAndConfineColumn;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 6;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 12)});
            this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeValue ;
            this.grid1.Size = new System.Drawing.Size(623, 168);
            this.grid1.SizingParent = this.pnlGradient;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 25;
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
            //btnCancel
            //
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(508, 208);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 30);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            //btnOK
            //
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(398, 208);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 30);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            //ResizeStateDialog
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(664, 268);
            this.Controls.Add(this.pnlGradient);
            this.Font = new System.Drawing.Font("Tahoma", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResizeStateDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ( ( System.ComponentModel.ISupportInitialize ) ( this.pnlGradient ) ).EndInit();
            this.pnlGradient.ResumeLayout(false);
            ( ( System.ComponentModel.ISupportInitialize ) ( this.grid1 ) ).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
