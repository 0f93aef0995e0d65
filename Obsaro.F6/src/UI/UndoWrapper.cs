using System.Collections.Generic;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.FormulaEngine;
using Obsaro.Plotting;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;
using Iocomp.Classes;

namespace Obsaro.F6.UI {
	/// <summary>
	/// This class stores an undo/redo operation.  It supports undo one level (allows a Redo to
	/// swap sample data back to original content).
	/// </summary>
	internal class UndoWrapper {
		private bool m_bCursorsSaved;
		private int m_icSamples;
		private int[] m_aiCursorSampleIndex = new int[3];
		private double[] m_adfCursorPosition = new double[3];
		private string m_sDescription = string.Empty;
		private List<int[]> m_cChannelData = new List<int[]>();
		private int[] m_aiStateStarts;
		private int[] m_aiStateEnds;
		private EGraphicsAction m_eAction;
		private SignalControl m_oSignalControl;
		private ComtradeChannelBase m_oSingleChannel;
		private List<ComtradeChannelBase> m_cChannels;
		private FormulaOwnerCollection<State> m_cStates;

		public int SampleCount {
			get { return m_icSamples; }
			set { m_icSamples = value; }
		}

		/// <param name="eAction"> The action this undo is looking to revert </param>
		/// <param name="bIsEditing"> 
		/// If true, the cursors will be saved.  Set to true will revert the cursors to the
		/// original values.  We always restore the channels and the states though because
		/// doing those actions will invalidate and modify them.
		/// </param>
		/// <param name="oSignalControl"> The signal control that should be updated </param>
		/// <param name="cChannels"> The channels to save/restore </param>
		/// <param name="oEditingChannel"> 
		/// If supplied, this channel is used as reference not the SignalControl's PlotModel
		/// </param>
		public UndoWrapper(EGraphicsAction eAction, bool bIsEditing, SignalControl oSignalControl, List<ComtradeChannelBase> cChannels,
			ComtradeChannelBase oEditingChannel, FormulaOwnerCollection<State> cStates) {
			m_eAction = eAction;
			m_bCursorsSaved = bIsEditing;
			m_icSamples = oSignalControl.PlotModel.MaxSampleCount;
			m_aiStateStarts = new int[cStates.Count];
			m_aiStateEnds = new int[cStates.Count];
			m_cStates = cStates;
			m_cChannels = cChannels;
			m_oSignalControl = oSignalControl;

			m_oSingleChannel = oEditingChannel;
			SaveStateBoundaries(cStates);
			SaveCursors(oSignalControl.DataCursorMgr);

			if (oEditingChannel != null) { 
				SaveChannelData(0, oEditingChannel);
				return; 
			}

			// The bound is read once, so the saved list lines up index-for-index with cChannels as
			// it stood at construction; Restore walks m_cChannels by its count at restore time.
			for (int ixChannel = cChannels.Count, ixLoop = 0; ixLoop < ixChannel; ixLoop++) {
				SaveChannelData(ixLoop, cChannels[ixLoop]);
			}
		}

		/// <summary>
		/// Channels that are neither analog nor digital add no entry, which shifts the index of
		/// every later channel in the saved list.
		/// </summary>
		private void SaveChannelData(int ixChannel, ComtradeChannelBase oChan) {
			if (oChan is AnalogChannel) {
				// Only the array reference is kept, not a copy, so the edit must assign a new
				// array to Data or CompressedData rather than write into this one.
				m_cChannelData.Add(((AnalogChannel)oChan).Data);
			} else if (oChan is DigitalChannel) {
				m_cChannelData.Add(((DigitalChannel)oChan).CompressedData);
			}
		}

		private void RestoreChannelData(int ixChannel, ComtradeChannelBase oChan) {
			if (oChan is AnalogChannel) {
				((AnalogChannel)oChan).Data = m_cChannelData[ixChannel];
			} else if (oChan is DigitalChannel) {
				((DigitalChannel)oChan).CompressedData = m_cChannelData[ixChannel];
			}
		}

		private void SaveCursors(DataCursorMgr oMgr) {
			if (m_bCursorsSaved) {
				for (int ixLoop = 0; ixLoop < 3; ixLoop++) {
					// Exactly three cursors, indices 0 to 2, are saved; only the X position is
					// kept.
					m_adfCursorPosition[ixLoop] = ((PlotLimitLineX)oMgr.GetCursor(ixLoop)).XReference;
				}
			}
		}

		private void RestoreCursors(DataCursorMgr oMgr) {
			if (m_bCursorsSaved) {
				// BeginUpdate and EndUpdate wrap the three moves so the manager handles them as
				// one batch.
				oMgr.BeginUpdate();
				for (int ixLoop = 0; ixLoop < 3; ixLoop++) {
					((PlotLimitLineX)oMgr.GetCursor(ixLoop)).XReference = m_adfCursorPosition[ixLoop];
				}
				oMgr.EndUpdate();
			}
		}

		private void SaveStateBoundaries(FormulaOwnerCollection<State> cStates) {
			for (int ixLoop = 0; ixLoop < cStates.Count; ixLoop++) {
				// Every state must be a PlaybackState, or the cast throws.
				PlaybackState oState = (PlaybackState)cStates[ixLoop];
				m_aiStateStarts[ixLoop] = oState.StartSample;
				m_aiStateEnds[ixLoop] = oState.EndSample;
			}
		}

		/// <summary>
		/// Entries are matched by position, so the states collection must have the same count and
		/// order as when this wrapper was built.
		/// </summary>
		private void RestoreStateBoundaries(FormulaOwnerCollection<State> cStates) {
			for (int ixLoop = 0; ixLoop < cStates.Count; ixLoop++) {
				PlaybackState oState = (PlaybackState)cStates[ixLoop];
				oState.StartSample = m_aiStateStarts[ixLoop];
				oState.EndSample = m_aiStateEnds[ixLoop];
			}
		}

		/// <param name="bIsEditing"> True if the user is connecting their cursors </param>
		public void Restore(bool bIsEditing) {
			if (m_oSingleChannel != null) {
				RestoreChannelData(0, m_oSingleChannel);
			} else {
				for (int ixLoop = 0; ixLoop < m_cChannels.Count; ixLoop++) {
					RestoreChannelData(ixLoop, m_cChannels[ixLoop]);
				}
			}

			// If the user has done a connect then we restore cursor positions
			if (bIsEditing) {
				RestoreCursors(m_oSignalControl.DataCursorMgr);
			}

			RestoreStateBoundaries(m_cStates);
		}

		/// <param name="bIsEditing"> If the user is editing states (is cursors have been saved) </param>
		/// <returns> A wrapper that has the current data so it can be placed on the other stack </returns>
		public UndoWrapper MakeRedo(bool bIsEditing) {
			// Create wrapper that will return all information
			return new UndoWrapper(m_eAction, bIsEditing, m_oSignalControl, m_cChannels, m_oSingleChannel, m_cStates);
		}

		/// <summary>
		/// Human readable description of what this Undo/Redo operation does (used for the
		/// Edit->Undo/Edit->Redo menus.
		/// </summary>
		public string Description {
			get {
				// Advanced actions have no fixed label, so the caller sets Description; the other
				// actions use the localized enum name.
				if (m_eAction == EGraphicsAction.Advanced) {
					return m_sDescription;
				} else {
					return F6Shared.Localizer.EnumString(typeof(EGraphicsAction), m_eAction);
				}
			}
			set { m_sDescription = value; }
		}
	}
}
