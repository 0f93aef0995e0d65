using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;

namespace Obsaro.F6.Shared
{
    /// <summary>
    /// Shows where a wired input is used in the test, one use a line.
    /// </summary>
    public class ViewUsageDialog : Form
    {
        private TextBox m_oTxtUsage;
        private Button m_oBtnClose;

        public ViewUsageDialog(WiredInput oInput, string sUsage)
        {
            m_oTxtUsage = new TextBox();
            m_oTxtUsage.Multiline = true;
            m_oTxtUsage.ReadOnly = true;
            m_oTxtUsage.ScrollBars = ScrollBars.Vertical;
            m_oTxtUsage.Dock = DockStyle.Fill;
            m_oTxtUsage.Text = (sUsage ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");

            m_oBtnClose = new Button();
            m_oBtnClose.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            m_oBtnClose.DialogResult = DialogResult.OK;
            m_oBtnClose.Dock = DockStyle.Bottom;

            Controls.Add(m_oTxtUsage);
            Controls.Add(m_oBtnClose);
            AcceptButton = CancelButton = m_oBtnClose;
            Text = SR.UsageDialogTitle(oInput.ChannelID, oInput.Label);
            ClientSize = new Size(400, 250);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
        }
    }
}
