namespace Obsaro.F6.UI
{
    partial class ReportStylingControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpStyling = new System.Windows.Forms.GroupBox();
            this.lblMime = new System.Windows.Forms.Label();
            this.chkSkipPg1Footer = new System.Windows.Forms.CheckBox();
            this.btnBrowseIcon = new System.Windows.Forms.Button();
            this.lblIconFile = new System.Windows.Forms.Label();
            this.txtIconFile = new System.Windows.Forms.TextBox();
            this.chkSkipPg1Header = new System.Windows.Forms.CheckBox();
            this.lblFooter = new System.Windows.Forms.Label();
            this.txtFooter = new System.Windows.Forms.TextBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtHeader = new System.Windows.Forms.TextBox();
            this.btnBrowseTemplate = new System.Windows.Forms.Button();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.lblFootnote = new System.Windows.Forms.Label();
            this.grpStyling.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpStyling
            // 
            this.grpStyling.BackColor = System.Drawing.Color.Transparent;
            this.grpStyling.Controls.Add(this.lblMime);
            this.grpStyling.Controls.Add(this.chkSkipPg1Footer);
            this.grpStyling.Controls.Add(this.btnBrowseIcon);
            this.grpStyling.Controls.Add(this.lblIconFile);
            this.grpStyling.Controls.Add(this.txtIconFile);
            this.grpStyling.Controls.Add(this.chkSkipPg1Header);
            this.grpStyling.Controls.Add(this.lblFooter);
            this.grpStyling.Controls.Add(this.txtFooter);
            this.grpStyling.Controls.Add(this.lblHeader);
            this.grpStyling.Controls.Add(this.txtHeader);
            this.grpStyling.Controls.Add(this.btnBrowseTemplate);
            this.grpStyling.Controls.Add(this.cmbTemplate);
            this.grpStyling.Controls.Add(this.lblTemplate);
            this.grpStyling.Location = new System.Drawing.Point(0, 0);
            this.grpStyling.Name = "grpStyling";
            this.grpStyling.Size = new System.Drawing.Size(575, 293);
            this.grpStyling.TabIndex = 1;
            this.grpStyling.TabStop = false;
            this.grpStyling.Text = "$Styling";
            // 
            // lblMime
            // 
            this.lblMime.Font = new System.Drawing.Font("Tahoma", 7.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMime.Location = new System.Drawing.Point(169, 200);
            this.lblMime.Name = "lblMime";
            this.lblMime.Size = new System.Drawing.Size(321, 19);
            this.lblMime.TabIndex = 11;
            this.lblMime.Text = "(*.gif, *.bmp, *.jpeg, *.png, *.ico, *.tiff)";
            // 
            // chkSkipPg1Footer
            // 
            this.chkSkipPg1Footer.AutoSize = true;
            this.chkSkipPg1Footer.Location = new System.Drawing.Point(163, 134);
            this.chkSkipPg1Footer.Name = "chkSkipPg1Footer";
            this.chkSkipPg1Footer.Size = new System.Drawing.Size(144, 17);
            this.chkSkipPg1Footer.TabIndex = 7;
            this.chkSkipPg1Footer.Text = "$Skip footer on first page";
            this.chkSkipPg1Footer.UseVisualStyleBackColor = true;
            // 
            // btnBrowseIcon
            // 
            this.btnBrowseIcon.Enabled = false;
            this.btnBrowseIcon.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseIcon.Location = new System.Drawing.Point(511, 175);
            this.btnBrowseIcon.Name = "btnBrowseIcon";
            this.btnBrowseIcon.Size = new System.Drawing.Size(30, 21);
            this.btnBrowseIcon.TabIndex = 10;
            this.btnBrowseIcon.Text = "•••";
            this.btnBrowseIcon.UseVisualStyleBackColor = true;
            // 
            // lblIconFile
            // 
            this.lblIconFile.Location = new System.Drawing.Point(24, 175);
            this.lblIconFile.Name = "lblIconFile";
            this.lblIconFile.Size = new System.Drawing.Size(131, 19);
            this.lblIconFile.TabIndex = 8;
            this.lblIconFile.Text = "$Icon file";
            this.lblIconFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtIconFile
            // 
            this.txtIconFile.Location = new System.Drawing.Point(161, 174);
            this.txtIconFile.Name = "txtIconFile";
            this.txtIconFile.Size = new System.Drawing.Size(344, 20);
            this.txtIconFile.TabIndex = 9;
            // 
            // chkSkipPg1Header
            // 
            this.chkSkipPg1Header.AutoSize = true;
            this.chkSkipPg1Header.Checked = true;
            this.chkSkipPg1Header.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSkipPg1Header.Location = new System.Drawing.Point(163, 104);
            this.chkSkipPg1Header.Name = "chkSkipPg1Header";
            this.chkSkipPg1Header.Size = new System.Drawing.Size(150, 17);
            this.chkSkipPg1Header.TabIndex = 6;
            this.chkSkipPg1Header.Text = "$Skip header on first page";
            this.chkSkipPg1Header.UseVisualStyleBackColor = true;
            // 
            // lblFooter
            // 
            this.lblFooter.Location = new System.Drawing.Point(24, 71);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.Size = new System.Drawing.Size(131, 19);
            this.lblFooter.TabIndex = 4;
            this.lblFooter.Text = "$Footer";
            this.lblFooter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFooter
            // 
            this.txtFooter.Location = new System.Drawing.Point(161, 70);
            this.txtFooter.Name = "txtFooter";
            this.txtFooter.Size = new System.Drawing.Size(380, 20);
            this.txtFooter.TabIndex = 5;
            // 
            // lblHeader
            // 
            this.lblHeader.Location = new System.Drawing.Point(24, 37);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(131, 19);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "$Header";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHeader
            // 
            this.txtHeader.Location = new System.Drawing.Point(161, 36);
            this.txtHeader.Name = "txtHeader";
            this.txtHeader.Text = "   ";
            this.txtHeader.Size = new System.Drawing.Size(380, 20);
            this.txtHeader.TabIndex = 3;
            // 
            // btnBrowseTemplate
            // 
            this.btnBrowseTemplate.Enabled = false;
            this.btnBrowseTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseTemplate.Location = new System.Drawing.Point(511, 234);
            this.btnBrowseTemplate.Name = "btnBrowseTemplate";
            this.btnBrowseTemplate.Size = new System.Drawing.Size(30, 21);
            this.btnBrowseTemplate.TabIndex = 14;
            this.btnBrowseTemplate.Text = "•••";
            this.btnBrowseTemplate.UseVisualStyleBackColor = true;
            this.btnBrowseTemplate.Visible = false;
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.Enabled = false;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Items.AddRange(new object[] {
            "$Obsaro Default NERC/FERC",
            "$Obsaro Default"});
            this.cmbTemplate.Location = new System.Drawing.Point(161, 232);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(344, 21);
            this.cmbTemplate.TabIndex = 13;
            this.cmbTemplate.Visible = false;
            // 
            // lblTemplate
            // 
            this.lblTemplate.Enabled = false;
            this.lblTemplate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.lblTemplate.Location = new System.Drawing.Point(19, 232);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(138, 21);
            this.lblTemplate.TabIndex = 12;
            this.lblTemplate.Text = "$Report Template";
            this.lblTemplate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTemplate.Visible = false;
            // 
            // lblFootnote
            // 
            this.lblFootnote.AutoSize = true;
            this.lblFootnote.ForeColor = System.Drawing.Color.Blue;
            this.lblFootnote.Location = new System.Drawing.Point(16, 298);
            this.lblFootnote.Name = "lblFootnote";
            this.lblFootnote.Size = new System.Drawing.Size(158, 13);
            this.lblFootnote.TabIndex = 40;
            this.lblFootnote.Text = "$* Leave blank for default value";
            // 
            // ReportStylingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblFootnote);
            this.Controls.Add(this.grpStyling);
            this.Name = "ReportStylingControl";
            this.Size = new System.Drawing.Size(582, 321);
            this.grpStyling.ResumeLayout(false);
            this.grpStyling.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private System.Windows.Forms.GroupBox grpStyling;
        private System.Windows.Forms.Label lblMime;
        private System.Windows.Forms.CheckBox chkSkipPg1Footer;
        private System.Windows.Forms.Button btnBrowseIcon;
        private System.Windows.Forms.Label lblIconFile;
        private System.Windows.Forms.TextBox txtIconFile;
        private System.Windows.Forms.CheckBox chkSkipPg1Header;
        private System.Windows.Forms.Label lblFooter;
        private System.Windows.Forms.TextBox txtFooter;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtHeader;
        private System.Windows.Forms.Button btnBrowseTemplate;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Label lblFootnote;
    }
}
