// Stand-in for the type converter of Syncfusion's GridBorder (Essential Grid): a property editor shows a border's
// style, colour and weight, and a border is made anew when one of them is edited (a border does not change).
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridBorderConverter : ExpandableObjectConverter
	{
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
