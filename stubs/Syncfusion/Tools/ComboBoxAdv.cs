// Stand-in for Syncfusion.Windows.Forms.Tools.ComboBoxAdv (Essential Tools): the Windows Forms combo box. ListBox
// gives the drop-down list's size: setting its Height sets the drop-down height.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class ComboBoxAdv : ComboBox, ISupportInitialize
	{
		private readonly DropDownList m_oListBox;

		public ComboBoxAdv()
		{
			m_oListBox = new DropDownList(this);
		}

		public ListBox ListBox
		{
			get { return m_oListBox; }
		}

		public Color MetroColor { get; set; }
		public bool IgnoreThemeBackground { get; set; }
		public Size BeforeTouchSize { get; set; }

		public HorizontalAlignment TextAlign { get; set; }

		/// <summary>The look of the box; the Windows Forms combo keeps its own drawing.</summary>
		public new ComboFlatStyle FlatStyle { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private class DropDownList : ListBox
		{
			private readonly ComboBoxAdv m_oOwner;

			public DropDownList(ComboBoxAdv oOwner)
			{
				m_oOwner = oOwner;
				ItemHeight = oOwner.ItemHeight;
			}

			protected override void OnSizeChanged(EventArgs e)
			{
				base.OnSizeChanged(e);
				if(Height > 0)
					m_oOwner.DropDownHeight = Height;
			}
		}
	}
}
