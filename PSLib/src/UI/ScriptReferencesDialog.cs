using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Edits the assemblies a relay's scripts reference: names typed in (e.g. System.Xml.dll) or
    /// files picked; after OK, References holds the list in its order.
    /// </summary>
    public class ScriptReferencesDialog : Form
    {
        private ListBox lstReferences;
        private TextBox txtReference;
        private Button btnAdd;
        private Button btnBrowse;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;

        public List<string> References
        {
            get
            {
                List<string> cReferences = new List<string>();
                foreach (string sReference in lstReferences.Items)
                    cReferences.Add(sReference);
                return cReferences;
            }
        }

        public ScriptReferencesDialog(List<string> cReferences)
        {
            InitializeComponent();
            foreach (string sReference in cReferences)
                lstReferences.Items.Add(sReference);
            UpdateButtons(null, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            lstReferences = new ListBox();
            txtReference = new TextBox();
            btnAdd = new Button();
            btnBrowse = new Button();
            btnRemove = new Button();
            btnOK = new Button();
            btnCancel = new Button();

            Text = "Script References";
            lstReferences.SetBounds(12, 12, 300, 180);
            lstReferences.SelectedIndexChanged += new EventHandler(UpdateButtons);
            txtReference.SetBounds(12, 200, 300, 24);
            txtReference.TextChanged += new EventHandler(UpdateButtons);
            btnAdd.Text = "Add";
            btnAdd.SetBounds(320, 199, 80, 26);
            btnAdd.Click += new EventHandler(btnAdd_Click);
            btnBrowse.Text = "Browse...";
            btnBrowse.SetBounds(320, 12, 80, 26);
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnRemove.Text = "Remove";
            btnRemove.SetBounds(320, 44, 80, 26);
            btnRemove.Click += new EventHandler(btnRemove_Click);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(239, 240, 75, 26);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(325, 240, 75, 26);

            Controls.AddRange(new Control[] { lstReferences, txtReference, btnAdd, btnBrowse, btnRemove, btnOK, btnCancel });
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(412, 278);
        }

        private void AddReference(string sReference)
        {
            sReference = sReference.Trim();
            if (sReference.Length > 0 && !lstReferences.Items.Contains(sReference))
                lstReferences.Items.Add(sReference);
        }

        private void btnAdd_Click(object oSender, EventArgs e)
        {
            AddReference(txtReference.Text);
            txtReference.Text = string.Empty;
        }

        private void btnBrowse_Click(object oSender, EventArgs e)
        {
            using (OpenFileDialog oDlg = new OpenFileDialog())
            {
                oDlg.Filter = "Assemblies (*.dll)|*.dll";
                oDlg.Multiselect = true;
                if (DialogResult.OK == oDlg.ShowDialog(this))
                    foreach (string sFile in oDlg.FileNames)
                        AddReference(sFile);
            }
        }

        private void btnRemove_Click(object oSender, EventArgs e)
        {
            if (lstReferences.SelectedIndex >= 0)
                lstReferences.Items.RemoveAt(lstReferences.SelectedIndex);
        }

        private void UpdateButtons(object oSender, EventArgs e)
        {
            btnAdd.Enabled = txtReference.Text.Trim().Length > 0;
            btnRemove.Enabled = lstReferences.SelectedIndex >= 0;
        }
    }
}
