/*
 * Undo/redo actions for the control panel's source grids, ramp type selector and logic
 * input/output checkboxes. Grid actions derive from GridCellChangeAction and, after base.Act, push
 * the change on to the panel, its CPTest step or the instrument. Swap actions derive from
 * BeforeAfterAction: SwapValue writes the value it is given and returns the one it replaced, and
 * Act then refreshes the related controls. Most Act overrides skip their follow-up work when the
 * action kind is CATALOG. Panel flags such as m_bIgnoreEvents are set while controls are changed
 * in code and cleared afterwards.
 */
using System;
using System.Windows.Forms;
using Obsaro.UI;
using Obsaro.F6.UI;

using Obsaro.F6.Reporting;
using Obsaro.F6.Model;

using Obsaro.Util;
using Obsaro.F6.Protocol;

using Obsaro.F6;
using Obsaro.Reporting;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI
{
    public partial class ControlPanelOverview : SourceEditorLeafPanelBase, ICellChangeListener
    {



        /// <summary>
        /// Re-applies the source configuration and then brings the stored amplitude within the
        /// maximum for the selected range. Example: an AC voltage source at -3 with a limit of 10
        /// becomes 3, while an AC source at 12 is clamped to 10.
        /// </summary>
        private void ForceSourceCleanup(int ixIndex, Source oSource)
        {
            // This runs before the limit is read, so GetMaxAmplitudeForSelectedRange sees the
            // configuration as just applied.
            this.m_oTest.Configuration.SetupSource(oSource.Config, oSource.ForceDCSource);

            double dAmplitude_Limit = GetMaxAmplitudeForSelectedRange(oSource);

            // In DC mode only current sources are clamped, and voltage amplitudes, including
            // negative ones, are left as they are.
            if (oSource.ForceDCSource)
            {
                if (oSource.IsAnyCurrentSource)
                {
                    ControlPanelSourceStateInfo oStateInfo = this.CPTest.SourceInfos[ixIndex];
                    // Only the upper bound is checked here, so a current of -15 with a limit of 10
                    // stays -15.
                    if (oStateInfo.Amplitude.CurrentValue > dAmplitude_Limit)
                        oStateInfo.Amplitude.CurrentValue = dAmplitude_Limit;
                }
            }
            else
            {
                ControlPanelSourceStateInfo oStateInfo = this.CPTest.SourceInfos[ixIndex];
                // In AC mode a negative voltage is made positive before the clamp, so -12 with a
                // limit of 10 becomes 12 and then 10.
                if (oSource.IsVoltageSource && oStateInfo.Amplitude.CurrentValue < 0)
                    oStateInfo.Amplitude.CurrentValue *= -1;
                if (oStateInfo.Amplitude.CurrentValue > dAmplitude_Limit)
                    oStateInfo.Amplitude.CurrentValue = dAmplitude_Limit;
            }
        }
  

        protected override bool SupportsUndoRedo
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Records a change to a source's enabled cell, then applies the enabled state to the
        /// panel.
        /// </summary>
        private class SourcesGridAction : GridCellChangeAction
        {
            private readonly ControlPanelOverview m_oPanel;

            public SourcesGridAction(BoundGrid oGrid, int ixRow, int ixCol,
                object oDataSource, String sDataMember, Object oOldValue,
                ControlPanelOverview oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
            }

            public override string Description
            {
                get
                {
                    return "Source enabled change";
                }
            }


            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);

                if (eAction != UndoRedoAction.EUndoRedoAction.CATALOG)
                {
                    // m_oOldValue must hold a bool, or the cast throws InvalidCastException.
                    m_oPanel.SourceEnabled(m_ixRow, m_ixCol, (bool)m_oOldValue);
                }
            }

        }


        /// <summary>
        /// Records a change to a source's DC setting. After the change, the source is set up again
        /// and its amplitude is clamped through ForceSourceCleanup.
        /// </summary>
        private class ForceDCSourceGridAction : GridCellChangeAction
        {
            private readonly ControlPanelOverview m_oPanel;
            /// <summary>
            /// Source and index are stored when the action is built, so later undo or redo applies
            /// to this same source slot.
            /// </summary>
            private Source m_oSource;
            private int m_ixSource;

            /// <summary>
            /// Returns true, as PhasorsAmpGridAction and PropogateBaseFrequencyGridAction also do,
            /// while ApplyToSwapAction returns false and resyncs one grid itself.
            /// </summary>
            public override bool RequiresFullResync
            {
                get { return true; }
            }


            public ForceDCSourceGridAction(BoundGrid oGrid, int ixRow, int ixCol,
                object oDataSource, String sDataMember, Object oOldValue, Source oSource, int ixSource,
                ControlPanelOverview oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
                m_oSource = oSource;
                m_ixSource = ixSource;
            }

            public override string Description
            {
                get
                {
                    return "$DC source change";
                }
            }


            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);

                if (eAction != UndoRedoAction.EUndoRedoAction.CATALOG)
                {
                    m_oPanel.ForceSourceCleanup(m_ixSource, m_oSource);
                }
            }

        }


        /// <summary>
        /// Records an amplitude or phase edit in the phasor grid and sends the new value to the
        /// instrument.
        /// </summary>
        private class PhasorsAmpGridAction : GridCellChangeAction
        {
            private readonly ControlPanelOverview m_oPanel;

            public override bool RequiresFullResync
            {
                get { return true; }
            }


            public PhasorsAmpGridAction(BoundGrid oGrid, int ixRow, int ixCol,
                object oDataSource, String sDataMember, Object oOldValue,
                ControlPanelOverview oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
            }

            public override string Description
            {
                get
                {
                    return "$Phasor/Amplitude change";
                }
            }

            /// <summary>
            /// There is no CATALOG check here, so the instrument update also runs for that action
            /// kind.
            /// </summary>
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);

                // update value in instrument
                m_oPanel.CPTest.InstrumentUpdateSourceAmplitudeAndPhase(m_ixRow - 4);
            }

        }


        /// <summary>
        /// Records a base frequency edit and passes it on to the sources.
        /// </summary>
        private class PropogateBaseFrequencyGridAction : GridCellChangeAction
        {
            private readonly ControlPanelOverview m_oPanel;


            public override bool RequiresFullResync
            {
                get { return true; }
            }

            public PropogateBaseFrequencyGridAction(BoundGrid oGrid, int ixRow, int ixCol,
                object oDataSource, String sDataMember, Object oOldValue,
                ControlPanelOverview oPanel)
                : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
            {
                m_oPanel = oPanel;
            }

            public override string Description
            {
                get
                {
                    return "$Base Frequency change";
                }
            }


            /// <summary>
            /// Like PhasorsAmpGridAction, this runs PropagateBaseFreqToSources for every action
            /// kind, CATALOG included.
            /// </summary>
            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);

                m_oPanel.PropagateBaseFreqToSources();
            }

        }


        /// <summary>
        /// Swaps the step's StepRampType between the before and after values, then brings the ramp
        /// radio buttons and the step/ramp/pulse grid in line with the model.
        /// </summary>
        public class ApplyToSwapAction : BeforeAfterAction<EFpApplyChangeTo>
        {
            private ControlPanelOverview m_oPanel;
            private ControlPanelStep m_oCPTest;

            public override bool RequiresFullResync
            {
                get { return false; }
            }

            internal ApplyToSwapAction(EFpApplyChangeTo eBefore, EFpApplyChangeTo eAfter, ControlPanelStep oCPTest,
                ControlPanelOverview oPanel)
                : base(eBefore, eAfter)
            {
                m_oPanel = oPanel;
                m_oCPTest = oCPTest;                
            }

            public override string Description
            {
                get
                {
                    return "$step ramp change";
                }
            }

            /// <summary>
            /// sProperty is ignored. The value that was replaced is returned so the swap can be
            /// reversed.
            /// </summary>
            protected override EFpApplyChangeTo SwapValue(String sProperty, EFpApplyChangeTo eValue)
            {
                EFpApplyChangeTo eCurrent = m_oCPTest.StepRampType;
                m_oCPTest.StepRampType = eValue;
                return eCurrent;
            }



            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);

                if (eAction != UndoRedoAction.EUndoRedoAction.CATALOG)
                {
                    // Set while the radio buttons are changed in code. There is no try/finally, so
                    // if an assignment throws the flag stays true.
                    m_oPanel.m_bIgnoreEvents = true;

                    // A StepRampType other than these three leaves all radio buttons as they were.
                    switch (m_oCPTest.StepRampType)
                    {
                        case EFpApplyChangeTo.PHASE:
                            m_oPanel.rbRampPhase.Checked = true;
                            break;

                        case EFpApplyChangeTo.FREQUENCY:
                            m_oPanel.rbRampFrequency.Checked = true;
                            break;

                        case EFpApplyChangeTo.AMPLITUDE: 
                            m_oPanel.rbRampAmplitude.Checked = true;
                            break;
                    }

                    m_oPanel.m_bIgnoreEvents = false;
                    
                    // Sync the parameters grid with the model to reflect the variable descriptions
                    m_oPanel.ResyncSingleGridToModel(m_oPanel.gridStepRampPulse, false);
                    
                }

            }

        }


        /// <summary>
        /// Swaps the Checked state of one logic input/output checkbox and then runs the panel's
        /// logic handling for that checkbox and its index.
        /// </summary>
        public class LogicInputOutputSwapAction : BeforeAfterAction<bool>
        {
            private ControlPanelOverview m_oPanel;
            private Syncfusion.Windows.Forms.Tools.CheckBoxAdv m_oChkLP;
            private int m_iCBIndex;

            internal LogicInputOutputSwapAction(bool bBefore, bool bAfter, Syncfusion.Windows.Forms.Tools.CheckBoxAdv oChkLP, int iCBIndex,
                ControlPanelOverview oPanel)
                : base(bBefore, bAfter)
            {
                m_oPanel = oPanel;
                m_oChkLP = oChkLP;
                m_iCBIndex = iCBIndex;
            }

            public override string Description
            {
                get
                {
                    return "$Logic input/output change";
                }
            }

            /// <summary>
            /// sProperty is ignored. The checkbox state read before the write is returned, so the
            /// swap can be reversed.
            /// </summary>
            protected override bool SwapValue(String sProperty, bool bValue)
            {
                bool bCurrent = m_oChkLP.Checked;

                // m_bIgnoreLPCheckEvents is true only during the Checked assignment, so the
                // panel's own logic handling is left to Act.
                m_oPanel.m_bIgnoreLPCheckEvents = true;
                m_oChkLP.Checked = bValue;
                m_oPanel.m_bIgnoreLPCheckEvents = false;

                return bCurrent;
            }

            public override void Act(UndoRedoAction.EUndoRedoAction eAction)
            {
                base.Act(eAction);

                if (eAction != UndoRedoAction.EUndoRedoAction.CATALOG)
                {
                    // This runs after base.Act has swapped the state, so HandleLogicAction sees
                    // the checkbox with its new value.
                    m_oPanel.HandleLogicAction(m_oChkLP, m_iCBIndex);
                }

            }

        }

    }
}
