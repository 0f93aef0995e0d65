// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): more cell style options (text alignment, password
// and casing of the edit box, masked entry with its range, image and background modes, a hosted control) and the
// "Control" cell type, which shows the style's control over the cell.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridTextAlign { Default, Left, Right, Center }
	public enum GridImageSizeMode { Normal, StretchImage, CenterImage, AutoSize, ZoomImage }
	public enum GridBackgroundImageMode { Normal, StretchImage, Scale1To1, CenterImage }

	/// <summary>A masked entry: the mask's 9 is a digit, # a digit or sign, any other character stands for itself;
	/// IntegerWithRange takes whole numbers from MinValue to MaxValue.</summary>
	public class GridMaskEditInfo
	{
		public string Mask { get; set; }
		public decimal MinValue { get; set; } = decimal.MinValue;
		public decimal MaxValue { get; set; } = decimal.MaxValue;
		public Syncfusion.Windows.Forms.Tools.MaskedUsageMode UsageMode { get; set; }

		/// <summary>Whether the text can still become a valid entry as it is typed.</summary>
		internal bool Accepts(string sText)
		{
			if(string.IsNullOrEmpty(sText))
				return true;
			if(!string.IsNullOrEmpty(Mask))
			{
				if(sText.Length > Mask.Length)
					return false;
				for(int i = 0; i < sText.Length; i++)
				{
					char m = Mask[i], c = sText[i];
					if(m == '9' ? !char.IsDigit(c) && c != ' ' : m == '#' ? !char.IsDigit(c) && c != '+' && c != '-' && c != ' ' : c != m)
						return false;
				}
			}
			if(UsageMode == Syncfusion.Windows.Forms.Tools.MaskedUsageMode.IntegerWithRange)
			{
				if(sText == "-")
					return MinValue < 0;
				long l;
				if(!long.TryParse(sText, NumberStyles.AllowLeadingSign, CultureInfo.CurrentCulture, out l))
					return false;
				// a number under the minimum may still grow into the range; one over the maximum can't
				return l <= MaxValue || l < 0 && l >= MinValue;
			}
			return true;
		}
	}

	public partial class GridStyleInfo
	{
		public GridTextAlign TextAlign { get { return Get("TextAlign", GridTextAlign.Default); } set { Set("TextAlign", value); } }
		public char PasswordChar { get { return Get("PasswordChar", '\0'); } set { Set("PasswordChar", value); } }
		public CharacterCasing CharacterCasing { get { return Get("CharacterCasing", CharacterCasing.Normal); } set { Set("CharacterCasing", value); } }
		public GridImageSizeMode ImageSizeMode { get { return Get("ImageSizeMode", GridImageSizeMode.Normal); } set { Set("ImageSizeMode", value); } }
		public GridBackgroundImageMode BackgroundImageMode { get { return Get("BackgroundImageMode", GridBackgroundImageMode.Normal); } set { Set("BackgroundImageMode", value); } }
		public GridMaskEditInfo MaskEdit { get { return Sub<GridMaskEditInfo>("MaskEdit"); } }
		public void ResetCellType() { Reset("CellType"); }

		/// <summary>The masked entry set on the style or one it is based on, or null.</summary>
		internal GridMaskEditInfo FindMaskEdit()
		{
			foreach(GridStyleInfo oSI in Chain())
				if(oSI.m_cValues.ContainsKey("MaskEdit"))
					return (GridMaskEditInfo)oSI.m_cValues["MaskEdit"];
			return null;
		}
	}

	public partial class GridTextBoxCellRenderer
	{
		/// <summary>The style's password character, casing and text alignment, on the edit box.</summary>
		private static void ApplyTextBoxOptions(TextBox oTextBox, GridStyleInfo oSI)
		{
			oTextBox.PasswordChar = oSI.PasswordChar;
			oTextBox.CharacterCasing = oSI.CharacterCasing;
			if(oSI.TextAlign != GridTextAlign.Default)
				oTextBox.TextAlign = oSI.TextAlign == GridTextAlign.Right ? HorizontalAlignment.Right
					: oSI.TextAlign == GridTextAlign.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
		}

		/// <summary>Refuses what the cell's masked entry can't take.</summary>
		public override bool ValidateString(string sText)
		{
			if(RowIndex < 0)
				return true;
			GridMaskEditInfo oMask = Grid.Model[RowIndex, ColIndex].FindMaskEdit();
			return oMask == null || oMask.Accepts(sText);
		}
	}

	public class GridGenericControlCellModel : GridCellModelBase
	{
		public GridGenericControlCellModel(GridModel grid) : base(grid) { }
		public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridGenericControlCellRenderer(control, this); }
	}

	/// <summary>Shows the style's control over the cell each time the cell is drawn.</summary>
	public class GridGenericControlCellRenderer : GridCellRendererBase
	{
		public GridGenericControlCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

		protected internal override void OnDraw(Graphics g, Rectangle r, int rowIndex, int colIndex, GridStyleInfo style)
		{
			Control c = style.Control;
			if(c == null)
				return;
			if(c.Parent != Grid)
				Grid.Controls.Add(c);
			Rectangle rCell = Rectangle.Inflate(r, -1, -1);
			if(c.Bounds != rCell)
				c.Bounds = rCell;
			if(!c.Visible)
				c.Visible = true;
		}
	}
}
