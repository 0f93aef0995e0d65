namespace Obsaro.Licensing
{
    partial class ManualActivationDialog
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblHeader1;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Label lblSendTo;
        private System.Windows.Forms.Button btnOK;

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
			this.lblHeader1			= new System.Windows.Forms.Label();
			this.txtFilePath		= new System.Windows.Forms.TextBox();
			this.lblSendTo			= new System.Windows.Forms.Label();
			this.btnOK				= new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHeader1
			// 
			this.lblHeader1.Font			= new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader1.ForeColor		= System.Drawing.Color.Navy;
			this.lblHeader1.Location		= new System.Drawing.Point(15, 15);
			this.lblHeader1.Name			= "lblHeader1";
			this.lblHeader1.Size			= new System.Drawing.Size(570, 25);
			this.lblHeader1.TabIndex		= 0;
			this.lblHeader1.Text			= "An activation request has been saved to:";
			// 
			// txtFilePath
			// 
			this.txtFilePath.Location		= new System.Drawing.Point(15, 45);
			this.txtFilePath.Name			= "txtFilePath";
			this.txtFilePath.ReadOnly		= true;
			this.txtFilePath.Size			= new System.Drawing.Size(570, 24);
			this.txtFilePath.TabIndex		= 1;
			// 
			// lblSendTo
			// 
			this.lblSendTo.ForeColor		= System.Drawing.Color.Navy;
			this.lblSendTo.Location			= new System.Drawing.Point(15, 80);
			this.lblSendTo.Name				= "lblSendTo";
			this.lblSendTo.Size				= new System.Drawing.Size(570, 130);
			this.lblSendTo.TabIndex			= 2;
			this.lblSendTo.Text				= "Send this file to {0}, or by mail to:\r\n{1}\r\nYou will receive your license code in return.";
			// 
			// btnOK
			// 
			this.btnOK.BackColor			= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnOK.DialogResult			= System.Windows.Forms.DialogResult.OK;
			this.btnOK.ForeColor			= System.Drawing.Color.Navy;
			this.btnOK.Location				= new System.Drawing.Point(465, 215);
			this.btnOK.Name					= "btnOK";
			this.btnOK.Size					= new System.Drawing.Size(120, 32);
			this.btnOK.TabIndex				= 3;
			this.btnOK.Text					= "OK";
			this.btnOK.UseVisualStyleBackColor = false;
			// 
			// ManualActivationDialog
			// 
			this.AcceptButton				= this.btnOK;
			this.AutoScaleMode				= System.Windows.Forms.AutoScaleMode.None;
			this.BackColor					= System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.ClientSize					= new System.Drawing.Size(600, 265);
			this.Controls.Add(this.lblHeader1);
			this.Controls.Add(this.txtFilePath);
			this.Controls.Add(this.lblSendTo);
			this.Controls.Add(this.btnOK);
			this.Font						= new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor					= System.Drawing.Color.Navy;
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "ManualActivationDialog";
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text						= " ";
			this.ResumeLayout(false);
        }
        #endregion
    }
}
