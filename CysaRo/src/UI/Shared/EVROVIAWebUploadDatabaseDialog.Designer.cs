using Syncfusion.Windows.Forms;

namespace Obsaro.UI.Shared
{
  partial class EVROVIAWebUploadDatabaseDialog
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
      Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo6 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
      this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.chkRepeat = new System.Windows.Forms.CheckBox();
      this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.lblDatabase = new System.Windows.Forms.Label();
      this.treeDatabases = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
      this.cmbDatabases = new Syncfusion.Windows.Forms.Tools.ComboDropDown();
      this.lblLoggedIn = new System.Windows.Forms.Label();
      this.bannerTextProvider1 = new Syncfusion.Windows.Forms.BannerTextProvider(this.components);
      this.btnDatabase = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.treeDatabases)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbDatabases)).BeginInit();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnCancel.Location = new System.Drawing.Point(490, 140);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(112, 32);
      this.btnCancel.TabIndex = 21;
      this.btnCancel.Text = "$Cancel";
      this.btnCancel.UseVisualStyleBackColor = false;
      // 
      // chkRepeat
      // 
      this.chkRepeat.AutoSize = true;
      this.chkRepeat.Location = new System.Drawing.Point(219, 95);
      this.chkRepeat.Name = "chkRepeat";
      this.chkRepeat.Size = new System.Drawing.Size(322, 22);
      this.chkRepeat.TabIndex = 29;
      this.chkRepeat.Text = "$Use same database for all files in this group";
      this.chkRepeat.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnOK.Location = new System.Drawing.Point(359, 139);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(112, 32);
      this.btnOK.TabIndex = 28;
      this.btnOK.Text = "$OK";
      this.btnOK.UseVisualStyleBackColor = false;
      // 
      // lblDatabase
      // 
      this.lblDatabase.Location = new System.Drawing.Point(45, 52);
      this.lblDatabase.Name = "lblDatabase";
      this.lblDatabase.Size = new System.Drawing.Size(161, 23);
      this.lblDatabase.TabIndex = 26;
      this.lblDatabase.Text = "$Upload to Database";
      this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // treeDatabases
      // 
      treeNodeAdvStyleInfo6.EnsureDefaultOptionedChild = true;
      this.treeDatabases.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo6)});
      this.treeDatabases.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.treeDatabases.HelpTextControl.Location = new System.Drawing.Point(0, 0);
      this.treeDatabases.HelpTextControl.Name = "helpText";
      this.treeDatabases.HelpTextControl.Size = new System.Drawing.Size(63, 19);
      this.treeDatabases.HelpTextControl.TabIndex = 0;
      this.treeDatabases.HelpTextControl.Text = "help text";
      this.treeDatabases.Location = new System.Drawing.Point(10, 176);
      this.treeDatabases.Name = "treeDatabases";
      this.treeDatabases.Size = new System.Drawing.Size(308, 279);
      this.treeDatabases.TabIndex = 33;
      this.treeDatabases.Text = "treeViewAdv1";
      this.treeDatabases.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
      this.treeDatabases.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.treeDatabases.ToolTipControl.Location = new System.Drawing.Point(0, 0);
      this.treeDatabases.ToolTipControl.Name = "toolTip";
      this.treeDatabases.ToolTipControl.Size = new System.Drawing.Size(53, 19);
      this.treeDatabases.ToolTipControl.TabIndex = 1;
      this.treeDatabases.ToolTipControl.Text = "toolTip";
      // 
      // cmbDatabases
      // 
      this.cmbDatabases.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbDatabases.IgnoreThemeBackground = true;
      this.cmbDatabases.Location = new System.Drawing.Point(218, 46);
      this.cmbDatabases.Name = "cmbDatabases";
      this.cmbDatabases.PopupControl = this.treeDatabases;
      this.cmbDatabases.Size = new System.Drawing.Size(442, 29);
      this.cmbDatabases.TabIndex = 34;
      // 
      // lblLoggedIn
      // 
      this.lblLoggedIn.AutoSize = true;
      this.lblLoggedIn.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLoggedIn.ForeColor = System.Drawing.Color.DarkGoldenrod;
      this.lblLoggedIn.Location = new System.Drawing.Point(216, 21);
      this.lblLoggedIn.Name = "lblLoggedIn";
      this.lblLoggedIn.Size = new System.Drawing.Size(150, 17);
      this.lblLoggedIn.TabIndex = 35;
      this.lblLoggedIn.Text = "$Logged in (username)";
      this.lblLoggedIn.Visible = false;
      // 
      // btnDatabase
      // 
      this.btnDatabase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btnDatabase.Location = new System.Drawing.Point(618, 142);
      this.btnDatabase.Name = "btnDatabase";
      this.btnDatabase.Size = new System.Drawing.Size(40, 30);
      this.btnDatabase.TabIndex = 36;
      this.btnDatabase.UseVisualStyleBackColor = true;
      // 
      // EVROVIAWebUploadDatabaseDialog
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.ClientSize = new System.Drawing.Size(744, 214);
      this.ControlBox = false;
      this.Controls.Add(this.btnDatabase);
      this.Controls.Add(this.lblLoggedIn);
      this.Controls.Add(this.treeDatabases);
      this.Controls.Add(this.cmbDatabases);
      this.Controls.Add(this.chkRepeat);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lblDatabase);
      this.Controls.Add(this.btnCancel);
      this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EVROVIAWebUploadDatabaseDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      ((System.ComponentModel.ISupportInitialize)(this.treeDatabases)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbDatabases)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
