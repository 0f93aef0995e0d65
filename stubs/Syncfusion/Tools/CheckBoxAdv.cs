// Stand-in for Syncfusion.Windows.Forms.Tools.CheckBoxAdv (Essential Tools): the Windows Forms check box; the gradient,
// border and shadow colours are kept but it draws as a plain check box; an image check box shows its checked or
// unchecked image instead of the box, and a read-only one ignores clicks.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class CheckBoxAdv : CheckBox, ISupportInitialize
	{
		public Color BorderColor { get; set; }
		public Color GradientEnd { get; set; }
		public Color GradientStart { get; set; }
		public Color HotBorderColor { get; set; }
		public Color MetroColor { get; set; }
		public Size ImageCheckBoxSize { get; set; }
		public Color ShadowColor { get; set; }
		public Point ShadowOffset { get; set; }
		public bool StretchImage { get; set; }
		public bool ThemesEnabled { get; set; }

		private bool m_bImageCheckBox;
		private Image m_oCheckedImage;
		private Image m_oUncheckedImage;

		public bool ImageCheckBox
		{
			get { return m_bImageCheckBox; }
			set { m_bImageCheckBox = value; ShowStateImage(); }
		}

		public Image CheckedImage
		{
			get { return m_oCheckedImage; }
			set { m_oCheckedImage = value; ShowStateImage(); }
		}

		public Image UncheckedImage
		{
			get { return m_oUncheckedImage; }
			set { m_oUncheckedImage = value; ShowStateImage(); }
		}

		/// <summary>When true, clicks leave the check state as it is.</summary>
		public bool ReadOnlyMode { get; set; }

		private void ShowStateImage()
		{
			if(!m_bImageCheckBox)
				return;
			Appearance = Appearance.Button;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			Image = Checked ? m_oCheckedImage : m_oUncheckedImage;
		}

		protected override void OnCheckedChanged(System.EventArgs e)
		{
			ShowStateImage();
			base.OnCheckedChanged(e);
		}

		protected override void OnClick(System.EventArgs e)
		{
			if(ReadOnlyMode)
				return;
			base.OnClick(e);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
