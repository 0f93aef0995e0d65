/*
 * Builds and refreshes the control panel's grids and controls that show and edit a control panel
 * test. InitializePanel runs once. It lays out the grids, takes the step, ramp and pulse buttons
 * from a progress add-in, wires the event handlers, gives the LP check boxes bit-flag tags and
 * writes the localized captions. ResyncToModel adopts the dispatcher's current test and moves the
 * status-changed subscription from the old step to the new one. It then re-binds each grid through
 * ResyncSingleGridToModel and ResyncGridToModel, which picks a per-grid method by grid instance.
 * While the ramp radio buttons are set from the model, m_bIgnoreEvents is held true.
 */
namespace Obsaro.PSLib.UI
{
    using Obsaro.F6;
    using Obsaro.PSLib.LocalizedStrings;
    using Obsaro.F6.Model;
    using Obsaro.F6.Protocol;
    using Obsaro.F6.UI;
    using Obsaro.FormulaEngine;
    using Obsaro.Preferences;
    using Obsaro.UI.Grid;
    using Obsaro.Util;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using log4net;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid;
    using Syncfusion.Windows.Forms.Tools;

    public partial class ControlPanelOverview : SourceEditorLeafPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Order matters here: the grids are laid out before anything writes into them, the add-in
        /// exists before its buttons are wired, and captions come last.
        /// </summary>
        private void InitializePanel()
        {
            this.InitializeGrids();
            // Sizes the sources grid for one source before any test is known; ResyncSourcesGrid
            // calls SetSources again with the test's real source count.
            this.SetSources(1);
            // The button and radio fields below become aliases for controls owned by the add-in,
            // so the handlers wired further down attach to the add-in's controls.
            this.m_oProgressAddIn = new TestProgressAddInCP();
            this.pnlButtonBG    = this.m_oProgressAddIn.pnlButtonBG;
            this.btnPulse       = this.m_oProgressAddIn.btnPulse;
            this.btnSystemOut   = this.m_oProgressAddIn.btnSystemOut;
            this.btnStopAll     = this.m_oProgressAddIn.btnStopAll;
            this.rbFine         = this.m_oProgressAddIn.rbFine;
            this.rbCoarse       = this.m_oProgressAddIn.rbCoarse;
            this.btnStepDown    = this.m_oProgressAddIn.btnStepDown;
            this.btnStepUp      = this.m_oProgressAddIn.btnStepUp;
            this.btnRampDown    = this.m_oProgressAddIn.btnRampDown;
            this.btnRampUp      = this.m_oProgressAddIn.btnRampUp;

            // Entry order defines the index mapping for the AutoSenseInput choice binding: index 0
            // is "None" and index k is LNk, for example index 3 is LN3.
            this.m_cAutosenseList = new StringCollection();
            this.m_cAutosenseList.AddRange(new String[] { "None", "LN1", "LN2", "LN3", "LN4", "LN5", "LN6", "LN7", "LN8" });

            this.phasor1.PhasorChanging               += new PhasorChangingEventHandler(this.phasor_PhasorChanging);
            this.phasor1.PhasorChanged                += new PhasorChangedEventHandler(this.phasor_PhasorChanged);
            this.colorUIControl1.ColorSelected        += new EventHandler(this.colorUIControl1_ColorSelected);
            this.popupControlContainer1.BeforePopup   += new CancelEventHandler(this.popupControlContainer1_BeforePopup);

            this.btnSystemOut.Click                 += new EventHandler(this.btnSystemOut_Click);
            this.btnPulse.Click                     += new EventHandler(this.btnPulse_Click);
            this.btnStopAll.Click                   += new EventHandler(this.btnStopAll_Click);
            this.btnResetTimers.Click               += new EventHandler(this.btnResetTimers_Click); 
            this.btnStopTimers.Click                += new EventHandler(this.btnStopTimers_Click); 


            // Both step buttons share one Click handler, so that handler must tell them apart by
            // sender.
            this.btnStepUp.Click              += new EventHandler(this.btnStep_Click); 
            this.btnStepDown.Click            += new EventHandler(this.btnStep_Click); 
            // The ramp buttons get MouseDown and MouseUp instead of Click, so their handlers see
            // both the press and the release.
            this.btnRampUp.MouseDown          += new MouseEventHandler(this.btnRamp_MouseDown);
            this.btnRampUp.MouseUp            += new MouseEventHandler(this.btnRamp_MouseUp);
            this.btnRampDown.MouseDown        += new MouseEventHandler(this.btnRamp_MouseDown);
            this.btnRampDown.MouseUp          += new MouseEventHandler(this.btnRamp_MouseUp);

            // The three ramp-type radio buttons share one handler; ResyncToModel sets them with
            // m_bIgnoreEvents raised.
            this.rbRampAmplitude.CheckedChanged   += new EventHandler(this.rbRamp_CheckedChanged);
            this.rbRampFrequency.CheckedChanged   += new EventHandler(this.rbRamp_CheckedChanged);
            this.rbRampPhase.CheckedChanged       += new EventHandler(this.rbRamp_CheckedChanged);


            
            // Grid events are wired only after InitializeGrids has run, so the initial layout work
            // does not reach these handlers.
            this.gridCPSources.PushButtonClick    += new GridCellPushButtonClickEventHandler(this.gridCPSources_PushButtonClick);
            this.gridCPSources.CurrentCellChanged += new EventHandler(this.gridCPSources_CurrentCellChanged);
            this.gridStepRampPulse.LostFocus      += new EventHandler(this.gridStepRampPulse_LostFocus);
            this.gridCPSources.LostFocus          += new EventHandler(this.gridCPSources_LostFocus);
            
            
            // set up LN/LP
            this.m_achkLN = new CheckBoxAdv[]
            {
                this.chkLN1, this.chkLN2, this.chkLN3, this.chkLN4, 
                this.chkLN5, this.chkLN6, this.chkLN7, this.chkLN8
            };

            this.m_achkLP = new CheckBoxAdv[]
            {
                this.chkLP1, this.chkLP2, this.chkLP3, this.chkLP4, 
                this.chkLP5, this.chkLP6, this.chkLP7, this.chkLP8
            };
            // The i counter doubles on each pass, giving LP1..LP8 the tags 1, 2, 4, ... 128.
            // ResyncToModel ANDs these tags with LPManualStateFlags. The loop is bounded by the LP
            // array but also indexes the LN array, so both arrays must stay the same length.
            for (int i = 1, ix = 0; ix < this.m_achkLP.Length; ix++)
            {
                // Both boxes are cleared before the CheckedChanged handler is attached, so this
                // reset does not fire ControlPanelOverview_LpCheckedChanged.
                this.m_achkLN[ix].Checked = this.m_achkLP[ix].Checked = false;
                this.m_achkLP[ix].CheckedChanged += new EventHandler(this.ControlPanelOverview_LpCheckedChanged);
                this.m_achkLP[ix].Tag = i;
                i *= 2;
            }
            
            this.chkManualLP.CheckedChanged += new EventHandler(this.chkManualLP_CheckedChanged); 

            // Starts at zero to match the LP boxes that were just cleared.
            this.m_iLpStateFlags = 0;


            // adjust group box widths to grid
            this.gridTimers.Left = 5;
            // With the timers grid placed at Left 5, this width leaves a 5 pixel margin on both
            // sides. For example, a 300 pixel grid ends at Right 305, so both group boxes become
            // 310 wide.
            this.grpMetering.Width = this.grpTimerResults.Width = this.gridTimers.Right + 5;
            // Must follow the creation of m_oProgressAddIn, because InitializeLiterals writes to
            // the add-in's step and ramp labels.
            this.InitializeLiterals();
        }
        

        /// <summary>
        /// Each grid's changes sit between BeginUpdate and EndUpdate(true), so the grid is laid out
        /// and repainted once per block instead of after every property set.
        /// </summary>
        private void InitializeGrids()
        {
            // adjust Sources grid to fit
            this.gridCPSources.BeginUpdate();
            this.gridCPSources.UseNewLayoutApproach = true; // Must be set before other things to speed-up!

            this.gridStepRampPulse.DropDownRowCount = ENO;
            // Hiding header row 0 and column 0 means every cell address used in this class starts
            // at 1.
            this.gridCPSources.HideCols[0] = this.gridCPSources.HideRows[0] = true;
            this.gridCPSources.MaxRows = IMM;
            // Rows 1 to 3 hold the title and column headers written by InitializeLiterals and stay
            // frozen while source rows, which start at row 4, scroll.
            this.gridCPSources.Rows.FrozenCount = 3;
            this.gridCPSources.ColWidths[UDN] = ENO;

            // The resource name must match the embedded name exactly; a missing resource gives a
            // null stream, and the Bitmap constructor then throws.
            Bitmap thunderbolt = new Bitmap(typeof(ControlPanelOverview).Assembly.GetManifestResourceStream("Obsaro.PSLib.image.Energize.bmp"));
            // Magenta pixels in the energize bitmap become transparent so the cell background
            // shows through.
            thunderbolt.MakeTransparent(Color.Magenta);
            this.gridCPSources[2, HOT].BackgroundImage = thunderbolt;
            this.gridCPSources[2, HOT].ImageSizeMode  = GridImageSizeMode.CenterImage;
            this.gridCPSources.DropDownRowCount = ENO;
            // The last row's columns 11 and 12 start enabled; ResyncSourcesGrid later ties column
            // 12 to HasSavedSources.
            this.gridCPSources[this.gridCPSources.RowCount, 12].Enabled =
            this.gridCPSources[this.gridCPSources.RowCount, 11].Enabled = true;
            this.gridCPSources.Properties.BackgroundColor = Color.AliceBlue;
            this.gridCPSources.EndUpdate(true);

            // adjust Step/Ramp grid to fit
            this.gridStepRampPulse.BeginUpdate();
            this.gridStepRampPulse.ForceGridToExactSize = true;
            this.gridStepRampPulse.DropDownRowCount = ENO;
            this.gridStepRampPulse.HideCols[0] = this.gridStepRampPulse.HideRows[0] = true;
            this.gridStepRampPulse.EndUpdate(true);


            // adjust Timers grid to fit
            this.gridTimers.BeginUpdate();
            this.gridTimers.HideCols[0] = this.gridTimers.HideRows[0] = true;
            this.gridTimers.ForceGridToExactSize = true;
            for (int i = 0; i < 8; i++)
            {
                // Each timer takes two columns, so the numbers 1 to 8 go into odd columns 1, 3,
                // ... 15: i = 0 writes 1 into column 1 and i = 7 writes 8 into column 15.
                this.gridTimers.SetCellValue(1, 1 + (i * 2), i + 1);
            }
            // Integer arithmetic gives 6/5 of the default height: a default of 20 pixels becomes
            // 24, and 21 becomes 25 (126 / 5 truncated).
            this.gridTimers.RowHeights[1] = (this.gridTimers.DefaultRowHeight * 6) / 5;
            this.gridTimers.EndUpdate(true);

            // adjust Metering grid to fit
            this.gridMetering.BeginUpdate();
            this.gridMetering.HideCols[0] = this.gridMetering.HideRows[0] = true;
            this.gridMetering.ForceGridToExactSize = true;
            // The total width of columns 1 to 8 is captured right after layout, before any test
            // data is bound.
            this.m_iMeteringGridWidth = this.gridMetering.ColWidths.GetTotal(1, 8);
            this.gridMetering.EndUpdate(true);
        }

        /// <summary>
        /// Header text uses the same columns that ResyncSourcesGrid fills per source: row 3 puts
        /// Phase over column 11 and Frequency over column 12, where each source's phase and
        /// frequency values go.
        /// </summary>
        private void InitializeLiterals()
        {
            this.gridCPSources.SetCellValue(1,       1,    SR.CPgrid_Title);
            this.gridCPSources.SetCellValue(2,       1,    SR.CPgrid_Name);
            this.gridCPSources.SetCellValue(2,       2,    SR.CPgrid_Label);
            this.gridCPSources.SetCellValue(2,       3,    SR.CPgrid_Color);
            this.gridCPSources.SetCellValue(2,       5,    SR.CPgrid_DC);
            this.gridCPSources.SetCellValue(2,       6,    SR.CPgrid_Range);
            this.gridCPSources.SetCellValue(2,       AMP,  SR.CPgrid_BaseF);
            this.gridCPSources.SetCellValue(3,       AMP,  SR.CPgrid_Amplitude);
            this.gridCPSources.SetCellValue(3,       12,   SR.CPgrid_Frequency);
            this.gridCPSources.SetCellValue(3,       11,   SR.CPgrid_Phase);
            this.gridCPSources.SetCellValue(2,       ENO,  SR.CPgrid_EnableOut);
            this.gridCPSources.SetCellValue(2,       8,    SR.CPgrid_EnableStepRamp);
            this.gridCPSources.SetCellValue(2,       IMM,  SR.CPgrid_Immediate);

            // These jumper-row captions go to whatever row m_ixRowJumpers holds when this runs;
            // ResyncSourcesGrid recomputes that row from the source count.
            this.gridCPSources.SetCellValue(this.m_ixRowJumpers, 1,    SR.CPgrid_Jumpers);
            this.gridCPSources.SetCellValue(this.m_ixRowJumpers, IMM,  SR.CPgrid_EnableOutAll);

            // Button cells get their text from Description rather than from a cell value.
            this.gridCPSources[1,                   UDN].Description = SR.CP_BtnShowOverlay;
            this.gridCPSources[this.m_ixRowJumpers, 8].Description   = F6.LocalizedStrings.SR.BtnPhaseRotate;
            this.gridCPSources[this.m_ixRowJumpers, 11].Description  = SR.CP_BtnSave;
            this.gridCPSources[this.m_ixRowJumpers, 12].Description  = SR.CP_BtnRestore;


            this.gridStepRampPulse[1, 2].Text = SR.CPTestOv_Fine;
            this.gridStepRampPulse[1, 3].Text = SR.CPTestOV_Coarse;

            this.gridStepRampPulse[2, 1].Text = SR.CPTestOv_Step;
            this.gridStepRampPulse[3, 1].Text = SR.CPTestOv_Rate;
            this.gridStepRampPulse[5, 1].Text = SR.CPTestOv_StopOnSense;
            this.gridStepRampPulse[6, 1].Text = SR.CPTestOv_PulseDuration;


            this.btnSystemOut.Text  = SR.CP_BtnSystemOutOn;
            this.btnStopAll.Text    = SR.CP_BtnAbort;
            this.btnResetTimers.Text = SR.CP_BtnReset;
            this.btnStopTimers.Text = SR.CP_BtnStopTimers;
            this.btnSave.Text       = SR.CP_BtnSave;
            this.btnPulse.Text      = SR.CP_BtnPulse;

            this.m_oProgressAddIn.lblStep.Text = SR.CPTestOv_Step;
            this.m_oProgressAddIn.lblRamp.Text = SR.CPTestOv_Ramp;
            this.rbRampAmplitude.Text = SR.CPgrid_Amplitude;
            this.rbRampFrequency.Text = SR.CPgrid_Frequency;
            this.rbRampPhase.Text     = SR.CPgrid_Phase;
            this.rbFine.Text   = SR.CPTestOv_Fine;
            this.rbCoarse.Text = SR.CPTestOV_Coarse;

            this.chkManualLP.Text = SR.CPTestOv_Manual;
            this.chkBatteryOff.Text = SR.CP_BatteryOffDisconnect;

            this.grpTimerStatus.Text    = SR.CPTestOv_TimerStatus;
            this.grpApplyTo.Text        = SR.CPTestOv_ApplyTo;
            this.grpIOStates.Text       = SR.CPTestOv_GrpIOTitle;
            this.grpTimerResults.Text   = SR.CPTestOv_TimerValues;
            this.grpStepRampPulse.Text  = SR.CPTestOv_StepRampPulseTitle;
            this.grpMetering.Text       = SR.CPTestOv_Metering;

            // The timer status label starts at the localized Idle value of EPtTimerStatus.
            this.lblTimersStatus.Text   = F6Shared.Localizer.EnumString(typeof(EPtTimerStatus), EPtTimerStatus.Idle);
            this.chkMeteringEnabled.Text= SR.CPTestOv_Enabled;
            this.gridMetering[1, 1].Text = SR.CPTestOv_TargInput;
            this.gridMetering[1, 4].Text = SR.CPTestOv_MeasInput;
            this.gridMetering[1, 7].Text = SR.CPTestOv_MeasOut;
        }

        protected override void ResyncToModel()
        {
            // The old step is captured before m_oTest is replaced, so the later comparison can
            // tell whether CPTest changed.
            ControlPanelStep oCPTestOld = this.CPTest;

            if (this.m_oTest != this.F6Dispatcher.Test)
            {
                // Action stacks are reset only when the dispatcher holds a different test object;
                // a resync of the same test keeps them.
                this.ResetActionStacks();
            }
            this.m_oTest = this.F6Dispatcher.Test;

            // With no test, the method returns before touching the overlay, the subscription or
            // any control, so they keep their previous contents.
            if (this.m_oTest == null) { return; }

            // update overlay for new test
            if (this.m_oOverlay != null)
            {
                // The overlay receives the new step before its own resync, so it reads the current
                // test.
                this.m_oOverlay.CPTest = this.CPTest;
                this.m_oOverlay.ResyncToModel();
            }

            if (oCPTestOld != this.CPTest) // new test
            {
                if (oCPTestOld != null)
                {
                    // Removal with a fresh delegate works because delegate equality compares
                    // target and method. Without this line the old step would keep raising status
                    // changes into this panel.
                    oCPTestOld.ControlPanelStatusChanged -= new ControlPanelStep.ControlPanelStatusChangedEventHandler(this.test_ControlPanelStatusChanged);
                }

                // Subscribes only when the step object changes, so repeated resyncs of the same
                // step never add duplicate handlers.
                this.CPTest.ControlPanelStatusChanged += new ControlPanelStep.ControlPanelStatusChangedEventHandler(this.test_ControlPanelStatusChanged);
                
                this.ResetIOIndicators();
            }

            this.AdjustTest(this.m_oTest);
            this.BuildGridSourceMenu();

            this.ResyncSingleGridToModel(this.gridCPSources, false, this.m_oTest == oCPTestOld);
            this.ResyncSingleGridToModel(this.gridStepRampPulse, false);
            this.ResyncSingleGridToModel(this.gridTimers, false);
            this.ResyncSingleGridToModel(this.gridMetering, false);

            this.chkMeteringEnabled.Checked = this.CPTest.IsMeteringEnabled;

            this.chkManualLP.Checked    = this.CPTest.IsManualControlLP;
            for (int i = 0; i < this.m_achkLP.Length; i++)
            {
                // Each box is checked when its tag bit is set. For example, flags 5 (binary 101)
                // check LP1 (tag 1) and LP3 (tag 4) and leave the rest unchecked.
                this.m_achkLP[i].Checked = (this.CPTest.LPManualStateFlags & (int)this.m_achkLP[i].Tag) > 0;
            }
            // Column 8 of the last row holds the phase-rotate button, whose caption
            // InitializeLiterals sets as a cell Description.
            this.gridCPSources[this.gridCPSources.RowCount, 8].Enabled = this.CPTest.CanPhaseRotate;

            this.m_bIgnoreEvents = true; // don't change the step-ramp type because of Radio Button updates
            // Any other StepRampType value leaves all three radio buttons as they were.
            switch (this.CPTest.StepRampType)
            {
                case EFpApplyChangeTo.Amplitude: this.rbRampAmplitude.Checked = true; break;
                case EFpApplyChangeTo.Frequency: this.rbRampFrequency.Checked = true; break;
                case EFpApplyChangeTo.Phase:     this.rbRampPhase.Checked     = true; break;
            }

            this.m_bIgnoreEvents = false;

            // Visual cues and layout run last, after every control holds its model value.
            this.UpdateVisualCues();
            this.LayoutThisPanel();

        }

        /// <summary>
        /// Dispatch is by grid reference. Any grid that is not the sources, step/ramp/pulse or
        /// metering grid falls to ResyncTimersGrid. bPreserveColumnWidths is used only for the
        /// sources grid.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            if (oGrid == this.gridCPSources)
            {
                this.ResyncSourcesGrid(bPreserveColumnWidths);
            }
            else if (oGrid == this.gridStepRampPulse)
            {
                this.ResyncStepRampPulseGrid();
            }
            else if (oGrid == this.gridMetering)
            {
                this.ResyncMeteringGrid();
            }
            else
            {
                this.ResyncTimersGrid();
            }
        }

        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            // The base handler runs first; the pulse duration cell is rebuilt only for the UI time
            // setting item.
            base.HandlePreferencesChanged(e);

            if (this.CPTest != null && CPTest.PulseDuration_ms != double.MinValue)
            {
                // Testing the type before the cast lets items of other types skip the block
                // instead of throwing on the unboxing cast.
                if (e.Item is EPreferenceItem && (EPreferenceItem)e.Item == EPreferenceItem.UI_TIME_SETTING)
                {
                    this.SetupPulseDurationCell();
                }

            }
        }

        private void ResyncSourcesGrid(bool bPreserveColumnWidths)
        {
            GridColWidthCollection oWidths = null;

            // Returns before any binding when there is no test, leaving the grid as it was.
            if (this.m_oTest == null) { return; }

            // ColWidthEntries is read before SetSources and written back after it, so the user's
            // column widths survive the resize.
            if (bPreserveColumnWidths)
            {
                oWidths = this.gridCPSources.ColWidthEntries;
            }

            int iNoOfSources = this.SetSources(this.CPTest.Sources.Count);

            if (bPreserveColumnWidths)
            {
                this.gridCPSources.ColWidthEntries = oWidths;
            }
            // Source rows start at row 4, and the jumper row sits two rows past the last source.
            // For example, 3 sources fill rows 4 to 6, giving iRowSourceEnd 6 and jumper row 8.
            int iRowSourceEnd   = 4 + iNoOfSources - 1;
            this.m_ixRowJumpers = 4 + iNoOfSources + 1;

            // Styles cover only the source rows: column 1 (channel), column 5 (DC) and column 12
            // (frequency).
            this.gridCPSources.SetBaseStyle(EGridBaseStyle.BrushAmber, GridRangeInfo.Cells(4, 1, iRowSourceEnd, 1));
            this.gridCPSources.SetBaseStyle(EGridBaseStyle.BrushAmberBackground, GridRangeInfo.Cells(4, 5, iRowSourceEnd, 5));
            this.gridCPSources.SetBaseStyle(EGridBaseStyle.BrushAmberGrn, GridRangeInfo.Cells(4, 12, iRowSourceEnd, 12));

            this.gridCPSources.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Cells(4, 1, this.gridCPSources.RowCount, IMM));

            this.SetupBaseFrequencyCell();

            // SaveEnhancedRatings and RestoreEnhancedRatings bracket the per-source bindings and
            // must stay paired around the loop.
            this.SaveEnhancedRatings();

            // The loop uses the count returned by SetSources to index both SourceInfos and
            // Sources, so each must hold at least that many entries.
            for (int i = 0; i < iNoOfSources; i++)
            {
                int iRow = 4 + i;
                ControlPanelSourceStateInfo oCPInfo = this.CPTest.SourceInfos[i];
                Source oSrc = this.CPTest.Sources[i];

                // contents
                this.gridCPSources.SetPopupMenuBinding(iRow, 1, this, i, oSrc, "ChannelID", this.m_oGridSourcesMenu);
                this.gridCPSources.SetTextBinding(iRow, 2, this, i, oSrc, "Label");
                this.gridCPSources.DrawColorSwatchCell(iRow, 3, oSrc.DisplayColor);
                this.gridCPSources.SetButtonBinding(iRow, 4, this, i, ECustomCellModel.ButtonBarColor, "SelectColor");
                this.gridCPSources.SetCheckBoxBinding(iRow, 5, this, i, oSrc, "ForceDCSource");
                // The DC check box is disabled while the test is connected.
                this.gridCPSources.SetCellDisabled(iRow, 5, this.CPTest.IsConnected);
                this.gridCPSources.SetCheckBoxBinding(iRow, 8, this, null, oCPInfo, "IncludeInRampSet");

                this.SetupAmplitude(this.gridCPSources, iRow, AMP, this, oCPInfo, oSrc, this.GetMaxAmplitudeForSelectedRange(oSrc));
                this.SetupPhase(this.gridCPSources, iRow, 11, this, null, oCPInfo, oSrc);

                // For a DC source, column 12 shows the DC symbol, and the UDN cell loses its
                // validation and is disabled. Otherwise the UDN cell becomes a decimal spin cell
                // bound to the source's Frequency.
                if (oSrc.ForceDCSource)
                {
                    this.gridCPSources.SetCellValue(iRow, 12, CysaRo.LocalizedStrings.SR.DC_SYMB);
                    this.gridCPSources.ResetValidation(iRow, UDN);
                    this.gridCPSources.SetCellDisabled(iRow, UDN, true);
                }
                else
                {
                    this.gridCPSources.SetCellDisabled(iRow, UDN, false);

                    float fBaseFreq = ((float)this.CPTest.BaseFrequency.CurrentValue);
                    // The spin cell receives the base frequency and twenty times it; for a 50 Hz
                    // base that is 50 and 1000.
                    this.gridCPSources.MakeDecimalSpinCell(iRow, UDN, fBaseFreq, (20.0f * fBaseFreq), fBaseFreq, fBaseFreq, false, 1);
                    this.gridCPSources.SetDecimalBinding(iRow, UDN, this, null, oCPInfo, "Frequency", "");
                    this.gridCPSources.SetCellValue(iRow, 12, oCPInfo.Frequency.CurrentValue, "0.#### Hz"); // 0.#### is the standard formatting string for frequency throughout F6
                }

                this.gridCPSources.SetCheckBoxBinding(iRow, ENO, this, null, oCPInfo, "SourceEnabled");

                this.SetupImmediateCellPushbutton(i);

                // Any disabled source clears AllSourcesEnabled; this loop never sets it back to
                // true.
                if (!oCPInfo.SourceEnabled) { this.AllSourcesEnabled = false; }

                // The range text is used both as cell text and as its tooltip, so text cut off by
                // the ellipsis trimming can still be read in full.
                string sRange = base.BuildSourceRangeString(oSrc, true);
                this.gridCPSources.SetCellValueAndTip(iRow, 6, sRange, sRange);
                this.gridCPSources.SetButtonBinding(iRow, 7, this, i, ECustomCellModel.ButtonBarColor, "RangesMenu");

            }
            this.RestoreEnhancedRatings();

            this.ResyncPhasor();

            // jumper row
            this.gridCPSources.SetTextBinding(this.m_ixRowJumpers, 2, this, null, this.m_oTest, "Jumpers");
            this.gridCPSources.SetCheckBoxBinding(this.m_ixRowJumpers, ENO, this, null, this, "AllSourcesEnabled");
            this.gridCPSources.SetCellBackColor(this.m_ixRowJumpers, ENO, this.BackColor);
            // The restore button in column 12 is enabled only when the test has saved sources.
            this.gridCPSources[this.gridCPSources.RowCount, 12].Enabled = this.CPTest.HasSavedSources;
        }

        private void ResyncPhasor()
        {
            // The control panel state infos are copied into a list of their base type
            // SourceStateInfo, the element type the phasor control takes.
            List<ControlPanelSourceStateInfo> oCPStateInfoList  = new List<ControlPanelSourceStateInfo>(this.CPTest.SourceInfos);
            List<SourceStateInfo> oPhasorSourceStateInfoList    = new List<SourceStateInfo>(oCPStateInfoList.ToArray());
            this.phasor1.SetSourcesAndStateInfo(-1, this.CPTest.Sources, oPhasorSourceStateInfoList);
        }

        private void ResyncStepRampPulseGrid()
        {
            // The ramp radio buttons choose the display format: phase uses PHASE_RAMP_FORMAT,
            // frequency uses "0.#### Hz", and amplitude or no selection uses
            // AMPLITUDE_RAMP_FORMAT.
            string format = (rbRampPhase.Checked ? PHASE_RAMP_FORMAT : (rbRampFrequency.Checked ? "0.#### Hz" : AMPLITUDE_RAMP_FORMAT));
            this.gridStepRampPulse.SetDecimalBinding(2, 2, this, null, this.CPTest, "StepDelta", format);
            this.gridStepRampPulse.SetDecimalBinding(2, 3, this, null, this.CPTest, "StepCoarse", format);
            // Rate cells add "/s" to the chosen format; in frequency mode, for example, they show
            // "0.#### Hz/s".
            this.gridStepRampPulse.SetDecimalBinding(3, 2, this, null, this.CPTest, "RampRate", format + "/s");
            this.gridStepRampPulse.SetDecimalBinding(3, 3, this, null, this.CPTest, "RampCoarse", format + "/s");
            // The auto-sense cell binds AutoSenseInput as an index into m_cAutosenseList,
            // following the order built in InitializePanel.
            this.gridStepRampPulse.SetChoiceListIndexBinding(5, 2, this, null, this.CPTest, "AutoSenseInput", this.m_cAutosenseList);
            this.SetupPulseDurationCell();
        }


    }
}
