namespace Obsaro.F6.UI
{
    partial class TestProgressAddInExtern
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gradientPanel = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton( this.components );
            ( (System.ComponentModel.ISupportInitialize)(this.gradientPanel) ).BeginInit();
            this.gradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel
            // 
            this.gradientPanel.BackgroundColor = new Syncfusion.Drawing.BrushInfo( Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 248 ) ) ) ), ( (int)( ( (byte)( 218 ) ) ) ), ( (int)( ( (byte)( 122 ) ) ) ) ), System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ) ) );
            this.gradientPanel.Border3DStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.gradientPanel.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Outset;
            this.gradientPanel.Controls.Add( this.cmbStatus );
            this.gradientPanel.Controls.Add( this.lblTitle );
            this.gradientPanel.Controls.Add( this.btnOK );
            this.gradientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel.Font = new System.Drawing.Font( "Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.gradientPanel.Location = new System.Drawing.Point( 0, 0 );
            this.gradientPanel.Name = "gradientPanel";
            this.gradientPanel.Size = new System.Drawing.Size( 202, 115 );
            this.gradientPanel.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 212 ) ) ) ), ( (int)( ( (byte)( 228 ) ) ) ), ( (int)( ( (byte)( 250 ) ) ) ) );
            this.btnOK.Font = new System.Drawing.Font( "Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point( 56, 77 );
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size( 86, 28 );
            this.btnOK.TabIndex = 2;
            this.btnOK.Tag = "FAIL";
            this.btnOK.Text = "$OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Location = new System.Drawing.Point( 3, 5 );
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size( 192, 23 );
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Select Test Status";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbStatus
            // 
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point( 39, 38 );
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size( 121, 29 );
            this.cmbStatus.TabIndex = 4;
            // 
            // TestProgressAddInExtern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add( this.gradientPanel );
            this.Name = "TestProgressAddInExtern";
            this.Size = new System.Drawing.Size( 202, 115 );
            ( (System.ComponentModel.ISupportInitialize)(this.gradientPanel) ).EndInit();
            this.gradientPanel.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion

        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Label lblTitle;
    }
}
