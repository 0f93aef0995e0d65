namespace Obsaro.F6.FPGAProgrammer
{
    partial class FPGAProgrammerForm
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
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.groupConn = new System.Windows.Forms.GroupBox();
            this.comboComPort = new System.Windows.Forms.ComboBox();
            this.lblCommPort = new System.Windows.Forms.Label();
            this.txtIPAddr = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.grpCommMethod = new System.Windows.Forms.GroupBox();
            this.rdioSerial = new System.Windows.Forms.RadioButton();
            this.rdioEthernet = new System.Windows.Forms.RadioButton();
            this.btnConnect = new System.Windows.Forms.Button();
            this.contextMenuConnect = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsRecoverCPU = new System.Windows.Forms.ToolStripMenuItem();
            this.groupDGV = new System.Windows.Forms.GroupBox();
            this.dgvBoards = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFPGARev = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFilename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBtnSelect = new System.Windows.Forms.DataGridViewButtonColumn();
            this.colBtnProg = new System.Windows.Forms.DataGridViewButtonColumn();
            this.grpPgmOptions = new System.Windows.Forms.GroupBox();
            this.chkAdvanced = new System.Windows.Forms.CheckBox();
            this.btnLoadPackage = new System.Windows.Forms.Button();
            this.btnProg = new System.Windows.Forms.Button();
            this.tableLayout.SuspendLayout();
            this.groupConn.SuspendLayout();
            this.grpCommMethod.SuspendLayout();
            this.contextMenuConnect.SuspendLayout();
            this.groupDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBoards)).BeginInit();
            this.grpPgmOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.ColumnCount = 2;
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67F));
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayout.Controls.Add(this.groupConn, 0, 0);
            this.tableLayout.Controls.Add(this.groupDGV, 0, 1);
            this.tableLayout.Controls.Add(this.grpPgmOptions, 1, 0);
            this.tableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout.Location = new System.Drawing.Point(0, 0);
            this.tableLayout.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 2;
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 29.47154F));
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70.52846F));
            this.tableLayout.Size = new System.Drawing.Size(807, 606);
            this.tableLayout.TabIndex = 0;
            // 
            // groupConn
            // 
            this.groupConn.Controls.Add(this.comboComPort);
            this.groupConn.Controls.Add(this.lblCommPort);
            this.groupConn.Controls.Add(this.txtIPAddr);
            this.groupConn.Controls.Add(this.lblIPAddress);
            this.groupConn.Controls.Add(this.grpCommMethod);
            this.groupConn.Controls.Add(this.btnConnect);
            this.groupConn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupConn.Location = new System.Drawing.Point(4, 4);
            this.groupConn.Margin = new System.Windows.Forms.Padding(4);
            this.groupConn.Name = "groupConn";
            this.groupConn.Padding = new System.Windows.Forms.Padding(4);
            this.groupConn.Size = new System.Drawing.Size(532, 170);
            this.groupConn.TabIndex = 1;
            this.groupConn.TabStop = false;
            this.groupConn.Text = "Connection";
            // 
            // comboComPort
            // 
            this.comboComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboComPort.Enabled = false;
            this.comboComPort.FormattingEnabled = true;
            this.comboComPort.Location = new System.Drawing.Point(303, 58);
            this.comboComPort.Margin = new System.Windows.Forms.Padding(4);
            this.comboComPort.Name = "comboComPort";
            this.comboComPort.Size = new System.Drawing.Size(132, 24);
            this.comboComPort.TabIndex = 5;
            // 
            // lblCommPort
            // 
            this.lblCommPort.AutoSize = true;
            this.lblCommPort.Location = new System.Drawing.Point(212, 64);
            this.lblCommPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCommPort.Name = "lblCommPort";
            this.lblCommPort.Size = new System.Drawing.Size(77, 17);
            this.lblCommPort.TabIndex = 4;
            this.lblCommPort.Text = "Comm Port";
            // 
            // txtIPAddr
            // 
            this.txtIPAddr.Location = new System.Drawing.Point(303, 26);
            this.txtIPAddr.Margin = new System.Windows.Forms.Padding(4);
            this.txtIPAddr.Name = "txtIPAddr";
            this.txtIPAddr.Size = new System.Drawing.Size(132, 22);
            this.txtIPAddr.TabIndex = 3;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(212, 30);
            this.lblIPAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(76, 17);
            this.lblIPAddress.TabIndex = 2;
            this.lblIPAddress.Text = "IP Address";
            // 
            // grpCommMethod
            // 
            this.grpCommMethod.Controls.Add(this.rdioSerial);
            this.grpCommMethod.Controls.Add(this.rdioEthernet);
            this.grpCommMethod.Location = new System.Drawing.Point(29, 23);
            this.grpCommMethod.Margin = new System.Windows.Forms.Padding(4);
            this.grpCommMethod.Name = "grpCommMethod";
            this.grpCommMethod.Padding = new System.Windows.Forms.Padding(4);
            this.grpCommMethod.Size = new System.Drawing.Size(163, 84);
            this.grpCommMethod.TabIndex = 1;
            this.grpCommMethod.TabStop = false;
            this.grpCommMethod.Text = "Comm Method";
            // 
            // rdioSerial
            // 
            this.rdioSerial.AutoSize = true;
            this.rdioSerial.Location = new System.Drawing.Point(41, 52);
            this.rdioSerial.Margin = new System.Windows.Forms.Padding(4);
            this.rdioSerial.Name = "rdioSerial";
            this.rdioSerial.Size = new System.Drawing.Size(65, 21);
            this.rdioSerial.TabIndex = 1;
            this.rdioSerial.Text = "Serial";
            this.rdioSerial.UseVisualStyleBackColor = true;
            this.rdioSerial.CheckedChanged += new System.EventHandler(this.rdioSerial_CheckedChanged);
            // 
            // rdioEthernet
            // 
            this.rdioEthernet.AutoSize = true;
            this.rdioEthernet.Checked = true;
            this.rdioEthernet.Location = new System.Drawing.Point(41, 23);
            this.rdioEthernet.Margin = new System.Windows.Forms.Padding(4);
            this.rdioEthernet.Name = "rdioEthernet";
            this.rdioEthernet.Size = new System.Drawing.Size(83, 21);
            this.rdioEthernet.TabIndex = 0;
            this.rdioEthernet.TabStop = true;
            this.rdioEthernet.Text = "Ethernet";
            this.rdioEthernet.UseVisualStyleBackColor = true;
            this.rdioEthernet.CheckedChanged += new System.EventHandler(this.rdioEthernet_CheckedChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.ContextMenuStrip = this.contextMenuConnect;
            this.btnConnect.Location = new System.Drawing.Point(303, 107);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(4);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(133, 43);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "&Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // contextMenuConnect
            // 
            this.contextMenuConnect.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuConnect.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsRecoverCPU});
            this.contextMenuConnect.Name = "contextMenuConnect";
            this.contextMenuConnect.Size = new System.Drawing.Size(208, 30);
            // 
            // tsRecoverCPU
            // 
            this.tsRecoverCPU.Name = "tsRecoverCPU";
            this.tsRecoverCPU.Size = new System.Drawing.Size(207, 26);
            this.tsRecoverCPU.Text = "Recover CPU FPGA";
            this.tsRecoverCPU.Click += new System.EventHandler(this.tsRecoverCPU_Click);
            // 
            // groupDGV
            // 
            this.tableLayout.SetColumnSpan(this.groupDGV, 2);
            this.groupDGV.Controls.Add(this.dgvBoards);
            this.groupDGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupDGV.Location = new System.Drawing.Point(4, 182);
            this.groupDGV.Margin = new System.Windows.Forms.Padding(4);
            this.groupDGV.Name = "groupDGV";
            this.groupDGV.Padding = new System.Windows.Forms.Padding(4);
            this.groupDGV.Size = new System.Drawing.Size(799, 420);
            this.groupDGV.TabIndex = 2;
            this.groupDGV.TabStop = false;
            this.groupDGV.Text = "Boards";
            // 
            // dgvBoards
            // 
            this.dgvBoards.AllowUserToAddRows = false;
            this.dgvBoards.AllowUserToDeleteRows = false;
            this.dgvBoards.AllowUserToResizeColumns = false;
            this.dgvBoards.AllowUserToResizeRows = false;
            this.dgvBoards.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBoards.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colFPGARev,
            this.colFilename,
            this.colBtnSelect,
            this.colBtnProg});
            this.dgvBoards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBoards.Location = new System.Drawing.Point(4, 19);
            this.dgvBoards.Margin = new System.Windows.Forms.Padding(4);
            this.dgvBoards.Name = "dgvBoards";
            this.dgvBoards.RowHeadersVisible = false;
            this.dgvBoards.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBoards.Size = new System.Drawing.Size(791, 397);
            this.dgvBoards.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colFPGARev
            // 
            this.colFPGARev.HeaderText = "FPGA Rev";
            this.colFPGARev.Name = "colFPGARev";
            this.colFPGARev.ReadOnly = true;
            // 
            // colFilename
            // 
            this.colFilename.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFilename.HeaderText = "Programming Filename";
            this.colFilename.Name = "colFilename";
            this.colFilename.ReadOnly = true;
            // 
            // colBtnSelect
            // 
            this.colBtnSelect.HeaderText = " ";
            this.colBtnSelect.Name = "colBtnSelect";
            // 
            // colBtnProg
            // 
            this.colBtnProg.HeaderText = " ";
            this.colBtnProg.Name = "colBtnProg";
            // 
            // grpPgmOptions
            // 
            this.grpPgmOptions.Controls.Add(this.chkAdvanced);
            this.grpPgmOptions.Controls.Add(this.btnLoadPackage);
            this.grpPgmOptions.Controls.Add(this.btnProg);
            this.grpPgmOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPgmOptions.Location = new System.Drawing.Point(544, 4);
            this.grpPgmOptions.Margin = new System.Windows.Forms.Padding(4);
            this.grpPgmOptions.Name = "grpPgmOptions";
            this.grpPgmOptions.Padding = new System.Windows.Forms.Padding(4);
            this.grpPgmOptions.Size = new System.Drawing.Size(259, 170);
            this.grpPgmOptions.TabIndex = 3;
            this.grpPgmOptions.TabStop = false;
            this.grpPgmOptions.Text = "Programming Options";
            // 
            // chkAdvanced
            // 
            this.chkAdvanced.AutoSize = true;
            this.chkAdvanced.Location = new System.Drawing.Point(39, 142);
            this.chkAdvanced.Margin = new System.Windows.Forms.Padding(4);
            this.chkAdvanced.Name = "chkAdvanced";
            this.chkAdvanced.Size = new System.Drawing.Size(184, 21);
            this.chkAdvanced.TabIndex = 3;
            this.chkAdvanced.Text = "Show Advanced Options";
            this.chkAdvanced.UseVisualStyleBackColor = true;
            this.chkAdvanced.CheckedChanged += new System.EventHandler(this.chkAdvanced_CheckedChanged);
            // 
            // btnLoadPackage
            // 
            this.btnLoadPackage.Enabled = false;
            this.btnLoadPackage.Location = new System.Drawing.Point(60, 30);
            this.btnLoadPackage.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoadPackage.Name = "btnLoadPackage";
            this.btnLoadPackage.Size = new System.Drawing.Size(140, 37);
            this.btnLoadPackage.TabIndex = 2;
            this.btnLoadPackage.Text = "&Load Package";
            this.btnLoadPackage.UseVisualStyleBackColor = true;
            this.btnLoadPackage.Click += new System.EventHandler(this.btnLoadPackage_Click);
            // 
            // btnProg
            // 
            this.btnProg.Enabled = false;
            this.btnProg.Location = new System.Drawing.Point(60, 86);
            this.btnProg.Margin = new System.Windows.Forms.Padding(4);
            this.btnProg.Name = "btnProg";
            this.btnProg.Size = new System.Drawing.Size(140, 37);
            this.btnProg.TabIndex = 1;
            this.btnProg.Text = "&Program";
            this.btnProg.UseVisualStyleBackColor = true;
            this.btnProg.Click += new System.EventHandler(this.btnProg_Click);
            // 
            // FPGAProgrammerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 606);
            this.Controls.Add(this.tableLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "FPGAProgrammerForm";
            this.Text = "F6 FPGA Field Programmer";
            this.tableLayout.ResumeLayout(false);
            this.groupConn.ResumeLayout(false);
            this.groupConn.PerformLayout();
            this.grpCommMethod.ResumeLayout(false);
            this.grpCommMethod.PerformLayout();
            this.contextMenuConnect.ResumeLayout(false);
            this.groupDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBoards)).EndInit();
            this.grpPgmOptions.ResumeLayout(false);
            this.grpPgmOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private System.Windows.Forms.GroupBox groupConn;
        private System.Windows.Forms.ComboBox comboComPort;
        private System.Windows.Forms.Label lblCommPort;
        private System.Windows.Forms.TextBox txtIPAddr;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.GroupBox grpCommMethod;
        private System.Windows.Forms.RadioButton rdioSerial;
        private System.Windows.Forms.RadioButton rdioEthernet;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.GroupBox groupDGV;
        private System.Windows.Forms.DataGridView dgvBoards;
        private System.Windows.Forms.GroupBox grpPgmOptions;
        private System.Windows.Forms.Button btnProg;
        private System.Windows.Forms.Button btnLoadPackage;
        private System.Windows.Forms.CheckBox chkAdvanced;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFPGARev;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFilename;
        private System.Windows.Forms.DataGridViewButtonColumn colBtnSelect;
        private System.Windows.Forms.DataGridViewButtonColumn colBtnProg;
        private System.Windows.Forms.ContextMenuStrip contextMenuConnect;
        private System.Windows.Forms.ToolStripMenuItem tsRecoverCPU;
    }
}
