using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.UI;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// 013's dual list editor in a dialog: items move between the "from" and the "to" list; after
    /// OK, ToList holds the chosen items in their order.
    /// </summary>
    public class DualListEditDialog : Form
    {
        private DualListEditControl m_oCtrl;
        private Button btnOK;
        private Button btnCancel;

        public string FromListTitle
        {
            get { return m_oCtrl.FromListTitle; }
            set { m_oCtrl.FromListTitle = value; }
        }

        public string ToListTitle
        {
            get { return m_oCtrl.ToListTitle; }
            set { m_oCtrl.ToListTitle = value; }
        }

        public string DialogTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public List<string> FromList
        {
            set { m_oCtrl.FromList = value; }
        }

        public List<string> ToList
        {
            get { return m_oCtrl.ToList; }
            set { m_oCtrl.ToList = value; }
        }

        public DualListEditDialog()
        {
            m_oCtrl = new DualListEditControl();
            btnOK = new Button();
            btnCancel = new Button();

            m_oCtrl.Dock = DockStyle.Fill;
            FlowLayoutPanel oButtons = new FlowLayoutPanel();
            oButtons.FlowDirection = FlowDirection.RightToLeft;
            oButtons.Dock = DockStyle.Bottom;
            oButtons.Height = 36;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            oButtons.Controls.Add(btnCancel);
            oButtons.Controls.Add(btnOK);

            Controls.Add(m_oCtrl);
            Controls.Add(oButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(Math.Max(m_oCtrl.Width, 420), m_oCtrl.Height + oButtons.Height);
        }
    }
}
