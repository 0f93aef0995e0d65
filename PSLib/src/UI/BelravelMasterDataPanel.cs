/*
 * Fetches recent nameplate discrepancy records from the BELRAVEL service, sorts them and shows one
 * grid row per record below a banner row and a header row. The list m_cDiscrepancies is the shared
 * model: BasicResyncToServer fills it, SortDiscrepancies orders it by the current sort column and
 * direction, and ResyncGridToModel rebuilds the rows from it. Clicking a header cell changes the
 * sort state, re-sorts the list and redraws the grid. The checkbox and button cells are bound with
 * this panel as listener, so CellChanged receives their edits and either sends the handled flag to
 * the server or deletes the record after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.Preferences;
using CysaRo;
using Obsaro.UI;
using Obsaro.UI.Grid;

using Obsaro.PSLib.IO;
using Obsaro.PSLib.ProtectionWeb.BELRAVEL;

using ProtSuite = Obsaro.PSLib.UI.ProtSuite;
using PU = Obsaro.PSLib.Util;
using SR = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Shows BELRAVEL nameplate changes.
    /// </summary>
    public class BelravelMasterDataPanel : PWebLeafPanelBase, ICellChangeListener
    {
        // infoGrid
        private const int s_ixRow1stItem = 3;

        // buttons
        private const string DROP = "DROP";

        // indices
        private const int BNR = 1;
        /// <summary>
        /// Row indices: row 1 holds the banner text and row 2 the column headers, matching the
        /// range styles set in InitializeComponent.
        /// </summary>
        private const int HDR = 2;

        /// <summary>
        /// Column indices, matching the header texts set in InitializeComponent; column 1 is the
        /// row-selection tick column, HND holds the handled checkbox and DEL the drop button.
        /// </summary>
        private const int AID = 2;
        private const int TYP = 3;
        private const int STA = 4;
        private const int USR = 5;
        private const int DAT = 6;
        private const int DIS = 7;
        private const int HND = 8;
        private const int DEL = 9;

        #region members

        /// <summary>
        /// Stays null until a connected fetch succeeds. The sort, render and delete code all read
        /// or change this one list, so the grid rows mirror its order.
        /// </summary>
        private List<NameplateChangeInfo> m_cDiscrepancies;

        bool m_bSortAscending = true;
        /// <summary>
        /// Column 0 matches no comparer case, so the first sort falls to the default branch and
        /// orders by asset ID, ascending.
        /// </summary>
        int m_ixSortColumn = 0;

        System.Windows.Forms.ToolTip toolTip1;

        private System.ComponentModel.IContainer components;
        Obsaro.UI.Grid.BoundGrid grid1;
        Panel pnlTop;
        LinkLabel lnkRefresh;

        #endregion

        #region public properties

        public bool ShowActiveOrdersOnly { get; set; }

        #endregion

        #region public methods

        public BelravelMasterDataPanel( PSOuterTabPanelBase oOuterPanel )
            : base( oOuterPanel, false )
        {
            // Dock style
            InitializeComponent();
            // InitializeGrid must run after InitializeComponent because it changes the grid
            // created there, for example cutting RowCount from 3 to 2 and turning on
            // UseNewLayoutApproach.
            InitializeGrid();
            InitializeLiterals();

            Dock = DockStyle.Fill;

            // Do this when the user clicks on the grid
            grid1.CellClick += new GridCellClickEventHandler( gridAspen_CellClick );

            lnkRefresh.Click += new EventHandler( lnkRefresh_Click );
        }

        /// <summary>
        /// Called by .NET... can't hurt to follow the Dispose pattern :)
        /// </summary>
        /// <param name="bDisposing">whether we are disposing or finalizing</param>
        protected override void Dispose( bool bDisposing )
        {
            // Releases the designer container, which owns the tooltip, only on an explicit dispose
            // and not when finalizing.
            if ( bDisposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( bDisposing );
        }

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
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.grid1 ) ).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
            this.grid1.ColCount = 9;
            this.grid1.ColWidthEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 51),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 97),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 108),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 305),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 22)} );
            this.grid1.CoveredRanges.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 8)} );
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
            this.grid1.Location = new System.Drawing.Point( 9, 36 );
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col( 1 );
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col( 9 );
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 1, 2 );
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "Asset/Nameplate discrepances reported from the field";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( 1, 9, 2, 9 );
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 2 );
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle5.StyleInfo.Text = "Asset ID";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 3 );
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle6.StyleInfo.Text = "Type";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 4 );
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle7.StyleInfo.Text = "Substation";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 5 );
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle8.StyleInfo.Text = "Reported by";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 6 );
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle9.StyleInfo.Text = "Date";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 7 );
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "Discrepancies";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell( 2, 8 );
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            this.grid1.RangeStyles.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle11} );
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSyncfusionStyle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeFormStyle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeDoubleClick;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 3;
            this.grid1.RowHeightEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 37)} );
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeHeaders;
            this.grid1.Size = new System.Drawing.Size( 962, 120 );
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 39;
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
            // pnlTop
            // 
            this.pnlTop.Controls.Add( this.lnkRefresh );
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Font = new System.Drawing.Font( "Tahoma", 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.pnlTop.ForeColor = System.Drawing.Color.Blue;
            this.pnlTop.Location = new System.Drawing.Point( 0, 0 );
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size( 1000, 30 );
            this.pnlTop.TabIndex = 40;
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new System.Drawing.Font( "Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.lnkRefresh.Location = new System.Drawing.Point( 850, 7 );
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size( 71, 19 );
            this.lnkRefresh.TabIndex = 19;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "$Refresh";
            // 
            // BelravelMasterDataPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add( this.pnlTop );
            this.Controls.Add( this.grid1 );
            this.Font = new System.Drawing.Font( "Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "BelravelMasterDataPanel";
            this.Size = new System.Drawing.Size( 1000, 170 );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.grid1 ) ).EndInit();
            this.pnlTop.ResumeLayout( false );
            this.pnlTop.PerformLayout();
            this.ResumeLayout( false );

        }

        /// <summary>
        /// This is called by .NET when the element is ready to load.
        /// </summary>
        /// <param name="e">Some parameters from .NET for us to digest. We don't use them.</param>
        protected override void OnLoad( EventArgs e )
        {
            // Call the base class version...
            base.OnLoad( e );

            // Load time set up
            this.grid1.Properties.BackgroundColor = this.BackColor;

            PWebLeafPanelBase.UpdateConnectionStatusCues();
            // Runs after the background colour is copied so the grid blends with the panel.
            base.ExpandTableBanners( grid1 );
        }

        /// <summary>
        /// This is called by .NET to do layout. We wait until now
        /// because before everything's loaded from resources we don't
        /// know the size of elements we're positioning. 
        /// </summary>
        /// <param name="e">Some parameters from .NET for us to digest. We don't use them.</param>
        protected override void OnLayout( LayoutEventArgs e )
        {
            // Call the base class version...
            base.OnLayout( e );

            // Position stuff
            DoLayout();
        }
        
        void gridAspen_CellClick( object oSender, GridCellClickEventArgs e )
        {
            // Row 2 is the header row; clicks anywhere else are ignored here.
            if ( e.RowIndex == 2 ) // header, toggle sort
            {
                // Sorting needs at least two records, so an empty or one-row list just beeps.
                if ( null == m_cDiscrepancies || 2 > m_cDiscrepancies.Count )
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }

                // clear old sorting status
                grid1[e.RowIndex, m_ixSortColumn].Tag = null;

                // add new sorting status
                if ( e.ColIndex == m_ixSortColumn )
                {
                    // A second click on the same column flips direction, for example ascending on
                    // Type becomes descending.
                    m_bSortAscending = !m_bSortAscending;
                }
                else
                {
                    m_bSortAscending = true;
                    // A new column always starts ascending. Clicking Discrepancies (7) or Handled
                    // (8) stores that column, and the comparer then falls back to asset ID.
                    m_ixSortColumn = e.ColIndex;
                }
                // The header cell of the active column carries the direction in its Tag. The old
                // column's Tag was cleared above, so only one header holds it.
                grid1[e.RowIndex, m_ixSortColumn].Tag = ( m_bSortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending );
                SortDiscrepancies();

                // The grid is rebuilt from the re-sorted list rather than reordered in place.
                ResyncSingleGridToModel( grid1, true );
            }
        }
        #endregion

        #region internal methods

        /// <summary>
        /// Does one-time initialization of the grid.
        /// </summary>
        void InitializeGrid()
        {
            // Batches the setup below into one repaint, which ends at EndUpdate.
            this.grid1.BeginUpdate();

            // User doesn't see cols/rows 0 and 1
            this.grid1.HideCols[0] = this.grid1.HideRows[0] = true;

            // under development
            this.grid1.UseNewLayoutApproach = true;

            // This is the column with the check marks for row selection
            grid1.ColWidths[1] = StylePreferences.GridRowSelectTickColWidth;

            // This is the delete button
            grid1.ColWidths[9] = StylePreferences.GridButtonCellWidth;

            // The grid in this panel supports row selection
            this.grid1.RowSelectionMode = EGridRowSelectionMode.Multiple;

            // Freeze the header rows so they'll still be there if we scroll
            this.grid1.Rows.FrozenCount = this.grid1.RowCount = 2;

            // This tells SetTableBanner that we have a two-row header
            this.grid1.HeaderRowCount = 2;

            this.grid1.EndUpdate();

            // Add an image to the top of the left side
            grid1[1, 1].BackgroundImage = new Bitmap( typeof( BelravelAssetsPanel ).Assembly.GetManifestResourceStream( "Obsaro.PSLib.image.Belravel_sm.bmp" ) );
        }

        /// <summary>
        /// Wires in the localized text to specific UI components.
        /// </summary>
        void InitializeLiterals()
        {
            // Replaces the "$Refresh" placeholder set in InitializeComponent with the localized
            // text.
            this.lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;
        }

        /// <summary>
        /// Fetches the discrepancies from the server and shows them in the grid.
        /// </summary>
        protected override void BasicResyncToServer()
        {
            // Get the list of assets for the Asset/Order grid
            if ( PWebLeafPanelBase.WebServicesHelper.IsConnected )
            {
                // Asks for at most 500 records reported since 45 days before today's local
                // midnight, converted to UTC. When not connected, the previous list, or null, is
                // kept.
                m_cDiscrepancies = BELRAVELServicesHelper.SingletonInstance.GetNameplateDiscrepancies( DateTime.Today.Subtract( TimeSpan.FromDays( 45 ) ).ToUniversalTime(), 500, false );
            }

            // Sorting runs even when disconnected, so a kept list stays in the current order.
            SortDiscrepancies();
            ResyncSingleGridToModel( grid1, true );
        }

        /// <summary>
        /// Resynchronizes the grid with the UI model.
        /// </summary>
        protected override void ResyncGridToModel( BoundGrid oGrid, bool bPreserveColumnWidths )
        {
            // clean existing
            oGrid.RowCount = s_ixRow1stItem - 1;

            // Row count was already cut to the two header rows, so a disconnected or empty state
            // shows only the headers, even if an older list is still held.
            if ( !PWebLeafPanelBase.WebServicesHelper.IsConnected 
                || null == m_cDiscrepancies 
                || 1 > m_cDiscrepancies.Count )
            {
                return;
            }

            int cDisc = m_cDiscrepancies.Count;
            // RowCount is 2 after the reset, so with 5 records it becomes 7 and the data fill rows
            // 3 to 7.
            oGrid.RowCount += cDisc;
            for ( int i = 0; i < cDisc; i++ )
            {
                int iRow = s_ixRow1stItem + i;
                NameplateChangeInfo ni = m_cDiscrepancies[ i ];
                StringBuilder sb = new StringBuilder();
                // Builds one line per changed field; this multi-line text is what the row-height
                // fit below measures.
                foreach ( Change c in ni.Changes )
                {
                    // A null gold value is reported as a missing mandatory field rather than as a
                    // value pair.
                    if ( null == c.GoldValue )
                    {
                        sb.AppendFormat( "{0}: Missing, mandatory\n", c.NameplateField );
                    }
                    else
                    {
                        string sNew = ( string.IsNullOrWhiteSpace(c.UserValue) ? "(blank)" : c.UserValue );
                        string sCurrent = ( string.IsNullOrWhiteSpace(c.GoldValue) ? "(blank)" : c.GoldValue );
                        // For example, field Voltage with user value "" and gold value "115" gives
                        // "Voltage: \tNew: (blank) \t  SAP: 115".
                        sb.AppendFormat( "{0}: \tNew: {1} \t  SAP: {2}\n", c.NameplateField, sNew, sCurrent );
                    }
                  
                }

                grid1.SetCellValue( iRow, AID, ni.AssetID );
                grid1.SetCellValue( iRow, TYP, ni.AssetType );
                grid1.SetCellValue( iRow, STA, ni.SubStation );
                grid1.SetCellValue( iRow, USR, ni.User );
                // Converts the stored date to local time before formatting, so the day shown
                // follows the user's time zone.
                grid1.SetCellValue( iRow, DAT, ni.ChangeDate.ToLocalTime().ToString( "yyyy-MM-dd" ) );

                string sChanges = sb.ToString();
                grid1.SetCellValue( iRow, DIS, sChanges );
                // The same full text goes into the tooltip, because the cell itself is trimmed
                // with an ellipsis below.
                grid1.SetCellTipText( iRow, DIS, sChanges );
                grid1[ iRow, DIS ].HorizontalAlignment = GridHorizontalAlignment.Left;
                grid1.SetBaseStyle( iRow, HND, EGridBaseStyle.Boolean );
                // Binds the checkbox to the record's Handled value and passes the record in, so
                // CellChanged can cast oTag back to it.
                grid1.SetCheckBoxBinding( iRow, HND, this, ni, ni, "Handled" );
                // The button binding also passes the record, which CellChanged uses to find what
                // to delete.
                grid1.SetButtonBinding( iRow, DEL, this, ni, ECustomCellModel.Button, new string[] { DROP } );
            }

            // For these three styles, immediate parent style for each cell is its
            // row base style... we just want to change an aspect of each style.
            grid1.SetTextTrimming( StringTrimming.EllipsisWord, false, GridRangeInfo.Cells( s_ixRow1stItem, DIS, grid1.RowCount, DIS ) );

            // Applies the data style to the visible text columns only; the checkbox and button
            // cells keep the styles set per row above.
            grid1.SetBaseStyle( EGridBaseStyle.Data, GridRangeInfo.Cells( s_ixRow1stItem, AID, grid1.RowCount, DIS ) );
            // Rows grow to fit the multi-line discrepancy text, and NoShrinkSize keeps them from
            // getting smaller than the default height.
            grid1.RowHeights.ResizeToFit( GridRangeInfo.Col( DIS ), GridResizeToFitOptions.NoShrinkSize );
        }

        #endregion

        #region ICellChangeListener Members

        public void CellChanged( BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue )
        {
            // Both bindings pass the record in, so this cast is how each case finds the record
            // behind the clicked row.
            NameplateChangeInfo oDisc = oTag as NameplateChangeInfo;

            switch ( ixCol )
            {
                case HND: // handle
                    // Sends a one-item update holding the record's database id, the new checkbox
                    // state and the current user name.
                    UpdateChangeSet oUp = new UpdateChangeSet();
                    oUp.DatabaseId = oDisc.DatabaseId;
                    oUp.Handled = ( bool ) oNewValue;
                    oUp.HandledByUser = ProtSuite.UserName;

                    BELRAVELServicesHelper.SingletonInstance.UpdateNameplateChanges( new List<UpdateChangeSet>( new UpdateChangeSet[] { oUp } ) );
                    break;
                    
                case DEL: // delete
                    // Any answer other than Yes leaves the list, the grid and the server
                    // untouched.
                    if ( DialogResult.Yes != MessageBox.Show( Dispatcher.MainForm,
                        Obsaro.PSLib.LocalizedStrings.SR.MainForm_ConfirmDelete( string.Empty ),
                        CysaRo.LocalizedStrings.SR.Confirm,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Hand ) )
                    {
                        return;
                    }

                    // The record is removed from the list and the grid before the server call, so
                    // the list keeps matching the visible rows.
                    m_cDiscrepancies.Remove( oDisc );

                    oSrcGrid.Rows.RemoveRange( ixRow, ixRow );

                    BELRAVELServicesHelper.SingletonInstance.DeleteNameplateChanges( new System.Guid[] { oDisc.DatabaseId }.ToList() );
                    break;
            }
        }

        #endregion

        #region layout

        /// <summary>
        /// Lays out child controls.
        /// </summary>
        void DoLayout()
        {
            // Runs only with the new layout approach, which InitializeGrid turns on.
            if ( grid1.UseNewLayoutApproach )
            {
                // Fits the grid into the client width and the height below its top, less 10 pixels
                // of margin.
                grid1.FitExactWithinSize( this.ClientRectangle.Width, this.ClientRectangle.Height - grid1.Top - 10 );
                // Centres the grid, with a left edge of at least 1; a client width of 1000 and a
                // grid width of 900 give Left = 50.
                grid1.Left = Math.Max( 1, ( this.ClientRectangle.Width - grid1.Width ) / 2 );
            }
        }

        #endregion

        ///<summary>
        /// Sort one column in our current order.
        /// </summary>
        private void SortDiscrepancies()
        {
            // Lists that are null or hold one record are left as they are.
            if ( m_cDiscrepancies != null && m_cDiscrepancies.Count > 1 )
            {
                m_cDiscrepancies.Sort( new BELRAVELDiscrepancyComparer( m_ixSortColumn, m_bSortAscending ) );
            }
        }

        ///<summary>
        /// Comparer for sorting disrcrepancies
        /// </summary>
        private class BELRAVELDiscrepancyComparer : IComparer<NameplateChangeInfo>
        {
            /// <summary>
            /// m_iFlip is +1 for ascending and -1 for descending.
            /// </summary>
            int m_ixCol, m_iFlip;

            public BELRAVELDiscrepancyComparer( int ixCol, bool bAscending )
            {
                m_ixCol = ixCol;
                m_iFlip = bAscending ? 1: -1;
            }

            #region IComparer<NameplateChangeInfo> Members

            public int Compare( NameplateChangeInfo o1, NameplateChangeInfo o2 )
            {
                int iCmp = 0;

                switch ( m_ixCol )
                {
                    case AID:
                    // Column 0 and any column without its own case, such as Discrepancies, sort by
                    // asset ID.
                    default: // unrecognized column ==> sort by asset ID
                        // The true argument makes text comparisons ignore case, so "t1" and "T1"
                        // compare equal.
                        iCmp = string.Compare( o1.AssetID, o2.AssetID, true );
                        break;

                    case TYP:
                        iCmp = string.Compare( o1.AssetType, o2.AssetType, true );
                        break;

                    case STA:
                        iCmp = string.Compare( o1.SubStation, o2.SubStation, true );
                        break;

                    case USR:
                        iCmp = string.Compare( o1.User, o2.User, true );
                        break;

                    case DAT:
                        // Dates are compared as stored, before the local-time conversion used for
                        // display.
                        iCmp = DateTime.Compare( o1.ChangeDate, o2.ChangeDate );
                        break;
                }

                // Multiplying by m_iFlip reverses the order; for a descending sort, a result of -1
                // becomes 1 and puts o1 after o2.
                return iCmp * m_iFlip;
            }

            #endregion
        }
    }
}
