namespace Obsaro.PSLib.UI.BELRAVEL
{
    partial class LongTextDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LongTextDialog));
            this.pnlBG = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlProblemStatement = new System.Windows.Forms.Panel();
            this.grbProblem = new System.Windows.Forms.GroupBox();
            this.lblActivity = new System.Windows.Forms.Label();
            this.cmbActivity = new System.Windows.Forms.ComboBox();
            this.lblTask = new System.Windows.Forms.Label();
            this.cmbTask = new System.Windows.Forms.ComboBox();
            this.lblDamage = new System.Windows.Forms.Label();
            this.cmbDamage = new System.Windows.Forms.ComboBox();
            this.lblObject = new System.Windows.Forms.Label();
            this.cmbObject = new System.Windows.Forms.ComboBox();
            this.lblElevation = new System.Windows.Forms.Label();
            this.cmbElevation = new System.Windows.Forms.ComboBox();
            this.lblProb = new System.Windows.Forms.Label();
            this.lblProblemStatement = new System.Windows.Forms.Label();
            this.lblComments = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.pnlBG.SuspendLayout();
            this.pnlProblemStatement.SuspendLayout();
            this.grbProblem.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBG
            // 
            this.pnlBG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlBG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBG.Controls.Add(this.label2);
            this.pnlBG.Controls.Add(this.pnlProblemStatement);
            this.pnlBG.Controls.Add(this.lblComments);
            this.pnlBG.Controls.Add(this.txtComments);
            this.pnlBG.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlBG.Location = new System.Drawing.Point(41, 25);
            this.pnlBG.Name = "pnlBG";
            this.pnlBG.Size = new System.Drawing.Size(899, 603);
            this.pnlBG.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(317, 300);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 21);
            this.label2.TabIndex = 30;
            // 
            // pnlProblemStatement
            // 
            this.pnlProblemStatement.Controls.Add(this.grbProblem);
            this.pnlProblemStatement.Controls.Add(this.lblProb);
            this.pnlProblemStatement.Controls.Add(this.lblProblemStatement);
            this.pnlProblemStatement.Location = new System.Drawing.Point(19, 25);
            this.pnlProblemStatement.Name = "pnlProblemStatement";
            this.pnlProblemStatement.Size = new System.Drawing.Size(859, 281);
            this.pnlProblemStatement.TabIndex = 29;
            // 
            // grbProblem
            // 
            this.grbProblem.Controls.Add(this.lblActivity);
            this.grbProblem.Controls.Add(this.cmbActivity);
            this.grbProblem.Controls.Add(this.lblTask);
            this.grbProblem.Controls.Add(this.cmbTask);
            this.grbProblem.Controls.Add(this.lblDamage);
            this.grbProblem.Controls.Add(this.cmbDamage);
            this.grbProblem.Controls.Add(this.lblObject);
            this.grbProblem.Controls.Add(this.cmbObject);
            this.grbProblem.Controls.Add(this.lblElevation);
            this.grbProblem.Controls.Add(this.cmbElevation);
            this.grbProblem.Location = new System.Drawing.Point(126, 3);
            this.grbProblem.Name = "grbProblem";
            this.grbProblem.Size = new System.Drawing.Size(589, 225);
            this.grbProblem.TabIndex = 41;
            this.grbProblem.TabStop = false;
            this.grbProblem.Text = "Select codes for Problem Statement";
            // 
            // lblActivity
            // 
            this.lblActivity.Location = new System.Drawing.Point(13, 71);
            this.lblActivity.Name = "lblActivity";
            this.lblActivity.Size = new System.Drawing.Size(132, 21);
            this.lblActivity.TabIndex = 48;
            this.lblActivity.Text = "Activity Patrol";
            this.lblActivity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbActivity
            // 
            this.cmbActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActivity.FormattingEnabled = true;
            this.cmbActivity.Location = new System.Drawing.Point(152, 67);
            this.cmbActivity.Name = "cmbActivity";
            this.cmbActivity.Size = new System.Drawing.Size(390, 29);
            this.cmbActivity.TabIndex = 47;
            // 
            // lblTask
            // 
            this.lblTask.Location = new System.Drawing.Point(13, 185);
            this.lblTask.Name = "lblTask";
            this.lblTask.Size = new System.Drawing.Size(132, 21);
            this.lblTask.TabIndex = 46;
            this.lblTask.Text = "Task";
            this.lblTask.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbTask
            // 
            this.cmbTask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTask.FormattingEnabled = true;
            this.cmbTask.Location = new System.Drawing.Point(152, 181);
            this.cmbTask.Name = "cmbTask";
            this.cmbTask.Size = new System.Drawing.Size(390, 29);
            this.cmbTask.TabIndex = 45;
            // 
            // lblDamage
            // 
            this.lblDamage.Location = new System.Drawing.Point(13, 147);
            this.lblDamage.Name = "lblDamage";
            this.lblDamage.Size = new System.Drawing.Size(132, 21);
            this.lblDamage.TabIndex = 44;
            this.lblDamage.Text = "Damage";
            this.lblDamage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDamage
            // 
            this.cmbDamage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDamage.FormattingEnabled = true;
            this.cmbDamage.Location = new System.Drawing.Point(152, 143);
            this.cmbDamage.Name = "cmbDamage";
            this.cmbDamage.Size = new System.Drawing.Size(390, 29);
            this.cmbDamage.TabIndex = 43;
            // 
            // lblObject
            // 
            this.lblObject.Location = new System.Drawing.Point(13, 109);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new System.Drawing.Size(132, 21);
            this.lblObject.TabIndex = 42;
            this.lblObject.Text = "Object Type";
            this.lblObject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbObject
            // 
            this.cmbObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbObject.FormattingEnabled = true;
            this.cmbObject.Location = new System.Drawing.Point(152, 105);
            this.cmbObject.Name = "cmbObject";
            this.cmbObject.Size = new System.Drawing.Size(390, 29);
            this.cmbObject.TabIndex = 41;
            // 
            // lblElevation
            // 
            this.lblElevation.Location = new System.Drawing.Point(13, 33);
            this.lblElevation.Name = "lblElevation";
            this.lblElevation.Size = new System.Drawing.Size(132, 21);
            this.lblElevation.TabIndex = 40;
            this.lblElevation.Text = "Elevation ";
            this.lblElevation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbElevation
            // 
            this.cmbElevation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbElevation.FormattingEnabled = true;
            this.cmbElevation.Location = new System.Drawing.Point(152, 29);
            this.cmbElevation.Name = "cmbElevation";
            this.cmbElevation.Size = new System.Drawing.Size(390, 29);
            this.cmbElevation.TabIndex = 39;
            // 
            // lblProb
            // 
            this.lblProb.Location = new System.Drawing.Point(11, 240);
            this.lblProb.Name = "lblProb";
            this.lblProb.Size = new System.Drawing.Size(160, 25);
            this.lblProb.TabIndex = 40;
            this.lblProb.Text = "Problem Statement";
            this.lblProb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProblemStatement
            // 
            this.lblProblemStatement.Location = new System.Drawing.Point(174, 240);
            this.lblProblemStatement.Name = "lblProblemStatement";
            this.lblProblemStatement.Size = new System.Drawing.Size(672, 24);
            this.lblProblemStatement.TabIndex = 39;
            this.lblProblemStatement.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblComments
            // 
            this.lblComments.AutoSize = true;
            this.lblComments.ForeColor = System.Drawing.Color.Navy;
            this.lblComments.Location = new System.Drawing.Point(19, 319);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(186, 21);
            this.lblComments.TabIndex = 13;
            this.lblComments.Text = "Comments (be specific)";
            // 
            // txtComments
            // 
            this.txtComments.AcceptsReturn = true;
            this.txtComments.AcceptsTab = true;
            this.txtComments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtComments.Location = new System.Drawing.Point(19, 349);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtComments.Size = new System.Drawing.Size(859, 239);
            this.txtComments.TabIndex = 12;
            this.txtComments.WordWrap = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(790, 654);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 35);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(659, 654);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(117, 35);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = false;
            // 
            // LongTextDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.ClientSize = new System.Drawing.Size(981, 721);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlBG);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LongTextDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Problem Details";
            this.pnlBG.ResumeLayout(false);
            this.pnlBG.PerformLayout();
            this.pnlProblemStatement.ResumeLayout(false);
            this.grbProblem.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBG;
        private System.Windows.Forms.TextBox txtComments;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.Panel pnlProblemStatement;
        private System.Windows.Forms.Label lblProblemStatement;
        private System.Windows.Forms.Label lblProb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grbProblem;
        private System.Windows.Forms.Label lblActivity;
        private System.Windows.Forms.ComboBox cmbActivity;
        private System.Windows.Forms.Label lblTask;
        private System.Windows.Forms.ComboBox cmbTask;
        private System.Windows.Forms.Label lblDamage;
        private System.Windows.Forms.ComboBox cmbDamage;
        private System.Windows.Forms.Label lblObject;
        private System.Windows.Forms.ComboBox cmbObject;
        private System.Windows.Forms.Label lblElevation;
        private System.Windows.Forms.ComboBox cmbElevation;
    }
}
