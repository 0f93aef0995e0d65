namespace Obsaro.F6.Calibration
{
	partial class LogicTimingDialog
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
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxExt1 = new Syncfusion.Windows.Forms.Tools.TextBoxExt();
			this.lblVoltageRange = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.textBoxExt1 ) ).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Font = new System.Drawing.Font( "Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.btnOK.ForeColor = System.Drawing.Color.Black;
			this.btnOK.Location = new System.Drawing.Point( 176, 144 );
			this.btnOK.Margin = new System.Windows.Forms.Padding( 2 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 100, 30 );
			this.btnOK.TabIndex = 15;
			this.btnOK.Text = "$OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 240 ) ) ) ), ( (int)( ( (byte)( 225 ) ) ) ) );
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add( this.textBoxExt1 );
			this.panel1.Controls.Add( this.lblVoltageRange );
			this.panel1.Location = new System.Drawing.Point( 22, 26 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 411, 97 );
			this.panel1.TabIndex = 42;
			// 
			// textBoxExt1
			// 
			this.textBoxExt1.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.textBoxExt1.Font = new System.Drawing.Font( "Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.textBoxExt1.Location = new System.Drawing.Point( 168, 55 );
			this.textBoxExt1.Metrocolor = System.Drawing.Color.Empty;
			this.textBoxExt1.Name = "textBoxExt1";
			this.textBoxExt1.Size = new System.Drawing.Size( 72, 27 );
			this.textBoxExt1.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
			this.textBoxExt1.TabIndex = 43;
			// 
			// lblVoltageRange
			// 
			this.lblVoltageRange.AutoSize = true;
			this.lblVoltageRange.Font = new System.Drawing.Font( "Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.lblVoltageRange.ForeColor = System.Drawing.Color.DarkRed;
			this.lblVoltageRange.Location = new System.Drawing.Point( 25, 13 );
			this.lblVoltageRange.Name = "lblVoltageRange";
			this.lblVoltageRange.Size = new System.Drawing.Size( 358, 21 );
			this.lblVoltageRange.TabIndex = 19;
			this.lblVoltageRange.Text = "Enter Time in 10 ms increments up to 1660 ms";
			this.lblVoltageRange.Click += new System.EventHandler( this.lblVoltageRange_Click );
			// 
			// LogicTimingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size( 453, 200 );
			this.Controls.Add( this.panel1 );
			this.Controls.Add( this.btnOK );
			this.Name = "LogicTimingDialog";
			this.Text = "Logic Timer Test Options";
			this.panel1.ResumeLayout( false );
			this.panel1.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.textBoxExt1 ) ).EndInit();
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblVoltageRange;
		private Syncfusion.Windows.Forms.Tools.TextBoxExt textBoxExt1;
	}
}
