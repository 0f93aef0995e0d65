/*
 * Loads computed relay results, impedance tables and localized labels into the control's
 * spreadsheet views and controls, and switches impedance tables between polar and cartesian form.
 * It also builds a space-separated argument line from the pre-fault, fault and post-fault states
 * of one relay location and starts the external control program with it. Named configurations are
 * saved, opened and deleted through the shared _psmDataObject, while configName, isDefault,
 * valueChanged, FileName and headerText track which record is current. Opening a default record
 * clears configName afterwards, so the next plain Save goes through the name dialog instead of
 * overwriting the default.
 */
using System;
using System.IO;
using System.Collections;

using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

using log4net;
using log4net.Config;
using Obsaro.FControl;
using Obsaro.FControl.PowerSystemModelControls;
using Obsaro.Services;
using Obsaro.Data.PowerSystemModelData;
using State = Obsaro.Services.State;
using System.Collections.Generic;

namespace Obsaro.Forms
{
	public partial class PsmParameters : System.Windows.Forms.UserControl
	{
        #region  EventHandlers
        /// <summary>
        /// Routes one relay location's results to the pair of result sheets (sources and
        /// symmetrical components) whose tab letter matches relayLocationName; each sheet gets its
        /// data and then its cell types for the location's coordinate type.
        /// </summary>
        private void AddResultData(RelayLocation relayLocation, ArrayList srcNamesList)
        {
            // The match is exact and case-sensitive, so any name other than "A" to "E" leaves
            // every result sheet unchanged.
            switch (relayLocation.relayLocationName)
            { 
                case "A":
                    for (int srcIndex = 0; srcIndex < relayLocation.sourceList.Count; srcIndex++)                 
                    {
                        AddBreakerData(fpsSourceBreakerA_Sheet1, relayLocation.sourceList, relayLocation.coordinateType, srcNamesList);
                        setSpreadCellTypes(fpsSourceBreakerA_Sheet1, relayLocation.coordinateType);
                    }

                    for (int index = 0; index < relayLocation.symmetricComponentsList.Count; index++)
                    {
                        AddBreakerSymmetricData(fpsSymlCompBreakerA_Sheet1, relayLocation.symmetricComponentsList, relayLocation.coordinateType);
                        setSpreadCellTypes(fpsSymlCompBreakerA_Sheet1, relayLocation.coordinateType);
                    }
                    break;

                case "B":
                    for (int srcIndex = 0; srcIndex < relayLocation.sourceList.Count; srcIndex++)
                    {
                        AddBreakerData(fpsSourceBreakerB_Sheet1, relayLocation.sourceList, relayLocation.coordinateType, srcNamesList);
                        setSpreadCellTypes(fpsSourceBreakerB_Sheet1, relayLocation.coordinateType);
                    }

                    for (int index = 0; index < relayLocation.symmetricComponentsList.Count; index++)
                    {
                        AddBreakerSymmetricData(fpsSymlCompBreakerB_Sheet1, relayLocation.symmetricComponentsList, relayLocation.coordinateType);
                        setSpreadCellTypes(fpsSymlCompBreakerB_Sheet1, relayLocation.coordinateType);
                    }

                    break;

                case "C":
                    for (int srcIndex = 0; srcIndex < relayLocation.sourceList.Count; srcIndex++)
                    {
                        AddBreakerData(fpsSourceBreakerC_Sheet1, relayLocation.sourceList, relayLocation.coordinateType, srcNamesList);
                        setSpreadCellTypes(fpsSourceBreakerC_Sheet1, relayLocation.coordinateType);
                    }

                    for (int index = 0; index < relayLocation.symmetricComponentsList.Count; index++)
                    {
                        AddBreakerSymmetricData(fpsSymlCompBreakerC_Sheet1, relayLocation.symmetricComponentsList, relayLocation.coordinateType);
                        setSpreadCellTypes(fpsSymlCompBreakerC_Sheet1, relayLocation.coordinateType);
                    }
                    break;

                case "D":
                    for (int srcIndex = 0; srcIndex < relayLocation.sourceList.Count; srcIndex++)
                    {
                        AddBreakerData(fpsSourceBreakerD_Sheet1, relayLocation.sourceList, relayLocation.coordinateType, srcNamesList);
                        setSpreadCellTypes(fpsSourceBreakerD_Sheet1, relayLocation.coordinateType);
                    }

                    for (int index = 0; index < relayLocation.symmetricComponentsList.Count; index++)
                    {
                        AddBreakerSymmetricData(fpsSymlCompBreakerD_Sheet1, relayLocation.symmetricComponentsList, relayLocation.coordinateType);
                        setSpreadCellTypes(fpsSymlCompBreakerD_Sheet1, relayLocation.coordinateType);
                    }
                    break;

                case "E":
                    for (int srcIndex = 0; srcIndex < relayLocation.sourceList.Count; srcIndex++)
                    {
                        AddBreakerData(fpsSourceBreakerE_Sheet1, relayLocation.sourceList, relayLocation.coordinateType, srcNamesList);
                        setSpreadCellTypes(fpsSourceBreakerE_Sheet1, relayLocation.coordinateType);
                    }

                    for (int index = 0; index < relayLocation.symmetricComponentsList.Count; index++)
                    {
                        AddBreakerSymmetricData(fpsSymlCompBreakerE_Sheet1, relayLocation.symmetricComponentsList, relayLocation.coordinateType);
                        setSpreadCellTypes(fpsSymlCompBreakerE_Sheet1, relayLocation.coordinateType);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Fills one row of an impedance sheet: column 0 is a locked label, columns 1 and 2 hold
        /// the positive-sequence pair and columns 3 and 4 the zero-sequence pair.
        /// </summary>
        private void AddSequenceImpedanceRows(FarPoint.Win.Spread.SheetView fpsheet, SequenceImpedence sequenceImpedence, int index)
        {
            // Only the exact name "AB||CD" gets the mutual label after the name; every other name
            // is prefixed with the localized line label instead.
            if (sequenceImpedence.impedenceName == "AB||CD")
                fpsheet.Cells[index, 0].Text = sequenceImpedence.impedenceName + " " + resClass.m_ResourceManager.GetString("Mutual");
            else
                fpsheet.Cells[index, 0].Text = resClass.m_ResourceManager.GetString("Line") + " " + sequenceImpedence.impedenceName;
            fpsheet.Cells[index, 0].BackColor = SystemColors.Control;
            fpsheet.Cells[index, 0].Locked = true;

            fpsheet.Cells[index, 1].CellType = numDouble;
            // Row 2 has no positive-sequence value: both of its positive-sequence cells are greyed
            // and locked and left empty. The conversion methods below skip the same row, so the
            // two must stay in step.
            if(index==2)
            {
                fpsheet.Cells[index,1].BackColor = Color.DarkGray;
                fpsheet.Cells[index,1].Locked = true;
            }
            else
                fpsheet.Cells[index, 1].Value = sequenceImpedence.positiveSequence1;

            fpsheet.Cells[index, 2].CellType = numDouble;
            if (index == 2)
            {
                fpsheet.Cells[index, 2].BackColor = Color.DarkGray;
                fpsheet.Cells[index, 2].Locked = true;
            }
            else
                fpsheet.Cells[index, 2].Value = sequenceImpedence.positiveSequence2;
            
            // Zero-sequence cells are written for every row, including row 2.
            fpsheet.Cells[index,3].CellType = numDouble;
            fpsheet.Cells[index, 3].Value = sequenceImpedence.zeroSequence1;
            
            fpsheet.Cells[index,4].CellType = numDouble;
            fpsheet.Cells[index, 4].Value = sequenceImpedence.zeroSequence2;
        }
       
        /// <summary>
        /// Rewrites every row of the sheet from magnitude/angle to resistance/reactance in place,
        /// then resets the cell types for cartesian display and pushes the sheet back into the data
        /// object. The resistance and reactance fields are shared scratch outputs of the conversion
        /// and are overwritten on each call.
        /// </summary>
        private void ImpedenceChangedToCartesian(FarPoint.Win.Spread.SheetView fpSheet)
        {
            for(int rowIndex = 0;rowIndex<fpSheet.Rows.Count;rowIndex++)
            {
                conversion.PolarToCartesian(Convert.ToDouble(fpSheet.Cells[rowIndex,1].Value),Convert.ToDouble(fpSheet.Cells[rowIndex,2].Value),
                                            ref resistance,ref reactance);
                // The positive-sequence result for row 2 is computed but discarded, which keeps
                // that greyed row empty.
                if(rowIndex!=2)
                {
                    fpSheet.Cells[rowIndex,1].CellType = numDouble;
                    fpSheet.Cells[rowIndex,1].Value = resistance;
                    fpSheet.Cells[rowIndex,2].CellType = numDouble;
                    fpSheet.Cells[rowIndex,2].Value = reactance;

                }

                // The zero-sequence pair in columns 3 and 4 is converted for every row, reusing
                // the same scratch fields.
                conversion.PolarToCartesian(Convert.ToDouble(fpSheet.Cells[rowIndex,3].Value),Convert.ToDouble(fpSheet.Cells[rowIndex,4].Value),
                    ref resistance,ref reactance);
                fpSheet.Cells[rowIndex,3].CellType = numDouble;
                fpSheet.Cells[rowIndex,3].Value = resistance;
                fpSheet.Cells[rowIndex,4].CellType = numDouble;
                fpSheet.Cells[rowIndex,4].Value = reactance;
            }
            // Cell types are reset only after all values are rewritten, and WritePSMDataObject
            // runs last, so the stored model receives the converted numbers rather than the old
            // ones.
            setPriSecCellTypes(fpSheet,Coordinate.CARTESIAN);
            WritePSMDataObject();
        }

        /// <summary>
        /// Reverse of the cartesian conversion: each row's resistance/reactance pairs become
        /// magnitude/angle in place, using the shared magnitude and angle fields as scratch
        /// outputs.
        /// </summary>
        private void ImpedenceChangedToPolar(FarPoint.Win.Spread.SheetView fpSheet)
        {
            for(int rowIndex = 0;rowIndex<fpSheet.Rows.Count;rowIndex++)
            {
                conversion.CartesianToPolar(Convert.ToDouble(fpSheet.Cells[rowIndex,1].Value),Convert.ToDouble(fpSheet.Cells[rowIndex,2].Value),
                    ref magnitude,ref angle);
                // As in the cartesian case, row 2's positive-sequence cells are left untouched.
                if(rowIndex!=2)
                {
                    fpSheet.Cells[rowIndex,1].CellType = numDouble;
                    fpSheet.Cells[rowIndex,1].Value = magnitude;
                    fpSheet.Cells[rowIndex,2].CellType = numDouble;
                    fpSheet.Cells[rowIndex,2].Value = angle;
                }

                conversion.CartesianToPolar(Convert.ToDouble(fpSheet.Cells[rowIndex,3].Value),Convert.ToDouble(fpSheet.Cells[rowIndex,4].Value),
                    ref magnitude,ref angle);
                fpSheet.Cells[rowIndex,3].CellType = numDouble;
                fpSheet.Cells[rowIndex,3].Value = magnitude;
                fpSheet.Cells[rowIndex,4].CellType = numDouble;
                fpSheet.Cells[rowIndex,4].Value = angle;
            }
            // The data object is written after the polar cell types are applied, matching the
            // order used for the cartesian switch.
            setPriSecCellTypes(fpSheet,Coordinate.POLAR);
            WritePSMDataObject();
        }
      
        #endregion

        #region UI
        /// <summary>
        /// Applies localized text from the resource manager to the tabs, group boxes, option
        /// buttons and spreadsheet column headers of every page of the control.
        /// </summary>
        private void UpdateUI()
        {
            // Any exception ends the relabelling at the failing assignment with no message;
            // everything after that point keeps its previous text.
            try
            {
                tabPrimary.Text = resClass.m_ResourceManager.GetString("Impedance");
                tabImpPrimary.Text = resClass.m_ResourceManager.GetString("Primary");
                grpPrimaryCoOrdinate.Text = resClass.m_ResourceManager.GetString("Coordinate");
                optPrimaryPolar.Text = resClass.m_ResourceManager.GetString("Polar");
                optPrimaryCartesian.Text = resClass.m_ResourceManager.GetString("Cartesian");
                fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0,0).Text = resClass.m_ResourceManager.GetString("Impedance");
                fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = resClass.m_ResourceManager.GetString("PosSequence");
                fpsPrimary_Sheet1.ColumnHeader.Cells.Get(0,3).Text = resClass.m_ResourceManager.GetString("ZeroSequence");
                fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1,1).Text = resClass.m_ResourceManager.GetString("Magnitude");
                fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1,2).Text = resClass.m_ResourceManager.GetString("Angle");
                fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1, 3).Text = resClass.m_ResourceManager.GetString("Magnitude");
                fpsPrimary_Sheet1.ColumnHeader.Cells.Get(1,4).Text = resClass.m_ResourceManager.GetString("Angle");

                tabImpSecondary.Text = resClass.m_ResourceManager.GetString("Secondary");
                grpSecondaryCoOrdinate.Text = resClass.m_ResourceManager.GetString("Coordinate");
                optSecondaryPolar.Text = resClass.m_ResourceManager.GetString("Polar");
                optSecondaryCartesian.Text = resClass.m_ResourceManager.GetString("Cartesian");
                fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0,0).Text = resClass.m_ResourceManager.GetString("Impedance");
                fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0, 1).Text = resClass.m_ResourceManager.GetString("PosSequence");
                fpsSecondary_Sheet1.ColumnHeader.Cells.Get(0,3).Text = resClass.m_ResourceManager.GetString("ZeroSequence");
                fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1,1).Text = resClass.m_ResourceManager.GetString("Magnitude");
                fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1,2).Text = resClass.m_ResourceManager.GetString("Angle");
                fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1, 3).Text = resClass.m_ResourceManager.GetString("Magnitude");
                fpsSecondary_Sheet1.ColumnHeader.Cells.Get(1,4).Text = resClass.m_ResourceManager.GetString("Angle");

                tabRelay.Text = resClass.m_ResourceManager.GetString("tabRelay");
                tabLocation.Text = resClass.m_ResourceManager.GetString("Polarizing");
                lblSourceNames.Text = resClass.m_ResourceManager.GetString("SourceNames");
                cmdExport.Text = resClass.m_ResourceManager.GetString("cmdExport");
                cmdMakeState.Text = resClass.m_ResourceManager.GetString("cmdSS1File");
                grpBreakerCoordinate.Text = resClass.m_ResourceManager.GetString("Coordinate");
                optRelayLocationPolar.Text = resClass.m_ResourceManager.GetString("Polar");
                optRelayLocationCartesian.Text = resClass.m_ResourceManager.GetString("Cartesian");
                fpsRelay_Sheet1.ColumnHeader.Cells.Get(0, 0).Text = resClass.m_ResourceManager.GetString("RelayLocation");
                fpsRelay_Sheet1.ColumnHeader.Cells.Get(0,1).Text = resClass.m_ResourceManager.GetString("Polarizing");
                fpsRelay_Sheet1.ColumnHeader.Cells.Get(1,1).Text = resClass.m_ResourceManager.GetString("Source");
                fpsRelay_Sheet1.ColumnHeader.Cells.Get(1, 2).Text = resClass.m_ResourceManager.GetString("Qty");
                

                tabResult.Text = resClass.m_ResourceManager.GetString("tabResult");
                tabRelayBreakerA.Text = resClass.m_ResourceManager.GetString("Relay")+" A";
                tabRelayBreakerB.Text = resClass.m_ResourceManager.GetString("Relay")+" B";
                tabRelayBreakerC.Text = resClass.m_ResourceManager.GetString("Relay")+" C";
                tabRelayBreakerD.Text = resClass.m_ResourceManager.GetString("Relay")+" D";
                tabRelayBreakerE.Text = resClass.m_ResourceManager.GetString("Relay")+" E";

                grpBreakerASource.Text = resClass.m_ResourceManager.GetString("Sources");
                grpSymlCompBreakerA.Text = resClass.m_ResourceManager.GetString("SymetricalComp");

                grpBreakerBSource.Text = resClass.m_ResourceManager.GetString("Sources");
                grpSymlCompBreakerB.Text = resClass.m_ResourceManager.GetString("SymetricalComp");

                grpBreakerCSource.Text = resClass.m_ResourceManager.GetString("Sources");
                grpSymlCompBreakerC.Text = resClass.m_ResourceManager.GetString("SymetricalComp");

                grpBreakerDSource.Text = resClass.m_ResourceManager.GetString("Sources");
                grpSymlCompBreakerD.Text = resClass.m_ResourceManager.GetString("SymetricalComp");

                grpBreakerESource.Text = resClass.m_ResourceManager.GetString("Sources");
                grpSymlCompBreakerE.Text = resClass.m_ResourceManager.GetString("SymetricalComp");

                tabFault.Text = resClass.m_ResourceManager.GetString("tabFault");
                optFaultSecondary.Text = resClass.m_ResourceManager.GetString("Secondary");
                optFaultPrimary.Text = resClass.m_ResourceManager.GetString("Primary");
                grpFaultCoOrdinate.Text = resClass.m_ResourceManager.GetString("Coordinate");
                optFaultPolar.Text = resClass.m_ResourceManager.GetString("Polar");
                optFaultCartesian.Text = resClass.m_ResourceManager.GetString("Cartesian");
                lblOhm.Text = resClass.m_ResourceManager.GetString("Reactance");
                lblDegree.Text = resClass.m_ResourceManager.GetString("Reactance");
                lblFaultType.Text = resClass.m_ResourceManager.GetString("lblFaultType");
                lblLocation.Text = resClass.m_ResourceManager.GetString("lblLocation");
                lblFaultElement.Text = resClass.m_ResourceManager.GetString("lblFaultElement");
                grpZValues.Text = resClass.m_ResourceManager.GetString("grpZValues");

                tabLoadFlow.Text = resClass.m_ResourceManager.GetString("tabLoadFlow");
                tabLoadParameters.Text = resClass.m_ResourceManager.GetString("tabLoadParameters");
                tabLoadFlowRelay.Text = resClass.m_ResourceManager.GetString("tabLoadFlowRelay");
                tabPower.Text = resClass.m_ResourceManager.GetString("tabPower");
                grpSrcValues.Text = resClass.m_ResourceManager.GetString("grpSrcValues");
                optSrcSecondary.Text = resClass.m_ResourceManager.GetString("Secondary");
                optSrcPrimary.Text = resClass.m_ResourceManager.GetString("Primary");
                grpParametersCoOrdinate.Text = resClass.m_ResourceManager.GetString("Coordinate");
                optParametersPolar.Text = resClass.m_ResourceManager.GetString("Polar");
                optParametersCartesian.Text = resClass.m_ResourceManager.GetString("Cartesian");
                grpLoadFlowCoordinate.Text = resClass.m_ResourceManager.GetString("Coordinate");
                optLoadFlowPolar.Text = resClass.m_ResourceManager.GetString("Polar");
                optLoadFlowCartesian.Text = resClass.m_ResourceManager.GetString("Cartesian");
                lblValuePrimary.Text = resClass.m_ResourceManager.GetString("lblValuePrimary");
                tabLoadFlowRelayA.Text = resClass.m_ResourceManager.GetString("Relay") + " A";
                tabLoadFlowRelayB.Text = resClass.m_ResourceManager.GetString("Relay") + " B";
                tabLoadFlowRelayC.Text = resClass.m_ResourceManager.GetString("Relay") + " C";
                tabLoadFlowRelayD.Text = resClass.m_ResourceManager.GetString("Relay") + " D";
                tabLoadFlowRelayE.Text = resClass.m_ResourceManager.GetString("Relay") + " E";
                grpTtapPostion.Text = resClass.m_ResourceManager.GetString("grpTtapPostion");
                grpSystemVoltage.Text = resClass.m_ResourceManager.GetString("SystemVoltage");
                grpSystemFrequency.Text = resClass.m_ResourceManager.GetString("SystemFrequency");
                fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0,0).Text = resClass.m_ResourceManager.GetString("Elements");
                fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0,1).Text = resClass.m_ResourceManager.GetString("Magnitude");
                fpsLoadFlowParameter_Sheet1.ColumnHeader.Cells.Get(0,2).Text = resClass.m_ResourceManager.GetString("Angle");

                // AddRange appends, so calling UpdateUI more than once adds a second copy of the
                // four entries to each of the three combo boxes.
                cboSIRS1.Items.AddRange(new object[] {
                    resClass.m_ResourceManager.GetString("Strong") + "(SIR = 0.1)",
                    resClass.m_ResourceManager.GetString("Medium") + "(SIR = 1)",
                    resClass.m_ResourceManager.GetString("Weak") + "(SIR = 5)",
                    resClass.m_ResourceManager.GetString("EnterSrc") + " Z" });
                cboSIRS2.Items.AddRange(new object[] {
                    resClass.m_ResourceManager.GetString("Strong") + "(SIR = 0.1)",
                    resClass.m_ResourceManager.GetString("Medium") + "(SIR = 1)",
                    resClass.m_ResourceManager.GetString("Weak") + "(SIR = 5)",
                    resClass.m_ResourceManager.GetString("EnterSrc") + " Z" });
                cboSIRS3.Items.AddRange(new object[] {
                    resClass.m_ResourceManager.GetString("Strong") + "(SIR = 0.1)",
                    resClass.m_ResourceManager.GetString("Medium") + "(SIR = 1)",
                    resClass.m_ResourceManager.GetString("Weak") + "(SIR = 5)",
                    resClass.m_ResourceManager.GetString("EnterSrc") + " Z" });
            }
            catch
            {
            }
        }
        #endregion

       
        /// <summary>
        /// Builds the arguments, logs them, ends any running copies of the control program and then
        /// starts it with those arguments. If the executable is missing, or its file version fails
        /// the check, a message is shown and nothing is ended or started.
        /// </summary>
        private void InvokeF6CP(int relayIndex)
        {
            System.Text.StringBuilder strBuilder = ConstructF6CPParameters(relayIndex);
            string parameters = System.Convert.ToString(strBuilder);            
            // The argument line is logged before the executable is checked, so it is recorded even
            // when nothing is started.
            Logger.Info(parameters);
            if (File.Exists(f6cpPath))
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(f6cpPath);
                // Either test passes: the exact version string, or a private (fourth) version part
                // of 39 or more, whatever the other parts are.
                if (fvi.FileVersion.Equals("3, 0, 1, 39") || fvi.FilePrivatePart >= 39)
                {
                    // Processes are found by name only, so every running copy with that name is
                    // ended, whatever path it was started from.
                    Process[] processArray = Process.GetProcessesByName("F6ControlPanel");
                    if (processArray.Length > 0)
                    {
                        for (int index = 0; index < processArray.Length; index++)		
                        {
                            processArray[index].Kill();
                        }
                    }
                    Process.Start(f6cpPath, parameters);
                }
                else
                {
                    MessageBox.Show("This facility is available only for F6CP Beta Version 3.0 Build 0139 and above", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(resClass.m_ResourceManager.GetString("F6CPNotExists"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

		/// <summary>
		/// Builds the argument line for the control program for one relay: three header numbers,
		/// then the names of the first source group, then amplitude/phase pairs, with the second
		/// group's names spliced in after the first group's pre-fault pairs. Worked example with 3
		/// and 3 as the two counts and six sources per state: 40 split values plus 6 names give 46
		/// tokens laid out as header 0–2, names 3–5, pairs 6–11, names 12–14, remaining pairs and a
		/// final empty token 15–45.
		/// </summary>
		private System.Text.StringBuilder ConstructF6CPParameters(int relayIndex)
		{
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            // Only the two single-line layouts trigger the index mirroring.
            if (SystemConfiguration == Configuration.SingleLine
                || SystemConfiguration == Configuration.SingleLineWithTap)
            {                
                relayIndex = Math.Abs(relayIndex - 2);
            }

            // relayIndexToCompare is the size of the first source-name group and relayCount the
            // size of the second; both start at 3.
            int relayIndexToCompare = 3;
            int relayCount = 3;

            // A polarizing source of 1 moves one source into the first group (4 and 3), a value of
            // 2 enlarges the second group (3 and 4), and any other value keeps 3 and 3.
            if (_psmDataObject.relays.relayLocationList[relayIndex].selectedPolarizingSource == 1)
            {
                relayIndexToCompare++;
            }
            else if (_psmDataObject.relays.relayLocationList[relayIndex].selectedPolarizingSource == 2)
            { 
                relayCount++;
            }

			// Each token is followed by a space, so the header is three tokens: the two group
			// sizes and the system frequency.
			strBuilder.Append(System.Convert.ToString(relayIndexToCompare) + " ");
			strBuilder.Append(System.Convert.ToString(relayCount) + " ");			
            strBuilder.Append(System.Convert.ToString(_psmDataObject.systemFrequency) + " ");
			
			// The states are added in the order pre-fault, fault, post-fault, and their pairs are
			// appended in that same order.
			ArrayList stateList = new ArrayList();
            stateList.Add(SS1Analysis.GetPreorPostState(relayIndex, (int)PreOrPost.Pre, _psmDataObject));
            stateList.Add(SS1Analysis.GetFaultState(relayIndex, _psmDataObject));
            stateList.Add(SS1Analysis.GetPreorPostState(relayIndex, (int)PreOrPost.Post, _psmDataObject));
			
			System.Text.StringBuilder sBuilder1 = new System.Text.StringBuilder();
            System.Text.StringBuilder sBuilder2 = new System.Text.StringBuilder();
			// For each state, every source contributes its amplitude and phase to strBuilder, and
			// its name goes to the first group when its index is below relayIndexToCompare and to
			// the second group otherwise.
			for(int stateIndex = 0; stateIndex < stateList.Count ; stateIndex++)
			{
				// The name builders are replaced for each state, so only the names gathered in the
				// last (post-fault) pass reach the output; the names come from the relay location,
				// not from the state.
				sBuilder2 = new System.Text.StringBuilder();
                sBuilder1 =new System.Text.StringBuilder();
				State state1 = (State)stateList[stateIndex];
				for(int index = 0; index < state1.sourceParameterList.Count; index++)
				{
					// The relay location's source list must have at least as many entries as the
					// state's source parameter list, or this indexing throws.
					string name = _psmDataObject.relays.relayLocationList[relayIndex].sourceList[index].sourceName;
					if(index < relayIndexToCompare)
						sBuilder2.Append(System.Convert.ToString(name) + " ");
					else
						sBuilder1.Append(System.Convert.ToString(name) + " ");
					strBuilder.Append(System.Convert.ToString(((SourceParameter)state1.sourceParameterList[index]).Amplitude)+ " ");
					strBuilder.Append(System.Convert.ToString(((SourceParameter)state1.sourceParameterList[index]).Phase) + " ");
				}
			}

			string sourceNames1 = sBuilder2.ToString();
            string sourceNames2 =sBuilder1.ToString();
			// strBuilder ends with a space, so the split yields one trailing empty token after the
			// last value; that empty token is copied through to the end of the output.
			string[] values = System.Convert.ToString(strBuilder).Split(" ".ToCharArray());
			string[] names1 = sourceNames1.Split(" ".ToCharArray());
            string[] names2 = sourceNames2.Split(" ".ToCharArray());
			// The output holds every value plus relayIndexToCompare names from the first group and
			// relayCount names from the second group. Each group must really contain that many
			// names, or the name copy below throws IndexOutOfRangeException.
			string[] copyArray = new string[values.Length + relayIndexToCompare + relayCount];
			// index3 = 3 places the first group right after the three header tokens.
			int index3 = 3;
            // index4 = 3 + 3 × relayIndexToCompare: after the header, the first group's names and
            // 2 × relayIndexToCompare pre-fault values. With relayIndexToCompare 4 this is 15,
            // that is 3 header tokens, 4 names and 8 values.
            int index4 = 3 + (relayIndexToCompare*3);
			int valuesIndex = 0;
			int copyIndex = 0;
			// Each slot takes the next value unless it is one of the two insertion points, where a
			// whole name group is copied in one go. Because copyIndex jumps past each group, each
			// insertion point is hit exactly once.
			while(copyIndex < copyArray.Length)
			{
				if(copyIndex == index3)
				{
					for (int index = 0; index < relayIndexToCompare; index++)
						copyArray[copyIndex++] = names1[index];
				}
                else if(copyIndex == index4)
                {
                    for(int index=0;index<relayCount; index++)
                        copyArray[copyIndex++] = names2[index];
                }
				else
					copyArray[copyIndex++] = values[valuesIndex++];
			}

			// Tokens are joined with a space after each one, so the returned text ends with the
			// empty token followed by a space.
			System.Text.StringBuilder sBuilder3 = new System.Text.StringBuilder();
			for(int index = 0; index < copyArray.Length; index++)
			{
				sBuilder3.Append(copyArray[index]);
				sBuilder3.Append(" ");
			}
			return sBuilder3;
		}

		/// <summary>
		/// Stores the current model under configName with the non-default flag and clears
		/// valueChanged; it does not change configName, FileName or the header.
		/// </summary>
		private void Save(string configName)
		{
            _psmDataObject.Save(configName, false, commonAppDataPath);
			valueChanged = false;
		}
        
        /// <summary>
        /// Loads a stored record into the shared data object and makes it the current one. The
        /// configuration type, tap position and fault settings are read back only after the load,
        /// so the diagram shows the loaded record and not the previous one.
        /// </summary>
        private void Open(string configName)
		{
            _psmDataObject.Open(configName);
            // selectedConfiguration is held as an int and cast to the Configuration enum here.
            SystemConfiguration = (Configuration)_psmDataObject.selectedConfiguration;
            this.configName = configName;

            SetDiagramParameters(_psmDataObject.selectedConfiguration,
                                _psmDataObject.tapPosition, _psmDataObject.faultPS.faultLocation,
                                _psmDataObject.faultPS.SelectedFaultElement);
            FileName = configName;
		}

        /// <summary>
        /// Maps the current configuration type to the record name under which its default is
        /// stored. Any value outside the five listed types gives an empty string.
        /// </summary>
        private string getDefaultName()
        {
            string retValue = "";
            switch (_psmDataObject.selectedConfiguration)
            { 
                case (int)Configuration.SingleLine:
                    retValue = "DefaultSingleLine";
                    break;
                case (int)Configuration.ParallelLine:
                    retValue = "DefaultParallelLine";
                    break;
                case (int)Configuration.SingleLineWithTap:
                    retValue = "DefaultSingleLineWithTap";
                    break;
                case (int)Configuration.ParallelLineWithTap:
                    retValue = "DefaultParallelLineWithTap";
                    break;
                case (int)Configuration.RadialLine:
                    retValue = "DefaultRadialLine";
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Case-sensitive exact match of configName against each entry. Every entry must be a
        /// string, or the cast throws, and a null configName throws NullReferenceException.
        /// </summary>
        public bool IsExists(ArrayList configList, string configName)
        {
            for (int index = 0; index < configList.Count; index++)
            {
                if (configName.Equals((String)configList[index]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The flag chooses between the default records (true) and the user-saved records (false)
        /// in the data object.
        /// </summary>
        public ArrayList GetRecords(bool getDefault)
        {
            return _psmDataObject.GetRecords(getDefault);
        }

        /// <summary>
        /// Localized label for the current configuration type, used in the header; unknown types
        /// give an empty label.
        /// </summary>
        private String GetSelectedConfigType()
        {
            switch (_psmDataObject.selectedConfiguration)
            {
                case (int)Configuration.SingleLine:
                    return resClass.m_ResourceManager.GetString("SingleLine");
                case (int)Configuration.ParallelLine:
                    return resClass.m_ResourceManager.GetString("ParallelLine");
                case (int)Configuration.SingleLineWithTap:
                    return resClass.m_ResourceManager.GetString("SingleLineWithTap");
                case (int)Configuration.ParallelLineWithTap:
                    return resClass.m_ResourceManager.GetString("ParallelLineWithTap");
                case (int)Configuration.RadialLine:
                    return resClass.m_ResourceManager.GetString("RadialLine");
            }
            return "";
        }

        /// <summary>
        /// Opens the default record for the current configuration type, or shows an error and
        /// changes nothing when that record is not in the default list.
        /// </summary>
        public void OpenDefault()
        {
            ArrayList configList = GetRecords(true);
            string fileName = getDefaultName();
            if (!IsExists(configList, fileName))
            {                
                MessageBox.Show(resClass.m_ResourceManager.GetString("NoDefaultRecord"), resClass.m_ResourceManager.GetString("Error"));
                return;
            }
            // The default's name is looked up before Open runs, so the configuration type in force
            // before the load decides which default is opened.
            Open(fileName);

            headerText = resClass.m_ResourceManager.GetString("PSM") + " - " + GetSelectedConfigType() 
                        + "  (" + resClass.m_ResourceManager.GetString("Default") + ")";
            // Open(string) stored the default's name in configName; clearing it makes the next
            // Save(false) ask for a name and keeps Delete from removing the default.
            configName = "";
			isDefault=true;
        }

        /// <summary>
        /// Lets the user choose a saved record and opens it. With no saved records it only shows a
        /// message and sets isDefault.
        /// </summary>
        public void Open()
        {
            ArrayList configList = GetRecords(false);			
            
			if(configList.Count==0)
			{
				MessageBox.Show(resClass.m_ResourceManager.GetString("NoConfigRecordFound"),resClass.m_ResourceManager.GetString("Information"));
				isDefault = true;
				return ;
			}
			// isDefault is cleared before the dialog is shown, so it stays false even when the
			// dialog is cancelled.
			isDefault=false;
            SaveOpenDialog dlg = new SaveOpenDialog(configList,selectedLanguage);
            dlg.SaveDialog = false;
            dlg.ShowDialog();
            // A cancelled dialog or an empty name returns before anything is loaded, leaving the
            // current model and configName as they were.
            if (dlg.CommandResult == CmdResult.Cancel ||  dlg.ConfigName.Length == 0)
                return;
            configName = dlg.ConfigName;
            Open(configName);
            headerText = resClass.m_ResourceManager.GetString("PSM") + " - " + GetSelectedConfigType() + "("
                        + configName + ")";            
        }
		
		/// <summary>
		/// Saves the current model as the default record for its configuration type with the
		/// default flag set. Clearing configName means the next plain Save asks for a name.
		/// </summary>
		public void SaveDefault()
		{
            string fileName = getDefaultName();
           _psmDataObject.Save(fileName, true, commonAppDataPath);
            headerText = resClass.m_ResourceManager.GetString("PSM") + " - " + GetSelectedConfigType()
                    + " (" + resClass.m_ResourceManager.GetString("Default") + ")";
			configName = "";
			valueChanged = false;
			isDefault=true;
		}
        
        /// <summary>
        /// Saves under the current name, or asks for one when createNew is true or no name is set.
        /// Cancelling sets isDefault and clears allowSave. A rejected name shows a message and
        /// saves nothing.
        /// </summary>
        public void Save(bool createNew)
		{
			if(createNew || configName.Length==0)
			{
				ArrayList configList = GetRecords(false);						
				SaveOpenDialog dlg = new SaveOpenDialog(configList, selectedLanguage);
				dlg.SaveDialog = true;
				dlg.ShowDialog();
				if(dlg.CommandResult == CmdResult.Cancel || dlg.ConfigName.Length == 0)
				{
					isDefault=true;
					allowSave=false;
					return ;
				}
				// The name is trimmed before both the reserved-name test and the character test,
				// so surrounding spaces never reach them.
				string fileName = dlg.ConfigName.Trim();

				// Only the exact spellings "Default" and "default" are refused; other casings pass
				// on to the character test. This branch leaves allowSave and configName unchanged.
				if(fileName.Equals("Default") || fileName.Equals("default"))
				{
					MessageBox.Show(resClass.m_ResourceManager.GetString("DefaultFileName") + " '"+fileName+"'", 
                                    resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				if(ValidateFileName(fileName))
				{
					configName = fileName;
					allowSave=true;
				}
				else
				{
					MessageBox.Show(resClass.m_ResourceManager.GetString("InvalidFileName"),resClass.m_ResourceManager.GetString("Information"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					// An invalid name also clears configName, so a later Save(false) asks for a
					// name again.
					configName="";
					allowSave=false;
					return ;					
				}
			}
            // When a name already exists and createNew is false, the dialog is skipped and the
            // record is overwritten under that name.
            Save(configName);
			isDefault = false;
			FileName = configName;
			headerText = resClass.m_ResourceManager.GetString("PSM") + " - " + GetSelectedConfigType()
							+ "(" + configName + ")";
			valueChanged = false;
		}
        
		/// <summary>
		/// Returns false as soon as any character's code is one of the listed values or falls in
		/// one of the listed ranges, and true otherwise. An empty name passes because the loop
		/// never runs.
		/// </summary>
		private bool ValidateFileName(string fName)
		{
			for(int index=0; index<fName.Length;index++)
			{
				// The ranges are checked by numeric code: for example, code 60 lies in the 58–64
				// range (above 57, at most 64) and is rejected, while code 65 is outside every
				// test and is allowed.
				if(fName[index]==(char)33 || fName[index]==(char)34 || 
					fName[index]==(char)35 || fName[index]==(char)36 || 
					fName[index]==(char)37 || fName[index]==(char)38 || 
					fName[index]==(char)39 || fName[index]==(char)40 || 
					fName[index]==(char)41 || fName[index]==(char)42 || 
					fName[index]==(char)43 || fName[index]==(char)44 || 
					fName[index]==(char)47 || (fName[index] > 57 && fName[index] <=64) || 
					(fName[index] >= 91 && fName[index] <= 94) || fName[index] == (char)96 || 
					(fName[index] >= 123 && fName[index] <= 126) )
					return false;
			}
			return true;
		}
        
        /// <summary>
        /// Removes the current named record from storage and clears FileName; it does nothing when
        /// configName is empty, which is the case after opening or saving a default. configName
        /// itself is left set.
        /// </summary>
        public void Delete()
        {
            if (configName.Length != 0)
            {
                _psmDataObject.Delete(configName, commonAppDataPath);
                FileName = "";
            }
        }
    }
}
