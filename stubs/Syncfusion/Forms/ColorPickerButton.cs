// Stand-in for Syncfusion.Windows.Forms.ColorPickerButton (Essential Studio): a button that opens the Windows Forms colour
// dialog on the selected colour and raises ColorSelected when a colour is chosen. The colour groups and tab names
// are kept but the dialog has no tabs; custom colours let the dialog open in full.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	[Flags]
	public enum ColorUIGroups
	{
		CustomColors = 1,
		StandardColors = 2,
		SystemColors = 4
	}

	public enum ColorUISelectedGroup
	{
		CustomColors,
		StandardColors,
		SystemColors
	}

	/// <summary>The drop-down colour chooser's settings.</summary>
	public class ColorUIControl
	{
		public ColorUIGroups ColorGroups { get; set; }
		public ColorUISelectedGroup SelectedColorGroup { get; set; }
	}

	public class ColorPickerButton : Button
	{
		private ColorUIControl m_oColorUI = new ColorUIControl();

		public event EventHandler ColorSelected;

		public ColorUIControl ColorUI { get { return m_oColorUI; } }
		public Color SelectedColor { get; set; }
		public Size ColorUISize { get; set; }
		public string CustomTabName { get; set; }
		public string StandardTabName { get; set; }
		public string SystemTabName { get; set; }
		public ColorUISelectedGroup SelectedColorGroup { get; set; }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog oDialog = new ColorDialog())
			{
				oDialog.Color = SelectedColor;
				oDialog.AllowFullOpen = (m_oColorUI.ColorGroups & ColorUIGroups.CustomColors) != 0;
				if (oDialog.ShowDialog(FindForm()) != DialogResult.OK)
					return;
				SelectedColor = oDialog.Color;
			}
			if (ColorSelected != null)
				ColorSelected(this, EventArgs.Empty);
		}
	}
}
