/*
 * Copies a loaded power system model object (_psmDataObject) into the control's text boxes, combo
 * boxes, option buttons and FarPoint spread sheets. ReadPSMDataObject sets the top-level fields
 * itself and then calls FillImpedanceTab, FillFaultTab, FillRelayTab and FillLoadFlowTab in that
 * order. Each of those passes single list entries to Add... helpers that write one spread row at a
 * time. Several helpers share fields of the control rather than parameters: srcNamesList is
 * rebuilt from selectedSourceName before source names are placed, and the first flag makes
 * AddLoadFlowPower alternate between the two rows of each power line. The numeric cells these
 * helpers write are typed with numDouble and locked, except the magnitude and angle of the S1, S2
 * and S3 load flow rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using FarPoint.Win.Spread;
using Obsaro.Data.PowerSystemModelData;
using System.Resources;
using FarPoint.Win.Spread.CellType;
using System.Text;
using System.Xml.Serialization;

namespace Obsaro.Forms
{
	public partial class PsmParameters:System.Windows.Forms.UserControl
	{
        

        #region Private Methods - PowerSystem Model Object
        /// <summary>
        /// This reads the data from PSM data object and assigns the data to controls. Method is called when existing PSM is opened.
        /// </summary>
        private void ReadPSMDataObject()
		{
            // fireEvent stays false until the method's last line, so every control change made
            // here, including those inside the four Fill calls, happens with the flag down; an
            // exception thrown part-way returns with the flag still false.
            fireEvent = false;

			txtFaultLocation.Text = _psmDataObject.faultPS.faultLocation.ToString();
			txtCT1.Text=(_psmDataObject.CTNumerator.ToString());
			txtCT2.Text=(_psmDataObject.CTDenominator.ToString());
			txtPT1.Text=(_psmDataObject.PTNumerator.ToString());
			txtPT2.Text = _psmDataObject.PTDenominator.ToString();
			txtSystemVoltageR.Text = _psmDataObject.systemVoltageRealPart.ToString();
			txtSystemVoltageX.Text = _psmDataObject.systemVoltageImaginaryPart.ToString();
			txtTtapPostion.Text = _psmDataObject.tapPosition.ToString();
			// True maps to index 0 and false to index 1 of the mutual impedance combo, so that
			// combo's item order has to match this mapping.
			if(_psmDataObject.mutualImpedence == true)
			{
				cboMutualImpedence.SelectedIndex = 0;
			}
			else
			{
				cboMutualImpedence.SelectedIndex = 1;
			}
			

			this.FillImpedanceTab();
			this.FillFaultTab();
			this.FillRelayTab();
			this.FillLoadFlowTab();

            // Only 60 and 50 are recognised, mapping to indices 0 and 1; any other frequency
            // leaves cboSystemFrequency on whatever item it already shows.
            if (_psmDataObject.systemFrequency == 60 )
            {
                cboSystemFrequency.SelectedIndex = 0;
            }
            else if (_psmDataObject.systemFrequency == 50)
            {
                cboSystemFrequency.SelectedIndex = 1;
            }
            fireEvent = true;
        }

        /// <summary>
        /// This fills impedance tab with saved data
        /// </summary>
		private void FillImpedanceTab()
		{

			// Rows are sized to the list first so AddSequenceImpedanceRows can write row i
			// directly, and the cell types are applied afterwards according to the primary side's
			// coordinate type. An empty list leaves the sheet with zero rows.
			fpsPrimary_Sheet1.RowCount=(_psmDataObject.primary.sequenceImpedenceList.Count);
            for (int i = 0; i < _psmDataObject.primary.sequenceImpedenceList.Count; i++)
			{
				this.AddSequenceImpedanceRows(fpsPrimary_Sheet1,_psmDataObject.primary.sequenceImpedenceList[i],i);
			}			
			setPriSecCellTypes(fpsPrimary_Sheet1,_psmDataObject.primary.coordinateType);
			
			// The secondary sheet repeats the same sizing, row filling and cell typing with the
			// secondary side's list and coordinate type.
			fpsSecondary_Sheet1.RowCount=(_psmDataObject.secondary.sequenceImpedenceList.Count);
			for (int i=0;i<_psmDataObject.secondary.sequenceImpedenceList.Count;i++)
			{
				this.AddSequenceImpedanceRows(fpsSecondary_Sheet1,_psmDataObject.secondary.sequenceImpedenceList[i],i);
			}
			setPriSecCellTypes(fpsSecondary_Sheet1,_psmDataObject.secondary.coordinateType);
		}
        /// <summary>
        /// This fills Fault tab with saved data
        /// </summary>
		private void FillFaultTab()
		{
            // The first value of each fault impedance pair always uses numFormatImpedance; only
            // the second value changes format with the coordinate type below.
            txtZfg.Text = _psmDataObject.faultPS.gFaultImpOrR.ToString("N", numFormatImpedance);
            txtZFOhm.Text = _psmDataObject.faultPS.faultImpOrR.ToString("N", numFormatImpedance);

            // Cartesian shows resistance and reactance, both in the impedance number format; polar
            // shows magnitude and angle, with the angle in numFormatAngle. A coordinate value
            // matching neither case leaves the labels and the two second-value boxes unchanged.
            switch (_psmDataObject.faultPS.coordinateType)
            {
                case Coordinate.cartesian:
                    lblOhm.Text = resClass.m_ResourceManager.GetString("Resistance");
                    lblDegree.Text = resClass.m_ResourceManager.GetString("Reactance");
                    txtDegree.Text = _psmDataObject.faultPS.gFaultAngOrX.ToString("N", numFormatImpedance);
                    txtZFDeg.Text = _psmDataObject.faultPS.faultAngOrX.ToString("N", numFormatImpedance);
                    break;
                case Coordinate.polar:
                    lblOhm.Text = resClass.m_ResourceManager.GetString("Magnitude");
                    lblDegree.Text = resClass.m_ResourceManager.GetString("Angle");
                    txtDegree.Text = _psmDataObject.faultPS.gFaultAngOrX.ToString("N", numFormatAngle);
                    txtZFDeg.Text = _psmDataObject.faultPS.faultAngOrX.ToString("N", numFormatAngle);
                    break;
            }

			//fire this event when you actually hit the option in the checkbox control, because this event should not fire, 
			//when checked status is set programatically
			this.fireCheckedChangedEvent = false;
			// The fault tab and relay tab checkboxes both show the same includeLoadFlow value.
			this.chkFaultLoadFlow.Checked = _psmDataObject.includeLoadFlow;
			this.chkRelayLoadFlow.Checked = _psmDataObject.includeLoadFlow;
			this.fireCheckedChangedEvent = true;
			
			//Clear the items in the element and fault type combo box. 
			cboFaultElement.Items.Clear();
			// Clearing both combos also drops any earlier selection, so if no element matches
			// SelectedFaultElement below, cboFaultElement ends with nothing selected.
			cboFaultType.Items.Clear();

			//Fill the elements in the combo box.Do not set the index as the items in the _psmDataObject may be 
			//inconsistent with the data in the grid
			foreach(Obsaro.Data.PowerSystemModelData.ComboBoxItem item in _psmDataObject.faultPS.faultElementList)
			{
				cboFaultElement.Items.Add(item);
			}
			foreach(string s in _psmDataObject.faultPS.faultTypeList)
			{
				cboFaultType.Items.Add(s);
			}
			// Every entry of faultElementList was just added in the same order, so index i refers
			// to the same item in the list and in the combo. If several items share the selected
			// ItemId, the last one wins.
			for(int i =0;i<_psmDataObject.faultPS.faultElementList.Count;i++)
			{
				//Select an element from combo box that is equal to selected element.
				if(((ComboBoxItem)cboFaultElement.Items[i]).ItemId == _psmDataObject.faultPS.SelectedFaultElement)
				{
					cboFaultElement.SelectedIndex = i;
				}
			}
			//Add Display Member and Value Member
			cboFaultElement.DisplayMember = "ItemName";
			cboFaultElement.ValueMember = "ItemID";

			

			//Set the index of the fault type combo box
			cboFaultType.SelectedIndex=_psmDataObject.faultPS.selectedFaultType;


			//The fault panel and ZFg ZF are based on the fault type selected.
			//Reset the panel back ground colors
			this.panelPh_G.BackColor = System.Drawing.SystemColors.Control;
			this.panelPh_Ph.BackColor = System.Drawing.SystemColors.Control;
			this.panelPh_Ph_G.BackColor = System.Drawing.SystemColors.Control;
			this.panel3Ph.BackColor = System.Drawing.SystemColors.Control;

			// The fault type index set just above must be -1 or a valid index into faultTypeList,
			// or ComboBox throws ArgumentOutOfRangeException. That index decides which panel is
			// blackened and which flags go to EnableDisableFaultType. The first flag is true only
			// for cases 0 and 2, whose panel names end in G, and the second flag is false only for
			// case 0. Index -1 or any value above 3 leaves every panel in the Control colour and
			// makes no call.
			switch(cboFaultType.SelectedIndex)
			{
				case 0:
				{
					panelPh_G.BackColor = Color.Black;
					this.EnableDisableFaultType(true,false);
					break;
				}
				case 1:
				{
					panelPh_Ph.BackColor = Color.Black;
					this.EnableDisableFaultType(false,true);
					break;
				}
				case 3:
				{
					panel3Ph.BackColor = Color.Black;
					this.EnableDisableFaultType(false,true);
					break;
				}
				case 2:
				{
					panelPh_Ph_G.BackColor = Color.Black;
					this.EnableDisableFaultType(true,true);
					break;
				}
			}
			// Any coordinate type other than cartesian selects the polar button, here and for the
			// secondary and fault options below.
			if(_psmDataObject.primary.coordinateType == Coordinate.cartesian)
			{
				optPrimaryCartesian.Checked = true;
			}
			else 
			{
				optPrimaryPolar.Checked = true;
			}

			if(_psmDataObject.secondary.coordinateType == Coordinate.cartesian)
			{

				optSecondaryCartesian.Checked = true;

			}
			else optSecondaryPolar.Checked = true;


			if(_psmDataObject.faultPS.coordinateType == Coordinate.cartesian)
			{
				optFaultCartesian.Checked = true;
			}
			else 
			{
				optFaultPolar.Checked = true;
			}

			// Besides the option button, both fault status labels get the localized Primary or
			// Secondary word wrapped in parentheses, for example "(Primary)".
			if(_psmDataObject.faultPS.valuesIn == ValuesIn.primary)
			{
				optFaultPrimary.Checked = true;
				lblFaultStatus.Text = "(" + resClass.m_ResourceManager.GetString("Primary") + ")";
				lblZfFaultStatus.Text = "(" + resClass.m_ResourceManager.GetString("Primary") + ")";

			}
			else 
			{
				optFaultSecondary.Checked = true;
				lblFaultStatus.Text = "(" + resClass.m_ResourceManager.GetString("Secondary") + ")";
				lblZfFaultStatus.Text = "(" + resClass.m_ResourceManager.GetString("Secondary") + ")";

			}
		}
        /// <summary>
        /// This fills the LoadFlow tab with saved data
        /// </summary>
		
		private void FillLoadFlowTab()
		{
			// As on the fault tab, anything but cartesian selects the polar option, and anything
			// but primary selects the secondary option.
			if(_psmDataObject.loadFlow.loadFlowParameters.coordinateType == Coordinate.cartesian)
			{
				optParametersCartesian.Checked = true;
			}
			else 
				optParametersPolar.Checked = true;
			if(_psmDataObject.loadFlow.loadFlowParameters.valuesIn == ValuesIn.primary)
			{
				optSrcPrimary.Checked = true;
			}
			else 
				optSrcSecondary.Checked = true;
			
			fpsLoadFlowParameter_Sheet1.RowCount = _psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList.Count;
			// The sheet is emptied and then grown one row per element with AddRows(i, 1), so row i
			// exists before AddLoadFlowParameters writes to it.
			fpsLoadFlowParameter_Sheet1.RowCount =0;
			int i;
			for(i=0;i<_psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList.Count;i++)
			{
				fpsLoadFlowParameter_Sheet1.AddRows(i,1);
				this.AddLoadFlowParameters(_psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList[i],i);
			}

            int firstDimmedRow = 0;
            int elementCount = _psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList.Count;
            // When the list has 11 or 8 entries, the first 3 rows keep their normal colours. For
            // any other count only the first 2 do. Every row from firstDimmedRow onward is shown in
            // the Control and ControlDark colours.
            if (elementCount == 11 || elementCount == 8)
            {
                firstDimmedRow = 3;
            }
            else
            {
                firstDimmedRow = 2;
            }
			// With 11 elements, rows 3 to 10 are dimmed; with 5 elements, rows 2 to 4; a count at
			// or below firstDimmedRow dims nothing.
			for(int j=firstDimmedRow;j<_psmDataObject.loadFlow.loadFlowParameters.loadFlowElementsList.Count;j++)
			{
				fpsLoadFlowParameter_Sheet1.Rows[j].BackColor = System.Drawing.SystemColors.Control;
				fpsLoadFlowParameter_Sheet1.Rows[j].ForeColor = System.Drawing.SystemColors.ControlDark;
			}

			// Cell types follow the parameters' coordinate type and are applied only after all
			// rows exist.
			this.setSpreadCellTypes(fpsLoadFlowParameter_Sheet1,_psmDataObject.loadFlow.loadFlowParameters.coordinateType);
			
			
			// Each power line takes two rows: AddRows appends a pair at the current end, and
			// AddLoadFlowPower is called once per row, relying on its first flag to write the data
			// row and then the derived row. Two lines give rows 0–1 and 2–3.
			fpsPower_Sheet1.RowCount = 0;
            for (int i2 = 0; i2 < _psmDataObject.loadFlow.loadFlowPower.loadFlowPowerLinesList.Count; i2++)
			{
				int rowCount = fpsPower_Sheet1.RowCount;
				fpsPower_Sheet1.AddRows(fpsPower_Sheet1.RowCount,2);
				for (int j=rowCount;j<rowCount+2;j++)
				{
					this.AddLoadFlowPower(_psmDataObject.loadFlow.loadFlowPower.loadFlowPowerLinesList[i2],j);
				}
			}

			// Each relay is passed with its list position, but AddLoadFlowRelays picks the target
			// sheet from the relay's name.
			for(int i3 = 0;i3<_psmDataObject.loadFlow.loadFlowRelaysList.Count;i3++)
			{
				this.AddLoadFlowRelays(_psmDataObject.loadFlow.loadFlowRelaysList[i3],i3);
			}
		}
        /// <summary>
        /// This fills the Relay Tab with the saved data.
        /// </summary>
		
		private void FillRelayTab()
		{

            // The row count comes from relayLocationList, and the coordinate option comes from its
            // first entry alone, so the list must hold at least one location; indexing entry 0 of
            // an empty list throws before any row is written.
            this.fpsRelay_Sheet1.RowCount = _psmDataObject.relays.relayLocationList.Count;
			if(_psmDataObject.relays.relayLocationList[0].coordinateType == Coordinate.cartesian)
			{
				optRelayLocationCartesian.Checked = true;
				

			}
			else
			{
				optRelayLocationPolar.Checked = true;
				
			}

            // Location i goes to row i; AddRelayLocations also fills that location's result data
            // through AddResultData.
            for (int i = 0; i < _psmDataObject.relays.relayLocationList.Count; i++)
			{
				this.AddRelayLocations(_psmDataObject.relays.relayLocationList[i],i);
			}
		}
        /// <summary>
        /// This method fills columns with source data and sets the Load flow data.
        /// </summary>
        /// <param name="loadFlowRelay">Load Flow Relay Class</param>
        /// <param name="index">Index of class in the array or collection</param>
        private void AddLoadFlowRelays(LoadFlowRelay loadFlowRelay ,int index)
		{
			// The load flow coordinate option is set from entry 0 of loadFlowRelaysList on every
			// call, not from the relay passed in.
			string relayLabel = loadFlowRelay.relayName;
			if(_psmDataObject.loadFlow.loadFlowRelaysList[0].coordinateType == Coordinate.cartesian)
			{
				optLoadFlowCartesian.Checked = true;
			}
			else 
			{
				optLoadFlowPolar.Checked = true;
			}
			// srcNamesList is rebuilt by splitting selectedSourceName on commas and spaces with
			// empty pieces dropped, so "S1, S2,S3" gives S1, S2, S3. AddSourceRelay indexes it by
			// source position, so it needs at least as many names as the relay has sources.
			string[] srcNames = selectedSourceName.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			srcNamesList = new ArrayList(srcNames);
			// The relay name chooses one of five sheets, A to E, and that sheet gets its cell
			// types from the relay's own coordinate type; any other name writes nothing.
			switch(relayLabel)
			{
				case "A":
				{
                    for (int i = 0; i < loadFlowRelay.sourceList.Count; i++)
					{
						AddSourceRelay(fpsRelayA_Sheet1,loadFlowRelay.sourceList,srcNamesList);
					}
					setSpreadCellTypes(fpsRelayA_Sheet1,loadFlowRelay.coordinateType);
					break;
				}
				case "B":
				{
                    for (int i = 0; i < loadFlowRelay.sourceList.Count; i++)
					{
						AddSourceRelay(fpsRelayB_Sheet1,loadFlowRelay.sourceList,srcNamesList);
					}
					setSpreadCellTypes(fpsRelayB_Sheet1,loadFlowRelay.coordinateType);
					break;
				}
				case "C":
				{
                    for (int i = 0; i < loadFlowRelay.sourceList.Count; i++)
					{
						AddSourceRelay(fpsRelayC_Sheet1,loadFlowRelay.sourceList,srcNamesList);
					}
					setSpreadCellTypes(fpsRelayC_Sheet1,loadFlowRelay.coordinateType);
					break;
				}
				case "D":
				{
                    for (int i = 0; i < loadFlowRelay.sourceList.Count; i++)
					{
						AddSourceRelay(fpsRelayD_Sheet1,loadFlowRelay.sourceList,srcNamesList);
					}
					setSpreadCellTypes(fpsRelayD_Sheet1,loadFlowRelay.coordinateType);
					break;
				}
				case "E":
				{
                    for (int i = 0; i < loadFlowRelay.sourceList.Count; i++)
					{
						AddSourceRelay(fpsRelayE_Sheet1,loadFlowRelay.sourceList,srcNamesList);
					}
					setSpreadCellTypes(fpsRelayE_Sheet1,loadFlowRelay.coordinateType);
					break;
				}
			}
		}
        /// <summary>
        /// This method adds the source data to source spread. This method calls AddDataRelay()
        /// method to set the data.
        /// </summary>
        /// <param name="fpsSpread">Fpspread name</param>
        /// <param name="sourceList">Source List</param>
		
		private void AddSourceRelay(FarPoint.Win.Spread.SheetView fpsSpread,SourceList sourceList,ArrayList srcNamesList)
		{
            // Row i takes sourceList[i] and name i, so an srcNamesList shorter than sourceList
            // throws ArgumentOutOfRangeException from the ArrayList indexer.
            for (int i = 0; i < sourceList.Count; i++)
			{
				AddDataRelay(sourceList[i],fpsSpread,i,srcNamesList[i].ToString());
			}
		}
        /// <summary>
        /// This method adds the source data to the spread. In addition to the source name and
        /// magnitude and angle values it also adds the cell type and other properties.
        /// </summary>
        /// <param name="source">Source Class</param>
        /// <param name="fpspread">Fpspread Name</param>
        /// <param name="index">Index of the class in the array or list</param>
        private void AddDataRelay(Source source,FarPoint.Win.Spread.SheetView fpspread,int index,string srcName)
		{
			// The name passed in is written to source.sourceName first, so the grid shows the name
			// taken from selectedSourceName.
			source.sourceName = srcName;
			fpspread.Cells[index,0].Text = source.sourceName;
			// Column 1 takes Magnitude and column 2 takes angle, both typed numDouble and locked.
			fpspread.Cells[index,1].Value = source.Magnitude;
			fpspread.Cells[index,1].CellType = numDouble ;
			fpspread.Cells[index,1].Locked = true;
			fpspread.Cells[index,2].Value =source.angle ;
			fpspread.Cells[index,2].CellType = numDouble;
			fpspread.Cells[index,2].Locked = true;
		}

		/// <summary>
		/// Writes one of the two rows that belong to a power line, choosing which by the shared
		/// first field. When first is true it writes the line name, P and Q with their units and
		/// the lead/lag choice, then clears first. When first is false it writes the derived values
		/// and sets first back. Callers therefore call it in pairs, starting with first true, or
		/// the two rows swap roles.
		/// </summary>
		private void AddLoadFlowPower(LoadFlowPowerLine loadFlowPowerLine,int index)
		{
			
			if(first == true)
			{


				fpsPower_Sheet1.Cells[index,0].Text = loadFlowPowerLine.lineName;
				fpsPower_Sheet1.Cells[index,0].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,0].VerticalAlignment = FarPoint.Win.Spread.CellVerticalAlignment.Center; 
				// The name cell spans both rows of the pair, which is why the second call leaves
				// column 0 alone.
				fpsPower_Sheet1.Cells[index,0].RowSpan = 2 ;
				fpsPower_Sheet1.Cells[index,0].Locked = true;
				fpsPower_Sheet1.Cells[index,0].ForeColor = System.Drawing.SystemColors.ControlDark;

				fpsPower_Sheet1.Cells[index,1].CellType = numDouble;
				fpsPower_Sheet1.Cells[index,1].Value  = loadFlowPowerLine.realPower ;
				fpsPower_Sheet1.Cells[index,1].Locked = true;
				fpsPower_Sheet1.Cells[index,1].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,1].ForeColor = System.Drawing.SystemColors.ControlDark;

				fpsPower_Sheet1.Cells[index,2].Text   = loadFlowPowerLine.realPowerUnit ;
				fpsPower_Sheet1.Cells[index,2].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,2].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;      
				fpsPower_Sheet1.Cells[index,2].Locked = true;
				fpsPower_Sheet1.Cells[index,2].ForeColor = System.Drawing.SystemColors.ControlDark;

				
				fpsPower_Sheet1.Cells[index,3].CellType = numDouble;
				fpsPower_Sheet1.Cells[index,3].Value = loadFlowPowerLine.reactivePower  ;
				fpsPower_Sheet1.Cells[index,3].Locked = true;
				fpsPower_Sheet1.Cells[index,3].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,3].ForeColor = System.Drawing.SystemColors.ControlDark;

				fpsPower_Sheet1.Cells[index,4].Text = loadFlowPowerLine.reactivePowerUnit ;
				fpsPower_Sheet1.Cells[index,4].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,4].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;      
				fpsPower_Sheet1.Cells[index,4].Locked = true;
				fpsPower_Sheet1.Cells[index,4].ForeColor = System.Drawing.SystemColors.ControlDark;

				// A new combo cell type with the localized Lag and Lead items is built for each
				// row; leadOrLag 0 shows Lag and any other value shows Lead.
				ComboBoxCellType comboTxtTap = new ComboBoxCellType();
				comboTxtTap.Items= new string[]{resClass.m_ResourceManager.GetString("Lag"),resClass.m_ResourceManager.GetString("Lead")};
				fpsPower_Sheet1.Cells[index,5].CellType=comboTxtTap;
				if(loadFlowPowerLine.leadOrLag  == 0)
				{
					fpsPower_Sheet1.Cells[index,5].Text = resClass.m_ResourceManager.GetString("Lag");
				}
				else
				{
					fpsPower_Sheet1.Cells[index,5].Text = resClass.m_ResourceManager.GetString("Lead");
				}
				fpsPower_Sheet1.Cells[index,5].Locked = true;
				fpsPower_Sheet1.Cells[index,5].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,5].ForeColor = System.Drawing.SystemColors.ControlDark;

				first =false;

			}

			else
			{
                // The second row shows the apparent power and power factor computed from the same
                // realPower and reactivePower. They are written under fixed "MVA" and "Pf"
                // captions.
                resistance = Math.Sqrt(loadFlowPowerLine.realPower * loadFlowPowerLine.realPower + loadFlowPowerLine.reactivePower * loadFlowPowerLine.reactivePower);
                // For P = 3 and Q = 4, resistance becomes 5 and reactance becomes cos(atan2(4, 3))
                // = 0.6, which equals P divided by that magnitude. For P = -3 and Q = 4 the factor
                // is -0.6, and when both are zero Atan2 returns 0, so the factor is 1.
                reactance = Math.Cos(Math.Atan2(loadFlowPowerLine.reactivePower, loadFlowPowerLine.realPower));
				fpsPower_Sheet1.Cells[index,1].CellType = numDouble;
				fpsPower_Sheet1.Cells[index,1].Value = resistance;
				fpsPower_Sheet1.Cells[index,1].Locked = true;
				fpsPower_Sheet1.Cells[index,1].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,1].ForeColor = System.Drawing.SystemColors.ControlDark;

				fpsPower_Sheet1.Cells[index,2].Text   = "MVA" ;
				fpsPower_Sheet1.Cells[index,2].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,2].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;      
				fpsPower_Sheet1.Cells[index,2].Locked = true;
				fpsPower_Sheet1.Cells[index,2].ForeColor = System.Drawing.SystemColors.ControlDark;

				fpsPower_Sheet1.Cells[index,3].CellType = numDouble;
				fpsPower_Sheet1.Cells[index,3].Value = reactance;
				fpsPower_Sheet1.Cells[index,3].Locked = true;
				fpsPower_Sheet1.Cells[index,3].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,3].ForeColor = System.Drawing.SystemColors.ControlDark;

				fpsPower_Sheet1.Cells[index,4].Text = "Pf" ;
				fpsPower_Sheet1.Cells[index,4].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,4].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;      
				fpsPower_Sheet1.Cells[index,4].Locked = true;
				fpsPower_Sheet1.Cells[index,4].ForeColor = System.Drawing.SystemColors.ControlDark;

				// The second row carries the same lead/lag combo and value as the first row.
				ComboBoxCellType comboTxtTap = new ComboBoxCellType();
				comboTxtTap.Items= new string[]{resClass.m_ResourceManager.GetString("Lag"),resClass.m_ResourceManager.GetString("Lead")};
				fpsPower_Sheet1.Cells[index,5].CellType=comboTxtTap;
				if(loadFlowPowerLine.leadOrLag  == 0)
				{
					fpsPower_Sheet1.Cells[index,5].Text = resClass.m_ResourceManager.GetString("Lag");
				}
				else
				{
					fpsPower_Sheet1.Cells[index,5].Text = resClass.m_ResourceManager.GetString("Lead");

				}
				fpsPower_Sheet1.Cells[index,5].Locked = true;
				fpsPower_Sheet1.Cells[index,5].BackColor = System.Drawing.SystemColors.Control;
				fpsPower_Sheet1.Cells[index,5].ForeColor = System.Drawing.SystemColors.ControlDark;

				first = true;
			}
		}

		/// <summary>
		/// Captions depend on the element name: S1–S3 get the voltage caption, A–E the bus voltage
		/// caption, AB, CD and ET the line current caption, and any other name is shown as it is.
		/// The magnitude and angle cells are left unlocked for S1–S3 and locked for every other
		/// row.
		/// </summary>
		private void AddLoadFlowParameters(LoadFlowElement loadFlowElement,int index)
		{
			fpsLoadFlowParameter_Sheet1.Cells[index,0].BackColor = System.Drawing.SystemColors.Control;
			if(loadFlowElement.elementName == "S1" || loadFlowElement.elementName =="S2"|| loadFlowElement.elementName =="S3")
			{
				fpsLoadFlowParameter_Sheet1.Cells[index,0].Text = resClass.m_ResourceManager.GetString("VoltageAt") + " " + loadFlowElement.elementName;
			}
			else if(loadFlowElement.elementName == "A" || loadFlowElement.elementName == "B"||loadFlowElement.elementName =="C" || loadFlowElement.elementName == "D" || loadFlowElement.elementName =="E")
			{
				fpsLoadFlowParameter_Sheet1.Cells[index,0].Text = resClass.m_ResourceManager.GetString("VoltageAtBus") + " " + loadFlowElement.elementName;
			}
			else if(loadFlowElement.elementName == "AB" || loadFlowElement.elementName == "CD" || loadFlowElement.elementName =="ET")
			{
				fpsLoadFlowParameter_Sheet1.Cells[index,0].Text = resClass.m_ResourceManager.GetString("CurrentOnLine") + " " + loadFlowElement.elementName;
			}
			else
			{
				fpsLoadFlowParameter_Sheet1.Cells[index,0].Text = loadFlowElement.elementName;
			}
			fpsLoadFlowParameter_Sheet1.Cells[index,0].Locked = true;
			fpsLoadFlowParameter_Sheet1.Cells[index,1].CellType =numDouble;
			fpsLoadFlowParameter_Sheet1.Cells[index,1].Value = loadFlowElement.magnitude;
			fpsLoadFlowParameter_Sheet1.Cells[index,2].CellType =numDouble;
			fpsLoadFlowParameter_Sheet1.Cells[index,2].Value = loadFlowElement.angle;


			if(loadFlowElement.elementName == "S1"|| loadFlowElement.elementName == "S2" || loadFlowElement.elementName == "S3")
			{
				fpsLoadFlowParameter_Sheet1.Cells[index,1].Locked = false;
				fpsLoadFlowParameter_Sheet1.Cells[index,2].Locked = false;
			}
			else 
			{
				fpsLoadFlowParameter_Sheet1.Cells[index,1].Locked =true;
				fpsLoadFlowParameter_Sheet1.Cells[index,2].Locked =true;

			}

		}

		/// <summary>
		/// Writes one relay row: the caption, a polarizing source combo and a polarizing quantity
		/// combo, and then the result data for that relay.
		/// </summary>
		private void AddRelayLocations(RelayLocation relayLocation,int index)
		{
            

            fpsRelay_Sheet1.Cells[index,0].Text = resClass.m_ResourceManager.GetString("Relay") + " " + relayLocation.relayLocationName;
            fpsRelay_Sheet1.Cells[index, 0].BackColor = System.Drawing.SystemColors.Control;
            fpsRelay_Sheet1.Cells[index, 0].Locked = true;
			ComboBoxCellType comboBoxPolarizingSource = new ComboBoxCellType();
			ComboBoxCellType comboBoxPolarizingQuantity = new ComboBoxCellType();


			// Both item arrays have three fixed slots, and the selection code below reads items 0
			// to 2 directly. A list with more than three entries throws IndexOutOfRangeException
			// in the fill loops, and a shorter one leaves trailing null items.
			string[] comboPolarizingSource = new string[3];
			string[] comboPolarizingQuantity = new string[3];

			//fill the ComboBox1 with polarizing source
            for (int i = 0; i < _psmDataObject.relays.polarizingSourceList.Count; i++)
			{
				comboPolarizingSource[i] = _psmDataObject.relays.polarizingSourceList[i].ToString();
			}
			comboBoxPolarizingSource.Items = comboPolarizingSource;

			//Fill the ComboBox1 with PolarizingQuantity
            for (int i = 0; i < _psmDataObject.relays.polarizingQuantityList.Count; i++)
			{
				comboPolarizingQuantity[i] = _psmDataObject.relays.polarizingQuantityList[i].ToString();
			}
			comboBoxPolarizingQuantity.Items = comboPolarizingQuantity;


			// The polarizing quantity cell is locked here, while the polarizing source cell keeps
			// whatever lock state the sheet gives it.
			fpsRelay_Sheet1.Cells.Get(index,2).Locked = true;
			// srcNamesList is rebuilt for every relay, so the VN or IN entry added below applies
			// only to this relay's results. With names S1, S2, S3, source 1 gives S1, S2, S3, VN
			// and source 2 gives S1, S2, S3, IN.
			string[] srcNames = selectedSourceName.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			srcNamesList = new ArrayList(srcNames);
			fpsRelay_Sheet1.Cells[index,1].CellType = comboBoxPolarizingSource;
			// A selectedPolarizingSource outside 0 to 2 leaves column 1's text unset and the name
			// list unchanged.
			if(relayLocation.selectedPolarizingSource == 0)
			{
				fpsRelay_Sheet1.Cells[index,1].Text = comboBoxPolarizingSource.Items.GetValue(0).ToString();
			}
			else if(relayLocation.selectedPolarizingSource == 1)
			{
				// Insert(3, ...) needs at least three names already in the list; with fewer,
				// ArrayList throws ArgumentOutOfRangeException.
				srcNamesList.Insert(3,"VN");
				fpsRelay_Sheet1.Cells[index,1].Text = comboBoxPolarizingSource.Items.GetValue(1).ToString();
			}
			else if(relayLocation.selectedPolarizingSource == 2)
			{
				srcNamesList.Add("IN");
				fpsRelay_Sheet1.Cells[index,1].Text = comboBoxPolarizingSource.Items.GetValue(2).ToString();
			}
			fpsRelay_Sheet1.Cells[index,2].CellType = comboBoxPolarizingQuantity;
			// The quantity index is handled the same way but does not touch the names; values
			// outside 0 to 2 leave the text unset.
			if(relayLocation.selectedPolarizingQuantity == 0)
			{
				fpsRelay_Sheet1.Cells[index,2].Text = comboBoxPolarizingQuantity.Items.GetValue(0).ToString();
			}
			else if(relayLocation.selectedPolarizingQuantity ==1)
			{
				fpsRelay_Sheet1.Cells[index,2].Text = comboBoxPolarizingQuantity.Items.GetValue(1).ToString();
			}
			else if(relayLocation.selectedPolarizingQuantity == 2)
			{
				fpsRelay_Sheet1.Cells[index,2].Text = comboBoxPolarizingQuantity.Items.GetValue(2).ToString();
			}
			// The results come from relayLocationList[index] rather than from the relayLocation
			// argument; FillRelayTab passes entry i with index i, so both are the same entry
			// there.
			this.AddResultData(_psmDataObject.relays.relayLocationList[index],srcNamesList);
		}

		/// <summary>
		/// This method sets the data in the grids on breaker tab
		/// </summary>
		/// <param name="fpSpread">Spread Name</param>
		/// <param name="sourceList">Source List</param>
		private void AddBreakerData(FarPoint.Win.Spread.SheetView fpSpread, SourceList sourceList,Coordinate coordinate,ArrayList srcNamesList)
		{
			// Headers read Real and Imaginary for cartesian data and Magnitude and Angle for
			// anything else. The sheet is then resized to the source count, and each row gets its
			// name from srcNamesList, which must be at least as long as sourceList.
			if(coordinate == Coordinate.cartesian)
			{
				fpSpread.ColumnHeader.Cells.Get(0,1).Text=resClass.m_ResourceManager.GetString("Real");
				fpSpread.ColumnHeader.Cells.Get(0,2).Text=resClass.m_ResourceManager.GetString("Imaginary");
			}
			else
			{
				fpSpread.ColumnHeader.Cells.Get(0,1).Text=resClass.m_ResourceManager.GetString("Magnitude");
				fpSpread.ColumnHeader.Cells.Get(0,2).Text=resClass.m_ResourceManager.GetString("Angle");
			}
			
			fpSpread.RowCount = sourceList.Count;

            for (int i = 0; i < sourceList.Count; i++)
			{
				AddBreakerSource(sourceList[i],fpSpread,i,srcNamesList[i].ToString());
			}

		}
		/// <summary>
		/// This method sets the data in the grids that take symmetrical data.
		/// </summary>
		/// <param name="fpSpread">Spread Sheet</param>
		/// <param name="sourceList">Source List</param>
		/// <param name="coordinate">Coordinate Type</param>
		private void AddBreakerSymmetricData(FarPoint.Win.Spread.SheetView fpSpread,SourceList sourceList,Coordinate coordinate)
		{
			// Unlike AddBreakerData, this sets neither the row count nor column 0, so the sheet's
			// rows and names have to be in place already; only the value columns are rewritten.
			if(coordinate == Coordinate.cartesian)
			{
				fpSpread.ColumnHeader.Cells.Get(0,1).Text=resClass.m_ResourceManager.GetString("Real");
				fpSpread.ColumnHeader.Cells.Get(0,2).Text=resClass.m_ResourceManager.GetString("Imaginary");
			}
			else
			{
				fpSpread.ColumnHeader.Cells.Get(0,1).Text=resClass.m_ResourceManager.GetString("Magnitude");
				fpSpread.ColumnHeader.Cells.Get(0,2).Text=resClass.m_ResourceManager.GetString("Angle");
			}
			for (int j=0;j<sourceList.Count;j++)
			{
				AddSymmBreakerSource(sourceList[j],fpSpread,j);
			}
		}

		/// <summary>
		/// Writes only the value columns of one row, typed numDouble and locked, and leaves the
		/// name column as it is.
		/// </summary>
		private void AddSymmBreakerSource(Source source,FarPoint.Win.Spread.SheetView fpSpread,int index)
		{
			fpSpread.Cells[index,1].CellType=numDouble;
			fpSpread.Cells[index,1].Value=source.Magnitude;
			fpSpread.Cells[index,1].Locked=true;
			fpSpread.Cells[index,2].CellType=numDouble;
			fpSpread.Cells[index,2].Value=source.angle;
			fpSpread.Cells[index,2].Locked =true;
		}

		/// <summary>
		/// This method sets a source row in the grids that take non-symmetrical data like se,spltph
		/// </summary>
		/// <param name="source">Source</param>
		/// <param name="fpSpread">Spread Sheet</param>
		/// <param name="index">Row index</param>
		/// <param name="sourceName">Source Name</param>
		private void AddBreakerSource(Source source,FarPoint.Win.Spread.SheetView fpSpread,int index,string sourceName)
		{
			// The name passed in replaces source.sourceName before it is shown. The name cell is
			// locked, centred and given the Control background.
			source.sourceName = sourceName;

			fpSpread.Cells[index,0].Text = source.sourceName;
			fpSpread.Cells[index,0].Locked = true;
			fpSpread.Cells[index,0].BackColor  = System.Drawing.SystemColors.Control;
			fpSpread.Cells[index,0].HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Center;      
			fpSpread.Cells[index,1].CellType = numDouble;
			fpSpread.Cells[index,1].Value = source.Magnitude;
			fpSpread.Cells[index,1].Locked = true;
			fpSpread.Cells[index,2].CellType = numDouble;
			fpSpread.Cells[index,2].Value = source.angle;
			fpSpread.Cells[index,2].Locked = true;
		}
        #endregion Private Methods - PowerSystem Model Object
    }
}
