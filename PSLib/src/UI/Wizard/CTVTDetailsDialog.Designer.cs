namespace Obsaro.PSLib.UI.Wizard
{
    partial class CTVTDetailsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.cmbOrientation = new System.Windows.Forms.ComboBox();
            this.grpType = new System.Windows.Forms.GroupBox();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbCtVt = new System.Windows.Forms.RadioButton();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.lblNomCurrent = new System.Windows.Forms.Label();
            this.txtNomCurrent = new Syncfusion.Windows.Forms.Tools.DoubleTextBox();
            this.lblNum = new System.Windows.Forms.Label();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlCenter.SuspendLayout();
            this.grpType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCurrent)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(255, 240, 225);
            this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCenter.Controls.Add(this.txtLabel);
            this.pnlCenter.Controls.Add(this.label2);
            this.pnlCenter.Controls.Add(this.label1);
            this.pnlCenter.Controls.Add(this.cmbOrientation);
            this.pnlCenter.Controls.Add(this.grpType);
            this.pnlCenter.Controls.Add(this.lblNomCurrent);
            this.pnlCenter.Controls.Add(this.txtNomCurrent);
            this.pnlCenter.Controls.Add(this.lblNum);
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.ForeColor = System.Drawing.Color.DarkRed;
            this.pnlCenter.Location = new System.Drawing.Point(37, 21);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(307, 255);
            this.pnlCenter.TabIndex = 16;
            // 
            // cmbOrientation
            // 
            this.cmbOrientation.FormattingEnabled = true;
            this.cmbOrientation.Location = new System.Drawing.Point(104, 181);
            this.cmbOrientation.Name = "cmbOrientation";
            this.cmbOrientation.Size = new System.Drawing.Size(162, 27);
            this.cmbOrientation.TabIndex = 48;
            // 
            // grpType
            // 
            this.grpType.Controls.Add(this.rbCustom);
            this.grpType.Controls.Add(this.rbCtVt);
            this.grpType.ForeColor = System.Drawing.Color.DarkRed;
            this.grpType.Location = new System.Drawing.Point(29, 16);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(247, 69);
            this.grpType.TabIndex = 46;
            this.grpType.TabStop = false;
            this.grpType.Text = "$Input Type";
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(110, 28);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(127, 23);
            this.rbCustom.TabIndex = 44;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "$Custom Base";
            this.rbCustom.UseVisualStyleBackColor = true;
            // 
            // rbCtVt
            // 
            this.rbCtVt.AutoSize = true;
            this.rbCtVt.Location = new System.Drawing.Point(17, 28);
            this.rbCtVt.Name = "rbCtVt";
            this.rbCtVt.Size = new System.Drawing.Size(56, 23);
            this.rbCtVt.TabIndex = 43;
            this.rbCtVt.TabStop = true;
            this.rbCtVt.Text = "$CT";
            this.rbCtVt.UseVisualStyleBackColor = true;
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new System.Drawing.Point(201, 102);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(65, 27);
            this.txtLabel.TabIndex = 45;
            // 
            // lblNomCurrent
            // 
            this.lblNomCurrent.Location = new System.Drawing.Point(27, 144);
            this.lblNomCurrent.Name = "lblNomCurrent";
            this.lblNomCurrent.Size = new System.Drawing.Size(167, 22);
            this.lblNomCurrent.TabIndex = 37;
            this.lblNomCurrent.Text = "$Nominal Current";
            this.lblNomCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNomCurrent
            // 
            this.txtNomCurrent.BackGroundColor = System.Drawing.SystemColors.Window;
            this.txtNomCurrent.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtNomCurrent.DoubleValue = 0D;
            this.txtNomCurrent.Location = new System.Drawing.Point(201, 142);
            this.txtNomCurrent.MaxValue = 500D;
            this.txtNomCurrent.Metrocolor = System.Drawing.Color.Empty;
            this.txtNomCurrent.MinimumSize = new System.Drawing.Size(14, 10);
            this.txtNomCurrent.MinMaxValidation = Syncfusion.Windows.Forms.Tools.MinMaxValidation.KeyPress;
            this.txtNomCurrent.MinValue = 0D;
            this.txtNomCurrent.Name = "txtNomCurrent";
            this.txtNomCurrent.NullString = "";
            this.txtNomCurrent.NumberDecimalDigits = 3;
            this.txtNomCurrent.Size = new System.Drawing.Size(65, 27);
            this.txtNomCurrent.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtNomCurrent.TabIndex = 35;
            this.txtNomCurrent.Text = "0.000";
            this.txtNomCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblNum
            // 
            this.lblNum.Location = new System.Drawing.Point(41, 104);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(153, 23);
            this.lblNum.TabIndex = 20;
            this.lblNum.Text = "$CT/VT Number";
            this.lblNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(217, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(101, 300);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(265, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 19);
            this.label1.TabIndex = 49;
            this.label1.Text = "*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 7.841584F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(12, 228);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 14);
            this.label2.TabIndex = 50;
            this.label2.Text = "* $Spaces not allowed";
            // 
            // CTVTDetailsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(223, 227, 239);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 349);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlCenter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CTVTDetailsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$Input Configuration - <element> ";
            this.pnlCenter.ResumeLayout(false);
            this.pnlCenter.PerformLayout();
            this.grpType.ResumeLayout(false);
            this.grpType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNomCurrent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Label lblNomCurrent;
        private Syncfusion.Windows.Forms.Tools.DoubleTextBox txtNomCurrent;
        private System.Windows.Forms.Label lblNum;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private System.Windows.Forms.TextBox txtLabel;
        private System.Windows.Forms.GroupBox grpType;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.RadioButton rbCtVt;
        private System.Windows.Forms.ComboBox cmbOrientation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
