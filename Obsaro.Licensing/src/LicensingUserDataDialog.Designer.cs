namespace Obsaro.Licensing
{
    partial class LicensingUserDataDialog
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblHeader1;
        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private System.Windows.Forms.Button btnOK;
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
			this.lblHeader1			= new System.Windows.Forms.Label();
			this.tlpFields			= new System.Windows.Forms.TableLayoutPanel();
			this.btnOK				= new System.Windows.Forms.Button();
			this.btnCancel			= new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHeader1
			// 
			this.lblHeader1.Font			= new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader1.ForeColor		= System.Drawing.Color.Navy;
			this.lblHeader1.Location		= new System.Drawing.Point(15, 10);
			this.lblHeader1.Name			= "lblHeader1";
			this.lblHeader1.Size			= new System.Drawing.Size(470, 50);
			this.lblHeader1.TabIndex		= 0;
			this.lblHeader1.Text			= "Please register to activate the license. Fields marked * are required.";
			// 
			// tlpFields
			// 
			this.tlpFields.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.tlpFields.ColumnCount		= 2;
			this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
			this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpFields.Location			= new System.Drawing.Point(15, 65);
			this.tlpFields.Name				= "tlpFields";
			this.tlpFields.Padding			= new System.Windows.Forms.Padding(5);
			this.tlpFields.Size				= new System.Drawing.Size(470, 150);
			this.tlpFields.TabIndex			= 1;
			// 
			// btnOK
			// 
			this.btnOK.BackColor			= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnOK.ForeColor			= System.Drawing.Color.Navy;
			this.btnOK.Location				= new System.Drawing.Point(235, 230);
			this.btnOK.Name					= "btnOK";
			this.btnOK.Size					= new System.Drawing.Size(120, 32);
			this.btnOK.TabIndex				= 2;
			this.btnOK.Text					= "OK";
			this.btnOK.UseVisualStyleBackColor = false;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor		= System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnCancel.DialogResult		= System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ForeColor		= System.Drawing.Color.Navy;
			this.btnCancel.Location			= new System.Drawing.Point(365, 230);
			this.btnCancel.Name				= "btnCancel";
			this.btnCancel.Size				= new System.Drawing.Size(120, 32);
			this.btnCancel.TabIndex			= 3;
			this.btnCancel.Text				= "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// LicensingUserDataDialog
			// 
			this.AcceptButton				= this.btnOK;
			this.AutoScaleMode				= System.Windows.Forms.AutoScaleMode.None;
			this.BackColor					= System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
			this.CancelButton				= this.btnCancel;
			this.ClientSize					= new System.Drawing.Size(500, 280);
			this.Controls.Add(this.lblHeader1);
			this.Controls.Add(this.tlpFields);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font						= new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor					= System.Drawing.Color.Navy;
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "LicensingUserDataDialog";
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text						= "<product>";
			this.ResumeLayout(false);
        }
        #endregion
    }
}
