/*
 * Lets the user edit one picklist, identified by code, on a clone taken from the preference
 * metadata, so the stored picklist stays untouched while the dialog is open. The embedded editor
 * works directly on that clone. When the form closes with OK and the clone differs from what the
 * preferences hold, the clone replaces the stored picklist and the picklists are saved; Cancel, or
 * an unchanged clone, writes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Metadata;
using Obsaro.UI.Shared;
using Obsaro.F6.Preferences;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Enable a user to create, delete and edit locally maintained picklists.
    /// The selected picklist is read from the preferences but changes are written out only
    /// if they are accepted by the user.
    /// </summary>
    public class EditPicklistDialog : Form
    {
        private string m_sPicklistCode;
        private SessionF6Preferences m_oPrefs;
        private Picklist m_oWorkingPicklist;

        /// <summary>
        /// EnsurePicklist is used so a code with no picklist still yields one to edit, and the
        /// clone is kept in m_oWorkingPicklist so OnClosed can compare it. IsAdminEditor is reset
        /// to false here, overriding the true set by InitializeComponent, which must therefore run
        /// first.
        /// </summary>
        public EditPicklistDialog(string sCode, SessionF6Preferences oPrefs, string sourceValue = null)
        {
            InitializeComponent();
            InitializeLiterals();

            m_sPicklistCode = sCode;
            m_oPrefs = oPrefs;
            this.picklistEditControl1.IsAdminEditor = false;
            this.picklistEditControl1.AllowLocalEdits = true;
            this.picklistEditControl1.Picklist = m_oWorkingPicklist = (Picklist)(m_oPrefs.F6Metadata.EnsurePicklist(m_sPicklistCode)).Clone();
            this.picklistEditControl1.SourceValue = sourceValue;
        }

        #region public properties
        public PicklistItem SelectedItem
        {
            get
            {
                return this.picklistEditControl1.SelectedPicklistItem;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Runs after the base close, so DialogResult is final: OK comes from btnOK or the Enter
        /// key, Cancel from btnCancel or Escape. Comparing with the stored copy avoids a save when
        /// nothing changed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // save it only if the user accepted the change
            Picklist oPl = m_oPrefs.F6Metadata.GetPicklist(m_sPicklistCode); // get it in the prefs as it is
            if (DialogResult == DialogResult.OK && !m_oWorkingPicklist.IsEqual(oPl))
            {
                // store it in the prefs
                m_oPrefs.F6Metadata.PutPicklist(m_sPicklistCode, m_oWorkingPicklist);
                m_oPrefs.SavePicklists();
            }
        }

        private void InitializeLiterals()
        {
            this.btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            this.btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion Overrides

        #region Windows Form Designer generated code
        private IContainer components;
        private SaveFileDialog saveFileDialog1;
        private ImageList imageList1;
        private ToolTip toolTip1;
        private PicklistItemEditor picklistEditControl1;
        private HintPanelButton btnCancel;
        private HintPanelButton btnOK;
        private Label label1;

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditPicklistDialog));
            this.saveFileDialog1 = new SaveFileDialog();
            this.imageList1 = new ImageList(this.components);
            this.toolTip1 = new ToolTip(this.components);
            this.picklistEditControl1 = new PicklistItemEditor();
            this.btnCancel = new HintPanelButton(this.components);
            this.btnOK = new HintPanelButton(this.components);
            this.label1 = new Label();
            this.SuspendLayout();
            //
            // imageList1
            //
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "20x20ellipse.bmp");
            //
            // picklistEditControl1
            //
            this.picklistEditControl1.BackColor = Color.AliceBlue;
            this.picklistEditControl1.Font = new Font("Microsoft Sans Serif", 9.267326f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.picklistEditControl1.IsAdminEditor = true;
            this.picklistEditControl1.Location = new Point(48, 30);
            this.picklistEditControl1.Name = "picklistEditControl1";
            this.picklistEditControl1.Picklist = null;
            this.picklistEditControl1.SelectedPicklistItem = null;
            this.picklistEditControl1.Size = new Size(481, 314);
            this.picklistEditControl1.TabIndex = 0;
            //
            // btnCancel
            //
            this.btnCancel.BackColor = Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Tahoma", 9.980198f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.DarkBlue;
            this.btnCancel.Location = new Point(364, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 30);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            //
            // btnOK
            //
            this.btnOK.BackColor = Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Font = new Font("Tahoma", 9.980198f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = Color.DarkBlue;
            this.btnOK.Location = new Point(239, 360);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(100, 30);
            this.btnOK.TabIndex = 39;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = false;
            //
            // label1
            //
            this.label1.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(255, 128, 0);
            this.label1.Location = new Point(6, 347);
            this.label1.Name = "label1";
            this.label1.Size = new Size(208, 64);
            this.label1.TabIndex = 41;
            this.label1.Text = "NB: size the inner control so its apply && revert buttons don't show";
            this.label1.Visible = false;
            //
            // EditPicklistDialog
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(577, 420);
            this.Controls.Add(this.picklistEditControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPicklistDialog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
