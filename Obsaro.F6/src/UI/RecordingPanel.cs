/*
 * Shows and edits the recording setup of the current test: a checkbox, a grid whose rows are fixed
 * by the constants below, and a results pane for PT/CT tests. ResyncToModel reads the test, sets
 * the suppression flags, rebuilds the trigger context menu from the test's wired inputs, sources
 * and states, and then refills the grid. The grid binds that menu to the trigger cell, so the menu
 * must exist before ResyncRecordingGrid runs. Picking a menu leaf replaces RecordingModel.Trigger.
 * A grid edit arrives through CellChanged and a checkbox click through cbEnable_CheckStateChanged,
 * and each of these three paths ends in NotifyModelChanged.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using SR=Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.F6.UI
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class RecordingPanel : F6LeafPanelBase, Obsaro.UI.Grid.ICellChangeListener {
        /// <summary>
        /// Grid row numbers; the designer hides row 0 as a header and styles row 11 as an invisible
        /// spacer, so no constant names those two rows.
        /// </summary>
        private const int TITL  = 1;
        private const int SAMP  = 2;
        private const int SRAT  = 3;
        private const int RTIM  = 4;
        private const int PRET  = 5;
        private const int TRIG  = 6;
        private const int TSRC  = 7;
        private const int DET1  = 8;
        private const int DET2  = 9;
        private const int FOOT  = 10;
        private const int DONE  = 12;
        private const int RATE  = 13;

        /// <summary>
        /// Chosen on each read, because the id depends on the mode and on whether the current test
        /// is a PT/CT test.
        /// </summary>
        public override string HelpContext {
            get { return GetHelpId(); }
        }

        /// <summary>
        /// InitializeComponent has to run before InitializeGrids and InitializeLiterals, because
        /// both of them use the grid and checkbox it creates. The checkbox handler is wired only in
        /// the normal mode; in record-only mode OnLoad hides the box and forces it checked.
        /// </summary>
        public RecordingPanel(bool bIsRecordOnly) {
            m_bIsRecordOnly = bIsRecordOnly;
            InitializeComponent();
            InitializeGrids();
            InitializeLiterals();
            this.Dock = DockStyle.Fill;
            splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);
            splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);
            if (!m_bIsRecordOnly) {
                cbEnable.CheckStateChanged += new EventHandler(cbEnable_CheckStateChanged);
            }
         }

         protected override void Dispose(bool disposing) {
             if (disposing && (components != null)) {
                 components.Dispose();
             }
             base.Dispose(disposing);
         }

        /// <summary>
        /// The designer sets SizingParent to this panel; at load it is moved to the real parent. In
        /// the normal mode, setting Checked here can raise CheckStateChanged, and the handler acts
        /// only when m_oTest is already set and m_bIgnoreCheckboxEvents is false.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            gridRecording.SizingParent = this.Parent;
            gridRecording.ExpandTableBanners();
            cbEnable.Checked = m_bIsRecordOnly;
            cbEnable.Visible = !m_bIsRecordOnly;
        }

        /// <summary>
        /// Writes the box state into the model and the dispatcher's icon. It does nothing while
        /// ResyncToModel is loading the box from the model, so that loading does not write the
        /// value straight back.
        /// </summary>
        void cbEnable_CheckStateChanged(object oSender, EventArgs e) {
            if (!m_bIgnoreCheckboxEvents && m_oTest != null) {
                m_oTest.RecordingModel.RecordingEnabled = cbEnable.Checked;
                F6Dispatcher.SetRecordingEnabledIcon(this.cbEnable.Checked);
                NotifyModelChanged(false);
            }
        }

        /// <summary>
        /// Handles every leaf of the trigger menu. Each kind of item carries a different Tag:
        /// top-level Immediate and ExternalTest items carry the trigger enum, wired-input leaves
        /// carry the WiredInput, add-new leaves carry "ADDLN", and source, state and state-enum
        /// leaves carry no tag. In the last three cases the trigger type is read from the parent
        /// item's Tag.
        /// </summary>
        private void trigger_MenuClicked(object oSender, EventArgs e) {
            Obsaro.F6.Model.WiredInput oWIN = null;
            var oMenuItem = (MenuItem)oSender;
            bool bNewWiredInput = oMenuItem.Tag as string == "ADDLN";
            // The new input gets a 250 V analog range by default, whether it was added under the
            // Digital submenu or the Analog submenu.
            if (bNewWiredInput) {
                oWIN = m_oTest.AddNewWiredInput();
                oWIN.AnalogRecordingRange = Obsaro.F6.Model.EAnalogRange.V250;
            }

            // Tags that are null, a WiredInput or "ADDLN" defer to the parent's Tag. Only
            // Immediate and ExternalTest items hold the trigger type themselves.
            var eType = (Obsaro.F6.Model.ERecordingTrigger)
                (((oMenuItem.Tag == null) || (oMenuItem.Tag is Obsaro.F6.Model.WiredInput) || bNewWiredInput) ? 
                    oMenuItem.Parent.Tag : oMenuItem.Tag);
            
            Obsaro.F6.Model.RecordingModel oRM = m_oTest.RecordingModel;
            // A newly added input sits last in WiredInputs. Any other leaf uses its position
            // inside its submenu, and the Source and State cases need that position.
            int ixMenuItem = (bNewWiredInput) ? 
                m_oTest.WiredInputs.Count - 1 : oMenuItem.Index;
            switch (eType) {
                case Obsaro.F6.Model.ERecordingTrigger.Immediate:
                    oRM.Trigger = new Obsaro.F6.Model.RecordingTriggerImmediate();
                    break;
                case Obsaro.F6.Model.ERecordingTrigger.ExternalTest:
                    oRM.Trigger = new Obsaro.F6.Model.RecordingTriggerExternalTest();
                    break;
                case Obsaro.F6.Model.ERecordingTrigger.Digital: {
                    var oTR = new Obsaro.F6.Model.RecordingTriggerDigital();
                    if (!bNewWiredInput) {
                        oWIN = (Obsaro.F6.Model.WiredInput)oMenuItem.Tag;
                    }
                    oTR.WiredInput = oWIN;
                    // A new digital trigger starts with this transition; the user can change it
                    // afterwards in the DET1 row.
                    oTR.TriggerTransition = 
                        Obsaro.F6.Model.ETriggerEvent.OffOpen_OnClose;
                    oTR.WiredInput.DigitalRecordingEnabled = true;
                    oRM.Trigger = oTR;
                    break;
                } 
                case Obsaro.F6.Model.ERecordingTrigger.Analog: {
                    var oTR = new Obsaro.F6.Model.RecordingTriggerAnalog();
                    if (!bNewWiredInput) {
                        oWIN = (Obsaro.F6.Model.WiredInput)oMenuItem.Tag;
                    }
                    oTR.WiredInput = oWIN;
                    oTR.WiredInput.AnalogRecordingEnabled = true;
                    oRM.Trigger = oTR;
                    break;
                }
                case Obsaro.F6.Model.ERecordingTrigger.Source: {
                    var oTR = new Obsaro.F6.Model.RecordingTriggerSource();
                    // SV sources are left out of the submenu, so the position counts only the
                    // other sources.
                    foreach (Model.Source oSource in m_oTest.Sources) {
                        // Only non-SV sources count down, and the && short-circuit keeps SV
                        // sources from being decremented. Example: sources A, SV1, B and a click
                        // on the second leaf (index 1). A takes the index from 1 to 0, SV1 is
                        // skipped, and B matches 0.
                        if (!oSource.IsSVSource && ixMenuItem-- == 0) {
                            oTR.Source = oSource;
                            break;
                        }
                    }
                    oRM.Trigger = oTR;
                    break;
                }
                case Obsaro.F6.Model.ERecordingTrigger.State: {
                    var oTR = new Obsaro.F6.Model.RecordingTriggerState();
                    // The State submenu lists m_oTest.States in order with nothing skipped, so the
                    // menu position is the list index.
                    oTR.State = m_oTest.States[ixMenuItem];
                    oRM.Trigger = oTR;
                    break;
                }
                case Obsaro.F6.Model.ERecordingTrigger.GRTState: {
                    var oTR = new Obsaro.F6.Model.RecordingTriggerGRTState();
                    // The cast takes submenu position i as enum value i. It matches only while the
                    // enum's values run consecutively from zero in the order Enum.GetValues
                    // returns them, because BuildTriggerMenu fills the submenu in that order.
                    oTR.State = (Obsaro.F6.Model.EResponseTestState) ixMenuItem;
                    oRM.Trigger = oTR;
                    break;
                }
            }
            // Every case builds a fresh trigger object, so the back link to the recording model is
            // set once here for all of them. The true argument is the same one CellChanged passes
            // for the trigger rows.
            oRM.Trigger.ParentModel = oRM;
            NotifyModelChanged(true);
        }

        /// <summary>
        /// PMU tests lose the wired-input triggers. PMU, power-model playback and harmonics tests
        /// lose the test-state triggers. The menu is rebuilt before the grid resync because
        /// ResyncRecordingGrid binds m_oTriggerMenu to the trigger cell.
        /// </summary>
        protected override void ResyncToModel() {
            m_oTest = F6Dispatcher.Test;
            m_bSuppressLNTriggers = (m_oTest as Model.PmuTestBase) != null;
            m_bSuppressStateTriggers = (m_oTest as Model.PowerModelPlaybackTest) != null ||
                                       (m_oTest as Model.PmuTestBase) != null ||
                                       (m_oTest as Model.HarmonicsTest) != null;
            BuildTriggerMenu();
            // The flag brackets the assignment so that loading the model's value does not go
            // through the handler and back into the model.
            m_bIgnoreCheckboxEvents = true;
            cbEnable.Checked = m_bIsRecordOnly || m_oTest.RecordingModel.RecordingEnabled;
            m_bIgnoreCheckboxEvents = false;
            ResyncSingleGridToModel(gridRecording, true);

            // The results pane shows the primary result of protocol point 0. When the test is not
            // a PT/CT test or has no result yet, splitter panel 2 is hidden.
            Model.ResultInfoPTCT oRIPTCT = null;
            if (PtCtTest != null) {
                var oTPR = PtCtTest.GetCurrentResultForPoint(0);
				if (oTPR != null) {
					oRIPTCT = (Model.ResultInfoPTCT) oTPR.PrimaryResult;
				}
            }
            HideSplitterPanel(splitContainerAdv1, 2, oRIPTCT == null);
            ctlResults.ResyncResults(PtCtTest, oRIPTCT);
        }

        protected override void ResyncGridToModel(
            Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            if (oGrid == gridRecording) {
                ResyncRecordingGrid();
            }
        }

        /// <summary>
        /// Rebuilds every bound cell from RecordingModel each time. The DET1, DET2 and FOOT rows
        /// are reused by several trigger types, so each case resets their style, cell type,
        /// read-only state and binding.
        /// </summary>
        private void ResyncRecordingGrid() {
            var oRM = m_oTest.RecordingModel;

            // Sampling
            var oChoiceList = new StringCollection();
            foreach (Obsaro.F6.Model.ESampling eSampleRate in Enum.GetValues(typeof(Obsaro.F6.Model.ESampling))) {
                // Undefined is left out of the list. SamplingIndex maps list index i to enum
                // value i + 1, so the list order must follow the enum values from 1 upward.
                if (eSampleRate != Obsaro.F6.Model.ESampling.Undefined) {
                    double oDouble = Obsaro.F6.Model.RecordingModel.GetSampleRate(eSampleRate,
                        oRM.InstrumentSampleRate);
                    // "0,000" gives at least four digits with a group separator; for example a
                    // rate of 9600 shows as "9,600" with en-US formatting.
                    oChoiceList.Add(LocalizedStrings.SR.ESampling(oDouble.ToString("0,000")));
                }
            }

            double nomFreq = this.F6Dispatcher.RelayNominalFrequency;
            // The sample-rate list binds to this panel's SamplingIndex property, not to the model,
            // so the list index is shifted by one against ESampling there.
            gridRecording.SetChoiceListIndexBinding(SRAT, 2, this, null, this, "SamplingIndex", oChoiceList);
            // Duration and pretrigger are shown in cycles, converted with the relay's nominal
            // frequency.
            gridRecording.SetTimeUnitsBinding(RTIM, 2, this, null, oRM, "Duration", Obsaro.Infrastructure.ETimeBindingUnits.Cycles, Obsaro.UI.Shared.TabPanelBase.SessionPreferences, nomFreq);
            gridRecording.SetTimeUnitsBinding(PRET, 2, this, null, oRM, "Pretrigger", Obsaro.Infrastructure.ETimeBindingUnits.Cycles, Obsaro.UI.Shared.TabPanelBase.SessionPreferences, nomFreq);
            gridRecording.SetContextMenuBinding(TSRC, 2, this, null, oRM, "TriggerDescription", m_oTriggerMenu);
            // The description is trimmed with an ellipsis in the cell, so the full text is also
            // given as the tip.
            gridRecording.SetCellTipText(TSRC, 2, oRM.TriggerDescription);
            gridRecording.SetTextTrimming(TSRC, 2, StringTrimming.EllipsisCharacter);
            
            Obsaro.F6.Model.ERecordingTrigger eTR = oRM.Trigger.RecordingTriggerType;
            // This gives the row layout for each trigger type. Immediate, State, GRTState and
            // ExternalTest hide DET1. Digital shows DET1 only. Analog shows DET1, DET2 and the
            // footnote. Source shows the same three rows, except in record-only mode.
            bool bHideDETR = (eTR == Obsaro.F6.Model.ERecordingTrigger.Immediate)
                || (eTR == Obsaro.F6.Model.ERecordingTrigger.State)
                || (eTR == Obsaro.F6.Model.ERecordingTrigger.GRTState)
                || (eTR == Obsaro.F6.Model.ERecordingTrigger.ExternalTest);
            // && binds tighter than ||, so this reads as Analog || (Source && !m_bIsRecordOnly).
            bool bShowDETR2 = (eTR == Obsaro.F6.Model.ERecordingTrigger.Analog)
                || (eTR == Obsaro.F6.Model.ERecordingTrigger.Source) && !m_bIsRecordOnly;
            gridRecording.HideRows[DET1] = bHideDETR;
            gridRecording.HideRows[DET2] = gridRecording.HideRows[FOOT] = !bShowDETR2;

            switch (eTR) {
                case Obsaro.F6.Model.ERecordingTrigger.Digital: {
                    gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.RowHeader3, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(DET1, 1));
                    gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.ColumnHeader, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(DET1, 2));
                    gridRecording.SetCellValue(DET1, 1, SR.RecordingPnl_Transition);
                    gridRecording.SetEnumBinding(DET1, 2,
                                               this, null, oRM.Trigger, "TriggerTransition",
                                               F6Shared.Localizer, typeof (Model.ETriggerEvent), "DIGIT",
                                               Model.ETriggerEvent.OffOpen_OnClose_OffOpen,
                                               Model.ETriggerEvent.OnClose_OffOpen_OnClose,
                                               Model.ETriggerEvent.Undefined);

                    break;
                }
                case Obsaro.F6.Model.ERecordingTrigger.Analog: {
                    var oTA = (Model.RecordingTriggerAnalog)oRM.Trigger;
                    gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.RowHeader3, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(DET1, 1));
                    gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.Standard, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(DET1, 2));
                    gridRecording[DET1, 2].CellType = "TextBox";
                    gridRecording.SetCellValue(DET1, 1, SR.RecordingPnl_AbsThreshold);
                    gridRecording.SetDecimalBinding(DET1, 2, this, null, oTA, "TriggerThreshold", "0.0## " + Obsaro.Units.UnitsConverterBase.EscapedFormatString("V*"));
                    // The upper limit is the RMS recording range turned into a peak value and
                    // rounded to three decimals. For example, a range of 250 gives 250 × 1.41421…
                    // = 353.553.
                    gridRecording.SetMinMaxValidation(
                        DET1, 2, SR.RecordingPnl_AbsThreshold, "V",
                        0.0, Math.Round(oTA.WiredInput.RecordingRange * Math.Sqrt(2.0), 3));
                    gridRecording.SetCellValue(DET2, 1, SR.RecordingPnl_InputRange);
                    // The Source case makes this cell read-only, so it is made writable again
                    // whenever the analog case reuses the row.
                    gridRecording.SetCellReadOnly(DET2, 2, false);
                    gridRecording.SetBaseStyle(DET2, 2, Obsaro.UI.Grid.EGridBaseStyle.ColumnHeader);
                    gridRecording.SetEnumBinding(DET2, 2, this, null, oTA.WiredInput, "AnalogRecordingRange", F6Shared.Localizer, typeof(Model.EAnalogRange), "RMS", Model.EAnalogRange.Undefined);
                    gridRecording.SetCellValue(FOOT, 1, SR.RecordingPnl_FootnoteAnalog);
                    break;
                }
                case Obsaro.F6.Model.ERecordingTrigger.Source: {
                    var oTS = (Model.RecordingTriggerSource) oRM.Trigger;
                    gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.RowHeader3, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(DET1, 1));
                    gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.Standard, 
                        Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(DET1, 2, DET2, 2));
                    gridRecording[DET1, 2].CellType = "TextBox";
                    var oSource = oTS.Source;
                    var oRT = m_oTest as Model.RunnableTestBase;
                    // The maximum range is taken at the last protocol point. A TransWin test is no
                    // RunnableTestBase and knows no amplitude: the source's largest range stands in.
                    double dMaxRng = oRT != null ? oRT.MaxRecordingRange(oSource, oRT.ProtocolPointsCount - 1)
                        : oSource.Config.ActualMaxRange(oSource.IsTransientCurrentSource, double.PositiveInfinity);
                    string sUnits = ((Model.Source) oTS.Source).IsVoltageSource ? "V" : "A";
                    if (m_bIsRecordOnly) {
                        gridRecording.SetCellValue(DET1, 1, SR.RecordingPnl_Threshold);
                        gridRecording.SetDecimalBinding(DET1, 2, this, null, oTS, "TriggerThreshold", "0.0## " + Obsaro.Units.UnitsConverterBase.EscapedFormatString("%"));
                        // Record-only thresholds are percentages. 141.4 is 100 × √2 rounded to one
                        // decimal, the same factor the absolute limit below uses.
                        gridRecording.SetMinMaxValidation(DET1, 2, SR.RecordingPnl_Threshold, "%", 0.0, 141.4);
                    } else {
                        gridRecording.SetCellValue(DET1, 1, SR.RecordingPnl_AbsThreshold);
                        gridRecording.SetDecimalBinding(DET1, 2, this, null, oTS, "TriggerThreshold", "0.0## " + Obsaro.Units.UnitsConverterBase.EscapedFormatString(sUnits + "*"));
                        gridRecording.SetMinMaxValidation(DET1, 2, SR.RecordingPnl_AbsThreshold, sUnits, 0.0, Math.Round(dMaxRng * Math.Sqrt(2.0), 3));
                    }
                    gridRecording.SetCellValue(DET2, 1, SR.RecordingPnl_SourceRange);
                    gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.Standard, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(DET2, 2));
                    gridRecording[DET2, 2].CellType = "TextBox";
                    // DET2 here shows the computed maximum range as a read-only value, not an
                    // editable binding.
                    gridRecording.SetCellReadOnly(DET2, 2, true);
                    gridRecording.SetCellValue(DET2, 2, dMaxRng, "0.0## " + Obsaro.Units.UnitsConverterBase.EscapedFormatString(sUnits + " " + SR.AnalogRange_RMS));
                    gridRecording.SetCellValue(FOOT, 1, SR.RecordingPnl_FootnoteSource);
                    break;
                }
            }

            // only a record-only step has a completion and rating; TransWin's recording test, also
            // shown record-only, has neither
            gridRecording.HideRows[DONE] = gridRecording.HideRows[RATE] = !(m_oTest is Model.RecordOnlyStep);
            // The cast in SetCompletionDetail relies on this type check.
            if (m_oTest is Model.RecordOnlyStep) {
                gridRecording.SetEnumBinding(DONE, 2, this, null, m_oTest, "OnCompletion",
                                             F6Shared.Localizer, typeof (Model.ECompletion), null,
                                             Model.ECompletion.ExitCode);
                SetCompletionDetail(RATE, 2);
            } 
        }

        /// <summary>
        /// The rating cell can be chosen only when completion is ExitCode. For any other completion
        /// it shows "*" and is disabled. The caller must make sure m_oTest is a RecordOnlyStep, or
        /// the cast throws.
        /// </summary>
        private void SetCompletionDetail(int ixRow, int ixCol) {
            var oRST = (Model.RecordOnlyStep)m_oTest;
            if (oRST.OnCompletion == Model.ECompletion.ExitCode) {
                gridRecording.SetBaseStyle(ixRow, ixCol, Obsaro.UI.Grid.EGridBaseStyle.ColumnHeader);
                gridRecording.SetEnumBinding(ixRow, ixCol, this, null, oRST,
                    "ManualTestStatus", CysaRo.CysaRo.Localizer, typeof(Infrastructure.EPassFail), null, Infrastructure.EPassFail.Undefined,
                    Infrastructure.EPassFail.NotTested);
            } else {
                gridRecording.SetBaseStyle(ixRow, ixCol, Obsaro.UI.Grid.EGridBaseStyle.Standard);
                gridRecording.SetCellValue(ixRow, ixCol, "*");
            }
            gridRecording.SetCellDisabled(ixRow, ixCol, oRST.OnCompletion != Model.ECompletion.ExitCode);
        }


        /// <summary>
        /// Called by the grid after an edit to a bound cell. A change of completion at DONE
        /// rebuilds the rating cell, because its editability depends on that value. The argument to
        /// NotifyModelChanged is true only for rows TSRC, DET1 and DET2 (7 to 9), the rows that
        /// describe the trigger.
        /// </summary>
        public void CellChanged(Obsaro.UI.Grid.BoundGrid oSrcGrid, int ixRow, int ixCol,
            object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            if ((ixRow == DONE) && (ixCol == 2)) {
                SetCompletionDetail(RATE, 2);
            }
            NotifyModelChanged(ixRow >= TSRC && ixRow < FOOT);
        }
       
        /// <summary>
        /// BeginUpdate and EndUpdate batch the style changes into one repaint. Hiding DONE and RATE
        /// here is only a first guess from the mode; ResyncRecordingGrid decides it again from the
        /// test type.
        /// </summary>
        private void InitializeGrids() {
            gridRecording.BeginUpdate();
            gridRecording.HideRows[0] = gridRecording.HideCols[0] = true;
            gridRecording.ForceGridToExactSize = true;
            gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.ColumnHeader, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(SRAT, 2));
            gridRecording.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.ColumnHeader, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(TSRC, 2));
            gridRecording.HideRows[DONE] = gridRecording.HideRows[RATE] = !m_bIsRecordOnly;
            gridRecording.EndUpdate(true);
        }

        /// <summary>
        /// Replaces the designer's "$" placeholder texts with localized strings. The labels for
        /// DET1, DET2 and FOOT depend on the trigger type, so ResyncRecordingGrid sets them.
        /// </summary>
        private void InitializeLiterals() {
            gridRecording[TITL, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_Setup;
            gridRecording[SAMP, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_Sampling;
            gridRecording[SRAT, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_Sample_Rate;
            gridRecording[RTIM, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_RecdTime;
            gridRecording[PRET, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_PreTrigger;
            gridRecording[TRIG, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_Triggering;
            gridRecording[TSRC, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_Trigger_Source;
            gridRecording[DONE, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_Completion;
            gridRecording[RATE, 1].Text = Obsaro.F6.LocalizedStrings.SR.Recording_TestRating;
            cbEnable.Text = Obsaro.F6.LocalizedStrings.SR.Recording_Record_Enabled;
        }

        /// <summary>
        /// Rebuilt on each resync because its leaves mirror the test's current inputs, sources and
        /// states. The old menu is disposed first. ixMenu holds the top-level index of the item
        /// being filled, since Add is followed by access through the index.
        /// </summary>
        private void BuildTriggerMenu() {
            if (m_oTriggerMenu != null) {
                m_oTriggerMenu.Dispose();
            }
            m_oTriggerMenu = new ContextMenu();
            var oHandler = new EventHandler(trigger_MenuClicked);
            int ixMenu = 0;

            m_oTriggerMenu.MenuItems.Add(new MenuItem(SR.ERecordingTrigger_Immediate, oHandler));
            m_oTriggerMenu.MenuItems[ixMenu++].Tag = Model.ERecordingTrigger.Immediate;
            if (m_bIsRecordOnly) {
                m_oTriggerMenu.MenuItems.Add(new MenuItem(SR.ERecordingTrigger_ExternalTest, oHandler));
                m_oTriggerMenu.MenuItems[ixMenu++].Tag = Model.ERecordingTrigger.ExternalTest;
            }

            if (!m_bSuppressLNTriggers) {
                // The Digital and Analog parents have no click handler; only their leaves act. The
                // parent Tag gives trigger_MenuClicked the type of a wired-input or add-new leaf.
                m_oTriggerMenu.MenuItems.Add(new MenuItem(SR.ERecordingTrigger_Digital));
                m_oTriggerMenu.MenuItems.Add(new MenuItem(SR.ERecordingTrigger_Analog));
                m_oTriggerMenu.MenuItems[ixMenu].Tag = Model.ERecordingTrigger.Digital;
                m_oTriggerMenu.MenuItems[ixMenu + 1].Tag = Model.ERecordingTrigger.Analog;

                // An input can appear under both submenus when its channel supports both kinds of
                // recording. Each leaf carries the WiredInput itself, so the menu position does
                // not matter for these leaves.
                if (m_oTest.WiredInputs.Count > 0) {
                    foreach (Model.WiredInput oWin in m_oTest.WiredInputs) {
                        string sLabel = oWin.IDPlusLabel;
                        if (Model.WiredInput.CanRecordDigital(oWin.ChannelID)) {
                            var oMenuItem = new MenuItem(sLabel, oHandler);
                            oMenuItem.Tag = oWin;
                            m_oTriggerMenu.MenuItems[ixMenu].MenuItems.Add(oMenuItem);
                        }
                        if (Model.WiredInput.CanRecordAnalog(oWin.ChannelID)) {
                            var oMenuItem = new MenuItem(sLabel, oHandler);
                            oMenuItem.Tag = oWin;
                            m_oTriggerMenu.MenuItems[ixMenu + 1].MenuItems.Add(oMenuItem);
                        }
                    }
                }
                // Each submenu needs its own "ADDLN" item, since one MenuItem cannot belong to two
                // parent menus.
                var oWINAdd = new MenuItem(SR.MenuItemAddNewWiredInput, oHandler );
                oWINAdd.Tag = "ADDLN";
                m_oTriggerMenu.MenuItems[ixMenu].MenuItems.Add(oWINAdd);
                
                oWINAdd = new MenuItem(SR.MenuItemAddNewWiredInput, oHandler );
                oWINAdd.Tag = "ADDLN";
                m_oTriggerMenu.MenuItems[ixMenu + 1].MenuItems.Add(oWINAdd);
                ixMenu += 2;
            }

            m_oTriggerMenu.MenuItems.Add(new MenuItem(SR.ERecordingTrigger_Source));
            m_oTriggerMenu.MenuItems[ixMenu].Tag = Model.ERecordingTrigger.Source;
            // Source leaves carry no Tag, and their order must match the non-SV sources in
            // m_oTest.Sources, because trigger_MenuClicked finds the source by counting.
            if (m_oTest.Sources.Count > 0) {
                foreach (Model.Source oSource in m_oTest.Sources) {
                    if (!oSource.IsSVSource) {
                        m_oTriggerMenu.MenuItems[ixMenu].MenuItems.Add(
                            new MenuItem(oSource.ChannelID, oHandler));
                    }
                }

            } else {
                // With no sources the submenu holds a disabled "None" item with no handler, so it
                // cannot be clicked.
                m_oTriggerMenu.MenuItems[ixMenu].MenuItems.Add(new MenuItem(SR.MenuItemNone));
                m_oTriggerMenu.MenuItems[ixMenu].MenuItems[0].Enabled = false;
            }
            ixMenu++;

            // Test-state triggers take one of two forms. A GenericResponseTest always gets a
            // submenu of its response-state enum values, whatever m_bSuppressStateTriggers says.
            // Other tests get their own States list unless state triggers are suppressed.
            if (m_oTest is Obsaro.F6.Model.GenericResponseTest) {
                m_oTriggerMenu.MenuItems.Add(new MenuItem(SR.ERecordingTrigger_State));
                m_oTriggerMenu.MenuItems[ixMenu].Tag = Obsaro.F6.Model.ERecordingTrigger.GRTState;
                foreach (Obsaro.F6.Model.EResponseTestState eState in Enum.GetValues(
                    typeof(Obsaro.F6.Model.EResponseTestState))) {
                    var oMenuItem = new MenuItem(F6Shared.Localizer.EnumString(typeof(Obsaro.F6.Model.EResponseTestState), eState, "Verbose"), oHandler);
                    m_oTriggerMenu.MenuItems[ixMenu].MenuItems.Add(oMenuItem);
                    // Enum values for which GRT.StateToProtocolState returns a negative value are
                    // still listed but disabled. Keeping them in the menu preserves the
                    // position-to-value mapping that trigger_MenuClicked uses.
                    if (GRT.StateToProtocolState(eState) < 0) {
                        oMenuItem.Enabled = false;
                    }
                }
            } else if (!m_bSuppressStateTriggers) {
                m_oTriggerMenu.MenuItems.Add(new MenuItem(SR.ERecordingTrigger_State));
                m_oTriggerMenu.MenuItems[ixMenu].Tag = Obsaro.F6.Model.ERecordingTrigger.State;
                
                if (m_oTest.States.Count > 0) {
                    foreach (Obsaro.F6.Model.State oState in m_oTest.States) {
                        m_oTriggerMenu.MenuItems[ixMenu].MenuItems.Add(
                            new MenuItem(oState.Description, oHandler));
                    }

                } else {
                    m_oTriggerMenu.MenuItems[ixMenu].MenuItems.Add(new MenuItem(SR.MenuItemNone));
                    m_oTriggerMenu.MenuItems[ixMenu].MenuItems[0].Enabled = false;
                }
                ixMenu++;
            }
        }

        /// <summary>
        /// Returns one of three fixed help ids: one for the normal mode, and two for record-only
        /// mode, split by whether the test is a PT/CT test.
        /// </summary>
        private string GetHelpId() {
            if (!m_bIsRecordOnly) {
                return "395";
            } else {
                return PtCtTest != null ? "517" : "396";
            }
        }

        protected override void OnResize(EventArgs eventargs) {
            base.OnResize(eventargs);
        }
    }
}
