/*
 * Handles part of the PsmParameters form: keyboard, tooltip and F1 help setup, showing and placing
 * the F6 buttons and SIR combos, dragging the fault and tap markers on the figure, and copying
 * every tab's controls and sheets into _psmDataObject. Mouse handling is a three-step cycle:
 * MouseDown hit-tests the markers and sets drawPsm.onFault and drawPsm.onTap, MouseMove only
 * changes the cursor and repaints, and MouseUp reads those flags to move the markers through
 * drawPsm, update the position text boxes, repaint, call Calculate and set valueChanged.
 * WritePSMDataObject runs only while fireEvent is true; it writes the general settings and then
 * calls the impedance, fault, relay and load-flow readers in that order. Numeric text is parsed
 * with Convert, so text that is not a number throws FormatException and stops the write partway.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Runtime;
using System.Text;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.FControl.PowerSystemModelControls;

namespace Obsaro.Forms
{
    public partial class PsmParameters
    {
        #region Tab
        // Process key from tab control for spread sheet.  Disable the tab process key
        // in spread sheet to allow next control to work properly.
        //
        private void disableSpreadProcessTab(FpSpread sprCtrl)
        {
            // Assign none action for keystroke
            InputMap tabMap = sprCtrl.GetInputMap(InputMapMode.WhenAncestorOfFocused);
            // Mapping Tab to SpreadActions.None in the WhenAncestorOfFocused map stops the sheet
            // from using Tab to move between cells, so the key moves focus to the next control on
            // the form.
            tabMap.Put(new Keystroke(Keys.Tab, Keys.None), SpreadActions.None);
            tabMap = sprCtrl.GetInputMap(InputMapMode.WhenAncestorOfFocused);
            // Shift+Tab is mapped the same way so that reverse focus movement also leaves the
            // sheet.
            tabMap.Put(new Keystroke(Keys.Tab, Keys.Shift), SpreadActions.None);
        }
        #endregion

        #region ToolTip
        /// <summary>
        /// Each call builds a new ToolTip component and gives the four F6 buttons and three SIR
        /// combos their texts, so it is meant to run once during form setup.
        /// </summary>
        private void ToolTip()
        {
            String ToolTipF6CP;
            ToolTipF6CP = "F6 Control Panel";
            String ToolTipSourceImpedence;
            ToolTipSourceImpedence = "Select Source Impedence";  

            System.Windows.Forms.ToolTip ctlToolTip = new System.Windows.Forms.ToolTip();
            // The delays are in milliseconds: a tip appears after half a second of hovering, stays
            // up for three seconds, and waits one second before another tip shows when the pointer
            // moves to a different control.
            ctlToolTip.AutoPopDelay = 3000;
            ctlToolTip.InitialDelay = 500;
            ctlToolTip.ReshowDelay = 1000;

            ctlToolTip.SetToolTip(this.cmdAF6CP, ToolTipF6CP);
            ctlToolTip.SetToolTip(this.cmdBF6CP, ToolTipF6CP);
            ctlToolTip.SetToolTip(this.cmdCF6CP, ToolTipF6CP);
            ctlToolTip.SetToolTip(this.cmdDF6CP, ToolTipF6CP);

            ctlToolTip.SetToolTip(this.cboSIRS1, ToolTipSourceImpedence);
            ctlToolTip.SetToolTip(this.cboSIRS2, ToolTipSourceImpedence);
            ctlToolTip.SetToolTip(this.cboSIRS3, ToolTipSourceImpedence);
     
        }
        #endregion
        #region ContexHelper
        /// <summary>
        /// Registers the same help string on every listed control through one new HelpProvider, so
        /// pressing F1 on any of them shows that text.
        /// </summary>
        private void ContexHelper()
        {
            String Help;
            Help = "HelpText";

            HelpProvider hlpProvider = new HelpProvider();

            hlpProvider.SetHelpString(this.cmdAF6CP, Help);
            // SetShowHelp(true) is what makes F1 show the string; without it the string is stored
            // but never displayed.
            hlpProvider.SetShowHelp(this.cmdAF6CP, true);
            hlpProvider.SetHelpString(this.cmdBF6CP, Help);
            hlpProvider.SetShowHelp(this.cmdBF6CP, true);
            hlpProvider.SetHelpString(this.cmdCF6CP, Help);
            hlpProvider.SetShowHelp(this.cmdCF6CP, true);
            hlpProvider.SetHelpString(this.cmdDF6CP, Help);
            hlpProvider.SetShowHelp(this.cmdDF6CP, true);
            hlpProvider.SetHelpString(this.cboSIRS1, Help);
            hlpProvider.SetShowHelp(this.cboSIRS1, true);
            hlpProvider.SetHelpString(this.cboSIRS2, Help);
            hlpProvider.SetShowHelp(this.cboSIRS2, true);
            hlpProvider.SetHelpString(this.cboSIRS3, Help);
            hlpProvider.SetShowHelp(this.cboSIRS3, true);
            hlpProvider.SetHelpString(this.txtCT1, Help);
            hlpProvider.SetShowHelp(this.txtCT1, true);
            hlpProvider.SetHelpString(this.txtCT2, Help);
            hlpProvider.SetShowHelp(this.txtCT2, true);
            hlpProvider.SetHelpString(this.txtPT1, Help);
            hlpProvider.SetShowHelp(this.txtPT1, true);
            hlpProvider.SetHelpString(this.txtPT2, Help);
            hlpProvider.SetShowHelp(this.txtPT2, true);
            hlpProvider.SetHelpString(this.txtSystemVoltageR, Help);
            hlpProvider.SetShowHelp(this.txtSystemVoltageR, true);
            hlpProvider.SetHelpString(this.txtSystemVoltageX, Help);
            hlpProvider.SetShowHelp(this.txtSystemVoltageX, true);
            hlpProvider.SetHelpString(this.cboSystemFrequency, Help);
            hlpProvider.SetShowHelp(this.cboSystemFrequency, true);
            hlpProvider.SetHelpString(this.txtTtapPostion, Help);
            hlpProvider.SetShowHelp(this.txtTtapPostion, true);
            hlpProvider.SetHelpString(this.cboFaultElement, Help);
            hlpProvider.SetShowHelp(this.cboFaultElement, true);
            hlpProvider.SetHelpString(this.cboFaultType, Help);
            hlpProvider.SetShowHelp(this.cboFaultType, true);
            hlpProvider.SetHelpString(this.chkFaultLoadFlow, Help);
            hlpProvider.SetShowHelp(this.chkFaultLoadFlow, true);
            hlpProvider.SetHelpString(this.txtFaultLocation, Help);
            hlpProvider.SetShowHelp(this.txtFaultLocation, true);
            hlpProvider.SetHelpString(this.chkRelayLoadFlow, Help);
            hlpProvider.SetShowHelp(this.chkRelayLoadFlow, true);
            hlpProvider.SetHelpString(this.txtZfg, Help);
            hlpProvider.SetShowHelp(this.txtZfg, true);
            hlpProvider.SetHelpString(this.txtDegree, Help);
            hlpProvider.SetShowHelp(this.txtDegree, true);
            hlpProvider.SetHelpString(this.txtZFOhm, Help);
            hlpProvider.SetShowHelp(this.txtZFOhm, true);
            hlpProvider.SetHelpString(this.txtZFDeg, Help);
            hlpProvider.SetShowHelp(this.txtZFDeg, true);
        }
        #endregion

        #region Button--Combo--Location
        /// <summary>
        /// Each flag is copied straight into Visible for the matching F6 button A to E, so callers
        /// must pass all five flags every time.
        /// </summary>
        internal void SetButtonVisibility(bool buttonA, bool buttonB, bool buttonC, bool buttonD,bool buttonE)
        {
            cmdAF6CP.Visible = buttonA;
            cmdBF6CP.Visible = buttonB;
            cmdCF6CP.Visible = buttonC;
            cmdDF6CP.Visible = buttonD;
            cmdEF6CP.Visible = buttonE;
        }

        /// <summary>
        /// Each flag is copied straight into Visible for the matching source-impedance combo.
        /// </summary>
        internal void SetComboVisibility(bool SIR1, bool SIR2, bool SIR3)
        {
            cboSIRS1.Visible = SIR1;
            cboSIRS2.Visible =SIR2;
            cboSIRS3.Visible =SIR3;
        }

        /// <summary>
        /// The point is in pixels, relative to the client area of the button's parent container.
        /// </summary>
        internal void SetButtonLocation(Button F6CPButton, int xPosition, int yPosition)
        {
            F6CPButton.Location = new Point(xPosition, yPosition);
        }

        /// <summary>
        /// Same as SetButtonLocation, but for one of the SIR combos.
        /// </summary>
        internal void SetComboLocation(ComboBox SIRcombo, int xPosition, int yPosition)
        {
            SIRcombo.Location = new Point(xPosition, yPosition);
        }
        #endregion

        #region Fault Configuration PSM 500 Scheme
        /// <summary>
        /// Sets fault location to PSM500
        /// </summary>
        internal void SetFaultOn(FaultElement faultAt)
        {
           
            // Selection works by position: combo item itemIndex must line up with entry itemIndex
            // of faultElementList, because the loop counts over the data list but reads the
            // combo's Items. The loop does not stop at the first match, so if several items carry
            // the same ItemId, the last one stays selected.
            for (int itemIndex = 0; itemIndex < _psmDataObject.faultPS.faultElementList.Count; itemIndex++)
            {
                try
                {

                    if (((ComboBoxItem)cboFaultElement.Items[itemIndex]).ItemId == faultAt)
                    {
                        // Changing SelectedIndex raises the combo's SelectedIndexChanged event, so
                        // any handler on cboFaultElement runs from here.
                        cboFaultElement.SelectedIndex = itemIndex;
                    }
                }
                catch (IndexOutOfRangeException caughtException)
                {
                    // The error is only shown in a message box; the loop then goes on with the
                    // next index.
                    MessageBox.Show(caughtException.Message);
                }
            }


        }
        #endregion

        #region picFigure
        /// <summary>
        /// All drawing is delegated to drawPsm using the event's Graphics, so every Refresh call in
        /// this file redraws from drawPsm's current marker positions.
        /// </summary>
        private void picFigure_Paint(object sender, PaintEventArgs e)
        {
            {
                drawPsm.DrawFigure(e.Graphics);
            }
           
        }

        /// <summary>
        /// Acts on the drag that MouseDown started, depending on which flags MouseDown set.
        /// </summary>
        private void picFigure_MouseUp(object sender, MouseEventArgs e)
        {
            xPointMouse = e.X;
            yPointMouse = e.Y;

            // Both flags are true only when the press hit the fault box and the tap box together.
            // In that case the fault is put back on the CD line and moved with the tap, so that
            // both markers stay together.
            if (drawPsm.onFault && drawPsm.onTap)
            {
                SetFaultOn(FaultElement.CDline);
                // The configuration decides whether the single-line tap point or the parallel tap
                // point is used. Any other configuration skips the switch, but the figure is still
                // refreshed and recalculated.
                int configuration = _psmDataObject.selectedConfiguration;
                switch (configuration)
                {
               
                    case Config.cBeforeTap:
                        drawPsm.CheckTapLocation(xPointMouse, yPointMouse);
                        drawPsm.faultPos.X = drawPsm.tapPosSingle.X;  //fault and tap on the same line

                        // CalculatePercentage receives the full CD line length first and the
                        // distance from the line start to the tap second, and the result is shown
                        // as the tap position.
                        txtTtapPostion.Text = drawPsm.CalculatePercentage(drawPsm.CalculateDistance(drawPsm.lineCDStartPosSingle, drawPsm.lineCDEndPosSingle), drawPsm.CalculateDistance(drawPsm.lineCDStartPosSingle, drawPsm.tapPosSingle)).ToString();
                        // The fault is configured before the tap, using the fault X that was just
                        // copied from the tap, so both are drawn at the same point.
                        drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 1);
                        drawPsm.ConfigureTap(drawPsm.tapPosSingle.X, drawPsm.tapPosSingle.Y);
                        break;

                    case Config.cParallelTap: //fault and tap on the same line
                        drawPsm.CheckTapLocation(xPointMouse, yPointMouse);
                        drawPsm.faultPos.X = drawPsm.tapPosParallel.X;

                        // Same calculation as the single-line case, but measured on the parallel
                        // CD line.
                        txtTtapPostion.Text = drawPsm.CalculatePercentage(drawPsm.CalculateDistance(drawPsm.lineCDStartPosParallel, drawPsm.lineCDEndPosParallel), drawPsm.CalculateDistance(drawPsm.lineCDStartPosParallel, drawPsm.tapPosParallel)).ToString();
                        drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 1);
                        drawPsm.ConfigureTap(drawPsm.tapPosParallel.X, drawPsm.tapPosParallel.Y);
                        break;
                }
                   
                // The repaint runs before Calculate so the figure shows the new marker positions.
                // valueChanged marks the form as edited.
                picFigure.Refresh();
                Calculate();
                valueChanged = true;
                // The early return keeps the separate fault and tap branches below from handling
                // the same release a second time.
                return;
            }
            else if (drawPsm.onFault)
            {
                // Only the fault marker was grabbed, so it follows the release point.
                RedrawFault(xPointMouse, yPointMouse);
                picFigure.Refresh();
                Calculate();
                valueChanged = true;
            }
            // This is a separate if, not an else, but both flags being true already returned
            // above, so at most one of the two branches runs.
            if (drawPsm.onTap)
            {
                // If the fault is on the CD line when the tap is dragged, the fault is moved onto
                // the tap branch first. Its position becomes the tap point, and faultLocation is
                // recomputed for that branch.
                if (drawPsm.faultAt == Config.cFaultOnCD)
                {
                    //check for before 
                    switch (_psmDataObject.selectedConfiguration)
                    {
                        case Config.cBeforeTap:
                            drawPsm.faultAt = Config.cFaultOnTapSingle;
                            drawPsm.faultPos = drawPsm.tapPosSingle;
                            _psmDataObject.faultPS.faultLocation = Convert.ToSingle(drawPsm.CalculateFaultPercent(Config.cBeforeTap));
                            break;
                        case Config.cParallelTap:
                            drawPsm.faultAt = Config.cFaultOnTapParallel;
                            drawPsm.faultPos = drawPsm.tapPosParallel;
                            _psmDataObject.faultPS.faultLocation = Convert.ToSingle(drawPsm.CalculateFaultPercent(Config.cParallelTap));
                            break;
                    }
                    // Shows the recomputed location in the fault tab so the text box matches the
                    // data object.
                    txtFaultLocation.Text = Convert.ToString(_psmDataObject.faultPS.faultLocation);
                }            
                // The tap marker is moved after any fault reassignment so that both are redrawn
                // together.
                RedrawTap(xPointMouse, yPointMouse);                
                picFigure.Refresh();
                Calculate();
                valueChanged = true;
            }
        }      

        /// <summary>
        /// Shows a cross cursor while the pointer is over a draggable marker. The fault box is X
        /// from faultPos.X−2 to +2 and Y from −5 to +15; for example, with faultPos (100, 40) it
        /// covers X 98–102 and Y 35–55.
        /// </summary>
        private void picFigure_MouseMove(object sender, MouseEventArgs e)
        {
                     
           if ((e.X >= drawPsm.faultPos.X - 2 && e.X <= drawPsm.faultPos.X + 2) &&
               (e.Y >= drawPsm.faultPos.Y - 5 && e.Y <= drawPsm.faultPos.Y + 15))          
                Cursor.Current = Cursors.Cross;

           // The tap box is X ±5 and Y −2 to +10 around the tap point, and only the tap of the
           // selected configuration is tested.
           if (((e.X >= drawPsm.tapPosSingle.X - 5 && e.X <= drawPsm.tapPosSingle.X + 5) &&
               (e.Y >= drawPsm.tapPosSingle.Y - 2 && e.Y <= drawPsm.tapPosSingle.Y + 10) &&
                (_psmDataObject.selectedConfiguration == Config.cBeforeTap)) ||
               ((e.X >= drawPsm.tapPosParallel.X - 5 && e.X <= drawPsm.tapPosParallel.X + 5) &&
               (e.Y >= drawPsm.tapPosParallel.Y - 2 && e.Y <= drawPsm.tapPosParallel.Y + 10) &&
                (_psmDataObject.selectedConfiguration == Config.cParallelTap)))
                Cursor.Current = Cursors.Cross;

           // The picture box is repainted on every mouse move, even when no marker is being
           // dragged.
           picFigure.Refresh();
        }       

        /// <summary>
        /// Sets the drag flags that MouseUp reads. Each flag is recomputed on every press, so a
        /// press away from both markers clears both.
        /// </summary>
        private void picFigure_MouseDown(object sender, MouseEventArgs e)
        {

             // Uses the same fault box as MouseMove: X ±2, Y −5 to +15.
             if ((e.X >= drawPsm.faultPos.X - 2 && e.X <= drawPsm.faultPos.X + 2) &&
               (e.Y >= drawPsm.faultPos.Y - 5 && e.Y <= drawPsm.faultPos.Y + 15))
            {
                Cursor.Current = Cursors.Cross;
                drawPsm.onFault = true;
            }
            else
                drawPsm.onFault = false;

               // && binds tighter than ||, so this reads as (single-tap box and before-tap
               // configuration) or (parallel-tap box and parallel configuration). The Y range here
               // reaches +5 below the tap point, while the hover test in MouseMove reaches +10.
               if ((e.X >= drawPsm.tapPosSingle.X - 5 && e.X <= drawPsm.tapPosSingle.X + 5) &&
               (e.Y >= drawPsm.tapPosSingle.Y - 2 && e.Y <= drawPsm.tapPosSingle.Y + 5) &&
                (_psmDataObject.selectedConfiguration == Config.cBeforeTap) ||
               ((e.X >= drawPsm.tapPosParallel.X - 5 && e.X <= drawPsm.tapPosParallel.X + 5) &&
               (e.Y >= drawPsm.tapPosParallel.Y - 2 && e.Y <= drawPsm.tapPosParallel.Y + 5) &&
                (_psmDataObject.selectedConfiguration == Config.cParallelTap)))
            
            {
                Cursor.Current = Cursors.Cross;
                drawPsm.onTap = true;
            }
            else
                drawPsm.onTap = false;

            picFigure.Refresh();
        }
        #endregion      

        #region Write to PSMDataObject
        /// <summary>
        /// Copies the form's controls into _psmDataObject. While fireEvent is false, nothing is
        /// written at all.
        /// </summary>
        private void WritePSMDataObject()
        {
            if (fireEvent)
            {
                // Index 0 means 60 and index 1 means 50. Any other index, including −1 for no
                // selection, leaves the previous frequency in place.
                if (cboSystemFrequency.SelectedIndex == 0)
                    _psmDataObject.systemFrequency = 60;
                else if (cboSystemFrequency.SelectedIndex == 1)
                    _psmDataObject.systemFrequency = 50;

                    _psmDataObject.CTNumerator = Convert.ToDouble(txtCT1.Text);
                    _psmDataObject.CTDenominator = Convert.ToDouble(txtCT2.Text);
                    _psmDataObject.PTNumerator = Convert.ToDouble(txtPT1.Text);
                    _psmDataObject.PTDenominator = Convert.ToDouble(txtPT2.Text);
                    _psmDataObject.systemVoltageRealPart = Convert.ToSingle(txtSystemVoltageR.Text);
                    _psmDataObject.systemVoltageImaginaryPart = Convert.ToSingle(txtSystemVoltageX.Text);
                // The tap position text is the value MouseUp writes from CalculatePercentage,
                // parsed back as a single.
                _psmDataObject.tapPosition = Convert.ToSingle(txtTtapPostion.Text);

                    // Index 0 turns mutual impedance on; every other index, including no
                    // selection, turns it off.
                    if (cboMutualImpedence.SelectedIndex == 0)
                        _psmDataObject.mutualImpedence = true;
                    else
                        _psmDataObject.mutualImpedence = false;

                // The section readers run in a fixed order. An exception in one of them stops the
                // later sections from being written.
                GetDataFromImpedanceTab();
                GetDataFromFaultTab();
                GetDataFromRelaysTab();
                GetDataFromLoadFlowData();
            }
        }

        #region Impedance
        private void GetDataFromImpedanceTab()
        {
            
            // The coordinate type follows the Cartesian radio button; any other state is stored as
            // Polar.
            if (optPrimaryCartesian.Checked == true)
                _psmDataObject.primary.coordinateType = Coordinate.Cartesian;
            else
                _psmDataObject.primary.coordinateType = Coordinate.Polar;

            //datawrite to primary
            for (int rowIndex = 0; rowIndex < fpsPrimary_Sheet1.Rows.Count; rowIndex++)
            {
                 // Each row's call returns the list that is stored as the primary impedance list.
                 // With zero rows, the existing list is left unchanged.
                 _psmDataObject.primary.sequenceImpedenceList = AddSpreadDataToDataObject(fpsPrimary_Sheet1, rowIndex);
            }

            // The secondary impedance gets its own coordinate option, separate from the primary
            // one.
            if (optSecondaryCartesian.Checked == true)
                _psmDataObject.secondary.coordinateType = Coordinate.Cartesian;
            else
                _psmDataObject.secondary.coordinateType = Coordinate.Polar;

            //datawrite to secondary
            for (int rowIndex = 0; rowIndex < fpsSecondary_Sheet1.Rows.Count; rowIndex++)
            {
                    // Same per-row pattern as the primary sheet, but using the secondary sheet.
                    _psmDataObject.secondary.sequenceImpedenceList = AddSpreadDataToDataObject(fpsSecondary_Sheet1, rowIndex);
            }
        }

        #endregion

        #region Fault
        private void GetDataFromFaultTab()
        {
            _psmDataObject.includeLoadFlow = chkFaultLoadFlow.Checked;
           
            // The selected combo item's ItemId becomes the selected fault element. With no
            // selection, SelectedIndex is −1 and the Items lookup throws.
            _psmDataObject.faultPS.SelectedFaultElement = ((ComboBoxItem)cboFaultElement.Items[cboFaultElement.SelectedIndex]).ItemId;

            _psmDataObject.faultPS.faultLocation = Convert.ToSingle(txtFaultLocation.Text);

                    // The fault type list is rebuilt from the combo on every write, so it always
                    // matches the combo. Each item is cast to string, so non-string items would
                    // throw InvalidCastException.
                    _psmDataObject.faultPS.faultTypeList.Clear();
                    foreach (string item in cboFaultType.Items)
                        _psmDataObject.faultPS.faultTypeList.Add(item);
                    _psmDataObject.faultPS.selectedFaultType = cboFaultType.SelectedIndex;
                    // The choice depends on the combo's displayed text. "Ph-G" writes only the
                    // ground fault values, "Ph-Ph-G" writes both the phase and ground values, and
                    // any other type writes only the phase values. Fields that are not written
                    // keep their earlier values.
                    if (cboFaultType.Text == "Ph-G")
                    {
                        _psmDataObject.faultPS.gFaultImpOrR = Convert.ToDouble(txtZfg.Text);
                        _psmDataObject.faultPS.gFaultAngOrX = Convert.ToDouble(txtDegree.Text);
                    }
                    else if (cboFaultType.Text == "Ph-Ph-G")
                    {
                        _psmDataObject.faultPS.faultImpOrR = Convert.ToDouble(txtZFOhm.Text);
                        _psmDataObject.faultPS.faultAngOrX = Convert.ToDouble(txtZFDeg.Text);
                        _psmDataObject.faultPS.gFaultImpOrR = Convert.ToDouble(txtZfg.Text);
                        _psmDataObject.faultPS.gFaultAngOrX = Convert.ToDouble(txtDegree.Text);
                    }
                    else
                    {
                        _psmDataObject.faultPS.faultImpOrR = Convert.ToDouble(txtZFOhm.Text);
                        _psmDataObject.faultPS.faultAngOrX = Convert.ToDouble(txtZFDeg.Text);
                    }
                    // The fault impedance coordinate type follows the fault Cartesian radio
                    // button.
                    if (optFaultCartesian.Checked)
                    {
                        _psmDataObject.faultPS.coordinateType = Coordinate.Cartesian;
                    }
                    else
                    {
                        _psmDataObject.faultPS.coordinateType = Coordinate.Polar;
                    }
                    // Primary or secondary units follow the fault Primary radio button.
                    if (optFaultPrimary.Checked==true)
                        _psmDataObject.faultPS.valuesIn = ValuesIn.Primary;
                    else
                        _psmDataObject.faultPS.valuesIn = ValuesIn.Secondary;
            
        }
        #endregion

        #region Relay
        private void GetDataFromRelaysTab()
        {
                // The relay list is rebuilt from scratch, one RelayLocation per row of the relay
                // sheet, in row order.
                _psmDataObject.relays.relayLocationList.Clear();
                for (int relayIndex = 0; relayIndex < fpsRelay_Sheet1.RowCount; relayIndex++)
                {
                    RelayLocation objRelay = new RelayLocation();
                    // Substring(6) drops the first six characters, so a cell reading "Relay A"
                    // gives "A". Text shorter than six characters throws
                    // ArgumentOutOfRangeException.
                    objRelay.relayLocationName = fpsRelay_Sheet1.Cells[relayIndex, 0].Text.Substring(6);//Remove 'Relay' prefix
                    // The rest of the row is copied into objRelay using the same row index.
                    AddRelayLocationsToDataObject(objRelay, relayIndex);

                    // The source list is emptied before the breaker sheets for this relay fill it
                    // through GetDataFromRelaytab.
                    objRelay.sourceList.Clear();
                   
                        if (optRelayLocationCartesian.Checked)
                        {
                            objRelay.coordinateType = Coordinate.Cartesian;
                        }
                        else
                        {
                            objRelay.coordinateType = Coordinate.Polar;
                        }
                        
                    // Names A to E pick that relay's source-breaker sheet and
                    // symmetrical-component sheet. Any other name gets no source data but is still
                    // added to the list.
                    switch (objRelay.relayLocationName)
                    {
                        case "A":
                            GetDataFromRelaytab(objRelay, fpsSourceBreakerA_Sheet1, fpsSymlCompBreakerA_Sheet1);
                            break;
                        case "B":
                            GetDataFromRelaytab(objRelay, fpsSourceBreakerB_Sheet1, fpsSymlCompBreakerB_Sheet1);
                            break;
                        case "C":
                            GetDataFromRelaytab(objRelay, fpsSourceBreakerC_Sheet1, fpsSymlCompBreakerC_Sheet1);
                            break;
                        case "D":
                            GetDataFromRelaytab(objRelay, fpsSourceBreakerD_Sheet1, fpsSymlCompBreakerD_Sheet1);
                            break;
                        case "E":
                            GetDataFromRelaytab(objRelay, fpsSourceBreakerE_Sheet1, fpsSymlCompBreakerE_Sheet1);
                            break;
                    }
                    _psmDataObject.relays.relayLocationList.Add(objRelay);
                    
                }
        }
        #endregion

        #region Load Flow
        /// <summary>
        /// Rebuilds the three load-flow lists from their sheets: element parameters, line powers
        /// and per-relay sources.
        /// </summary>
        private void GetDataFromLoadFlowData()
        {            

                if (optParametersCartesian.Checked == true)
                    _psmDataObject.loadFlow.loadFlowParameters.coordinateType = Coordinate.Cartesian;
                else
                    _psmDataObject.loadFlow.loadFlowParameters.coordinateType = Coordinate.Polar;

                    // Here a checked radio button means Secondary, the reverse of the fault tab,
                    // where the checked button means Primary.
                    if (optSrcSecondary.Checked == true)
                        _psmDataObject.loadFlow.loadFlowParameters.valuesIn = ValuesIn.Secondary;
                    else
                        _psmDataObject.loadFlow.loadFlowParameters.valuesIn = ValuesIn.Primary;

                // The element list is cleared first so that repeated writes do not add the same
                // rows twice.
                _psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList.Clear();
                for (int iLFData = 0; iLFData < fpsLoadFlowParameter_Sheet1.RowCount; iLFData++)
                {
                    LoadFlowElement objLFElements = new LoadFlowElement();
                    // The text length is used to take a suffix off the end of the name.
                    int stringLength = fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Length ;
                    // If the name contains any of the two-character tokens, its last two
                    // characters are kept; for example, "Source S2" becomes "S2". The token can
                    // appear anywhere in the name, but the last two characters are what is stored.
                    if (fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("S1") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("S2") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("S3") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("CD") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("AB") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("ET"))
                    {
                        objLFElements.elementName = fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Substring(stringLength - 2);
                    }
                    else if (fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("A") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("B") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("C") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("D") ||
                        fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Contains("E"))
                    {
                        objLFElements.elementName = fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text.Substring(stringLength - 1);
                    }
                    else
                        objLFElements.elementName = fpsLoadFlowParameter_Sheet1.Cells[iLFData, 0].Text;
                   

                    // The casts unbox Value directly, so the cell must hold a boxed double. An
                    // int, a string or an empty cell throws InvalidCastException or
                    // NullReferenceException.
                    objLFElements.magnitude = (double)fpsLoadFlowParameter_Sheet1.Cells[iLFData, 1].Value;
                    objLFElements.angle = (double)fpsLoadFlowParameter_Sheet1.Cells[iLFData, 2].Value;
                    _psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList.Add(objLFElements);
                }

                _psmDataObject.loadFlow.loadFlowPower.loadFlowPowerLinesList.Clear();
                // The loop steps by two, so only rows 0, 2, 4 and so on are read, each giving one
                // power line. The odd rows are skipped.
                for (int iPowerLineSide = 0; iPowerLineSide < fpsPower_Sheet1.RowCount; iPowerLineSide += 2)
                {
                    LoadFlowPowerLine objPowerLine = new LoadFlowPowerLine();
                    objPowerLine.lineName = fpsPower_Sheet1.Cells[iPowerLineSide, 0].Text;
                    objPowerLine.realPower = (double)fpsPower_Sheet1.Cells[iPowerLineSide, 1].Value;
                    objPowerLine.realPowerUnit = fpsPower_Sheet1.Cells[iPowerLineSide, 2].Text;
                    objPowerLine.reactivePower = (double)fpsPower_Sheet1.Cells[iPowerLineSide, 3].Value;
                    objPowerLine.reactivePowerUnit = fpsPower_Sheet1.Cells[iPowerLineSide, 4].Text;
                    // The text is compared with the localized "Lag" resource string: a match
                    // stores 0, and any other text stores 1.
                    if (fpsPower_Sheet1.Cells[iPowerLineSide, 5].Text == resClass.m_ResourceManager.GetString("Lag"))
                    {
                        objPowerLine.leadOrLag = 0;
                    }
                    else
                    {
                        objPowerLine.leadOrLag = 1;
                    }
                    _psmDataObject.loadFlow.loadFlowPower.loadFlowPowerLinesList.Add(objPowerLine);
                }

            // The relay load-flow list gets one entry per tab page whose name ends in a known
            // relay letter.
            _psmDataObject.loadFlow.loadFlowRelaysList.Clear();
            String tabName;
            foreach (TabPage loadFlowRelayTabPage in tabMainLoadFlowRelay.TabPages)
            {
                // Substring(16) drops the first sixteen characters of the tab page name, so a
                // seventeen-character name ending in "A" gives "A". Names shorter than sixteen
                // characters throw, and unmatched names are skipped.
                tabName = loadFlowRelayTabPage.Name.Substring(16);
                switch (tabName)
                {
                    case "A":

                        // The relay letter is passed to the constructor and is also set on
                        // relayName.
                        LoadFlowRelay objLFRelayData = new LoadFlowRelay("A");
                        objLFRelayData.relayName = "A";
                        if (optLoadFlowCartesian.Checked == true)
                            objLFRelayData.coordinateType = Coordinate.Cartesian;
                        else
                            objLFRelayData.coordinateType = Coordinate.Polar;
                        if (optLoadFlowCartesian.Checked)
                            objLFRelayData.coordinateType = Coordinate.Cartesian;
                        else
                            objLFRelayData.coordinateType = Coordinate.Polar;
                        objLFRelayData.sourceList.Clear();
                        // Each row of relay A's sheet becomes one Source: the name from column 0,
                        // the magnitude from column 1 and the angle from column 2, all unboxed as
                        // double.
                        for (int rowIndex = 0; rowIndex < fpsRelayA_Sheet1.RowCount; rowIndex++)
                        {
                            Source objLFInput = new Source();

                            objLFInput.sourceName = fpsRelayA_Sheet1.Cells[rowIndex, 0].Text;
                            objLFInput.Magnitude = (double)fpsRelayA_Sheet1.Cells[rowIndex, 1].Value;
                            objLFInput.angle = (double)fpsRelayA_Sheet1.Cells[rowIndex, 2].Value;
                            objLFRelayData.sourceList.Add(objLFInput);
                        }
                        _psmDataObject.loadFlow.loadFlowRelaysList.Add(objLFRelayData);
                        break;

                    case "B":
                        // Relay B repeats the relay A pattern, using relay B's own sheet.
                        LoadFlowRelay objLFRelayDataB = new LoadFlowRelay("B");
                        objLFRelayDataB.relayName = "B";
                        if (optLoadFlowCartesian.Checked)
                            objLFRelayDataB.coordinateType = Coordinate.Cartesian;
                        else
                            objLFRelayDataB.coordinateType = Coordinate.Polar;
                        objLFRelayDataB.sourceList.Clear();
                        for (int rowIndex = 0; rowIndex < fpsRelayB_Sheet1.RowCount; rowIndex++)
                        {
                            Source objLFInput = new Source();
                            objLFInput.sourceName = fpsRelayB_Sheet1.Cells[rowIndex, 0].Text;
                            objLFInput.Magnitude = (double)fpsRelayB_Sheet1.Cells[rowIndex, 1].Value;
                            objLFInput.angle = (double)fpsRelayB_Sheet1.Cells[rowIndex, 2].Value;
                            objLFRelayDataB.sourceList.Add(objLFInput);
                        }
                        _psmDataObject.loadFlow.loadFlowRelaysList.Add(objLFRelayDataB);
                        break;

                    case "C":
                        // Relay C uses the same pattern, reading fpsRelayC_Sheet1.
                        LoadFlowRelay objLFRelayDataC = new LoadFlowRelay("C");
                        objLFRelayDataC.relayName = "C";
                        if (optLoadFlowCartesian.Checked)
                            objLFRelayDataC.coordinateType = Coordinate.Cartesian;
                        else
                            objLFRelayDataC.coordinateType = Coordinate.Polar;
                        objLFRelayDataC.sourceList.Clear();
                        for (int rowIndex = 0; rowIndex < fpsRelayC_Sheet1.RowCount; rowIndex++)
                        {
                            Source objLFInput = new Source();
                            objLFInput.sourceName = fpsRelayC_Sheet1.Cells[rowIndex, 0].Text;
                            objLFInput.Magnitude = (double)fpsRelayC_Sheet1.Cells[rowIndex, 1].Value;
                            objLFInput.angle = (double)fpsRelayC_Sheet1.Cells[rowIndex, 2].Value;
                            objLFRelayDataC.sourceList.Add(objLFInput);
                        }
                        _psmDataObject.loadFlow.loadFlowRelaysList.Add(objLFRelayDataC);
                        break;

                    case "D":

                        // Relay D uses the same pattern, reading fpsRelayD_Sheet1.
                        LoadFlowRelay objLFRelayDataD = new LoadFlowRelay("D");
                        objLFRelayDataD.relayName = "D";
                        if (optLoadFlowCartesian.Checked)
                            objLFRelayDataD.coordinateType = Coordinate.Cartesian;
                        else
                            objLFRelayDataD.coordinateType = Coordinate.Polar;
                        objLFRelayDataD.sourceList.Clear();
                        for (int rowIndex = 0; rowIndex < fpsRelayD_Sheet1.RowCount; rowIndex++)
                        {
                            Source objLFInput = new Source();
                            objLFInput.sourceName = fpsRelayD_Sheet1.Cells[rowIndex, 0].Text;
                            objLFInput.Magnitude = (double)fpsRelayD_Sheet1.Cells[rowIndex, 1].Value;
                            objLFInput.angle = (double)fpsRelayD_Sheet1.Cells[rowIndex, 2].Value;
                            objLFRelayDataD.sourceList.Add(objLFInput);
                        }
                        _psmDataObject.loadFlow.loadFlowRelaysList.Add(objLFRelayDataD);
                        break;
                    case "E":

                        // Relay E uses the same pattern, reading fpsRelayE_Sheet1.
                        LoadFlowRelay objLFRelayDataE = new LoadFlowRelay("E");
                        objLFRelayDataE.relayName = "E";
                        if (optLoadFlowCartesian.Checked)
                            objLFRelayDataE.coordinateType = Coordinate.Cartesian;
                           
                        else
                            objLFRelayDataE.coordinateType = Coordinate.Polar;
                        objLFRelayDataE.sourceList.Clear();
                        for (int rowIndex = 0; rowIndex < fpsRelayE_Sheet1.RowCount; rowIndex++)
                        {
                            Source objLFInput = new Source();
                            objLFInput.sourceName = fpsRelayE_Sheet1.Cells[rowIndex, 0].Text;
                            objLFInput.Magnitude = (double)fpsRelayE_Sheet1.Cells[rowIndex, 1].Value;
                            objLFInput.angle = (double)fpsRelayE_Sheet1.Cells[rowIndex, 2].Value;
                            objLFRelayDataE.sourceList.Add(objLFInput);
                        }
                        _psmDataObject.loadFlow.loadFlowRelaysList.Add(objLFRelayDataE);
                        break;
                }
            }
        }
        #endregion

        #region CT RPT
        // Used for the linkage of CTR and PTR info
        private void SetCTRPTR(bool SecondaryToPrimary)
        {
            // Parses the four ratio text boxes and passes them to calculation as PT first, then
            // CT, together with the direction flag. Empty or non-numeric text throws
            // FormatException before the calculation runs.
            double pt1 = Convert.ToDouble(txtPT1.Text);
            double pt2 = Convert.ToDouble(txtPT2.Text);
            double ct1 = Convert.ToDouble(txtCT1.Text);
            double ct2 = Convert.ToDouble(txtCT2.Text);

            calculation.CalculateCTRPTRRatio(pt1, pt2, ct1, ct2, SecondaryToPrimary);

        }
        /// <summary>
        /// Same parsing as the two-argument overload, with ParameterType passed on unchanged to the
        /// calculation.
        /// </summary>
        private void SetCTRPTR(bool SecondaryToPrimary, Byte ParameterType)
        {
            double pt1 = Convert.ToDouble(txtPT1.Text);
            double pt2 = Convert.ToDouble(txtPT2.Text);
            double ct1 = Convert.ToDouble(txtCT1.Text);
            double ct2 = Convert.ToDouble(txtCT2.Text);

            calculation.CalculateCTRPTRRatio(pt1, pt2, ct1, ct2, SecondaryToPrimary,ParameterType);

        }
        #endregion 
        #endregion
    }
}
