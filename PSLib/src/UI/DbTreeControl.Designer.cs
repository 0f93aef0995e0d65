namespace Obsaro.PSLib.UI
{
    partial class DbTreeControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.borderLayout = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.treeDatabases = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
            this.cmbRootFolder = new Syncfusion.Windows.Forms.Tools.ComboDropDown();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeDatabases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRootFolder)).BeginInit();
            this.SuspendLayout();
            // 
            // borderLayout
            // 
            this.borderLayout.ContainerControl = this;
            this.borderLayout.HGap = 0;
            this.borderLayout.VGap = 5;
            // 
            // treeDatabases
            // 
            this.treeDatabases.CanSelectDisabledNode = false;
            this.treeDatabases.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeDatabases.HelpTextControl.Location = new System.Drawing.Point(0, 0);
            this.treeDatabases.HelpTextControl.Name = "helpText";
            this.treeDatabases.HelpTextControl.Size = new System.Drawing.Size(55, 17);
            this.treeDatabases.HelpTextControl.TabIndex = 0;
            this.treeDatabases.HelpTextControl.Text = "help text";
            this.treeDatabases.HideSelection = false;
            this.treeDatabases.Location = new System.Drawing.Point(0, 26);
            this.treeDatabases.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.borderLayout.SetMinimumSize(this.treeDatabases, new System.Drawing.Size(159, 376));
            this.treeDatabases.Name = "treeDatabases";
            this.borderLayout.SetPosition(this.treeDatabases, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout.SetPreferredSize(this.treeDatabases, new System.Drawing.Size(308, 279));
            this.treeDatabases.ShowFocusRect = true;
            this.treeDatabases.Size = new System.Drawing.Size(393, 481);
            this.treeDatabases.Style = Syncfusion.Windows.Forms.Tools.TreeStyle.Default;
            this.treeDatabases.TabIndex = 18;
            this.treeDatabases.Text = "treeViewAdv1";
            this.treeDatabases.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
            this.treeDatabases.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeDatabases.ToolTipControl.Location = new System.Drawing.Point(0, 0);
            this.treeDatabases.ToolTipControl.Name = "toolTip";
            this.treeDatabases.ToolTipControl.Size = new System.Drawing.Size(46, 17);
            this.treeDatabases.ToolTipControl.TabIndex = 1;
            this.treeDatabases.ToolTipControl.Text = "toolTip";
            // 
            // cmbRootFolder
            // 
            this.cmbRootFolder.DropDownWidth = 300;
            this.cmbRootFolder.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbRootFolder.Location = new System.Drawing.Point(0, 0);
            this.cmbRootFolder.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.borderLayout.SetMinimumSize(this.cmbRootFolder, new System.Drawing.Size(159, 21));
            this.cmbRootFolder.Name = "cmbRootFolder";
            this.borderLayout.SetPosition(this.cmbRootFolder, Syncfusion.Windows.Forms.Tools.BorderPosition.Top);
            this.borderLayout.SetPreferredSize(this.cmbRootFolder, new System.Drawing.Size(193, 21));
            this.cmbRootFolder.Size = new System.Drawing.Size(393, 21);
            this.cmbRootFolder.TabIndex = 17;
            // 
            // DbTreeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.treeDatabases);
            this.Controls.Add(this.cmbRootFolder);
            this.Name = "DbTreeControl";
            this.Size = new System.Drawing.Size(393, 512);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeDatabases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRootFolder)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout;
        private Syncfusion.Windows.Forms.Tools.TreeViewAdv treeDatabases;
        private Syncfusion.Windows.Forms.Tools.ComboDropDown cmbRootFolder;
    }
}
