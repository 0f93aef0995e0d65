// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): the style of a cell or base style. A style keeps only
// the values set on it; what it does not set comes from its base style chain ("Standard" last), then the defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Styles;

namespace Syncfusion.Windows.Forms.Grid
{
	public enum GridBorderWeight { ExtraThin, Thin, Medium, Thick, ExtraThick }
	public enum GridBorderStyle { None, Solid, Dotted, Dashed, DashDot, DashDotDot, Standard, Raised,
		// names 027 gives; they draw as solid lines
		MediumLight, Double, ThickGradient }
	public enum GridHorizontalAlignment { Left, Center, Right }
	public enum GridVerticalAlignment { Top, Middle, Bottom }
	public enum GridCellAppearance { Flat, Raised, Sunken, Standard }
	public enum GridDropDownStyle { Editable, Exclusive, AutoComplete }

	[System.ComponentModel.TypeConverter(typeof(GridBorderConverter))]
	public class GridBorder
	{
		/// <summary>No border line.</summary>
		public static readonly GridBorder Empty = new GridBorder(GridBorderStyle.None);

		public GridBorder(GridBorderStyle eStyle) : this(eStyle, SystemColors.ControlDark, GridBorderWeight.Thin) { }

		public GridBorder(GridBorderStyle eStyle, Color oColor) : this(eStyle, oColor, GridBorderWeight.Thin) { }

		public GridBorder(GridBorderStyle eStyle, Color oColor, GridBorderWeight eWeight)
		{
			Style = eStyle;
			Color = oColor;
			Weight = eWeight;
		}

		public GridBorderStyle Style { get; private set; }
		public Color Color { get; private set; }
		public GridBorderWeight Weight { get; private set; }
		[System.ComponentModel.Browsable(false)]
		public int Width { get { return Style == GridBorderStyle.None ? 0 : (Weight <= GridBorderWeight.Thin ? 1 : Weight == GridBorderWeight.Medium ? 2 : 3); } }
	}

	public class GridBordersInfo
	{
		internal GridBorder m_oTop, m_oBottom, m_oLeft, m_oRight;

		public GridBorder Top { get { return m_oTop; } set { m_oTop = value; } }
		public GridBorder Bottom { get { return m_oBottom; } set { m_oBottom = value; } }
		public GridBorder Left { get { return m_oLeft; } set { m_oLeft = value; } }
		public GridBorder Right { get { return m_oRight; } set { m_oRight = value; } }
		public GridBorder All { set { m_oTop = m_oBottom = m_oLeft = m_oRight = value; } }

		internal void CopyFrom(GridBordersInfo o)
		{
			if(o.m_oTop != null) m_oTop = o.m_oTop;
			if(o.m_oBottom != null) m_oBottom = o.m_oBottom;
			if(o.m_oLeft != null) m_oLeft = o.m_oLeft;
			if(o.m_oRight != null) m_oRight = o.m_oRight;
		}
	}

	public class GridFontInfo
	{
		internal bool? m_bBold, m_bItalic, m_bUnderline, m_bStrikeout;
		internal float? m_fSize;
		internal string m_sFacename;

		public GridFontInfo() { }

		public GridFontInfo(Font oFont)
		{
			m_bBold = oFont.Bold;
			m_bItalic = oFont.Italic;
			m_bUnderline = oFont.Underline;
			m_bStrikeout = oFont.Strikeout;
			m_fSize = oFont.SizeInPoints;
			m_sFacename = oFont.FontFamily.Name;
		}

		public bool Bold { get { return m_bBold ?? false; } set { m_bBold = value; } }
		public bool Italic { get { return m_bItalic ?? false; } set { m_bItalic = value; } }
		public bool Underline { get { return m_bUnderline ?? false; } set { m_bUnderline = value; } }
		public bool Strikeout { get { return m_bStrikeout ?? false; } set { m_bStrikeout = value; } }
		/// <summary>The unit of Size; the grid reads sizes in points.</summary>
		public GraphicsUnit Unit { get; set; } = GraphicsUnit.Point;
		public float Size { get { return m_fSize ?? 8.25f; } set { m_fSize = value; } }
		public string Facename { get { return m_sFacename ?? "Tahoma"; } set { m_sFacename = value; } }

		internal void CopyFrom(GridFontInfo o)
		{
			if(o.m_bBold.HasValue) m_bBold = o.m_bBold;
			if(o.m_bItalic.HasValue) m_bItalic = o.m_bItalic;
			if(o.m_bUnderline.HasValue) m_bUnderline = o.m_bUnderline;
			if(o.m_bStrikeout.HasValue) m_bStrikeout = o.m_bStrikeout;
			if(o.m_fSize.HasValue) m_fSize = o.m_fSize;
			if(o.m_sFacename != null) m_sFacename = o.m_sFacename;
		}
	}

	public class GridMarginsInfo
	{
		internal int? m_iLeft, m_iTop, m_iRight, m_iBottom;

		public GridMarginsInfo()
		{
		}

		public GridMarginsInfo(int iLeft, int iTop, int iRight, int iBottom)
		{
			m_iLeft = iLeft;
			m_iTop = iTop;
			m_iRight = iRight;
			m_iBottom = iBottom;
		}
		public int Left { get { return m_iLeft ?? 1; } set { m_iLeft = value; } }
		public int Top { get { return m_iTop ?? 0; } set { m_iTop = value; } }
		public int Right { get { return m_iRight ?? 1; } set { m_iRight = value; } }
		public int Bottom { get { return m_iBottom ?? 0; } set { m_iBottom = value; } }

		internal void CopyFrom(GridMarginsInfo o)
		{
			if(o.m_iLeft.HasValue) m_iLeft = o.m_iLeft;
			if(o.m_iTop.HasValue) m_iTop = o.m_iTop;
			if(o.m_iRight.HasValue) m_iRight = o.m_iRight;
			if(o.m_iBottom.HasValue) m_iBottom = o.m_iBottom;
		}
	}

	public class GridCheckBoxCellInfo
	{
		public string CheckedValue { get; set; }
		public string UncheckedValue { get; set; }
		public string IndetermValue { get; set; }
	}

	public class GridCellValidateValueInfo
	{
		private double? m_dMin, m_dMax;
		private string m_sError;

		public double Minimum { get { return m_dMin ?? double.MinValue; } set { m_dMin = value; } }
		public double Maximum { get { return m_dMax ?? double.MaxValue; } set { m_dMax = value; } }
		public string ErrorMessage { get { return m_sError ?? string.Empty; } set { m_sError = value; } }
		public bool HasMinimum { get { return m_dMin.HasValue; } }
		public bool HasMaximum { get { return m_dMax.HasValue; } }
		public bool HasErrorMessage { get { return m_sError != null; } }
		public void ResetMinimum() { m_dMin = null; }
		public void ResetMaximum() { m_dMax = null; }
		public void ResetErrorMessage() { m_sError = null; }
	}

	public class GridNumericUpDownCellInfo
	{
		public GridNumericUpDownCellInfo() : this(0, 100, 0, 1, false) { }

		public GridNumericUpDownCellInfo(int iMin, int iMax, int iStart, int iStep, bool bWrap)
		{
			Minimum = iMin;
			Maximum = iMax;
			StartValue = iStart;
			Step = iStep;
			WrapValue = bWrap;
		}

		public int Minimum { get; set; }
		public int Maximum { get; set; }
		public int StartValue { get; set; }
		public int Step { get; set; }
		public bool WrapValue { get; set; }
	}

	public class GridCellIdentity
	{
		internal GridCellIdentity(int ixRow, int ixCol)
		{
			RowIndex = ixRow;
			ColIndex = ixCol;
		}

		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}

	/// <summary>The values set on a style, detached from any cell.</summary>
	[Serializable]
	public class GridStyleInfoStore : ICloneable
	{
		public static readonly StyleInfoProperty TagProperty = new StyleInfoProperty(typeof(object), "Tag");
		public static readonly StyleInfoProperty CellValueProperty = new StyleInfoProperty(typeof(object), "CellValue");
		public static readonly StyleInfoProperty FormulaTagProperty = new StyleInfoProperty(typeof(GridFormulaTag), "FormulaTag");

		internal readonly Dictionary<string, object> m_cValues = new Dictionary<string, object>();

		public object Clone()
		{
			GridStyleInfoStore o = new GridStyleInfoStore();
			foreach(KeyValuePair<string, object> kv in m_cValues)
				o.m_cValues[kv.Key] = kv.Value;
			return o;
		}

		/// <summary>The value stored for the property, or null when it is not set.</summary>
		public object GetValue(StyleInfoProperty oProperty)
		{
			object o;
			return m_cValues.TryGetValue(oProperty.PropertyName, out o) ? o : null;
		}

		public void SetValue(StyleInfoProperty oProperty, object oValue)
		{
			m_cValues[oProperty.PropertyName] = oValue;
		}
	}

	public partial class GridStyleInfo
	{
		private readonly Dictionary<string, object> m_cValues = new Dictionary<string, object>();
		internal GridModel m_oModel;
		internal GridCellIdentity m_oIdentity;
		internal bool m_bIsBaseStyle;

		private static readonly GridStyleInfo s_oDefault = new GridStyleInfo();

		public GridStyleInfo() { }

		internal GridStyleInfo(GridModel oModel, int ixRow, int ixCol)
		{
			m_oModel = oModel;
			m_oIdentity = new GridCellIdentity(ixRow, ixCol);
		}

		public static GridStyleInfo Default { get { return s_oDefault; } }

		#region Store
		internal bool HasOwn(string sName) { return m_cValues.ContainsKey(sName); }

		/// <summary>A read-only cell refuses what the user types or pastes into it; the program still sets its value.</summary>
		internal bool RefusesUserEdit
		{
			get { return m_oModel != null && !m_bIsBaseStyle && !m_oModel.IgnoreReadOnly && ReadOnly; }
		}

		private void Set(string sName, object oValue)
		{
			RecordChange();
			m_cValues[sName] = oValue;
			if(m_oModel != null)
				m_oModel.OnStyleChanged(this);
		}

		private void Reset(string sName)
		{
			if(m_cValues.ContainsKey(sName))
				RecordChange();
			if(m_cValues.Remove(sName) && m_oModel != null)
				m_oModel.OnStyleChanged(this);
		}

		/// <summary>The chain of styles a value is looked up in: this style, its base styles, then "Standard".</summary>
		internal IEnumerable<GridStyleInfo> Chain()
		{
			yield return this;
			if(m_oModel == null)
				yield break;
			HashSet<string> cSeen = new HashSet<string>();
			GridStyleInfo oCurrent = this;
			while(true)
			{
				string sBase = oCurrent.m_cValues.ContainsKey("BaseStyle") ? (string)oCurrent.m_cValues["BaseStyle"] : null;
				if(sBase == null && oCurrent.m_oIdentity != null)
					sBase = m_oModel.DefaultBaseStyleName(oCurrent.m_oIdentity.RowIndex, oCurrent.m_oIdentity.ColIndex);
				if(sBase == null || !cSeen.Add(sBase))
					break;
				GridBaseStyle oBase = m_oModel.BaseStylesMap.Find(sBase);
				if(oBase == null)
					break;
				oCurrent = oBase.StyleInfo;
				yield return oCurrent;
			}
			if(!cSeen.Contains("Standard"))
			{
				GridBaseStyle oStd = m_oModel.BaseStylesMap.Find("Standard");
				if(oStd != null && oStd.StyleInfo != this)
					yield return oStd.StyleInfo;
			}
		}

		private T Get<T>(string sName, T oDefault)
		{
			foreach(GridStyleInfo oSI in Chain())
			{
				object o;
				if(oSI.m_cValues.TryGetValue(sName, out o))
					return (T)o;
			}
			return oDefault;
		}

		private T Sub<T>(string sName) where T : class, new()
		{
			object o;
			if(!m_cValues.TryGetValue(sName, out o))
			{
				o = new T();
				m_cValues[sName] = o;
			}
			return (T)o;
		}

		public object GetValue(StyleInfoProperty oProp) { return Get<object>(oProp.PropertyName, null); }
		public void SetValue(StyleInfoProperty oProp, object oValue) { Set(oProp.PropertyName, oValue); }

		/// <summary>Copies the values set on oSource into this style (Override/ApplyNew/Changes), or replaces them (Copy).</summary>
		internal void ModifyStyle(GridStyleInfo oSource, StyleModifyType eType)
		{
			RecordChange();
			// a cell's own style applied back to its range is read from a copy of its values
			List<KeyValuePair<string, object>> cSource = new List<KeyValuePair<string, object>>(oSource.m_cValues);
			if(eType == StyleModifyType.Copy)
				m_cValues.Clear();
			foreach(KeyValuePair<string, object> kv in cSource)
			{
				if(eType == StyleModifyType.ApplyNew && m_cValues.ContainsKey(kv.Key))
					continue;
				if(eType == StyleModifyType.Remove)
				{
					m_cValues.Remove(kv.Key);
					continue;
				}
				if(kv.Value is GridFontInfo)
					Sub<GridFontInfo>(kv.Key).CopyFrom((GridFontInfo)kv.Value);
				else if(kv.Value is GridBordersInfo)
					Sub<GridBordersInfo>(kv.Key).CopyFrom((GridBordersInfo)kv.Value);
				else if(kv.Value is GridMarginsInfo)
					Sub<GridMarginsInfo>(kv.Key).CopyFrom((GridMarginsInfo)kv.Value);
				else
					m_cValues[kv.Key] = kv.Value;
			}
			if(m_oModel != null)
				m_oModel.OnStyleChanged(this);
		}
		#endregion

		public GridCellIdentity CellIdentity { get { return m_oIdentity; } }

		/// <summary>True when nothing is set on the style itself.</summary>
		public bool IsEmpty { get { return m_cValues.Count == 0; } }

		internal GridStyleInfoStore ToStore()
		{
			GridStyleInfoStore o = new GridStyleInfoStore();
			foreach(KeyValuePair<string, object> kv in m_cValues)
				o.m_cValues[kv.Key] = kv.Value;
			return o;
		}
		public GridModel GetGridModel() { return m_oModel; }
		public GridControlBase GetActiveGridView() { return m_oModel == null ? null : m_oModel.ActiveGridView; }

		public string BaseStyle { get { return Get<string>("BaseStyle", null); } set { Set("BaseStyle", value); } }
		public void ResetBaseStyle() { Reset("BaseStyle"); }
		public string CellType { get { return Get("CellType", "TextBox"); } set { Set("CellType", value); } }
		public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }
		public bool ReadOnly { get { return Get("ReadOnly", false); } set { Set("ReadOnly", value); } }
		public bool Clickable { get { return Get("Clickable", true); } set { Set("Clickable", value); } }
		public object Tag { get { return Get<object>("Tag", null); } set { Set("Tag", value); } }
		/// <summary>A control shown in the cell: the grid places it over the cell when it draws the cell.</summary>
		public Control Control { get { return Get<Control>("Control", null); } set { Set("Control", value); } }
		public string Format { get { return Get<string>("Format", null); } set { Set("Format", value); } }
		public string CellTipText { get { return Get("CellTipText", string.Empty); } set { Set("CellTipText", value); } }
		public string Description { get { return Get("Description", string.Empty); } set { Set("Description", value); } }
		public Color TextColor { get { return Get("TextColor", SystemColors.WindowText); } set { Set("TextColor", value); } }
		public Color BackColor { get { return Get("BackColor", Color.Empty); } set { Set("BackColor", value); } }
		public void ResetBackColor() { Reset("BackColor"); }
		public BrushInfo Interior { get { return Get<BrushInfo>("Interior", new BrushInfo(SystemColors.Window)); } set { Set("Interior", value); } }
		public void ResetInterior() { Reset("Interior"); }
		public Image BackgroundImage { get { return Get<Image>("BackgroundImage", null); } set { Set("BackgroundImage", value); } }
		public bool WrapText { get { return Get("WrapText", true); } set { Set("WrapText", value); } }
		public StringTrimming Trimming { get { return Get("Trimming", StringTrimming.None); } set { Set("Trimming", value); } }
		public int MaxLength { get { return Get("MaxLength", 0); } set { Set("MaxLength", value); } }
		public ImageList ImageList { get { return Get<ImageList>("ImageList", null); } set { Set("ImageList", value); } }
		public int ImageIndex { get { return Get("ImageIndex", -1); } set { Set("ImageIndex", value); } }
		public bool TriState { get { return Get("TriState", false); } set { Set("TriState", value); } }
		public GridHorizontalAlignment HorizontalAlignment { get { return Get("HorizontalAlignment", GridHorizontalAlignment.Left); } set { Set("HorizontalAlignment", value); } }
		public GridVerticalAlignment VerticalAlignment { get { return Get("VerticalAlignment", GridVerticalAlignment.Top); } set { Set("VerticalAlignment", value); } }
		public GridCellAppearance CellAppearance { get { return Get("CellAppearance", GridCellAppearance.Flat); } set { Set("CellAppearance", value); } }
		public GridDropDownStyle DropDownStyle { get { return Get("DropDownStyle", GridDropDownStyle.Editable); } set { Set("DropDownStyle", value); } }
		public StringCollection ChoiceList { get { return Get<StringCollection>("ChoiceList", null); } set { Set("ChoiceList", value); } }
		public object DataSource { get { return Get<object>("DataSource", null); } set { Set("DataSource", value); } }
		public string DisplayMember { get { return Get<string>("DisplayMember", null); } set { Set("DisplayMember", value); } }
		public string ValueMember { get { return Get<string>("ValueMember", null); } set { Set("ValueMember", value); } }
		public GridNumericUpDownCellInfo NumericUpDown { get { return Get<GridNumericUpDownCellInfo>("NumericUpDown", null); } set { Set("NumericUpDown", value); } }
		public void ResetNumericUpDown() { Reset("NumericUpDown"); }

		public Type CellValueType { get { return Get<Type>("CellValueType", null); } set { Set("CellValueType", value); } }
		public void ResetCellValueType() { Reset("CellValueType"); }

		/// <summary>The cell's own font settings (created when first asked for, so that it can be changed in place).</summary>
		public GridFontInfo Font { get { return Sub<GridFontInfo>("Font"); } set { Set("Font", value); } }
		/// <summary>The font the cell is drawn with, resolved through its base style chain.</summary>
		public Font GdipFont { get { return ResolveFont(Control.DefaultFont); } }
		public GridBordersInfo Borders { get { return Sub<GridBordersInfo>("Borders"); } set { Set("Borders", value); } }
		public GridMarginsInfo TextMargins { get { return Sub<GridMarginsInfo>("TextMargins"); } }
		public GridMarginsInfo BorderMargins { get { return Sub<GridMarginsInfo>("BorderMargins"); } set { Set("BorderMargins", value); } }
		public GridCheckBoxCellInfo CheckBoxOptions { get { return Get<GridCheckBoxCellInfo>("CheckBoxOptions", null) ?? Sub<GridCheckBoxCellInfo>("CheckBoxOptions"); } }
		public GridCellValidateValueInfo ValidateValue { get { return Sub<GridCellValidateValueInfo>("ValidateValue"); } }
		public bool HasValidateValue { get { foreach(GridStyleInfo o in Chain()) if(o.HasOwn("ValidateValue")) return true; return false; } }

		public object CellValue
		{
			get { return Get<object>("CellValue", null); }
			set { Set("CellValue", value); }
		}

		/// <summary>The value as text; setting it converts the text to CellValueType (a FormatException when it cannot).</summary>
		public string Text
		{
			get { return ValueToText(CellValue, null); }
			set { CellValue = TextToValue(value); }
		}

		public string FormattedText
		{
			get { return ValueToText(CellValue, Format); }
		}

		internal object TextToValue(string sText)
		{
			Type oType = CellValueType;
			if(oType == null || oType == typeof(string) || oType == typeof(object))
				return sText;
			if(string.IsNullOrEmpty(sText))
				return oType.IsValueType ? null : (object)sText;
			if(oType.IsEnum)
				return Enum.Parse(oType, sText);
			if(oType == typeof(bool))
			{
				GridCheckBoxCellInfo oCB = CheckBoxOptions;
				if(oCB.CheckedValue != null && string.Equals(sText, oCB.CheckedValue, StringComparison.OrdinalIgnoreCase))
					return true;
				if(oCB.UncheckedValue != null && string.Equals(sText, oCB.UncheckedValue, StringComparison.OrdinalIgnoreCase))
					return false;
			}
			return Convert.ChangeType(sText, oType, CultureInfo.CurrentCulture);
		}

		internal static string ValueToText(object oValue, string sFormat)
		{
			if(oValue == null || oValue == DBNull.Value)
				return string.Empty;
			IFormattable oF = oValue as IFormattable;
			if(oF != null && !string.IsNullOrEmpty(sFormat) && !(oValue is Enum))
			{
				try { return oF.ToString(sFormat, CultureInfo.CurrentCulture); }
				catch(FormatException) { }
			}
			return Convert.ToString(oValue, CultureInfo.CurrentCulture);
		}

		#region Resolved values used when drawing
		internal Font ResolveFont(Font oFallback)
		{
			GridFontInfo oFont = new GridFontInfo();
			List<GridFontInfo> cFonts = new List<GridFontInfo>();
			foreach(GridStyleInfo o in Chain())
			{
				object f;
				if(o.m_cValues.TryGetValue("Font", out f))
					cFonts.Add((GridFontInfo)f);
			}
			for(int i = cFonts.Count - 1; i >= 0; i--)
				oFont.CopyFrom(cFonts[i]);
			FontStyle eStyle = (oFont.Bold ? FontStyle.Bold : 0) | (oFont.Italic ? FontStyle.Italic : 0) | (oFont.Underline ? FontStyle.Underline : 0) | (oFont.Strikeout ? FontStyle.Strikeout : 0);
			try
			{
				return new Font(oFont.m_sFacename ?? oFallback.FontFamily.Name, oFont.m_fSize ?? oFallback.SizeInPoints, eStyle);
			}
			catch(ArgumentException)
			{
				return new Font(oFallback, eStyle);
			}
		}

		internal GridBordersInfo ResolveBorders()
		{
			GridBordersInfo oBorders = new GridBordersInfo();
			List<GridBordersInfo> cList = new List<GridBordersInfo>();
			foreach(GridStyleInfo o in Chain())
			{
				object b;
				if(o.m_cValues.TryGetValue("Borders", out b))
					cList.Add((GridBordersInfo)b);
			}
			for(int i = cList.Count - 1; i >= 0; i--)
				oBorders.CopyFrom(cList[i]);
			return oBorders;
		}

		internal GridMarginsInfo ResolveMargins()
		{
			GridMarginsInfo oMargins = new GridMarginsInfo();
			List<GridMarginsInfo> cList = new List<GridMarginsInfo>();
			foreach(GridStyleInfo o in Chain())
			{
				object m;
				if(o.m_cValues.TryGetValue("TextMargins", out m))
					cList.Add((GridMarginsInfo)m);
			}
			for(int i = cList.Count - 1; i >= 0; i--)
				oMargins.CopyFrom(cList[i]);
			return oMargins;
		}
		#endregion
	}

	public class GridBaseStyle
	{
		public GridBaseStyle()
		{
			StyleInfo = new GridStyleInfo();
			StyleInfo.m_bIsBaseStyle = true;
		}

		public GridBaseStyle(string sName, bool bSystem) : this()
		{
			Name = sName;
		}

		/// <summary>A range's style as the designer gives it: its base style and text.</summary>
		public GridBaseStyle(string sBaseStyle, string sText) : this(sBaseStyle, sText, null, null)
		{
		}

		public GridBaseStyle(string sBaseStyle, string sText, string sFormat, object oTag) : this()
		{
			StyleInfo.BaseStyle = sBaseStyle;
			if(sText != null)
				StyleInfo.Text = sText;
			if(sFormat != null)
				StyleInfo.Format = sFormat;
			if(oTag != null)
				StyleInfo.Tag = oTag;
		}

		public string Name { get; set; }
		public GridStyleInfo StyleInfo { get; private set; }
	}

	public class GridBaseStylesMap : IEnumerable
	{
		private readonly Dictionary<string, GridBaseStyle> m_cStyles = new Dictionary<string, GridBaseStyle>(StringComparer.OrdinalIgnoreCase);
		private readonly GridModel m_oModel;

		internal GridBaseStylesMap(GridModel oModel)
		{
			m_oModel = oModel;
		}

		/// <summary>Adds a base style, replacing one of the same name.</summary>
		public void Add(GridBaseStyle oStyle)
		{
			oStyle.StyleInfo.m_oModel = m_oModel;
			m_cStyles[oStyle.Name] = oStyle;
		}

		internal GridBaseStyle Find(string sName)
		{
			GridBaseStyle o;
			return sName != null && m_cStyles.TryGetValue(sName, out o) ? o : null;
		}

		public GridBaseStyle this[string sName]
		{
			get
			{
				GridBaseStyle o = Find(sName);
				if(o == null)
				{
					o = new GridBaseStyle(sName, false);
					Add(o);
				}
				return o;
			}
		}

		public IEnumerator GetEnumerator() { return m_cStyles.Values.GetEnumerator(); }
	}

	/// <summary>Typed access to a custom value stored in a cell's style.</summary>
	public class GridStyleInfoCustomProperties
	{
		protected GridStyleInfo style;

		public GridStyleInfoCustomProperties(GridStyleInfo oStyle)
		{
			style = oStyle;
		}

		protected static StyleInfoProperty CreateStyleInfoProperty(Type oType, string sName)
		{
			return new StyleInfoProperty(oType, oType.FullName + "." + sName);
		}
	}
}
