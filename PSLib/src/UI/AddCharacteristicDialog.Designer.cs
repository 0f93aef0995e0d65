namespace Obsaro.PSLib.UI
{
    partial class AddCharacteristicDialog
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
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.txtLeaflet = new System.Windows.Forms.TextBox();
            this.lblLeaflet = new System.Windows.Forms.Label();
            this.lblRequired = new System.Windows.Forms.Label();
            this.grpInitialization = new System.Windows.Forms.GroupBox();
            this.btnBrowsePath = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lblCols = new System.Windows.Forms.Label();
            this.lblRows = new System.Windows.Forms.Label();
            this.txtCols = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.txtRows = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.rbCreateTable = new System.Windows.Forms.RadioButton();
            this.rbFromExcel = new System.Windows.Forms.RadioButton();
            this.grpType = new System.Windows.Forms.GroupBox();
            this.rbTabular = new System.Windows.Forms.RadioButton();
            this.rbFormula = new System.Windows.Forms.RadioButton();
            this.lblFamily = new System.Windows.Forms.Label();
            this.cmbFamilies = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.txtLookup = new System.Windows.Forms.TextBox();
            this.lblLookup = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.lblComments = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.pnlCenter.SuspendLayout();
            this.grpInitialization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRows)).BeginInit();
            this.grpType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFamilies)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCenter
            // 
            this.pnlCenter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.pnlCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCenter.Controls.Add(this.txtComments);
            this.pnlCenter.Controls.Add(this.lblComments);
            this.pnlCenter.Controls.Add(this.txtLeaflet);
            this.pnlCenter.Controls.Add(this.lblLeaflet);
            this.pnlCenter.Controls.Add(this.lblRequired);
            this.pnlCenter.Controls.Add(this.grpInitialization);
            this.pnlCenter.Controls.Add(this.grpType);
            this.pnlCenter.Controls.Add(this.lblFamily);
            this.pnlCenter.Controls.Add(this.cmbFamilies);
            this.pnlCenter.Controls.Add(this.txtLookup);
            this.pnlCenter.Controls.Add(this.lblLookup);
            this.pnlCenter.Controls.Add(this.txtName);
            this.pnlCenter.Controls.Add(this.lblName);
            this.pnlCenter.ForeColor = System.Drawing.Color.DarkRed;
            this.pnlCenter.Location = new System.Drawing.Point(29, 22);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(842, 542);
            this.pnlCenter.TabIndex = 0;
            // 
            // txtLeaflet
            // 
            this.txtLeaflet.Location = new System.Drawing.Point(258, 98);
            this.txtLeaflet.Name = "txtLeaflet";
            this.txtLeaflet.Size = new System.Drawing.Size(276, 28);
            this.txtLeaflet.TabIndex = 3;
            // 
            // lblLeaflet
            // 
            this.lblLeaflet.BackColor = System.Drawing.Color.Transparent;
            this.lblLeaflet.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLeaflet.Location = new System.Drawing.Point(44, 101);
            this.lblLeaflet.Name = "lblLeaflet";
            this.lblLeaflet.Size = new System.Drawing.Size(196, 18);
            this.lblLeaflet.TabIndex = 4;
            this.lblLeaflet.Text = "$Instruction Leaflet*";
            this.lblLeaflet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRequired
            // 
            this.lblRequired.AutoSize = true;
            this.lblRequired.Font = new System.Drawing.Font("Tahoma", 7.841584F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequired.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblRequired.Location = new System.Drawing.Point(17, 512);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Size = new System.Drawing.Size(82, 17);
            this.lblRequired.TabIndex = 8;
            this.lblRequired.Text = "* $Required";
            // 
            // grpInitialization
            // 
            this.grpInitialization.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grpInitialization.Controls.Add(this.btnBrowsePath);
            this.grpInitialization.Controls.Add(this.txtPath);
            this.grpInitialization.Controls.Add(this.lblCols);
            this.grpInitialization.Controls.Add(this.lblRows);
            this.grpInitialization.Controls.Add(this.txtCols);
            this.grpInitialization.Controls.Add(this.txtRows);
            this.grpInitialization.Controls.Add(this.rbCreateTable);
            this.grpInitialization.Controls.Add(this.rbFromExcel);
            this.grpInitialization.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInitialization.Location = new System.Drawing.Point(120, 362);
            this.grpInitialization.Name = "grpInitialization";
            this.grpInitialization.Size = new System.Drawing.Size(570, 150);
            this.grpInitialization.TabIndex = 7;
            this.grpInitialization.TabStop = false;
            this.grpInitialization.Text = "$Tabular Initialization";
            // 
            // btnBrowsePath
            // 
            this.btnBrowsePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnBrowsePath.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnBrowsePath.Location = new System.Drawing.Point(503, 26);
            this.btnBrowsePath.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowsePath.Name = "btnBrowsePath";
            this.btnBrowsePath.Size = new System.Drawing.Size(39, 30);
            this.btnBrowsePath.TabIndex = 2;
            this.btnBrowsePath.Text = "...";
            this.btnBrowsePath.UseVisualStyleBackColor = false;
            // 
            // txtPath
            // 
            this.txtPath.BackColor = System.Drawing.SystemColors.Window;
            this.txtPath.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPath.Location = new System.Drawing.Point(174, 29);
            this.txtPath.Margin = new System.Windows.Forms.Padding(4);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(322, 28);
            this.txtPath.TabIndex = 1;
            // 
            // lblCols
            // 
            this.lblCols.BackColor = System.Drawing.Color.Transparent;
            this.lblCols.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCols.Location = new System.Drawing.Point(273, 91);
            this.lblCols.Name = "lblCols";
            this.lblCols.Size = new System.Drawing.Size(175, 29);
            this.lblCols.TabIndex = 6;
            this.lblCols.Text = "$Time dial values";
            this.lblCols.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRows
            // 
            this.lblRows.BackColor = System.Drawing.Color.Transparent;
            this.lblRows.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRows.Location = new System.Drawing.Point(22, 91);
            this.lblRows.Name = "lblRows";
            this.lblRows.Size = new System.Drawing.Size(175, 29);
            this.lblRows.TabIndex = 4;
            this.lblRows.Text = "$Tap values (count)";
            this.lblRows.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCols
            // 
            this.txtCols.BackGroundColor = System.Drawing.SystemColors.Window;
            this.txtCols.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCols.IntegerValue = 1;
            this.txtCols.Location = new System.Drawing.Point(459, 93);
            this.txtCols.MaxValue = 99;
            this.txtCols.Metrocolor = System.Drawing.Color.Empty;
            this.txtCols.MinValue = 1;
            this.txtCols.Name = "txtCols";
            this.txtCols.NullString = "";
            this.txtCols.Size = new System.Drawing.Size(37, 28);
            this.txtCols.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtCols.TabIndex = 7;
            this.txtCols.Text = "1";
            this.txtCols.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRows
            // 
            this.txtRows.BackGroundColor = System.Drawing.SystemColors.Window;
            this.txtRows.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRows.IntegerValue = 1;
            this.txtRows.Location = new System.Drawing.Point(208, 93);
            this.txtRows.MaxValue = 99;
            this.txtRows.Metrocolor = System.Drawing.Color.Empty;
            this.txtRows.MinValue = 1;
            this.txtRows.Name = "txtRows";
            this.txtRows.NullString = "";
            this.txtRows.Size = new System.Drawing.Size(37, 28);
            this.txtRows.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.txtRows.TabIndex = 5;
            this.txtRows.Text = "1";
            this.txtRows.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // rbCreateTable
            // 
            this.rbCreateTable.BackColor = System.Drawing.Color.Transparent;
            this.rbCreateTable.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCreateTable.Location = new System.Drawing.Point(17, 58);
            this.rbCreateTable.Name = "rbCreateTable";
            this.rbCreateTable.Size = new System.Drawing.Size(220, 28);
            this.rbCreateTable.TabIndex = 3;
            this.rbCreateTable.TabStop = true;
            this.rbCreateTable.Text = "$Create empty table";
            this.rbCreateTable.UseVisualStyleBackColor = false;
            // 
            // rbFromExcel
            // 
            this.rbFromExcel.BackColor = System.Drawing.Color.Transparent;
            this.rbFromExcel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFromExcel.Location = new System.Drawing.Point(17, 27);
            this.rbFromExcel.Name = "rbFromExcel";
            this.rbFromExcel.Size = new System.Drawing.Size(128, 28);
            this.rbFromExcel.TabIndex = 0;
            this.rbFromExcel.TabStop = true;
            this.rbFromExcel.Text = "$Import from Excel";
            this.rbFromExcel.UseVisualStyleBackColor = false;
            // 
            // grpType
            // 
            this.grpType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grpType.Controls.Add(this.rbTabular);
            this.grpType.Controls.Add(this.rbFormula);
            this.grpType.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpType.Location = new System.Drawing.Point(77, 260);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(291, 94);
            this.grpType.TabIndex = 6;
            this.grpType.TabStop = false;
            this.grpType.Text = "$Type of time characteristic *";
            // 
            // rbTabular
            // 
            this.rbTabular.BackColor = System.Drawing.Color.Transparent;
            this.rbTabular.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTabular.Location = new System.Drawing.Point(20, 56);
            this.rbTabular.Name = "rbTabular";
            this.rbTabular.Size = new System.Drawing.Size(260, 28);
            this.rbTabular.TabIndex = 1;
            this.rbTabular.TabStop = true;
            this.rbTabular.Text = "$Tabular characteristic";
            this.rbTabular.UseVisualStyleBackColor = false;
            // 
            // rbFormula
            // 
            this.rbFormula.BackColor = System.Drawing.Color.Transparent;
            this.rbFormula.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFormula.Location = new System.Drawing.Point(20, 25);
            this.rbFormula.Name = "rbFormula";
            this.rbFormula.Size = new System.Drawing.Size(191, 28);
            this.rbFormula.TabIndex = 0;
            this.rbFormula.TabStop = true;
            this.rbFormula.Text = "$Formula-based characteristic";
            this.rbFormula.UseVisualStyleBackColor = false;
            // 
            // lblFamily
            // 
            this.lblFamily.BackColor = System.Drawing.Color.Transparent;
            this.lblFamily.Location = new System.Drawing.Point(44, 21);
            this.lblFamily.Name = "lblFamily";
            this.lblFamily.Size = new System.Drawing.Size(196, 21);
            this.lblFamily.TabIndex = 0;
            this.lblFamily.Text = "$Characteristic family";
            this.lblFamily.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbFamilies
            // 
            this.cmbFamilies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFamilies.DropDownWidth = 355;
            this.cmbFamilies.Location = new System.Drawing.Point(258, 19);
            this.cmbFamilies.Margin = new System.Windows.Forms.Padding(2);
            this.cmbFamilies.MaxDropDownItems = 35;
            this.cmbFamilies.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.cmbFamilies.Name = "cmbFamilies";
            this.cmbFamilies.Office2007ColorTheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;
            this.cmbFamilies.Size = new System.Drawing.Size(276, 29);
            this.cmbFamilies.Style = Syncfusion.Windows.Forms.VisualStyle.Metro;
            this.cmbFamilies.TabIndex = 1;
            this.cmbFamilies.UseBackColor = true;
            this.cmbFamilies.UseMetroColorsInActiveMode = true;
            this.cmbFamilies.UseOffice2007ColorsInActiveMode = true;
            // 
            // txtLookup
            // 
            this.txtLookup.Location = new System.Drawing.Point(258, 137);
            this.txtLookup.Name = "txtLookup";
            this.txtLookup.Size = new System.Drawing.Size(276, 28);
            this.txtLookup.TabIndex = 4;
            // 
            // lblLookup
            // 
            this.lblLookup.BackColor = System.Drawing.Color.Transparent;
            this.lblLookup.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLookup.Location = new System.Drawing.Point(44, 140);
            this.lblLookup.Name = "lblLookup";
            this.lblLookup.Size = new System.Drawing.Size(196, 18);
            this.lblLookup.TabIndex = 6;
            this.lblLookup.Text = "$Auto Lookup ";
            this.lblLookup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(258, 59);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(276, 28);
            this.txtName.TabIndex = 2;
            // 
            // lblName
            // 
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(44, 62);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(196, 18);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "$Characteristic Name*";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(718, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "$Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(592, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 30);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblComments
            // 
            this.lblComments.BackColor = System.Drawing.Color.Transparent;
            this.lblComments.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComments.Location = new System.Drawing.Point(44, 182);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(196, 18);
            this.lblComments.TabIndex = 10;
            this.lblComments.Text = "$Comments";
            this.lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtComments
            // 
            this.txtComments.Location = new System.Drawing.Point(258, 178);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComments.Size = new System.Drawing.Size(562, 76);
            this.txtComments.TabIndex = 5;
            // 
            // AddCharacteristicDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(901, 627);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlCenter);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCharacteristicDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$Add Characteristic";
            this.pnlCenter.ResumeLayout(false);
            this.pnlCenter.PerformLayout();
            this.grpInitialization.ResumeLayout(false);
            this.grpInitialization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRows)).EndInit();
            this.grpType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbFamilies)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtLookup;
        private System.Windows.Forms.Label lblLookup;
        private System.Windows.Forms.GroupBox grpType;
        private System.Windows.Forms.RadioButton rbTabular;
        private System.Windows.Forms.RadioButton rbFormula;
        private System.Windows.Forms.Label lblFamily;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbFamilies;
        private System.Windows.Forms.GroupBox grpInitialization;
        private System.Windows.Forms.Button btnBrowsePath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label lblCols;
        private System.Windows.Forms.Label lblRows;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox txtCols;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox txtRows;
        private System.Windows.Forms.RadioButton rbCreateTable;
        private System.Windows.Forms.RadioButton rbFromExcel;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private System.Windows.Forms.Label lblRequired;
        private System.Windows.Forms.TextBox txtLeaflet;
        private System.Windows.Forms.Label lblLeaflet;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.Label lblComments;
    }
}
