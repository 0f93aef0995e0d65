using System;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.UI.Grid;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The Sources tab of a test: one grid row per source of the test, its ID (with the source
    /// menu that renames, moves, inserts and removes sources), terminals, label, DC or playback
    /// channel, record enable, type, ratings and ranges.
    /// </summary>
    public class SourcesPanel : SourceEditorLeafPanelBase, ICellChangeListener
    {
        #region Fields

        /// <summary>
        /// Row 1 is the banner and rows 2 and 3 the two header rows, so source i sits in row i + 4.
        /// </summary>
        private const int s_ixRow1stSource = 4;

        private const int TITLE = 1;
        private const int SRC   = 1;
        private const int NAME  = 1;
        private const int PIN   = 2;
        private const int LBL   = 3;
        private const int DC    = 4;
        private const int PBSRC = 4;
        private const int ENABL = 5;
        private const int TYPE  = 6;
        private const int PWR   = 7;
        private const int PWSTD = 7;
        private const int PWTRN = 8;
        private const int RANGE = 9;
        private const int RGSTD = 9;
        private const int RGTRN = 10;

        private readonly ETestContext m_eTestContext;

        /// <summary>
        /// The tabs that hold actions on the sources (the states details of a state simulation,
        /// the playback channels of a transient test); their undo stacks are cleared when the
        /// sources are changed here.
        /// </summary>
        private readonly EPSMainTabs? m_eOuterSelector;
        private readonly ESSimTabs? m_eSSimSelector;
        private readonly ETransTabs? m_eTransSelector;

        private BoundGrid grid1;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        protected override BoundGrid SourcesGrid
        {
            get { return grid1; }
        }

        protected override int GridRow1stSource
        {
            get { return s_ixRow1stSource; }
        }

        /// <summary>
        /// A playback test's sources play a recorded channel, so the DC column shows the channel.
        /// </summary>
        private bool IsPlaybackTestContext
        {
            get { return m_eTestContext == ETestContext.Transient || m_eTestContext == ETestContext.MultiPlayback; }
        }

        #endregion

        #region Construction and Initialization

        public SourcesPanel(ETestContext eContext)
            : this(eContext, null, null, null)
        {
        }

        public SourcesPanel(ETestContext eContext, EPSMainTabs? eOuterSelector, ESSimTabs? eSSimSelector, ETransTabs? eTransSelector)
        {
            m_eTestContext   = eContext;
            m_eOuterSelector = eOuterSelector;
            m_eSSimSelector  = eSSimSelector;
            m_eTransSelector = eTransSelector;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            InitializeGrid();
            InitializeGridLiterals();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell)));
            this.grid1.ColCount = 10;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 45),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 110)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, TITLE, 1, RGTRN),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, SRC, 2, LBL),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, DC, 3, DC),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, ENABL, 3, ENABL),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, TYPE, 3, TYPE),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, PWSTD, 2, PWTRN),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, RGSTD, 2, RGTRN)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Enabled;
            this.grid1.Location = new System.Drawing.Point(3, 3);
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.RowCount = 3;
            this.grid1.Size = new System.Drawing.Size(900, 160);
            this.grid1.TabIndex = 0;
            this.grid1.VMargin = 10;
            // 
            // SourcesPanel
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "SourcesPanel";
            this.Size = new System.Drawing.Size(920, 400);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }

        private void InitializeGrid()
        {
            grid1.BeginUpdate();

            grid1.HideRows[0] = true;
            grid1.HideCols[0] = true;
            // The banner and the two header rows stay put while the source rows scroll.
            grid1.Rows.FrozenCount = s_ixRow1stSource - 1;

            grid1.SetBaseStyle(EGridBaseStyle.TableBanner, GridRangeInfo.Cell(1, TITLE));
            grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader2, GridRangeInfo.Cells(2, SRC, 3, RGTRN));

            // A recording has no DC forcing of its own: its sources are recorded, not driven.
            if (m_eTestContext == ETestContext.Recording)
            {
                grid1.HideCols[DC] = true;
            }

            grid1.EndUpdate(true);
        }

        private void InitializeGridLiterals()
        {
            grid1.SetCellValue(1, TITLE, LocalizedStrings.SR.CommonTab_Sources);
            grid1.SetCellValue(2, SRC, LocalizedStrings.SR.StatesDetail_Source);
            grid1.SetCellValue(2, PBSRC, IsPlaybackTestContext ? F6.LocalizedStrings.SR.Comtrade_Source : LocalizedStrings.SR.CPgrid_DC);
            grid1.SetCellValue(2, ENABL, LocalizedStrings.SR.StatesDetail_Enable);
            grid1.SetCellValue(2, TYPE, LocalizedStrings.SR.CPIO_Type);
            grid1.SetCellValue(2, PWR, LocalizedStrings.SR.DEStep_Rating);
            grid1.SetCellValue(2, RANGE, F6.LocalizedStrings.SR.Sources_Ranges);

            grid1.SetCellValue(3, NAME, LocalizedStrings.SR.CPgrid_Name);
            grid1.SetCellValue(3, PIN, "#");
            grid1.SetCellValue(3, LBL, LocalizedStrings.SR.CPgrid_Label);
            grid1.SetCellValue(3, PWSTD, F6.LocalizedStrings.SR.Sources_Standard);
            grid1.SetCellValue(3, PWTRN, F6.LocalizedStrings.SR.Sources_Transient);
            grid1.SetCellValue(3, RGSTD, F6.LocalizedStrings.SR.Sources_Standard);
            grid1.SetCellValue(3, RGTRN, F6.LocalizedStrings.SR.Sources_Transient);
        }

        #endregion

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.grid1.SizingParent = this.Parent;
        }

        /// <summary>
        /// A rename, move, insert or removal from the source menu changes the sources that the
        /// other tabs' undo actions refer to, so their stacks are cleared.
        /// </summary>
        protected override void GridMenuItem_Click(object oSender, EventArgs e)
        {
            base.GridMenuItem_Click(oSender, e);
            ClearOtherPanelStacks();
        }

        #endregion

        #region Other Update Methods

        protected override void ResyncToModel()
        {
            if (F6Dispatcher.Test == null)
            {
                return;
            }
            // AdjustTest empties the undo and redo stacks when the test is another one.
            AdjustTest(F6Dispatcher.Test);

            // The source menu is rebuilt before the grid, because each source row binds it.
            BuildGridSourceMenu();

            ResyncSingleGridToModel(grid1, true);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Keep only the three header rows, then add one row per source; with four sources
            // RowCount is 7 and the sources fill rows 4 to 7.
            grid1.RowCount = s_ixRow1stSource - 1;

            int icSrc = m_oTest.Sources.Count;
            if (icSrc == 0)
            {
                return;
            }

            grid1.RowCount += icSrc;

            grid1.SetBaseStyle(m_eTestContext == ETestContext.Locked ? EGridBaseStyle.STRING : EGridBaseStyle.POPUP_MENU,
                GridRangeInfo.Cells(s_ixRow1stSource, NAME, grid1.RowCount, NAME));
            // The DC column holds the playback channel's name in a playback test and a check box
            // otherwise.
            grid1.SetBaseStyle(IsPlaybackTestContext ? EGridBaseStyle.STRING : EGridBaseStyle.CHECKBOX,
                GridRangeInfo.Cells(s_ixRow1stSource, DC, grid1.RowCount, DC));
            grid1.SetBaseStyle(EGridBaseStyle.CHECKBOX, GridRangeInfo.Cells(s_ixRow1stSource, ENABL, grid1.RowCount, ENABL));

            for (int ixSrc = 0; ixSrc < icSrc; ixSrc++)
            {
                int ixRow = s_ixRow1stSource + ixSrc;
                Source oSrc = m_oTest.Sources[ixSrc];
                SourceConfig oDef = oSrc.Config;

                // A test whose sources are locked keeps them as they are: no source menu.
                if (m_eTestContext == ETestContext.Locked)
                {
                    grid1.SetCellValue(ixRow, NAME, oSrc.ChannelID);
                    grid1.SetCellReadOnly(ixRow, NAME, true);
                }
                else
                {
                    grid1.SetPopupMenuBinding(ixRow, NAME, this, ixSrc, oSrc, "ChannelID", m_oGridSourcesMenu);
                }
                grid1.SetCellValue(ixRow, PIN, oDef == null ? null : oDef.Pins);
                grid1.SetCellReadOnly(ixRow, PIN, true);
                grid1.SetTextBinding(ixRow, LBL, this, ixSrc, oSrc, "Label");

                if (IsPlaybackTestContext)
                {
                    grid1.SetCellValue(ixRow, PBSRC, oSrc.WaveformProvider == null ? null : oSrc.WaveformProvider.AsChannelBase.Label);
                    grid1.SetCellReadOnly(ixRow, PBSRC, true);
                }
                else
                {
                    grid1.SetCheckBoxBinding(ixRow, DC, this, ixSrc, oSrc, "ForceDCSource");
                }
                grid1.SetCheckBoxBinding(ixRow, ENABL, this, ixSrc, oSrc, "RecordingEnabled");

                // An SV source has no terminal configuration, so its type, ratings and ranges stay
                // empty.
                if (oDef != null)
                {
                    grid1.SetCellValue(ixRow, TYPE, F6Shared.Localizer.EnumString(typeof(ESource), oDef.SourceType));
                    grid1.SetCellValue(ixRow, PWSTD, oDef.StandardRating);
                    grid1.SetCellValue(ixRow, PWTRN, oDef.TransientRating);
                    grid1.SetCellValue(ixRow, RGSTD, oDef.StandardRanges);
                    grid1.SetCellValue(ixRow, RGTRN, oDef.TransientRanges);
                }
                grid1.SetCellReadOnly(GridRangeInfo.Cells(ixRow, TYPE, ixRow, RGTRN), true);
            }
        }

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            UndoRedoAction oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
            DoAction(oAction);
            NotifyModelChanged(false);
        }

        private void ClearOtherPanelStacks()
        {
            if (m_eOuterSelector == null)
            {
                return;
            }
            if (m_eSSimSelector != null)
            {
                Dispatcher.MainForm.ClearOtherPanelStacks(m_eOuterSelector.Value, m_eSSimSelector.Value);
            }
            if (m_eTransSelector != null)
            {
                Dispatcher.MainForm.ClearOtherPanelStacks(m_eOuterSelector.Value, m_eTransSelector.Value);
            }
        }

        #endregion
    }
}
