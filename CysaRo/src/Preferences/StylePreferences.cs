/*
 * Keeps the GUI's shared fonts, colors, sizes and plot settings as public static fields of a class
 * that cannot be instantiated. Static initializers run in textual order, so fields set from
 * others, such as OuterTabFont or GridColumnHeaderBackColor, take their value once at type
 * initialization. Later reassigning the source does not carry over to them. Every field is
 * writable, so an assignment anywhere changes the value for all later readers.
 */
using System;
using System.Drawing;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.Preferences
{
	/// <summary>
	/// Style Preferences for ObjectDBClient GUI
	/// </summary>
	public class StylePreferences
	{
		/// <summary>
		/// The private constructor leaves the static fields as the only way to use this class.
		/// </summary>
		private StylePreferences()
		{
		}

		/// <summary>
		/// Each Font is created once and shared by every control that reads it, so disposing it
		/// through any field or control breaks all other users.
		/// </summary>
		public static Font Text6Plain = new Font("Arial", 6);
		public static Font Text7Plain = new Font("Arial", 7);
		public static Font Text9Plain = new Font("Arial", 9);
		public static Font Text10Plain = new Font("Arial", 10);
		public static Font Text9_75Bold = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		public static Font Text11Bold = new Font("Arial", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
		public static Font TextNarrow5Plain = new Font("Arial Narrow", 5);
		public static Font TextNarrow9Plain = new Font("Arial Narrow", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
		/// <summary>
		/// Created at 5 points, in italic.
		/// </summary>
		public static Font Text6Italic = new Font("Arial", 5, FontStyle.Italic);

		/// <summary>
		/// The three-argument FromArgb gives a fully opaque color.
		/// </summary>
		public static Color TabsBackColor = Color.FromArgb(147, 182, 232);
		/// <summary>
		/// Holds the renderer's Type rather than an instance.
		/// </summary>
		public static Type TabStyle = typeof(OneNoteStyleRenderer);

		public static Color ActiveTabColor = Color.FromArgb(248, 203, 80);
		public static Color InActiveTabColor = Color.FromArgb(118, 161, 204);

		/// <summary>
		/// The first argument is alpha, so these fills are about 39 percent opaque and let what
		/// lies behind show through.
		/// </summary>
		public static Color PhaseBackgroundA = Color.FromArgb(100, 255, 192, 192);
		public static Color PhaseBackgroundB = Color.FromArgb(100, 255, 255, 192);
		public static Color PhaseBackgroundC = Color.FromArgb(100, 192, 192, 255);

		/// <summary>
		/// Alpha 95 of 255 keeps this band translucent.
		/// </summary>
		public static Color SpecificationLimits = Color.FromArgb(95, 245, 222, 179);

		public static Color SafeTransparencyKey = Color.HotPink;

		/// <summary>
		/// Copies the Font reference at initialization, so this field and Text9_75Bold share one
		/// object but can be reassigned separately.
		/// </summary>
		public static Font OuterTabFont = Text9_75Bold;
		public static Font InnerTabFont = Text10Plain;
		public static Color InnerTabActiveBGColor = Color.AliceBlue;
		public static Color OuterTabPageBorderColor = Color.FromArgb(0, 91, 242);
		public static Color TabPageBackColor = Color.FromArgb(152, 188, 240);

		public static Color HintGradientStart = Color.FromArgb(248, 218, 122);
		public static Color HintGradientEnd = Color.White;		
		public static Color HintForegroundColor = Color.FromArgb(0, 85, 234);
		public static Color CommandButtonForeColor = Color.DarkBlue;
		public static Color CommandButtonBackColor = Color.FromArgb(212, 228, 250);
		public static Color DisabledButtonBackColor = SystemColors.Control;
		public static Font HintFont = Text9_75Bold;
		
		public static int DefaultSplitterWidth = 7;

		public static Font GridRowSelectTickFont = new Font("Arial", 12, FontStyle.Bold);
		public static string GridRowSelectTickChar = "»";
		public static int GridRowSelectTickColWidth = 25;
		public static int GridButtonCellWidth = 23;
		public static Color DataEntryBoxBackColor = Color.White;
		public static Color DataEntryBoxFocusedBackColor = Color.WhiteSmoke;
		public static Color DataEntryBoxDisabledBackColor = Color.LightSlateGray;
		public static Color DataEntryLabelBackColor = Color.Transparent;
		public static Font DataEntryBoxFont = Text9Plain;
		public static Font DataEntryLabelFont = Text9Plain;

		public static double PlotWeightMotion = 8;
		public static double PlotWeightVelocity = 5;
		public static double PlotWeightContact = 3;
		public static double PlotWeightAnalog = 2;
		public static double PlotWeightAnalogCurrents = 1;
		public static double PlotWeightDigital = 1;
		public static double PlotWeightMargin = 0;
		public static double PlotMaxPercentSpanForFixed = 0.04;
		public static bool PlotDefaultToFixedHeightMotion = false;
		public static bool PlotDefaultToFixedHeightVelocity = true;
		public static bool PlotDefaultToFixedHeightContact = true;
		public static bool PlotDefaultToFixedHeightAnalog = false;
		public static bool PlotDefaultToFixedHeightAnalogCurrents = true;
		public static bool PlotDefaultToFixedHeightDigital = true;

		public static Font PlotAxisTicksFont = Text6Plain;
		public static bool CollapseUnusedGridRows = true;
		
		public static Color BadFolderForeColor = Color.DarkOrange;
		
		public static Font FileListViewFont = Text9Plain;
		public static Color ViewBackColor = Color.AliceBlue;
		public static int GridTableBannerRowHeight = 35;
		public static int GridDefaultRowHeight = 23;

		/// <summary>
		/// The grid sizes below are float point sizes, meant to go with this family name.
		/// </summary>
		public static string GridFontFamily = "Verdana";
		public static float GridBodyFontSizePoints = 8.5f;
		public static float GridHeaderRowFontSizePoints = 13;
		public static float GridHeader1FontSizePoints = 10;
		public static float GridHeader2FontSizePoints = 9;
		public static float GridHeader3FontSizePoints = 8;
		public static float GridHeader4FontSizePoints = 7.5f;
		public static float GridRowHeaderFontSizePoints = 10;
		public static float GridRowHeader1FontSizePoints = 9;
		public static float GridRowHeader2FontSizePoints = 8;
		public static float GridRowHeader3FontSizePoints = 7.5f;
		public static float GridComboboxFontSizePoints = 8.5f;
		public static float GridFootnoteFontSizePoints = 7;

		public static Color GridReadonlyCellBackColor  = Color.FromArgb(249, 247, 242);	
		public static Color GridTwoClickEditableCellBG = Color.FromArgb(253, 253, 253);

		public static Color GridSelectedRowBackColor = Color.SkyBlue;		//sky blue for selected cell row
		
		public static Color GridHeaderBackColor = Color.FromArgb(238, 234, 232);			//very light brown
		public static Color GridSectionHeaderBackColor = Color.FromArgb(248, 218, 122);		//substantial brown
		/// <summary>
		/// Color is a struct, so these copy the header color's value at initialization, and a later
		/// change to GridHeaderBackColor does not reach them.
		/// </summary>
		public static Color GridColumnHeaderBackColor = GridHeaderBackColor;
		public static Color GridLabelCellsBackColor = GridHeaderBackColor;
		public static Color GridRowHeaderBackColor = GridHeaderBackColor;

		public static Color GridDeadCellColor = Color.WhiteSmoke;

		//cell color control
		public static Color GridNormalCellBackColor = SystemColors.Window;
		/// <summary>
		/// Disabled and dead grid cells both default to WhiteSmoke, but they are separate fields
		/// and can be changed independently.
		/// </summary>
		public static Color GridDisabledCellBackColor = Color.WhiteSmoke;
		public static Color GridActiveCellBackColor = Color.LemonChiffon;
		public static Color GridFormulaCellBackColor = Color.AntiqueWhite;
	}
}
