/*
 * Keeps the control panel's sources, metering, timers and step/ramp/pulse grids in step with the
 * CPTest model and the connection state. Source rows begin at grid row 4, so grid row 4 + i always
 * shows source i. CellChanged receives each bound-cell edit. It wraps most edits in an undoable
 * action, runs it through DoAction and then calls NotifyModelChanged. UpdateVisualCues derives
 * which buttons, cells and panels are enabled, and the lamp colours, from IsConnected,
 * IsSystemOutOn and each source's on/enabled flags. Several other methods rebuild single cells or
 * rows when the model changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Grid;
using SelectionStyles = Syncfusion.Windows.Forms.Grid.GridSelectionStyles;
using SR = Obsaro.PSLib.LocalizedStrings.SR;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.F6.LocalizedStrings;
using CysaRo;
using Obsaro.Util;
using Obsaro.Units;
using Obsaro.PSLib.Util;
using Obsaro.UI.Shared;
using Obsaro.UI.Grid;
using Obsaro.F6;
using Obsaro.F6.Protocol;
using Obsaro.F6.Model;
using Obsaro.F6.UI;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Summary description for ControlPanel panel.
	/// </summary>
	public partial class ControlPanelOverview : SourceEditorLeafPanelBase, ICellChangeListener
	{
		#region Private methods

		/// <summary>
		/// The three conversion cells (1,2), (1,5) and (1,8) are cleared only when MeteringInfo or
		/// its TransducerFunction differs from the values remembered in m_oPrevMeteringInfo and
		/// m_ePrevTransducerFunction. Each call then refreshes only the target cell (1,2).
		/// </summary>
		private void ResyncMeteringGrid()
		{
			// When the metering info changes, clear the conversion from the old measured quantity
			if ((CPTest.MeteringInfo != m_oPrevMeteringInfo) || CPTest.MeteringInfo.TransducerFunction != m_ePrevTransducerFunction)
			{
				this.gridMetering.SetCellValue(1, 2, string.Empty);
				this.gridMetering.SetCellValue(1, 5, string.Empty);
				this.gridMetering.SetCellValue(1, 8, string.Empty);
				m_oPrevMeteringInfo = CPTest.MeteringInfo;
				m_ePrevTransducerFunction = CPTest.MeteringInfo.TransducerFunction;
			}

			// The grid follows the model flag, but the Metering inner tab follows the checkbox, so
			// the two can differ until the checkbox edit reaches the model.
			this.gridMetering.Visible = CPTest.IsMeteringEnabled;
			Dispatcher.MainForm.SetInnerTabEnabled(EPSMainTabs.StandaloneControlPanel, EControlPanelTabs.Metering, this.chkMeteringEnabled.Checked);

			if (this.gridMetering.Visible)
			{
				this.gridMetering.SetCellReadOnly(1, 2, true);
				this.gridMetering.SetCellReadOnly(1, 5, true);
				this.gridMetering.SetCellReadOnly(1, 8, true);

				Relay oRelay = ((PSDispatcher)F6Dispatcher).Relay;
				double dTarget = CPTest.TargetValue(oRelay);
				// double.MinValue is the no-target marker from TargetValue, and it blanks the
				// cell. As an example, a target of 12.5 with symbol "A" is formatted by "0.0000#"
				// as "12.5000 A".
				if (dTarget != double.MinValue)
				{
					// display input Source Values before transducer conversion
					dTarget *= CPTest.MeteringInfo.InputUnitsConverter.UnitsFactor(ProtSuite.SessionF6Preferences.PriSecMode);

					// target value description includes symbolic input units, eg "A"
					string sTargUnitSymbol = CPTest.MeteringInfo.InputUnitsConverter.UnitSymbol(ProtSuite.SessionF6Preferences.PriSecMode);
					this.gridMetering.SetCellValue(1, 2, string.Format("{0:0.0000#} {1}", dTarget, sTargUnitSymbol));
				}
				else
				{
					this.gridMetering.SetCellValue(1, 2, string.Empty);
				}

			}
		}

		/// <summary>
		/// Fills the eight fixed timer slots in columns 2, 4, … 16 (column = 2·(i+1)). Each slot's
		/// binding is cleared and its type reset to double first, so a slot never keeps a binding
		/// from an earlier timer list. For example, with 3 timers, columns 2, 4 and 6 are bound and
		/// columns 8–16 get the Undefined style.
		/// </summary>
		private void ResyncTimersGrid()
		{
			double dBaseFreq = CPTest.BaseFrequency.CurrentValue;
			for (int i = 0; i < 8; i++)
			{
				int ixCol = 2 * (i + 1);
				this.gridTimers.ClearBinding(1, ixCol);
                this.gridTimers[1, ixCol].CellValueType = typeof(double);

				if (i < m_oTest.Timers.Count)
				{
					CPTimer oTim = (CPTimer)m_oTest.Timers[i];

					this.gridTimers.SetBaseStyle(1, ixCol, EGridBaseStyle.UneditableNumeric);
					// A negative TimerValue is shown as the operation symbol, as text, instead of
					// a time value.
					if (oTim.TimerValue < 0)
					{
						// CR: Since results are specific to hardware, I think we show them to the user graphically, regardless of
						// whether they are primary or secondary
						this.gridTimers[1, ixCol].CellValueType = typeof(string);
						// CR changed to show EResultOperation
						this.gridTimers[1, ixCol].Text = F6Shared.Localizer.EnumString(typeof(EResultOperation), EResultOperation.Operation, "SYMB");
					}
					else
					{
						// Binds TimerValue so that it is shown in milliseconds and cycles, and the
						// cycle count uses the base frequency read once before the loop.
						this.gridTimers.SetTimeUnitsBinding(1, ixCol, this, null, oTim, "TimerValue",
							ETimeBindingUnits.Milliseconds_and_Cycles, TabPanelBase.SessionPreferences, dBaseFreq, true);
					}
				}
				else
				{
					this.gridTimers.SetBaseStyle(1, ixCol, EGridBaseStyle.Undefined);
				}
			}
		}

		/// <summary>
		/// Binds the pulse-duration cell at row 6, column 2, to PulseDuration_ms. It then sets a
		/// minimum validation whose factor and label follow the user's display time units.
		/// </summary>
		private void SetupPulseDurationCell()
		{
			this.gridStepRampPulse.SetTimeUnitsBinding(6, 2, this, null, CPTest,
				"PulseDuration_ms", ETimeBindingUnits.Milliseconds_and_Cycles, ProtSuite.SessionF6Preferences,
				CPTest.BaseFrequency.CurrentValue);

			// 2013-07-10 GHI 312780 The original validation only used seconds, not cycles
			EDisplayUnitsTime eDisplayUnitsTime = ProtSuite.SessionF6Preferences.UnitsTime;
			// The 0.001 scales the milliseconds held by the model before the display-unit factor
			// is applied.
			double dFactor = 0.001 * TimeUnitsConverter.Instance.UnitsFactor(eDisplayUnitsTime);
			string sLabel = CysaRo.CysaRo.Localizer.EnumString(typeof(EDisplayUnitsTime), eDisplayUnitsTime, "SYMBOL");
			this.gridStepRampPulse.SetMinValidation(6, 2, SR.CPTestOv_PulseDuration, sLabel, dFactor);
		}

		/// <summary>
		/// While connected, the base-frequency cell is disabled and unbound and shows "~".
		/// Otherwise it is bound with the format "0.#### Hz", so 50 shows as "50 Hz" and 59.94 as
		/// "59.94 Hz".
		/// </summary>
		private void SetupBaseFrequencyCell()
		{
			this.gridCPSources.SetCellDisabled(2, 12, CPTest.IsConnected);
			if (CPTest.IsConnected)
			{
				this.gridCPSources.ClearBinding(2, 12);
				this.gridCPSources.SetCellValue(2, 12, "~");
			}
			else
			{
				this.gridCPSources.SetDecimalBinding(2, 12, this, null, this.m_oTest, "BaseFrequency", "0.#### Hz");
			}
		}

		/// <summary>
		/// Copies the base frequency into every source's Frequency and writes it into column 12 of
		/// that source's row. The loop counts Sources but indexes SourceInfos, so both lists must
		/// stay the same length.
		/// </summary>
		private void PropagateBaseFreqToSources()
		{
			double dFreq = CPTest.BaseFrequency.CurrentValue;
			for (int i = 0; i < CPTest.Sources.Count; i++)
			{
				((ControlPanelSourceStateInfo)CPTest.SourceInfos[i]).Frequency.CurrentValue = dFreq;
				this.gridCPSources.SetCellValue(4 + i, 12, dFreq, "0.#### Hz");
				this.gridCPSources.RefreshBinding(4 + i, UDN);
			}
		}

		/// <summary>
		/// Dispatches on the bound data member. The ranges menu, the colour selector and the
		/// metering flag return early, with no undo action. bUpdateAll is false only for
		/// SourceEnabled and AutoSenseInput, which then ask NotifyModelChanged for a partial
		/// update.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			bool bUpdateAll = true;
			UndoRedoAction oAction = null;
			switch (sDataMember)
			{
				case "SourceEnabled":
					SourceEnabled(ixRow, ixCol, (bool)oNewValue);
					bUpdateAll = false;
					oAction = new SourcesGridAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue, this);
					break;
				case "RangesMenu":
					// m_bIgnoreRangeMenu is set by UpdateVisualCues whenever a source is on or
					// enabled while connected, and in those states the menu does not open. oTag
					// carries the source index.
					if (!m_bIgnoreRangeMenu)
					{
						// Enhanced ratings are saved before the menu is built and restored
						// afterwards, so building the menu leaves the test's ratings as they were.
						SaveEnhancedRatings();
						PopupMenu oMenu = BuildSourceRangesMenu((int)oTag, new EventHandler(sourceRangesMenu_Click), false);
						AdjustRangesMenu(oMenu, (int)oTag);
						RestoreEnhancedRatings();
						this.gridCPSources.ShowPopupMenu(ixRow, ixCol, oMenu);
					}
					return;
				case "SelectColor":
					m_ixColoringSource = (int)oTag;
					ShowColorSelector(this.gridCPSources, this.colorUIControl1, this.popupControlContainer1, ixRow, ixCol);
					return;
				case "ForceDCSource":
					Source oSource = (Source)oDataSource;
					oAction = new ForceDCSourceGridAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue, oSource, (int)oTag, this);
					// The undo action is created before the cleanup, so it captures the source
					// state before the force-DC change.
					ForceSourceCleanup((int)oTag, oSource);
					break;
				case "Phase":
				case "Amplitude":
					oAction = new PhasorsAmpGridAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue, this);
					break;
				case "AllSourcesEnabled":
					HandleMasterEnable((bool)oNewValue);
					break;
				case "AutoSenseInput":
					oAction = new F6LeafPanelBase.FrontPanelChangeGridAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue, CPTest);
					bUpdateAll = false;
					break;
				case "BaseFrequency":
					oAction = new PropogateBaseFrequencyGridAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue, this);
					break;
				case "IsMeteringEnabled":
					this.NotifyModelChanged(true);
					return;
				default:
					oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
					break;
			}
			this.DoAction(oAction);
			this.NotifyModelChanged(bUpdateAll);
		}

		/// <summary>
		/// After the rotate handler changes the model, each source's amplitude and phase is pushed
		/// to the instrument one at a time.
		/// </summary>
		private void HandlePhaseRotate(object sender, EventArgs e)
		{
			btnRotatePhases_Click(sender, e);
			for (int i = 0; i < m_oTest.Sources.Count; i++)
			{
				CPTest.InstrumentUpdateSourceAmplitudeAndPhase(i);
			}
		}

		private void HandleBtnSaveSources()
		{
			CPTest.SaveSources();
			// Indexes the grid's last row (RowCount) in column 12 and enables that cell once a
			// save has been made.
			this.gridCPSources[this.gridCPSources.RowCount, 12].Enabled = true;
		}

		private void HandleBtnRestoreSources()
		{
			CPTest.RestoreSources();
			this.NotifyModelChanged(true);
		}

		/// <summary>
		/// Only the AMP column and column 11 of the source's row are re-read from their bindings.
		/// Invalidate then forces an immediate repaint.
		/// </summary>
		private void RefreshSourceStateValues(SourceStateInfo OSS, int ixSource)
		{
			int ixRow = 4 + ixSource;
			gridCPSources.RefreshBinding(ixRow, AMP);			// AMP column
			gridCPSources.RefreshBinding(ixRow, 11);
			// display changed Amplitude immediately
			this.gridCPSources.Invalidate();
		}

		private void SetupImmediateCellPushbutton(int ixSrc)
		{
			// set up the immediate values
			ControlPanelSourceStateInfo OSI = CPTest.SourceInfos[ixSrc];
			bool bActive = OSI.SourceOn;
			// The push-button description is "1" while the source is on and "0" otherwise.
			this.gridCPSources[4 + ixSrc, IMM].Description = bActive ? "1" : "0";
		}

		/// <summary>
		/// sets up the sources grid so all source rows are present
		/// </summary>
		/// <param name="icSources">number of source rows</param>
		/// <returns>the number of source rows</returns>
		private int SetSources(int icSources)
		{
			// A positive delta inserts rows after the last existing source row. Every source row
			// is then restyled, not only the new ones. For example, going from 4 to 6 inserts 2
			// rows at row 8 and styles rows 4–9.
			int icDelta = icSources - m_icSources;
			if (icDelta > 0)
			{
				// we are adding a source
				this.gridCPSources.Rows.InsertRange(4 + m_icSources, icDelta);
				for (int i = 0; i < icSources; i++)
				{
					this.gridCPSources[4 + i, 1].BaseStyle = "TypeCells";
					this.gridCPSources.SetBaseStyle(4 + i, 6, EGridBaseStyle.UneditableNumeric);

					this.gridCPSources[4 + i, IMM].CellType = "PushButton";
					this.gridCPSources[4 + i, IMM].BorderMargins = new GridMarginsInfo(20, 2, 20, 2);

					this.gridCPSources.MakeImageCell(4 + i, HOT, GeneralImagesHelper.CircleImageList, -1);

					this.gridCPSources[4 + i, HOT].BackColor = Color.AliceBlue;
					this.gridCPSources[4 + i, HOT].Borders.Right = GridBorder.Empty;
					this.gridCPSources[4 + i, HOT].Borders.Top = GridBorder.Empty;
					this.gridCPSources[4 + i, HOT].Borders.Bottom = GridBorder.Empty;
				}
			}
			else if (icDelta < 0)
			{
				// we are deleting a source
				this.gridCPSources.Rows.RemoveRange(4 + m_icSources + icDelta,
					4 + m_icSources - 1);
			}
			m_icSources = icSources;

			return icSources;
		}

		/// <summary>
		/// Bit i of the mask stands for the i-th source configuration, and iBit walks the bits in
		/// order. For example, a mask of 0x0005 lists configurations 0 and 2, comma-separated, in
		/// one error box.
		/// </summary>
		private void NotifySourceError(short iSourceErrorMask)
		{
			bool bFirst = true;
			short iBit = 1;
			System.Text.StringBuilder oSB = new System.Text.StringBuilder();
			for (short i = 0; i < CPTest.Configuration.SourceConfigurations.Count; i++)
			{
				if ((iBit & iSourceErrorMask) > 0)
				{
					int ix = CPTest.GetSourceIndex(i);
					if (bFirst)
					{
						bFirst = false;
					}
					else
					{
						oSB.Append(", ");
					}
					// A configuration that maps to a source (index ≥ 0) is named by that source's
					// IDPlusLabel. An unmapped one falls back to its ChannelID.
					string sSrcLabel = (ix >= 0) ? (CPTest.Sources[ix]).IDPlusLabel : CPTest.Configuration.SourceConfigurations[i].ChannelID;
					oSB.Append(sSrcLabel);
				}
				iBit <<= 1;
			}

			MessageBox.Show(Dispatcher.MainForm, Obsaro.F6.LocalizedStrings.SR.FInstrument6000SourceError(oSB.ToString()), CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		/// <summary>
		/// Gathers the channel IDs of sources whose amplitude magnitude exceeds EffectiveMaxRange.
		/// With a limit of 30, for example, both 31 and −32 are flagged. With no offenders the
		/// method returns true without a prompt. OK repairs the sources and returns true, and
		/// Cancel returns false.
		/// </summary>
		private bool ValidateSourceRanges()
		{
			bool bFirst = true;
			string sIDs = string.Empty;
			for (int ixSource = 0; ixSource < m_oTest.Sources.Count; ixSource++)
			{
				ControlPanelSourceStateInfo OSI = CPTest.SourceInfos[ixSource];
				Source OSrc = m_oTest.Sources[ixSource];

				// 2007-05-18 use EffectiveMaxRange
				double dMaxRange = OSrc.EffectiveMaxRange(0, double.PositiveInfinity, CPTest.Configuration);
				if (OSI.Amplitude.CurrentValue > dMaxRange || OSI.Amplitude.CurrentValue < -dMaxRange)
				{
					if (bFirst)
					{
						bFirst = false;
					}
					else
					{
						sIDs += ", ";
					}
					sIDs += OSrc.ChannelID;
				}
			}
			if (string.IsNullOrEmpty(sIDs))
				return true;

			if (MessageBox.Show(this.TopLevelControl, SR.CPTestOV_RangeInfo(sIDs), CysaRo.LocalizedStrings.SR.Confirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK)
			{
				CPTest.FixupOutofRangeSources();
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Only sources whose flag differs from the requested state are changed. Each such source
		/// is sent to the instrument and its ENO cell is re-read.
		/// </summary>
		private void HandleMasterEnable(bool bEnableAll)
		{
            for (int ixSource = 0; ixSource < this.CPTest.SourceInfos.Count; ixSource++)
            {
                if (this.CPTest.SourceInfos[ixSource].SourceEnabled != bEnableAll)
                {
                    this.CPTest.SourceInfos[ixSource].SourceEnabled = bEnableAll;

                    this.CPTest.InstrumentSetSourceEnabled(ixSource, bEnableAll);
                    this.gridCPSources.RefreshBinding(4 + ixSource, ENO);
                }
            }
		}

		#endregion

		#region Protected methods

		protected override string BuildSourceRangeDescription(SourceConfig oCfg, int i, bool bTransientCurrent, bool bLowRangeCurrent, bool bVoltage)
		{
			// Passes true as the extra final argument of BuildSourceRangeString.
			return BuildSourceRangeString(oCfg, i, bTransientCurrent, bLowRangeCurrent, bVoltage, true);
		}

		/// <summary>
		/// The menu has a different shape for each source kind. For a voltage source, range item i
		/// is enabled only when the amplitude is at most StdRanges[i], so an amplitude of 150 with
		/// ranges 75/150/300 disables only the first item. For a current source, item 0 is the
		/// standard submenu and item 1 the transient submenu. While connected, only the submenu
		/// matching the source's present kind is enabled.
		/// </summary>
		private void AdjustRangesMenu(PopupMenu oMenu, int ixSource)
		{
			Source oSrc = CPTest.Sources[ixSource];
			SourceConfig oCfg = CPTest.Sources[ixSource].Config;
			ControlPanelSourceStateInfo osi = (ControlPanelSourceStateInfo)CPTest.SourceInfos[ixSource];
			if (oSrc.IsVoltageSource)
			{
				for (int i = 0; i < oCfg.StdRanges.Length; i++)
				{
					oMenu.ParentBarItem.Items[i].Enabled = osi.Amplitude.CurrentValue <= oCfg.StdRanges[i];
				}
			}
			else
			{
				oMenu.ParentBarItem.Items[0].Enabled = !CPTest.IsConnected || !oSrc.IsTransientCurrentSource;
				oMenu.ParentBarItem.Items[1].Enabled = !CPTest.IsConnected || oSrc.IsTransientCurrentSource;

				for (int i = 0; i < oCfg.StdRanges.Length; i++)
				{
					((ParentBarItem)oMenu.ParentBarItem.Items[0]).Items[i].Enabled = osi.Amplitude.CurrentValue <= oCfg.StdRanges[i];
				}
				for (int i = 0; i < oCfg.TransRanges.Length; i++)
				{
					((ParentBarItem)oMenu.ParentBarItem.Items[1]).Items[i].Enabled = osi.Amplitude.CurrentValue <= oCfg.TransRanges[i];
				}
			}
		}

		private void UpdateVisualCues()
		{
			// bFirstPartOfIs becomes true if any source is on. bFirstPartOfIsLNEnabled becomes
			// true if any source is enabled while connected. Both feed the range-menu flag, the
			// cell greying and the lamp colour below.
			bool bFirstPartOfIs = false;		// this bool is sort of "pre pass", it won't stop the sources from having bad amp, it just stops ...
			bool bFirstPartOfIsLNEnabled = false;
			// do this first, it changes the state of a lot of sub flags
			this.btnStepDown.Enabled =
				this.btnResetTimers.Enabled =
				this.btnStepUp.Enabled =
				this.btnRampDown.Enabled =
				this.btnRampUp.Enabled =
				CPTest.IsConnected;

			this.btnStopTimers.Enabled = CPTest.IsConnected;

            // Enable editing only when not connected
            this.chkMeteringEnabled.Enabled = !CPTest.IsConnected;

			// Enable pulse when not asserted
			this.gridStepRampPulse.SetCellDisabled(5, 2, CPTest.IsConnected);

            this.btnSystemOut.Enabled = CPTest.IsConnected;
            this.btnPulse.Enabled = this.btnSystemOut.Enabled && !IsSystemOutOn;

            // show an explanatory tooltip if the the system out is asserted but test is not running
            if (this.CPTest.IsConnected && !this.IsSystemOutOn && this.CPTest.TimingState != EPtTimerStatus.tmNoneActive)
            {
                this.toolTip1.SetToolTip(this.btnSystemOut, SR.CPTestOv_OutDisabled);
            }
            else
            {
                this.toolTip1.SetToolTip(this.btnSystemOut, null);
            }

			int min = CPTest.Sources.Count;
			// Go through and check the front panel.  If it is amp frequency OR impulse front panel and there are too many sources, disable those front panels
			for (int i = 0; i < min; i++)				// I used this for loop so that we could access the variables in sourceInfos such as frequency,amp, etc.
			{
				ControlPanelSourceStateInfo oSI = CPTest.SourceInfos[i];
				// the condition for frequency, amplitude is a little complicated now that the default front panel is autosense
				// Note the implicit dependency on the ff 3 disable rules being true.
				bool bIsOn = CPTest.IsConnected && (oSI.SourceOn || (oSI.SourceEnabled && IsSystemOutOn));
				bool bDCKney = bIsOn || (CPTest.IsConnected && oSI.SourceEnabled) || CPTest.Sources[i].ForceDCSource;

				this.gridCPSources.SetCellDisabled(4 + i, UDN, bDCKney);
				if (bIsOn)
				{
					bFirstPartOfIs = true;
				}
				if (CPTest.IsConnected && oSI.SourceEnabled)
				{
					bFirstPartOfIsLNEnabled = true;
				}
				// Lamp image index: 0 means on; 1 means SourceOn while disconnected; 2 means
				// connected but not on; 3 means disconnected and not on.
				int ic = bIsOn ?
					0 : ((!CPTest.IsConnected && oSI.SourceOn) ? 1 : (CPTest.IsConnected ? 2 : 3));
				this.gridCPSources.SetImageIndex(4 + i, HOT, ic);
			}
			m_bIgnoreRangeMenu = bFirstPartOfIs | bFirstPartOfIsLNEnabled;
			// Range are greyed out if the sources are on
			this.gridCPSources.SetCellDisabled(GridRangeInfo.Cells(4, 7,
				(4 - 1) + min, 7), bFirstPartOfIs);
			this.gridCPSources.SetCellDisabled(GridRangeInfo.Cells(4, 1,
				(4 - 1) + min, 1), CPTest.IsConnected);

			// Updates pulse duration based on all sources not on state
			this.gridStepRampPulse.SetCellDisabled(5, 2, (bFirstPartOfIs || bFirstPartOfIsLNEnabled));

			// grey out the row of jumpers if we are connected
			this.gridCPSources.SetCellDisabled(2, 12, CPTest.IsConnected);

			// grey out the left notebook while we are outputting.
			Control ctrlSimpleOutputs = Dispatcher.MainForm.FindInnerTabPanelBySelectors(this.IsStandaloneCP ? EPSMainTabs.StandaloneControlPanel : EPSMainTabs.ManualControlPanel, ECommonInnerTabs.Sources);
			if (ctrlSimpleOutputs != null)
				ctrlSimpleOutputs.Enabled = !CPTest.IsConnected;
			// Make the leads more visible

			this.pnlButtonBG.BackColor = bFirstPartOfIs ? Color.Red :
				(bFirstPartOfIsLNEnabled ? Color.Yellow : (CPTest.IsConnected) ? Color.LimeGreen : Color.Transparent);

			// grey out the wait time when are connected
			for (int i = 0; i < this.CPTest.Sources.Count; i++)
			{
				this.gridCPSources.SetCellDisabled(4 + i, 5, CPTest.IsConnected);
			}
			// grey out the baseFrequency when connected
			this.gridCPSources.SetCellDisabled(2, 12, CPTest.IsConnected);
		}

		/// <summary>
		/// Only one overlay window is created and then reused. Every call sets the owner once,
		/// moves the overlay to a point 10 pixels above the grid at the left edge of column 2, and
		/// shows it.
		/// </summary>
		private void ShowSymmetricalComponentsOverlay()
		{
			Form oForm = FindInnerForm(this.Parent);
			// only draw one overlay!
			if (m_oOverlay == null)
			{
				m_oOverlay = new SymmetricalComponentsOverlay(Dispatcher);		// creates the actual overlay window
				m_oOverlay.CPTest = CPTest;

				m_oOverlay.Owner = (oForm != null) ? oForm : Dispatcher.MainForm;

				m_oOverlay.BringToFront();

			}

			// we set a point to the 2nd column's upper left hand corner
			Point pt = new Point(this.gridCPSources.ColWidths.GetTotal(0, 1), -10);

			// pt points to the 2nd column's upper left hand corner
			m_oOverlay.Location = this.gridCPSources.PointToScreen(pt);
			m_oOverlay.Show();
		}

		private void SaveDefault()
		{
			// The whole test is stored as an XML string in the session preferences.
			ProtSuite.SessionF6Preferences.DefaultCPTest = XmlSerializerHelper.SerializeToString(CPTest);
		}

		/// <summary>
		/// LN boxes are cleared directly. The LP boxes are unchecked and LPManualStateFlags is
		/// zeroed while m_bIgnoreLPCheckEvents is true, and the flag is lowered only after all of
		/// that.
		/// </summary>
		private void ResetIOIndicators()
		{
			foreach (CheckBoxAdv chk in m_achkLN)
			{
				chk.Checked = false;
			}

			m_bIgnoreLPCheckEvents = true;

			foreach (CheckBoxAdv chk in m_achkLP)
			{
				chk.Checked = false;
			}
			ResetLPStates();

			CPTest.LPManualStateFlags = 0x0000;

			m_bIgnoreLPCheckEvents = false;
		}

		private void ResetLPStates()
		{
			foreach (CheckBoxAdv chk in this.m_achkLP)
			{
				// LP boxes can be edited only while manual LP is checked.
				chk.ReadOnlyMode = !chkManualLP.Checked;
			}
		}

		private void LayoutThisPanel()
		{
			SuspendLayout();

			// The grid gets 24 pixels beyond its exact width. The phasor sits to its right, and
			// the south panel is placed 5 pixels below whichever of the two is taller.
			this.gridCPSources.Size = new System.Drawing.Size(this.gridCPSources.ExactWidth + 24, this.gridCPSources.ExactHeight);
			this.gridCPSources.Top = 10;
			this.gridCPSources.Left = 10;
			this.phasor1.Top = 10;
			this.phasor1.Left = 10 + this.gridCPSources.Right;
			// The cast to object makes this a reference null check, even if the type overloads ==.
			this.gridMetering.Visible = ((object)CPTest != null) && CPTest.IsMeteringEnabled;
			this.pnlSouth.Top = 5 + Math.Max(this.gridCPSources.Bottom, this.phasor1.Bottom);

			ResumeLayout(false);
		}

		private void SaveEnhancedRatings()
		{
			((RunnableTestBase)CPTest).SaveEnhancedRatings(CPTest.IsConnected);
		}
		private void RestoreEnhancedRatings()
		{
			((RunnableTestBase)CPTest).RestoreEnhancedRatings();
		}

		/// <summary>
		/// A negative SelectedRange is treated as range 0. For example, −1 returns the first
		/// standard or transient range, chosen by the source kind.
		/// </summary>
		private double GetMaxAmplitudeForSelectedRange(Source oSource)
		{
			SourceConfig oCfg = oSource.Config;
			int ixRange = oCfg.SelectedRange;
			if (ixRange < 0)
			{
				ixRange = 0;
			}
			if (!oSource.IsTransientCurrentSource)
			{
				return oCfg.StdRanges[ixRange];
			}
			return oCfg.TransientRanges[ixRange];
		}

		#endregion

		#region Event handlers

		private void grdCPSources_PopupContextMenuCreated(object sender, PopupContextMenuCreatedEventArgs e)
		{
			ContextMenuEventInfo oCtxInfo = new ContextMenuEventInfo();
			// Subtracting the four header rows gives the source index. Clicks on header rows
			// return without adding items.
			oCtxInfo.SourceNum = e.Row - 4;
			if (oCtxInfo.SourceNum < 0)
			{
				return;
			}
			Source source = CPTest.Sources[oCtxInfo.SourceNum];
			// Column 11 adds a balance submenu (FieldNum 2), column 12 a copy-frequency item, and
			// the AMP column a copy-voltage or copy-current item depending on the source kind.
			if (e.Col == 11)
			{
				oCtxInfo.FieldNum = 2;
				ParentBarItem pbi = MenuHelper.CreateParentItem(SR.SourceContextMenu_Balance);
				MenuHelper.AddItem(pbi, SR.SourceContextMenu_Fwd, new EventHandler(this.PhaseCellContextMenuForward_click), oCtxInfo);
				MenuHelper.AddItem(pbi, SR.SourceContextMenu_Revers, new EventHandler(this.PhaseCellContextMenuReverse_click), oCtxInfo);
				MenuHelper.AddItem(e.Menu.ParentBarItem, pbi);
			}
			else if (e.Col == 12)
			{
				// 2009-06-13 GHI 222094 We are only allowing this for frequency
				oCtxInfo.FieldNum = (e.Col == 9) ? 4 : 3; // 4=PREFAULTV;  3=FREQ
				MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyF, new EventHandler(this.FrequencyCellContextMenu_click), oCtxInfo);
			}
			else if (e.Col == AMP)
			{
				oCtxInfo.FieldNum = 1;
				if (source.IsVoltageSource)
				{
					MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyV, new EventHandler(this.AmplitudeCellContextMenu_click), oCtxInfo);
				}
				else if (source.IsAnyCurrentSource)
				{
					MenuHelper.AddItem(e.Menu.ParentBarItem, SR.SourceContextMenu_CopyI, new EventHandler(this.AmplitudeCellContextMenu_click), oCtxInfo);
				}
			}
		}

		protected void PhaseCellContextMenuForward_click(object oSender, System.EventArgs e)
		{
			// Each context handler reads the ContextMenuEventInfo stored in the clicked item's
			// Tag. It refreshes the panel only when the model method reports a change.
			ContextMenuEventInfo oCtxInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;
			if (CPTest.BalancePhases(oCtxInfo.SourceNum, true))
				NotifyModelChanged(true);
		}

		protected void PhaseCellContextMenuReverse_click(object oSender, System.EventArgs e)
		{
			ContextMenuEventInfo oCtxInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;
			if (CPTest.BalancePhases(oCtxInfo.SourceNum, false))
				NotifyModelChanged(true);
		}

		protected void AmplitudeCellContextMenu_click(object oSender, System.EventArgs e)
		{
			ContextMenuEventInfo oCtxInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;
			if (CPTest.CopyAmplitudeToAllLikeSources(oCtxInfo.SourceNum))
				NotifyModelChanged(true);
		}
		protected void FrequencyCellContextMenu_click(object oSender, System.EventArgs e)
		{
			ContextMenuEventInfo oCtxInfo = (ContextMenuEventInfo)((BarItem)oSender).Tag;
			// Falult and prefault frequencies
			if (CPTest.CopyFrequencyToAllSources(oCtxInfo.SourceNum, oCtxInfo.FieldNum == 4))
				NotifyModelChanged(true);
		}
		/// <summary>
		/// Row minus 4 gives the source index. The master cell in the jumpers row is re-read only
		/// when its displayed value no longer matches AllSourcesEnabled.
		/// </summary>
		private void SourceEnabled(int ixRow, int ixCol, bool bValue)
		{
			CPTest.InstrumentSetSourceEnabled(ixRow - 4, bValue);
			if ((bool)gridCPSources[m_ixRowJumpers, ENO].CellValue != AllSourcesEnabled)
			{
				this.gridCPSources.RefreshBinding(m_ixRowJumpers, ixCol);
			}
		}
		#endregion
	}
}
