using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
    partial class EVROVIAWebUploadResultsDlg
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
          this.lblSuccesses = new System.Windows.Forms.Label();
          this.lblFailures = new System.Windows.Forms.Label();
          this.btnOK = new System.Windows.Forms.Button();
          this.lbSuccess = new System.Windows.Forms.ListBox();
          this.lbFailure = new System.Windows.Forms.ListBox();
          this.SuspendLayout();
          // 
          // lblSuccesses
          // 
          this.lblSuccesses.AutoSize = true;
          this.lblSuccesses.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblSuccesses.ForeColor = System.Drawing.Color.DarkBlue;
          this.lblSuccesses.Location = new System.Drawing.Point(3, 16);
          this.lblSuccesses.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
          this.lblSuccesses.Name = "lblSuccesses";
          this.lblSuccesses.Size = new System.Drawing.Size(236, 24);
          this.lblSuccesses.TabIndex = 2;
          this.lblSuccesses.Text = "$Successful Operations";
          // 
          // lblFailures
          // 
          this.lblFailures.AutoSize = true;
          this.lblFailures.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblFailures.ForeColor = System.Drawing.Color.DarkBlue;
          this.lblFailures.Location = new System.Drawing.Point(3, 301);
          this.lblFailures.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
          this.lblFailures.Name = "lblFailures";
          this.lblFailures.Size = new System.Drawing.Size(188, 24);
          this.lblFailures.TabIndex = 4;
          this.lblFailures.Text = "$Failed Operations";
          // 
          // btnOK
          // 
          this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.btnOK.Location = new System.Drawing.Point(851, 607);
          this.btnOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
          this.btnOK.Name = "btnOK";
          this.btnOK.Size = new System.Drawing.Size(100, 28);
          this.btnOK.TabIndex = 5;
          this.btnOK.Text = "$OK";
          this.btnOK.UseVisualStyleBackColor = true;
          // 
          // lbSuccess
          // 
          this.lbSuccess.BackColor = System.Drawing.Color.FloralWhite;
          this.lbSuccess.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbSuccess.ForeColor = System.Drawing.SystemColors.WindowText;
          this.lbSuccess.FormattingEnabled = true;
          this.lbSuccess.HorizontalScrollbar = true;
          this.lbSuccess.ItemHeight = 17;
          this.lbSuccess.Location = new System.Drawing.Point(7, 44);
          this.lbSuccess.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
          this.lbSuccess.Name = "lbSuccess";
          this.lbSuccess.SelectionMode = System.Windows.Forms.SelectionMode.None;
          this.lbSuccess.Size = new System.Drawing.Size(972, 242);
          this.lbSuccess.TabIndex = 3;
          // 
          // lbFailure
          // 
          this.lbFailure.BackColor = System.Drawing.Color.FloralWhite;
          this.lbFailure.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbFailure.ForeColor = System.Drawing.SystemColors.WindowText;
          this.lbFailure.FormattingEnabled = true;
          this.lbFailure.HorizontalScrollbar = true;
          this.lbFailure.ItemHeight = 17;
          this.lbFailure.Location = new System.Drawing.Point(7, 329);
          this.lbFailure.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
          this.lbFailure.Name = "lbFailure";
          this.lbFailure.SelectionMode = System.Windows.Forms.SelectionMode.None;
          this.lbFailure.Size = new System.Drawing.Size(972, 259);
          this.lbFailure.TabIndex = 7;
          // 
          // EVROVIAWebUploadResultsDlg
          // 
          this.AcceptButton = this.btnOK;
          this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
          this.BackColor = System.Drawing.Color.AliceBlue;
          this.CancelButton = this.btnOK;
          this.ClientSize = new System.Drawing.Size(992, 660);
          this.Controls.Add(this.lbFailure);
          this.Controls.Add(this.lbSuccess);
          this.Controls.Add(this.btnOK);
          this.Controls.Add(this.lblFailures);
          this.Controls.Add(this.lblSuccesses);
          this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
          this.Name = "EVROVIAWebUploadResultsDlg";
          this.ShowInTaskbar = false;
          this.Text = "$EVROVIAWeb Upload Results";
          this.TopMost = true;
          this.ResumeLayout(false);
          this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSuccesses;
        private System.Windows.Forms.Label lblFailures;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListBox lbSuccess;
        private System.Windows.Forms.ListBox lbFailure;
    }
}
