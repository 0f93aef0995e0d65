// Stand-in for Syncfusion.Styles (Essential Studio): style property descriptors and how a style is applied to cells.
using System;

namespace Syncfusion.Styles
{
	public enum StyleModifyType
	{
		Override,
		ApplyNew,
		Copy,
		Remove,
		Changes
	}

	public class StyleInfoProperty
	{
		public StyleInfoProperty(Type oType, string sName)
		{
			PropertyType = oType;
			PropertyName = sName;
			IsCloneable = true;
			IsDisposable = true;
		}

		public Type PropertyType { get; private set; }
		public string PropertyName { get; private set; }
		public bool IsCloneable { get; set; }
		public bool IsDisposable { get; set; }
	}
}
