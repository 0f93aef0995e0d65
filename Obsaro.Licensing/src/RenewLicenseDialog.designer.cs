using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Obsaro.Licensing
{
    partial class RenewLicenseDialog
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel pnlNorth;
        private System.Windows.Forms.Panel pnlLogo;
        private System.Windows.Forms.Label lblHeader1;
        private System.Windows.Forms.Panel pnlSouth;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Label lblHeader2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtNewLicense;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.CheckBox chkRemind;
        private System.Windows.Forms.Button btnCancel;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager	resources = new System.ComponentModel.ComponentResourceManager(typeof(RenewLicenseDialog));

			this.pnlNorth			= new System.Windows.Forms.Panel();
			this.lblHeader1			= new System.Windows.Forms.Label();
			this.pnlLogo			= new System.Windows.Forms.Panel();
			this.pnlSouth			= new System.Windows.Forms.Panel();
			this.pnlCenter			= new System.Windows.Forms.Panel();
			this.chkRemind			= new System.Windows.Forms.CheckBox();
			this.btnCancel			= new System.Windows.Forms.Button();
			this.lblHeader2			= new System.Windows.Forms.Label();
			this.groupBox1			= new System.Windows.Forms.GroupBox();
			this.txtNewLicense		= new System.Windows.Forms.TextBox();
			this.btnApply			= new System.Windows.Forms.Button();
			this.pnlNorth.SuspendLayout();
			this.pnlSouth.SuspendLayout();
			this.pnlCenter.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNorth
			// 
			this.pnlNorth.BorderStyle		= System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlNorth.Controls.Add(this.lblHeader1);
			this.pnlNorth.Controls.Add(this.pnlLogo);
			this.pnlNorth.Dock				= System.Windows.Forms.DockStyle.Top;
			this.pnlNorth.Location			= new System.Drawing.Point(0, 0);
			this.pnlNorth.Name				= "pnlNorth";
			this.pnlNorth.Size				= new System.Drawing.Size(948, 79);
			this.pnlNorth.TabIndex			= 50;
			// 
			// lblHeader1
			// 
			this.lblHeader1.Font			= new System.Drawing.Font("Tahoma", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader1.ForeColor		= System.Drawing.Color.Navy;
			this.lblHeader1.Location		= new System.Drawing.Point(11, 0);
			this.lblHeader1.Name			= "lblHeader1";
			this.lblHeader1.Padding			= new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.lblHeader1.Size			= new System.Drawing.Size(775, 78);
			this.lblHeader1.TabIndex		= 52;
			this.lblHeader1.Text			= "$The license for {0} expires in {1} days. [Can this get any larger.]";
			this.lblHeader1.TextAlign		= System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlLogo
			// 
			this.pnlLogo.BackgroundImage		= ((System.Drawing.Image)(resources.GetObject("pnlLogo.BackgroundImage")));
			this.pnlLogo.BackgroundImageLayout	= System.Windows.Forms.ImageLayout.Zoom;
			this.pnlLogo.Dock				= System.Windows.Forms.DockStyle.Right;
			this.pnlLogo.Location			= new System.Drawing.Point(792, 0);
			this.pnlLogo.Name				= "pnlLogo";
			this.pnlLogo.Size				= new System.Drawing.Size(154, 77);
			this.pnlLogo.TabIndex			= 0;
			//
			// pnlSouth
			// 
			this.pnlSouth.BorderStyle		= System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlSouth.Controls.Add(this.pnlCenter);
			this.pnlSouth.Dock				= System.Windows.Forms.DockStyle.Fill;
			this.pnlSouth.Location			= new System.Drawing.Point(0, 79);
			this.pnlSouth.Name				= "pnlSouth";
			this.pnlSouth.Size				= new System.Drawing.Size(948, 420);
			this.pnlSouth.TabIndex			= 51;
			// 
			// pnlCenter 
			// 
			this.pnlCenter.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.pnlCenter.BorderStyle		= System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlCenter.Controls.Add(this.chkRemind);
			this.pnlCenter.Controls.Add(this.btnCancel);
			this.pnlCenter.Controls.Add(this.lblHeader2);
			this.pnlCenter.Controls.Add(this.groupBox1);
			this.pnlCenter.Controls.Add(this.btnApply);
			this.pnlCenter.Location			= new System.Drawing.Point(60, 39);
			this.pnlCenter.Name				= "pnlCenter";
			this.pnlCenter.Size				= new System.Drawing.Size(826, 341);
			this.pnlCenter.TabIndex			= 50;
			// 
			// chkRemind
			// 
			this.chkRemind.AutoSize			= true;
			this.chkRemind.Location			= new System.Drawing.Point(39, 281);
			this.chkRemind.Name				= "chkRemind";
			this.chkRemind.Size				= new System.Drawing.Size(269, 29);
			this.chkRemind.TabIndex			= 58;
			this.chkRemind.Text				= "$Remind me in {0} days.";
			this.chkRemind.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.AutoSize			= true;
			this.btnCancel.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnCancel.DialogResult		= System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font				= new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor		= System.Drawing.Color.Navy;
			this.btnCancel.Location			= new System.Drawing.Point(432, 175);
			this.btnCancel.Name				= "btnCancel";
			this.btnCancel.Size				= new System.Drawing.Size(231, 38);
			this.btnCancel.TabIndex			= 57;
			this.btnCancel.Text				= "$Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// lblHeader2
			// 
			this.lblHeader2.Font			= new System.Drawing.Font("Tahoma", 15.68317F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader2.ForeColor		= System.Drawing.Color.Navy;
			this.lblHeader2.Location		= new System.Drawing.Point(16, 18);
			this.lblHeader2.Name			= "lblHeader2";
			this.lblHeader2.Padding			= new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.lblHeader2.Size			= new System.Drawing.Size(783, 67);
			this.lblHeader2.TabIndex		= 56;
			this.lblHeader2.Text			= "$Please click Renew License to reconnect to the license server if you have extended your license.";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtNewLicense);
			this.groupBox1.Location			= new System.Drawing.Point(21, 78);
			this.groupBox1.Name				= "groupBox1";
			this.groupBox1.Size				= new System.Drawing.Size(784, 62);
			this.groupBox1.TabIndex			= 52;
			this.groupBox1.TabStop			= false;
			// 
			// txtNewLicense
			// 
			this.txtNewLicense.Font			= new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtNewLicense.Location		= new System.Drawing.Point(6, 23);
			this.txtNewLicense.Name			= "txtNewLicense";
			this.txtNewLicense.ReadOnly		= true;
			this.txtNewLicense.Size			= new System.Drawing.Size(772, 28);
			this.txtNewLicense.TabIndex		= 39;
			// 
			// btnApply
			// 
			this.btnApply.AutoSize			= true;
			this.btnApply.BackColor			= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnApply.DialogResult		= System.Windows.Forms.DialogResult.Yes;
			this.btnApply.Font				= new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnApply.ForeColor			= System.Drawing.Color.Navy;
			this.btnApply.Location			= new System.Drawing.Point(161, 175);
			this.btnApply.Name				= "btnApply";
			this.btnApply.Size				= new System.Drawing.Size(231, 38);
			this.btnApply.TabIndex			= 49;
			this.btnApply.Text				= "$Renew License";
			this.btnApply.UseVisualStyleBackColor = false;
			// 
			// RenewLicenseDialog
			// 
			this.AutoScaleMode				= System.Windows.Forms.AutoScaleMode.None;
			this.BackColor					= System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
			this.ClientSize					= new System.Drawing.Size(948, 499);
			this.ControlBox					= false;
			this.Controls.Add(this.pnlSouth);
			this.Controls.Add(this.pnlNorth);
			this.Font						= new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor					= System.Drawing.Color.Navy;
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "RenewLicenseDialog";
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text						= "<product>";
			this.pnlNorth.ResumeLayout(false);
			this.pnlSouth.ResumeLayout(false);
			this.pnlCenter.ResumeLayout(false);
			this.pnlCenter.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
