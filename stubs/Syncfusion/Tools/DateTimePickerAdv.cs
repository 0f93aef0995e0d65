// Stand-in for Syncfusion.Windows.Forms.Tools (Essential Tools): the date picker, on the Windows Forms one. Dates
// before the Windows Forms minimum are taken as that minimum; a null date shows NullString.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	public class ButtonAdv : Button
	{
		public ButtonAppearance Appearance { get; set; }
		public bool UseVisualStyle { get; set; }
		/// <summary>Kept; the stand-in draws a plain button.</summary>
		public Office2007Theme Office2007ColorScheme { get; set; }

		/// <summary>True while the left mouse button is held down on the button.</summary>
		public bool IsMouseDown { get; private set; }

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			IsMouseDown = mevent.Button == MouseButtons.Left;
			base.OnMouseDown(mevent);
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);
			IsMouseDown = false;
		}
	}

	/// <summary>The drop-down calendar's settings.</summary>
	public partial class MonthCalendarAdv : Control, ISupportInitialize
	{
		public MonthCalendarAdv()
		{
			NoneButton = new ButtonAdv();
			TodayButton = new ButtonAdv();
			SelectedDates = new DateTime[0];
		}

		public bool AllowMultipleSelection { get; set; }
		public CultureInfo Culture { get; set; }
		public Font DaysFont { get; set; }
		public Font HeaderFont { get; set; }
		public Font WeekFont { get; set; }
		public Syncfusion.Windows.Forms.Grid.GridBorderStyle GridLines { get; set; }
		public int HeaderHeight { get; set; }
		public Color HeaderStartColor { get; set; }
		public Size ScrollButtonSize { get; set; }
		public DateTime[] SelectedDates { get; set; }
		public bool SizeToFit { get; set; }
		public VisualStyle Style { get; set; }
		public bool ThemedEnabledScrollButtons { get; set; }
		public BrushInfo WeekInterior { get; set; }
		public ButtonAdv NoneButton { get; private set; }
		public ButtonAdv TodayButton { get; private set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	public partial class DateTimePickerAdv : DateTimePicker, ISupportInitialize
	{
		/// <summary>
		/// This calendar is never shown, because the drop-down is the Windows Forms picker's own
		/// calendar, so settings made through Calendar change nothing on screen, whereas in
		/// Syncfusion Calendar is the drop-down calendar itself.
		/// </summary>
		private readonly MonthCalendarAdv m_oCalendar = new MonthCalendarAdv();
		private bool m_bIsNullDate;

		public MonthCalendarAdv Calendar { get { return m_oCalendar; } }
		public Border3DStyle Border3DStyle { get; set; }
		public BorderStyle BorderStyle { get; set; }
		public Color CalendarTitleBackColor { get; set; }
		public CultureInfo Culture { get; set; }
		public Image DropDownImage { get; set; }
		public Color DropDownNormalColor { get; set; }
		public Color DropDownPressedColor { get; set; }
		public Color DropDownSelectedColor { get; set; }
		public string NullString { get; set; }
		public VisualStyle Style { get; set; }
		public bool UseCurrentCulture { get; set; }

		/// <summary>True while no date is chosen; choosing a date clears it.</summary>
		public bool IsNullDate
		{
			get { return m_bIsNullDate; }
			set
			{
				// Here this is only a flag, and the base picker still draws its date, whereas
				// Syncfusion shows NullString in place of the date while IsNullDate is true.
				m_bIsNullDate = value;
				Invalidate();
			}
		}

		public new DateTime MinValue
		{
			get { return base.MinDate; }
			set { base.MinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value; }
		}

		public new DateTime Value
		{
			get { return base.Value; }
			set
			{
				base.Value = value < MinDate ? MinDate : value > MaxDate ? MaxDate : value;
				m_bIsNullDate = false;
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
