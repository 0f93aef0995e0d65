/*
 * Lets the user pick which fault phases a wizard method will test, editing the FaultPhases of the
 * method info given to the constructor. The constructor keeps that object, then InitializeLiterals
 * labels the boxes with the session's phase symbols, and InitializeCheckboxes tags each box with
 * its phase, ticks the phases already stored and enables only those the parent group allows. When
 * the dialog closes with OK, OnClosing calls SetPhases, which replaces FaultPhases with the ticked
 * phases; any other close leaves FaultPhases as it was.
 */
namespace Obsaro.PSLib.UI.Wizard {
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections.Generic;
	using System.Linq;
	using CysaRo.LocalizedStrings;
	using Obsaro.Pdf;
	using Obsaro.F6.Model.Wizard;
	using Obsaro.F6.Model;

    /// <summary>
    /// UI for user to select the test faults for the current wizard
    /// </summary>
    public partial class TestPhasesDialog : Form {

        /// <summary>
        /// Method info whose FaultPhases is read when the dialog opens and overwritten on OK.
        /// </summary>
        private WizMethodInfoBase m_oMethodInfo;

        /// <summary>
        /// The field must be set before InitializeCheckboxes reads it, and InitializeComponent must
        /// run before the two other calls because they use the controls it creates.
        /// </summary>
        public TestPhasesDialog(WizMethodInfoBase oMethodInfo) {
            this.m_oMethodInfo = oMethodInfo;
            InitializeComponent();
            InitializeLiterals();
            InitializeCheckboxes();
        }

		/// <summary>
		/// Replaces the designer's placeholder texts; combined labels join symbols in the order of
		/// the box name, so with symbols X, Y and Z chkACB shows XZY, while the neutral is always
		/// the literal N.
		/// </summary>
		private void InitializeLiterals() {
            chkA.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_A;
            chkB.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_B;
            chkC.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_C;
            chkAB.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_A + TestPlanBase.SessionF6Preferences.PhaseSymbol_B;
            chkBC.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_B + TestPlanBase.SessionF6Preferences.PhaseSymbol_C;
            chkCA.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_C + TestPlanBase.SessionF6Preferences.PhaseSymbol_A;
            chkABC.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_A + TestPlanBase.SessionF6Preferences.PhaseSymbol_B + TestPlanBase.SessionF6Preferences.PhaseSymbol_C;
            chkACB.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_A + TestPlanBase.SessionF6Preferences.PhaseSymbol_C + TestPlanBase.SessionF6Preferences.PhaseSymbol_B;
            chkN.Text = "N";
            chkAN.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_A + "N";
            chkBN.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_B + "N";
            chkCN.Text = TestPlanBase.SessionF6Preferences.PhaseSymbol_C + "N";
            btnOK.Text = SR.BtnOK;
            btnCancel.Text = SR.BtnCancel;
        }

        /// <summary>
        /// DialogResult is OK when btnOK is clicked, through its DialogResult property, or when
        /// Enter triggers it as the AcceptButton.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            base.OnClosing(e);
            if (this.DialogResult == DialogResult.OK) {
                SetPhases();
            }
        }

        /// <summary>
        /// Tags must be set before the enabling loop below, which casts each Tag to EWizFaultPhase.
        /// </summary>
        private void InitializeCheckboxes() {
            chkA.Tag = EWizFaultPhase.A;
            chkB.Tag = EWizFaultPhase.B;
            chkC.Tag = EWizFaultPhase.C;
            chkAB.Tag = EWizFaultPhase.AB;
            chkBC.Tag = EWizFaultPhase.BC;
            chkCA.Tag = EWizFaultPhase.CA;
            chkABC.Tag = EWizFaultPhase.ABC;
            chkACB.Tag = EWizFaultPhase.ACB;
            chkN.Tag = EWizFaultPhase.N;
            chkAN.Tag = EWizFaultPhase.AN;
            chkBN.Tag = EWizFaultPhase.BN;
            chkCN.Tag = EWizFaultPhase.CN;
            // Every box starts unchecked, so only stored phases become ticked; a repeated phase
            // just ticks the same box again.
            foreach (EWizFaultPhase oPhase in m_oMethodInfo.FaultPhases) {
                switch (oPhase) {
                    case EWizFaultPhase.A:
                        chkA.Checked = true;
                        break;
                    case EWizFaultPhase.B:
                        chkB.Checked = true;
                        break;
                    case EWizFaultPhase.C:
                        chkC.Checked = true;
                        break;
                    case EWizFaultPhase.AB:
                        chkAB.Checked = true;
                        break;
                    case EWizFaultPhase.BC:
                        chkBC.Checked = true;
                        break;
                    case EWizFaultPhase.CA:
                        chkCA.Checked = true;
                        break;
                    case EWizFaultPhase.ABC:
                        chkABC.Checked = true;
                        break;
                    case EWizFaultPhase.ACB:
                        chkACB.Checked = true;
                        break;
                    case EWizFaultPhase.N:
                        // N is ticked only for Tap or Calibration groups; elsewhere a stored N
                        // stays unticked and is dropped from FaultPhases if the user presses OK.
                        chkN.Checked = m_oMethodInfo.ParentGroup.Group == EWizGroup.Tap || m_oMethodInfo.ParentGroup.Group == EWizGroup.Calibration;
                        break;
                    case EWizFaultPhase.AN:
                        chkAN.Checked = true;
                        break;
                    case EWizFaultPhase.BN:
                        chkBN.Checked = true;
                        break;
                    case EWizFaultPhase.CN:
                        chkCN.Checked = true;
                        break;
                }
            }

            // Allowed phases get a bold copy of the box's current font; a disallowed box is only
            // disabled, so a stored phase stays ticked and SetPhases still writes it back.
            foreach (var oCheckBox in new[] { chkA, chkB, chkC, chkN, chkAB, chkBC, chkCA, chkAN, chkBN, chkCN, chkABC, chkACB }) {
                bool bEnabled = m_oMethodInfo.ParentGroup.IsFaultPhaseAllowed((EWizFaultPhase)oCheckBox.Tag);

                oCheckBox.Enabled = bEnabled;
                if (bEnabled) {
                    oCheckBox.Font = new Font(oCheckBox.Font, FontStyle.Bold);
                }
            }
        }

		/// <summary>
		/// Output order is fixed by these checks, not by the stored order: opening with CN then A
		/// and pressing OK stores A then CN, and no ticked box stores an empty array.
		/// </summary>
		private void SetPhases() {
			List<EWizFaultPhase> oPhaseList = new List<EWizFaultPhase>();
			if (chkA.Checked) { oPhaseList.Add(EWizFaultPhase.A); }
			if (chkB.Checked) { oPhaseList.Add(EWizFaultPhase.B); }
			if (chkC.Checked) { oPhaseList.Add(EWizFaultPhase.C); }
			if (chkAB.Checked) { oPhaseList.Add(EWizFaultPhase.AB); }
			if (chkBC.Checked) { oPhaseList.Add(EWizFaultPhase.BC); }
			if (chkCA.Checked) { oPhaseList.Add(EWizFaultPhase.CA); }
			if (chkABC.Checked) { oPhaseList.Add(EWizFaultPhase.ABC); }
			if (chkACB.Checked) { oPhaseList.Add(EWizFaultPhase.ACB); }
			if (chkN.Checked) { oPhaseList.Add(EWizFaultPhase.N); }
			if (chkAN.Checked) { oPhaseList.Add(EWizFaultPhase.AN); }
			if (chkBN.Checked) { oPhaseList.Add(EWizFaultPhase.BN); }
			if (chkCN.Checked) { oPhaseList.Add(EWizFaultPhase.CN); }

			EWizFaultPhase[] oPhasesArray = oPhaseList.ToArray();
			m_oMethodInfo.FaultPhases = oPhasesArray;
		}
	}
}
