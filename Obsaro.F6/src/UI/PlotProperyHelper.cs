using System.Collections.Specialized;
using System.Drawing;
using Obsaro.F6;
using Obsaro.F6.Model;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.UI.Grid.Helper
{
	/// <summary>
	/// Binds the rows of the plot property pages (PlotPopertiesGeneral, PlotPropertiesMisc) to the plot settings:
	/// a line or marker row, an axis row and a colour swatch cell, as PlotPropertiesDlg binds its own grids.
	/// </summary>
	public static class PlotProperyHelper
	{
		/// <summary>The member a colour swatch cell reports to its listener: a click that opens the colour picker.</summary>
		private const string EDIT_COLOR = "EditColor";

		private static StringCollection s_cFontNames;

		/// <summary>
		/// Binds a row from ixCol: the Visible check box when bVisible, then Color, Thickness as a whole number
		/// and PenStyle.
		/// </summary>
		public static void SetupPlotLineInfoRow(BoundGrid oGrid, int ixRow, int ixCol, bool bVisible, PlotLineInfo oInfo, ICellChangeListener oListener)
		{
			if (bVisible)
				oGrid.SetCheckBoxBinding(ixRow, ixCol++, oListener, null, oInfo, "Visible");

			SetupColorSelectorCell(oGrid, ixRow, ixCol, oInfo, "Color", oInfo.Color, oListener);
			oGrid.SetIntegerBinding(ixRow, ixCol + 1, oListener, null, oInfo, "Thickness", "0");
			oGrid.SetEnumBinding(ixRow, ixCol + 2, oListener, null, oInfo, "PenStyle",
				F6Shared.Localizer, typeof(Iocomp.Types.PlotPenStyle), "SYM");
		}

		/// <summary>
		/// Like SetupPlotLineInfoRow, but the style list offers the seven marker shapes.
		/// </summary>
		public static void SetupPlotMarkerInfoRow(BoundGrid oGrid, int ixRow, int ixCol, bool bVisible, PlotMarkerInfo oInfo, ICellChangeListener oListener)
		{
			if (bVisible)
				oGrid.SetCheckBoxBinding(ixRow, ixCol++, oListener, null, oInfo, "Visible");

			SetupColorSelectorCell(oGrid, ixRow, ixCol, oInfo, "Color", oInfo.Color, oListener);
			oGrid.SetIntegerBinding(ixRow, ixCol + 1, oListener, null, oInfo, "Thickness", "0");
			oGrid.SetEnumBindingList(ixRow, ixCol + 2, oListener, null, oInfo, "MarkerStyle",
				F6Shared.Localizer, typeof(Iocomp.Types.PlotMarkerStyle), "SYM",
				Iocomp.Types.PlotMarkerStyle.TriangleDown,
				Iocomp.Types.PlotMarkerStyle.TriangleUp,
				Iocomp.Types.PlotMarkerStyle.Circle,
				Iocomp.Types.PlotMarkerStyle.Square,
				Iocomp.Types.PlotMarkerStyle.Diamond,
				Iocomp.Types.PlotMarkerStyle.Star4,
				Iocomp.Types.PlotMarkerStyle.Star5);
		}

		/// <summary>
		/// Binds an axis row from ixCol: the title's colour, font name and font size, then the major ticks' colour,
		/// length and font size, then the minor ticks' colour, length and count.
		/// </summary>
		public static void SetupAxisInfoRow(BoundGrid oGrid, int ixRow, int ixCol, PlotAxisInfo oInfo, ICellChangeListener oListener)
		{
			if (s_cFontNames == null)
			{
				s_cFontNames = new StringCollection();
				System.Drawing.Text.InstalledFontCollection oCollection = new System.Drawing.Text.InstalledFontCollection();
				foreach (FontFamily oFamily in oCollection.Families)
					s_cFontNames.Add(oFamily.GetName(0));
			}

			SetupColorSelectorCell(oGrid, ixRow, ixCol, oInfo.AxisTitleInfo, "TitleColor", oInfo.AxisTitleInfo.TitleColor, oListener);
			oGrid.SetChoiceListBinding(ixRow, ixCol + 1, oListener, null, oInfo.AxisTitleInfo, "FontName", s_cFontNames);
			oGrid.SetFloatBinding(ixRow, ixCol + 2, oListener, null, oInfo.AxisTitleInfo, "TitleFontSize", "0.#");

			SetupColorSelectorCell(oGrid, ixRow, ixCol + 3, oInfo.MajorTickInfo, "Color", oInfo.MajorTickInfo.Color, oListener);
			oGrid.SetIntegerBinding(ixRow, ixCol + 4, oListener, null, oInfo.MajorTickInfo, "Length", "0");
			oGrid.SetFloatBinding(ixRow, ixCol + 5, oListener, null, oInfo.MajorTickInfo, "FontSize", "0.#");

			SetupColorSelectorCell(oGrid, ixRow, ixCol + 6, oInfo.MinorTickInfo, "Color", oInfo.MinorTickInfo.Color, oListener);
			oGrid.SetIntegerBinding(ixRow, ixCol + 7, oListener, null, oInfo.MinorTickInfo, "Length", "0");
			oGrid.SetIntegerBinding(ixRow, ixCol + 8, oListener, null, oInfo.MinorTickInfo, "TickCount", "0");
		}

		/// <summary>
		/// A colour swatch button: its click reports EDIT_COLOR with the grid as the tag, and the listener opens
		/// the colour picker for it.
		/// </summary>
		public static void SetupColorSelectorCell(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, Color cColor, ICellChangeListener oListener)
		{
			oGrid.SetButtonBinding(ixRow, ixCol, oListener, oGrid, oDataSource, sDataMember,
				ECustomCellModel.ColorSelector, EDIT_COLOR, new string[] { EDIT_COLOR });
			oGrid.DrawColorSwatchCell(ixRow, ixCol, cColor);
		}

		/// <summary>
		/// Shows a combo cell's list in Arial, the font the line and marker style symbols are drawn in.
		/// </summary>
		public static void AdjustLineStyleDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e)
		{
			GridControlBase oGrid = sender as GridControlBase;
			if (oGrid == null)
				return;
			GridComboBoxCellRenderer oRenderer = oGrid.CurrentCell.Renderer as GridComboBoxCellRenderer;
			GridComboBoxListBoxPart oListBox = null;
			if (oRenderer != null)
				oListBox = oRenderer.ListBoxPart as GridComboBoxListBoxPart;
			if (oListBox != null)
				oListBox.Font = new Font("Arial", oListBox.Font.Size);
		}
	}
}
