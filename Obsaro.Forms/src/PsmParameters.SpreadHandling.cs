/*
 * Moves impedance, source and relay values between the FarPoint spread sheets of this control and
 * the shared _psmDataObject, and keeps the drawn tap and fault positions in step with the tap and
 * fault text boxes and the fault element combo box. The sheet readers copy cell values into data
 * model objects, and refreshPriSecSpread copies one edited cell pair into its paired sheet,
 * scaling by calculation.CTRPTR and converting between Cartesian and polar when the two sheets
 * differ. The validation helpers show a message box and return false, so ValidateSpread can cancel
 * the leave-cell event and put oldValueDouble back. SetTapPosition, SetFaultLocation and
 * SetFaultInPosition all work on drawPsm positions, txtFaultLocation and txtTtapPostion.
 * SetTapPosition moves the tap first, then moves the fault to match, repaints picFigure and writes
 * both percentages to the data object.
 */
#region Namespaces

using System;
using System.Resources;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using FarPoint.Win.Spread;

using Obsaro.FControl.PowerSystemModelControls;
using Obsaro.Data.PowerSystemModelData;




#endregion

namespace Obsaro.Forms
{
    /// <summary>
    /// This UserControl displays all the psm parameters in tab
    /// in form of data spread
    /// </summary>
    public partial class PsmParameters : UserControl
    {
        #region Source Data spread methods

        /// <summary>
        /// Save the source value in Delta format
        /// </summary>
        /// <param name="comboSourceName">name of the combobox</param>
        /// <param name="sourceValue">value of the source</param>
        private void ChangeSourceValue(string comboSourceName, double sourceValue)
        {
            // One object is filled from the matching secondary sheet row and then replaces a whole
            // entry of srcSeqImpedanceList, so every field of that entry is rewritten.
            SequenceImpedence tempSrcImpedence = new SequenceImpedence();

            for (int i = 0; i < fpsSecondary_Sheet1.RowCount; i++)
            {
                // The row is found only by its label, built from the localised "Line" text plus "
                // CD". If no row carries that label, the loop ends without touching
                // _psmDataObject, and the coordinate flag is not written either.
                if (fpsSecondary_Sheet1.Cells[i, 0].Text == resClass.m_ResourceManager.GetString("Line") + " CD")
                {
                    // The first value of each pair is always scaled: column 1 for positive
                    // sequence and column 3 for zero sequence. For example, a cell value of 2.0
                    // with sourceValue 5 stores 10.0. A direct (double) cast needs the cell to
                    // hold a boxed double. A boxed int or float throws InvalidCastException, and a
                    // null cell throws NullReferenceException.
                    tempSrcImpedence.positiveSequence1 = (double)fpsSecondary_Sheet1.Cells[i, 1].Value * sourceValue;
                    tempSrcImpedence.zeroSequence1 = (double)fpsSecondary_Sheet1.Cells[i, 3].Value * sourceValue;

                    // A complex value times a real factor has both Cartesian parts scaled, so 1+2j
                    // times 5 gives 5+10j. In polar form only the magnitude is scaled and the
                    // angle in columns 2 and 4 is kept, so 2∠30 times 5 gives 10∠30.
                    if (this.optSecondaryCartesian.Checked)
                    {
                        tempSrcImpedence.positiveSequence2 = (double)fpsSecondary_Sheet1.Cells[i, 2].Value * sourceValue;
                        tempSrcImpedence.zeroSequence2 = (double)fpsSecondary_Sheet1.Cells[i, 4].Value * sourceValue;
                    }
                    else
                    {
                        tempSrcImpedence.positiveSequence2 = (double)fpsSecondary_Sheet1.Cells[i, 2].Value;
                        tempSrcImpedence.zeroSequence2 = (double)fpsSecondary_Sheet1.Cells[i, 4].Value;
                    }

                    // The combo box name chooses slot 0, 1 or 2 and the matching name "1" to "3".
                    // For "cboSIRS3" the list must already have at least three entries. Any other
                    // name stores nothing, but the coordinate flag below is still set.
                    if (comboSourceName == "cboSIRS1")
                    {
                        tempSrcImpedence.impedenceName = "1";
                        _psmDataObject.srcSeqImpedanceList[0] = tempSrcImpedence;
                    }
                    else if (comboSourceName == "cboSIRS2")
                    {
                        tempSrcImpedence.impedenceName = "2";
                        _psmDataObject.srcSeqImpedanceList[1] = tempSrcImpedence;
                    }
                    else if (comboSourceName == "cboSIRS3")
                    {
                        tempSrcImpedence.impedenceName = "3";
                        _psmDataObject.srcSeqImpedanceList[2] = tempSrcImpedence;
                    }

                    //Save the coordinates as - Cartesian : '0', Polar : '1'
                    if (this.optSecondaryCartesian.Checked)
                    {
                        // Saved along with the values, so a later reader knows whether
                        // positiveSequence2 and zeroSequence2 hold reactances or angles.
                        _psmDataObject.srcImpCoordinate = Coordinate.Cartesian;
                    }
                    else
                    {
                        _psmDataObject.srcImpCoordinate = Coordinate.Polar;
                    }
                }
            }
        }

        #endregion

        #region Relay Data spread methods

        /// <summary>
        /// Saves the data from tab in Polar-Delta format
        /// </summary>
        /// <param name="relayLocation">the ojbect instance of the relayLocation</param>
        /// <param name="fpSource">sheetview of the source</param>
        /// <param name="fpSymetric">sheetview of the symmetric components</param>
        public void GetDataFromRelaytab(RelayLocation relayLocation, SheetView fpSource, SheetView fpSymetric)
        {
            // Fresh lists are built on each call. The relay location's old source and symmetric
            // component lists are replaced, not merged.
            SourceList relaySource = new SourceList();
            int i;
            Source item;
            // Each row of fpSource becomes one Source, read as column 0 name, column 1 magnitude
            // and column 2 angle. The value cells must hold boxed doubles, or the cast throws.
            for (i = 0; i < fpSource.RowCount; i++)
            {
                item = new Source();
                item.sourceName = fpSource.Cells[i, 0].Text;
                item.Magnitude = (double)fpSource.Cells[i, 1].Value;
                item.angle = (double)fpSource.Cells[i, 2].Value;
                relaySource.Add(item);
            }

            SourceList tempSymComp = new SourceList();
            //Gets the data from symmetric components combobox
            for (int j = 0; j < this.fpsRelayA_Sheet1.RowCount; j++)
            {
                Source tempVal = new Source();
                tempVal.sourceName = fpSymetric.Cells[j, 0].Text;
                tempVal.Magnitude = (double)fpSymetric.Cells[j, 1].Value;
                tempVal.angle = (double)fpSymetric.Cells[j, 2].Value;
                tempSymComp.Add(tempVal);
            }

            // Both lists are set only after both loops finish. A failed cast in either loop leaves
            // relayLocation as it was.
            relayLocation.sourceList = relaySource;
            relayLocation.symmetricComponentsList = tempSymComp;
        }

        #endregion




        #region Spread Handling Methods --- DATA TAB

        /// <summary>
        /// Adds the four relay values of Relay Location to the dataobject
        /// </summary>
        /// <param name="relayLocation">Instance of the datamodel for relay locations</param>
        /// <param name="index">Index of the selected Relay Location from the Relay Data Spread</param>
        public void AddRelayLocationsToDataObject(RelayLocation relayLocation,int index)
        {
            // The text in column 1 of the chosen relay row becomes an index into
            // polarizingSourceList by comparing it with each item's ToString. The first match wins
            // and ends the search. With no match, selectedPolarizingSource keeps its earlier
            // value.
            for (int i = 0; i < this._psmDataObject.relays.polarizingSourceList.Count; i++)
            {
                if (fpsRelay_Sheet1.Cells[index, 1].Text == _psmDataObject.relays.polarizingSourceList[i].ToString())
                {
                    relayLocation.selectedPolarizingSource = i;
                    break;
                }
            }
            // Column 2 is matched against polarizingQuantityList in the same way. For example,
            // with a list of "A", "B", "C" and a cell reading "B", selectedPolarizingQuantity
            // becomes 1.
            for (int j = 0; j < this._psmDataObject.relays.polarizingQuantityList.Count; j++)
            {
                if (fpsRelay_Sheet1.Cells[index, 2].Text == _psmDataObject.relays.polarizingQuantityList[j].ToString())
                {
                    relayLocation.selectedPolarizingQuantity = j;
                    break;
                }
            }
        }


        /// <summary>
        /// Adds the data of the list from the sheetview
        /// </summary>
        /// <param name="fpsSheet"> Name of the SheetViews</param>
        /// <param name="index">Index of the selected Relay Location from the Relay Data Spread</param>
        private SequenceImpedenceList AddSpreadDataToDataObject(SheetView fpsSheet, int index)
        {
            int location;
            // A new list is returned with one entry per sheet row, in row order. The index
            // parameter is not read here.
            SequenceImpedenceList tempSequenceList = new SequenceImpedenceList();
            for (int i = 0; i < fpsSheet.RowCount; i++)
            {
                // location points two characters before the end of the row label, so the impedance
                // name is the last two characters. For example, "Line CD" (length 7) gives
                // location 5 and the name "CD". A label shorter than two characters makes location
                // negative, and Substring throws ArgumentOutOfRangeException.
                location = fpsSheet.Cells[i, 0].Text.Length - 2;
                SequenceImpedence tempSeqImp = new SequenceImpedence();
                // default case - if & else for Fault & Tap
                if (fpsSheet.Cells[i, 0].Text.Contains("||"))
                {
                    // Labels containing "||" keep their first six characters instead. Such labels
                    // need at least six characters, or Substring throws.
                    tempSeqImp.impedenceName = fpsSheet.Cells[i, 0].Text.Substring(0, 6);
                }
                else
                {
                    tempSeqImp.impedenceName = fpsSheet.Cells[i, 0].Text.Substring(location);
                }
                tempSeqImp.positiveSequence1 = System.Convert.ToDouble(fpsSheet.Cells[i, 1].Value);
                tempSeqImp.positiveSequence2 = System.Convert.ToDouble(fpsSheet.Cells[i, 2].Value);
                tempSeqImp.zeroSequence1 = System.Convert.ToDouble(fpsSheet.Cells[i, 3].Value);
                tempSeqImp.zeroSequence2 = System.Convert.ToDouble(fpsSheet.Cells[i, 4].Value);
                tempSequenceList.Add(tempSeqImp);
            }
            return tempSequenceList;
        }


        /// <summary>
        /// Refreshes the Primary/Secondary spread by converting Primary to Secondary
        ///     and Secondary to Primary
        /// </summary>
        /// <param name="fpSheet1">SheetView of Primary/Secondary</param>
        /// <param name="fpSheet2">SheetView of Secondary/Primary</param>
        /// <param name="row">Row Index of the spreadsheet</param>
        /// <param name="column">Column Index of the spread sheet</param>
        /// <param name="optPolar1">Polar(true)/Cartesian(false) option of sheet1</param>
        /// <param name="optPolar2">Polar(true)/Cartesian(false) option of sheet1</param>
        private void refreshPriSecSpread(SheetView fpSheet1, SheetView fpSheet2, int row, int column, bool optPolar1, bool optPolar2)
        {
            // fpSheet2 is the source and fpSheet1 the target. The branch is chosen by the
            // coordinate form of each sheet. Only the pair that holds the edited cell is
            // rewritten: columns 1–2 or 3–4. Any column outside 1–4 changes nothing.
            if (!optPolar2 && !optPolar1)
            {
                // When both sheets are Cartesian, each part scales on its own, so only the edited
                // cell is copied. For example, 0.5 with CTRPTR 10 becomes 5. The real and
                // imaginary branches do the same thing.
                if (column == 1 || column == 3)
                {
                    double realPrim = System.Convert.ToDouble(fpSheet2.Cells[row, column].Value) * calculation.CTRPTR;
                    fpSheet1.Cells[row, column].Value = realPrim;
                }
                else if (column == 2 || column == 4)
                {
                    double imagPrim = System.Convert.ToDouble(fpSheet2.Cells[row, column].Value) * calculation.CTRPTR;
                    fpSheet1.Cells[row, column].Value = imagPrim;
                }
            }
            else if (optPolar2 && optPolar1)
            {
                // When both sheets are polar, the magnitude in column 1 or 3 is multiplied by
                // CTRPTR. The angle in column 2 or 4 is copied as it is.
                if (column == 1 || column == 3)
                {
                    double magPrim = System.Convert.ToDouble(fpSheet2.Cells[row, column].Value) * calculation.CTRPTR;
                    fpSheet1.Cells[row, column].Value = magPrim;
                }
                else if (column == 2 || column == 4)
                { 
                    fpSheet1.Cells[row, column].Value = fpSheet2.Cells[row, column].Value;
                }
            }
            else if (!optPolar2 && optPolar1)
            {
                // When the source is Cartesian and the target polar, the edited cell is paired
                // with its partner: column+1 for columns 1 and 3, column-1 for columns 2 and 4.
                // The pair is converted with CartesianToPolar, and only the magnitude is scaled
                // before both target cells are written. For example, 3+4j with CTRPTR 2 gives
                // magnitude 10 and the angle CartesianToPolar returns for 3+4j.
                if (column == 1 || column == 3)
                {
                    // magnitude and angle are fields of this class passed by ref. They keep the
                    // converted values after this method returns.
                    this.conversion.CartesianToPolar(System.Convert.ToDouble(fpSheet2.Cells[row, column].Value),
                        System.Convert.ToDouble(fpSheet2.Cells[row, column + 1].Value), ref magnitude, ref angle);
                    double mag1Spread1 = magnitude * calculation.CTRPTR;
                    fpSheet1.Cells[row, column].Value = mag1Spread1;
                    fpSheet1.Cells[row, column + 1].Value = angle;
                }
                else if (column == 2 || column == 4)
                {
                    this.conversion.CartesianToPolar(System.Convert.ToDouble(fpSheet2.Cells[row, column - 1].Value), System.Convert.ToDouble(fpSheet2.Cells[row, column].Value), ref magnitude, ref angle);
                    fpSheet1.Cells[row, column - 1].Value = magnitude * calculation.CTRPTR;
                    fpSheet1.Cells[row, column].Value = angle;
                }
            }
            else if (optPolar2 && !optPolar1)
            {
                // When the source is polar and the target Cartesian, the magnitude is scaled
                // before PolarToCartesian. The factor therefore reaches both resistance and
                // reactance. For example, magnitude 5 with CTRPTR 2 is converted as magnitude 10
                // at the source angle.
                if (column == 1 || column == 3)
                {
                    double mag1Prim = System.Convert.ToDouble(fpSheet2.Cells[row, column].Value) * calculation.CTRPTR;
                    conversion.PolarToCartesian(mag1Prim, System.Convert.ToDouble(fpSheet2.Cells[row, column + 1].Value), ref resistance, ref reactance);
                    fpSheet1.Cells[row, column].Value = resistance;
                    fpSheet1.Cells[row, column + 1].Value = reactance;
                }
                else if (column == 2 || column == 4)
                {
                    // Editing an angle cell (column 2 or 4) still rewrites both target cells,
                    // because the magnitude is read from column-1 of the source row.
                    double mag2Prim1 = System.Convert.ToDouble(fpSheet2.Cells[row, column - 1].Value) * calculation.CTRPTR;
                    conversion.PolarToCartesian(mag2Prim1, System.Convert.ToDouble(fpSheet2.Cells[row, column].Value), ref resistance, ref reactance);
                    fpSheet1.Cells[row, column - 1].Value = resistance;
                    fpSheet1.Cells[row, column].Value = reactance;
                }
            }
        }

        /// <summary>
        /// Includes the tabLoadFlow in the tab control 
        /// </summary>
        /// <param name="blnLoadFlow">True includes tabLoadFlow</param>
        private void IncludeLoadFlow(bool blnLoadFlow)
        {
            // Both load-flow check boxes are set to match whether tabLoadFlow is shown.
            if (blnLoadFlow == true)
            {
                this.chkFaultLoadFlow.Checked = true;
                this.chkRelayLoadFlow.Checked = true;
                // The page is added only while the tab control has at most three pages. Once the
                // page makes a fourth, another call with true does not add it again.
                if (this.tabPsmParameters.TabPages.Count <= 3) // Changes Made to handle exception.
                {
                    tabPsmParameters.TabPages.Add(tabLoadFlow);
                }
            }
            else
            {
                // The page is removed and both check boxes are cleared, mirroring the true branch.
                tabPsmParameters.TabPages.Remove(tabLoadFlow);
                chkRelayLoadFlow.Checked = false;
                chkFaultLoadFlow.Checked = false;
            }
        }

        /// <summary>
        /// sets the fpsSheet labels for polar
        /// </summary>
        /// <param name="fpsSheet">SheetView for which labels are to be set</param>
        private void SetSpreadLabelForPolar(SheetView fpsSheet)
        {
            // Header row 1 (the second header row) holds the sub-labels for both value pairs in
            // columns 1–4. The sheet needs at least two column header rows. Only the labels
            // change; cell values are not converted.
            fpsSheet.ColumnHeader.Cells.Get(1, 1).Text = resClass.m_ResourceManager.GetString("Magnitude");
            fpsSheet.ColumnHeader.Cells.Get(1, 2).Text = resClass.m_ResourceManager.GetString("Angle");
            fpsSheet.ColumnHeader.Cells.Get(1, 3).Text = resClass.m_ResourceManager.GetString("Magnitude");
            fpsSheet.ColumnHeader.Cells.Get(1, 4).Text = resClass.m_ResourceManager.GetString("Angle");
        }

        /// <summary>
        /// sets the fpsSheet labels for cartesian
        /// </summary>
        /// <param name="fpsSheet">SheetView for which labels are to be set</param>
        private void SetSpreadLabelForCartesian(SheetView fpsSheet)
        {
            // These are the same four header cells the polar version writes, so calling either
            // method switches the headers between the two forms.
            fpsSheet.ColumnHeader.Cells.Get(1, 1).Text = resClass.m_ResourceManager.GetString("Resistance");
            fpsSheet.ColumnHeader.Cells.Get(1, 2).Text = resClass.m_ResourceManager.GetString("Reactance");
            fpsSheet.ColumnHeader.Cells.Get(1, 3).Text = resClass.m_ResourceManager.GetString("Resistance");
            fpsSheet.ColumnHeader.Cells.Get(1, 4).Text = resClass.m_ResourceManager.GetString("Reactance");
        }



        /// <summary>
        /// Changes the label of the spreadsheets for Breakers
        /// according to Cartesian or polar selection.
        /// </summary>
        /// <param name="fpsSheet">SheetView for breaker settings</param>
        /// <param name="setCartesian">Boolean value for cartesian(true)/ polar(false) selction</param>
        private void SetBreakerLabelForCartesianOrPolar(SheetView fpsSheet, bool setCartesian)
        {
            // Breaker sheets carry a single value pair, labelled in header row 0, columns 1 and 2.
            // This differs from the two-pair impedance sheets.
            if (setCartesian)
            {
                fpsSheet.ColumnHeader.Cells.Get(0, 1).Text = resClass.m_ResourceManager.GetString("Real");
                fpsSheet.ColumnHeader.Cells.Get(0, 2).Text = resClass.m_ResourceManager.GetString("Imaginary");
            }
            else
            {
                fpsSheet.ColumnHeader.Cells.Get(0, 1).Text = resClass.m_ResourceManager.GetString("Magnitude");
                fpsSheet.ColumnHeader.Cells.Get(0, 2).Text = resClass.m_ResourceManager.GetString("Angle");
            }
        }



        /// <summary>
        /// Validates the angle in the spread: only if the angle is between -360 and 360
        /// </summary>
        private bool ValidateAngle(string angle)
        {
            // The angle text is checked against _MAXANGLE, then _MINANGLE, using the validator.
            // Either failure shows the same "CheckAngle" message and returns false, so the caller
            // cannot tell which bound was crossed.
            if (!validator.CheckForMaximum(angle, _MAXANGLE))
            {
                MessageBox.Show(resClass.m_ResourceManager.GetString("CheckAngle"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (!validator.CheckForMinimum(angle, _MINANGLE))
            {
                MessageBox.Show(resClass.m_ResourceManager.GetString("CheckAngle"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// To validate negative magnitude input value.
        /// </summary>
        private bool ValidateMagnitude(string magnitude)
        {
            if (System.Convert.ToDouble(magnitude) == 0)
            {
                MessageBox.Show(resClass.m_ResourceManager.GetString("CheckZero"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (System.Convert.ToDouble(magnitude) < 0)
            {
                MessageBox.Show(resClass.m_ResourceManager.GetString("CannotNegative"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// To validate both resistance and reactance simultaneously
        /// </summary>
        private bool ValidateResistanceReactance(string resistance, string reactance)
        {
            // The value is rejected only when both parts are zero. A pure resistance such as 5+0j
            // or a pure reactance such as 0+5j passes.
            if (System.Convert.ToDouble(resistance) == 0 && System.Convert.ToDouble(reactance) == 0)
            {
                MessageBox.Show(resClass.m_ResourceManager.GetString("CheckResistanceZero"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validation for fpsSpread Clicked
        /// </summary>
        /// <param name="fpSheet">Name of the sheet to be validated</param>
        /// <param name="isPolar">Indentifies a Polar spread (Magnitude,Angle)
        ///     or a Cartesian Spread (R,X)</param>
        /// <param name="e">Instance of the Leave Cell Event from the DataSpread</param>
        private bool ValidateSpread(SheetView fpSheet, bool isPolar, LeaveCellEventArgs e)
        {
            // An empty cell is refused first. Setting e.Cancel keeps the spread from leaving the
            // cell, and the cell gets oldValueDouble back. Every failure below follows the same
            // cancel-and-restore pattern and restores only the edited cell.
            if (!validator.CheckForNull(fpSheet.Cells[e.Row, e.Column].Text))
            {
                e.Cancel = true;
                MessageBox.Show(resClass.m_ResourceManager.GetString("CheckNull"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                fpSheet.Cells[e.Row, e.Column].Value = this.oldValueDouble;
                return false;
            }
            if (isPolar)
            {
                // On polar sheets, columns 2 and 4 hold angles and go through the angle bounds
                // check.
                if (e.Column == 2 || e.Column == 4)
                {
                    if (!ValidateAngle(fpSheet.Cells[e.Row, e.Column].Text))
                    {
                        e.Cancel = true;
                        fpSheet.Cells[e.Row, e.Column].Value = this.oldValueDouble;
                        return false;
                    }
                }
            }

            if (isPolar)
            {
                // On polar sheets, columns 1 and 3 hold magnitudes and must be positive and
                // non-zero.
                if (e.Column == 1 || e.Column == 3)
                {
                    if (!ValidateMagnitude(fpSheet.Cells[e.Row, e.Column].Text))
                    {
                        e.Cancel = true;
                        fpSheet.Cells[e.Row, e.Column].Value = this.oldValueDouble;
                        return false;
                    }
                }
            }
            if (!isPolar)
            {
                // On Cartesian sheets, the edited cell is paired with its partner (1 with 2, 3
                // with 4), so the check sees the whole complex value. For example, setting column
                // 3 to "0" fails while column 4 holds "0" and passes while it holds "0.2".
                if (e.Column == 1 || e.Column == 3)
                {
                    if (!ValidateResistanceReactance(fpSheet.Cells[e.Row, e.Column].Text, fpSheet.Cells[e.Row, e.Column + 1].Text))
                    {
                        e.Cancel = true;
                        fpSheet.Cells[e.Row, e.Column].Value = this.oldValueDouble;
                        return false;
                    }
                }
            }
            if (!isPolar)
            {
                if (e.Column == 2 || e.Column == 4)
                {
                    if (!ValidateResistanceReactance(fpSheet.Cells[e.Row, e.Column].Text, fpSheet.Cells[e.Row, e.Column - 1].Text))
                    {
                        e.Cancel = true;
                        fpSheet.Cells[e.Row, e.Column].Value = this.oldValueDouble;
                        return false;
                    }
                }
            }
            // On success e.Cancel is left untouched, so the spread moves to the new cell normally.
            return true;
        }

        /// <summary>
        /// Selects the comboBox indicating the Fault Position based on two conditions
        /// 1) When the user clicks on the drawpsm control
        /// 2) When the user enters the location in cubo box
        /// </summary>
        /// <example> the comboBox to the cboFaultElement.SelectedIndex = 2</example>
        /// <param name="selectedConfiguration">selectedConfiguration</param>
        private void SetFaultLocation(int selectedConfiguration)
        {
            // Only the two tapped configurations change cboFaultElement. SingleLine and
            // ParallelLine leave it as it is.
            switch (selectedConfiguration)
            {
                case (int)Configuration.SingleLine:
                    break;
                case (int)Configuration.ParallelLine:
                    break;
                case (int)Configuration.SingleLineWithTap:
                    // In the single-tap list, indices 4 and 5 are the two line sections on either
                    // side of the tap, and index 2 is the tap itself; SetFaultInPosition maps them
                    // to Element4B, Element3AB and Element4A. If the fault and tap texts are equal
                    // as strings, index 2 is chosen and the break leaves the switch. The
                    // comparison is on text, so "50" and "50.0" do not count as equal.
                    if (this.cboFaultElement.SelectedIndex == 4 || cboFaultElement.SelectedIndex == 5)
                    {
                        if (txtFaultLocation.Text.Equals(txtTtapPostion.Text))
                        {
                            this.cboFaultElement.SelectedIndex = 2;
                            break;
                        }
                    }
                    //Set the position in the cboFaultElement
                    if (drawPsm.faultPos.Y == drawPsm.tapPosSingle.Y)
                    {
                        if (drawPsm.faultPos.X < drawPsm.tapPosSingle.X)
                        {
                            cboFaultElement.SelectedIndex = 4;
                        }
                        if (drawPsm.faultPos.X > drawPsm.tapPosSingle.X)
                        {
                            cboFaultElement.SelectedIndex = 5;
                        }
                        if (drawPsm.faultPos.X == drawPsm.tapPosSingle.X)
                        {
                            this.cboFaultElement.SelectedIndex = 2;
                            break;
                        }
                    }
                    break;
                case (int)Configuration.ParallelLineWithTap:
                    // The parallel-tap list uses 5 and 6 for the two sides and 2 for the tap. Its
                    // sides sit one index higher than in the single-tap list because index 4 holds
                    // Element4 there.
                    if (this.cboFaultElement.SelectedIndex == 5 || cboFaultElement.SelectedIndex == 6)
                    {
                        if (txtFaultLocation.Text.Equals(txtTtapPostion.Text))
                        {
                            this.cboFaultElement.SelectedIndex = 2;
                            break;
                        }
                    }
                    //Set the position in the cboFaultElement
                    if (drawPsm.faultPos.Y == drawPsm.tapPosParallel.Y)
                    {
                        if (drawPsm.faultPos.X < drawPsm.tapPosParallel.X)
                        {
                            cboFaultElement.SelectedIndex = 5;
                        }
                        if (drawPsm.faultPos.X > drawPsm.tapPosParallel.X)
                        {
                            cboFaultElement.SelectedIndex = 6;
                        }
                        if (drawPsm.faultPos.X == drawPsm.tapPosParallel.X)
                        {
                            this.cboFaultElement.SelectedIndex = 2;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the Tap Position setheen the datalements based on 
        /// the csonfiguration selected
        /// </summary>
        /// <param name="selectedConfiguration">selectedConfiguration</param>
        private void SetTapPosition(int selectedConfiguration)
        {
            // Records whether the fault sat on the tap's X before the tap moves, so the fault can
            // move with the tap afterwards.
            bool isPointOverlap = false;
            switch (selectedConfiguration)
            {


                case (int)Configuration.SingleLineWithTap:
                    //Reset the SingleTapPosition 
                    if (drawPsm.faultPos.X == drawPsm.tapPosSingle.X)
                    {
                        isPointOverlap = true;
                    }

                    //calculate the position based on the distance
                    drawPsm.tapPosSingle.X = drawPsm.lineCDStartPosSingle.X + System.Convert.ToInt32(System.Convert.ToSingle(txtTtapPostion.Text) * ((this.drawPsm.CalculateDistance(drawPsm.lineCDStartPosSingle, drawPsm.lineCDEndPosSingle)) / 100));
                    drawPsm.tapPosSingle.Y = drawPsm.lineCDStartPosSingle.Y;
                    drawPsm.ConfigureTap(drawPsm.tapPosSingle.X, drawPsm.tapPosSingle.Y);

                    //Chk the whether the fault is at Tap and then adjust the position
                    if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.FaultPosition)
                    {

                        if (isPointOverlap)
                        {
                            drawPsm.faultPos.X = drawPsm.tapPosSingle.X;
                            drawPsm.ConfigureFault(drawPsm.tapPosSingle.X, drawPsm.faultPos.Y, 2);

                            //Set the TextBox Text only when they are overlaping
                            this.txtFaultLocation.Text = System.Convert.ToString(drawPsm.CalculateFaultPercent((int)Configuration.SingleLineWithTap));

                        }
                        else
                        {
                            // The fault text must parse as a float here, or Convert.ToSingle
                            // throws FormatException.
                            drawPsm.SetFaultPosition((int)Configuration.SingleLineWithTap, drawPsm.faultAt, System.Convert.ToSingle(this.txtFaultLocation.Text));
                        }
                    }
                    //Chk whether if any one has been selected from the configuration
                    if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.SingleCDLine)
                    {
                        drawPsm.faultPos = this.drawPsm.tapPosSingle;
                        drawPsm.ConfigureFault(drawPsm.tapPosSingle.X, this.drawPsm.tapPosSingle.Y, 1);
                    }

                    //Chk whether the Fault is at a location other than TAP
                    if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.FaultElmnts)
                    {
                        // For FaultElmnts, the two percentages are compared as floats. If they
                        // differ, the fault is configured again at its current pixel with 0. If
                        // they are equal, it snaps to the tap with 1. Together the two tests cover
                        // every value that parses as a number, other than NaN.
                        if (System.Convert.ToSingle(this.txtTtapPostion.Text) > System.Convert.ToSingle(this.txtFaultLocation.Text) ||
                            System.Convert.ToSingle(this.txtTtapPostion.Text) < System.Convert.ToSingle(this.txtFaultLocation.Text))
                        {
                            this.drawPsm.ConfigureFault(this.drawPsm.faultPos.X,this.drawPsm.faultPos.Y, 0);
                        }
                        if (System.Convert.ToSingle(this.txtTtapPostion.Text) == System.Convert.ToSingle(this.txtFaultLocation.Text))
                        {
                            drawPsm.faultPos = this.drawPsm.tapPosSingle;
                            this.drawPsm.ConfigureFault(this.drawPsm.tapPosSingle.X, this.drawPsm.tapPosSingle.Y, 1);
                        }
                    }
                    break;
                case (int)Configuration.ParallelLineWithTap:
                    //Reset the single tap location
                    if (drawPsm.faultPos.X == drawPsm.tapPosParallel.X)
                    {
                        isPointOverlap = true;
                    }
                    //calculate the position based on the distance
                    drawPsm.tapPosParallel.X = drawPsm.lineCDStartPosParallel.X + System.Convert.ToInt32(System.Convert.ToSingle(txtTtapPostion.Text) * ((this.drawPsm.CalculateDistance(this.drawPsm.lineCDStartPosParallel, drawPsm.lineCDEndPosParallel)) / 100));
                    drawPsm.tapPosParallel.Y = drawPsm.lineCDStartPosParallel.Y;
                    drawPsm.ConfigureTap(drawPsm.tapPosParallel.X, drawPsm.tapPosParallel.Y);

                    //Change the fault position as the tap location is changed
                    if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.FaultPosition)
                    {
                        if (isPointOverlap)
                        {
                            drawPsm.faultPos.X = drawPsm.tapPosParallel.X;
                            drawPsm.ConfigureFault(drawPsm.tapPosParallel.X, drawPsm.faultPos.Y, 2);

                            //Set the TextBox Text only when they are overlaping
                            this.txtFaultLocation.Text = System.Convert.ToString(drawPsm.CalculateFaultPercent((int)Configuration.ParallelLineWithTap));

                        }
                        else
                        {
                            drawPsm.SetFaultPosition((int)Configuration.ParallelLineWithTap, this.drawPsm.faultAt, System.Convert.ToSingle(this.txtFaultLocation.Text));
                        }
                    }

                    //Change the fault position if the fault position is overlaping with eah
                    if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.SingleCDLine)
                    {
                        drawPsm.faultPos = this.drawPsm.tapPosParallel;
                        drawPsm.ConfigureFault(this.drawPsm.tapPosParallel.X, this.drawPsm.tapPosParallel.Y, 1);
                    }

                    //Chk whether any other Element in Parallel Line has been selected
                    if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.ParallelFaultElmnts)
                    {
                        if (System.Convert.ToSingle(this.txtTtapPostion.Text) > System.Convert.ToSingle(this.txtFaultLocation.Text) ||
                            System.Convert.ToSingle(this.txtTtapPostion.Text) < System.Convert.ToSingle(this.txtFaultLocation.Text))
                        {
                            this.drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 0);
                        }
                        if (System.Convert.ToSingle(this.txtTtapPostion.Text) == System.Convert.ToSingle(this.txtFaultLocation.Text))
                        {
                            drawPsm.faultPos = this.drawPsm.tapPosParallel;
                            this.drawPsm.ConfigureFault(this.drawPsm.tapPosParallel.X, this.drawPsm.tapPosParallel.Y, 1);
                        }
                    }
                    break;
            }

            // These steps run after the switch for every configuration value. Both text boxes must
            // therefore hold numbers, and the data object always gets the current fault and tap
            // percentages.
            this.picFigure.Refresh();
            this.valueChanged = true;
            _psmDataObject.faultPS.faultLocation = System.Convert.ToSingle(this.txtFaultLocation.Text);
            _psmDataObject.tapPosition = System.Convert.ToSingle(this.txtTtapPostion.Text);
        }

        /// <summary>
        /// Sets the element from the cboFaultELements to the dataobject
        /// </summary>
        /// <param name="selectedConfiguration">selectedConfiguration</param>
        private void SetFaultInPosition(int selectedConfiguration)
        {
            // Turns the combo box index into a FaultElement for each configuration, since each
            // configuration lists a different set of elements. An index without a case leaves
            // SelectedFaultElement unchanged.
            switch (selectedConfiguration)
            {
                case (int)Configuration.SingleLine:
                    switch (cboFaultElement.SelectedIndex)
                    {
                        case 0:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element1;
                            break;
                        case 1:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element2;
                            break;
                        case 2:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element5;
                            break;
                        case 3:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element7;
                            break;
                        case 4:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element8;
                            break;
                        default:
                            break;
                    }
                    break;

                case (int)Configuration.ParallelLine:
                    switch (cboFaultElement.SelectedIndex)
                    {
                        case 0:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element1;
                            break;
                        case 1:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element2;
                            break;
                        case 2:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element4;
                            break;
                        case 3:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element5;
                            break;
                        case 4:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element7;
                            break;
                        case 5:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element8;
                            break;
                        default:
                            break;
                    }
                    break;
                case (int)Configuration.SingleLineWithTap:
                    switch (cboFaultElement.SelectedIndex)
                    {
                        case 0:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element1;
                            break;
                        case 1:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element2;
                            break;
                        case 2:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element4A;
                            break;
                        case 3:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element3A;
                            break;
                        // For Element4B, the section between line start and tap, a fault at or
                        // beyond the tap percentage is moved to the middle of that section. The
                        // text box and data object are then updated. For example, start X 100, tap
                        // X 300 and end X 500 give fault X 200; the distances 400 and 100 then go
                        // to CalculatePercentage.
                        case 4:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element4B;
                            if (Convert.ToDouble(txtFaultLocation.Text) >= Convert.ToDouble(this.txtTtapPostion.Text))
                            {
                                this.drawPsm.faultPos.X = Convert.ToInt32(drawPsm.lineCDStartPosSingle.X + (drawPsm.CalculateDistance(drawPsm.lineCDStartPosSingle, drawPsm.tapPosSingle) / 2));
                                this.drawPsm.faultPos.Y = this.drawPsm.lineCDStartPosSingle.Y;
                                this.txtFaultLocation.Text = this.drawPsm.CalculatePercentage(drawPsm.CalculateDistance(drawPsm.lineCDStartPosSingle, drawPsm.lineCDEndPosSingle),
                                                                    drawPsm.CalculateDistance(drawPsm.lineCDStartPosSingle, drawPsm.faultPos)).ToString();
                                this._psmDataObject.faultPS.faultLocation = System.Convert.ToSingle(this.txtFaultLocation.Text);
                            }
                            break;
                        // For Element3AB, the section between tap and line end, a fault at or
                        // before the tap percentage is moved to the middle of that section. With
                        // tap X 300 and end X 500, the fault X becomes 400. Y stays on the line CD
                        // start row.
                        case 5:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element3AB;
                            if (Convert.ToDouble(txtFaultLocation.Text) <= Convert.ToDouble(this.txtTtapPostion.Text))
                            {
                                this.drawPsm.faultPos.X = Convert.ToInt32(drawPsm.tapPosSingle.X + (drawPsm.CalculateDistance(drawPsm.tapPosSingle, drawPsm.lineCDEndPosSingle) / 2));
                                this.drawPsm.faultPos.Y = this.drawPsm.lineCDStartPosSingle.Y;
                                this.txtFaultLocation.Text = this.drawPsm.CalculatePercentage(drawPsm.CalculateDistance(drawPsm.lineCDStartPosSingle, drawPsm.lineCDEndPosSingle),
                                                                    drawPsm.CalculateDistance(drawPsm.lineCDStartPosSingle, drawPsm.faultPos)).ToString();
                                this._psmDataObject.faultPS.faultLocation = System.Convert.ToSingle(this.txtFaultLocation.Text);
                            }
                            break;
                        case 6:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element6;
                            break;
                        case 7:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element7;
                            break;
                        case 8:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element8;
                            break;
                        case 9:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element9;
                            break;
                        default:
                            break;
                    }
                    break;
                case (int)Configuration.ParallelLineWithTap:
                    switch (cboFaultElement.SelectedIndex)
                    {
                        case 0:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element1;
                            break;
                        case 1:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element2;
                            break;
                        case 2:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element4A;
                            break;
                        case 3:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element3A;
                            break;
                        // Index 4 maps to Element4 with no position change. The tap sections below
                        // therefore sit one index later than in the single-tap list.
                        case 4:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element4;
                            break;
                        case 5:
                            // This branch moves the fault the same way as single-tap Element4B,
                            // but uses the parallel line CD start and tap positions.
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element4B;
                            if (Convert.ToDouble(txtFaultLocation.Text) >= Convert.ToDouble(this.txtTtapPostion.Text))
                            {
                                this.drawPsm.faultPos.X = Convert.ToInt32(drawPsm.lineCDStartPosParallel.X + (drawPsm.CalculateDistance(drawPsm.lineCDStartPosParallel, drawPsm.tapPosParallel) / 2));
                                this.drawPsm.faultPos.Y = this.drawPsm.lineCDStartPosParallel.Y;
                                this.txtFaultLocation.Text = this.drawPsm.CalculatePercentage(drawPsm.CalculateDistance(drawPsm.lineCDStartPosParallel, drawPsm.lineCDEndPosParallel),
                                                                    drawPsm.CalculateDistance(drawPsm.lineCDStartPosParallel, drawPsm.faultPos)).ToString();
                                this._psmDataObject.faultPS.faultLocation = System.Convert.ToSingle(this.txtFaultLocation.Text);
                            }
                            break;
                        case 6:
                            // This branch moves the fault the same way as single-tap Element3AB,
                            // from the parallel tap to the parallel line end, and keeps the start
                            // row's Y.
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element3AB;
                            if (Convert.ToDouble(txtFaultLocation.Text) <= Convert.ToDouble(this.txtTtapPostion.Text))
                            {
                                this.drawPsm.faultPos.X = Convert.ToInt32(drawPsm.tapPosParallel.X + (drawPsm.CalculateDistance(drawPsm.tapPosParallel, drawPsm.lineCDEndPosParallel) / 2));
                                this.drawPsm.faultPos.Y = this.drawPsm.lineCDStartPosParallel.Y;
                                this.txtFaultLocation.Text = this.drawPsm.CalculatePercentage(drawPsm.CalculateDistance(drawPsm.lineCDStartPosParallel, drawPsm.lineCDEndPosParallel),
                                                                    drawPsm.CalculateDistance(drawPsm.lineCDStartPosParallel, drawPsm.faultPos)).ToString();
                                this._psmDataObject.faultPS.faultLocation = System.Convert.ToSingle(this.txtFaultLocation.Text);
                            }
                            break;
                        case 7:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element6;
                            break;
                        case 8:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element7;
                            break;
                        case 9:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element8;
                            break;
                        case 10:
                            this._psmDataObject.faultPS.SelectedFaultElement = FaultElement.Element9;
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }

        #endregion
    }
}
