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
		SystemColors = 4,
		BasicColors = 8,
		UserColors = 16
	}

	public enum ColorUISelectedGroup
	{
		CustomColors,
		StandardColors,
		SystemColors,
		BasicColors,
		UserColors,
		MetroColor
	}

	/// <summary>
	/// A colour chooser: a palette of swatches; clicking one selects its colour and raises ColorSelected. The
	/// colour picker button keeps one for its settings.
	/// </summary>
	public class ColorUIControl : Control
	{
		private const int SWATCH = 18;
		private static readonly Color[] s_aoPalette =
		{
			Color.White, Color.Silver, Color.Gray, Color.Black, Color.Red, Color.Maroon, Color.Yellow, Color.Olive,
			Color.Lime, Color.Green, Color.Aqua, Color.Teal, Color.Blue, Color.Navy, Color.Fuchsia, Color.Purple,
			Color.Orange, Color.Brown, Color.Pink, Color.DarkOrchid, Color.DarkCyan, Color.DarkGreen, Color.LightGray, Color.LightYellow,
			Color.Aquamarine, Color.PaleGoldenrod, Color.DarkGray, Color.DarkRed, Color.Gold, Color.SkyBlue, Color.Salmon, Color.Violet
		};

		public event EventHandler ColorSelected;

		public ColorUIControl()
		{
			DoubleBuffered = true;
		}

		public ColorUIGroups ColorGroups { get; set; }
		public ColorUISelectedGroup SelectedColorGroup { get; set; }
		public Color SelectedColor { get; set; }
		public string CustomTabName { get; set; }
		public string StandardTabName { get; set; }
		public string UserTabName { get; set; }
		public bool ShowUserSelectionColors { get; set; }
		public bool Flag { get; set; }
		public Color MetroColor { get; set; }
		public Color MetroForeColor { get; set; }
		public MetroColorTable ScrollMetroColorTable { get; set; }
		public Size BeforeTouchSize { get; set; }

		private int Columns
		{
			get { return Math.Max(1, ClientSize.Width / SWATCH); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int ix = 0; ix < s_aoPalette.Length; ix++)
			{
				Rectangle oRect = new Rectangle((ix % Columns) * SWATCH + 2, (ix / Columns) * SWATCH + 2, SWATCH - 4, SWATCH - 4);
				using (SolidBrush oBrush = new SolidBrush(s_aoPalette[ix]))
					e.Graphics.FillRectangle(oBrush, oRect);
				e.Graphics.DrawRectangle(s_aoPalette[ix].ToArgb() == SelectedColor.ToArgb() ? Pens.Red : Pens.Black, oRect);
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int ix = (e.Y / SWATCH) * Columns + e.X / SWATCH;
			if (e.X / SWATCH >= Columns || ix < 0 || ix >= s_aoPalette.Length)
				return;
			SelectedColor = s_aoPalette[ix];
			Invalidate();
			if (ColorSelected != null)
				ColorSelected(this, EventArgs.Empty);
		}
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
