// Stand-in for Syncfusion.Windows.Forms.Tools (Essential Tools): look settings of the combo box, tab control and
// calendar that the stand-in keeps and draws plainly, and the date picker's up-down shown while it has the focus.
using System;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class ComboBoxAdv
	{
		public bool UseMetroColorsInActiveMode { get; set; }
		public bool UseBackColor { get; set; }
		public VisualStyle Style { get; set; }
	}

	public partial class TabPageAdv
	{
		/// <summary>Kept; the stand-in's tabs show no close button.</summary>
		public bool ShowCloseButton { get; set; }
	}

	public partial class TabControlAdv
	{
		public Color FixedSingleBorderColor { get; set; }
	}

	public partial class MonthCalendarAdv
	{
		public Color MetroColor { get; set; }
	}

	public partial class DateTimePickerAdv
	{
		/// <summary>When true the picker shows an up-down instead of its drop-down button while it has the focus.</summary>
		public bool ShowUpDownOnFocus { get; set; }

		protected override void OnGotFocus(EventArgs e)
		{
			if(ShowUpDownOnFocus)
				ShowUpDown = true;
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if(ShowUpDownOnFocus)
				ShowUpDown = false;
			base.OnLostFocus(e);
		}
	}
}
