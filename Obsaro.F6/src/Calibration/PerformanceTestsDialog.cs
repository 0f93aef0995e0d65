using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Chooses the performance verification tests: logic input, logic output, logic timing (with
    /// its timer) and battery, and the logic inputs and outputs they run on. Without the logic
    /// assembly only the battery test can be chosen.
    /// </summary>
    public class PerformanceTestsDialog : Form
    {
        private CheckBox m_chkLogicInput = new CheckBox();
        private CheckBox m_chkLogicOutput = new CheckBox();
        private CheckBox m_chkLogicTiming = new CheckBox();
        private CheckBox m_chkBattery = new CheckBox();
        private CheckBox[] m_achkInputs = new CheckBox[8];
        private CheckBox[] m_achkOutputs = new CheckBox[8];
        private NumericUpDown m_nudTimer = new NumericUpDown();

        public PerformanceTestsDialog(bool bLogicPresent, bool bAllowUseTestTimer)
        {
            Text = "Performance Test Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 330);

            CheckBox[] achkTests = { m_chkLogicInput, m_chkLogicOutput, m_chkLogicTiming, m_chkBattery };
            string[] asTests = { "Logic input levels", "Logic output resistance", "Logic timing", "Battery voltage" };
            for (int i = 0; i < achkTests.Length; i++)
            {
                achkTests[i].Text = asTests[i];
                achkTests[i].SetBounds(12, 10 + i * 26, 190, 24);
                Controls.Add(achkTests[i]);
            }
            Label lblTimer = new Label();
            lblTimer.Text = "Timer";
            lblTimer.SetBounds(210, 66, 50, 20);
            m_nudTimer.SetBounds(262, 62, 60, 22);
            m_nudTimer.Minimum = 1;
            m_nudTimer.Maximum = 1000;
            m_nudTimer.Enabled = bAllowUseTestTimer && bLogicPresent;
            Controls.Add(lblTimer);
            Controls.Add(m_nudTimer);

            GroupBox grpInputs = new GroupBox();
            grpInputs.Text = "Logic inputs";
            grpInputs.SetBounds(12, 118, 190, 168);
            GroupBox grpOutputs = new GroupBox();
            grpOutputs.Text = "Logic outputs";
            grpOutputs.SetBounds(216, 118, 190, 168);
            for (int i = 0; i < 8; i++)
            {
                m_achkInputs[i] = new CheckBox();
                m_achkInputs[i].Text = (i + 1).ToString();
                m_achkInputs[i].SetBounds(12 + (i % 2) * 85, 22 + (i / 2) * 34, 70, 24);
                grpInputs.Controls.Add(m_achkInputs[i]);
                m_achkOutputs[i] = new CheckBox();
                m_achkOutputs[i].Text = (i + 1).ToString();
                m_achkOutputs[i].SetBounds(12 + (i % 2) * 85, 22 + (i / 2) * 34, 70, 24);
                grpOutputs.Controls.Add(m_achkOutputs[i]);
            }
            Controls.Add(grpInputs);
            Controls.Add(grpOutputs);
            m_chkLogicInput.Enabled = m_chkLogicOutput.Enabled = m_chkLogicTiming.Enabled = bLogicPresent;
            grpInputs.Enabled = grpOutputs.Enabled = bLogicPresent;

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(250, 296, 75, 26);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(331, 296, 75, 26);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        public bool bSelectLogicInputTests { get { return m_chkLogicInput.Checked; } set { m_chkLogicInput.Checked = value; } }
        public bool bSelectLogicOutputTests { get { return m_chkLogicOutput.Checked; } set { m_chkLogicOutput.Checked = value; } }
        public bool bSelectLogicTimingTests { get { return m_chkLogicTiming.Checked; } set { m_chkLogicTiming.Checked = value; } }
        public bool bSelectBatteryTests { get { return m_chkBattery.Checked; } set { m_chkBattery.Checked = value; } }
        public bool bLogicInC1 { get { return m_achkInputs[0].Checked; } set { m_achkInputs[0].Checked = value; } }
        public bool bLogicInC2 { get { return m_achkInputs[1].Checked; } set { m_achkInputs[1].Checked = value; } }
        public bool bLogicInC3 { get { return m_achkInputs[2].Checked; } set { m_achkInputs[2].Checked = value; } }
        public bool bLogicInC4 { get { return m_achkInputs[3].Checked; } set { m_achkInputs[3].Checked = value; } }
        public bool bLogicInC5 { get { return m_achkInputs[4].Checked; } set { m_achkInputs[4].Checked = value; } }
        public bool bLogicInC6 { get { return m_achkInputs[5].Checked; } set { m_achkInputs[5].Checked = value; } }
        public bool bLogicInC7 { get { return m_achkInputs[6].Checked; } set { m_achkInputs[6].Checked = value; } }
        public bool bLogicInC8 { get { return m_achkInputs[7].Checked; } set { m_achkInputs[7].Checked = value; } }
        public bool bLogicOutC1 { get { return m_achkOutputs[0].Checked; } set { m_achkOutputs[0].Checked = value; } }
        public bool bLogicOutC2 { get { return m_achkOutputs[1].Checked; } set { m_achkOutputs[1].Checked = value; } }
        public bool bLogicOutC3 { get { return m_achkOutputs[2].Checked; } set { m_achkOutputs[2].Checked = value; } }
        public bool bLogicOutC4 { get { return m_achkOutputs[3].Checked; } set { m_achkOutputs[3].Checked = value; } }
        public bool bLogicOutC5 { get { return m_achkOutputs[4].Checked; } set { m_achkOutputs[4].Checked = value; } }
        public bool bLogicOutC6 { get { return m_achkOutputs[5].Checked; } set { m_achkOutputs[5].Checked = value; } }
        public bool bLogicOutC7 { get { return m_achkOutputs[6].Checked; } set { m_achkOutputs[6].Checked = value; } }
        public bool bLogicOutC8 { get { return m_achkOutputs[7].Checked; } set { m_achkOutputs[7].Checked = value; } }

        /// <summary>The logic timer the timing test measures with.</summary>
        public int iTimerTest
        {
            get { return (int)m_nudTimer.Value; }
            set { m_nudTimer.Value = Math.Max(m_nudTimer.Minimum, Math.Min(m_nudTimer.Maximum, value)); }
        }
    }
}
