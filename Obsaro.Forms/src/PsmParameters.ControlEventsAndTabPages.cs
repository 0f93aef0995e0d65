/*
 * Handles edits on a power-system-model parameter panel and rebuilds its tab pages and tap and
 * fault positions. The edits covered are fault-impedance coordinate and primary/secondary toggles,
 * polarizing choices in the relay grid, load-flow and power grid cell edits, and load-flow
 * inclusion checkboxes. Most handlers act only while the shared fireEvent flag
 * (fireCheckedChangedEvent for the checkboxes) is true. They update _psmDataObject directly or
 * through WritePSMDataObject and ReadPSMDataObject, then set valueChanged. Impedance text boxes
 * are rebuilt from the stored values, converted or scaled by calculation.CTRPTR, written back,
 * then reformatted for display. SystemConfigurationChanged reloads the data object for the chosen
 * configuration, then rebuilds tabs, source lists, header, fault location and load-flow state in
 * that order.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Imaging;
using log4net;
using log4net.Config;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.FControl.PowerSystemModelControls;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;

namespace Obsaro.Forms
{
	public partial class PsmParameters : UserControl
	{
		#region psmParameters events

		#region optFaultPolar_CheckedChanged
		/// <summary>
		/// CheckedChanged fires on both check and uncheck, so the Checked test limits the work to
		/// the moment polar form is chosen. Each impedance pair is converted from the stored R and
		/// X to magnitude and angle. For example, stored R = 3 and X = 4 give magnitude 5.
		/// </summary>
		private void optFaultPolar_CheckedChanged(object sender, EventArgs e)
		{
			if (optFaultPolar.Checked == true && fireEvent == true)
			{
				lblOhm.Text = resClass.m_ResourceManager.GetString("Magnitude");
				lblDegree.Text = resClass.m_ResourceManager.GetString("Angle");

				if (txtZfg.Text.Trim().Length != 0 && txtDegree.Text.Trim().Length != 0)
				{
					// Reads the stored values, not the text box, so the data object must still
					// hold the cartesian pair here. A pair is only converted when both of its
					// boxes have text.
					conversion.CartesianToPolar(_psmDataObject.faultPS.gFaultImpOrR, _psmDataObject.faultPS.gFaultAngOrX, ref magnitude, ref angle);
					txtZfg.Text = magnitude.ToString();
					txtDegree.Text = angle.ToString();
				}

				// magnitude and angle are shared fields filled through ref, and they are reset
				// between the two conversions.
				magnitude = 0.0;
				angle = 0.0;

				if (txtZFOhm.Text.Trim().Length != 0 && txtZFDeg.Text.Trim().Length != 0)
				{
					conversion.CartesianToPolar(_psmDataObject.faultPS.faultImpOrR, _psmDataObject.faultPS.faultAngOrX, ref magnitude, ref angle);
					txtZFOhm.Text = magnitude.ToString();
					txtZFDeg.Text = angle.ToString();
				}

				// Runs before the "N" formatting below, so the data object receives the plain
				// ToString text of the converted values.
				WritePSMDataObject();

				if (txtZfg.Text.Trim().Length != 0)
					txtZfg.Text = Convert.ToDouble(txtZfg.Text).ToString("N", numFormatImpedance);
				if (txtDegree.Text.Trim().Length != 0)
					txtDegree.Text = Convert.ToDouble(txtDegree.Text).ToString("N", numFormatAngle);
				if (txtZFOhm.Text.Trim().Length != 0)
					txtZFOhm.Text = Convert.ToDouble(txtZFOhm.Text).ToString("N", numFormatImpedance);
				if (txtZFDeg.Text.Trim().Length != 0)
					txtZFDeg.Text = Convert.ToDouble(txtZFDeg.Text).ToString("N", numFormatAngle);

				valueChanged = true;
			}
		}
		#endregion

		#region optFaultPrimary_CheckedChanged
		/// <summary>
		/// SetCTRPTR(true) sets calculation.CTRPTR for primary values, and the stored impedances
		/// are multiplied by it. For example, with a ratio of 10, a stored R of 2 shows as 20. The
		/// angle box is scaled only in cartesian form, where it holds X. An angle does not scale
		/// with a ratio, so it is left as is in polar form.
		/// </summary>
		private void optFaultPrimary_CheckedChanged(object sender, EventArgs e)
		{
			if (optFaultPrimary.Checked == true && fireEvent == true)
			{
				SetCTRPTR(true);
				lblFaultStatus.Text = "(" + resClass.m_ResourceManager.GetString("Primary") + ")";

				if (txtZfg.Text.Trim().Length != 0 && txtDegree.Text.Trim().Length != 0)
				{
					txtZfg.Text = (_psmDataObject.faultPS.gFaultImpOrR * calculation.CTRPTR).ToString();
					if (optFaultCartesian.Checked == true)
						txtDegree.Text = (_psmDataObject.faultPS.gFaultAngOrX * calculation.CTRPTR).ToString();
				}

				lblZfFaultStatus.Text = "(" + resClass.m_ResourceManager.GetString("Primary") + ")";

				if (txtZFOhm.Text.Trim().Length != 0 && txtZFDeg.Text.Trim().Length != 0)
				{
					txtZFOhm.Text = (_psmDataObject.faultPS.faultImpOrR * calculation.CTRPTR).ToString();
					if (optFaultCartesian.Checked == true)
						txtZFDeg.Text = (_psmDataObject.faultPS.faultAngOrX * calculation.CTRPTR).ToString();
				}

				// The scaled text is written back before formatting, and valueChanged marks the
				// panel modified.
				WritePSMDataObject();
				valueChanged = true;
				if (txtZfg.Text.Trim().Length != 0)
					txtZfg.Text = Convert.ToDouble(txtZfg.Text).ToString("N", numFormatImpedance);
				if (txtZFOhm.Text.Trim().Length != 0)
					txtZFOhm.Text = Convert.ToDouble(txtZFOhm.Text).ToString("N", numFormatImpedance);

				// In polar form the second box holds an angle and takes the angle format. In
				// cartesian form it holds X and takes the impedance format.
				if (optFaultPolar.Checked == true)
				{
					if (txtDegree.Text.Trim().Length != 0)
						txtDegree.Text = Convert.ToDouble(txtDegree.Text).ToString("N", numFormatAngle);
					if (txtZFDeg.Text.Trim().Length != 0)
						txtZFDeg.Text = Convert.ToDouble(txtZFDeg.Text).ToString("N", numFormatAngle);
				}
				else
				{
					if (txtDegree.Text.Trim().Length != 0)
						txtDegree.Text = Convert.ToDouble(txtDegree.Text).ToString("N", numFormatImpedance);
					if (txtZFDeg.Text.Trim().Length != 0)
						txtZFDeg.Text = Convert.ToDouble(txtZFDeg.Text).ToString("N", numFormatImpedance);
				}
			}
		}
		#endregion

		#region optFaultSecondary_CheckedChanged
		/// <summary>
		/// Mirrors the primary handler. SetCTRPTR(false) sets the ratio used for secondary values,
		/// and the same stored values are multiplied by it.
		/// </summary>
		private void optFaultSecondary_CheckedChanged(object sender, EventArgs e)
		{
			if (optFaultSecondary.Checked == true && fireEvent == true)
			{
				SetCTRPTR(false);
				lblFaultStatus.Text = "(" + resClass.m_ResourceManager.GetString("Secondary") + ")";

				if (txtZfg.Text.Trim().Length != 0 && txtDegree.Text.Trim().Length != 0)
				{
					txtZfg.Text = (_psmDataObject.faultPS.gFaultImpOrR * calculation.CTRPTR).ToString();
					if (optFaultCartesian.Checked == true)
						txtDegree.Text = (_psmDataObject.faultPS.gFaultAngOrX * calculation.CTRPTR).ToString();
				}

				lblZfFaultStatus.Text = "(" + resClass.m_ResourceManager.GetString("Secondary") + ")";

				if (txtZFOhm.Text.Trim().Length != 0 && txtZFDeg.Text.Trim().Length != 0)
				{
					txtZFOhm.Text = (_psmDataObject.faultPS.faultImpOrR * calculation.CTRPTR).ToString();
					if (optFaultCartesian.Checked == true)
						txtZFDeg.Text = (_psmDataObject.faultPS.faultAngOrX * calculation.CTRPTR).ToString();
				}

				WritePSMDataObject();
				valueChanged = true;
				if (txtZfg.Text.Trim().Length != 0)
					txtZfg.Text = Convert.ToDouble(txtZfg.Text).ToString("N", numFormatImpedance);
				if (txtZFOhm.Text.Trim().Length != 0)
					txtZFOhm.Text = Convert.ToDouble(txtZFOhm.Text).ToString("N", numFormatImpedance);

				if (optFaultPolar.Checked == true)
				{
					if (txtDegree.Text.Trim().Length != 0)
						txtDegree.Text = Convert.ToDouble(txtDegree.Text).ToString("N", numFormatAngle);
					if (txtZFDeg.Text.Trim().Length != 0)
						txtZFDeg.Text = Convert.ToDouble(txtZFDeg.Text).ToString("N", numFormatAngle);
				}
				else
				{
					if (txtDegree.Text.Trim().Length != 0)
						txtDegree.Text = Convert.ToDouble(txtDegree.Text).ToString("N", numFormatImpedance);
					if (txtZFDeg.Text.Trim().Length != 0)
						txtZFDeg.Text = Convert.ToDouble(txtZFDeg.Text).ToString("N", numFormatImpedance);
				}
			}
		}
		#endregion

		#region cboSourceNames
		/// <summary>
		/// The current UI is written into the data object first, so ReadPSMDataObject does not
		/// discard pending edits when it reloads the controls after the polarizing list is rebuilt.
		/// The text is split on commas only. "S1, S2" gives "S1" and " S2" with its leading space,
		/// unlike SystemConfigurationChanged, which also splits on spaces.
		/// </summary>
		private void cboSourceNames_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (fireEvent == true)
			{
				_psmDataObject.relays.selectedSourceNamesIndex = cboSourceNames.SelectedIndex;
				String sourceName = cboSourceNames.Text;
				String[] sourceNames = sourceName.Split(new Char[] { ',' });
				WritePSMDataObject();
				SetPolarizingSourceList(_psmDataObject.relays.polarizingQuantityList, sourceNames);
				ReadPSMDataObject();

				valueChanged = true;
			}
		}
		#endregion

		#region fpsRelay_ComboCloseUp
		/// <summary>
		/// Reacts when a combo in the relay grid closes. Column 1 holds the polarizing source and
		/// column 2 the polarizing quantity. The row index is used directly as the index into
		/// relayLocationList.
		/// </summary>
		private void fpsRelay_ComboCloseUp(object sender, FarPoint.Win.Spread.EditorNotifyEventArgs e)
		{
			if (fireEvent == true)
			{
				String selString = string.Empty;
				switch (e.Column)
				{
					// Empty text maps to 0 and clears the quantity cell, "VN" maps to 1 and "IN"
					// maps to 2. Any other text leaves -1. The same index is stored as both the
					// selected source and the selected quantity.
					case 1:
						selString = fpsRelay_Sheet1.Cells[e.Row, e.Column].Text;
						int iPolSrcIndex = -1;
				
						if (selString.Length == 0)
						{
							iPolSrcIndex = 0;
							fpsRelay_Sheet1.Cells[e.Row, 2].Text = "";
						}
						else if (selString.CompareTo("VN") == 0)
						{
							iPolSrcIndex = 1;
						}
						else if (selString.CompareTo("IN") == 0)
						{
							iPolSrcIndex = 2;
						}
				
						_psmDataObject.relays.relayLocationList[e.Row].selectedPolarizingSource = iPolSrcIndex;
						_psmDataObject.relays.relayLocationList[e.Row].selectedPolarizingQuantity = iPolSrcIndex;

						break;

					// Empty text maps to 0 and clears the source cell text. Each listed pair of
					// strings maps to 1 or 2, and unmatched text leaves -1. Only
					// selectedPolarizingQuantity is updated here.
					case 2:
						selString = fpsRelay_Sheet1.Cells[e.Row, e.Column].Text;
						int iPolQuantIndex = -1;

						if (selString.Length == 0)
						{
							iPolQuantIndex = 0;
							fpsRelay_Sheet1.Cells[e.Row, 1].Text = "";
						}
						else if (selString.CompareTo("VA+VB+BC") == 0 || selString.CompareTo("V1+V2+B3") == 0)
						{
							iPolQuantIndex = 1;
						}
						else if (selString.CompareTo("IA+IB+IC") == 0 || selString.CompareTo("I1+I2+I3") == 0)
						{
							iPolQuantIndex = 2;
						}

						_psmDataObject.relays.relayLocationList[e.Row].selectedPolarizingQuantity = iPolQuantIndex;
						break;
				}

				// Recalculation runs after any combo close in the grid, including columns not
				// handled by the switch.
				CalculateData();
				valueChanged = true;
			}
		}
		#endregion

		#region LoadFlowParameter Spread events
		/// <summary>
		/// The label column is ignored, and only rows whose label starts with "Voltage at S" are
		/// handled. Failed validation stops the update. A value exactly equal to oldValueDouble,
		/// compared as doubles, is treated as unchanged. Calculate runs only when isTextEdit is
		/// set.
		/// </summary>
		private void fpsLoadFlowParameter_LeaveCell(object sender, LeaveCellEventArgs e)
		{
			if (e.Column == 0)
				return;

			if (!fpsLoadFlowParameter_Sheet1.Cells[e.Row, 0].Text.StartsWith("Voltage at S"))
				return;

			if (!ValidateSpread(fpsLoadFlowParameter_Sheet1, optParametersPolar.Checked,e))
				return;

			if (Convert.ToDouble(fpsLoadFlowParameter_Sheet1.Cells[e.Row, e.Column].Text) == oldValueDouble)
				return;
				
			if (isTextEdit)
			{
				Calculate();
				valueChanged = true;
			}
		}
		/// <summary>
		/// When editing starts, the active cell's text and column go to FpsEnterCellEvent, before
		/// any change is typed.
		/// </summary>
		private void fpsLoadFlowParameter_EditModeOn(object sender, System.EventArgs e)
		{
			FpsEnterCellEvent(fpsLoadFlowParameter_Sheet1.Cells[fpsLoadFlowParameter_Sheet1.ActiveRowIndex,fpsLoadFlowParameter_Sheet1.ActiveColumnIndex].Text, fpsLoadFlowParameter_Sheet1.ActiveColumnIndex);
		}
		#endregion

		#region fpsPower_LeaveCell
		/// <summary>
		/// Columns 0, 2 and 4 are skipped. A cell that fails CheckForNull shows a message, is reset
		/// to "0" and returns without Calculate.
		/// </summary>
		private void fpsPower_LeaveCell(object sender, LeaveCellEventArgs e)
		{
			if (e.Column == 0 || e.Column == 2 || e.Column == 4)
				return;

			if (!validator.CheckForNull(fpsPower_Sheet1.Cells[e.Row, e.Column].Text))
			{
				MessageBox.Show(resClass.m_ResourceManager.GetString("IDS_PSM_NULL"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				fpsPower_Sheet1.Cells[e.Row, e.Column].Text = "0";
				return;
			}
			
			Calculate();
		}
		#endregion
		
		#region optLoadFlowPolar_CheckedChanged
		/// <summary>
		/// Runs on both check and uncheck and passes the new Checked state, so the load-flow relay
		/// list is converted in place in the matching direction. The controls are then reloaded
		/// from it.
		/// </summary>
		private void optLoadFlowPolar_CheckedChanged(object sender, EventArgs e)
		{
			if (fireEvent == true)
			{
				ConvertLoadFlowRelaysListPsmDataObject(_psmDataObject.loadFlow.loadFlowRelaysList, optLoadFlowPolar.Checked);
				ReadPSMDataObject();
				valueChanged = true;
			}
		}
		#endregion
		
		#region optRelayLocationPolar_CheckedChanged
		/// <summary>
		/// Same pattern as the load-flow toggle, applied to the relay location list.
		/// </summary>
		private void optRelayLocationPolar_CheckedChanged(object sender, System.EventArgs e)
		{
			if (fireEvent == true)
			{	ConvertRelayLocationListPsmDataObject(_psmDataObject.relays.relayLocationList, optRelayLocationPolar.Checked);
				ReadPSMDataObject();
				valueChanged = true;
			}
		}
		#endregion

		#region Include LoadFlow events
		/// <summary>
		/// The Count &lt;= 3 test adds the load-flow tab only when the main tab control has three
		/// or fewer pages. On uncheck, the relay tab is removed and re-added after the load-flow
		/// tab is removed, so it ends up last. Selection moves to index 1 first.
		/// </summary>
		private void chkFaultLoadFlow_CheckedChanged(object sender, EventArgs e)
		{
			if (fireCheckedChangedEvent == true)
			{
				_psmDataObject.includeLoadFlow = chkFaultLoadFlow.Checked;

				if (chkFaultLoadFlow.Checked == true)
				{
					if (tabPsmParameters.TabPages.Count <= 3)
					{
						tabPsmParameters.TabPages.Add(tabLoadFlow);
					}
				}
				else
				{
					tabPsmParameters.TabPages.Remove(tabRelay);
					tabPsmParameters.TabPages.Remove(tabLoadFlow);
					tabPsmParameters.SelectedIndex = 1;
					tabPsmParameters.TabPages.Add(tabRelay);
				}

				CalculateData();
				
				fireCheckedChangedEvent = true;
				valueChanged = true;
			}
		}

		/// <summary>
		/// Shares includeLoadFlow with chkFaultLoadFlow. On uncheck, only the load-flow tab is
		/// removed and the tab order is left alone.
		/// </summary>
		private void chkRelayLoadFlow_CheckedChanged(object sender, EventArgs e)
		{
			if (fireCheckedChangedEvent == true)
			{
				_psmDataObject.includeLoadFlow = chkRelayLoadFlow.Checked;
				if (chkRelayLoadFlow.Checked == true)
				{
					if (tabPsmParameters.TabPages.Count <= 3)
					{
						tabPsmParameters.TabPages.Add(tabLoadFlow);
					}
				}
				else
				{
					tabPsmParameters.TabPages.Remove(tabLoadFlow);
				}

				CalculateData();
				
				fireCheckedChangedEvent = true;
				valueChanged = true;
				
			}
		}
		#endregion
	                  
		#region Parameters Cartesian or Polar 
		private void optParametersCartesian_CheckedChanged(object sender, EventArgs e)
		{
			if (optParametersCartesian.Checked == true && fireEvent == true)
			{
				SetBreakerLabelForCartesianOrPolar(fpsLoadFlowParameter_Sheet1, true);
	
				for (int i = 0; i < fpsLoadFlowParameter_Sheet1.Rows.Count; i++)
				{
					conversion.PolarToCartesian(Convert.ToDouble(fpsLoadFlowParameter_Sheet1.Cells[i, 1].Value),
						Convert.ToDouble(fpsLoadFlowParameter_Sheet1.Cells[i, 2].Value),ref resistance, ref reactance);

					fpsLoadFlowParameter_Sheet1.Cells[i, 1].CellType = numDouble;
					fpsLoadFlowParameter_Sheet1.Cells[i, 1].Value = resistance;
					fpsLoadFlowParameter_Sheet1.Cells[i, 2].CellType = numDouble;
					fpsLoadFlowParameter_Sheet1.Cells[i, 2].Value = reactance;
				}
				setSpreadCellTypes(fpsLoadFlowParameter_Sheet1, Coordinate.Cartesian);

				WritePSMDataObject();
				valueChanged = true;
			}
		}

		/// <summary>
		/// The reverse of the cartesian handler: each row's R and X become magnitude and angle, so
		/// R = 3 and X = 4 give magnitude 5.
		/// </summary>
		private void optParametersPolar_CheckedChanged(object sender, EventArgs e)
		{

			if (optParametersPolar.Checked == true && fireEvent == true)
			{
				SetBreakerLabelForCartesianOrPolar(fpsLoadFlowParameter_Sheet1, false);
		
				for (int i = 0; i < fpsLoadFlowParameter_Sheet1.Rows.Count; i++)
				{
					conversion.CartesianToPolar(Convert.ToDouble(fpsLoadFlowParameter_Sheet1.Cells[i, 1].Value),
						Convert.ToDouble(fpsLoadFlowParameter_Sheet1.Cells[i, 2].Value),ref magnitude, ref angle);

					fpsLoadFlowParameter_Sheet1.Cells[i, 1].CellType = numDouble;
					fpsLoadFlowParameter_Sheet1.Cells[i, 1].Value = magnitude;
					fpsLoadFlowParameter_Sheet1.Cells[i, 2].CellType = numDouble;
					fpsLoadFlowParameter_Sheet1.Cells[i, 2].Value = angle;
				}

				setSpreadCellTypes(fpsLoadFlowParameter_Sheet1, Coordinate.Polar);
				WritePSMDataObject();
				valueChanged = true;
			}
		}
		#endregion

		#endregion

		#region F6 CP Buttons Click Events

		/// <summary>
		/// Buttons A to E pass indexes 0 to 4 to InvokeF6CP, and focus returns to the clicked
		/// button afterwards.
		/// </summary>
		private void cmdAF6CP_Click(object sender, EventArgs e)
		{
			InvokeF6CP(0);
			cmdAF6CP.Focus();
		}

		private void cmdBF6CP_Click(object sender, EventArgs e)
		{
			InvokeF6CP(1);
			cmdBF6CP.Focus();
		}

		private void cmdCF6CP_Click(object sender, EventArgs e)
		{
			InvokeF6CP(2);
			cmdCF6CP.Focus();
		}

		private void cmdDF6CP_Click(object sender, EventArgs e)
		{
			InvokeF6CP(3);
			cmdDF6CP.Focus();
		}

		private void cmdEF6CP_Click(object sender, EventArgs e)
		{
			InvokeF6CP(4);
			cmdEF6CP.Focus();
		}
		#endregion

		#region psmParameters private methods 

		#region SystemConfigurationChanged
		/// <summary>
		/// Order matters here. The tab pages are rebuilt before ReadPSMDataObject fills the
		/// controls, and the source list is set before the fault figure and location settings are
		/// refreshed.
		/// </summary>
		private void SystemConfigurationChanged()
		{
			if (fireEvent == true)
			{
				_psmDataObject = PSMDataObject.GetInstance((int)systemConfiguration, commonAppDataPath);

				ClearTabPages();
				AddTabPages(systemConfiguration);
				ReadPSMDataObject();
				String sourceName = selectedSourceName;
				// Splitting on both comma and space, with empty entries removed, turns "S1, S2"
				// into exactly "S1" and "S2".
				String[] sourceNames = sourceName.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
				SetPolarizingSourceList(_psmDataObject.relays.polarizingQuantityList, sourceNames);
				SetCTRPTR(true);
				
				// The empty configName and the "Default" header text mark the settings as unsaved
				// defaults for this configuration.
				configName = string.Empty;
				headerText = resClass.m_ResourceManager.GetString("PSM") + " - " + GetSelectedConfigType() + " (" + resClass.m_ResourceManager.GetString("Default") + ")";
				txtFaultLocation.Text = _psmDataObject.faultPS.faultLocation.ToString();
				GetDataForFigure();
				SetFaultLocationSettings();

				// The checkbox is toggled through both states so its CheckedChanged handler runs
				// even when the state already matches. That handler then adds or removes the
				// load-flow tab to match includeLoadFlow and runs CalculateData. For example, if
				// AddTabPages added the tab and includeLoadFlow is false, the final uncheck
				// removes it again.
				if (_psmDataObject.includeLoadFlow == false)
				{
					chkFaultLoadFlow.Checked = true;
					chkFaultLoadFlow.Checked = false;
				}
				else
				{
					chkFaultLoadFlow.Checked = false;
					chkFaultLoadFlow.Checked = true;
				}

				tabPsmParameters.SelectedIndex = 0;
			}
		}
		#endregion

		#region SetFaultLocationSettings
		/// <summary>
		/// Both controls are enabled first, and any fault element not listed disables them. For
		/// "Line AB", characters 5 and 6 are 'A' and 'B', so the label becomes "%(A=0,B=100)".
		/// </summary>
		private void SetFaultLocationSettings()
		{
			txtFaultLocation.Enabled = true;
			lblLocationPercentage.Enabled = true;

			switch (cboFaultElement.Text)
			{
				case "Line CD":
				case "Line AB":
				case "Line ET":
					lblLocationPercentage.Text = "%(" + cboFaultElement.Text[5] + "=0," + cboFaultElement.Text[6] + "=100)";
					break;
				case "Line CT":
				case "Line TD":
					lblLocationPercentage.Text = "%(C=0,D=100)";
					break;
				case "Reverse Relay C":
					lblLocationPercentage.Text = "%(C=0,S1=100)";
					break;
				case "Reverse Relay D":
					lblLocationPercentage.Text = "%(D=0,S2=100)";
					break;
				case "Reverse Relay E":
					lblLocationPercentage.Text = "%(E=0,S3=100)";
					break;
				default:
					txtFaultLocation.Enabled = false;
					lblLocationPercentage.Enabled = false;
					break;
			}
		}
		#endregion
		
		#region ClearTabPages
		/// <summary>
		/// Clears only the breaker and load-flow relay sub-tab controls. The load-flow tab on the
		/// main tab control is managed separately.
		/// </summary>
		private void ClearTabPages()
		{
			tabBreaker.TabPages.Clear();
			tabMainLoadFlowRelay.TabPages.Clear();
		}
		#endregion

		#region AddTabPages
		/// <summary>
		/// Each configuration adds its own breaker and relay sub-tabs. The first four
		/// configurations also add the load-flow tab when the main control has three or fewer
		/// pages, while DelayedAutoReclosing adds none. Values not listed add nothing.
		/// </summary>
		private void AddTabPages(Configuration systemConfiguration)
		{
			switch (systemConfiguration)
			{
				case Configuration.SingleLineSeriesCapacitor:
					tabBreaker.TabPages.Add(tabRelayBreakerC);
					tabBreaker.TabPages.Add(tabRelayBreakerD);
					if (tabPsmParameters.TabPages.Count <= 3)
					{
						tabPsmParameters.TabPages.Add(tabLoadFlow);
					}

					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayC);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayD);
					break;

				case Configuration.ParallelLineSeriesCapacitor:
					tabBreaker.TabPages.Add(tabRelayBreakerA);
					tabBreaker.TabPages.Add(tabRelayBreakerB);
					tabBreaker.TabPages.Add(tabRelayBreakerC);
					tabBreaker.TabPages.Add(tabRelayBreakerD);
					if (tabPsmParameters.TabPages.Count <= 3)
					{
						tabPsmParameters.TabPages.Add(tabLoadFlow);
					}

					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayA);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayB);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayC);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayD);
					break;

				case Configuration.PiSectionSeriesCapacitor:
					tabBreaker.TabPages.Add(tabRelayBreakerC);
					tabBreaker.TabPages.Add(tabRelayBreakerD);
					tabBreaker.TabPages.Add(tabRelayBreakerE);
					if (tabPsmParameters.TabPages.Count <= 3)
					{
						tabPsmParameters.TabPages.Add(tabLoadFlow);
					}

					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayC);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayD);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayE);
					break;

				case Configuration.ThreeLoadCenterSystem:
					tabBreaker.TabPages.Add(tabRelayBreakerA);
					tabBreaker.TabPages.Add(tabRelayBreakerB);
					tabBreaker.TabPages.Add(tabRelayBreakerC);
					tabBreaker.TabPages.Add(tabRelayBreakerD);
					tabBreaker.TabPages.Add(tabRelayBreakerE);
					if (tabPsmParameters.TabPages.Count <= 3)
					{
						tabPsmParameters.TabPages.Add(tabLoadFlow);
					}

					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayA);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayB);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayC);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayD);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayE);
					break;
				case Configuration.DelayedAutoReclosing:
					tabBreaker.TabPages.Add(tabRelayBreakerC);
					tabBreaker.TabPages.Add(tabRelayBreakerD);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayC);
					tabMainLoadFlowRelay.TabPages.Add(tabLoadFlowRelayD);
					break;
			}
		}
		#endregion

		#region Redraw Tap
		/// <summary>
		/// For the two configurations with a movable tap, RedrawTap first records whether the fault
		/// marker sits on the tap. It then moves the tap to the mouse point and drags an attached
		/// fault along with it, shown yellow.
		/// </summary>
		private void RedrawTap(int xPointMouse, int yPointMouse)
		{
			bool onTapPosSingle = false;

			switch (_psmDataObject.selectedConfiguration)
			{
				case (int)Configuration.PiSectionSeriesCapacitor:

					if ((drawPsm.faultAt == DrawPowerSystemModel.FaultOn.Ct) && (drawPsm.faultPos.X == drawPsm.tapPosSingle.X))
					{
						onTapPosSingle = true;
					}

					drawPsm.CheckTapLocation(xPointMouse, yPointMouse);
					drawPsm.ConfigureTap(drawPsm.tapPosSingle.X, drawPsm.tapPosSingle.Y);

					if (onTapPosSingle)
					{
						drawPsm.faultPos.X = drawPsm.tapPosSingle.X;
						drawPsm.ConfigureFault(drawPsm.tapPosSingle.X, drawPsm.faultPos.Y, (int)DrawPowerSystemModel.colorStatus.yellow);
					}

					// The tap percentage goes through the text box and is parsed back as a float
					// for the data object.
					txtTtapPostion.Text = Convert.ToString(drawPsm.CalculateTapPercent());
					_psmDataObject.tapPosition = Convert.ToSingle(txtTtapPostion.Text);

					// A fault on line CD is placed on the line and classified against the tap. For
					// example, a fault at 30 with the tap at 50 gives lineCT, and a fault at 70
					// gives lineTD. Exact equality turns the marker green and gives LineCTTD.
					if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.CD)
					{
						drawPsm.faultPos.Y = drawPsm.lineCDStartPosSingle.Y;
						drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, (int)DrawPowerSystemModel.colorStatus.red);

						if (Convert.ToSingle(txtFaultLocation.Text) < Convert.ToSingle(txtTtapPostion.Text))
						{
							SetFaultOn(FaultElement.lineCT);
						}

						if (Convert.ToSingle(txtFaultLocation.Text) > Convert.ToSingle(txtTtapPostion.Text))
						{
							SetFaultOn(FaultElement.lineTD);
						}

						if (Convert.ToSingle(txtFaultLocation.Text) == Convert.ToSingle(txtTtapPostion.Text))
						{
							drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, (int)DrawPowerSystemModel.colorStatus.green);
							SetFaultOn(FaultElement.LineCTTD);
						}
					}

					break;
				case (int)Configuration.ThreeLoadCenterSystem:

					// Same steps as the pi-section case, but using the parallel tap and line
					// positions. onTapPosSingle is reused as the attached-to-tap flag.
					if ((drawPsm.faultAt == DrawPowerSystemModel.FaultOn.Ct) && (drawPsm.faultPos.X == drawPsm.tapPosParallel.X))
					{
						onTapPosSingle = true;
					}

					drawPsm.CheckTapLocation(xPointMouse, yPointMouse);
					drawPsm.ConfigureTap(drawPsm.tapPosParallel.X, drawPsm.tapPosParallel.Y);

					if (onTapPosSingle)
					{
						drawPsm.faultPos.X = drawPsm.tapPosParallel.X;
						drawPsm.ConfigureFault(drawPsm.tapPosParallel.X, drawPsm.faultPos.Y, (int)DrawPowerSystemModel.colorStatus.yellow);
					}

					txtTtapPostion.Text = Convert.ToString(drawPsm.CalculateTapPercent());
					_psmDataObject.tapPosition = Convert.ToSingle(txtTtapPostion.Text);

					if (drawPsm.faultAt == DrawPowerSystemModel.FaultOn.CDParallel)
					{
						drawPsm.faultPos.Y = drawPsm.lineCDStartPosParallel.Y;
						drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, (int)DrawPowerSystemModel.colorStatus.red);

						if (Convert.ToSingle(txtFaultLocation.Text) < Convert.ToSingle(txtTtapPostion.Text))
						{
							SetFaultOn(FaultElement.lineCT);
						}

						if (Convert.ToSingle(txtFaultLocation.Text) > Convert.ToSingle(txtTtapPostion.Text))
						{
							SetFaultOn(FaultElement.lineTD);
						}

						if (Convert.ToSingle(txtFaultLocation.Text) == Convert.ToSingle(txtTtapPostion.Text))
						{
							drawPsm.ConfigureFault(drawPsm.faultPos.X, drawPsm.faultPos.Y, (int)DrawPowerSystemModel.colorStatus.green);
							SetFaultOn(FaultElement.LineCTTD);
						}
					}
					break;

				case (int)Configuration.SingleLineSeriesCapacitor:
					break;
				case (int)Configuration.ParallelLineSeriesCapacitor:
					break;
			}

			// A fault on Ct that was not attached to the tap is repositioned from the percentage
			// in the text box. Then the fault percentage is recomputed from the drawing and stored
			// in every case.
			if ((drawPsm.faultAt == DrawPowerSystemModel.FaultOn.Ct) && (onTapPosSingle == false))
			{
				drawPsm.SetFaultPosition(_psmDataObject.selectedConfiguration, drawPsm.faultAt, Convert.ToSingle(txtFaultLocation.Text));
			}

			txtFaultLocation.Text = Convert.ToString(drawPsm.CalculateFaultPercent(_psmDataObject.selectedConfiguration));
			_psmDataObject.faultPS.faultLocation = Convert.ToSingle(txtFaultLocation.Text);

		}
		#endregion

		#endregion
	}
}
