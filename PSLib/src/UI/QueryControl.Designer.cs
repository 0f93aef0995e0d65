using System.Windows.Forms;
using System.Drawing;

namespace Obsaro.PSLib.UI
{
    partial class QueryControl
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

        private void InitializeComponent()
        {
            this.lblDatabase = new System.Windows.Forms.Label();
            this.dbTree = new DbTreeControl();
            this.cmbDatabases = new Syncfusion.Windows.Forms.Tools.ComboDropDown();
            this.pnlClauseHolder = new System.Windows.Forms.FlowLayoutPanel();
            this.lblQuery = new System.Windows.Forms.Label();
            this.chkIncludeSubs = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabases)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDatabase
            // 
            this.lblDatabase.Location = new System.Drawing.Point(3, 8);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(76, 23);
            this.lblDatabase.TabIndex = 39;
            this.lblDatabase.Text = "$Database";
            this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dbTree
            // 
            this.dbTree.BackColor = System.Drawing.Color.AliceBlue;
            this.dbTree.ComboVisible = true;
            this.dbTree.Location = new System.Drawing.Point(13, 109);
            this.dbTree.MenusEnabled = true;
            this.dbTree.Name = "dbTree";
            this.dbTree.Size = new System.Drawing.Size(10, 150);
            this.dbTree.TabIndex = 44;
            this.dbTree.Visible = false;
            // 
            // cmbDatabases
            // 
            this.cmbDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDatabases.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDatabases.Location = new System.Drawing.Point(85, 7);
            this.cmbDatabases.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.cmbDatabases.Name = "cmbDatabases";
            this.cmbDatabases.Office2007ColorTheme = Syncfusion.Windows.Forms.Office2007Theme.Silver;
            this.cmbDatabases.PopupControl = this.dbTree;
            this.cmbDatabases.Size = new System.Drawing.Size(467, 25);
            this.cmbDatabases.Style = Syncfusion.Windows.Forms.VisualStyle.Office2010;
            this.cmbDatabases.TabIndex = 0;
            this.cmbDatabases.UseBackColor = true;
            this.cmbDatabases.UseMetroColorsInActiveMode = true;
            this.cmbDatabases.UseOffice2007ColorsInActiveMode = true;
            // 
            // pnlClauseHolder
            // 
            this.pnlClauseHolder.AutoScroll = true;
            this.pnlClauseHolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlClauseHolder.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlClauseHolder.Location = new System.Drawing.Point(85, 40);
            this.pnlClauseHolder.Name = "pnlClauseHolder";
            this.pnlClauseHolder.Size = new System.Drawing.Size(660, 130);
            this.pnlClauseHolder.TabIndex = 45;
            this.pnlClauseHolder.WrapContents = false;
            // 
            // lblQuery
            // 
            this.lblQuery.Location = new System.Drawing.Point(13, 40);
            this.lblQuery.Name = "lblQuery";
            this.lblQuery.Size = new System.Drawing.Size(67, 23);
            this.lblQuery.TabIndex = 46;
            this.lblQuery.Text = "$Query";
            this.lblQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkIncludeSubs
            // 
            this.chkIncludeSubs.AutoSize = true;
            this.chkIncludeSubs.Location = new System.Drawing.Point(558, 11);
            this.chkIncludeSubs.Name = "chkIncludeSubs";
            this.chkIncludeSubs.Size = new System.Drawing.Size(118, 17);
            this.chkIncludeSubs.TabIndex = 47;
            this.chkIncludeSubs.Text = "$Include subfolders";
            this.chkIncludeSubs.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(20, 135);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(60, 26);
            this.btnClear.TabIndex = 49;
            this.btnClear.Text = "$Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // QueryControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.chkIncludeSubs);
            this.Controls.Add(this.lblQuery);
            this.Controls.Add(this.pnlClauseHolder);
            this.Controls.Add(this.cmbDatabases);
            this.Controls.Add(this.dbTree);
            this.Controls.Add(this.lblDatabase);
            this.MaximumSize = new System.Drawing.Size(750, 185);
            this.Name = "QueryControl";
            this.Text = "QueryControl";
            this.Size = new System.Drawing.Size(750, 178);
            this.Load += new System.EventHandler(this.QueryControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbDatabases)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
