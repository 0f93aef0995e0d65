/*
 * Shows the data-entry items of one test step in a grid and turns each grid edit into a change to
 * that step. SetModel supplies the step and chooses between the plain data-entry layout and the
 * PDF-form layout. ResyncGridToModel rebuilds every row from the step's Items and binds each cell
 * back to the item with this control as listener. CellChanged receives those edits and records an
 * undo action for the parent leaf. For a PdfStep it also writes the change into the matching form
 * field and pushes the document back with UpdateAttachedDocument.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.Util;
using O2S.Components.PDFView4NET.Forms;
using Obsaro.F6;
using Obsaro.PSLib.Util;
using Obsaro.Preferences;
using CysaRo;
using O2S.Components.PDFView4NET.Annotations;
using Syncfusion.Windows.Forms.Grid;
using F6SR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The same grid serves both step kinds, and m_ETestStepType decides which layout and bindings
    /// ResyncGridToModel builds. Column 0 is hidden and holds a Tag on each item's first row and on
    /// each gutter row.
    /// </summary>
    public class DataEntryDetailsControl : F6LeafControlBase, ICellChangeListener
    {
        /// <summary>
        /// First row below the banner row (BNR = 1) and the header row (HDR = 2). The gutter-height
        /// pass starts scanning here.
        /// </summary>
        private const int s_ixRow1stItem = 3;
        
        private HashSet<EDataEntryData> m_cEditableDataEntryTypes = new HashSet<EDataEntryData>
                                                                        {
                                                                            EDataEntryData.Number, EDataEntryData.Decimal,
                                                                            EDataEntryData.String
                                                                        };

        /// <summary>
        /// Items of these types get no grid rows and no display number. The remaining items still
        /// bind with their real Items index, so the number shown can be lower than index + 1.
        /// </summary>
        private EDataEntryData[] m_aeIgnoredTypes = new[]
                                                        {
                                                            EDataEntryData.Period, EDataEntryData.Quantity,
                                                            EDataEntryData.Error,
                                                            EDataEntryData.Image,
                                                        };

        // To ignore changes in a cell but use the array as a template
        private EDataEntryData[] m_aNoChange = new[]
                                                {
                                                    EDataEntryData.Error, EDataEntryData.Choice,
                                                    EDataEntryData.Boolean, EDataEntryData.Date,
                                                    EDataEntryData.Period, EDataEntryData.Enumeration,
                                                    EDataEntryData.Quantity, EDataEntryData.List,
                                                };

        // List of non supported TestStepPdf Fields
        private EDataEntryData[] m_aNoPDFFields = new[]
                                                    {
                                                        EDataEntryData.Error, EDataEntryData.Period,
                                                        EDataEntryData.Enumeration, EDataEntryData.Quantity,
                                                        EDataEntryData.Image
                                                    };

        /// <summary>
        /// Passed as the data-member name of the add and delete button bindings, so CellChanged can
        /// tell button clicks apart from property edits.
        /// </summary>
        private const string ADDITEM = "AddItem", DELITEM = "DelItem";
        /// <summary>
        /// Grid row indices. ResyncGridToModel cuts RowCount back to HDR, which keeps only these
        /// two rows before it rebuilds.
        /// </summary>
        private const int BNR = 1, HDR = 2;
        /// <summary>
        /// Column indices for an item's first row. The expected-value cell DEXP is covered through
        /// MXV (7–10), and the type cell DTYP through TTY (5–6).
        /// </summary>
        private const int DADD = 1, DNUM = 2, DLBL = 3, DESC = 4, DTYP = 5, DEXP = 7, DRAT = 11, DDEL = 12;
        /// <summary>
        /// These reuse columns 5 and 6 for the extra rows below an item: TLB is the row caption and
        /// TTY the tolerance-type dropdown or the "choices" caption.
        /// </summary>
        private const int TLB = 5, TTY = 6;
        /// <summary>
        /// These also reuse columns 7–10 on the extra rows. MNL equals DEXP, so an expected value
        /// bound at MNL on the first row lands in the covered DEXP cell.
        /// </summary>
        private const int MNL = 7, MNV = 8, MXL = 9, MXV = 10;
        
        /// <summary>
        /// Undo action for a label edit that also renames a form field. It is unused in CellChanged
        /// here.
        /// </summary>
        private class PDFLabelGridAction : GridCellChangeAction
        {
            private string m_sNewLabel;
            private PdfStep m_oPdfStep;

            // Resync needed to update tooltips
            public override bool RequiresFullResync
            {
                get { return true; }
            }

            public PDFLabelGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, string sNewLabel, PdfStep oPdfStep)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_sNewLabel = sNewLabel;
                m_oPdfStep = oPdfStep;
            }

            public override string Description
            {
                get { return "$Label change"; }
            }

            /// <summary>
            /// Only the non-Execute passes touch the PDF. On those passes the field currently named
            /// m_sNewLabel is renamed to the recorded old value, the document is pushed, and that
            /// name becomes the current one; the base then restores the grid cell.
            /// </summary>
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                if (eAction != UndoRedoAction.EUndoRedoAction.Execute)
                {
                    int ixField = PDFHelper.GetFieldIndex(m_oPdfStep.Document.Form.Fields, m_sNewLabel);
                    if (ixField != -1)
                    {
                        m_oPdfStep.Document.Form.Fields[ixField].Name = (string)m_oOldValue;
                        m_oPdfStep.UpdateAttachedDocument(m_oPdfStep.Document);
                        m_sNewLabel = (string)m_oOldValue;
                    }
                }
                base.Act(eAction);
            }
        }

        /// <summary>
        /// Like the label action, on non-Execute passes it looks the field up by the stored string
        /// and sets its Name (not its Tooltip) to the recorded old value before the base restores
        /// the cell.
        /// </summary>
        private class PDFTooltipGridAction : GridCellChangeAction
        {
            private string m_sNewTooltip;
            private PdfStep m_oPdfStep;

            // Resync needed to update tooltips
            public override bool RequiresFullResync
            {
                get { return true; }
            }

            public PDFTooltipGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, string sNewLabel, PdfStep oPdfStep)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_sNewTooltip = sNewLabel;
                m_oPdfStep = oPdfStep;
            }

            public override string Description
            {
                get { return "$Description change"; }
            }

            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                if (eAction != UndoRedoAction.EUndoRedoAction.Execute)
                {
                    int ixField = PDFHelper.GetFieldIndex(m_oPdfStep.Document.Form.Fields, m_sNewTooltip);
                    if (ixField >= 0)
                    {
                        m_oPdfStep.Document.Form.Fields[ixField].Name = (string)m_oOldValue;
                        m_oPdfStep.UpdateAttachedDocument(m_oPdfStep.Document);
                        m_sNewTooltip = (string)m_oOldValue;
                    }
                }

                base.Act(eAction);
            }
        }

        /// <summary>
        /// Recorded by CellChanged for a choices edit on a PdfStep. Undo or redo re-parses the
        /// recorded old text into the list field's items.
        /// </summary>
        private class ChoicesGridAction : GridCellChangeAction
        {
            private PdfStep m_oPdfStep;
            private DataEntryDetailsControl m_oCtrl;
            private string m_sLabel;

            // Resync needed to update tooltips
            public override bool RequiresFullResync
            {
                get { return true; }
            }

            public ChoicesGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, PdfStep oPdfStep, string sLabel, DataEntryDetailsControl oCtrl)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_sLabel = sLabel;
                m_oPdfStep = oPdfStep;
                m_oCtrl = oCtrl;
            }

            public override string Description
            {
                get { return "$Choices change"; }
            }

            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                if (eAction != UndoRedoAction.EUndoRedoAction.Execute)
                {
                    // SetChoices rebuilds every list item of the field named m_sLabel from the
                    // comma-separated text, so the old value must be in the same "name:value" form
                    // the user typed.
                    m_oCtrl.SetChoices((string)m_oOldValue, m_oPdfStep, m_sLabel);
                    m_oPdfStep.UpdateAttachedDocument(m_oPdfStep.Document);
                }
                base.Act(eAction);
            }
        }

        /// <summary>
        /// Recorded only when a PdfStep item's rating is set to Prompt. Each undo or redo flips the
        /// field's first widget between the solid and underlined border.
        /// </summary>
        private class RatingPromptGridAction : GridCellChangeAction
        {
            private PdfStep m_oPdfStep;
            private DataEntryDetailsControl m_oCtrl;
            private string m_sLabel;

            // Resync needed to update tooltips
            public override bool RequiresFullResync
            {
                get { return true; }
            }

            /// <summary>
            /// Starts true because the action is created right after CellChanged applied the solid
            /// (prompt) look.
            /// </summary>
            private bool m_bIsPrompt = true;

            public RatingPromptGridAction(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oOldValue, PdfStep oPdfStep, string sLabel, DataEntryDetailsControl oCtrl)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_sLabel = sLabel;
                m_oPdfStep = oPdfStep;
                m_oCtrl = oCtrl;
            }

            public override string Description
            {
                get { return "$Rating change"; }
            }

            /// <summary>
            /// Trace: the first undo flips m_bIsPrompt to false, giving an Underline border; a redo
            /// flips it back to true, giving Solid. If the field named m_sLabel is gone, the flag
            /// is left unchanged.
            /// </summary>
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                if (eAction != UndoRedoAction.EUndoRedoAction.Execute)
                {
                    PDFField oField = PDFHelper.GetPDFField(m_oPdfStep.Document.Form.Fields, m_sLabel);
                    if (oField != null)
                    {
                        m_bIsPrompt = !m_bIsPrompt;
                        m_oCtrl.SetRatingLook(oField, m_bIsPrompt);
                        m_oPdfStep.UpdateAttachedDocument(m_oPdfStep.Document);
                    }
                }
                base.Act(eAction);
            }
        }

        #region RowInsertDeleteAction

        /// <summary>
        /// Grid row insert/delete undo/redo action substituting Data Entry Items
        /// </summary>
        protected class DataEntryInsertDeleteAction : GridRowInsertDeleteAction<DataEntryItem>
        {
            #region private Field(s)

            /// <summary>
            /// Index into m_oTest.Items where the item is inserted or removed. For an add it is the
            /// clicked index + 1; for a delete it is the item's own index.
            /// </summary>
            private int m_ixPosition;
            private DataEntryStep m_oTest;

            #endregion private Field(s)
            //! DataEntryInsertDeleteAction: Constructor for an insert, delete action
            internal DataEntryInsertDeleteAction(BoundGrid oGrid, int ixRow, DataEntryItem oItem, int ixPosition, DataEntryStep oTest)
                : base(oGrid, ixRow, 0, oItem)
            {
                m_oTest = oTest;
                m_ixPosition = ixPosition;
            }

            #region BlockRowInsertDeleteAction Implementation

            /// <summary>
            /// Insert an entry at a specified position
            /// </summary>
            protected override void InsertEntry(int ixPosition, DataEntryItem oEntry, UndoRedoAction.EUndoRedoAction eAction)
            {
                // The Execute pass inserts nothing here; only later passes (undo of a delete, redo
                // of an insert) put the saved entry back at m_ixPosition.
                if (eAction != UndoRedoAction.EUndoRedoAction.Execute)
                {
                    m_oTest.Items.Insert(m_ixPosition, oEntry);
                }
            }

            /// <summary>
            /// Delete the specified entry
            /// </summary>
            protected override void DeleteEntry(DataEntryItem oEntry, UndoRedoAction.EUndoRedoAction eAction)
            {
                // Removes by position on every pass, not by reference, so Items must still have
                // the same order at undo and redo time.
                m_oTest.Items.RemoveAt(m_ixPosition);
            }

            /// <summary>
            /// Return a new entry that can be inserted
            /// </summary>
            /// <returns></returns>
            protected override DataEntryItem NewEntry()
            {
                // Creates the item and inserts it into Items at m_ixPosition in one call.
                return m_oTest.InsertNewItemAt(m_ixPosition);
            }

            #endregion
        }
        #endregion RowInsertDeleteAction


        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because it creates gridDesign, which the other two
        /// methods configure.
        /// </summary>
        public DataEntryDetailsControl()
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
        }

  #endregion Constructor

        #region Properties

        //! Accessor to test being displayed
        private StepTestBase ThisTest
        {
            // Casts the inherited m_oTest, so a step that is not a StepTestBase fails here on
            // first use.
            get { return (StepTestBase)m_oTest; }
        }

        public BoundGrid Grid
        {
            get { return this.gridDesign; }
        }

        /// <summary>
        /// Checks whether grid is used in Pdf context
        /// </summary>
        public bool IsPdfUsage
        {
            // Set-only. It swaps the description column header between the form-tooltip and the
            // plain description caption.
            set { gridDesign.SetCellValue(HDR, DESC, value ? SR.PdfForm_Tooltip : SR.DEStep_Description); }
        }

        /// <summary>
        /// Set only by SetModel. Before that call it holds the enum's default value, which is
        /// neither branch's explicit check for PDF.
        /// </summary>
        private EPSTestStepType m_ETestStepType;
        #endregion Properties

        #region Initialization

        //! DataEntryDetailsControl: Initialize the grid
        private void InitializeGrid()
        {
            // Runs after the designer setup and overrides several of its values, such as VMargin
            // 10 → 40 and ForceVerticalFitToParent false → true.
            gridDesign.BeginUpdate();

            // Hides the tag column and row 0 so that only the bound rows from 1 on are visible.
            gridDesign.HideCols[0] = gridDesign.HideRows[0] = true;
            gridDesign.ColWidths[1] = StylePreferences.GridButtonCellWidth;

            // The header add button gets tag -1. DEFfromDEI turns that into insert position 0, the
            // top of the list.
            gridDesign.SetButtonBinding(2, 1, this, -1, ECustomCellModel.imgAdd, ADDITEM);

            // Freezing the banner and header rows keeps them fixed while ResyncGridToModel trims
            // and rebuilds everything below.
            gridDesign.HeaderRowCount = gridDesign.Rows.FrozenCount = 2;
            gridDesign.ForceVerticalFitToParent = true;
            gridDesign.VMargin = 40;
            gridDesign.DropDownRowCount = 20;
            gridDesign.RowSelectionMode = EGridRowSelectionMode.NoSelection;
            
            // General Test detail background
            gridDesign.Properties.BackgroundColor = Color.AliceBlue;

            gridDesign.EndUpdate();
        }

        //! DataEntryDetailsControl: Initialize the grid title row
        private void InitializeLiterals()
        {
            // Replaces the designer's placeholder header texts with localized strings. The literal
            // columns 3, 4, 5 and 7 are DLBL, DESC, DTYP and DEXP.
            gridDesign.SetCellValue(BNR, DNUM, SR.DEStep_GridTitle);
            gridDesign.SetCellValue(HDR, 3, SR.DEStep_Label);
            gridDesign.SetCellValue(HDR, 4, SR.DEStep_Description);
            gridDesign.SetCellValue(HDR, 5, SR.DEStep_Type);
            gridDesign.SetCellValue(HDR, 7, SR.DEStep_Expected);
            gridDesign.SetCellValue(HDR, DRAT, SR.DEStep_Rating);
        }

        #endregion Initialization


        #region Binding


        /// <summary>
        /// Stores state only and does not resync. In PDF mode the header add button is unbound and
        /// hidden, and ResyncGridToModel hides the per-row add buttons too, so no add button stays
        /// visible.
        /// </summary>
        public void SetModel(TestBase oTest, EPSTestStepType eTestType)
        {
            m_oTest = oTest;
            m_ETestStepType = eTestType;
           
            if (m_ETestStepType == EPSTestStepType.PDF_DATA_ENTRY)
            {
                gridDesign.ClearBinding(HDR, DADD);
                gridDesign[HDR, DADD].CellType = GridCellTypeName.Static;
                gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cell(HDR, DADD));
            }
        }

        /// <summary>
        /// DataEntryDetailsControl: Resize grid to fit its content
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Sizes the grid against the hosting parent, which is only known once the control is
            // loaded.
            gridDesign.SizingParent = Parent;
            StyledGrid.ExpandTableBanners(gridDesign);
        }

        //! DataEntryDetailsControl: Lay things out when resized
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutControls();
        }

        //! DataEntryDetailsControl: Refresh display when model changed
        protected override void ResyncToModel()
        {
            // The caller then lays out the control, because the rebuild changes the grid's size.
            ResyncSingleGridToModel(gridDesign, true);
            LayoutControls();
        }

        //! DataEntryDetailsControl: Refresh grid when model changed
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Rebuild order for each shown item: a first row, then a choices row (List, Choice or
            // Enumeration), then a tolerance row (numeric items), then a gutter. Last comes a
            // spacer and the step-level rating row. With a null step only the header rows remain.
            int ixRow = -1;
            
            // Clear grid
            gridDesign.RowCount = HDR;

            if (m_oTest == null)
                return;

            int ixMax = ThisTest.Items.Count;

            // Display items
            for (int ix = 0, ixNum = 1; ix < ixMax; ix++)
            {
                bool hasExpected = false;
                
                DataEntryItem oItem = ThisTest.Items[ix];
                
                // A skipped item still consumes its index ix, so later rows keep binding the
                // correct Items entry.
                if (m_aeIgnoredTypes.Contains(oItem.DataType))
                    continue;

                // Incrementing RowCount appends one row, and its index becomes the current row.
                ixRow = ++gridDesign.RowCount;

                // This Tag is what CellChanged receives as oTag for bindings that pass oItem, such
                // as ExpectedString.
                gridDesign[ixRow, 0].Tag = oItem;

                // Add button
                if (m_ETestStepType == EPSTestStepType.DATA_ENTRY)
                {
                    // The tag ix is the item's Items index, and CellChanged adds the new item just
                    // after it.
                    gridDesign.SetButtonBinding(ixRow, DADD, this, ix, ECustomCellModel.imgAdd, ADDITEM);
                }
                else
                {
                    gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cell(ixRow, DADD));
                }

                // Item Number
                gridDesign.SetCellValue(ixRow, DNUM, ixNum++);
                // The number is display-only and counts only shown items, starting at 1.
                gridDesign.SetCellReadOnly(ixRow, DNUM, true);

                // Label
                gridDesign.SetTextBinding(ixRow, DLBL, this, ix, oItem, oItem.Member(z => z.Label));
                
                // Description text
                gridDesign.SetTextBinding(ixRow, DESC, this, null, oItem, oItem.Member(z => z.Text));

                // Type of data and expected values
                if (m_ETestStepType == EPSTestStepType.PDF_DATA_ENTRY)
                {
                    // In PDF mode the selectable types depend on the form field whose name equals
                    // the item's label.
                    SetupPdfDataSelector(oItem, ixRow);
                }
                else
                {
                    gridDesign.SetBaseStyle(ixRow, DTYP, EGridBaseStyle.DropDownList);
                    // The dropdown leaves out the types listed in m_aNoPDFFields (Error, Period,
                    // Enumeration, Quantity, Image).
                    gridDesign.SetEnumBinding(ixRow, DTYP, this, oItem, oItem, oItem.Member(z => z.DataType),
                        F6Shared.Localizer, typeof (EDataEntryData), null, m_aNoPDFFields);
                }

                // The merge makes the expected-value cell span columns 7–10 and the type cell span
                // columns 5–6 on this row.
                gridDesign.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, DEXP, ixRow, MXV));
                gridDesign.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, DTYP, ixRow, TTY));
                
                // Prevent deleting test grid rows in PDF
                if (m_ETestStepType == EPSTestStepType.PDF_DATA_ENTRY)
                {
                    gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cell(ixRow, DDEL));
                }


                // Accepted values setup
                gridDesign.ClearBinding(ixRow, DEXP);
                // hasExpected records whether an expected value exists. ExcludeRatings uses it to
                // decide whether Automatic rating may be offered. Number, Decimal and Boolean
                // always count as having one.
                switch (oItem.DataType)
                {
                    case EDataEntryData.List:
                    case EDataEntryData.Choice:
                    case EDataEntryData.Enumeration:
                        gridDesign.SetTextBinding(ixRow, DEXP, this, oItem, oItem, oItem.Member(z => z.ExpectedString));

                        gridDesign.SetTextTrimming(ixRow, DEXP, StringTrimming.EllipsisCharacter, false);

                        if (!string.IsNullOrWhiteSpace(oItem.ExpectedString))
                            hasExpected = true;
                        
                        // ixRow moves to the new choices row, so the rating dropdown and delete
                        // button bound after the switch land on this row, not on the item's first
                        // row.
                        ixRow = ++gridDesign.RowCount;
                        
                        // Blanks the leading cells. In data-entry mode the add cell stays visible;
                        // in PDF mode it starts at DADD, which is hidden anyway.
                        gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cells(ixRow, m_ETestStepType == EPSTestStepType.DATA_ENTRY ? DNUM : DADD, ixRow, TLB));
                        gridDesign.SetBaseStyle(EGridBaseStyle.TableHeader2, GridRangeInfo.Cell(ixRow, TTY));
                        gridDesign.SetCellValue(ixRow, TTY, SR.DEStep_Choices);
                        gridDesign.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, MNL, ixRow, MXV));

                        // The tag ix lets CellChanged find the item's label, and with it the PDF
                        // list field, when choices change.
                        gridDesign.SetTextBinding(ixRow, MNL, this, ix, oItem, oItem.Member(z => z.Choices));

                        // Edit for enumeration type
                        if (oItem.DataType == EDataEntryData.Enumeration)
                        {
                            gridDesign.SetBaseStyle(EGridBaseStyle.ArrowDefault, GridRangeInfo.Cell(ixRow, MNL));
                        }
                        break;
                    case EDataEntryData.String:
                        // MNL is the same column as DEXP, so this edits the covered expected cell
                        // on the first row.
                        gridDesign.SetTextBinding(ixRow, MNL, this, oItem, oItem, oItem.Member(z => z.ExpectedString));

                        gridDesign.SetTextTrimming(ixRow, MNL, StringTrimming.EllipsisCharacter, false);

                        if (!string.IsNullOrWhiteSpace(oItem.ExpectedString))
                            hasExpected = true;
                        break;
                    case EDataEntryData.Number:
                        // Number and Decimal bind the numeric Expected.Value, with format "0" or
                        // "0.###".
                        hasExpected = true;
                        gridDesign.SetIntegerBinding(ixRow, MNL, this, oItem, oItem.Expected,oItem.Expected.Member(z => z.Value), "0");
                        break;
                    case EDataEntryData.Decimal:
                        hasExpected = true;
                        gridDesign.SetDecimalBinding(ixRow, MNL, this, oItem, oItem.Expected, oItem.Expected.Member(z => z.Value), "0.###");
                        break;
                    case EDataEntryData.Boolean:
                        hasExpected = true;
                        gridDesign.SetCheckBoxBinding(ixRow, MNL, this, null, oItem, oItem.Member(z => z.ExpectedBool));
                        gridDesign[ixRow, MNL].Description = SR.DEStep_ExpectedShort;
                        break;
                }

                // The tag ix identifies the item for PDF border updates, and the excluded ratings
                // follow ExcludeRatings(hasExpected).
                gridDesign.SetEnumBinding(ixRow, DRAT, this, ix, oItem, oItem.Member(z => z.RatingPrompt),
                    F6Shared.Localizer, typeof(EDataEntryRatingPrompt), "STEP", ExcludeRatings(hasExpected));
                
                // Delete button
                gridDesign.SetButtonBinding(ixRow, DDEL, this, ix, ECustomCellModel.imgDelete, DELITEM);
                
                // Numeric items get a second row for tolerances below the row that holds the
                // rating and delete cells.
                if (oItem.IsNumeric)
                {
                    ixRow = ++gridDesign.RowCount;

                    ETolerance eTol = oItem.Expected.ToleranceType;
                    // Example: with Percent, 5 displays as "5.00 %"; with other tolerance types it
                    // displays as "5.000 ".
                    string sNumberFormat = (eTol == ETolerance.Percent) ? "0.00 \\%" : "0.000# ";

                    // Tolerance entry title row
                    gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Row(ixRow));
                    gridDesign.SetBaseStyle(ixRow, TLB, EGridBaseStyle.TableHeader2);
                    gridDesign.SetBaseStyle(ixRow, MNL, EGridBaseStyle.HdrColumnHeader);
                    gridDesign.SetBaseStyle(ixRow, MXL, EGridBaseStyle.HdrColumnHeader);
                    gridDesign.SetBaseStyle(ixRow, MNV, EGridBaseStyle.Standard);
                    gridDesign.SetBaseStyle(ixRow, MXV, EGridBaseStyle.Standard);

                    gridDesign.SetCellValue(ixRow, TLB, SR.DEStep_Tolerances);
                    // The captions depend on the tolerance type: Min/Max for MinMax, Minus/Plus
                    // otherwise. This is why CellChanged resyncs when ToleranceType changes.
                    gridDesign.SetCellValue(ixRow, MNL, eTol == ETolerance.MinMax ? F6SR.Min : F6SR.Minus);
                    gridDesign.SetCellValue(ixRow, MXL, eTol == ETolerance.MinMax ? F6SR.Max : F6SR.Plus);

                    // Tolerance entry row
                    gridDesign.SetEnumBinding(ixRow, TTY, this, null, oItem.Expected, oItem.Expected.Member(z => z.ToleranceType),
                        CysaRo.CysaRo.Localizer, typeof(ETolerance), "", ETolerance.None, ETolerance.Absolute);

                    // The tolerance-type dropdown above omits None and Absolute. These two cells
                    // edit the item's Tolerance.Minus and Tolerance.Plus directly.
                    gridDesign.SetDecimalBinding(ixRow, MNV, this, null, oItem.Expected.Tolerance, oItem.Expected.Tolerance.Member(z => z.Minus), sNumberFormat);
                    gridDesign.SetDecimalBinding(ixRow, MXV, this, null, oItem.Expected.Tolerance, oItem.Expected.Tolerance.Member(z => z.Plus), sNumberFormat);
                }

                // The gutter row is tagged "GUTTER" so that the height pass at the end can shrink
                // it to 5 pixels.
                ixRow = ++gridDesign.RowCount;
                gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Row(gridDesign.RowCount));
                gridDesign[gridDesign.RowCount, 0].Tag = "GUTTER";
            }

            // Reinitialize a new grid row that can be edited to add another item
            ixRow = gridDesign.RowCount += 2;
            // Adds two rows: a 5-pixel invisible spacer and the step-level rating row below it.
            gridDesign.RowHeights[ixRow - 1] = 5;
            gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Row(ixRow - 1));
            gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cells(ixRow, m_ETestStepType == EPSTestStepType.DATA_ENTRY ? DNUM : DADD, ixRow, DLBL));

            // The rest of this cell (covered by label) needn't look like a gutter
            gridDesign.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cells(ixRow, DADD, ixRow, DDEL));
            gridDesign.SetBaseStyle(ixRow, DESC, EGridBaseStyle.TableHeader2);

            // This row binds the step's own RatingPrompt, not an item's, in column DTYP.
            // CellChanged relies on that column to tell it apart from per-item ratings in DRAT.
            gridDesign.SetCellValue(ixRow, DESC, SR.DEStep_RequestRating);
            gridDesign.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, DTYP, ixRow, TTY));
            
            // PDF steps cannot choose Prompt at step level; data-entry steps offer every value.
            if (m_ETestStepType == EPSTestStepType.PDF_DATA_ENTRY)
            {
                gridDesign.SetEnumBinding(ixRow, DTYP, this, null, ThisTest, ThisTest.Member(z => z.RatingPrompt),
                    F6Shared.Localizer, typeof(EDataEntryRatingPrompt), null, EDataEntryRatingPrompt.Prompt);
            }
            else
            {
                gridDesign.SetEnumBinding(ixRow, DTYP, this, null, ThisTest, ThisTest.Member(z => z.RatingPrompt),
                    F6Shared.Localizer, typeof(EDataEntryRatingPrompt));
            }

            // Rows only grow to fit their label and description text. This can also enlarge gutter
            // rows, so the loop after it must reset them.
            gridDesign.RowHeights.ResizeToFit(GridRangeInfo.Cols(DLBL, DESC), GridResizeToFitOptions.NoShrinkSize);

            // Resets each tagged gutter to 5 pixels. The last row (the rating row) is not scanned.
            for (int ixGrid = s_ixRow1stItem; ixGrid < gridDesign.RowCount; ixGrid++)
            {
                if (gridDesign[ixGrid, 0].Tag as string == "GUTTER")
                {
                    gridDesign.RowHeights[ixGrid] = 5;
                }
            }

        }

        private void SetupPdfDataSelector(DataEntryItem oItem, int ixRow)
        {
            // The item's label is the key to its form field. CellChanged's Label case renames the
            // field along with the label to keep this lookup working.
            var pdfField = ((PdfStep)m_oTest).FindPdfFieldByName(oItem.Label);

            // A field with no fixed type lets the user choose String, Number or Decimal. A typed
            // field shows its type as fixed, localized text.
            if(pdfField.Type == PDFFieldType.NoType)
            {
                gridDesign.SetBaseStyle(ixRow, DTYP, EGridBaseStyle.DropDownList);
                gridDesign.SetEnumBindingList(ixRow, DTYP, this, oItem, oItem, oItem.Member(z => z.DataType),
                F6Shared.Localizer, typeof(EDataEntryData), null,
                EDataEntryData.String, EDataEntryData.Number, EDataEntryData.Decimal);
            }
            else
            {
                gridDesign.SetCellValue(ixRow, DTYP, F6Shared.Localizer.EnumString(typeof(EDataEntryData), oItem.DataType));
                gridDesign.SetBaseStyle(EGridBaseStyle.ArrowDefault, GridRangeInfo.Cell(ixRow, DTYP));
            }
        }
        #endregion Binding

        /// <summary>
        /// ICellChangeListener implementation to process subscribed change events
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Each case picks an undo action and whether to resync. PDF edits set bPDFModified, so
            // the document is pushed once, before the action is handed to the parent leaf.
            int ix;
            bool bPDFModified = false;
            bool bResync = false;

            // oPdfStep is null for other steps and is only used in branches guarded by
            // isPDFTakeStep, by the m_oTest is PdfStep check, or by bPDFModified, which only those
            // branches set.
            bool isPDFTakeStep = m_oTest is PdfStep;
            PdfStep oPdfStep = m_oTest as PdfStep;

            // Non-null only when the binding's tag is the item itself, as for ExpectedString.
            // Button and label bindings pass an int index instead.
            DataEntryItem oItem = oTag as DataEntryItem;
            UndoRedoAction oAction = null;

            switch (sDataMember)
            {
                case ADDITEM:
                    // No existing item is given, so the action inserts a new one. Example:
                    // clicking add on index 2 inserts at 3; the header button's tag -1 inserts at
                    // 0.
                    oAction = new DataEntryInsertDeleteAction(this.gridDesign, ixRow, null, DEFfromDEI((int)oTag), (DataEntryStep)ThisTest);
                    bResync = true;
                    break;
                case DELITEM:
                    // A true result ends the handling before anything changes and before any
                    // action is recorded.
                    if (VerifyGridRowDelete((BoundGrid)oSrcGrid))
                        return;
                    oItem = ThisTest.Items[(int)oTag];

                    // If it's Pdf don't remove the row 
                    // because in fact, there is no row
                    if(m_oTest is PdfStep)
                    {
                        // The PDF delete removes both the form field and the item directly and
                        // records no undo action.
                        var pdfField = ((PdfStep)m_oTest).FindPdfFieldByName(oItem.Label);
                        pdfField.Form.Fields.Remove(pdfField);
                        ThisTest.Items.Remove(oItem);
                        bPDFModified = true;
                    }
                    else
                    {
                        // The index from the tag is used as the removal position in Items.
                        oAction = new DataEntryInsertDeleteAction(this.gridDesign, ixRow, oItem, (int)oTag, (DataEntryStep)ThisTest);
                    }

                    bResync = true;
                    break;
                // On a PDF step the description is the tooltip of the form field named by the
                // item's label; the change goes straight to that field, and no undo action is
                // recorded.
                case "Text":

                    // If it's Pdf we don't have a delete action
                    // because we can't delete that pdf field - simply overwrite it back.
                    if (isPDFTakeStep)
                    {
                        PDFField oField = oPdfStep.FindPdfFieldByName(((DataEntryItem) oDataSource).Label);

                        if (oField != null)
                        {
                            oField.Tooltip = (string) oNewValue;
                            bPDFModified = true;
                        }
                    }
                    else
                        oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
                case "Label":
                    if (isPDFTakeStep)
                    {
                        // Looks up the field by the old label, because the field still carries
                        // that name. Renaming it keeps the item's label and field name equal.
                        PDFField oField = oPdfStep.FindPdfFieldByName((string)oOldValue);
                        if (oField != null)
                        {
                            oField.Name = (string)oNewValue;
                            bPDFModified = true;
                        }
                    }
                    else
                        oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);

                    // Label update may make grid row taller
                    oSrcGrid.RowHeights.ResizeToFit(GridRangeInfo.Cell(ixRow, ixCol), GridResizeToFitOptions.NoShrinkSize);
                    break;

                case "DataType":
                    // Changing the type changes which extra rows and bindings the item gets, so
                    // the whole grid is rebuilt.
                    oAction = new F6LeafPanelBase.NotifyModelChangedTrueGridAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    bResync = true;
                    break;

                case "ToleranceType":
                    // The resync refreshes the Min/Max or Minus/Plus captions and the number
                    // format.
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    bResync = true;
                    break;

                case "ExpectedString":

                    // Once the expected text is cleared, the next resync no longer offers
                    // Automatic. The item is therefore set to None directly, before the action for
                    // the text is recorded. Example: a Choice item with ExpectedString "A" and
                    // Automatic rating, cleared to "", ends up with None.
                    if (String.IsNullOrWhiteSpace(oNewValue as string) && oItem.RatingPrompt == EDataEntryRatingPrompt.Automatic)
                    {
                        oItem.RatingPrompt = EDataEntryRatingPrompt.None;
                    }

                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    bResync = true;
                    break;

                case "Choices":
                    {
                        ix = (int) oTag;
                        if (isPDFTakeStep)
                        {
                            // Rewrites the list field's items at once. The undo action below
                            // restores the previous text the same way.
                            SetChoices((string) oNewValue, oPdfStep, oPdfStep.Items[ix].Label);
                            bPDFModified = true;


                            // Unlike label and description edits, choices changes on a PDF step
                            // are undoable.
                            oAction = new ChoicesGridAction(this.gridDesign, ixRow, ixCol, oDataSource, sDataMember, oOldValue, oPdfStep, 
                                                            oPdfStep.Items[ix].Label, this);
                        }
                        else
                            oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                        break;
                    }
                case "RatingPrompt":
                    {
                        // ixCol == DRAT limits this branch to per-item ratings. The step-level
                        // rating in column DTYP falls through to a plain cell action.
                        if (isPDFTakeStep && ixCol == DRAT)
                        {
                            // Only a change to Prompt touches the PDF and records an action. Any
                            // other value leaves the handler with no action and no document
                            // update.
                            ix = (int) oTag;

                            // If its prompt we set a normal border look
                            // Otherwise it's automatic one so we don't need that look
                            if((EDataEntryRatingPrompt)oNewValue != EDataEntryRatingPrompt.Prompt)
                                break;

                            PDFField oField = PDFHelper.GetPDFField(oPdfStep.Document.Form.Fields, oPdfStep.Items[ix].Label);
                            if (oField != null)
                            {
                                oField.Widgets[0].BorderStyle = PDFBorderStyle.Solid;

                                SetRatingLook(oField, true);

                                bPDFModified = true;

                                // Records the toggle action only when the field was found;
                                // otherwise no action is recorded.
                                oAction = new RatingPromptGridAction(this.gridDesign, ixRow, ixCol, oDataSource, sDataMember, oOldValue, oPdfStep,
                                                            oPdfStep.Items[ix].Label, this);
                            }
                        }
                        else
                            oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                        break;
                    }
                default:
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
            }
            // Pushes the edited document once, after all field changes for this edit.
            if (bPDFModified)
                oPdfStep.UpdateAttachedDocument(oPdfStep.Document);

            // Hands the chosen action (possibly none, for PDF label, description and delete edits)
            // to the parent leaf, then reports the model change, forcing a resync where bResync is
            // set.
            ParentLeaf.DoAction(oAction);
            NotifyModelChanged(bResync);
        }
  
        /// <summary>
        /// Only the field's first widget is restyled: Solid marks a prompted rating, Underline any
        /// other.
        /// </summary>
        private void SetRatingLook(PDFField oField, bool isPrompt)
        {
            PDFBorderStyle eBorderStyle = PDFBorderStyle.Underline;
            if (isPrompt)
            {
                eBorderStyle = PDFBorderStyle.Solid;
            }

            oField.Widgets[0].BorderStyle = eBorderStyle;
        }

        // Parses pdfStep choices
        private void SetChoices(string sValue, PdfStep oPdfStep, string sLabel)
        {
            // Parse given string (delimeted with ',') and create list of N-V pairs
            List<Tuple<string, string>> nvPairs = GetNVPairs(sValue.Split(','));
            // Set dropdown list values inside pdf form
            SetListValues(oPdfStep, sLabel, nvPairs);
        }

        /// <summary>
        /// Called from SetChoices, which splits the user's text on ',' and pairs it with
        /// GetNVPairs. Example: "Yes:1, No:0" gives ("Yes","1") and ("No","0"). A field that is not
        /// a list field throws at the cast.
        /// </summary>
        private void SetListValues(PdfStep oPdfStep, string sLabel, List<Tuple<string, string>> cNVP)
        {
            // Find index of given field with the given Label in the document
            int ixField = PDFHelper.GetFieldIndex(oPdfStep.Document.Form.Fields, sLabel);
            // A label with no matching field leaves the document unchanged.
            if (ixField != -1)
            {
                // Cast it to the list type
                var oField = (PDFListField)(oPdfStep.Document.Form.Fields[ixField]);

                // Clear items in one go
                while (oField.Items.Count > 0)
                {
                    // Always remove the first item
                    oField.Items.RemoveAt(0);
                }

                // Create new items and add them to the list
                foreach(var pair in cNVP)
                {
                    // Item1 is the display name and Item2 the export value.
                    PDFListItem oNewValue = new PDFListItem(pair.Item1, pair.Item2);
                    oField.Items.Add(oNewValue);
                }
                // I don't expect here the gap between values
                // so I assume zero based index filling here
                oField.SelectedIndex = 0;
                // cNVP is never empty, because splitting any string yields at least one element.
                // An empty choices text becomes a single ("","") item, so index 0 exists.
                oField.SelectedItem = oField.Items[0];
                
                // Update pdf forms
                oPdfStep.Document.Form.Fields[ixField].Value = cNVP[0].Item2;
            }
        }

        /// <summary>
        /// Converts string array to N-V pairs, stored inside List<string>
        /// N-V pairs are stored as "N:V" and array delimeter is ','
        /// </summary>
        /// <param name="aChoices">The string[] Array</param>
        /// <returns>the List of N-V Pairs</returns>
        private static List<Tuple<string, string>> GetNVPairs(string[] aChoices)
        {
            // Example: "Red" gives ("Red","Red"), and " a : b:c" gives ("a","b:c"), because only
            // the first ':' splits.
            List<Tuple<string, string>> cResult = new List<Tuple<string, string>>();

            for (int ix = 0; ix < aChoices.Length; ix++)
            {
                string sName, sValue;
                // Separate by first occurance of ':'
                // Set trimmed name and value in the result

                if (aChoices[ix].Contains(":"))
                {
                    // The limit of 2 keeps any later ':' inside the value.
                    string[] aNVP = aChoices[ix].Split(new[] { ':' }, 2);
                    sName = aNVP[0];
                    sValue = aNVP[1];
                }
                else
                {
                    // With no ':', the same text serves as both name and value.
                    sName = aChoices[ix];
                    sValue = aChoices[ix];
                }
                // Trim start end end spaces
                cResult.Add(new Tuple<string, string>(sName.Trim(), sValue.Trim()));
            }

            return cResult;
        }
        #region Layouts

        private void LayoutControls()
        {
            // Sizes the control around the grid. MXV's value, 10, is reused here as the height
            // margin in pixels.
            Width = 5 + gridDesign.Right;
            Height = MXV + gridDesign.Bottom;
        }

        #endregion Layouts

        /// <summary>
        /// Results: data entry with an expected value excludes nothing (null); data entry without
        /// one excludes Automatic; PDF with one excludes Prompt; PDF without one excludes Prompt
        /// and Automatic.
        /// </summary>
        private EDataEntryRatingPrompt[] ExcludeRatings(bool bHasAutoRating)
        {
            // Design mode always allows manual rating entry
            if (bHasAutoRating && m_ETestStepType != EPSTestStepType.PDF_DATA_ENTRY)
                return null;

            List<EDataEntryRatingPrompt> cExcluded = new List<EDataEntryRatingPrompt>();

            if (m_ETestStepType == EPSTestStepType.PDF_DATA_ENTRY)
                cExcluded.Add(EDataEntryRatingPrompt.Prompt);

            if (!bHasAutoRating)
                cExcluded.Add(EDataEntryRatingPrompt.Automatic);

            return cExcluded.ToArray();
        }

        //! DataEntryDetailsControl: Life cycle management
        protected override void Dispose(bool disposing)
        {
            // components is disposed only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup of 12 columns and 5 rows, with merged header cells and placeholder header
        /// texts. Scroll bars are off, so the control's own size, set by LayoutControls, shows the
        /// whole grid.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.gridDesign = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridDesign)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDesign
            // 
            this.gridDesign.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridDesign.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActiveNoEdit;
            this.gridDesign.ColCount = 12;
            this.gridDesign.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 14),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 38),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 36),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 346),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 74),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 73),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 74),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 74),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 26)});
            this.gridDesign.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 11)});
            this.gridDesign.DefaultColWidth = 100;
            this.gridDesign.DefaultRowHeight = 23;
            this.gridDesign.ForceGridToExactSize = false;
            this.gridDesign.ForceVerticalFitToParent = false;
            this.gridDesign.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridDesign.HighlightFrozenLine = false;
            this.gridDesign.HMargin = 10;
            this.gridDesign.HorizontalThumbTrack = true;
            this.gridDesign.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDesign.HScrollPixel = true;
            this.gridDesign.Location = new System.Drawing.Point(4, 0);
            this.gridDesign.MaxRows = -1;
            this.gridDesign.Name = "gridDesign";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 5, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "$Data Entry Items";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 11);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 12, 5, 12);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "#";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Label";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Item Description";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Response Type";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Expected values/tolerences (optional)";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 10);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Operator rating";
            this.gridDesign.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle12});
            this.gridDesign.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside)
                        | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IgnoreHeaders)));
            this.gridDesign.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridDesign.RowCount = 5;
            this.gridDesign.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 44)});
            this.gridDesign.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridDesign.Size = new System.Drawing.Size(1098, 164);
            this.gridDesign.SizingParent = this;
            this.gridDesign.SmartSizeBox = false;
            this.gridDesign.TabIndex = 0;
            this.gridDesign.ThemesEnabled = true;
            this.gridDesign.UseNewLayoutApproach = false;
            this.gridDesign.UseRightToLeftCompatibleTextBox = true;
            this.gridDesign.VerticalThumbTrack = true;
            this.gridDesign.VMargin = 10;
            this.gridDesign.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridDesign.VScrollPixel = true;
            this.gridDesign.WatermarkString = null;
            this.gridDesign.WrapByColumns = false;
            // 
            // DataEntryDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridDesign);
            this.Name = "DataEntryDetailsControl";
            this.Size = new System.Drawing.Size(1102, 164);
            ((System.ComponentModel.ISupportInitialize)(this.gridDesign)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private IContainer components;
        /// <summary>
        /// Created in InitializeComponent. It is the only grid, and ResyncToModel passes it to the
        /// rebuild.
        /// </summary>
        private BoundGrid gridDesign;

        /// <summary>
        /// Get display screen Index from real DataEntryItem Index
        /// </summary>
        /// <param name="ix">Real list Index</param>
        /// <returns>Screen Index</returns>
        private static int DEFfromDEI(int ix)
        {
            // Maps an Items index to the insert position just after it. Example: -1 (header
            // button) maps to 0, and 4 maps to 5.
            return 1 + ix;
        }
    }
}
