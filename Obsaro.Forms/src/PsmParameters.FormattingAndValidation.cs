using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using Obsaro.Forms;
using Obsaro.FControl.PowerSystemModelControls;

using FarPoint.Win.Spread;

using log4net;

namespace Obsaro.Forms
{
	public partial class PsmParameters : System.Windows.Forms.UserControl
	{
		#region Methods

		private void RedrawFault(System.Int32 xPointMouse, System.Int32 yPointMouse)
		{
			// The fault data changes only when the click lands on a valid fault location. The
			// figure is redrawn in either case.
			if (drawPsm.CheckFaultLocation(xPointMouse, yPointMouse, _psmDataObject.selectedConfiguration))
			{
				// In configurations 2 and 3 a fault placed at the tap's X coordinate is configured
				// with mode 2, whatever faultAt says.
				if (_psmDataObject.selectedConfiguration == (int)Configuration.SingleLineWithTap && drawPsm.faultPos.X == drawPsm.tapPosSingle.X)
					drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 2);
				else if (_psmDataObject.selectedConfiguration == (int)Configuration.ParallelLineWithTap && drawPsm.faultPos.X == drawPsm.tapPosParallel.X)
					drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 2);
				else if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.Tap)
				{
					drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 1);
				}
				else
				{
					drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 0);
				}
				// The percent goes through the textbox and is parsed back, so the stored fault
				// location has the same precision as the displayed text. Both conversions use the
				// current culture.
				txtFaultLocation.Text = Convert.ToString(drawPsm.CalculateFaultPercent(_psmDataObject.selectedConfiguration));
				_psmDataObject.faultPS.faultLocation = Convert.ToSingle(txtFaultLocation.Text);
				switch (drawPsm.faultAt)
				{
					case DrawPowerSystemModel.FaultOn.Local:
					case DrawPowerSystemModel.FaultOn.Remote:
						switch (_psmDataObject.selectedConfiguration)
						{
							case (int)Configuration.SingleLineWithTap:
							case (int)Configuration.ParallelLineWithTap:
								{
									// A fault exactly at the tap position, compared as text parsed
									// to double, becomes the Tap element. Below it is LocalTap,
									// above it TapRemote.
									if (Convert.ToDouble(txtFaultLocation.Text) < Convert.ToDouble(txtTtapPostion.Text))
									{
										_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.LocalTap;
										SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.LocalTap);
										// The fault is configured again once the element is known.
										// This overrides the earlier ConfigureFault call made on
										// the drawing position alone.
										drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 0);
									}
									else if (Convert.ToDouble(txtFaultLocation.Text) > Convert.ToDouble(txtTtapPostion.Text))
									{
										_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.TapRemote;
										SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.TapRemote);
										drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 0);
									}
									else
									{
										_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.Tap;
										SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.Tap);
										drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 1);
									}
									break;
								}

							// In configurations other than 2 and 3, both Local and Remote drawing
							// positions map to the Local element.
							default:
								{
									_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.Local;
									SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.Local);
									drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, 0);
									break;
								}
						}
						break;

					case DrawPowerSystemModel.FaultOn.Tap:
						_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.Tap;
						SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.Tap);
						break;

					case DrawPowerSystemModel.FaultOn.ParallelLocalRemote1:
						_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.Remote;
						SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.Remote);
						break;

					case DrawPowerSystemModel.FaultOn.ParallelLocal:
						_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.LocalSourceBreakerA;
						SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.LocalSourceBreakerA);
						break;

					case DrawPowerSystemModel.FaultOn.ParallelLocalTap:
						_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.LocalSourceBreakerB;
						SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.LocalSourceBreakerB);
						break;

					case DrawPowerSystemModel.FaultOn.ParallelTap1:
						_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.TapSourceBreakerC;
						SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.TapSourceBreakerC);
						break;

					case DrawPowerSystemModel.FaultOn.ParallelTap2:
						_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.TapSourceBreakerD;
						SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.TapSourceBreakerD);
						break;

					case DrawPowerSystemModel.FaultOn.ParallelRemote:
						_psmDataObject.faultPS.SelectedFaultElement = Obsaro.Data.PowerSystemModelData.FaultElement.RemoteSourceBreakerE;
						SetFaultOn(Obsaro.Data.PowerSystemModelData.FaultElement.RemoteSourceBreakerE);
						break;
						
					default:
						// Any other FaultOn value is cast straight to FaultElement by its
						// underlying integer, so these members must keep matching numbers in both
						// enums.
						_psmDataObject.faultPS.SelectedFaultElement = (Obsaro.Data.PowerSystemModelData.FaultElement)drawPsm.faultAt;
						SetFaultOn((Obsaro.Data.PowerSystemModelData.FaultElement)drawPsm.faultAt);
						break;
				}
			}
			picFigure.Refresh();
		}

		private void FormatSpreads()
		{
			// numDouble is created here, while numThree, numTwo and numOne must already exist.
			// numOne gets no maximum.
			this.numDouble = new FarPoint.Win.Spread.CellType.NumberCellType();
			this.numDouble.DecimalPlaces = 3;
			this.numDouble.MaximumValue = 99999999999999.0;

			this.numThree.DecimalPlaces = 3;
			this.numThree.MaximumValue = 99999999999999.0;

			this.numTwo.DecimalPlaces = 2;
			this.numTwo.MaximumValue = 99999999999999.0;

			this.numOne.DecimalPlaces = 1;

			//Styling the Impedance values upto 3 decimal places.
			this.numFormatImpedance = new System.Globalization.NumberFormatInfo();
			// A new NumberFormatInfo starts from invariant settings, with only the decimal digit
			// count changed.
			this.numFormatImpedance.NumberDecimalDigits = 3;

			//Styling the Angle values upto 1 decimal place only.
			this.numFormatAngle = new System.Globalization.NumberFormatInfo();
			this.numFormatAngle.NumberDecimalDigits = 1;

			// Disabling process tab in cell of each spreadsheet
			this.disableSpreadProcessTab(this.fpsPrimary);
			this.disableSpreadProcessTab(this.fpsSecondary);
			this.disableSpreadProcessTab(this.fpsSourceBreakerA);
			this.disableSpreadProcessTab(this.fpsSourceBreakerB);
			this.disableSpreadProcessTab(this.fpsSourceBreakerC);
			this.disableSpreadProcessTab(this.fpsSourceBreakerD);
			this.disableSpreadProcessTab(this.fpsSourceBreakerE);
			this.disableSpreadProcessTab(this.fpsPower);
			this.disableSpreadProcessTab(this.fpsRelay);
			this.disableSpreadProcessTab(this.fpsRelayA);
			this.disableSpreadProcessTab(this.fpsRelayB);
			this.disableSpreadProcessTab(this.fpsRelayC);
			this.disableSpreadProcessTab(this.fpsRelayD);
			this.disableSpreadProcessTab(this.fpsRelayE);
			this.disableSpreadProcessTab(this.fpsLoadFlowParameter);
		}

		/// <summary>
		/// Set the spread cell type to numberthree ( for R and X) and  numberone (for deg) seperately in the SecondaryToPrimary and PrimaryToSecondary spreads.
		/// 
		/// </summary>
		private void setPriSecCellTypes(SheetView fpsSheet, Obsaro.Data.PowerSystemModelData.Coordinate coordinate)
		{
			switch (coordinate)
			{
				case Obsaro.Data.PowerSystemModelData.Coordinate.Rectangular:
					for(int r=0; r < fpsSheet.RowCount;r++)
					{
						for(int c=1; c < fpsSheet.ColumnCount;c++)
							fpsSheet.Cells[r, c].CellType = numThree;
					}
					break;

				case Obsaro.Data.PowerSystemModelData.Coordinate.Polar:
					// set real,X,G,B,zero and positive sequence
					for(int r =0;r<fpsSheet.RowCount;r++)
					{
						// Polar columns after the label come in magnitude and angle pairs, so
						// ColumnCount must be odd or c + 1 runs past the last column.
						for(int c=1; c < fpsSheet.ColumnCount;c = c+2) // for setting cell type of column 1 and column 3
						{
							fpsSheet.Cells[r, c].CellType = numThree;
							fpsSheet.Cells[r, c+1].CellType = numOne;
						}
					}
					break;
			}
		}

		/// <summary>
		/// Set the column headers and the cell types of the given spreadsheet for rectangular or polar values.
		/// </summary>
		private void setSpreadCellTypes(SheetView fpsSheet, Obsaro.Data.PowerSystemModelData.Coordinate coordinate)
		{
			switch (coordinate)
			{
				case Obsaro.Data.PowerSystemModelData.Coordinate.Rectangular:
					fpsSheet.ColumnHeader.Cells.Get(0, 1).Text = resClass.m_ResourceManager.GetString("Real");
					fpsSheet.ColumnHeader.Cells.Get(0, 2).Text = resClass.m_ResourceManager.GetString("Imaginary");					
					for (int r = 0; r < fpsSheet.RowCount; r++)
					{
						for (int c = 1; c < fpsSheet.ColumnCount; c++)
						{
							string rowLabel = fpsSheet.Cells[r, 0].Text;
							// An empty row label throws here. Rows whose label starts with another
							// letter keep their current cell type. 'C' rows are handled only in
							// the polar case.
							switch (rowLabel[0])
							{
								case 'I':
									fpsSheet.Cells[r, c].CellType = numThree;
									break;
								case 'V':
									fpsSheet.Cells[r, c].CellType = numTwo;
									break;
							}
						}
					}
					break;

				case Obsaro.Data.PowerSystemModelData.Coordinate.Polar:
					fpsSheet.ColumnHeader.Cells.Get(0, 1).Text = resClass.m_ResourceManager.GetString("Magnitude");
					fpsSheet.ColumnHeader.Cells.Get(0, 2).Text = resClass.m_ResourceManager.GetString("Angle");			
					for (int r = 0; r < fpsSheet.RowCount; r++)
					{
						for (int c = 1; c < fpsSheet.ColumnCount; c = c + 2)// for setting cell type of column 1 and column 3
						{
							string rowLabel = fpsSheet.Cells[r, 0].Text;
							// Rows starting with 'C' or 'I' get 3 decimals for magnitude and those
							// starting with 'V' get 2. Every angle gets 1.
							switch (rowLabel[0])
							{
								case 'C':
								case 'I':
									fpsSheet.Cells[r, c].CellType = numThree;
									fpsSheet.Cells[r, c + 1].CellType = numOne;
									break;
								case 'V':
									fpsSheet.Cells[r, c].CellType = numTwo;
									fpsSheet.Cells[r, c + 1].CellType = numOne;
									break;
							}
						}
					}					
					break;
			}
		}

		/// <summary>
		/// Apply the selections of the SIRS combo boxes to the source values.
		/// </summary>
		private void UpdateSourceData()
		{
			this.UpdateFromSIRS(this.cboSIRS1.Name, this.cboSIRS1.SelectedIndex);
			this.UpdateFromSIRS(this.cboSIRS2.Name, this.cboSIRS2.SelectedIndex);
			this.UpdateFromSIRS(this.cboSIRS3.Name, this.cboSIRS3.SelectedIndex);
		}

		/// <summary>
		/// Calls ChangeSourceValue with selected setting type
		/// </summary>
		/// <param name="comboSourceName">Name of combo</param>
		/// <param name="selectedIndex">Selected Index of setting type</param>
		private void UpdateFromSIRS(string comboSourceName, Int32 selectedIndex)
		{
			// Index 0 gives 0.1, 1 gives 1 and 2 gives 5. Any other index, including -1 for no
			// selection, leaves the source unchanged.
			switch (selectedIndex)
			{
				case 0:
					this.ChangeSourceValue(comboSourceName, 0.1d);
					break;
				case 1:
					this.ChangeSourceValue(comboSourceName, 1d);
					break;
				case 2:
					this.ChangeSourceValue(comboSourceName, 5d);
					break;
			}
		}

		/// <summary>
		/// Focus on the control on entering the carriage return in combo box, then selecting the combobox.
		/// </summary>
		/// <param name="ctrl">control</param>
		private void EnterKeyEvent(System.Windows.Forms.KeyPressEventArgs e, Control ctrl) 
		{
			// 13 is the carriage return character.
			if (e.KeyChar == 13) 
			{
				ctrl.Focus();
			}
		}

		internal void SetDiagramParameters(int selectedConfig, float tapPos, float faultLoc, Obsaro.Data.PowerSystemModelData.FaultElement faultOn)
		{
			//convert to figure
			if(_psmDataObject.faultPS.SelectedFaultElement == Obsaro.Data.PowerSystemModelData.FaultElement.Local && (selectedConfig == (int)Configuration.ParallelLine || selectedConfig == (int)Configuration.ParallelLineWithTap))
			{
				drawPsm.faultAt = DrawPowerSystemModel.FaultOn.Remote;
			}
			else if(_psmDataObject.faultPS.SelectedFaultElement == Obsaro.Data.PowerSystemModelData.FaultElement.Local && (selectedConfig == (int)Configuration.SingleLine || selectedConfig == (int)Configuration.SingleLineWithTap))
			{
				drawPsm.faultAt = DrawPowerSystemModel.FaultOn.Local;
			}
			else
			{
				switch(faultOn)
				{
					case Obsaro.Data.PowerSystemModelData.FaultElement.Tap:
						drawPsm.faultAt = DrawPowerSystemModel.FaultOn.Tap;
						break;
					case Obsaro.Data.PowerSystemModelData.FaultElement.LocalSourceBreakerB:
						drawPsm.faultAt = DrawPowerSystemModel.FaultOn.ParallelLocalTap;
						break;
					case Obsaro.Data.PowerSystemModelData.FaultElement.TapSourceBreakerC:
						drawPsm.faultAt = DrawPowerSystemModel.FaultOn.ParallelTap1;
						break;
					case Obsaro.Data.PowerSystemModelData.FaultElement.TapSourceBreakerD:
						drawPsm.faultAt = DrawPowerSystemModel.FaultOn.ParallelTap2;
						break;
					case Obsaro.Data.PowerSystemModelData.FaultElement.RemoteSourceBreakerE:
						drawPsm.faultAt = DrawPowerSystemModel.FaultOn.ParallelRemote;
						break;
					case Obsaro.Data.PowerSystemModelData.FaultElement.LocalSourceBreakerA:
						drawPsm.faultAt = DrawPowerSystemModel.FaultOn.ParallelLocal;
						break;
					case Obsaro.Data.PowerSystemModelData.FaultElement.Remote:
						drawPsm.faultAt = DrawPowerSystemModel.FaultOn.ParallelLocalRemote1;
						break;
					case Obsaro.Data.PowerSystemModelData.FaultElement.LocalTap:
					case Obsaro.Data.PowerSystemModelData.FaultElement.TapRemote:
						// For a configuration outside 0 to 3, faultAt keeps its previous value.
						switch (selectedConfig)
						{
							case (int)Configuration.SingleLine:
							case (int)Configuration.SingleLineWithTap:
								drawPsm.faultAt = DrawPowerSystemModel.FaultOn.Local;
								break;
							case (int)Configuration.ParallelLine:
							case (int)Configuration.ParallelLineWithTap:
								drawPsm.faultAt = DrawPowerSystemModel.FaultOn.Remote;
								break;
						}
						break;
					default:
						// Reverse of the cast in RedrawFault: any other FaultElement becomes the
						// FaultOn member with the same integer value, so both enums must stay
						// aligned.
						drawPsm.faultAt = (DrawPowerSystemModel.FaultOn)faultOn;
						break;
				}
			}
			// faultAt must be set before this call because it is passed in to place the fault.
			drawPsm.SetFaultPosition(selectedConfig, drawPsm.faultAt, faultLoc);
			drawPsm.SetTapPosition(selectedConfig, tapPos);
			picFigure.Refresh();
		}
		/// <summary>
		/// Assign oldValue the value of the double spread cell being edited.
		/// Also, sets the flag isTextEdit to true for cell having some value.
		/// </summary>
		private void FpsEnterCellEvent(string textValue, int column)
		{
			// Column 0 holds the row label and is never recorded. A non-numeric text throws
			// FormatException. An empty cell leaves oldValueDouble and isTextEdit as they were.
			if (textValue.Length != 0 && (column != 0))
			{
				oldValueDouble = Convert.ToDouble(textValue);
				isTextEdit = true;
			}			
		}

		/// <summary>
		/// Converts rectangular values to polar and vice-versa in relay location list of PSM Data object.
		/// ConvertToPolar : flag if true, Converts to Polar from cartesian else converts cartesian from polar. 
		/// </summary>
		private void ConvertRelayLocationListPsmDataObject(Obsaro.Data.PowerSystemModelData.RelayLocationList rlyLocationList, bool convertToPolar)
		{
			for (int i = 0; i < rlyLocationList.Count; i++)
			{
				// The loop count comes from the list passed in, but the items are read from
				// _psmDataObject.relays.relayLocationList. Both must be the same list, or at least
				// the same length.
				this.ConvertSourceListPsmDataObject(_psmDataObject.relays.relayLocationList[i].sourceList, convertToPolar);
				this.ConvertSourceListPsmDataObject(_psmDataObject.relays.relayLocationList[i].symmetricComponentsList, convertToPolar);
				if (convertToPolar)
				{
					_psmDataObject.relays.relayLocationList[i].coordinateType = Obsaro.Data.PowerSystemModelData.Coordinate.Polar;
				}
				else
				{
					_psmDataObject.relays.relayLocationList[i].coordinateType = Obsaro.Data.PowerSystemModelData.Coordinate.Rectangular;
				}
			}
		}

		/// <summary>
		/// Converts rectangular values to polar and vice-versa in load flow relay location list of PSM Data object.
		/// ConvertToPolar : flag if true, Converts to Polar from cartesian else converts cartesian from polar. 
		/// </summary>
		private void ConvertLoadFlowRelaysListPsmDataObject(Obsaro.Data.PowerSystemModelData.LoadFlowRelaysList ldFlowList, bool convertToPolar)
		{
			for (int i = 0; i < ldFlowList.Count; i++)
			{
				// The count comes from ldFlowList, but the items are read from
				// _psmDataObject.loadFlow.loadFlowRelaysList. Both must have the same length.
				this.ConvertSourceListPsmDataObject(_psmDataObject.loadFlow.loadFlowRelaysList[i].sourceList, convertToPolar);
				if (convertToPolar)
				{
					_psmDataObject.loadFlow.loadFlowRelaysList[i].coordinateType = Obsaro.Data.PowerSystemModelData.Coordinate.Polar;
				}
				else
				{
					_psmDataObject.loadFlow.loadFlowRelaysList[i].coordinateType = Obsaro.Data.PowerSystemModelData.Coordinate.Rectangular;
				}
			}
		}

		/// <summary>
		/// Converts rectangular values to polar and vice-versa in given source list of PSM Data object.
		/// ConvertToPolar : flag if true, Converts to Polar from cartesian else converts cartesian from polar. 
		/// </summary>
		private void ConvertSourceListPsmDataObject(Obsaro.Data.PowerSystemModelData.SourceList srcList, bool convertToPolar)
		{
			for (int i = 0; i < srcList.Count; i++)
			{
				if (convertToPolar)
				{
					// The same Magnitude and angle fields are both the inputs and the ref outputs.
					// In rectangular form these two fields hold the real and imaginary parts.
					conversion.CartesianToPolar(srcList[i].Magnitude, srcList[i].angle, ref srcList[i].Magnitude, ref srcList[i].angle);
				}
				else
				{
					conversion.PolarToCartesian(srcList[i].Magnitude, srcList[i].angle, ref srcList[i].Magnitude, ref srcList[i].angle);
				}
			}
		}

		/// <summary>
		///  Enable/Disable fault fields according to the fault type.
		/// </summary>
		private void EnableDisableFaultType(bool blnZfg, bool blnZf)
		{
			this.lblZfg.Enabled = blnZfg;
			this.lblFaultStatus.Enabled = blnZfg;
			this.txtZfg.Enabled = blnZfg;
			this.txtDegree.Enabled = blnZfg;
			this.lblZf.Enabled = blnZf;
			this.lblZfFaultStatus.Enabled = blnZf;
			this.txtZFOhm.Enabled = blnZf;
			this.txtZFDeg.Enabled = blnZf;
		}

		private void Calculate()
		{
			// Control values are written to the data object first so the fault calculation sees
			// the current inputs.
			this.WritePSMDataObject();
			this.CalculateData();
		}

		private void SetSourceIndex(string comboSourceName, Int32 selectedIndex, string sourceName)
		{
			if(fireEvent)
			{
				switch(selectedIndex)
				{
					case 0:	
						this.ChangeSourceValue(comboSourceName, 0.1d);
						break;
					case 1:
						this.ChangeSourceValue(comboSourceName, 1d);
						break;
					case 2:
						this.ChangeSourceValue(comboSourceName, 5d);
						break;
					// Index 3 opens the source dialog on the current data object instead of
					// applying a fixed ratio.
					case 3:
						objPSMsrc.DataObject = _psmDataObject;
						objPSMsrc.Source = sourceName;
						objPSMsrc.ShowDialog();
						break;
					default:
						break;
				}
			// Calculate runs after any index, including ones that changed nothing, but only while
			// fireEvent is set.
			this.Calculate();	
			}
		}

		/// <summary>
		/// Validation for textboxes of RelaySystem,Powersystem
		/// Calculates values if the textbox value changes from the old value.
		/// </summary>
		/// <param name="txtName">textbox</param>
		/// <param name="setDataObjectValue">old value from data object</param>
		/// <param name="maxValue">max value</param>
		/// <param name="minValue">minimum value</param>
		/// <param name="allowNegative">allow negative values (true)</param>
		/// <param name="ctptValidation">reevaluate ctrptr value correspondingly to primary and secondary tabs(true)</param>
		/// <param name="oldValue">old value of the textbox</param>
		private void PSMTextBoxValidation(System.Windows.Forms.TextBox txtName, string setDataObjectValue, int maxValue, int minValue, bool allowNegative, bool ctptValidation, int oldValue)
		{
			try
			{
				// An invalid entry is reverted to the data-object value and refocused, and nothing
				// is recalculated.
				if (CheckForValidations(txtName.Text, maxValue, minValue, allowNegative) == false)
				{
					txtName.Text = setDataObjectValue;
					txtName.Focus();
				}				
				else if ((Convert.ToInt32(txtName.Text) != oldValue))
				{
					// The CT/PT ratio is applied before Calculate so the paired impedance spread
					// already holds the rescaled values when the data object is written.
					if (ctptValidation == true)
					{
						CTPTRatioChange();
					}
					Calculate();
					// valueChanged is set only when the value differs from oldValue and the
					// recalculation has run.
					valueChanged = true;
				}
			}
			catch (System.FormatException)
			{
				txtName.Text = setDataObjectValue;
				txtName.Focus();
			}
		}

		/// <summary>
		/// Validation for textboxes of RelaySystem,Powersystem
		/// Calculates values if the textbox value changes from the old value.
		/// </summary>
		/// <param name="txtName">textbox</param>
		/// <param name="setDataObjectValue">old value from data object</param>
		/// <param name="maxValue">max value</param>
		/// <param name="minValue">minimum value</param>
		/// <param name="allowNegative">allow negative values (true)</param>
		/// <param name="ctptValidation">reevaluate ctrptr value correspondingly to primary and secondary tabs(true)</param>
		/// <param name="oldValue">old value of the textbox</param>
		private void PSMTextBoxValidation(System.Windows.Forms.TextBox txtName, string setDataObjectValue, int maxValue, int minValue, bool allowNegative, bool ctptValidation, float oldValue)
		{
			try
			{
				if (CheckForValidations(txtName.Text, maxValue, minValue, allowNegative) == false)
				{
					txtName.Text = setDataObjectValue;
					txtName.Focus();
				}				
				else if ((Convert.ToSingle(txtName.Text) != oldValue))
				{
					if (ctptValidation == true)
					{
						CTPTRatioChange();
					}
					Calculate();
					valueChanged = true;
				}
			}
			catch (System.FormatException)
			{
				txtName.Text = setDataObjectValue;
				txtName.Focus();
			}
		}

		/// <summary>
		/// Validation for textboxes of RelaySystem,Powersystem
		/// Calculates values if the textbox value changes from the old value.
		/// </summary>
		/// <param name="txtName">textbox</param>
		/// <param name="setDataObjectValue">old value from data object</param>
		/// <param name="maxValue">max value</param>
		/// <param name="minValue">minimum value</param>
		/// <param name="allowNegative">allow negative values (true)</param>
		/// <param name="ctptValidation">reevaluate ctrptr value correspondingly to primary and secondary tabs(true)</param>
		/// <param name="oldValue">old value of the textbox</param>
		private void PSMTextBoxValidation(System.Windows.Forms.TextBox txtName, string setDataObjectValue, int maxValue, int minValue, bool allowNegative, bool ctptValidation, double oldValue)
		{
			 try
			{
				if (CheckForValidations(txtName.Text, maxValue, minValue, allowNegative) == false)
				{
					txtName.Text = setDataObjectValue;
					txtName.Focus();
				}				
				else if (Convert.ToDouble(txtName.Text) != oldValue)
				{
					if (ctptValidation == true)
					{
						CTPTRatioChange();
					}
					Calculate();
					valueChanged = true;
				}
			}
			catch (System.FormatException)
			{
				txtName.Text = setDataObjectValue;
				txtName.Focus();
			}
		}

		/// <summary>
		/// Validation for spreads of Primary and Secondary(impedances)
		/// Calculates values if the spread values changes from the old value.
		/// </summary>
		/// <param name="fpSpread1">first spread</param>
		/// <param name="fpSpread1IsPolar">boolean to check if fpSpread1 is polar</param>
		/// <param name="fpSpread2">paired spread</param>
		/// <param name="fpSpread2IsPolar">boolean to check if fpSpread2 is polar</param>
		/// <param name="isSecondaryToPrimary">to evaluate ratio correctly in SetCTRPTR</param>
		/// <param name="e">leave cell event arg</param>
		private void ImpedanceSpreadLeaveEvent(SheetView fpSpread1, bool fpSpread1IsPolar, SheetView fpSpread2, bool fpSpread2IsPolar, bool isSecondaryToPrimary, LeaveCellEventArgs e)
		{
			if (fpSpread1.RowCount > 0)
			{
				// if spread value changes for any source then call UpdateSourceData
				String rowLabel = fpSpread1.Cells[e.Row, 0].Text;
				// The row label must have at least six characters. A 'C' at index 5 marks a source
				// row, whose SIRS values are reapplied before the cell is validated.
				if (rowLabel[5] == 'C')
				{
					UpdateSourceData();
				}

				// if the cell is null then restore back the original values.
				if ((e.Column != 1 && e.Column != 2) || e.Row != 2)
				{					
					if (e.Column != 0 && e.Row != 2)
					{
						if (ValidateSpread(fpSpread1, fpSpread1IsPolar, e) == true)
						{
							// The recalculation runs only if the cell was entered with a value
							// (isTextEdit) and the number differs from the one recorded then.
							if (Convert.ToDouble(fpSpread1.Cells[e.Row, e.Column].Text) != oldValueDouble && isTextEdit == true)
							{
								SetCTRPTR(isSecondaryToPrimary);
								refreshPriSecSpread(fpSpread2, fpSpread1, e.Row, e.Column, fpSpread2IsPolar, fpSpread1IsPolar);
								Calculate();
								valueChanged = true;
							}
						}
						else
						{
							return;
						}
					}
					//Value check for values not to be null(spaces) in row 2.
					if (e.Column != 0 && e.Row == 2)
					{
						// On row 2 a blank cell cancels leaving the cell and restores the value
						// recorded when the cell was entered.
						if (validator.CheckForNull(fpSpread1.Cells[e.Row, e.Column].Text) == false)
						{
							e.Cancel = true;
							System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_NULL"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
							fpSpread1.Cells[e.Row, e.Column].Value = oldValueDouble;
							return;
						}
						if (Convert.ToDouble(fpSpread1.Cells[e.Row, e.Column].Text) != oldValueDouble && isTextEdit == true)
						{
							SetCTRPTR(isSecondaryToPrimary);
							refreshPriSecSpread(fpSpread2, fpSpread1, e.Row, e.Column, fpSpread2IsPolar, fpSpread1IsPolar);
							Calculate();
							valueChanged = true;
						}
					}
				}				
			}
		}

		/// <summary>
		/// Check for Fault Zero(0) arg checked and fields entered.
		/// </summary>
		public bool CheckForFaultCartesianPolarZero(System.Windows.Forms.Control txtImpedence, System.Windows.Forms.Control txtAngle)
		{
			// Cartesian needs both fields filled, and polar needs only the magnitude. Empty
			// fields, or neither option checked, count as valid.
			if (optFaultCartesian.Checked && txtImpedence.Text.Length != 0 && txtAngle.Text.Length != 0)
			{
				if (this.ValidateResistanceReactance(txtImpedence.Text, txtAngle.Text))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else if (optFaultPolar.Checked && txtImpedence.Text.Length != 0)
			{
				if (this.ValidateMagnitude(txtImpedence.Text))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// This function handles the change in CTRPTR values when the Primary-Secondary Tab is Changed.
		/// </summary>
		private void CTPTRatioChange()
		{
			// Main tab 0 rescales whichever impedance spread is hidden from the visible one. On
			// every other main tab the primary spread is rebuilt from the secondary.
			if (tabPsmParameters.SelectedIndex == 0)
			{
				if (tabImpedence.SelectedTab.Name == "tabImpPrimary")
				{
					SetCTRPTR(false);
					for (int r = 0; r < fpsSecondary_Sheet1.RowCount; r++)
					{
						for (int c = 1; c < fpsSecondary_Sheet1.ColumnCount; c++)
						{
							// Row 2, columns 1 and 2, are never rescaled by the ratio.
							if (r != 2 || (c != 1 && c != 2))
								refreshPriSecSpread(fpsSecondary_Sheet1, fpsPrimary_Sheet1, r, c, optSecondaryPolar.Checked, optPrimaryPolar.Checked);
						}
					}
				}
				else if (tabImpedence.SelectedTab.Name == "tabImpSecondary")
				{
					SetCTRPTR(true);
					for (int r = 0; r < fpsPrimary_Sheet1.RowCount; r++)
					{
						for (int c = 1; c < fpsPrimary_Sheet1.ColumnCount; c++)
						{
							if (r != 2 || (c != 1 && c != 2))
								refreshPriSecSpread(fpsPrimary_Sheet1, fpsSecondary_Sheet1, r, c, optPrimaryPolar.Checked, optSecondaryPolar.Checked);
						}
					}
				}
			}
			else
			{
				SetCTRPTR(true);					
				for (int r =0; r<fpsPrimary_Sheet1.RowCount; r++)
				{
					for (int c=1; c<fpsPrimary_Sheet1.ColumnCount ; c++)
					{
						if (r != 2 || (c != 1 && c != 2))
							refreshPriSecSpread(fpsPrimary_Sheet1, fpsSecondary_Sheet1, r, c, optPrimaryPolar.Checked, optSecondaryPolar.Checked);
					}
				}
			}
		}

		private void CalculateData()
		{
			if (fireEvent)
			{
				// Configurations other than these four leave the data object untouched.
				switch (SystemConfiguration)
				{
					case Obsaro.FControl.PowerSystemModelControls.Configuration.Parallel:
						Obsaro.FControl.PowerSystemModelControls.ParallelLineFaultCalculation oCalcP = new Obsaro.FControl.PowerSystemModelControls.ParallelLineFaultCalculation(_psmDataObject);
						// The calculator returns a new data object that replaces the field.
						// ReadPSMDataObject then pushes the results back into the controls.
						_psmDataObject = oCalcP.CalculateFault();
						this.ReadPSMDataObject();
						break;

					case Obsaro.FControl.PowerSystemModelControls.Configuration.ParallelTap:
						Obsaro.FControl.PowerSystemModelControls.ParallelLineTapFaultCalculation oCalcPT = new Obsaro.FControl.PowerSystemModelControls.ParallelLineTapFaultCalculation(_psmDataObject);
						_psmDataObject = oCalcPT.CalculateFault();
						this.ReadPSMDataObject();
						break;

					case Obsaro.FControl.PowerSystemModelControls.Configuration.Simple:
						Obsaro.FControl.PowerSystemModelControls.SingleLineFaultCalculation oCalcS = new Obsaro.FControl.PowerSystemModelControls.SingleLineFaultCalculation(_psmDataObject);
						_psmDataObject = oCalcS.CalculateFault();
						this.ReadPSMDataObject();
						break;

					case Obsaro.FControl.PowerSystemModelControls.Configuration.SimpleTap:
						Obsaro.FControl.PowerSystemModelControls.SingleLineTapFaultCalculation oCalcST = new Obsaro.FControl.PowerSystemModelControls.SingleLineTapFaultCalculation(_psmDataObject);
						_psmDataObject = oCalcST.CalculateFault();
						this.ReadPSMDataObject();
						break;
				}
			}			
		}

		private void SetPolarizingSourceList(ArrayList polarizingQuantityList, string[] strSourceNames)
		{
			// Needs at least three list entries and six names. Entry 0 is left as it is. Example:
			// names A to F give "A+B+C" and "D+E+F".
			polarizingQuantityList[1] = strSourceNames[0] +  "+"  + strSourceNames[1] + "+" + strSourceNames[2];
			polarizingQuantityList[2] = strSourceNames[3] + "+" + strSourceNames[4] + "+" + strSourceNames[5];
		}
		#endregion

		/// <summary>
		/// Check for null, negative sign in text field and valid values of the text field.
		/// </summary>
		/// <param name="maxValue">Maximum value that field can accept</param>
		/// <param name="minValue">Minimum value that field can accept</param>
		/// <param name="allowNegative">flag to allow negative vales in field</param>
		/// <param name="fieldValue">Text field to be checked for validation</param>
		public bool CheckForValidations(string fieldValue, int maxValue, int minValue, bool allowNegative)
		{
			try
			{
				// Checks run in order: blank, sign position, maximum, minimum. The first failure
				// shows its message and stops.
				if (validator.CheckForNull(fieldValue) == false)
				{
					System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("CheckNull"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				else if (allowNegative && validator.CheckForNegativeSignPosition(fieldValue) == false)
				{
					System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("CheckNumber"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				else if (validator.CheckForMaximum(fieldValue, maxValue) == false)
				{
					// Both range failures show the same message with the two limits, for example "
					// 0 and 100" after the EntryBetween text.
					System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("EntryBetween") + "  " + minValue + " and " + maxValue, resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				else if (validator.CheckForMinimum(fieldValue, minValue) == false)
				{
					System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("EntryBetween") + "  " + minValue + " and " + maxValue, resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (FormatException)
			{
				System.Windows.Forms.MessageBox.Show(resClass.m_ResourceManager.GetString("CheckNumber"), resClass.m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
		}
	}
}
