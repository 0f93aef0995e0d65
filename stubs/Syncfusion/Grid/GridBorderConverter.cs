// Stand-in for the type converter of Syncfusion's GridBorder (Essential Grid): a property editor shows a border
// as "style; colour; weight" (typed text is read back the same way) with its style, colour and weight as parts;
// a border is made anew when one of them is edited (a border does not change).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridBorderConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string sText = value as string;
			if(sText == null)
				return base.ConvertFrom(context, culture, value);
			string[] asParts = sText.Split(';');
			if(asParts.Length != 3)
				throw new FormatException("A border is written as style; colour; weight.");
			return new GridBorder((GridBorderStyle)Enum.Parse(typeof(GridBorderStyle), asParts[0].Trim(), true),
				(Color)new ColorConverter().ConvertFromString(context, culture, asParts[1].Trim()),
				(GridBorderWeight)Enum.Parse(typeof(GridBorderWeight), asParts[2].Trim(), true));
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			GridBorder oBorder = value as GridBorder;
			if(destinationType == typeof(string) && oBorder != null)
				return string.Format("{0}; {1}; {2}", oBorder.Style, new ColorConverter().ConvertToString(context, culture, oBorder.Color), oBorder.Weight);
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			return new GridBorder((GridBorderStyle)propertyValues["Style"], (Color)propertyValues["Color"], (GridBorderWeight)propertyValues["Weight"]);
		}
	}
}
