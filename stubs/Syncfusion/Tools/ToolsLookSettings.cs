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
		public bool UseOffice2007ColorsInActiveMode { get; set; }
		public Office2007Theme Office2007ColorTheme { get; set; }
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
		public int BottomHeight { get; set; }
		public Color HeadForeColor { get; set; }
		public bool HeadGradient { get; set; }
		public Color HeaderEndColor { get; set; }
		public Office2007Theme Office2007Theme { get; set; }
	}

	public partial class DateTimePickerAdv
	{
		/// <summary>When true the picker shows an up-down instead of its drop-down button while it has the focus.</summary>
		public bool ShowUpDownOnFocus { get; set; }
		public Color BorderColor { get; set; }
		public Color MetroColor { get; set; }
		public Office2007Theme Office2007Theme { get; set; }
		public bool VSLikeUpDown { get; set; }
		/// <summary>Kept; the stand-in's picker always holds a date.</summary>
		public bool EnableNullDate { get; set; }
		public bool NoneButtonVisible { get; set; }
		public Size CalendarSize { get; set; }
		public bool CalendarSizeToFit { get; set; }

		private bool m_bReadOnly;
		private DateTime m_dtReadOnlyValue;

		/// <summary>A read-only picker shows its value and takes back any change the user makes.</summary>
		public bool ReadOnly
		{
			get { return m_bReadOnly; }
			set { m_bReadOnly = value; m_dtReadOnlyValue = Value; }
		}

		protected override void OnValueChanged(EventArgs eventargs)
		{
			if(m_bReadOnly && Focused && Value != m_dtReadOnlyValue)
			{
				Value = m_dtReadOnlyValue;
				return;
			}
			m_dtReadOnlyValue = Value;
			base.OnValueChanged(eventargs);
		}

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
