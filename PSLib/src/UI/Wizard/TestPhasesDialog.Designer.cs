namespace Obsaro.PSLib.UI.Wizard {
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using CysaRo.LocalizedStrings;
	using Obsaro.Pdf;
	using Obsaro.F6.Model.Wizard;
	using Obsaro.F6.Model;
	using Obsaro.F6.Preferences;

	public partial class TestPhasesDialog {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlCenter;
		private Obsaro.UI.Shared.HintPanelButton btnCancel;
		private Obsaro.UI.Shared.HintPanelButton btnOK;
		private System.Windows.Forms.CheckBox chkN;
		private System.Windows.Forms.CheckBox chkCN;
		private System.Windows.Forms.CheckBox chkAN;
		private System.Windows.Forms.CheckBox chkBN;
		private System.Windows.Forms.CheckBox chkABC;
		private System.Windows.Forms.CheckBox chkACB;
		private System.Windows.Forms.CheckBox chkCA;
		private System.Windows.Forms.CheckBox chkAB;
		private System.Windows.Forms.CheckBox chkBC;
		private System.Windows.Forms.CheckBox chkC;
		private System.Windows.Forms.CheckBox chkA;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.CheckBox chkB;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.chkN = new System.Windows.Forms.CheckBox();
            this.chkCN = new System.Windows.Forms.CheckBox();
            this.chkAN = new System.Windows.Forms.CheckBox();
            this.chkBN = new System.Windows.Forms.CheckBox();
            this.chkABC = new System.Windows.Forms.CheckBox();
            this.chkACB = new System.Windows.Forms.CheckBox();
            this.chkCA = new System.Windows.Forms.CheckBox();
            this.chkAB = new System.Windows.Forms.CheckBox();
            this.chkBC = new System.Windows.Forms.CheckBox();
            this.chkC = new System.Windows.Forms.CheckBox();
            this.chkA = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkB = new System.Windows.Forms.CheckBox();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.pnlCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCenter.Controls.Add(this.chkN);
            this.pnlCenter.Controls.Add(this.chkCN);
            this.pnlCenter.Controls.Add(this.chkAN);
            this.pnlCenter.Controls.Add(this.chkBN);
            this.pnlCenter.Controls.Add(this.chkABC);
            this.pnlCenter.Controls.Add(this.chkACB);
            this.pnlCenter.Controls.Add(this.chkCA);
            this.pnlCenter.Controls.Add(this.chkAB);
            this.pnlCenter.Controls.Add(this.chkBC);
            this.pnlCenter.Controls.Add(this.chkC);
            this.pnlCenter.Controls.Add(this.chkA);
            this.pnlCenter.Controls.Add(this.lblTitle);
            this.pnlCenter.Controls.Add(this.chkB);
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.ForeColor = System.Drawing.Color.DarkRed;
            this.pnlCenter.Location = new System.Drawing.Point(43, 21);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(431, 213);
            this.pnlCenter.TabIndex = 16;
            // 
            // chkN
            // 
            this.chkN.AutoSize = true;
            this.chkN.Location = new System.Drawing.Point(289, 155);
            this.chkN.Name = "chkN";
            this.chkN.Size = new System.Drawing.Size(39, 23);
            this.chkN.TabIndex = 12;
            this.chkN.Text = "N";
            this.chkN.UseVisualStyleBackColor = true;
            // 
            // chkCN
            // 
            this.chkCN.AutoSize = true;
            this.chkCN.Location = new System.Drawing.Point(222, 155);
            this.chkCN.Name = "chkCN";
            this.chkCN.Size = new System.Drawing.Size(49, 23);
            this.chkCN.TabIndex = 11;
            this.chkCN.Text = "CN";
            this.chkCN.UseVisualStyleBackColor = true;
            // 
            // chkAN
            // 
            this.chkAN.AutoSize = true;
            this.chkAN.Location = new System.Drawing.Point(65, 155);
            this.chkAN.Name = "chkAN";
            this.chkAN.Size = new System.Drawing.Size(50, 23);
            this.chkAN.TabIndex = 10;
            this.chkAN.Text = "AN";
            this.chkAN.UseVisualStyleBackColor = true;
            // 
            // chkBN
            // 
            this.chkBN.AutoSize = true;
            this.chkBN.Location = new System.Drawing.Point(146, 155);
            this.chkBN.Name = "chkBN";
            this.chkBN.Size = new System.Drawing.Size(48, 23);
            this.chkBN.TabIndex = 9;
            this.chkBN.Text = "BN";
            this.chkBN.UseVisualStyleBackColor = true;
            // 
            // chkABC
            // 
            this.chkABC.AutoSize = true;
            this.chkABC.Location = new System.Drawing.Point(65, 124);
            this.chkABC.Name = "chkABC";
            this.chkABC.Size = new System.Drawing.Size(58, 23);
            this.chkABC.TabIndex = 8;
            this.chkABC.Text = "ABC";
            this.chkABC.UseVisualStyleBackColor = true;
            // 
            // chkACB
            // 
            this.chkACB.AutoSize = true;
            this.chkACB.Location = new System.Drawing.Point(146, 124);
            this.chkACB.Name = "chkACB";
            this.chkACB.Size = new System.Drawing.Size(58, 23);
            this.chkACB.TabIndex = 7;
            this.chkACB.Text = "ACB";
            this.chkACB.UseVisualStyleBackColor = true;
            // 
            // chkCA
            // 
            this.chkCA.AutoSize = true;
            this.chkCA.Location = new System.Drawing.Point(222, 93);
            this.chkCA.Name = "chkCA";
            this.chkCA.Size = new System.Drawing.Size(49, 23);
            this.chkCA.TabIndex = 6;
            this.chkCA.Text = "CA";
            this.chkCA.UseVisualStyleBackColor = true;
            // 
            // chkAB
            // 
            this.chkAB.AutoSize = true;
            this.chkAB.Location = new System.Drawing.Point(65, 93);
            this.chkAB.Name = "chkAB";
            this.chkAB.Size = new System.Drawing.Size(48, 23);
            this.chkAB.TabIndex = 5;
            this.chkAB.Text = "AB";
            this.chkAB.UseVisualStyleBackColor = true;
            // 
            // chkBC
            // 
            this.chkBC.AutoSize = true;
            this.chkBC.Location = new System.Drawing.Point(146, 93);
            this.chkBC.Name = "chkBC";
            this.chkBC.Size = new System.Drawing.Size(47, 23);
            this.chkBC.TabIndex = 4;
            this.chkBC.Text = "BC";
            this.chkBC.UseVisualStyleBackColor = true;
            // 
            // chkC
            // 
            this.chkC.AutoSize = true;
            this.chkC.Location = new System.Drawing.Point(222, 62);
            this.chkC.Name = "chkC";
            this.chkC.Size = new System.Drawing.Size(38, 23);
            this.chkC.TabIndex = 3;
            this.chkC.Text = "C";
            this.chkC.UseVisualStyleBackColor = true;
            // 
            // chkA
            // 
            this.chkA.AutoSize = true;
            this.chkA.Location = new System.Drawing.Point(65, 62);
            this.chkA.Name = "chkA";
            this.chkA.Size = new System.Drawing.Size(39, 23);
            this.chkA.TabIndex = 2;
            this.chkA.Text = "A";
            this.chkA.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(31, 21);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(179, 19);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "$Select faults to test";
            // 
            // chkB
            // 
            this.chkB.AutoSize = true;
            this.chkB.Location = new System.Drawing.Point(146, 62);
            this.chkB.Name = "chkB";
            this.chkB.Size = new System.Drawing.Size(37, 23);
            this.chkB.TabIndex = 0;
            this.chkB.Text = "B";
            this.chkB.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(353, 263);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(237, 263);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 17;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // TestPhasesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(516, 312);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlCenter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "TestPhasesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$Test Phases";
            this.pnlCenter.ResumeLayout(false);
            this.pnlCenter.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
