/*
 * A borderless, maximized window that stretches the given image over its whole area and starts
 * fully transparent, so ApplicationStarter can fade it in by raising Opacity. It stays out of the
 * taskbar and paints double-buffered.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Obsaro.Startup
{
	public class SplashForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox _ObsaroImagePictureBox;
		
		public SplashForm(Image oSplashBackground)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			//
			//  Set the image
			// 
			this._ObsaroImagePictureBox.Image = oSplashBackground;


			// User painting, done only in WM_PAINT and double-buffered, reduces flicker while
			// opacity changes.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.BringToFront();
			// Shown at once, but unseen at opacity 0 until the fade raises it.
			this.Visible = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this._ObsaroImagePictureBox = new System.Windows.Forms.PictureBox();
		    ((System.ComponentModel.ISupportInitialize)(this._ObsaroImagePictureBox)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // _ObsaroImagePictureBox
		    // 
		    this._ObsaroImagePictureBox.BackColor = System.Drawing.SystemColors.Control;
		    this._ObsaroImagePictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
		    this._ObsaroImagePictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		    this._ObsaroImagePictureBox.Location = new System.Drawing.Point(0, 0);
		    this._ObsaroImagePictureBox.Name = "_ObsaroImagePictureBox";
		    this._ObsaroImagePictureBox.Size = new System.Drawing.Size(960, 692);
		    this._ObsaroImagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		    this._ObsaroImagePictureBox.TabIndex = 0;
		    this._ObsaroImagePictureBox.TabStop = false;
		    // 
		    // SplashForm
		    // 
		    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		    this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(90)))), ((int)(((byte)(145)))));
		    this.ClientSize = new System.Drawing.Size(960, 692);
		    this.Controls.Add(this._ObsaroImagePictureBox);
		    this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(90)))), ((int)(((byte)(145)))));
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		    this.Name = "SplashForm";
		    this.Opacity = 0;
		    this.ShowInTaskbar = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    this.Text = "Startup";
		    this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		    ((System.ComponentModel.ISupportInitialize)(this._ObsaroImagePictureBox)).EndInit();
		    this.ResumeLayout(false);

		}
		#endregion
	}
}
