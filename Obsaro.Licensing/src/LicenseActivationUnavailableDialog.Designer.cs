namespace Obsaro.Licensing
{
    partial class LicenseActivationUnavailableDialog
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblContentText;
        private System.Windows.Forms.Button btnTryAgain;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.Button btnQuit;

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
			this.lblContentText		= new System.Windows.Forms.Label();
			this.btnTryAgain		= new System.Windows.Forms.Button();
			this.btnManual			= new System.Windows.Forms.Button();
			this.btnQuit			= new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblContentText
			// 
			this.lblContentText.Font		= new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblContentText.ForeColor	= System.Drawing.Color.Navy;
			this.lblContentText.Location	= new System.Drawing.Point(15, 15);
			this.lblContentText.Name		= "lblContentText";
			this.lblContentText.Size		= new System.Drawing.Size(470, 70);
			this.lblContentText.TabIndex	= 0;
			this.lblContentText.Text		= "The license server cannot be reached. Try again, activate manually, or quit.";
			// 
			// btnTryAgain
			// 
			this.btnTryAgain.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnTryAgain.ForeColor		= System.Drawing.Color.Navy;
			this.btnTryAgain.Location		= new System.Drawing.Point(15, 95);
			this.btnTryAgain.Name			= "btnTryAgain";
			this.btnTryAgain.Size			= new System.Drawing.Size(145, 32);
			this.btnTryAgain.TabIndex		= 1;
			this.btnTryAgain.Text			= "Try again";
			this.btnTryAgain.UseVisualStyleBackColor = false;
			// 
			// btnManual
			// 
			this.btnManual.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnManual.ForeColor		= System.Drawing.Color.Navy;
			this.btnManual.Location			= new System.Drawing.Point(177, 95);
			this.btnManual.Name				= "btnManual";
			this.btnManual.Size				= new System.Drawing.Size(145, 32);
			this.btnManual.TabIndex			= 2;
			this.btnManual.Text				= "Activate manually";
			this.btnManual.UseVisualStyleBackColor = false;
			// 
			// btnQuit
			// 
			this.btnQuit.BackColor			= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnQuit.DialogResult		= System.Windows.Forms.DialogResult.Cancel;
			this.btnQuit.ForeColor			= System.Drawing.Color.Navy;
			this.btnQuit.Location			= new System.Drawing.Point(340, 95);
			this.btnQuit.Name				= "btnQuit";
			this.btnQuit.Size				= new System.Drawing.Size(145, 32);
			this.btnQuit.TabIndex			= 3;
			this.btnQuit.Text				= "Quit";
			this.btnQuit.UseVisualStyleBackColor = false;
			// 
			// LicenseActivationUnavailableDialog
			// 
			this.AutoScaleMode				= System.Windows.Forms.AutoScaleMode.None;
			this.BackColor					= System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.CancelButton				= this.btnQuit;
			this.ClientSize					= new System.Drawing.Size(500, 145);
			this.Controls.Add(this.lblContentText);
			this.Controls.Add(this.btnTryAgain);
			this.Controls.Add(this.btnManual);
			this.Controls.Add(this.btnQuit);
			this.Font						= new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor					= System.Drawing.Color.Navy;
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "LicenseActivationUnavailableDialog";
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text						= " ";
			this.TopMost					= true;
			this.ResumeLayout(false);
        }
        #endregion
    }
}
