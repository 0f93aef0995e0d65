namespace Obsaro.F6.UI
{
    partial class PlacePsmStatesDialog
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
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.chkRemovePSM = new System.Windows.Forms.CheckBox();
            this.chkRemoveAll = new System.Windows.Forms.CheckBox();
            this.grpSources = new System.Windows.Forms.GroupBox();
            this.chkAdd0 = new System.Windows.Forms.CheckBox();
            this.chkAdd1 = new System.Windows.Forms.CheckBox();
            this.chkAdd2 = new System.Windows.Forms.CheckBox();
            this.chkAdd3 = new System.Windows.Forms.CheckBox();
            this.chkAdd4 = new System.Windows.Forms.CheckBox();
            this.chkAdd5 = new System.Windows.Forms.CheckBox();
            this.chkAdd6 = new System.Windows.Forms.CheckBox();
            this.chkAdd7 = new System.Windows.Forms.CheckBox();
            this.cmbRelay = new System.Windows.Forms.ComboBox();
            this.lblRelay = new System.Windows.Forms.Label();
            this.grpPlacement = new System.Windows.Forms.GroupBox();
            this.cmbState = new System.Windows.Forms.ComboBox();
            this.rbInsertBefore = new System.Windows.Forms.RadioButton();
            this.rbLast = new System.Windows.Forms.RadioButton();
            this.rbFirst = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.pnlCenter.SuspendLayout();
            this.grpSources.SuspendLayout();
            this.grpPlacement.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(450, 410);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(565, 410);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // flowLayout1
            // 
            this.flowLayout1.HorzNearMargin = 20;
            this.flowLayout1.LayoutMode = Syncfusion.Windows.Forms.Tools.FlowLayoutMode.TopDown;
            this.flowLayout1.TopMargin = 15;
            this.flowLayout1.VGap = 4;
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCenter.Controls.Add(this.chkRemovePSM);
            this.pnlCenter.Controls.Add(this.chkRemoveAll);
            this.pnlCenter.Controls.Add(this.grpSources);
            this.pnlCenter.Controls.Add(this.cmbRelay);
            this.pnlCenter.Controls.Add(this.lblRelay);
            this.pnlCenter.Controls.Add(this.grpPlacement);
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.ForeColor = System.Drawing.Color.Navy;
            this.pnlCenter.Location = new System.Drawing.Point(46, 38);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(678, 351);
            this.pnlCenter.TabIndex = 10;
            // 
            // chkRemovePSM
            // 
            this.chkRemovePSM.Location = new System.Drawing.Point(72, 39);
            this.chkRemovePSM.Name = "chkRemovePSM";
            this.chkRemovePSM.Size = new System.Drawing.Size(382, 23);
            this.chkRemovePSM.TabIndex = 15;
            this.chkRemovePSM.Text = "$Remove previously inserted PSM-generated states";
            this.chkRemovePSM.UseVisualStyleBackColor = true;
            // 
            // chkRemoveAll
            // 
            this.chkRemoveAll.Location = new System.Drawing.Point(72, 68);
            this.chkRemoveAll.Name = "chkRemoveAll";
            this.chkRemoveAll.Size = new System.Drawing.Size(364, 23);
            this.chkRemoveAll.TabIndex = 14;
            this.chkRemoveAll.Text = "$Replace all existing states";
            this.chkRemoveAll.UseVisualStyleBackColor = true;
            // 
            // grpSources
            // 
            this.grpSources.Controls.Add(this.chkAdd0);
            this.grpSources.Controls.Add(this.chkAdd1);
            this.grpSources.Controls.Add(this.chkAdd2);
            this.grpSources.Controls.Add(this.chkAdd3);
            this.grpSources.Controls.Add(this.chkAdd4);
            this.grpSources.Controls.Add(this.chkAdd5);
            this.grpSources.Controls.Add(this.chkAdd6);
            this.grpSources.Controls.Add(this.chkAdd7);
            this.grpSources.ForeColor = System.Drawing.Color.Navy;
            this.grpSources.Location = new System.Drawing.Point(487, 35);
            this.grpSources.Name = "grpSources";
            this.grpSources.Size = new System.Drawing.Size(125, 241);
            this.grpSources.TabIndex = 13;
            this.grpSources.TabStop = false;
            this.grpSources.Text = "$Add Sources";
            this.grpSources.Visible = false;
            // 
            // chkAdd0
            // 
            this.chkAdd0.Location = new System.Drawing.Point(20, 22);
            this.chkAdd0.Name = "chkAdd0";
            this.chkAdd0.Size = new System.Drawing.Size(60, 23);
            this.chkAdd0.TabIndex = 0;
            this.chkAdd0.Text = "Va";
            this.chkAdd0.UseVisualStyleBackColor = true;
            // 
            // chkAdd1
            // 
            this.chkAdd1.Location = new System.Drawing.Point(20, 49);
            this.chkAdd1.Name = "chkAdd1";
            this.chkAdd1.Size = new System.Drawing.Size(60, 23);
            this.chkAdd1.TabIndex = 1;
            this.chkAdd1.Text = "Vb";
            this.chkAdd1.UseVisualStyleBackColor = true;
            // 
            // chkAdd2
            // 
            this.chkAdd2.Location = new System.Drawing.Point(20, 76);
            this.chkAdd2.Name = "chkAdd2";
            this.chkAdd2.Size = new System.Drawing.Size(60, 23);
            this.chkAdd2.TabIndex = 2;
            this.chkAdd2.Text = "Vc";
            this.chkAdd2.UseVisualStyleBackColor = true;
            // 
            // chkAdd3
            // 
            this.chkAdd3.Location = new System.Drawing.Point(20, 103);
            this.chkAdd3.Name = "chkAdd3";
            this.chkAdd3.Size = new System.Drawing.Size(60, 23);
            this.chkAdd3.TabIndex = 3;
            this.chkAdd3.Text = "Vn";
            this.chkAdd3.UseVisualStyleBackColor = true;
            // 
            // chkAdd4
            // 
            this.chkAdd4.Location = new System.Drawing.Point(20, 130);
            this.chkAdd4.Name = "chkAdd4";
            this.chkAdd4.Size = new System.Drawing.Size(60, 23);
            this.chkAdd4.TabIndex = 4;
            this.chkAdd4.Text = "Ia";
            this.chkAdd4.UseVisualStyleBackColor = true;
            // 
            // chkAdd5
            // 
            this.chkAdd5.Location = new System.Drawing.Point(20, 157);
            this.chkAdd5.Name = "chkAdd5";
            this.chkAdd5.Size = new System.Drawing.Size(60, 23);
            this.chkAdd5.TabIndex = 5;
            this.chkAdd5.Text = "Ib";
            this.chkAdd5.UseVisualStyleBackColor = true;
            // 
            // chkAdd6
            // 
            this.chkAdd6.Location = new System.Drawing.Point(20, 184);
            this.chkAdd6.Name = "chkAdd6";
            this.chkAdd6.Size = new System.Drawing.Size(60, 23);
            this.chkAdd6.TabIndex = 6;
            this.chkAdd6.Text = "Ic";
            this.chkAdd6.UseVisualStyleBackColor = true;
            // 
            // chkAdd7
            // 
            this.chkAdd7.Location = new System.Drawing.Point(20, 211);
            this.chkAdd7.Name = "chkAdd7";
            this.chkAdd7.Size = new System.Drawing.Size(60, 23);
            this.chkAdd7.TabIndex = 7;
            this.chkAdd7.Text = "In";
            this.chkAdd7.UseVisualStyleBackColor = true;
            // 
            // cmbRelay
            // 
            this.cmbRelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRelay.FormattingEnabled = true;
            this.cmbRelay.Location = new System.Drawing.Point(197, 292);
            this.cmbRelay.Name = "cmbRelay";
            this.cmbRelay.Size = new System.Drawing.Size(50, 25);
            this.cmbRelay.TabIndex = 12;
            // 
            // lblRelay
            // 
            this.lblRelay.ForeColor = System.Drawing.Color.Navy;
            this.lblRelay.Location = new System.Drawing.Point(87, 295);
            this.lblRelay.Name = "lblRelay";
            this.lblRelay.Size = new System.Drawing.Size(104, 18);
            this.lblRelay.TabIndex = 11;
            this.lblRelay.Text = "$Select Relay";
            this.lblRelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpPlacement
            // 
            this.grpPlacement.Controls.Add(this.cmbState);
            this.grpPlacement.Controls.Add(this.rbInsertBefore);
            this.grpPlacement.Controls.Add(this.rbLast);
            this.grpPlacement.Controls.Add(this.rbFirst);
            this.grpPlacement.ForeColor = System.Drawing.Color.Navy;
            this.grpPlacement.Location = new System.Drawing.Point(66, 100);
            this.grpPlacement.Name = "grpPlacement";
            this.grpPlacement.Size = new System.Drawing.Size(400, 175);
            this.grpPlacement.TabIndex = 10;
            this.grpPlacement.TabStop = false;
            this.grpPlacement.Text = "$Insert PSM-generated states";
            // 
            // cmbState
            // 
            this.cmbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbState.DropDownWidth = 350;
            this.cmbState.FormattingEnabled = true;
            this.cmbState.Location = new System.Drawing.Point(57, 121);
            this.cmbState.Name = "cmbState";
            this.cmbState.Size = new System.Drawing.Size(318, 25);
            this.cmbState.TabIndex = 3;
            // 
            // rbInsertBefore
            // 
            this.rbInsertBefore.Location = new System.Drawing.Point(34, 89);
            this.rbInsertBefore.Name = "rbInsertBefore";
            this.rbInsertBefore.Size = new System.Drawing.Size(227, 23);
            this.rbInsertBefore.TabIndex = 2;
            this.rbInsertBefore.Text = "$Before state";
            this.rbInsertBefore.UseVisualStyleBackColor = true;
            // 
            // rbLast
            // 
            this.rbLast.Checked = true;
            this.rbLast.Location = new System.Drawing.Point(34, 61);
            this.rbLast.Name = "rbLast";
            this.rbLast.Size = new System.Drawing.Size(215, 23);
            this.rbLast.TabIndex = 1;
            this.rbLast.TabStop = true;
            this.rbLast.Text = "$At the end";
            this.rbLast.UseVisualStyleBackColor = true;
            // 
            // rbFirst
            // 
            this.rbFirst.Location = new System.Drawing.Point(34, 32);
            this.rbFirst.Name = "rbFirst";
            this.rbFirst.Size = new System.Drawing.Size(251, 23);
            this.rbFirst.TabIndex = 0;
            this.rbFirst.Text = "$At the beginning";
            this.rbFirst.UseVisualStyleBackColor = true;
            // 
            // PlacePsmStatesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(770, 476);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlacePsmStatesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$Insert PSM-generated States into Simulation";
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            this.grpSources.ResumeLayout(false);
            this.grpPlacement.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private int m_icAllStates=0;
        private int m_icPsmStates=0;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.CheckBox chkRemovePSM;
        private System.Windows.Forms.CheckBox chkRemoveAll;
        private System.Windows.Forms.GroupBox grpSources;
        private System.Windows.Forms.CheckBox chkAdd0;
        private System.Windows.Forms.CheckBox chkAdd1;
        private System.Windows.Forms.CheckBox chkAdd2;
        private System.Windows.Forms.CheckBox chkAdd3;
        private System.Windows.Forms.CheckBox chkAdd4;
        private System.Windows.Forms.CheckBox chkAdd5;
        private System.Windows.Forms.CheckBox chkAdd6;
        private System.Windows.Forms.CheckBox chkAdd7;
        private System.Windows.Forms.ComboBox cmbRelay;
        private System.Windows.Forms.Label lblRelay;
        private System.Windows.Forms.GroupBox grpPlacement;
        private System.Windows.Forms.ComboBox cmbState;
        private System.Windows.Forms.RadioButton rbInsertBefore;
        private System.Windows.Forms.RadioButton rbLast;
        private System.Windows.Forms.RadioButton rbFirst;
        private bool m_bIgnoreEvents = false;
        private System.Windows.Forms.CheckBox[] m_aoChkAddSrc;
    }
}
