/*
 * Edits the relay's list of script modules. grid1 shows one row per ScriptInfo in
 * m_oRelay.Scripts, the edit control holds the code of the selected script, and gridTest runs one
 * bound call against the compiled scripts. Editor text reaches ScriptInfo.Code only through
 * CopyCodeToModel. The handlers that switch scripts, compile, run or deactivate the panel call it
 * first while m_bEditorNeedsSave is set. SelectScript keeps the editor, the grid row and
 * m_ixSelectedScript in step, and script i always sits on grid row i+3. Cell edits return through
 * CellChanged, which adds or drops scripts, while ResyncToModel rebuilds the grid whenever the
 * relay is loaded or replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Edit;
using Syncfusion.Windows.Forms.Edit.Enums;
using Syncfusion.Windows.Forms.Edit.Implementation.Config;

using Obsaro.UI.Grid;

using Obsaro.Util;
using Obsaro.F6;
using Obsaro.F6.Model;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Summary description for ScriptSourcesPanel.
	/// </summary>
	public class ScriptSourcesPanel : PSLeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// m_bEditorNeedsSave is true while the editor holds text not yet copied into the selected
		/// ScriptInfo.Code. m_bInRowChangeEvent stops grid1_SelectedRowChanged from re-entering
		/// while it runs.
		/// </summary>
		private	bool m_bEditorNeedsSave, m_bInRowChangeEvent;
		
		/// <summary>
		/// Cell tags and data-member names. Grid bindings pass them back to CellChanged as
		/// sDataMember, and the popup menu items carry them as their Tag.
		/// </summary>
		const string ADDSCRIPT  = "AddScript";
		const string DROPSCRIPT = "DropScript";
		const string TESTSCRIPT = "TestScript";
		const string OPENSCRIPT = "OpenScript";
		const string CREATESCRIPT = "CreateScript";

		/// <summary>
		/// Bound to gridTest cell (1,3) through its "Function" member in OnLoad, and executed
		/// against the relay's formula context when the test button is clicked.
		/// </summary>
		private EventBinding m_oTestBinding = new EventBinding();

		/// <summary>
		/// Grid row of the first script. Row 0 is hidden and rows 1 and 2 are headers, so script i
		/// sits on row i+3 (script 0 on row 3, script 2 on row 5).
		/// </summary>
		const int s_ixRow1stScript = 3;
		/// <summary>
		/// Model index of the script shown in the editor, or -1 when none is shown. Any code that
		/// reads m_oRelay.Scripts[m_ixSelectedScript] relies on this being -1 or a valid index.
		/// </summary>
		private int m_ixSelectedScript  = -1;

        /// <summary>
        /// Built on first use by the ADDSCRIPT case. Its ParentBarItem.Tag carries the model index
        /// of the clicked row to the menu handlers, which insert one place after it.
        /// </summary>
        private PopupMenu m_oMenuOpenScriptFile;

		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Edit.EditControl edtCode;

		private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
		private System.Windows.Forms.Panel pnlNorth;
		private System.Windows.Forms.Panel pnlSouth;
		private Obsaro.UI.Grid.BoundGrid grid1;
		private System.Windows.Forms.Label lblProgress;
		private Obsaro.UI.Grid.BoundGrid gridTest;
		private Obsaro.UI.Shared.HintPanelButton btnReferences;
		private Obsaro.UI.Shared.HintPanelButton btnSaveScript;

		/// <summary>
		/// grid1 column numbers. Column 7 holds the pass/fail image set by SetStatus and shares its
		/// header with STA.
		/// </summary>
		const int SEL = 1, 
				  ADD = 2,
				  NAM = 3, 
				  LNG = 4, 
				  ENB = 5,
				  STA = 6,
				  DEL = 8;

		public override string HelpContext
		{
			get { return "280"; }
		}

		/// <summary>
		/// InitializeComponent must run first, because InitializeGrids, InitializeLiterals and
		/// BuildUI all touch the designer controls. The handlers are attached afterwards, so the
		/// designer's initial editor text does not fire edtCode_TextChanged.
		/// </summary>
		public ScriptSourcesPanel()
		{
            InitializeComponent();

            this.InitializeGrids();
            this.InitializeLiterals();
            this.BuildUI();

            this.edtCode.TextChanged += new System.EventHandler(this.edtCode_TextChanged);
            this.grid1.SizeChanged += new System.EventHandler(this.grid1_SizeChanged);
            this.btnReferences.Click += new System.EventHandler(this.btnReferences_Click);
            this.btnSaveScript.Click += new System.EventHandler(this.btnSaveScript_Click);
            grid1.SelectedRowChanged	+= new SelectedRowChangedEventHandler(this.grid1_SelectedRowChanged);
            this.gridTest.CellButtonClicked += new GridCellButtonClickedEventHandler(this.gridTest_CellButtonClicked);

            Dock = System.Windows.Forms.DockStyle.Fill;
        }

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Remove various edit control shortcuts that interfere with main form
			grid1.Properties.BackgroundColor = Color.AliceBlue;
            edtCode.KeyBinder.RemoveBinding(Keys.N | Keys.Control);
			edtCode.KeyBinder.RemoveBinding(Keys.O | Keys.Control);
			edtCode.KeyBinder.RemoveBinding(Keys.S | Keys.Control);
			edtCode.KeyBinder.RemoveBinding(Keys.S | Keys.Shift | Keys.Control);
			edtCode.KeyBinder.RemoveBinding(Keys.Space | Keys.Shift | Keys.Control);

			// Turns on the edit control's EnableMD5 option, which the designer leaves off.
			edtCode.EnableMD5 = true;

			// Set up test grid
			gridTest.BeginUpdate();
			// Binds the call cell to m_oTestBinding, so text typed there becomes the function that
			// gridTest_CellButtonClicked executes.
			gridTest.SetTextBinding(1, 3, this, null, m_oTestBinding, "Function");
			gridTest.SetCellValue(1, 6, null);
			gridTest[1, 5].Tag = TESTSCRIPT;
			gridTest.EndUpdate();
			// Aligns the bottom of the references button with the bottom of grid1's content.
			btnReferences.Top = grid1.Top + grid1.ExactHeight - btnReferences.Height;
			// Resets the panel to a small height. LayoutThisPanel only ever grows it, so the next
			// layout brings it back up to the grid height plus 15.
			pnlNorth.Height = 50;
        }

		/// <summary>
		/// Each layout pass re-centres the grids and buttons, and shows or hides the save button.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutThisPanel();
		}

		public override void OnDeactivated()
		{
			// Commits pending editor text before the panel goes inactive, so the model holds the
			// latest code.
			if( m_bEditorNeedsSave )
			{
				CopyCodeToModel(m_oRelay.Scripts[m_ixSelectedScript]);
			}

			base.OnDeactivated();
		}
		/// <summary>
		/// Uses the same commit as OnDeactivated, so code typed in the editor is not lost when
		/// focus moves to another control.
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
			if( m_bEditorNeedsSave )
			{
				CopyCodeToModel(m_oRelay.Scripts[m_ixSelectedScript]);
			}
			base.OnLostFocus(e);
		}

		private void hintButton_Click(object oSender, System.EventArgs e)
		{
			// Commits the editor first, so that compile, save or run work on the code as typed.
			if( m_bEditorNeedsSave )
			{
				CopyCodeToModel(m_oRelay.Scripts[m_ixSelectedScript]);
			}

			// Each hint button carries its EButtonHint in Tag. Compile is handled in this panel,
			// and Save and Run are passed on to the main form.
			if( EButtonHint.Compile == (EButtonHint)((Control)oSender).Tag )
			{
				CompileScripts();
			}
			else
			{
				PSDispatcher.PSMainForm.HintButton_Clicked(oSender, e);
			}
		}

		/// <summary>
		/// The grid changes size when rows are added or removed, so the centring must be worked out
		/// again.
		/// </summary>
		private void grid1_SizeChanged(object sender, System.EventArgs e)
		{
			LayoutThisPanel();
		}

		private void edtCode_TextChanged(object sender, System.EventArgs e)
		{
			// Edits count only while a script is selected. The status row is rewritten only when
			// the status value actually changes.
			if( m_ixSelectedScript >= 0 )
			{
				m_bEditorNeedsSave = true;
				ScriptInfo oScriptInfo = m_oRelay.Scripts[m_ixSelectedScript];
				EScriptStatus eScriptStatus = oScriptInfo.IsEmpty(edtCode.Text) ? EScriptStatus.Blank : EScriptStatus.Uncompiled;
				if( oScriptInfo.Status != eScriptStatus )
				{
					oScriptInfo.Status = eScriptStatus;
					SetStatus(m_ixSelectedScript+s_ixRow1stScript, oScriptInfo);
				}
			}
		}

		private void grid1_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
		{
			// SelectScript calls grid1.SelectRow, which raises this event again. The flag turns
			// that nested call into a no-op.
			if( m_bInRowChangeEvent ) return;
	
			m_bInRowChangeEvent = true;

			// Example: selecting row 4 gives script 1, and row 2 (the header) gives -1.
			int ixCurrentlySelectedRow			= grid1.SelectedRow;
			// A header row (below row 3) means no script is selected.
			int ixCurrentlySelectedScript		= (ixCurrentlySelectedRow < s_ixRow1stScript) ?
													-1 : ixCurrentlySelectedRow - s_ixRow1stScript;

			if( ixCurrentlySelectedScript != m_ixSelectedScript )
			{
				SelectScript(ixCurrentlySelectedScript);
			}

			m_bInRowChangeEvent = false;
		}
		private void gridTest_CellButtonClicked(object sender, GridCellButtonClickedEventArgs e)
		{
			// Commits the editor, then compiles all scripts so the test call runs against current
			// code and the status column reflects the compile.
			if( m_bEditorNeedsSave )
			{
				CopyCodeToModel(m_oRelay.Scripts[m_ixSelectedScript]);
			}

			// Compiles every script first, so the test call below runs against the current code.
			// UpdateStatus then refreshes the status cells from the compile results.
			PSDispatcher.CompileScripts(lblProgress);
			UpdateStatus();
			// The progress label is shown only while the binding executes.
			lblProgress.Visible = true;
            string sResult = PSDispatcher.ExecuteBinding(m_oTestBinding, m_oRelay.FormulaContext, true, false);
            lblProgress.Visible = false;
			// The result is placed in the cell to the right of the "Returned" header.
			gridTest[1, 6].Text = sResult;

			NotifyModelChanged();
		}
		private void btnReferences_Click(object oSender, System.EventArgs e)
		{
			// The dialog always receives a list, never null. A relay without references gets an
			// empty one.
			using( ScriptReferencesDialog dlg = new ScriptReferencesDialog(
				m_oRelay.ScriptReferences != null ? m_oRelay.ScriptReferences : new List<string>()) )
			{
				if( DialogResult.OK == dlg.ShowDialog(TopLevelControl) )
				{
					// An empty reference list is stored as null, not as an empty list.
					m_oRelay.ScriptReferences = dlg.References.Count > 0 ? dlg.References : null;
					NotifyModelChanged();
				}
			}
		}
		private void btnSaveScript_Click(object oSender, System.EventArgs e)
		{
			// Does nothing when no script is selected, because there is no language to choose a
			// filter from.
			if( m_ixSelectedScript < 0 ) return;
			ScriptInfo oScriptInfo = m_oRelay.Scripts[m_ixSelectedScript];

			using( SaveFileDialog dlg = new SaveFileDialog() )
			{
				dlg.Filter = "C# source files (*.cs)|*.cs|VB.NET file (*.vb)|*.vb";
				// FilterIndex is 1-based. C# selects the *.cs filter and any other language
				// selects *.vb.
				dlg.FilterIndex = oScriptInfo.Language == Obsaro.FormulaEngine.Code.EProjectLanguage.CSharp ? 1 : 2;
				dlg.RestoreDirectory = true;
				dlg.InitialDirectory = Obsaro.Util.FileHelper.DefaultScriptFolder;
				dlg.CheckPathExists = true;
				dlg.ValidateNames = true;

				if (dlg.ShowDialog() == DialogResult.OK )
				{
					// A null stream is skipped, so nothing is written in that case.
					using( Stream oWriteStream = dlg.OpenFile() )
					{
						if( oWriteStream != null )
						{
							// Closing the writer also closes the underlying stream. The using
							// block then disposes a stream that is already closed.
							StreamWriter oWriter = new StreamWriter(oWriteStream);
							// Writes the editor text, not ScriptInfo.Code, so unsaved edits are
							// included in the file.
							oWriter.Write(edtCode.Text);
							oWriter.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Called by grid1 for each bound cell this panel registered as listener for. Name and
		/// Enabled edits fall through to NotifyModelChanged. Language edits also re-highlight the
		/// editor with the new language, whichever row was changed.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			switch( sDataMember )
			{
				case "Language":
					SetLanguage((Obsaro.FormulaEngine.Code.EProjectLanguage)oNewValue);
					break;

				case ADDSCRIPT:
                    		if (m_oMenuOpenScriptFile == null)
                        		BuildPopupMenuOpenScriptFile();

                    		// Stores the clicked row as a model index. The header add button on
                    		// row 2 gives -1, and the menu handlers add 1, so the new script is
                    		// inserted after the clicked row, or at 0 from the header.
                    		m_oMenuOpenScriptFile.ParentBarItem.Tag = ixRow - s_ixRow1stScript;
                    		// The menu opens at the clicked cell. No script exists yet, so the
                    		// case returns without NotifyModelChanged.
                    		grid1.ShowPopupMenu(ixRow, ixCol, m_oMenuOpenScriptFile);
					return;

				case DROPSCRIPT:
					// A false result from VerifyGridRowDelete lets the delete go ahead, and any
					// other result leaves the model untouched.
					if( !VerifyGridRowDelete(oSrcGrid) )
					{
						// Deleting a row shifts later scripts up by one.
						int ixModelIndex = ixRow - s_ixRow1stScript;
						
						// Removes the model entry first, then the one grid row. The model index
						// and the grid row must keep the offset of s_ixRow1stScript between them.
						m_oRelay.Scripts.RemoveAt(ixModelIndex);
						grid1.Rows.RemoveRange(ixRow, ixRow);

						if( ixModelIndex == m_ixSelectedScript )
						{
							// The editor still holds the deleted script's text. Clearing the flag
							// keeps SelectScript from writing it into whichever script now has
							// this index.
							m_bEditorNeedsSave = false;
						}
						if( m_oRelay.Scripts.Count <= 0 )
						{
							m_ixSelectedScript = -1;
							ClearEditor();
						}
						else
						{
							// Keeps the same script selected when an earlier one is removed
							// (selected 2, delete 0, becomes 1). It also steps back when the last
							// script was removed (selected 2 of 3, count now 2, becomes 1).
							if( m_ixSelectedScript > ixModelIndex || m_ixSelectedScript >= m_oRelay.Scripts.Count )
							{
								--m_ixSelectedScript;
							}
							// If the selected script sat after the deleted one and held pending
							// edits, the index has already been moved back by one. The commit
							// inside SelectScript therefore writes to that same script.
							SelectScript(m_ixSelectedScript);
						}
						// Hides the save button when the last script row is gone.
						LayoutThisPanel();
					}
					else
					{
						// Returns without NotifyModelChanged because nothing was removed.
						return;
					}
					break;
			}

			NotifyModelChanged();
		}

		private void BuildPopupMenuOpenScriptFile()
		{
			m_oMenuOpenScriptFile = new PopupMenu();
			m_oMenuOpenScriptFile.ParentBarItem = BuildSubMenuOpenScriptFile(
				new EventHandler(popupMenuOpenScriptFile_Click));
		}

		private ParentBarItem BuildSubMenuOpenScriptFile(EventHandler evItemClick)
		{
            // The empty caption is used because only the two child items are shown in the popup.
            ParentBarItem oMenu = MenuHelper.CreateParentItem(string.Empty);

   			oMenu.Items.Add(MenuHelper.CreateItem(Obsaro.PSLib.LocalizedStrings.SR.ScriptGrid_MenuOpenScript, evItemClick, OPENSCRIPT));

   			oMenu.Items.Add(MenuHelper.CreateItem(Obsaro.PSLib.LocalizedStrings.SR.ScriptGrid_MenuCreateScript, evItemClick, CREATESCRIPT));

			return oMenu;
		}

		protected void popupMenuOpenScriptFile_Click(object oSender, EventArgs e)
		{
			// The Tag set in BuildSubMenuOpenScriptFile picks the action. A null Tag or any other
			// value does nothing.
			object objTag = ((BarItem) oSender).Tag;
			if( objTag != null )
			{
				if( objTag.Equals(OPENSCRIPT) )
					openScriptFile_clicked(oSender, e);
				else
					if(objTag.Equals(CREATESCRIPT) )
							createEmptyScriptFile_clicked(oSender, e);
			}

		}
		private void openScriptFile_clicked(object oSender, EventArgs e)
		{
			using( OpenFileDialog dlg		= new OpenFileDialog() )
			{
            dlg.RestoreDirectory			= true;
			dlg.CheckPathExists				= true;
			dlg.CheckFileExists				= true;
			dlg.Multiselect					= false;
			dlg.AddExtension				= true;
			dlg.DefaultExt					= ".cs";
			// Starts the file-name box with the *.cs pattern, which matches the first filter.
			dlg.FileName					= "*.cs";
			dlg.Filter						= "C# source files (*.cs)|*.cs|VB.NET file (*.vb)|*.vb";
			dlg.FilterIndex					= 1;
			dlg.InitialDirectory			= Obsaro.Util.FileHelper.DefaultScriptFolder;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
					// Tag holds the clicked row's model index. Adding 1 inserts below it, e.g. row
					// 4 gives tag 1 and inserts at 2.
					int iLocation = ((int)((BarItem) m_oMenuOpenScriptFile.ParentBarItem).Tag) + 1;

					// The new script gets a name that is unique in the relay and empty code, and
					// it is filled from the file after it is selected.
					ScriptInfo oInfo        = new ScriptInfo(m_oRelay.UniqueNewScriptName, string.Empty);

					//Determine language from the file extension
					string sLangToUse       = Path.GetExtension(dlg.FileName);
					// The comparison is case-sensitive. Any other extension leaves the new
					// script's default language in place.
					if( sLangToUse.Equals(".cs" ) )
					{
						SetLanguage(Obsaro.FormulaEngine.Code.EProjectLanguage.CSharp);
						oInfo.Language = Obsaro.FormulaEngine.Code.EProjectLanguage.CSharp;
					}
					else
						if (sLangToUse.Equals(".vb"))
					{
						SetLanguage(Obsaro.FormulaEngine.Code.EProjectLanguage.VB);
						oInfo.Language      = Obsaro.FormulaEngine.Code.EProjectLanguage.VB;
					}

					m_oRelay.Scripts.Insert(iLocation, oInfo);

					// The whole grid is rebuilt rather than a single row inserted, because every
					// row after iLocation moves down by one.
					ResyncSingleGridToModel( grid1, false );
					LayoutThisPanel();

					// SelectScript loads the new, empty model code first. The file text then
					// overwrites the editor, and CopyCodeFromFile marks it dirty so it reaches the
					// model on the next commit.
					SelectScript(iLocation);                    

					//Set the editor's text to the file contents
					
					CopyCodeFromFile(dlg.FileName);
			}	
			}
		}

		/// <summary>
		/// Follows the same steps as openScriptFile_clicked without a file. The new script keeps
		/// its default language and empty code, so SelectScript leaves the editor clean.
		/// </summary>
		private void createEmptyScriptFile_clicked(object sender, EventArgs e)
		{
			int		   iLocation;
			ScriptInfo oInfo;

			iLocation		= ((int)((BarItem) m_oMenuOpenScriptFile.ParentBarItem).Tag) + 1;
			oInfo			= new ScriptInfo(m_oRelay.UniqueNewScriptName, string.Empty);

			m_oRelay.Scripts.Insert(iLocation, oInfo);

			ResyncSingleGridToModel( grid1, false );
			LayoutThisPanel();

			SelectScript(iLocation);                    
		}


		#region Private Utility Functions

		protected override void ResyncToModel()
		{
			// Compared before reassignment, so a new relay can be detected.
			bool bRelayChanged			= m_oRelay != PSDispatcher.Relay;
			m_oRelay					= PSDispatcher.Relay;

			if( m_oRelay == null || bRelayChanged )
			{
				// Drops the selection before the grid is rebuilt from the new relay, so an index
				// taken from the previous relay is not reused.
				SelectScript(-1);
			}

			ResyncSingleGridToModel( grid1, false );

			if( m_oRelay != null && m_oRelay.Scripts.Count > 0 )
			{
				// A new relay starts on its first script. Otherwise the previous selection is
				// restored.
				SelectScript(bRelayChanged ? 0 : m_ixSelectedScript);
			}

			// References can only be edited while a relay is loaded.
			btnReferences.Enabled = m_oRelay != null;
		}
		/// <summary>
		/// Rebuilds grid1 from m_oRelay. Every script row is dropped and rebound from the model,
		/// which also refreshes each status cell.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Clears the grid selection before the script rows are dropped.
			grid1.SelectRow(-1);
			// Rows 0-2 are headers, and script rows are rebuilt from row 3 onward.
			grid1.RowCount = 2;

			if( null != m_oRelay )
			{
				int ixCount = m_oRelay.Scripts.Count;
				if( ixCount > 0 )
				{
					int ixRow, ixLastRow;

					// Example: with 3 scripts, RowCount becomes 5, so the script rows are 3 to 5.
					grid1.RowCount = (ixLastRow = grid1.RowCount + ixCount);
					// Draws a right border on the status column and makes the image column a
					// button cell, for script rows only.
					grid1.SetBaseStyle(EGridBaseStyle.LineRight, GridRangeInfo.Cells(s_ixRow1stScript,6,ixLastRow,6));
					grid1.SetBaseStyle(EGridBaseStyle.ButtonCell, GridRangeInfo.Cells(s_ixRow1stScript,7,ixLastRow,7));
					for( int i = 0; i < ixCount; i++ )
					{
						ResyncGridRow(i+s_ixRow1stScript, m_oRelay.Scripts[i]);
					}
				}
			}
		}
		/// <summary>
		/// Binds each cell of one script row to a property of oInfo. Later edits reach the
		/// ScriptInfo directly and are reported back through CellChanged.
		/// </summary>
		private void ResyncGridRow(int ixRow, ScriptInfo oInfo)
		{
			grid1.SetButtonBinding(ixRow, ADD, this, null, ECustomCellModel.PushButton, ADDSCRIPT);
			grid1.SetTextBinding(ixRow, NAM, this, null, oInfo, "Name");
			grid1.SetEnumBinding(ixRow, LNG, this, null, oInfo, "Language", 
				F6Shared.Localizer, typeof(Obsaro.FormulaEngine.Code.EProjectLanguage), null);
			grid1.SetCheckBoxBinding(ixRow, ENB, this, null, oInfo, "Enabled");
			SetStatus(ixRow, oInfo);
			grid1.SetButtonBinding(ixRow, DEL, this, null, ECustomCellModel.XButton, DROPSCRIPT);
		}

		/// <summary>
		/// Refreshes only the status text and images after a compile, leaving the other bindings as
		/// they are.
		/// </summary>
		private void UpdateStatus()
		{
			for( int i = 0; i < m_oRelay.Scripts.Count; i++ )
			{
				SetStatus(i+s_ixRow1stScript, m_oRelay.Scripts[i]);
			}
		}
		private void SetStatus(int ixRow, ScriptInfo oInfo)
		{
			// The status cell is read-only to the user. It is opened briefly so the code can write
			// it, then locked again.
			grid1.SetCellReadOnly(ixRow, STA, false);
			grid1.SetCellValue(ixRow, STA, 
				F6Shared.Localizer.EnumString(typeof(EScriptStatus), oInfo.Status));
			// The image goes in column 7, next to STA. AsPFImageIndex gives -1 for statuses that
			// have no image.
			grid1.MakeImageCells(GridRangeInfo.Cell(ixRow, 7), GeneralImagesHelper.PassFailImageList, AsPFImageIndex(oInfo.Status));
			grid1.SetCellReadOnly(ixRow, STA, true);
		}


		private void InitializeGrids()
		{
			grid1.BeginUpdate();
			// Column 0 and row 0 are hidden. This is why the first header row is 1 and the first
			// column used is SEL.
			grid1.HideCols[0] = grid1.HideRows[0] = true;
			// The limit of s_ixRow1stScript+3 is passed to the grid's MaxRows.
			grid1.MaxRows = (s_ixRow1stScript+3);
			grid1.RowSelectionMode = EGridRowSelectionMode.Single;
			// The SEL column shows the marker of the selected row.
			grid1.MarkerColumn = SEL;

			grid1.ColWidths[SEL] = Obsaro.Preferences.StylePreferences.GridRowSelectTickColWidth;
			grid1.ColWidths[ADD] = grid1.ColWidths[DEL] = 21;
			// The two header rows stay frozen, and the grid starts with no script rows.
			grid1.Rows.FrozenCount = grid1.HeaderRowCount = 2;
			grid1.RowCount = 2;

			// The add button on the header row lets a script be added when the list is empty.
			grid1.SetButtonBinding(s_ixRow1stScript-1, ADD, this, null, ECustomCellModel.PushButton, ADDSCRIPT);

			grid1.EndUpdate();

			gridTest.BeginUpdate();
			gridTest.HideCols[0] = gridTest.HideRows[0] = true;
			// gridTest is sized to fit its cells exactly, and LayoutThisPanel uses its ExactWidth
			// for centring.
			gridTest.ForceGridToExactSize = true;
			gridTest.EndUpdate();
		}
		/// <summary>
		/// Replaces the placeholder texts set in InitializeComponent with localized strings. It
		/// must run after InitializeComponent has created the grids and buttons.
		/// </summary>
		private void InitializeLiterals()
		{
			grid1[1,3].Text						= LocalizedStrings.SR.ScriptGrid_Title;
			grid1[2,3].Text						= LocalizedStrings.SR.ScriptGrid_Name;
			grid1[2,4].Text						= LocalizedStrings.SR.ScriptGrid_Type;
			grid1[2,5].Text						= LocalizedStrings.SR.ScriptGrid_Enbl;
			grid1[2,6].Text						= LocalizedStrings.SR.ScriptGrid_Stat;

			gridTest[1,1].Text					= LocalizedStrings.SR.ScriptTestGrid_Title;
			gridTest[1,2].Text					= LocalizedStrings.SR.ScriptTestGrid_Call;
			gridTest[1,4].Description			= LocalizedStrings.SR.ScriptTestGrid_Run;
			gridTest[1,5].Text					= LocalizedStrings.SR.ScriptTestGrid_Return;

			btnReferences.Text					= LocalizedStrings.SR.ScriptGrid_Refs;
			btnSaveScript.Text					= LocalizedStrings.SR.ScriptGrid_SaveScript;
		}
		/// <summary>
		/// Maps a script status to an index in GeneralImagesHelper.PassFailImageList, or to -1 for
		/// no image.
		/// </summary>
		private int AsPFImageIndex(EScriptStatus eStatus)
		{
			switch( eStatus )
			{
				// Unknown statuses fall through to -1, which means no image is shown.
				default:
				case EScriptStatus.Undefined:
				case EScriptStatus.Blank:
					return -1; // no image

				case EScriptStatus.Fail:
					return 1; // Shortcut - MediumSmallRedX
				
				case EScriptStatus.Verified:
					return 4; // Shortcut - MediumSquareGreenCheck

				case EScriptStatus.OK:
					return 2; // Shortcut - MediumSquareYellowQ
			}
		}

		/// <summary>
		/// Moves the editor to script ixScript, or clears and disables it for -1. Pending edits are
		/// committed to the outgoing script before the switch.
		/// </summary>
		private void SelectScript(int ixScript)
		{
			if( m_bEditorNeedsSave && m_ixSelectedScript >= 0 )
			{
				// Saves the outgoing script before the index changes. Reversing the order would
				// write its text into the newly selected script.
				CopyCodeToModel(m_oRelay.Scripts[m_ixSelectedScript]);
			}
			// Example: script 0 maps to row 3, and -1 stays -1, which clears the grid selection.
			int ixGridRow = ixScript >= 0 ? ixScript+s_ixRow1stScript : -1;
			grid1.SelectRow(ixGridRow);
			m_ixSelectedScript = ixScript;
			if( ixScript >= 0 )
			{
				CopyCodeFromModel(m_oRelay.Scripts[ixScript]);
			}
			else
			{
				ClearEditor();
			}
		}
		/// <summary>
		/// The caller must pass the script that owns the editor text. All callers pass
		/// m_oRelay.Scripts[m_ixSelectedScript].
		/// </summary>
		private void CopyCodeToModel(ScriptInfo oScript)
		{
			oScript.Code = edtCode.Text;
			m_bEditorNeedsSave = false;
			NotifyModelChanged();
		}
		private void CopyCodeFromModel(ScriptInfo oScript)
		{
			// Setting Text raises TextChanged, which sets the dirty flag. The flag is cleared at
			// the end so a freshly loaded script is not marked as needing save.
			edtCode.Text = oScript.Code;
			// Resetting the undo history stops an undo in the new script from bringing back the
			// previous script's text.
			edtCode.ResetUndoInfo();
			edtCode.Enabled = true;
			SetLanguage(oScript.Language);
			m_bEditorNeedsSave = false;
		}

        /// <summary>
        /// Callers select the target script first. The TextChanged raised here then also updates
        /// that script's status to Blank or Uncompiled.
        /// </summary>
        private void CopyCodeFromFile(string FileName)
        {
            using (StreamReader fileReader = new StreamReader(FileName))
            {
                edtCode.Text = fileReader.ReadToEnd();
            }
            edtCode.ResetUndoInfo();
            edtCode.Enabled = true;
            // Marked dirty on purpose: the loaded file text exists only in the editor until it is
            // committed.
            m_bEditorNeedsSave = true;
            
        }

		/// <summary>
		/// Callers set m_ixSelectedScript to -1 before this runs, so the TextChanged raised by
		/// clearing the text does not mark the editor dirty.
		/// </summary>
		private void ClearEditor()
		{
			edtCode.Text = string.Empty;
			edtCode.ResetUndoInfo();
			// Disabled so that nothing can be typed while no script is selected.
			edtCode.Enabled = false;
		}

		private void SetLanguage(Obsaro.FormulaEngine.Code.EProjectLanguage eLanguage)
		{
			// Any language other than C# gets VB.NET highlighting.
			edtCode.ApplyConfiguration(eLanguage == Obsaro.FormulaEngine.Code.EProjectLanguage.CSharp ?
					KnownLanguages.CSharp :
					KnownLanguages.VBNET );
		}

		/// <summary>
		/// Compiles through the dispatcher without a progress label, then rebinds every script row
		/// so that the status cells match the compile results.
		/// </summary>
		private void CompileScripts()
		{
			Cursor	= Cursors.WaitCursor;

			(base.Dispatcher as PSDispatcher).CompileScripts(null);

			for( int i = 0, ixCount = m_oRelay.Scripts.Count; i < ixCount; i++ )
			{
				ResyncGridRow(i+s_ixRow1stScript, m_oRelay.Scripts[i]);
			}

			NotifyModelChanged();
			Cursor	= Cursors.Default;
		}

		#endregion

		/// <summary>
		/// All three hint buttons share hintButton_Click and are told apart by the EButtonHint
		/// passed as their tag.
		/// </summary>
		private void BuildUI()
		{
			EventHandler evHintClick = new EventHandler(hintButton_Click);

			HintControls = new Control[]
				{
					new Obsaro.UI.Shared.HintPanelButton( 
						 CysaRo.LocalizedStrings.SR.HintBtn_Compile
						,evHintClick
						,EButtonHint.Compile)
					,new Obsaro.UI.Shared.HintPanelMultiButton( 
						 CysaRo.LocalizedStrings.SR.HintBtn_Save
						,evHintClick
						,EButtonHint.Save)
					,new Obsaro.UI.Shared.HintPanelMultiButton( 
						 CysaRo.LocalizedStrings.SR.HintBtn_Run
						,evHintClick
						,EButtonHint.Run
						,!ProtSuite.IsOfficeProduct)
				};
		}


		/// <summary>
		/// Runs after layout, size and row changes. It also decides whether the save button is
		/// visible.
		/// </summary>
		private void LayoutThisPanel()
		{
			// The panel only grows to fit the grid (grid height plus 15). It never shrinks here.
			pnlNorth.Height = Math.Max(pnlNorth.Height, grid1.Height + 15);
			int ixWidth = grid1.ExactWidth + 10 + btnReferences.Width;
			// Centres the grid and the buttons as one block. For example, a width of 1029 with a
			// grid of 775 and buttons of 178 gives 963 and left = 33. The result is never below 1.
			grid1.Left = Math.Max(1, (pnlNorth.Width - ixWidth) / 2);
			// Both buttons share one left edge. Their vertical spacing comes from the designer
			// positions.
			btnReferences.Left = grid1.Right + 10;
			btnSaveScript.Left = grid1.Right + 10;

			// Centres the test grid on its own within the lower panel.
			gridTest.Left = Math.Max(1, (pnlSouth.Width - gridTest.ExactWidth) / 2);

			// A RowCount below 3 means there are no script rows, so there is nothing to save.
			if (grid1.RowCount < 3) 
			    btnSaveScript.Hide();
			else
			    btnSaveScript.Show();

		}


		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
          // The handler is removed and the editor disposed only when components exists. The base
          // Dispose then runs in every case.
          if (disposing)
          {
            if (components != null)
            {
              this.grid1.SelectedRowChanged -= new Obsaro.UI.Grid.SelectedRowChangedEventHandler(this.grid1_SelectedRowChanged);
              this.edtCode.Dispose();
              components.Dispose();
            }
          }
          base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The placeholder header texts are replaced by InitializeLiterals, and
        /// grid1's RowCount is reset to 2 by InitializeGrids. The covered ranges merge row 1 across
        /// columns 3 to 7 for the banner, and row 2 across columns 6 and 7 for the status header.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Edit.Implementation.Config.Config config1 = new Syncfusion.Windows.Forms.Edit.Implementation.Config.Config();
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
            this.edtCode = new Syncfusion.Windows.Forms.Edit.EditControl();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.pnlNorth = new System.Windows.Forms.Panel();
            this.btnSaveScript = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnReferences = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.pnlSouth = new System.Windows.Forms.Panel();
            this.gridTest = new Obsaro.UI.Grid.BoundGrid();
            this.lblProgress = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.edtCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.pnlNorth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.pnlSouth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTest)).BeginInit();
            this.SuspendLayout();
            // 
            // edtCode
            // 
            this.edtCode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.edtCode.CodeSnipptSize = new System.Drawing.Size(100, 100);
            this.edtCode.Configurator = config1;
            this.edtCode.ContextMenuEnabled = false;
            this.edtCode.EnableMD5 = false;
            this.edtCode.IndicatorMarginBackColor = System.Drawing.Color.Empty;
            this.edtCode.LineNumbersFont = new System.Drawing.Font("Tahoma", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.edtCode.Location = new System.Drawing.Point(10, 197);
            this.borderLayout1.SetMinimumSize(this.edtCode, new System.Drawing.Size(853, 396));
            this.edtCode.Name = "edtCode";
            this.borderLayout1.SetPosition(this.edtCode, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.edtCode, new System.Drawing.Size(569, 319));
            this.edtCode.RenderRightToLeft = false;
            this.edtCode.SaveOnClose = false;
            this.edtCode.ScrollPosition = new System.Drawing.Point(0, 0);
            this.edtCode.ShowHorizontalSplitters = false;
            this.edtCode.ShowVerticalSplitters = false;
            this.edtCode.Size = new System.Drawing.Size(1029, 445);
            this.edtCode.StatusBarSettings.StatusPanel.MinWidth = 70;
            this.edtCode.StatusBarSettings.TextPanel.AutoSize = false;
            this.edtCode.TabIndex = 6;
            this.edtCode.Text = "//enter code here";
            this.edtCode.VisualColumn = 18;
            // 
            // borderLayout1
            // 
            this.borderLayout1.BottomMargin = 10;
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.HorzFarMargin = 10;
            this.borderLayout1.HorzNearMargin = 10;
            this.borderLayout1.TopMargin = 10;
            this.borderLayout1.VGap = 0;
            // 
            // pnlNorth
            // 
            this.pnlNorth.Controls.Add(this.btnSaveScript);
            this.pnlNorth.Controls.Add(this.btnReferences);
            this.pnlNorth.Controls.Add(this.grid1);
            this.pnlNorth.Location = new System.Drawing.Point(10, 10);
            this.borderLayout1.SetMinimumSize(this.pnlNorth, new System.Drawing.Size(853, 187));
            this.pnlNorth.Name = "pnlNorth";
            this.borderLayout1.SetPosition(this.pnlNorth, Syncfusion.Windows.Forms.Tools.BorderPosition.Top);
            this.borderLayout1.SetPreferredSize(this.pnlNorth, new System.Drawing.Size(870, 187));
            this.pnlNorth.Size = new System.Drawing.Size(1029, 187);
            this.pnlNorth.TabIndex = 10;
            // 
            // btnSaveScript
            // 
            this.btnSaveScript.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnSaveScript.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveScript.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnSaveScript.Location = new System.Drawing.Point(833, 66);
            this.btnSaveScript.Name = "btnSaveScript";
            this.btnSaveScript.Size = new System.Drawing.Size(178, 33);
            this.btnSaveScript.TabIndex = 12;
            this.btnSaveScript.Text = "$SaveScript...";
            this.btnSaveScript.UseVisualStyleBackColor = false;
            // 
            // btnReferences
            // 
            this.btnReferences.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnReferences.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReferences.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnReferences.Location = new System.Drawing.Point(833, 26);
            this.btnReferences.Name = "btnReferences";
            this.btnReferences.Size = new System.Drawing.Size(178, 33);
            this.btnReferences.TabIndex = 11;
            this.btnReferences.Text = "$References...";
            this.btnReferences.UseVisualStyleBackColor = false;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.BehaveScrollPointAsLeftTopCell;
            this.grid1.ColCount = 8;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 276),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 64),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 21)});
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 7)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.DropDownRowCount = -1;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(40, 5);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(1, 2);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(7, 8);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "$Script Modules";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "#Name";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Type";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Enable";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Status";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle8.StyleInfo.BaseStyle = "";
            this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyTableHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SingleClick)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 6;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
            this.grid1.Size = new System.Drawing.Size(775, 171);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 10;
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
            // pnlSouth
            // 
            this.pnlSouth.Controls.Add(this.gridTest);
            this.pnlSouth.Controls.Add(this.lblProgress);
            this.pnlSouth.Location = new System.Drawing.Point(10, 642);
            this.pnlSouth.Name = "pnlSouth";
            this.borderLayout1.SetPosition(this.pnlSouth, Syncfusion.Windows.Forms.Tools.BorderPosition.Bottom);
            this.borderLayout1.SetPreferredSize(this.pnlSouth, new System.Drawing.Size(693, 55));
            this.pnlSouth.Size = new System.Drawing.Size(1029, 55);
            this.pnlSouth.TabIndex = 11;
            // 
            // gridTest
            // 
            this.gridTest.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridTest.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.BehaveScrollPointAsLeftTopCell;
            this.gridTest.ColCount = 6;
            this.gridTest.ColWidthEntries.AddRange(new GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 126),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 395),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 53),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 211)});
            this.gridTest.DefaultColWidth = 100;
            this.gridTest.DefaultRowHeight = 23;
            this.gridTest.DropDownRowCount = -1;
            this.gridTest.ForceGridToExactSize = false;
            this.gridTest.ForceVerticalFitToParent = false;
            this.gridTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTest.HighlightFrozenLine = false;
            this.gridTest.HMargin = 10;
            this.gridTest.HorizontalThumbTrack = true;
            this.gridTest.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTest.HScrollPixel = true;
            this.gridTest.Location = new System.Drawing.Point(3, 15);
            this.gridTest.MaxRows = -1;
            this.gridTest.Name = "gridTest";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle9.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
            gridRangeStyle9.StyleInfo.Text = "$Script Tester";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Call";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle11.StyleInfo.CellType = "PushButton";
            gridRangeStyle11.StyleInfo.Description = "$Run";
            gridRangeStyle11.StyleInfo.Font.Bold = true;
            gridRangeStyle11.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo();
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
            gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Returned";
            this.gridTest.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12});
            this.gridTest.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyTableHeader | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SingleClick)));
            this.gridTest.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTest.RowCount = 1;
            this.gridTest.RowHeightEntries.AddRange(new GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 9)});
            this.gridTest.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
            this.gridTest.Size = new System.Drawing.Size(996, 37);
            this.gridTest.SizingParent = this.pnlSouth;
            this.gridTest.SmartSizeBox = false;
            this.gridTest.TabIndex = 4;
            this.gridTest.ThemesEnabled = true;
            this.gridTest.UseNewLayoutApproach = false;
            this.gridTest.UseRightToLeftCompatibleTextBox = true;
            this.gridTest.VerticalThumbTrack = true;
            this.gridTest.VMargin = 10;
            this.gridTest.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTest.VScrollPixel = true;
            this.gridTest.WatermarkString = null;
            this.gridTest.WrapByColumns = false;
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgress.BackColor = System.Drawing.Color.Transparent;
            this.lblProgress.Location = new System.Drawing.Point(628, 5);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(398, 45);
            this.lblProgress.TabIndex = 5;
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ScriptSourcesPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlSouth);
            this.Controls.Add(this.pnlNorth);
            this.Controls.Add(this.edtCode);
            this.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ScriptSourcesPanel";
            this.Size = new System.Drawing.Size(1049, 707);
            ((System.ComponentModel.ISupportInitialize)(this.edtCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.pnlNorth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.pnlSouth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTest)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
