namespace Obsaro.Licensing
{
    partial class LicenseDialog
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlNorth;
        private System.Windows.Forms.Label lblHeader1;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Label lblHeader2;
        private System.Windows.Forms.TextBox txtLicense;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnTemporary;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.pnlNorth			= new System.Windows.Forms.Panel();
			this.lblHeader1			= new System.Windows.Forms.Label();
			this.pnlCenter			= new System.Windows.Forms.Panel();
			this.lblHeader2			= new System.Windows.Forms.Label();
			this.txtLicense			= new System.Windows.Forms.TextBox();
			this.lblContact			= new System.Windows.Forms.Label();
			this.btnApply			= new System.Windows.Forms.Button();
			this.btnTemporary		= new System.Windows.Forms.Button();
			this.btnCancel			= new System.Windows.Forms.Button();
			this.pnlNorth.SuspendLayout();
			this.pnlCenter.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNorth
			// 
			this.pnlNorth.BorderStyle		= System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlNorth.Controls.Add(this.lblHeader1);
			this.pnlNorth.Dock				= System.Windows.Forms.DockStyle.Top;
			this.pnlNorth.Location			= new System.Drawing.Point(0, 0);
			this.pnlNorth.Name				= "pnlNorth";
			this.pnlNorth.Size				= new System.Drawing.Size(700, 60);
			this.pnlNorth.TabIndex			= 50;
			// 
			// lblHeader1
			// 
			this.lblHeader1.Dock			= System.Windows.Forms.DockStyle.Fill;
			this.lblHeader1.Font			= new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader1.ForeColor		= System.Drawing.Color.Navy;
			this.lblHeader1.Name			= "lblHeader1";
			this.lblHeader1.Padding			= new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.lblHeader1.TabIndex		= 52;
			this.lblHeader1.Text			= "$<product> is not licensed.";
			this.lblHeader1.TextAlign		= System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlCenter
			// 
			this.pnlCenter.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.pnlCenter.BorderStyle		= System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCenter.Controls.Add(this.lblHeader2);
			this.pnlCenter.Controls.Add(this.txtLicense);
			this.pnlCenter.Controls.Add(this.lblContact);
			this.pnlCenter.Controls.Add(this.btnApply);
			this.pnlCenter.Controls.Add(this.btnTemporary);
			this.pnlCenter.Controls.Add(this.btnCancel);
			this.pnlCenter.Location			= new System.Drawing.Point(20, 75);
			this.pnlCenter.Name				= "pnlCenter";
			this.pnlCenter.Size				= new System.Drawing.Size(660, 300);
			this.pnlCenter.TabIndex			= 0;
			// 
			// lblHeader2
			// 
			this.lblHeader2.ForeColor		= System.Drawing.Color.Navy;
			this.lblHeader2.Location		= new System.Drawing.Point(15, 10);
			this.lblHeader2.Name			= "lblHeader2";
			this.lblHeader2.Size			= new System.Drawing.Size(630, 45);
			this.lblHeader2.TabIndex		= 1;
			this.lblHeader2.Text			= "Paste a license code, or enter a serial number or a temporary license key, then click Apply.";
			// 
			// txtLicense
			// 
			this.txtLicense.Font			= new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtLicense.Location		= new System.Drawing.Point(15, 60);
			this.txtLicense.Multiline		= true;
			this.txtLicense.Name			= "txtLicense";
			this.txtLicense.ScrollBars		= System.Windows.Forms.ScrollBars.Vertical;
			this.txtLicense.Size			= new System.Drawing.Size(630, 90);
			this.txtLicense.TabIndex		= 2;
			// 
			// lblContact
			// 
			this.lblContact.ForeColor		= System.Drawing.Color.Navy;
			this.lblContact.Location		= new System.Drawing.Point(15, 160);
			this.lblContact.Name			= "lblContact";
			this.lblContact.Size			= new System.Drawing.Size(630, 40);
			this.lblContact.TabIndex		= 3;
			this.lblContact.Text			= "To obtain a license, contact {0}.";
			// 
			// btnApply
			// 
			this.btnApply.BackColor			= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnApply.Font				= new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnApply.ForeColor			= System.Drawing.Color.Navy;
			this.btnApply.Location			= new System.Drawing.Point(15, 230);
			this.btnApply.Name				= "btnApply";
			this.btnApply.Size				= new System.Drawing.Size(150, 38);
			this.btnApply.TabIndex			= 4;
			this.btnApply.Text				= "Apply";
			this.btnApply.UseVisualStyleBackColor = false;
			// 
			// btnTemporary
			// 
			this.btnTemporary.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnTemporary.DialogResult	= System.Windows.Forms.DialogResult.OK;
			this.btnTemporary.Font			= new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnTemporary.ForeColor		= System.Drawing.Color.Navy;
			this.btnTemporary.Location		= new System.Drawing.Point(180, 230);
			this.btnTemporary.Name			= "btnTemporary";
			this.btnTemporary.Size			= new System.Drawing.Size(300, 38);
			this.btnTemporary.TabIndex		= 5;
			this.btnTemporary.Text			= "Continue temporary license ({0} days)";
			this.btnTemporary.UseVisualStyleBackColor = false;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnCancel.DialogResult		= System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font				= new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor		= System.Drawing.Color.Navy;
			this.btnCancel.Location			= new System.Drawing.Point(495, 230);
			this.btnCancel.Name				= "btnCancel";
			this.btnCancel.Size				= new System.Drawing.Size(150, 38);
			this.btnCancel.TabIndex			= 6;
			this.btnCancel.Text				= "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// LicenseDialog
			// 
			this.AcceptButton				= this.btnApply;
			this.AutoScaleMode				= System.Windows.Forms.AutoScaleMode.None;
			this.BackColor					= System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
			this.CancelButton				= this.btnCancel;
			this.ClientSize					= new System.Drawing.Size(700, 395);
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.pnlNorth);
			this.Font						= new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor					= System.Drawing.Color.Navy;
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "LicenseDialog";
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text						= "<product>";
			this.pnlNorth.ResumeLayout(false);
			this.pnlCenter.ResumeLayout(false);
			this.pnlCenter.PerformLayout();
			this.ResumeLayout(false);
        }
        #endregion
    }
}
