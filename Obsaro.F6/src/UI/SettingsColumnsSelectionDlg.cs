using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Util;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Picks the relay settings columns an import reads, in order: the columns on offer on the
    /// left, the chosen ones on the right.
    /// </summary>
    public class SettingsColumnsSelectionDlg : Form
    {
        private readonly DualListEditControl m_oListControl = new DualListEditControl();
        private readonly Button m_btnOK = new Button();
        private readonly Button m_btnCancel = new Button();

        public SettingsColumnsSelectionDlg()
        {
            Text = LocalizedStrings.SR.CsvOptionsDlg_SelCol;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(m_oListControl.Width, m_oListControl.Height + 40);

            m_oListControl.Location = new Point(0, 0);
            m_oListControl.FromList = SettingsHelper.SettingsColumnsAsLocalizedStringList();

            m_btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnOK.Location = new Point(ClientSize.Width - 170, ClientSize.Height - 32);
            m_btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.Location = new Point(ClientSize.Width - 85, ClientSize.Height - 32);

            Controls.Add(m_oListControl);
            Controls.Add(m_btnOK);
            Controls.Add(m_btnCancel);
            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;
        }

        public DualListEditControl ListControl
        {
            get { return m_oListControl; }
        }

        /// <summary>
        /// Shows the given columns as already chosen.
        /// </summary>
        public void SetPreselection(List<string> cColumns)
        {
            m_oListControl.SetPreSelectedList(cColumns);
        }
    }
}
