using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Shared;

namespace Obsaro.TransWin.Shared
{
    public partial class TestMgmtDialog
    {
        private System.ComponentModel.IContainer components;
        private GroupBox grpRename;
        private TextBox txtRename;
        private HintPanelButton btnOK;
        private Panel pnlControls;
        private HintPanelButton btnClose;
        private HintPanelButton btnRename;
        private Label lblList;
        private ListView listView1;
        private ColumnHeader colName;
        private ColumnHeader colSources;
        private ColumnHeader colStates;
        private HintPanelButton btnDelete;
        private HintPanelButton btnAdd;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpRename = new GroupBox();
            this.btnOK = new HintPanelButton(this.components);
            this.txtRename = new TextBox();
            this.pnlControls = new Panel();
            this.btnClose = new HintPanelButton(this.components);
            this.btnRename = new HintPanelButton(this.components);
            this.lblList = new Label();
            this.listView1 = new ListView();
            this.colName = new ColumnHeader();
            this.colSources = new ColumnHeader();
            this.colStates = new ColumnHeader();
            this.btnDelete = new HintPanelButton(this.components);
            this.btnAdd = new HintPanelButton(this.components);
            this.grpRename.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            //
            // grpRename
            //
            this.grpRename.Controls.Add(this.btnOK);
            this.grpRename.Controls.Add(this.txtRename);
            this.grpRename.Location = new Point(42, 252);
            this.grpRename.Name = "grpRename";
            this.grpRename.Size = new Size(363, 64);
            this.grpRename.TabIndex = 6;
            this.grpRename.TabStop = false;
            this.grpRename.Text = "$New Name";
            this.grpRename.Visible = false;
            //
            // btnOK
            //
            this.btnOK.BackColor = Color.FromArgb(212, 228, 250);
            this.btnOK.Location = new Point(265, 21);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(82, 33);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // txtRename
            //
            this.txtRename.Location = new Point(17, 25);
            this.txtRename.Name = "textBox1";
            this.txtRename.Size = new Size(219, 26);
            this.txtRename.TabIndex = 0;
            //
            // pnlControls
            //
            this.pnlControls.Controls.Add(this.btnClose);
            this.pnlControls.Controls.Add(this.btnRename);
            this.pnlControls.Controls.Add(this.lblList);
            this.pnlControls.Controls.Add(this.listView1);
            this.pnlControls.Controls.Add(this.btnDelete);
            this.pnlControls.Controls.Add(this.btnAdd);
            this.pnlControls.Location = new Point(27, 12);
            this.pnlControls.Name = "panel1";
            this.pnlControls.Size = new Size(562, 227);
            this.pnlControls.TabIndex = 7;
            //
            // btnClose
            //
            this.btnClose.BackColor = Color.FromArgb(212, 228, 250);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(399, 188);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(148, 33);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "$Close";
            this.btnClose.UseVisualStyleBackColor = true;
            //
            // btnRename
            //
            this.btnRename.BackColor = Color.FromArgb(212, 228, 250);
            this.btnRename.Location = new Point(399, 120);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new Size(148, 33);
            this.btnRename.TabIndex = 11;
            this.btnRename.Text = "$Rename...";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new EventHandler(this.btnRename_Click);
            //
            // lblList
            //
            this.lblList.AutoSize = true;
            this.lblList.Location = new Point(17, 15);
            this.lblList.Name = "lblList";
            this.lblList.Size = new Size(153, 18);
            this.lblList.TabIndex = 10;
            this.lblList.Text = "$State Simulation Tests";
            //
            // listView1
            //
            this.listView1.Columns.AddRange(new ColumnHeader[] {
                this.colName,
                this.colSources,
                this.colStates});
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new Point(15, 38);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(363, 183);
            this.listView1.TabIndex = 9;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            //
            // colName
            //
            this.colName.Text = "$Name";
            this.colName.Width = 151;
            //
            // colSources
            //
            this.colSources.Text = "$Sources";
            this.colSources.Width = 120;
            //
            // colStates
            //
            this.colStates.Text = "$States";
            this.colStates.Width = 86;
            //
            // btnDelete
            //
            this.btnDelete.BackColor = Color.FromArgb(212, 228, 250);
            this.btnDelete.Location = new Point(399, 79);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(148, 33);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "$Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            //
            // btnAdd
            //
            this.btnAdd.BackColor = Color.FromArgb(212, 228, 250);
            this.btnAdd.Location = new Point(399, 38);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(148, 33);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "$Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            //
            // TestMgmtDialog
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.AliceBlue;
            this.ClientSize = new Size(615, 332);
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.grpRename);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestMgmtDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "$Manage Tests in Plan";
            this.grpRename.ResumeLayout(false);
            this.grpRename.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
