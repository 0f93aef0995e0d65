/*
 * Shows a host record's attached documents in a bound grid and lets the user add, delete, tag,
 * categorise, open, e-mail or export them. The grid has three frozen header rows, so grid row r
 * shows AttachedDocuments[r - 4] and the first document sits on row 4. Edits come back through
 * CellChanged and are wrapped in undo/redo actions passed to DoAction. ResyncToModel rebuilds
 * every document row from the current Relay. The export actions first copy each selected
 * attachment out of storage into uniquely named temp files, then hand those paths on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Util;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
    public class AttachmentsPanel : PSLeafPanelBase, ICellChangeListener
    {
        /// <summary>
        /// First grid row that holds a document; every row-to-index conversion subtracts this, so
        /// row 4 is AttachedDocuments[0].
        /// </summary>
        const int s_ixRowFirstDoc = 4;
        /// <summary>
        /// Data-member keys given to the add and delete button bindings; CellChanged switches on
        /// them to tell button clicks from ordinary cell edits.
        /// </summary>
        private const string ADDDOC = "ADDDOC";
        private const string DELDOC = "DELDOC";

        //  SFGrid column indexes
        private const int ADD = 1;
        private const int ROW = 2;
        private const int LBL = 3;
        private const int TAG = 4;
        /// <summary>
        /// Popup-menu button column; it binds to UserTag like the TAG column, so picking a menu
        /// item rewrites the tag text next to it.
        /// </summary>
        private const int MNU = 5;
        private const int CAT = 6;
        private const int ATT = 7;
        private const int FIL = 8;
        private const int CRE = 9;
        private const int MOD = 10;
        private const int PTH = 11;
        private const int DEL = 12;

        /// <summary>
        /// Shared by every document row; tagMenu_BeforePopup stores the clicked row in its
        /// ParentBarItem.Tag and tagMenuItem_click reads it back.
        /// </summary>
        private PopupMenu m_oPopupMenuTag;
        /// <summary>
        /// Built lazily on the first ResyncToModel and then reused as the choice list for every
        /// category cell.
        /// </summary>
        private StringCollection m_cRegulatoryChoices;
        private System.ComponentModel.IContainer components;
        private ImageList imageList1;
        private BoundGrid grid1;

        /// <summary>
        /// True when one document row is selected, or when all selected documents have the same
        /// file extension as the first one. Header rows are skipped, and no selected document gives
        /// false. The extensions are compared as exact strings, so ".PDF" and ".pdf" count as
        /// different. Example: rows 4 and 6 map to documents 0 and 2.
        /// </summary>
        public bool AllSelectedDocsSameExtension
        {
            get
            {
                List<int> cSelectedDocIdxs = new List<int>();
                foreach (int ixRow in grid1.SelectedRows)
                {
                    if (ixRow >= s_ixRowFirstDoc)
                        cSelectedDocIdxs.Add(ixRow - s_ixRowFirstDoc);
                }
                int ixDocs = cSelectedDocIdxs.Count;
                if (ixDocs == 0)
                    return false;
                if (ixDocs == 1)
                    return true;
                string sExt = Path.GetExtension(m_oRelay.AttachedDocuments[cSelectedDocIdxs[0]].Filepath);
                for (int i = 1; i < ixDocs; i++)
                {
                    if (sExt != Path.GetExtension(m_oRelay.AttachedDocuments[cSelectedDocIdxs[i]].Filepath))
                        return false;
                }
                return true;
            }
        }

        public AttachmentsPanel()
            : base()
        {
            // The grid is created in InitializeComponent, so the three setup calls that follow
            // must come after it.
            this.InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            BuildTagPopupMenu();

            EventHandler oHandler = hintBtn_Click;
            base.HintControls = new Control[] {
				new Obsaro.UI.Shared.HintPanelButton(Obsaro.PSLib.LocalizedStrings.SR.Attach_BtnSendTo, oHandler, EAction.Sendto),
				new Obsaro.UI.Shared.HintPanelButton(Obsaro.PSLib.LocalizedStrings.SR.Attach_BtnOpen, oHandler, EAction.Open),
				new Obsaro.UI.Shared.HintPanelButton(Obsaro.PSLib.LocalizedStrings.SR.Attach_BtnEMail, oHandler, EAction.Email) 
			};

            // Widens each hint button by half, for example 80 px to 120 px, using integer
            // arithmetic.
            foreach (Control oHintBtn in base.HintControls)
                oHintBtn.Width = 3 * oHintBtn.Width / 2;

            grid1.SelectionChanged += new GridSelectionChangedEventHandler(grid1_SelectionChanged);
            grid1.SelectionChanging += new GridSelectionChangingEventHandler(grid1_SelectionChanging);
            grid1.ColWidthsChanging += new GridRowColSizeChangingEventHandler(grid1_ColWidthsChanging);
            grid1.DoubleClick += new EventHandler(grid1_DoubleClick);
            // Run once with null arguments so the hint buttons start out enabled or disabled to
            // match the empty selection; the handler never reads its arguments.
            grid1_SelectionChanged(null, null);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer sets SizingParent to the panel itself; once loaded it is switched to
            // the container the panel sits in.
            grid1.SizingParent = this.Parent;
        }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Keeps a 5 px margin around the grid, matching the (5, 5) location set in
            // InitializeGrid.
            this.Width = grid1.Right + 5;
            this.Height = grid1.Bottom + 5;
        }

        void tagMenu_BeforePopup(object oSender, System.ComponentModel.CancelEventArgs e)
        {
            // Saves the row under the current cell before the menu opens, because the click
            // handler needs that row to find the document.
            m_oPopupMenuTag.ParentBarItem.Tag = grid1.CurrentCell.RowIndex;
        }

        void tagMenuItem_click(object oSender, EventArgs e)
        {
            BarItem oMenuItem = (BarItem)oSender;
            object oTag = oMenuItem.Tag;
            // Only items tagged with an ESettingsSnapshot act; choosing Undefined clears the tag,
            // and any other item writes its own caption as the tag.
            if (oTag is ESettingsSnapshot)
            {
                int ixRow = (int)m_oPopupMenuTag.ParentBarItem.Tag;
                int ixDoc = ixRow - s_ixRowFirstDoc;
                AttachedDocument oDoc = m_oRelay.AttachedDocuments[ixDoc];
                string sOldValue = oDoc.UserTag;
                ESettingsSnapshot eTag = (ESettingsSnapshot)oTag;
                oDoc.UserTag = (eTag == ESettingsSnapshot.Undefined) ? string.Empty : oMenuItem.Text;
                // Refreshes the TAG cell so the new text shows, then records the old value so
                // UserTagSwapAction can undo it.
                grid1.RefreshBinding(ixRow, TAG);
                UndoRedoAction oAction = new UserTagSwapAction(sOldValue, oDoc);
                DoAction(oAction);
            }
        }

        void grid1_ColWidthsChanging(object sender, GridRowColSizeChangingEventArgs e)
        {
            // Column 5 is the MNU popup column; resizing from it is refused so its width stays at
            // the button width set in InitializeGrid.
            e.Cancel = (e.From == 5);
        }

        void grid1_DoubleClick(object sender, EventArgs e)
        {
            if (grid1.SelectedRows.Count < 1)
                return;
            ProcessHelper.HandleOpenWithAction(
                CopySelectedAttachementsToTemp()
            );
        }

        private void hintBtn_Click(object oSender, EventArgs e)
        {
            EAction eAction = (EAction)((Control)oSender).Tag;
            if (grid1.SelectedRows.Count < 1)
                return;
            List<string> cPaths = CopySelectedAttachementsToTemp();
            switch (eAction)
            {
                case EAction.Sendto:
                    HandleSendToAction(cPaths);
                    break;
                case EAction.Open:
                    ProcessHelper.HandleOpenWithAction(cPaths);
                    // This path does not reach the cleanup loop below, so the temp copies made for
                    // Open stay on disk.
                    return;	// Need to make sure the docs are shown before trying to delete them.
                case EAction.Email:
                    HandleEmailAction(cPaths);
                    break;
            }

            // Send To moves files out of the temp folder, so only copies that were not moved still
            // exist here to be deleted.
            foreach (string sPath in cPaths)
            {
                if (File.Exists(sPath))
                    File.Delete(sPath);
            }
        }

        private void grid1_SelectionChanging(object sender, GridSelectionChangingEventArgs e)
        {
            // Refuses selections that touch the header rows 1 to 3, or that have both an empty
            // range and an empty click range.
            if ((e.Range.IsEmpty && e.ClickRange.IsEmpty) ||
                e.Range.IntersectsWith(GridRangeInfo.Rows(1, 3)))
                e.Cancel = true;
        }

        private void grid1_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Row 3 is the last header row; dropping it keeps the hint buttons working only on
            // document rows.
            grid1.SelectedRows.Remove(3);
            // Send To and E-mail need at least one selected row and at least one document row;
            // Open also needs every selected document to share one extension.
            bool bMasterEnable = grid1.SelectedRows.Count > 0 && grid1.RowCount >= 4;
            this.HintControls[0].Enabled = this.HintControls[2].Enabled = bMasterEnable;
            this.HintControls[1].Enabled = bMasterEnable && AllSelectedDocsSameExtension;
        }

        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            grid1.Location = new Point(5, 5);
            // Row 0 and column 0 are the grid's own header row and column and are hidden; the
            // visible headers are rows 1 to 3.
            grid1.Model.HideRows[0] = grid1.Model.HideCols[0] = true;
            GridModelRowColSizeIndexer colWidths = grid1.ColWidths;
            int ixColRow = ADD;
            // The add column, the delete column and column 5 (the popup-menu column) all get the
            // preference's button width.
            grid1.ColWidths[DEL] = colWidths[5] = colWidths[ixColRow] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            grid1.ForceVerticalFitToParent = true;
            grid1.HeaderRowCount = grid1.Rows.FrozenCount = 3;
            grid1.RowSelectionMode = EGridRowSelectionMode.Multiple;
            grid1.DropDownRowCount = 18;

            // Append the Add document button
            grid1.SetButtonBinding(LBL, ADD, this, -1, ECustomCellModel.AddNewEntryRow, ADDDOC);

            grid1.EndUpdate(true);
        }

        /// <summary>
        /// Initializes all static grid literals.
        /// </summary>
        private void InitializeLiterals()
        {
            // Replaces the designer's placeholder header texts with localized strings; row 2 holds
            // the main headings and row 3 the sub-headings under Original File.
            grid1[1, 2].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Title;
            grid1[2, LBL].Text = Obsaro.PSLib.LocalizedStrings.SR.Sense_Label;
            grid1[2, TAG].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Tag;
            grid1[2, 6].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_RegulatoryTag;
            grid1[2, ATT].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Attached;
            grid1[2, FIL].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Orig;
            grid1[3, FIL].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Filen;
            grid1[3, CRE].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Created;
            grid1[3, MOD].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Modified;
            grid1[3, PTH].Text = Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Path;
        }

        protected override void ResyncToModel()
        {
            // Remembers only the first selected row; the selection is cleared because rebuilding
            // the grid replaces the rows.
            int iSelRow = grid1.SelectedRows.Count > 0 ? grid1.SelectedRows[0] : -1;
            grid1.SelectedRows.Clear();
            if (m_cRegulatoryChoices == null)
            {
                // The category choices are every name returned by GetRetestIntervalsList plus a
                // final "no category" entry, which CellChanged turns into an empty tag.
                m_cRegulatoryChoices = new StringCollection();
                foreach (var r in ProtSuite.SessionF6Preferences.F6Metadata.GetRetestIntervalsList(true, true))
                    m_cRegulatoryChoices.Add(r.Name);
                m_cRegulatoryChoices.Add(Obsaro.PSLib.LocalizedStrings.SR.Attach_NoCat);
            }
            // Undo and redo stacks refer to one Relay's document list, so they are emptied
            // whenever a different Relay is shown.
            if (!ReferenceEquals(m_oRelay, this.PSDispatcher.Relay))
            {
                base.ResetActionStacks();
            }
            m_oRelay = this.PSDispatcher.Relay;

            ResyncSingleGridToModel(grid1, false);

            // Reselects the earlier row only if it was a document row; header or empty selections
            // stay cleared.
            if (iSelRow >= s_ixRowFirstDoc)
                grid1.SelectRow(Math.Max(iSelRow, s_ixRowFirstDoc));
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Cuts the grid back to its three header rows before adding one row per document; with
            // no documents it stays header-only.
            oGrid.RowCount = 3;

            int iDocCount = m_oRelay.AttachedDocuments.Count;
            if (iDocCount <= 0)
                return;
            // Example: 2 documents give RowCount 5, so documents fill rows 4 and 5 and
            // ixRowLastDoc is 5.
            int ixRowLastDoc = oGrid.RowCount = oGrid.RowCount + iDocCount;

            grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRowFirstDoc, ROW, ixRowLastDoc, ROW));
            grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRowFirstDoc, ATT, ixRowLastDoc, PTH));
            // Gives the MNU column and the category column (6) the DateRange base style for every
            // document row.
            grid1.SetBaseStyle(EGridBaseStyle.DateRange, GridRangeInfo.Cells(s_ixRowFirstDoc, MNU, ixRowLastDoc, 6));

            for (int i = 0; i < iDocCount; i++)
            {
                int ixRow = i + s_ixRowFirstDoc;
                AttachedDocument oAtt = m_oRelay.AttachedDocuments[i];
                // The row number shown is 1-based, while i is the 0-based index into
                // AttachedDocuments.
                grid1.SetCellValue(ixRow, ROW, i + 1);
                grid1.SetTextBinding(ixRow, LBL, this, null, oAtt, "Label");
                grid1.SetTextBinding(ixRow, TAG, this, null, oAtt, "UserTag");
                // The bound index i and the blank cell value leave the MNU cell as a bare menu
                // button, while its menu still edits UserTag.
                grid1.SetPopupMenuBinding(ixRow, MNU, this, i, oAtt, "UserTag", m_oPopupMenuTag);
				grid1.SetCellValue(ixRow, MNU, null);
                grid1.SetChoiceListBinding(ixRow, CAT, this, null, oAtt, "CategoryTag", m_cRegulatoryChoices);
                grid1.SetCellTimestamp(ixRow, ATT, oAtt.Attached_utc, Infrastructure.ETimestampFormat.DateOnly);
                grid1.SetCellValue(ixRow, FIL, Path.GetFileName(oAtt.Filepath));
                grid1.SetCellTimestamp(ixRow, CRE, oAtt.Created_utc, Infrastructure.ETimestampFormat.DateOnly);
                grid1.SetCellTimestamp(ixRow, MOD, oAtt.Modified_utc, Infrastructure.ETimestampFormat.DateOnly);
                grid1.SetCellValue(ixRow, PTH, oAtt.Filepath, Obsaro.PSLib.LocalizedStrings.SR.AttachedDocPnl_Path_TT(oAtt.Filepath));
                grid1.SetTextWrapping(false, GridRangeInfo.Cells(s_ixRowFirstDoc, ROW, ixRowLastDoc, PTH));
                // Each delete button carries its document index i, which CellChanged gets back as
                // oTag to pick the document to remove.
                grid1.SetButtonBinding(ixRow, DEL, this, i, ECustomCellModel.CellButton, DELDOC);
            }
        }

        /// <summary>
        /// Handles every bound-cell change and button click from the grid. Each case builds an
        /// undo/redo action and runs it through DoAction, then NotifyModelChanged is told whether
        /// the model is dirty. The ADDDOC case is the exception: it runs one insert action per
        /// chosen file inside the case.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool bModelDirty = false;
            UndoRedoAction oAction = null;
            switch (sDataMember)
            {
                case ADDDOC:
                    using (OpenFileDialog oDlg = new OpenFileDialog())
                    {
                        oDlg.Filter = Obsaro.PSLib.LocalizedStrings.SR.Dispatcher_AttachedDocFilter;
                        oDlg.InitialDirectory = ProtSuite.SessionF6Preferences.AttachedDocPath;
                        oDlg.Multiselect = true;
                        oDlg.RestoreDirectory = true;
                        if (oDlg.ShowDialog(PSDispatcher.MainForm) == DialogResult.OK)
                        {
                            // The folder of the first chosen file becomes the starting folder the
                            // next time the dialog opens.
                            ProtSuite.SessionF6Preferences.AttachedDocPath = Path.GetDirectoryName(oDlg.FileNames[0]);
                            foreach (String sPath in oDlg.FileNames)
                            {
                                oAction = new AttachmentsInsertDeleteAction(oSrcGrid, ixRow, null, m_oRelay, sPath, ProtSuite.UserName, 0);
                                DoAction(oAction);
                            }
                        }
                        // The dirty flag is set even when the dialog is cancelled.
                        bModelDirty = true;
                    }
                    break;

                case DELDOC:
                    // When VerifyGridRowDelete returns true, the method returns at once: no action
                    // is run and no change is reported.
                    if (VerifyGridRowDelete(oSrcGrid))
                        return;
                    AttachedDocument oDeleteDoc = m_oRelay.AttachedDocuments[(int)oTag];
                    oAction = new AttachmentsInsertDeleteAction(oSrcGrid, ixRow, oDeleteDoc, m_oRelay, string.Empty, ProtSuite.UserName, (int)oTag);
                    bModelDirty = true;
                    break;

                case "CategoryTag":
                    // Choosing the "no category" entry writes an empty string back to the bound
                    // cell, so the document is stored with no category.
                    if (oNewValue as string == Obsaro.PSLib.LocalizedStrings.SR.Attach_NoCat)
                        grid1.RefreshBinding(ixRow, ixColumn, string.Empty);
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    bModelDirty = true;
                    break;

                default:
                    // Plain label and tag edits record only the old value for undo; unlike the
                    // cases above, they leave the dirty flag false.
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    break;
            }

            if (sDataMember != ADDDOC)
                DoAction(oAction);
            NotifyModelChanged(bModelDirty);

			if (sDataMember == ADDDOC)
				grid1.SelectRow(grid1.RowCount);
        }

        /// <summary>
        /// Returns one temp-folder path per selected row, in the order SelectedRows gives them.
        /// Each attachment is streamed into a fresh file from Path.GetTempFileName and then renamed
        /// after its original file name. If that name is taken, a counter is added: "report.pdf"
        /// becomes "report_1.pdf", then "report_2.pdf".
        /// </summary>
        private List<string> CopySelectedAttachementsToTemp()
        {
            List<string> cPaths = new List<string>();
            foreach (int ixRow in grid1.SelectedRows)
            {
                AttachedDocument oDoc = m_oRelay.AttachedDocuments[ixRow - s_ixRowFirstDoc];
                string sTempName = Path.GetTempFileName();
                // Append mode on an empty temp file just writes the stored attachment bytes from
                // the start.
                using (FileStream oStream = new FileStream(sTempName, FileMode.Append, FileAccess.Write))
                {
                    m_oRelay.IOHelper.CopyAttachmentToStream("Docs", oDoc.Guid, oStream);
                }
                string sName = Path.GetFileNameWithoutExtension(oDoc.Filepath);
                string sExt = Path.GetExtension(oDoc.Filepath);
                string sPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(oDoc.Filepath));
                int ixRenName = 1;
                while (File.Exists(sPath))
                    sPath = Path.Combine(Path.GetTempPath(), sName + "_" + (ixRenName++) + sExt);
                File.Move(sTempName, sPath);
                cPaths.Add(sPath);
            }
            return cPaths;
        }

        private void HandleSendToAction(List<string> cPaths)
        {
            // Moves each temp copy into a folder the user picks and remembers that folder for next
            // time. If a file of the same name is already there, the user is asked: Yes overwrites
            // it, No skips that file, and Cancel stops at once. Files that were skipped or not
            // reached stay in temp, where the caller deletes them.
            using (FolderBrowserDialog oCtrl = new FolderBrowserDialog())
            {
                oCtrl.SelectedPath = Obsaro.UI.Shared.TabPanelBase.SessionPreferences.SaveToPath;
                oCtrl.ShowNewFolderButton = true;
                if (oCtrl.ShowDialog() == DialogResult.OK)
                {
                    if (!Directory.Exists(oCtrl.SelectedPath))
                        Directory.CreateDirectory(oCtrl.SelectedPath);
                    Obsaro.UI.Shared.TabPanelBase.SessionPreferences.SaveToPath = oCtrl.SelectedPath;
                    foreach (string sPath in cPaths)
                    {
                        DialogResult rslt = DialogResult.Yes;
                        string sDest = Path.Combine(oCtrl.SelectedPath, Path.GetFileName(sPath));
                        if (File.Exists(sDest))
                        {
                            string sMsg = Obsaro.PSLib.LocalizedStrings.SR.Attach_ConfirmFileOverwrite(Path.GetFileName(sDest));
                            rslt = MessageBox.Show(Dispatcher.MainForm, sMsg, CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand);
                            if (rslt == DialogResult.Cancel)
                                return;
                            if (rslt == DialogResult.No)
                                continue;
                            File.Delete(sDest);
                        }
                        File.Move(sPath, sDest);
                    }
                }
            }
        }

        /// <summary>
        /// Opens a mail popup with every path attached. The subject is the product subject line
        /// followed by the space-separated names without extension, so a.pdf and b.doc give " a b
        /// ". The body lists the full paths, one per line.
        /// </summary>
        private void HandleEmailAction(List<string> cPaths)
        {
            string sFileNames = " ";
            string sFilePaths = String.Empty;
            Mailer oMail = new Mailer();
            foreach (string sPath in cPaths)
            {
                sFileNames = sFileNames + Path.GetFileNameWithoutExtension(sPath) + " ";
                sFilePaths = sFilePaths + sPath + "\n";
                oMail.AddAttachment(sPath);
            }
            oMail.SendMailPopup(CysaRo.LocalizedStrings.SR.EMailSubjectLine(Application.ProductName) + sFileNames, sFilePaths);
            // Waits half a second before returning, after which hintBtn_Click deletes the attached
            // temp files.
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Builds the pop-up menu to set the user tag
        /// </summary>
        private void BuildTagPopupMenu() {
            // tagMenuItem_click acts only on items whose Tag is an ESettingsSnapshot; BeforePopup
            // fills ParentBarItem.Tag with the clicked row first.
            ParentBarItem oMenu = new ParentBarItem();
            EventHandler oHlr = new EventHandler(tagMenuItem_click);
            MenuHelper.AddItem<ESettingsSnapshot>(oMenu, oHlr, Obsaro.F6.F6Shared.Localizer, ESettingsSnapshot.User1);
			MenuHelper.AddItem<ESettingsSnapshot>(oMenu, oHlr, Obsaro.F6.F6Shared.Localizer, ESettingsSnapshot.User2);
			MenuHelper.AddItem<ESettingsSnapshot>(oMenu, oHlr, Obsaro.F6.F6Shared.Localizer, ESettingsSnapshot.User3);
			MenuHelper.AddItem<ESettingsSnapshot>(oMenu, oHlr, Obsaro.F6.F6Shared.Localizer, ESettingsSnapshot.User5);
			MenuHelper.AddItem<ESettingsSnapshot>(oMenu, oHlr, Obsaro.F6.F6Shared.Localizer, ESettingsSnapshot.User4);
			oMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(tagMenu_BeforePopup);
            m_oPopupMenuTag = new PopupMenu();
            m_oPopupMenuTag.ParentBarItem = oMenu;
        }

        /// <summary>
        /// Informs whether the panel supports undo/redo.
        /// </summary>
        /// <value>Value informing whether the panel supports undo/redo.</value>
        protected override bool SupportsUndoRedo
        {
            get { return (true); }
        }
        /// <summary>
        /// Undo/redo action that adds or removes one attachment at a remembered index in
        /// Relay.AttachedDocuments. For an add, the index comes from NewEntry, which appends the
        /// document and stores its position as the last index. For a delete, it is the index taken
        /// from the delete button's tag. Undo reinserts at the same position.
        /// </summary>
        protected class AttachmentsInsertDeleteAction : GridRowInsertDeleteAction<AttachedDocument>
        {
            Obsaro.F6.Model.Relay m_oRelay;
            string m_sPath;
            string m_sUserName;
            int m_ixPosition;

            internal AttachmentsInsertDeleteAction(BoundGrid oGrid, int ixRow, AttachedDocument oDoc, Relay oRelay, string sPath, string sUserName, int ixPosition)
                : base(oGrid, ixRow, 0, oDoc)
            {
                m_oRelay = oRelay;
                m_sPath = sPath;
                m_sUserName = sUserName;
                m_ixPosition = ixPosition;
            }

            protected override void InsertEntry(int ixPosition, AttachedDocument oEntry, EUndoRedoAction eAction)
            {
                // A DeleteEntry action skips the insert when the entry passes through InsertEntry.
                if (eAction != EUndoRedoAction.DeleteEntry)
                    m_oRelay.AttachedDocuments.Insert(m_ixPosition, oEntry);
            }

            protected override void DeleteEntry(AttachedDocument oEntry, EUndoRedoAction eAction)
            {
                m_oRelay.RemoveAttachedDocumentAt(m_ixPosition);
            }

            protected override AttachedDocument NewEntry()
            {
                AttachedDocument oDoc = m_oRelay.AddNewAttachment(m_sPath, m_sUserName);
                // A new attachment always ends up last, so its index is Count - 1; later undo and
                // redo use this index.
                m_ixPosition = m_oRelay.AttachedDocuments.Count - 1;
                return oDoc;
            }
        }
        /// <summary>
        /// Undo/redo action for a user-tag change. SwapValue writes the stored value into UserTag
        /// and returns the previous one, so each undo or redo swaps the tag back and forth.
        /// </summary>
        private class UserTagSwapAction : ValueAction<string, AttachedDocument>
        {
            internal UserTagSwapAction(string sText, AttachedDocument oDoc)
                : base(sText, oDoc)
            {
            }

            public override string Description
            {
                get { return ("$user tag change"); }
            }

            protected override string SwapValue(AttachedDocument oDoc, string sValue)
            {
                string sOldValue = oDoc.UserTag;
                oDoc.UserTag = sValue;
                return sOldValue;
            }
        }
        /// <summary>
        /// Stored as each hint button's Tag; hintBtn_Click casts the Tag back to pick the action.
        /// </summary>
        private enum EAction
        {
            Sendto,
            Open,
            Email
        }

        /// <summary>
        /// Disposes the designer container, which owns imageList1, before the base panel disposes
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer-built layout for the 12-column grid, with its covered header cells and styles.
        /// The "$" header texts here are placeholders that InitializeLiterals replaces, and the
        /// grid is later resized and moved by InitializeGrid and OnLoad.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentsPanel));
            GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle9 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle10 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle11 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle12 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle13 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle14 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle15 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle16 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle17 = new GridRangeStyle();
            this.grid1 = new BoundGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCellToNextValidCell;
            this.grid1.ColCount = DEL;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 27),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 84),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 28),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 92),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 118),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 140),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(MOD, 140),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(PTH, 157),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(DEL, 22)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, PTH),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, PTH),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 5)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.DropDownRowCount = -1;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = MOD;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(0, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(DEL);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle4.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Flat;
            gridRangeStyle4.StyleInfo.CellType = "";
            gridRangeStyle4.StyleInfo.Text = "$Attached Documents";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle5.StyleInfo.CellType = "Static";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, DEL, 3, DEL);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.CellType = "";
            gridRangeStyle7.StyleInfo.Text = "#";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.CellType = "";
            gridRangeStyle8.StyleInfo.Text = "$Label";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Keywords, Custom Tags";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Regulatory Category/Tag";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$uploaded";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Original File";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$Filename";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle14.StyleInfo.Text = "$Created";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, MOD);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle15.StyleInfo.Text = "$Modified";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, PTH);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle16.StyleInfo.Text = "$Path";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle17.StyleInfo.Text = "";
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
            gridRangeStyle17});
            this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.BaseActionOnNextBorder | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSameCell | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IncludeIntermediateCoveredCells;
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 13;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeBaseStyles;
            this.grid1.Size = new System.Drawing.Size(1073, 353);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 2;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = MOD;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // AttachmentsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.grid1);
            this.Name = "AttachmentsPanel";
            this.Size = new System.Drawing.Size(1076, 459);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
