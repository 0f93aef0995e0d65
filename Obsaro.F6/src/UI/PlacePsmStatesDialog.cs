/*
 * Collects how PSM-generated states are merged into a simulation's state list: replace all, drop
 * earlier PSM states, where to insert, and which relay to bind. The constructor counts all states
 * and PSM states, fills the state combo in list order, wires handlers and marks each source that
 * PSMInput maps to a slot. OnLoad sizes the panel and buttons, then calls SetUpOptions, which the
 * checkbox and radio handlers also call; m_bIgnoreEvents keeps the changes it makes from
 * re-entering those handlers.
 */
namespace Obsaro.F6.UI
{
    using System;
    using System.Windows.Forms;
    using Obsaro.F6.LocalizedStrings;
    using Obsaro.F6.Model;
    using Obsaro.F6.Model.PSM;

    public partial class PlacePsmStatesDialog : System.Windows.Forms.Form
    {
        //*******************************************
        // Properties
        //*******************************************
        public bool IsReplaceAll { get { return chkRemoveAll.Checked && chkRemoveAll.Enabled; } }
        /// <summary>
        /// A tick counts only while the box is enabled; SetUpOptions also unchecks chkRemovePSM
        /// whenever it disables it.
        /// </summary>
        public bool IsRemovePSM { get { return chkRemovePSM.Checked && chkRemovePSM.Enabled; } }
        public int InsertAt
        {
            get
            {
                // With 5 states, First gives 0, Last gives 5 (after index 4) and Before gives the
                // combo index, which matches the state index. When SetUpOptions leaves no radio
                // checked, it also clears the combo, so the result is -1.
                return rbFirst.Checked ? 0 : rbLast.Checked ? m_icAllStates : cmbState.SelectedIndex;
            }
        }
        public EPsmRelayBinding BoundRelay
        {
            // Combo index 0 maps to enum value 1; no selection (-1) maps to 0.
            get { return (EPsmRelayBinding)(cmbRelay.SelectedIndex + 1); } 
        }

        //*******************************************
        // Constructor
        //*******************************************
        public PlacePsmStatesDialog(IPsmStateSimulation oPsmSSim)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized texts replace the designer's
            // placeholder texts.
            InitializeLiterals();

            // Array position equals the slot number GetPSMSourceIndex returns for a source.
            m_aoChkAddSrc = new CheckBox[] { chkAdd0, chkAdd1, chkAdd2, chkAdd3, chkAdd4, chkAdd5, chkAdd6, chkAdd7 };

            m_icAllStates = ((TestBase)oPsmSSim).States.Count;
            for (int i = 0; i < m_icAllStates; i++)
            {
                State oState = ((TestBase)oPsmSSim).States[i];
                if(oState.IsPsmState) m_icPsmStates++;
                cmbState.Items.Add(string.Format("{0} ({1})", oState.Label,SR.StateNofM(i + 1, m_icAllStates)));
            }
            cmbState.SelectedIndex = -1;
            // Handlers are attached only after the combo is filled and cleared, so setting it up
            // does not select the Before radio.
            cmbState.SelectedIndexChanged += new EventHandler(cmbState_SelectedIndexChanged);
            chkRemovePSM.CheckedChanged  += new EventHandler(chkRemovePSM_CheckedChanged);
            chkRemoveAll.CheckedChanged += new EventHandler(chkRemoveAll_CheckedChanged);
            rbFirst.CheckedChanged += new EventHandler(rb_CheckedChanged);
            rbLast.CheckedChanged += new EventHandler(rb_CheckedChanged);
            rbInsertBefore.CheckedChanged += new EventHandler(rb_CheckedChanged);

            chkRemoveAll.Checked = false;
            LoadFlowInput oLF = oPsmSSim.PSMInput;
            
            int icRefSources = oLF.IsSingle ? 2 : 4;
            if (oLF.HasTap) icRefSources++;

            PSMHelper.SetupPsmRelaySelector(oPsmSSim, cmbRelay);

            for (int i = 0; i < ((TestBase)oPsmSSim).Sources.Count; i++)
            {
                Source oSource = ((TestBase)oPsmSSim).Sources[i];

                int icRefSourceType = oPsmSSim.PSMInput.GetPSMSourceIndex(oSource);
                // A negative slot means the source has no PSM slot. A matched slot's box is locked
                // checked and shows the source's channel ID.
                if (icRefSourceType >= 0)
                {
                    CheckBox chkAdd = m_aoChkAddSrc[icRefSourceType];
                    chkAdd.Enabled = false;
                    chkAdd.Checked = true;
                    chkAdd.Text = oSource.ChannelID;
                }
            }

            bool bHasAddedSources = false;
            foreach (CheckBox chk in m_aoChkAddSrc)
            {
                if (chk.Enabled) bHasAddedSources = true;
            }
            // Matched boxes are disabled, so the group shows only while at least one of the eight
            // slots is left unmatched.
            grpSources.Visible = bHasAddedSources;
        }

        //*******************************************
        // Internal Consistency
        //*******************************************
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The right edge mirrors the left margin: placement Left 66 gives width 66+466=532
            // with sources hidden, 66+612=678 with them shown. The form then adds the same margin
            // outside the panel.
            pnlCenter.Width = grpPlacement.Left + (grpSources.Visible ? grpSources.Right : grpPlacement.Right);
            Width = pnlCenter.Right + pnlCenter.Left;

            btnCancel.Left = pnlCenter.Right - btnCancel.Width - 15;
            btnOK.Left = btnCancel.Left - btnOK.Width - 15;

            SetUpOptions();
        }
        private void chkRemoveAll_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents) return;
            SetUpOptions();
        }
        private void rb_CheckedChanged(object oSender, EventArgs e)
        {
            if (m_bIgnoreEvents) return;
            SetUpOptions();
            // Picking Before with no state selected selects the first state, so InsertAt is not
            // -1.
            if (oSender == rbInsertBefore && rbInsertBefore.Checked && cmbState.SelectedIndex < 0) cmbState.SelectedIndex = 0;
        }
        private void chkRemovePSM_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents) return;
            SetUpOptions();
        }
        private void cmbState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvents) return;
            // Choosing a state implies Before. The guard keeps SetUpOptions' reset to -1 from
            // checking it again.
            rbInsertBefore.Checked = true;
        }

        //*******************************************
        // Implementation
        //*******************************************
        private void SetUpOptions()
        {
            m_bIgnoreEvents = true;
            bool bAnyExisting = !chkRemoveAll.Checked && m_icAllStates > 0;
            // Tested before rbLast.Enabled is updated: when placement comes back after Replace all
            // is cleared, End is preselected.
            if (bAnyExisting && !rbLast.Enabled)
            {
                rbLast.Checked=true;
            }
            rbFirst.Enabled = !chkRemoveAll.Checked;
            rbLast.Enabled = bAnyExisting;
            rbInsertBefore.Enabled = bAnyExisting;
            cmbState.Enabled = bAnyExisting;
            chkRemovePSM.Enabled = !chkRemoveAll.Checked && m_icPsmStates > 0;
            if (!bAnyExisting)
            {
                // With nothing left to place relative to, no placement is chosen.
                rbFirst.Checked = rbLast.Checked = rbInsertBefore.Checked = false;
            }
            if (!chkRemovePSM.Enabled)
            {
                chkRemovePSM.Checked = false;
            }
            if (!rbInsertBefore.Enabled || !rbInsertBefore.Checked)
            {
                // The state choice is kept only while Before is active.
                cmbState.SelectedIndex = -1;
            }
            m_bIgnoreEvents = false;
        }
        private void InitializeLiterals()
        {
            Text = SR.PPSMDlg_Title;
            chkRemoveAll.Text = SR.PPSMDlg_ReplaceAll;
            chkRemovePSM.Text = SR.PPSMDlg_RemovePrev;
            grpPlacement.Text = SR.PPSMDlg_InsertStates;
            rbFirst.Text = SR.PPSMDlg_AtBeginning;
            rbLast.Text = SR.PPSMDlg_AtEnd;
            rbInsertBefore.Text = SR.PPSMDlg_BeforeState;
            lblRelay.Text = SR.PPSMDlg_SelectRelay;
            grpSources.Text = SR.PPSMDlg_AddSources;
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
        }
    }
}
