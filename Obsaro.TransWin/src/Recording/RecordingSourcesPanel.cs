/*
 * Shows the current test's recording sources in a bound grid, where the user can add, remove and
 * rename sources, edit labels and toggle recording, or replace the whole list with the channels
 * the instrument reports. Grid rows 1 to 3 are frozen headers and row 0 is hidden, so each source
 * sits at grid row source index plus four. ResyncToModel loads the test from the dispatcher,
 * rebuilds the per-row popup menu and then resyncs the grid. Grid edits come back through
 * CellChanged, keyed by the data member string, and menu picks go through the BeforePopup and
 * Click handlers. Both rely on m_oTest and the menu set by ResyncToModel.
 */
#region UsingDirectives

using System;
using System.Collections.Specialized;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using Obsaro.F6;
using Obsaro.UI.Grid;
using Obsaro.F6.Model;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Grid;
using System.Collections.Generic;
using Obsaro.F6.UI;
using Obsaro.Util;

#endregion

namespace Obsaro.TransWin.Recording
{
    public class RecordingSourcesPanel : SourceEditorLeafPanelBase, ICellChangeListener
    {
        #region Class Variables

        /// <summary>
        /// Grid row of source 0; for example source 2 is row 6, and subtracting this from a row
        /// gives the index into m_oTest.Sources.
        /// </summary>
        private const int s_ixFirstSourceRow = 4;
        private const int s_icMaxRowOutputs = 15;

        private PopupMenu m_oGridListSourceMenu;
        /// <summary>
        /// Created in the constructor so that ResyncToModel can hand the same handler to
        /// BuildGridListSourceMenu each time the menu is rebuilt.
        /// </summary>
        private EventHandler m_evtGridListSourceMenuClick = null;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Obsaro.UI.Shared.HintPanelButton btnGetConfig;
        private System.ComponentModel.IContainer components;
        private StringCollection m_cChannelIDs = new StringCollection();                // List of channel IDs. 

        #endregion


        #region construct/destruct
        //-------------------------------------------
        // RecordingSourcesPanel
        //-------------------------------------------
        public RecordingSourcesPanel()
                : base()
            {
                this.InitializeComponent();

                // InitializeComponent must run first because the grid setup and literal methods
                // use the controls it creates.
                InitializeGrid();

                // The localized literals replace the "$"-prefixed placeholder texts set in the
                // designer code.
                InitializeGridLiterals();
                InitializeLiterals();

                btnGetConfig.Click += new EventHandler(btnGetConfig_Click);

            m_evtGridListSourceMenuClick = new System.EventHandler(this.sourceMenuGridList_Click);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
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
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnGetConfig = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ShowAlways = true;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell) | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SingleClickOnControl)));
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateIfControlEnabled;
            this.grid1.ColCount = 5;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 28),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 95),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 109),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 84),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 28)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 4)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(31, 22);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "$Sources ";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 5, 3, 5);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Source";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Enable Recording";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle7.StyleInfo.Text = "$Name";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle8.StyleInfo.Text = "$Label";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 5, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9});
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 5;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(415, 384);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 5;
            this.grid1.ThemesEnabled = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollPixel = true;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(2, 4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(0, 15);
            this.textBox1.TabIndex = 0;
            // 
            // btnGetConfig
            // 
            this.btnGetConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnGetConfig.Location = new System.Drawing.Point(88, 448);
            this.btnGetConfig.Name = "btnGetConfig";
            this.btnGetConfig.Size = new System.Drawing.Size(255, 27);
            this.btnGetConfig.TabIndex = 6;
            this.btnGetConfig.Text = "$Get Instrument Sources";
            this.toolTip1.SetToolTip(this.btnGetConfig, "$Get list of source presently configured on instrument");
            this.btnGetConfig.UseVisualStyleBackColor = true;
            // 
            // RecordingSourcesPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.btnGetConfig);
            this.Controls.Add(this.grid1);
            this.Font = new System.Drawing.Font("Tahoma", 7.255814F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "RecordingSourcesPanel";
            this.Size = new System.Drawing.Size(479, 499);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers

        //-------------------------------------------
        // OnLoad
        //-------------------------------------------
        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Have grid calculate itself to the size of the parent
            // window.

            grid1.SizingParent = this;
            // Fixes the grid below the top band of the panel after the base load has run.
            grid1.Top = 50;
        }

        // Event: OnResize
        //
        // Resizes drawable control
        //==========================================================
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SuspendLayout();

            // Centres horizontally with a 10 pixel minimum: a 479 wide panel and 415 wide grid
            // give (479-415)/2 = 32, while a panel narrower than the grid gives a negative value
            // and falls back to 10.
            grid1.Left = Math.Max( 10, (this.Width - grid1.Width) / 2 );
            btnGetConfig.Left = Math.Max( 10, (this.Width - btnGetConfig.Width) / 2 );

            ResumeLayout();
        }
        //==========================================================
        private void sourceMenuGridList_BeforePopup( object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e )
        {
            // Converts the clicked grid row to a source index, for example row 4 gives source 0.
            int ixRow = this.grid1.CurrentCell.RowIndex - s_ixFirstSourceRow;
            Source oSource = m_oTest.Sources[ixRow];
            // The Click handler reads the target source back from this Tag, so the popup must
            // store it here before any item can be chosen.
            m_oGridListSourceMenu.ParentBarItem.Tag = oSource;


            AdjustRecordOnlyGridMenuItems( m_oGridListSourceMenu, oSource, m_evtGridListSourceMenuClick );
        }

		//==========================================================
		private void sourceMenuGridList_Click(object oSender, EventArgs e)
		{
			BarItem oMenuItem = oSender as BarItem;
            // Relies on BeforePopup having stored the row's Source in the parent item's Tag.
            Source oTargetSource = (Source)(m_oGridListSourceMenu.ParentBarItem.Tag);

			// Items tagged with an EMenuAction reconfigure the source at its current terminal
			// position, and any other item is a rename that uses the item's text.
			if ( oMenuItem.Tag is SourceEditorLeafPanelBase.EMenuAction )
			{
				HandleSourceReconfigure( (SourceEditorLeafPanelBase.EMenuAction)(oMenuItem.Tag), oTargetSource, oTargetSource.Config.TerminalPosition );
			}
			else
			{
				HandleSourceRenameMenuClick( oTargetSource, oMenuItem );
			}
		}

        void btnGetConfig_Click(object sender, EventArgs e)
        {
            // Direct cast, so it throws if the panel's Dispatcher is not this Dispatcher type.
            Dispatcher oDispatcher = (Dispatcher)this.Dispatcher;
            int ixSource = 0;
            string strTriggerChannelId = null;

            // The trigger's channel ID is saved before the list is cleared, because the trigger
            // points at a Source object that is about to be replaced.
            RecordingTriggerSource oTrigger = m_oTest.RecordingModel.Trigger as RecordingTriggerSource;
            if (oTrigger != null)
                strTriggerChannelId = oTrigger.Source.ChannelID;

            // Rebuilds the list in the order the instrument returns channel IDs, inserting each
            // new source at the next index.
            m_oTest.Sources.Clear();
            foreach (string strChannelId in oDispatcher.GetRecordingSources())
            {
                m_oTest.InsertNewSourceAt(ixSource, null);
                m_oTest.Sources[ixSource].ChannelID = strChannelId;
                // On a match the trigger is retargeted to the new Source object and the saved ID
                // is nulled to mark it as found, so only the first matching channel is used.
                if (oTrigger != null && strChannelId == strTriggerChannelId)
                {
                    oTrigger.Source = m_oTest.Sources[ixSource];
                    strTriggerChannelId = null;
                }
                ixSource++;
            }

            //
            // The trigger source is no longer configured, fall back to the default trigger
            //
            if (strTriggerChannelId != null)
            {
                // The default trigger is set before the message is built, so the warning names the
                // old channel and the type of the trigger that replaced it.
                m_oTest.SetDefaultRecordingTrigger();
                string strTriggerType = TWLib.Localizer.EnumString(typeof(ERecordingTrigger), m_oTest.RecordingModel.Trigger.RecordingTriggerType);
                string strMessage = Obsaro.TransWin.LocalizedStrings.SR.Warn_SourceTrigger(strTriggerChannelId, strTriggerType);
                MessageBox.Show(this, strMessage, CysaRo.LocalizedStrings.SR.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Passes true, as CellChanged does when the source list itself has changed.
            NotifyModelChanged(true);
        }

        private void HandleSourceRenameMenuClick(Source oTargetSource, BarItem oMenuItem)
		{
			// Index and ID are read before the rename, since HandleSourceNameChange may alter the
			// source.
			int ixTargetSource = oTargetSource.Index;
			string strOriginalChannelId = oTargetSource.ChannelID;

			// A non-negative result is treated as the index of a second source affected by the
			// rename, so both of their name cells in column 2 are refreshed.
			int ixExistingIndex = HandleSourceNameChange( m_oTest, ixTargetSource, IsToggle(oMenuItem), oMenuItem.Text );

			//
			// Refresh all Source name combo boxes
			//
			grid1.RefreshBinding( s_ixFirstSourceRow + ixTargetSource, 2 );
			if (ixExistingIndex >= 0)
			{
				grid1.RefreshBinding( s_ixFirstSourceRow + ixExistingIndex, 2 );
			}

			// Passes false, since the set of sources is unchanged.
			NotifyModelChanged(false);
		}
        #endregion

        #region ICellChangeListener implementation

        //-------------------------------------------
        //  CellChanged
        //-------------------------------------------
        public void CellChanged(
            BoundGrid oSrcGrid, int ixRow, int ixColumn,
            object oDataSource, string sDataMember, object oTag,
            object oNewValue, object oOldValue)
        {
            // Stays false for any other data member, which still gets NotifyModelChanged(false).
            bool bUpdateModel = false;
			switch( sDataMember )
			{
				case "AddSource":
					// Caps the list at 12 sources, and a click beyond that returns without
					// notifying.
					if (m_oTest.Sources.Count >= 12 )
						return;
					// New sources are appended at the end, and InitializeSource then gives them a
					// config and a default name.
					Source oNewSource = m_oTest.InsertNewSourceAt( m_oTest.Sources.Count, null );
                    InitializeSource(oNewSource);
					bUpdateModel = true;
					break;

				case "RemoveSource":
					Source oSourceBeingRemoved;
					// Grid row to source index, as in the popup handler.
					int ixSource = ixRow - s_ixFirstSourceRow;
					oSourceBeingRemoved = m_oTest.Sources[ixSource];
					// A cancelled confirmation returns at once, leaving the model unchanged and
					// unnotified.
					if ( ConfirmRemove( m_oTest.UsageCount( oSourceBeingRemoved ), m_oTest.Usage( oSourceBeingRemoved, true ) ) )
					{
						// The source object was captured first because after removal its index no
						// longer refers to it; references to it are then cleared from where it is
						// used.
						m_oTest.RemoveSource( ixSource );
						m_oTest.RemoveWhereUsed( oSourceBeingRemoved );
						bUpdateModel = true;
					}
					else
						return;
					break;
			}
            NotifyModelChanged(bUpdateModel);
        }

        #endregion

        #region SourceEditorLeafPanelBase implementation

        //-------------------------------------------
        // ResyncToModel
        //-------------------------------------------
        protected override void ResyncToModel()
        {
			// The test is fetched again on each resync, and every other handler works on this
			// field.
			m_oTest = ((Obsaro.TransWin.Shared.TransWinDispatcherBase)Dispatcher).Test;

			// The menu is rebuilt on each resync, its last item is dropped, and the BeforePopup
			// handler is attached to the new instance.
			m_oGridListSourceMenu = BuildGridListSourceMenu( m_evtGridListSourceMenuClick );
 			m_oGridListSourceMenu.ParentBarItem.Items.RemoveAt( m_oGridListSourceMenu.ParentBarItem.Items.Count - 1 );
			m_oGridListSourceMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler( this.sourceMenuGridList_BeforePopup );

            ResyncSingleGridToModel( grid1, true );
        }

        #endregion

        #region Helpers

        //-------------------------------------------
        // InitializeGrid
        //-------------------------------------------
        //
        // --We make the first column and row hidden "container" rows
        // --View and control dimensions are configured here
        //-------------------------------------------

        void InitializeGrid()
        {
            // BeginUpdate and EndUpdate bracket the changes so the grid repaints once at the end.
            grid1.BeginUpdate();

            // get rid of grid headers and "row current" arrow column
            grid1.HideRows[0] = true;
            grid1.HideCols[0] = true;

            // sizes the button columns
            grid1.ColWidths[1] =
            grid1.ColWidths[5] = 21;
            //  add remove

            grid1.SetButtonBinding(3, 1, this, -1, null, null,
                ECustomCellModel.AddRemoveCombo, null,
                "AddSource");

            // Keeps header rows 1 to 3 visible while the source rows scroll.
            grid1.Rows.FrozenCount = 3;

            // Replaces the designer's margins, setting HMargin to 2 instead of 10.
            grid1.VMargin = 10;
            grid1.HMargin = 2;
            grid1.ForceVerticalFitToParent = true;

            grid1.EndUpdate(true);
        }

        void InitializeGridLiterals()
        {
            // Fills the banner and column header cells laid out in InitializeComponent.
            grid1.SetCellValue(1, 2, Obsaro.TransWin.LocalizedStrings.SR.RecordingSources_Sources);
            grid1.SetCellValue(2, 2, Obsaro.TransWin.LocalizedStrings.SR.RecordingSources_Source);
            grid1.SetCellValue(2, 4, Obsaro.TransWin.LocalizedStrings.SR.RecordingSources_Enable_Recd);
            grid1.SetCellValue(3, 2, Obsaro.TransWin.LocalizedStrings.SR.RecordingSources_Name);
            grid1.SetCellValue(3, 3, Obsaro.TransWin.LocalizedStrings.SR.RecordingSources_Label);
        }

        /// <summary>
        /// This method is responsible for defaulting the source name to the first 
        /// voltage channel letter not yet used by another source. 
        /// </summary>
        /// <param name="oTargetSource">The newly inserted source.</param>
        private void InitializeSource( Source oTargetSource)
        {
            TestPlanBase oPlan = m_oTest.ParentPlan;
            // Each character of this string is a candidate letter, and letters already taken by
            // other voltage sources are removed from it.
            string strFreeLetters = InstrumentConfiguration.GetDefaultSourceNames(
                1, null );
            foreach (Source oSrc in m_oTest.Sources)
                if ((oSrc != oTargetSource) && (oSrc.IsVoltageSource == true))
                {
                    // Uses the second character of the channel ID, so "VB" removes 'B'; voltage
                    // source IDs must therefore have at least two characters.
                    int ixLetter = strFreeLetters.IndexOf(oSrc.ChannelID[1]);
                    if (ixLetter >= 0)
                    {
                        strFreeLetters = strFreeLetters.Remove(ixLetter, 1);
                    }
                }
            oTargetSource.Config = new SourceConfig();
            // Takes the first letter still free: with candidates "ABCD" and existing VA and VC,
            // "BD" remains and the name is "VB". If no letter remains, indexing [0] throws.
            oTargetSource.ChannelID = string.Format("V{0}", strFreeLetters[0]);
        }

        //-------------------------------------------
        // ResyncGridToModel
        //-------------------------------------------
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Resets to the three header rows and then adds one row per source, so the last source
            // row index equals RowCount.
            grid1.RowCount = 3;

            int cRows = m_oTest.Sources.Count;
            if (cRows > 0)
            {
                grid1.RowCount += cRows;

                // Column 1 and column 5 get header styling, column 2 a popup menu and column 3 a
                // text box, over every source row.
                grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader3, GridRangeInfo.Cells(s_ixFirstSourceRow, 1, grid1.RowCount, 1));
                grid1.SetBaseStyle(EGridBaseStyle.PopupMenu, GridRangeInfo.Cells(s_ixFirstSourceRow, 2, grid1.RowCount, 2));
                grid1.SetBaseStyle(EGridBaseStyle.TextBox, GridRangeInfo.Cells(s_ixFirstSourceRow, 3, grid1.RowCount, 3));
                grid1.SetBaseStyle(EGridBaseStyle.ColumnHeader3, GridRangeInfo.Cells(s_ixFirstSourceRow, 5, grid1.RowCount, 5));

                for (int ixSource = 0; ixSource < cRows; ixSource++)
                {
                    int ixRow = ixSource + s_ixFirstSourceRow;
                    Source oSource = m_oTest.Sources[ixSource];
                    // Each binding carries the source index as its tag and binds to the Source
                    // object's named property.
                    grid1.SetPopupMenuBinding(ixRow, 2, this, ixSource, oSource, "ChannelID", m_oGridListSourceMenu);
                    grid1.SetTextBinding(ixRow, 3, this, ixSource, oSource, "Label");

                    // The check box in column 4 edits the source's RecordingEnabled property
                    // directly.
                    grid1.SetCheckBoxBinding(ixRow, 4, this, ixSource, oSource, "RecordingEnabled" ); 

                    // Each row's remove button reports "RemoveSource" to CellChanged, which uses
                    // the row to find the source.
                    grid1.SetButtonBinding(ixRow, 5, this, null, null, null, ECustomCellModel.RemoveButton, null, "RemoveSource");
                }
            }
        }

        void InitializeLiterals()
        {
            // Overrides the designer placeholder text and tooltip of the instrument sources
            // button.
            btnGetConfig.Text = Obsaro.TransWin.LocalizedStrings.SR.RecSrc_BtnGetSources;
            toolTip1.SetToolTip(btnGetConfig, Obsaro.TransWin.LocalizedStrings.SR.RecSrc_BtnGetSourcesTT);
        }


        #endregion
    }
}
