using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.Util;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.F6;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;

namespace Obsaro.PSLib.UI
{
	public partial class ControlPanelOverview : SourceEditorLeafPanelBase, ICellChangeListener
	{
		#region Data Member
		public override string HelpContext { get { return "323"; } }
		
		private int m_ixRowJumpers = 6;
		protected override BoundGrid SourcesGrid { get { return gridCPSources; } }
		protected override int GridRow1stSource { get { return 4; } }
		
		private bool IsStandaloneCP { get; set; }
		public bool IsSystemOutEnabled { get { return btnSystemOut.Enabled; } }
		public bool IsSystemOutOn { get; set; }

		private ControlPanelStep CPTest { get { return (ControlPanelStep)m_oTest; } }
		
		public double LiveBaseFreq { get; set; }
		#endregion Data Members

		#region Constructor and Connection
		public ControlPanelOverview(bool bIsStandaloneCP)
		{
			IsStandaloneCP = bIsStandaloneCP;
			InitializeComponent();
		
			InitializePanel();			
			this.Dock = DockStyle.Fill;
			this.gridStepRampPulse.CurrentCellKeyDown += new KeyEventHandler (gridStepRampPulse_CurrentCellKeyDown);
			this.chkMeteringEnabled.CheckedChanged += new System.EventHandler(this.chkMeteringEnabled_CheckedChanged);
			this.gridCPSources.PopupContextMenuCreated += new PopupContextMenuCreatedEventHandler(grdCPSources_PopupContextMenuCreated);
		}

		public void Connect()
		{
			// Connect acts as a toggle: a second call while connected disconnects instead.
			if (CPTest.IsConnected)
			{
				Disconnect();
				return;
			}
			
			ResetIOIndicators();
			// A shared dispatcher instrument is assumed ready; otherwise a fresh initialization
			// must succeed before anything is sent.
			if (!CPTest.IsUsingDispatcherInstrument && !F6Dispatcher.InitializeInstrument(true, true, true, CPTest.Configuration.IsSlave))
			{
				MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.RunImmediate_NoInstrument);
				F6Dispatcher.HandleInstrumentFailure();
				return; //Test failed.
			}

			if (!CPTest.IsValidF6Test(F6Dispatcher.Instrument, this.TopLevelControl))
				return;

			CPTest.BatteryOffOnDisconnect = chkBatteryOff.Checked;
			
			//Check for 6k support
			FInstrument6000 fInstrument = (F6Dispatcher.Instrument as FInstrument6000);
			// Logic outputs can only be driven from the panel on an instrument that reports
			// front-panel logic output support; the manual checkbox is enabled to match.
			bool bLogicControl = fInstrument != null && fInstrument.SupportsFrontPanelLogicOutputControl;
			bool bManualLP = chkManualLP.Enabled = bLogicControl;
			//Logic outputs
			m_iLpStateFlags = 0;
			for (int ixThis = 0; ixThis < m_achkLP.Length; ixThis++)
			{
				//Toggle read-only on the LP menu.
				if (!bLogicControl)
					m_achkLP[ixThis].ReadOnlyMode = true;

				// Each logic output checkbox stores its bit in Tag, so the OR of the checked tags
				// is the full output mask, e.g. tags 1 and 4 checked give 5.
				m_iLpStateFlags |= (m_achkLP[ixThis].Checked ? (int)m_achkLP[ixThis].Tag : 0);
			}
			if (bLogicControl)
				CPTest.SetLogicOutputs(chkManualLP.Checked, m_iLpStateFlags);
			
			//Show the progress panel.
			PSMainForm oMainForm = (PSMainForm)Dispatcher.MainForm;
			oMainForm.ShowProgressPanel(
				LocalizedStrings.SR.CPTestOv_CPTitle, 
				LocalizedStrings.SR.CPTestOv_Conn, 
				System.Drawing.Point.Empty, false, true);
			oMainForm.SetProgressCPStep(IsStandaloneCP, m_oProgressAddIn);
			
			//set the dispatcher flag so it can enable/disable its menu items
			((PSDispatcher)Dispatcher).IsStandaloneCPRunning = IsStandaloneCP;

			//Connect!
			// Source ranges are checked only after connecting, since the connection can change the
			// model; a setup the instrument refused and out-of-range setups are disconnected
			// immediately.
			if (!CPTest.ConnectInstrument(F6Dispatcher.Instrument, this.TopLevelControl) || !ValidateSourceRanges())
			{
				Disconnect();
				return;
			}
			
			// Only allow the Battery Off setting to be changed while NOT
			// connected to the instrument. The act of connecting turns the
			// battery on, the act of disconnecting can turn it off if the 
			// user so chooses.Once the CP has been connected with Batt Off
			// checked then auto-disconnects should pay no attention to the 
			// GUI's state.
			chkBatteryOff.Enabled = false;

			// Reset frequency ramp indicator.
			m_bFrequencyRampOccurred = false;
			
			//The connection could have changed the model but we don't need to Transition here.
			SetupBaseFrequencyCell();
			// Resync the sources grid so it reflects any model changes made while connecting.
			ResyncSingleGridToModel(gridCPSources, false);
		}
		
		public void Disconnect()
		{
			((PSDispatcher)Dispatcher).IsStandaloneCPRunning = false;
			if (CPTest != null && CPTest.IsConnected)
			{
				PSMainForm oMainForm = (PSMainForm)Dispatcher.MainForm;
				oMainForm.EndUserInteraction();
				oMainForm.HideProgressPanel();
			}

			if (CPTest != null)
			{	
				// The battery-off choice captured at connect time is used here, not the checkbox,
				// so the checkbox state after connecting has no effect.
				CPTest.DisconnectInstrument();

				if (CPTest.BatteryOffOnDisconnect)
					((PSDispatcher)Dispatcher).SetBatteryVoltage(0);
			}

			btnSystemOut.Text = LocalizedStrings.SR.CP_BtnSystemOutOn;
			
			// The battery indicator is updated from the checkbox even when no instrument was
			// connected.
			if (chkBatteryOff.Checked)
				((PSDispatcher)Dispatcher).OnBatteryStatusChanged(0, false);
			chkBatteryOff.Enabled = true;

			ResyncSingleGridToModel(gridCPSources, false);
			ResetIOIndicators();
		}
		#endregion Connection

		#region Utility
		/// <summary>
		/// The pulse keyboard shortcut will either be directly sent to us because we can't steal it 
		/// and reassign it to another button, or it will be indirectly sent because we can steal it 
		/// and reassign it to another button.  In the former case, we want to shadow the functionality 
		/// of the button in the hint panel.  In the latter case, we want to shadow the functionality 
		/// via directly toggling the output state.
		/// </summary>
		public void ToggleSystemOut()
		{
			// Turning the output on is refused while a timer is running; turning it off is always
			// allowed.
			if (!this.IsSystemOutOn &&
				this.CPTest.TimingState != EPtTimerStatus.PtTimerNone)
			{
				// Showing an empty tip first resets the tooltip so the warning reappears on
				// repeated presses.
				toolTip1.Show(String.Empty, btnSystemOut, 1);
				toolTip1.Show(LocalizedStrings.SR.CPTestOv_OutDisabled, btnSystemOut, 5, 5, 1000);
				Ping();
				return;
			}
			else
			{
				btnSystemOut_Click(null, null);
			}
		}

		/// <summary>
		/// Generic button handler; use the tag to figure out which button.
		/// </summary>
		public void hintButton_Clicked(object oSender, EventArgs e)
		{
			Control oButtonControl;
			PSDispatcher psDispatcher = null;
			ControlPanelStep oNewCP = null;
			// Commands come from either buttons or menu items, both carrying the command string in
			// Tag.
			string sCommand = ((oSender is Control) ?
				((Control)oSender).Tag : ((BarItem)oSender).Tag) as string;
			
			switch (sCommand)
			{
				case "CONNECT":
					if (((PSDispatcher)Dispatcher).IsF2InstrumentSelected)
					{
						MessageBox.Show(Obsaro.F6.LocalizedStrings.SR.RunImmediate_NotSupportedOnF2KInstrument);
						return;
					}
					Connect();
					if (CPTest.BatteryEnabled)
						((PSDispatcher)Dispatcher).SetBatteryVoltage(((PSMainForm)Dispatcher.MainForm).BatteryVoltage);
					break;
				case "IMPORT":
					PopupMenu oMenu = new PopupMenu();
					oMenu.ParentBarItem = MenuHelper.CreateParentItem(string.Empty);
					MenuHelper.AddItem(oMenu.ParentBarItem, LocalizedStrings.SR.CP_BtnImportCP, new System.EventHandler(hintButton_Clicked), "IMPORTCPX");
					MenuHelper.AddItem(oMenu.ParentBarItem, LocalizedStrings.SR.CP_BtnImportF6x, new System.EventHandler(hintButton_Clicked), "IMPORTF6x");
					oButtonControl = (Control)oSender;
					oMenu.Show(oButtonControl, new Point(0, oButtonControl.Height));
					break;
				case "SAVE":
					oMenu = new PopupMenu();
					oMenu.ParentBarItem = MenuHelper.CreateParentItem(string.Empty);
					MenuHelper.AddItem(oMenu.ParentBarItem, LocalizedStrings.SR.CP_BtnSaveDefault, new System.EventHandler(hintButton_Clicked), "SAVEDEF");
					MenuHelper.AddItem(oMenu.ParentBarItem, LocalizedStrings.SR.CP_BtnSaveAsCP, new System.EventHandler(hintButton_Clicked), "SAVEASCPX");
					oButtonControl = (Control)oSender;
					oMenu.Show(oButtonControl, new Point(0, oButtonControl.Height));
					break;
				case "IMPORTCPX":
					psDispatcher = (PSDispatcher)Dispatcher;
					oNewCP = psDispatcher.OpenPsCpxFile();
					break;
				case "IMPORTF6x":
					psDispatcher = (PSDispatcher)Dispatcher;
					oNewCP = psDispatcher.OpenF6xFile();
					break;
				case "SAVEASCPX":
					((PSDispatcher)Dispatcher).SaveAsPsCpxFile(CPTest);
					break;
				case "SAVEDEF":
					SaveDefault();
					break;
			}
			
			if (oNewCP != null)
			{
				oNewCP.SetChangeInfoForNewTest(ProtSuite.UserName);
				// An imported test is applied only when the standalone control-panel tab is
				// active; otherwise it is discarded.
				if (psDispatcher.StandaloneCPTabActive)
				{
					psDispatcher.SetStandaloneCPTest(oNewCP);
					NotifyModelChanged(true);
				}
			}
		}
		#endregion Utility

		#region Operating Status (manual CP)
		void gridStepRampPulse_CurrentCellKeyDown (object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Return)
			{
				GridCurrentCellInfo oInfo = gridStepRampPulse.CurrentCellInfo;
				// Enter in the hold-seconds row commits the edit by moving the current cell off
				// the grid; a failed move is ignored.
				if (oInfo != null &&
					oInfo.RowIndex == 6) //This is the "hold seconds" row
				{
					//Move the current cell away from the edit window (back to the descriptor).
					try
					{
						gridStepRampPulse.CurrentCell.MoveTo(-1, -1);
					}
					catch{}
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			LayoutThisPanel();
			base.OnLayout(e);
		}

		/// <summary>
		/// This method fires when our panel is activated (given the focus).
		/// </summary>
		public override void OnActivated()
		{
			base.OnActivated();
			if (m_bOverlayVisible)
				m_oOverlay.Show();
		}

		/// <summary>
		/// This method fires when our panel loses activation (focus).
		/// </summary>
		public override void OnDeactivated()
		{
			if (m_oOverlay != null)
			{
				m_bOverlayVisible = m_oOverlay.Visible;
				m_oOverlay.Hide();
			}

			base.OnDeactivated();
		}
		#endregion Operating Status

		#region Metering
		private void chkMeteringEnabled_CheckedChanged(object sender, EventArgs e)
		{
			CPTest.IsMeteringEnabled = chkMeteringEnabled.Checked;
			ResyncSingleGridToModel(gridMetering, false); //enable/disable controls
			
			//The MeterData.DomainActuals affects the colored background of the grid which the
			//layout code sets, so must call it again.
			LayoutThisPanel();
		}
		#endregion Metering
		
		#region GUI events
		#region Rotator events
		public void phasor_PhasorChanging(SourceStateInfo oStateInfo, int ixState, int ixSource)
		{
			// Notify the model. We don't want to transition the GUI, however.
			NotifyModelChanged(false);

			CPTest.InstrumentUpdateSourceAmplitudeAndPhase(ixSource);
			RefreshSourceStateValues(oStateInfo, ixSource);
		}

		public void phasor_PhasorChanged()
		{
			NotifyModelChanged(true);
		}
		#endregion Rotator events

		#region Sources
		private void gridCPSources_PushButtonClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellPushButtonClickEventArgs e)
		{
			if (e.RowIndex == 1) //env set
			{
				ShowSymmetricalComponentsOverlay();
				return;
			}

			// The last grid row holds the tall buttons; other columns in that row fall through to
			// the source toggle below.
			if (e.RowIndex == gridCPSources.RowCount) //"tall buttons" row
			{
				switch (e.ColIndex)
				{
					//NOTE: jumper row clicked in OperatingMode view only
					case 8:
						HandlePhaseRotate(sender, e);
						return;
					case 11:
						HandleBtnSaveSources();
						return;
					case 12:
						HandleBtnRestoreSources();
						return;
				}
			}

			//a source button
			int ixSource = e.RowIndex - 4;
			// The model is flipped first and the new state is then sent to the instrument.
			bool bNewState = (CPTest.SourceInfos[ixSource].SourceOn = !CPTest.SourceInfos[ixSource].SourceOn);
			CPTest.InstrumentSetSourceOn(ixSource, bNewState);
			
			// When connected, the instrument status reply refreshes the button; when not, no reply
			// comes, so the cell is refreshed here.
			if (!CPTest.IsConnected)
			{
				SetupImmediateCellPushbutton(ixSource);
				UpdateVisualCues();
			}
		}

		private void gridCPSources_LostFocus(object sender, EventArgs e)
		{
			GridCurrentCell oCurCell = gridCPSources.CurrentCell;
			// When focus leaves, a valid in-progress edit is committed and its binding deactivated
			// so the value reaches the model.
			if (oCurCell != null && oCurCell.IsEditing && oCurCell.IsValid)
			{
				GridStyleInfo oStyleInfo = gridCPSources[oCurCell.RowIndex, oCurCell.ColIndex];
				GridCellBinding oBinding = oStyleInfo.Tag as GridCellBinding;
				if (oBinding != null)
				{
					oCurCell.EndEdit();
					oBinding.Deactivate(oStyleInfo);
				}
			}
		}

		private void gridStepRampPulse_LostFocus(object sender, EventArgs e)
		{
			if (gridStepRampPulse.CurrentCell != null && gridStepRampPulse.CurrentCell.IsEditing)
			{
				if (gridStepRampPulse.CurrentCell.IsValid)
					gridStepRampPulse.CurrentCell.MoveTo(-1, -1);
			}
		}
		#endregion Grid events
		#region Status Update (Add-In)
		/// <summary>
		/// Received a status from either the "timers and I/O" query or from the query status. Both
		/// requests are always made at the same time.
		/// </summary>
		private void test_ControlPanelStatusChanged(F6ProtocolBase oProtocol, ControlPanelStep oTest)
		{
			if (oProtocol is FrontPanelStatusRequest)
			{
				FrontPanelStatusRequest oRequest = (FrontPanelStatusRequest)oProtocol;
				// Any nonzero source error bit drops the connection before the error is reported,
				// so the instrument is not left driving a faulted source.
				if (oRequest.SourceErrorMask > 0)
				{
					Disconnect();
					NotifySourceError(oRequest.SourceErrorMask);
				}

				// Suppress the logic-output CheckedChanged handler while the boxes mirror
				// instrument state, otherwise each update would be sent back to the instrument and
				// recorded as an undo action.
				m_bIgnoreLPCheckEvents = true;
				// Each of the eight bits in InputMask maps to one input box, bit 0 to box 0; when
				// disconnected every box is cleared regardless of the mask.
				for (int ix = 0; ix < 8; ix++)
					m_achkLN[ix].Checked = CPTest.IsConnected && ((oRequest.InputMask & (1 << ix)) != 0);
				
				for (int ix = 0; ix < 8; ix++)
					m_achkLP[ix].Checked = CPTest.IsConnected && ((oRequest.OutputMask & (1 << ix)) != 0);
				m_bIgnoreLPCheckEvents = false;
				
				lblTimersStatus.Text = F6Shared.Localizer.EnumString(typeof(EPtTimerStatus), oTest.TimingState);

				IsSystemOutOn = oRequest.SystemOutputOn;
				btnSystemOut.Text = (IsSystemOutOn ? LocalizedStrings.SR.CP_BtnSystemOutOff : LocalizedStrings.SR.CP_BtnSystemOutOn);
				ResyncSingleGridToModel(gridTimers, false);
				// This check is nested inside the FrontPanelStatusRequest branch, so the sources
				// grid is only resynced here when the protocol object is both types.
				if (oProtocol is FrontPanelConfiguration)
					ResyncSingleGridToModel(gridCPSources, false);
			}
			else if (oProtocol is FrontPanelSourceRequest)
			{
				// The status reply carries an instrument-side source index; GetSourceIndex maps it
				// to the local index, and grid rows for sources start at 4, so local source 0 is
				// row 4.
				int ixLocalSrc = oTest.GetSourceIndex(((FrontPanelSourceRequest)oProtocol).SourceIndex);
				gridCPSources.RefreshBinding(4 + ixLocalSrc, AMP);
				if (!oTest.Sources[ixLocalSrc].ForceDCSource)
				{
					gridCPSources.SetCellValue(4 + ixLocalSrc, 12, oTest.SourceInfos[ixLocalSrc].Frequency.CurrentValue, "0.#### Hz");
					gridCPSources.RefreshBinding(4 + ixLocalSrc, UDN);
					gridCPSources.RefreshBinding(4 + ixLocalSrc, 11);
				}
				gridCPSources.RefreshBinding(4 + ixLocalSrc, ENO);
				SetupImmediateCellPushbutton(ixLocalSrc);
				ResyncPhasor();
			}
			else if (oProtocol is FrontPanelRampSetUpDown)
			{
				FrontPanelRampSetUpDown oRequest = (FrontPanelRampSetUpDown)oProtocol;
				EFpApplyChangeTo eApply = oRequest.ApplyChangeTo;
				// Pick the grid column that holds the value the ramp changed: frequency goes to
				// UDN, amplitude to AMP, and any other target to column 11.
				int ixDataInColumn = ((eApply == EFpApplyChangeTo.Frequency) ? UDN :
					(eApply == EFpApplyChangeTo.Amplitude) ? AMP : 11);

				for (int ixSrc = 0; ixSrc < oTest.Sources.Count; ixSrc++)
				{
					// Amplitude changes are refreshed for every source, but frequency-related
					// columns are skipped for sources forced to DC, since they carry no frequency.
					if (eApply == EFpApplyChangeTo.Amplitude ||
						!oTest.Sources[ixSrc].ForceDCSource)
					{
						gridCPSources.RefreshBinding(4 + ixSrc, ixDataInColumn);
					}
						
					if (eApply == EFpApplyChangeTo.Frequency &&
						!oTest.Sources[ixSrc].ForceDCSource)
					{
						// Don't refresh the actual frequency since we may
						// be using seed frequency. Ripple the new value down to the actual frequency.
						gridCPSources.SetCellValue(4 + ixSrc, 12, gridCPSources[4 + ixSrc, UDN].CellValue, "0.#### Hz");
					}
				}

				if (oRequest.AutoSenseOccurred && oRequest.ButtonPressed)
					System.Media.SystemSounds.Beep.Play();

				ResyncPhasor();
			}
			else if (oProtocol is FrontPanelOutOfFocus)
			{
				// We are out of focus -- shut down the instrument and all active sources.
				// In a lockup situation, we don't want to leave the instrument running.
				if (!oTest.IsUsingDispatcherInstrument)
					F6Dispatcher.StopInstrument();
				
				if (CPTest.IsConnected)
					Disconnect();
				
				// When focus is lost we should reset the Base Frequency to zero.
				SetupBaseFrequencyCell();

				// If a ramp occurred and then focus is lost we'll reset the 
				// sources frequency to zero.  So we need to restore the frequency.
				if (m_bFrequencyRampOccurred)
					PropagateBaseFreqToSources();

				ResetIOIndicators();
			}
			else if (oProtocol is GetMeterResult)
			{
				// ProcessResults returns a negative value when there is no valid reading for the
				// selected channel; in that case the metering cells keep their previous text.
				double dTranslated = CPTest.MeteringInfo.ProcessResults(oProtocol as GetMeterResult);
								
				if (dTranslated >= 0.0)
				{
					//we have a valid measurement of the selected channel:
					//display in Operating Status Page
					double dFinalValue = CPTest.MeteringInfo.TranslateOutputToInput(dTranslated, CPTest.TargetValue(CPTest.Relay));
					// The value is scaled to the display units chosen by the primary/secondary
					// preference, and the unit symbol is taken from the same preference so number
					// and label agree.
					dFinalValue *= CPTest.MeteringInfo.InputUnitsConverter.UnitsFactor(ProtSuite.SessionF6Preferences.PriSecMode);
					string sUnits = CPTest.MeteringInfo.InputUnitsConverter.UnitSymbol(ProtSuite.SessionF6Preferences.PriSecMode);
					
					gridMetering.SetCellValue(1, 5, string.Format("{0:0.0000#} {1}", dFinalValue, sUnits));
					
					//display in Metering Data Grid
					gridMetering.SetCellValue(1, 8, string.Format("{0:0.0000#} {1}", dTranslated, CPTest.MeteringInfo.OutputRangeUnits));

					//controls may need to be enabled/disabled after a channel selection
					ResyncSingleGridToModel(gridMetering, false);
				}
			}
			else if (oProtocol is GetSystemErrors)
			{
				((PSDispatcher)Dispatcher).RefreshBatteryAfterException();
			}
			UpdateVisualCues();
		}
		#endregion Status Update
		
		#region Sources: Systems Out Button
		private void btnSystemOut_Click(object oSender, EventArgs e)
		{
			if (!IsSystemOutOn &&
				CPTest.TimingState != EPtTimerStatus.PtTimerNone)
			{
				Ping();
				return;
			}
			
			IsSystemOutOn = !IsSystemOutOn;
			CPTest.InstrumentSetSystemOutput(IsSystemOutOn);
		}
		#endregion Sources: Systems Out Button

		private void btnPulse_Click(object sender, EventArgs e)
		{
			if (m_oPulseTimer == null)
			{
				m_oPulseTimer = new Timer();
				m_oPulseTimer.Tick += new System.EventHandler(this.m_oPulseTimer_Tick);
			}

			// The pulse duration is rounded to whole milliseconds for the timer interval; output
			// is turned on now and off on the first tick.
			m_oPulseTimer.Interval = (int)Math.Round(CPTest.PulseDuration_ms);
			IsSystemOutOn = true;
			CPTest.InstrumentSetSystemOutput(true);
			m_oPulseTimer.Start();
		}
		
		private void m_oPulseTimer_Tick(object sender, EventArgs e)
		{
			// Stop first so the timer fires only once per pulse.
			m_oPulseTimer.Stop();
			IsSystemOutOn = false;
			CPTest.InstrumentSetSystemOutput(false);
		}

		#region Sources: Stop All Button
		private void btnStopAll_Click(object oSender, EventArgs e)
		{
			IsSystemOutOn = false;
			CPTest.StopAllOutputs();
			CPTest.InstrumentTimerReset();
			// Refreshing the jumper row with false clears the jumper boxes after stopping all
			// outputs.
			gridCPSources.RefreshBinding(m_ixRowJumpers, ENO, false);  //uncheck jumper boxes to remember state
		}
		#endregion Sources: Stop All Button
		#endregion Operating Status	
		
		#region Step/Ramp/Pulse
		public bool AllSourcesEnabled
		{
			get
			{
				foreach (ControlPanelSourceStateInfo oSrc in CPTest.SourceInfos)
				{
					if (!oSrc.SourceEnabled)
						return false;
				}
				return true;
			}

			// The setter does nothing; the value is always derived from the sources.
			set{ }
		}

		private void btnResetTimers_Click(object oSender, EventArgs e)
		{
			CPTest.InstrumentTimerReset();
		}
		
		private void btnStopTimers_Click(object oSender, EventArgs e)
		{
			CPTest.InstrumentTimerStop();
		}

		#region Symmetrical Components
		private void popupControlContainer1_BeforePopup(object sender, CancelEventArgs e)
		{
			colorUIControl1.SelectedColorGroup = ColorUISelectedGroup.CustomColors;
		}

		private void colorUIControl1_ColorSelected(object sender, EventArgs e)
		{
			Color oOldColor = CPTest.Sources[m_ixColoringSource].CustomColor;
			base.ProcessColorSelection(CPTest.Sources[m_ixColoringSource], gridCPSources, colorUIControl1, 
					popupControlContainer1, m_ixColoringSource + GridRow1stSource, 4, true);
			Color oNewColor = CPTest.Sources[m_ixColoringSource].CustomColor;
			// Colors are compared by name, and an undo action is recorded only when the color
			// actually changed.
			if (oOldColor.Name != oNewColor.Name)
			{
				UndoRedoAction oAction = new ColorSwapAction(oOldColor, oNewColor,
					gridCPSources, m_ixColoringSource + GridRow1stSource, 4, CPTest, m_ixColoringSource);
				DoAction(oAction);
			}
		}
		#endregion Symmetrical Components

		#region Front Panel Logic Output / Input Control
		private void ControlPanelOverview_LpCheckedChanged(object oSender, EventArgs e)
		{
			// Ignore changes made while mirroring instrument status, so they are not echoed to the
			// instrument or the undo list.
			if (m_bIgnoreLPCheckEvents) 
				return;

			CheckBoxAdv oChkLP = (CheckBoxAdv)oSender;
			HandleLogicAction(oChkLP, (int)oChkLP.Tag);
			// The undo action records the previous state as the inverse of the new checked state.
			UndoRedoAction oAction = new LogicInputOutputSwapAction(!oChkLP.Checked, oChkLP.Checked, oChkLP, 
				(int)oChkLP.Tag, this);
			DoAction(oAction);
		}

		private void HandleLogicAction(CheckBoxAdv oChkLP, int iTag)
		{
			if (oChkLP.Checked)
				m_iLpStateFlags |= iTag;
			else
				m_iLpStateFlags &= (ushort)~iTag;
			//send checked state and the entire box state
			CPTest.SetLogicOutputs(chkManualLP.Checked, m_iLpStateFlags);

			//The logicOutput flags are used when the connection is made. They should not be reset in
			//the Disconnect method because it happens when the instrument goes Out of Focus along with a 
			//F2K FrontPanelIndication. F2K FrontPanelIndication changes the OutputStatus and it should not
			//affect GUI behavior.
		}

		private void chkManualLP_CheckedChanged(object sender, EventArgs e)
		{
			ResetLPStates();
			CPTest.SetLogicOutputs(chkManualLP.Checked, m_iLpStateFlags);
		}
		#endregion Front Panel Logic Output / Input Control

		#region Amplitude and Frequency Ramp/Step
        /// <summary>
        /// Starts an amplitude/frequency ramp up or down.
        /// </summary>
        private void btnRamp_MouseDown(object oSender, MouseEventArgs e)
        {
            bool bRampUp = (oSender == btnRampUp);
            // Mode is switched before the ramp starts and switched back after it ends in MouseUp,
            // keeping the current system output state.
            CPTest.ChangeMode(false, IsSystemOutOn);
            CPTest.InstrumentRampSet(bRampUp, true, true, rbCoarse.Checked);
            // Remember a frequency ramp so that after losing focus the base frequency can be
            // pushed back to the sources.
            if (CPTest.StepRampType == EFpApplyChangeTo.Frequency) m_bFrequencyRampOccurred = true;
        }

        /// <summary>
        /// Ends an amplitude/frequency ramp.
        /// </summary>
        private void btnRamp_MouseUp(object oSender, MouseEventArgs e)
        {
            bool bRampUp = (oSender == btnRampUp);
            CPTest.InstrumentRampSet(bRampUp, false, true, rbCoarse.Checked);
            CPTest.ChangeMode(true, IsSystemOutOn);

            if (CPTest.StepRampType == EFpApplyChangeTo.Frequency) m_bFrequencyRampOccurred = true;
            NotifyModelChanged(false);
        }

        /// <summary>
        /// Performs a single amplitude/frequency step up or down.
        /// </summary>
        private void btnStep_Click(object oSender, EventArgs e)
        {
            bool bRampUp = (oSender == btnStepUp);
            CPTest.InstrumentRampSet(bRampUp, true, false, rbCoarse.Checked);

            if (CPTest.StepRampType == EFpApplyChangeTo.Frequency) m_bFrequencyRampOccurred = true;

            NotifyModelChanged(false);
        }

        private void rbRamp_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio change fires for the unchecked button too; only the newly checked one is
            // handled, and changes made by resync are skipped.
            if (m_bIgnoreEvents || !((RadioButton)sender).Checked)
                return;

            EFpApplyChangeTo eOldValue = CPTest.StepRampType;
            EFpApplyChangeTo eNewValue = (sender == rbRampAmplitude ? EFpApplyChangeTo.Amplitude :
                (sender == rbRampFrequency ? EFpApplyChangeTo.Frequency : EFpApplyChangeTo.Both));
            CPTest.StepRampType = eNewValue;
            ResyncSingleGridToModel(gridStepRampPulse, false);

            // This does not need to be propagated to GUI as this change is initiated BY the GUI!
            NotifyModelChanged(false);
            //StepRampType has a default value of PtFpAmplitude.

            if (eOldValue != eNewValue)
            {
                UndoRedoAction oAction = new ApplyToSwapAction(eOldValue, eNewValue, CPTest, this);
                DoAction(oAction);
            }
        }
		#endregion Amplitude and Frequency Ramp/Step
		#endregion GUI events

		#region Helpers
		/// <summary>
		/// A click on a source's check box (DC, step/ramp set, output enable) is taken at once, so a
		/// connected test set follows the click and not only the cell being left.
		/// </summary>
		private void gridCPSources_CurrentCellChanged(object sender, EventArgs e)
		{
			GridCurrentCell oCurCell = gridCPSources.CurrentCell;
			if (oCurCell.Renderer is GridCheckBoxCellRenderer)
			{
				oCurCell.ConfirmChanges();
			}
		}

		/// <summary>
		/// The sound of a refused click.
		/// </summary>
		private static void Ping()
		{
			System.Media.SystemSounds.Beep.Play();
		}

		/// <summary>
		/// The nearest form that holds oControl (the standalone control panel's own window, else
		/// the main window); null when it stands in none.
		/// </summary>
		private static Form FindInnerForm(Control oControl)
		{
			while (oControl != null && !(oControl is Form))
			{
				oControl = oControl.Parent;
			}
			return (Form)oControl;
		}
		#endregion Helpers
	}
}
