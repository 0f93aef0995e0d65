// Stand-in for Syncfusion.Windows.Forms.Tools.RadioButtonAdv (Essential Tools): the Windows Forms radio button; it
// tells of a change through CheckChanged, the metro colour and themes are kept but it draws as a plain radio button.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class RadioButtonAdv : RadioButton, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public event EventHandler CheckChanged;

		public Color MetroColor { get; set; }
		public bool ThemesEnabled { get; set; }

		public ContentAlignment TextContentAlignment
		{
			get { return TextAlign; }
			set { TextAlign = value; }
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if(CheckChanged != null)
				CheckChanged(this, e);
		}
	}
}
