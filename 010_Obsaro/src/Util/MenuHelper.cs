using System;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.Util
{
	/// <summary>
	/// Builds popup menu items: an item with its text, click handler and tag, and parent items.
	/// </summary>
	public static class MenuHelper
	{
		public static BarItem CreateItem(string sText, EventHandler oClickHandler, object oTag)
		{
			BarItem oItem = new BarItem(sText);
			oItem.Tag = oTag;
			if(oClickHandler != null)
				oItem.Click += oClickHandler;
			return oItem;
		}

		public static ParentBarItem CreateParentItem(string sText)
		{
			return new ParentBarItem(sText);
		}

		public static BarItem AddItem(ParentBarItem oParent, string sText, EventHandler oClickHandler, object oTag)
		{
			BarItem oItem = CreateItem(sText, oClickHandler, oTag);
			oParent.Items.Add(oItem);
			return oItem;
		}
	}
}
