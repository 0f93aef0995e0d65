/*
 * SpreadsheetStep is a step whose content is a Syncfusion grid that the operator fills in during
 * the run, with no instrument or source configuration. Run prepares the attached UI, waits for the
 * operator's confirmation, and then copies the grid and layout into the result. It then restores
 * the step's grid and sizes from a clone of the run's test, and finally lets the UI clean up. The
 * UI calls are moved onto the control's thread when needed. For serialization, InvariantGridData
 * converts cell values and formulas between local and invariant formatting through
 * MakeInvariantGrid.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Forms;
using Syncfusion.Styles;
using Obsaro.Infrastructure;
using Obsaro.F6.Services;
using Obsaro.F6.Protocol;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    public class SpreadsheetStep : HistorizedTestBase
    {
        [XmlAttribute("prompt-for-pf-rating")]
        public bool PromptForPFRating { get; set; }

        [XmlIgnore]
        public GridData GridData { get; set; }

        /// <summary>
        /// This is the serialized form of GridData. Writing produces an invariant-format copy, and
        /// reading converts back to local format. GridData itself is ignored by XmlSerializer.
        /// </summary>
        [XmlElement("spreadsheet-data")]
        public GridData InvariantGridData
        {
            get { return MakeInvariantGrid(GridData, true); }
            set { GridData = MakeInvariantGrid(value, false); }
        }

        [XmlElement("row-heights")]
        public int[] RowHeights { get; set; }

        [XmlElement("col-widths")]
        public int[] ColWidths { get; set; }

        [XmlElement("frozen-rows")]
        public int FrozenRows { get; set; }

        [XmlElement("frozen-cols")]
        public int FrozenCols { get; set; }

        [XmlElement("show-row-headers")]
        public bool ShowRowHeaders { get; set; }

        [XmlElement("show-col-headers")]
        public bool ShowColHeaders { get; set; }

        [XmlArray("covered-ranges")]
        [XmlArrayItem("covered-range")]
        public List<int[]> CoveredRanges { get; set; }

        [XmlIgnore]
        public ISpreadsheetUI SpreadsheetUI { get; set; }


        #region TestBase

        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.Spreadsheet; }
        }

        [XmlIgnore]
        public override bool NeedsInstrument
        {
            get { return false; }
        }

        [XmlIgnore]
        public override bool NeedsSourceConfig
        {
            get { return false; }
        }

        /// <summary>
        /// When no pass/fail prompt is configured, a step with no runs counts as Pass. Otherwise
        /// the base rule applies.
        /// </summary>
        [XmlIgnore]
        public override EPassFail NoRunsRating
        {
            get
            {
                if (!PromptForPFRating)
                    return EPassFail.Pass;
                return base.NoRunsRating;
            }
        }

        public override bool Run(FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, TestRunner oRunner)
        {
            m_oRunner = oRunner;
            m_oRunner.Progress = ETestProgress.Starting;
            AllocateResults(oInstrumentAdminInfo, oRunner.ResumePrevious);
            PrepareUIForTestRun();
            TestPointResult oResult = new TestPointResult();
            CurrentTestRun.TestPointResults.Add(oResult);
            ResultInfoSpreadsheetStep oPrimary = new ResultInfoSpreadsheetStep();
            oResult.PrimaryResult = oPrimary;
            // The result starts as Pass, and the runner asks for a rating only when
            // PromptForPFRating is set.
            oResult.PrimaryResult.PassFail = EPassFail.Pass;
            m_oRunner.Progress = ETestProgress.Running;
            m_oRunner.PromptForPassFail = PromptForPFRating;
            m_oRunner.Progress = ETestProgress.WaitConfirmProceed;
            // The UI has already been prepared. The wait is skipped if cancellation is already
            // pending, but the grid is still copied into the result.
            if (!m_oRunner.CancellationPending)
                m_oRunner.WaitHandle.WaitOne();
            SaveNotesInResult(oResult.PrimaryResult);
            oPrimary.GridData = GridData;
            oPrimary.FrozenCols = FrozenCols;
            oPrimary.FrozenRows = FrozenRows;
            oPrimary.CoveredRanges = CoveredRanges;
            oPrimary.ShowRowHeaders = ShowRowHeaders;
            oPrimary.ShowColHeaders = ShowColHeaders;
            // The result gets new arrays filled element by element, so the step's later
            // reassignment of RowHeights and ColWidths does not change it. A null array becomes an
            // empty one.
            oPrimary.RowHeights = new int[RowHeights == null ? 0 : RowHeights.Length];
            oPrimary.ColWidths = new int[ColWidths == null ? 0 : ColWidths.Length];
            if (RowHeights != null)
                for (int i = 0; i < RowHeights.Length; i++)
                    oPrimary.RowHeights[i] = RowHeights[i];
            if (ColWidths != null)
                for (int i = 0; i < ColWidths.Length; i++)
                    oPrimary.ColWidths[i] = ColWidths[i];

            // After the result takes the grid object, the step gets its grid and sizes from a
            // clone of the test held in the run's conditions. Frozen rows and columns, covered
            // ranges and header flags are not reset here.
            SpreadsheetStep sheetStep = (SpreadsheetStep)CurrentTestRun.TestConditions.Test.Clone();
            this.GridData = sheetStep.GridData;
            RowHeights = sheetStep.RowHeights;
            ColWidths = sheetStep.ColWidths;
            
            CleanupAfterTestRun();

            FinalizeResults(true);
            m_oRunner.NotifyTestProgressModal(ETestProgress.TestStepDone);
            return true;
        }

        private delegate void PrepareUIForTestRunDelegate();
        private delegate void CleanupAfterTestRunDelegate();

        /// <summary>
        /// When called off the control's thread, it re-invokes itself on the UI thread and blocks
        /// on EndInvoke until that call finishes. The UI is therefore prepared before Run
        /// continues.
        /// </summary>
        private void PrepareUIForTestRun()
        {
            if (SpreadsheetUI == null)
                return;
            Control c = SpreadsheetUI as Control;
            if (c.InvokeRequired)
            {
                IAsyncResult ar = c.BeginInvoke(new PrepareUIForTestRunDelegate(PrepareUIForTestRun));
                c.EndInvoke(ar);
                return;
            }
            SpreadsheetUI.PrepareUIForTestRun();
        }

        private void CleanupAfterTestRun()
        {
            if (SpreadsheetUI == null)
                return;
            Control c = SpreadsheetUI as Control;
            if (c.InvokeRequired)
            {
                IAsyncResult ar = c.BeginInvoke(new CleanupAfterTestRunDelegate(CleanupAfterTestRun));
                c.EndInvoke(ar);
                return;
            }
            SpreadsheetUI.CleanupAfterTestRun();
        }

        #endregion TestBase overrides


        /// <summary>
        /// With bInvariant true, local-format text is converted to invariant format, and with false
        /// the reverse happens. The source grid is not changed, because each non-null cell store is
        /// cloned. Returns null for a null grid.
        /// </summary>
        private GridData MakeInvariantGrid(GridData oData, bool bInvariant)
        {
            if (oData == null) return null;
            GridData oInvariant = new GridData
            {
                RowCount = oData.RowCount,
                ColCount = oData.ColCount,
            };
            // Both loops run from -1 up to and including the count, so the extra indices at each
            // end are copied along with the regular cells.
            for (int iRow = -1; iRow <= oData.RowCount; iRow++)
            {
                for (int iCol = -1; iCol <= oData.ColCount; iCol++)
                {
                    GridStyleInfoStore store = oData[iRow, iCol];
                    if (store != null)
                    {
                        var invariantStore = store.Clone() as GridStyleInfoStore;
                        oInvariant[iRow, iCol] = invariantStore;

                        string value = store.GetValue(GridStyleInfoStore.CellValueProperty) as string;
                        if (!String.IsNullOrEmpty(value))
                        {
                            // A leading '=' marks a formula: the text after it is converted and
                            // the '=' put back. Any other non-empty text is converted as a value.
                            if (value[0] == '=')
                                value = "=" + FormatHelper.MakeInvariantFormula(value.Substring(1), bInvariant);
                            else
                                value = FormatHelper.MakeInvariantValue(value, bInvariant);
                            invariantStore.SetValue(GridStyleInfoStore.CellValueProperty, value);
                        }

                        // The formula tag's formula and text are converted on a clone as well, so
                        // they stay consistent with the converted cell value.
                        GridFormulaTag tag = 
                            store.GetValue(GridStyleInfoStore.FormulaTagProperty) as GridFormulaTag;
                        if (tag != null)
                        {
                            var invariantTag = tag.Clone() as GridFormulaTag;
                            invariantTag.Formula = FormatHelper.MakeInvariantFormula(tag.Formula, bInvariant);
                            invariantTag.Text = FormatHelper.MakeInvariantValue(tag.Text, bInvariant);
                            invariantStore.SetValue(GridStyleInfoStore.FormulaTagProperty, invariantTag);
                        }
                    }
                }
            }
            return oInvariant;
        }
    }
}
