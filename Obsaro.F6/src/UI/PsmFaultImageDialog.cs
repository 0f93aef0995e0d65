/*
 * Shows one image from an embedded image list in a borderless-looking tool window, at a screen
 * position and with an owner form that the caller supplies. The image list feeds a label that
 * fills a gradient panel. Callers choose the picture through ImageIndex, which writes straight
 * through to the label and starts at 0.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.UI.Shared;

using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
	#region Class PsmFaultImageDialog Declaration

	/// <summary>
	/// PsmFaultImageDialog is used to display the image of a fault type
	/// </summary>
	public class PsmFaultImageDialog : Form
	{
		#region Private fields

		/// <summary> 
		/// Required designer variable.
		/// </summary> 
		private System.ComponentModel.IContainer components;

		private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
		private ImageList imageList1;
		private Label lblFaultImage;

		#endregion

		#region Public methods

		/// <summary>
		/// Gets or sets image index
		/// </summary>
		public int ImageIndex
		{
			// Key names are set for indexes 0 to 3 in InitializeComponent, so those are the
			// indexes that have named images.
			get => lblFaultImage.ImageIndex;
			set => lblFaultImage.ImageIndex = value;
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public PsmFaultImageDialog(Point oLocation, Form oOwner)
		{
			// Required designer support.
			InitializeComponent();

			// Manual start position is what makes the assigned Location take effect instead of a
			// position chosen by Windows.
			StartPosition = FormStartPosition.Manual;
			Location = oLocation;
			Owner = oOwner;
		}

		#endregion
		#region Clean up code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also releases imageList1, which was created with it.
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(PsmFaultImageDialog));
			pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
			lblFaultImage = new Label();
			imageList1 = new ImageList(components);
			((ISupportInitialize)(pnlGradient)).BeginInit();
			pnlGradient.SuspendLayout();
			SuspendLayout();
			// 
			// pnlGradient
			// 
			pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, Color.FromArgb(224, 232, 239), Color.AliceBlue);
			pnlGradient.BorderColor = Color.Black;
			pnlGradient.Controls.Add(lblFaultImage);
			pnlGradient.Dock = DockStyle.Fill;
			pnlGradient.Location = new Point(0, 0);
			pnlGradient.Name = "pnlGradient";
			pnlGradient.Size = new Size(253, 94);
			pnlGradient.TabIndex = 0;
			// 
			// lblFaultImage
			// 
			lblFaultImage.Dock = DockStyle.Fill;
			lblFaultImage.ImageIndex = 0;
			lblFaultImage.ImageList = imageList1;
			lblFaultImage.Location = new Point(0, 0);
			lblFaultImage.Name = "lblFaultImage";
			lblFaultImage.Size = new Size(249, 90);
			lblFaultImage.TabIndex = 25;
			// 
			// imageList1
			// 
			imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			imageList1.TransparentColor = Color.Transparent;
			imageList1.Images.SetKeyName(0, "fphg.bmp");
			imageList1.Images.SetKeyName(1, "f2ph.bmp");
			imageList1.Images.SetKeyName(2, "f2phg.bmp");
			imageList1.Images.SetKeyName(3, "f3Ph.bmp");
			// 
			// PsmFaultImageDialog
			// 
			AutoScaleDimensions = new SizeF(8F, 18F);
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.AliceBlue;
			ClientSize = new Size(253, 94);
			Controls.Add(pnlGradient);
			Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "PsmFaultImageDialog";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			((ISupportInitialize)(pnlGradient)).EndInit();
			pnlGradient.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
		#endregion


	}
	#endregion
}
