using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Edits the sequence of phasors a relay's PMU reports: one row per phasor with its label and
    /// function, in reporting order. After OK, PhasorDescriptors holds the edited list; the
    /// relay's own list is left as it was.
    /// </summary>
    public class PmuPhasorSequenceDialog : Form
    {
        private DataGridView m_oGrid;
        private Button btnOK;
        private Button btnCancel;

        private List<PhasorDescriptor> m_cDescriptors = new List<PhasorDescriptor>();

        /// <summary>
        /// The edited phasors, in order; a row without a label is left out.
        /// </summary>
        public List<PhasorDescriptor> PhasorDescriptors
        {
            get { return m_cDescriptors; }
        }

        public PmuPhasorSequenceDialog(Relay oRelay)
        {
            InitializeComponent();
            Text = SR.DevParm_PmuPhasorSeq;

            // The function names are listed in the order PMUInfo shows them, item i for function
            // value i.
            StringCollection cNames = PMUInfo.GetPhasorFunctionNames(oRelay);
            DataGridViewComboBoxColumn oFunctionCol = (DataGridViewComboBoxColumn)m_oGrid.Columns[1];
            List<KeyValuePair<int, string>> cItems = new List<KeyValuePair<int, string>>();
            for (int ix = 0; ix < cNames.Count; ix++)
                cItems.Add(new KeyValuePair<int, string>(ix, cNames[ix]));
            oFunctionCol.DataSource = cItems;
            oFunctionCol.ValueMember = "Key";
            oFunctionCol.DisplayMember = "Value";

            foreach (PhasorDescriptor oDescriptor in oRelay.PMUInfo.PhasorDescriptors)
                m_oGrid.Rows.Add(oDescriptor.PhasorLabel, oDescriptor.PhasorFunctionInteger);

            btnOK.Click += new EventHandler(btnOK_Click);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_oGrid.EndEdit();
            m_cDescriptors = new List<PhasorDescriptor>();
            foreach (DataGridViewRow oRow in m_oGrid.Rows)
            {
                string sLabel = oRow.Cells[0].Value as string;
                if (oRow.IsNewRow || string.IsNullOrEmpty(sLabel))
                    continue;
                PhasorDescriptor oDescriptor = new PhasorDescriptor();
                oDescriptor.PhasorLabel = sLabel;
                oDescriptor.PhasorFunctionInteger = oRow.Cells[1].Value is int ? (int)oRow.Cells[1].Value : 0;
                m_cDescriptors.Add(oDescriptor);
            }
        }

        private void InitializeComponent()
        {
            m_oGrid = new DataGridView();
            btnOK = new Button();
            btnCancel = new Button();

            DataGridViewTextBoxColumn oLabelCol = new DataGridViewTextBoxColumn();
            oLabelCol.HeaderText = "Label";
            oLabelCol.Width = 180;
            DataGridViewComboBoxColumn oFunctionCol = new DataGridViewComboBoxColumn();
            oFunctionCol.HeaderText = "Function";
            oFunctionCol.Width = 120;
            oFunctionCol.ValueType = typeof(int);

            m_oGrid.Columns.Add(oLabelCol);
            m_oGrid.Columns.Add(oFunctionCol);
            m_oGrid.AllowUserToAddRows = true;
            m_oGrid.AllowUserToDeleteRows = true;
            m_oGrid.RowHeadersWidth = 30;
            m_oGrid.Dock = DockStyle.Fill;
            m_oGrid.BackgroundColor = Color.AliceBlue;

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

            Controls.Add(m_oGrid);
            Controls.Add(oButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 300);
        }
    }
}
