using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.F6.Calibration
{
    /// <summary>
    /// Chooses the AIM meter ranges and channels the calibration runs.
    /// </summary>
    public class AIMMeterDialog : Form
    {
        private CheckBox m_chkRp25 = new CheckBox();
        private CheckBox m_chkR2p5 = new CheckBox();
        private CheckBox m_chkR25 = new CheckBox();
        private CheckBox m_chkRp250 = new CheckBox();
        private CheckBox[] m_achkChannels = new CheckBox[8];

        public AIMMeterDialog()
        {
            Text = "AIM Meter Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(330, 270);

            GroupBox grpRanges = new GroupBox();
            grpRanges.Text = "Ranges";
            grpRanges.SetBounds(10, 10, 140, 140);
            CheckBox[] achkRanges = { m_chkRp25, m_chkR2p5, m_chkR25, m_chkRp250 };
            string[] asRanges = { "0.25 V", "2.5 V", "25 V", "250 V" };
            for (int i = 0; i < achkRanges.Length; i++)
            {
                achkRanges[i].Text = asRanges[i];
                achkRanges[i].SetBounds(12, 22 + i * 28, 120, 24);
                grpRanges.Controls.Add(achkRanges[i]);
            }

            GroupBox grpChannels = new GroupBox();
            grpChannels.Text = "Channels";
            grpChannels.SetBounds(160, 10, 160, 210);
            for (int i = 0; i < m_achkChannels.Length; i++)
            {
                m_achkChannels[i] = new CheckBox();
                m_achkChannels[i].Text = "Channel " + (i + 1);
                m_achkChannels[i].SetBounds(12, 20 + i * 23, 130, 22);
                grpChannels.Controls.Add(m_achkChannels[i]);
            }

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(160, 232, 75, 26);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(245, 232, 75, 26);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { grpRanges, grpChannels, btnOK, btnCancel });
        }

        public bool bRp25 { get { return m_chkRp25.Checked; } set { m_chkRp25.Checked = value; } }
        public bool bR2p5 { get { return m_chkR2p5.Checked; } set { m_chkR2p5.Checked = value; } }
        public bool bR25 { get { return m_chkR25.Checked; } set { m_chkR25.Checked = value; } }
        public bool bRp250 { get { return m_chkRp250.Checked; } set { m_chkRp250.Checked = value; } }
        public bool bChannel1 { get { return m_achkChannels[0].Checked; } set { m_achkChannels[0].Checked = value; } }
        public bool bChannel2 { get { return m_achkChannels[1].Checked; } set { m_achkChannels[1].Checked = value; } }
        public bool bChannel3 { get { return m_achkChannels[2].Checked; } set { m_achkChannels[2].Checked = value; } }
        public bool bChannel4 { get { return m_achkChannels[3].Checked; } set { m_achkChannels[3].Checked = value; } }
        public bool bChannel5 { get { return m_achkChannels[4].Checked; } set { m_achkChannels[4].Checked = value; } }
        public bool bChannel6 { get { return m_achkChannels[5].Checked; } set { m_achkChannels[5].Checked = value; } }
        public bool bChannel7 { get { return m_achkChannels[6].Checked; } set { m_achkChannels[6].Checked = value; } }
        public bool bChannel8 { get { return m_achkChannels[7].Checked; } set { m_achkChannels[7].Checked = value; } }
    }
}
