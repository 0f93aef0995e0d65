/*
 * Returns a characteristic family name chosen by the user. The usage passed to the constructor
 * picks the input. New shows a free text box. CopyTo and MoveTo hide it and fill a combo box with
 * the name of every family in the characteristics library. Family reads the visible control, and
 * OnClosing checks it when the dialog closes with OK.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Shared = CysaRo;

#endregion

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Asks for a characteristic family name. New takes a typed name; CopyTo and MoveTo pick one of
    /// the library's families.
    /// </summary>
    public class CharacteristicQueryFamilyDlg : Form
    {


        /// <summary>
        /// Set once in the constructor and never changed, so Family always reads the same control
        /// for the dialog's lifetime.
        /// </summary>
        private EUsage m_eUsage;

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private System.Windows.Forms.Label lblFamily;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.TextBox txtFamily;
        private System.Windows.Forms.ComboBox cmbFamily;


        public string Family
        {
            get
            {
                // CopyTo and MoveTo read the combo box and New reads the text box, so only the
                // visible control is consulted.
                if (m_eUsage != EUsage.New)
                {
                    return cmbFamily.Text;
                }

                return txtFamily.Text;
            }
        }


        /// <summary>
        /// InitializeComponent must run before IntializeLiterals and the layout steps below,
        /// because it creates the controls they write to.
        /// </summary>
        public CharacteristicQueryFamilyDlg(EUsage eUsage)
        {
            m_eUsage = eUsage;
            InitializeComponent();
            IntializeLiterals(eUsage);

            // Both modes show their input at the same spot, the text box position.
            cmbFamily.Location = txtFamily.Location;

            if (eUsage == EUsage.New)
            {
                cmbFamily.Visible = false;
            }
            else
            {
                txtFamily.Visible = false;

                foreach (CharacteristicFamily fam in DeviceFunctionBase.CharacteristicsLibrary.CharacteristicFamilies)
                {
                    cmbFamily.Items.Add(fam.Name);
                }
                // Preselects the first family, so OK with no change returns that name.
                cmbFamily.SelectedIndex = 0;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Refresh();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Only OK is validated and Cancel always closes. A blank or whitespace-only name keeps
            // the dialog open and shows the error label.
            if (DialogResult == DialogResult.OK)
            {
                if (String.IsNullOrWhiteSpace(Family))
                {
                    // The chained assignment cancels the close and shows the error. Nothing in the
                    // dialog hides the label again, so it stays visible after a later valid entry.
                    e.Cancel = lblError.Visible = true;
                }
            }
        }

        /// <summary>
        /// Replaces the designer's "$" placeholder texts with localized strings.
        /// </summary>
        private void IntializeLiterals(EUsage eType)
        {
            this.Text = eType == EUsage.New ? 
                                LocalizedStrings.SR.QueryFamilyDlg_TitleNew : 
                                LocalizedStrings.SR.QueryFamilyDlg_TitleMoveCopy;

            // Any usage other than MoveTo and New gets the copy label.
            this.lblFamily.Text = eType == EUsage.MoveTo ?  
                                    LocalizedStrings.SR.QueryFamilyDlg_LabelMoveTo : 
                                    (eType == EUsage.New ? 
                                        LocalizedStrings.SR.QueryFamilyDlg_LabelNew : 
                                        LocalizedStrings.SR.QueryFamilyDlg_LabelCopyTo);

            this.lblError.Text = LocalizedStrings.SR.QueryFamily_Missing;
            this.btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            this.btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
        }

        /// <summary>
        /// The container also owns both buttons, since they were constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The combo box's designed position at (33, 86) is overridden in the constructor with the
        /// text box's (33, 57).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.cmbFamily = new System.Windows.Forms.ComboBox();
            this.lblError = new System.Windows.Forms.Label();
            this.txtFamily = new System.Windows.Forms.TextBox();
            this.lblFamily = new System.Windows.Forms.Label();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).BeginInit();
            this.pnlGradient.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGradient
            // 
            this.pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(224, 232, 239), System.Drawing.Color.AliceBlue);
            this.pnlGradient.Controls.Add(this.cmbFamily);
            this.pnlGradient.Controls.Add(this.lblError);
            this.pnlGradient.Controls.Add(this.txtFamily);
            this.pnlGradient.Controls.Add(this.lblFamily);
            this.pnlGradient.Controls.Add(this.btnCancel);
            this.pnlGradient.Controls.Add(this.btnOK);
            this.pnlGradient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGradient.Location = new System.Drawing.Point(0, 0);
            this.pnlGradient.Name = "pnlGradient";
            this.pnlGradient.Size = new System.Drawing.Size(347, 172);
            this.pnlGradient.TabIndex = 0;
            // 
            // cmbFamily
            // 
            this.cmbFamily.FormattingEnabled = true;
            this.cmbFamily.Location = new System.Drawing.Point(33, 86);
            this.cmbFamily.Name = "cmbFamily";
            this.cmbFamily.Size = new System.Drawing.Size(276, 22);
            this.cmbFamily.TabIndex = 2;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblError.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblError.Location = new System.Drawing.Point(4, 151);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(84, 13);
            this.lblError.TabIndex = 5;
            this.lblError.Text = "* Required data";
            this.lblError.Visible = false;
            // 
            // txtFamily
            // 
            this.txtFamily.Location = new System.Drawing.Point(33, 57);
            this.txtFamily.Name = "txtFamily";
            this.txtFamily.Size = new System.Drawing.Size(276, 22);
            this.txtFamily.TabIndex = 1;
            // 
            // lblFamily
            // 
            this.lblFamily.AutoSize = true;
            this.lblFamily.BackColor = System.Drawing.Color.Transparent;
            this.lblFamily.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFamily.Location = new System.Drawing.Point(33, 28);
            this.lblFamily.Name = "lblFamily";
            this.lblFamily.Size = new System.Drawing.Size(239, 17);
            this.lblFamily.TabIndex = 0;
            this.lblFamily.Text = "$Enter new characteristic family name";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(224, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(125, 122);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // CharacteristicQueryFamilyDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(347, 172);
            this.Controls.Add(this.pnlGradient);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CharacteristicQueryFamilyDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$New Manufacturer Name";
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).EndInit();
            this.pnlGradient.ResumeLayout(false);
            this.pnlGradient.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Chooses the input control, the title and the label text.
        /// </summary>
        public enum EUsage
        {
            New,
            CopyTo,
            MoveTo
        }
    }
}
