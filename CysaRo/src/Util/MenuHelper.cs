using System;
using System.Collections;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.UI;

namespace Obsaro.Util
{
	/// <summary>
	/// Builds popup menu items: an item with its text, click handler and tag, parent items, and the
	/// move submenu.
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

		public static BarItem CreateItem(string sText, EventHandler oClickHandler, object oTag, System.Windows.Forms.Shortcut eShortcut)
		{
			BarItem oItem = CreateItem(sText, oClickHandler, oTag);
			oItem.Shortcut = eShortcut;
			return oItem;
		}

		public static BarItem CreateItem(string sText, EventHandler oClickHandler, object oTag, bool bEnabled)
		{
			BarItem oItem = CreateItem(sText, oClickHandler, oTag);
			oItem.Enabled = bEnabled;
			return oItem;
		}

		public static ParentBarItem CreateParentItem(string sText)
		{
			return new ParentBarItem(sText);
		}

		public static ParentBarItem CreateParentItem(string sText, object oTag)
		{
			ParentBarItem oParent = new ParentBarItem(sText);
			oParent.Tag = oTag;
			return oParent;
		}

		public static BarItem AddItem(ParentBarItem oParent, string sText, EventHandler oClickHandler, object oTag)
		{
			BarItem oItem = CreateItem(sText, oClickHandler, oTag);
			oParent.Items.Add(oItem);
			return oItem;
		}

		/// <summary>
		/// Adds an item built elsewhere, such as a submenu.
		/// </summary>
		public static BarItem AddItem(ParentBarItem oParent, BarItem oItem)
		{
			oParent.Items.Add(oItem);
			return oItem;
		}

		/// <summary>
		/// An item for an enum value: its text is the value's localized name, its tag the value.
		/// </summary>
		public static BarItem AddItem(ParentBarItem oParent, EventHandler oClickHandler, EnumLocalizer oLocalizer, object oValue)
		{
			return AddItem(oParent, oLocalizer.EnumString(oValue.GetType(), oValue), oClickHandler, oValue);
		}

		/// <summary>
		/// An item for a value of the enum T: its text is the value's localized name, its tag the value.
		/// </summary>
		public static BarItem AddItem<T>(ParentBarItem oParent, EventHandler oClickHandler, EnumLocalizer oLocalizer, T eValue) where T : struct
		{
			return AddItem(oParent, oClickHandler, oLocalizer, (object)eValue);
		}

		/// <summary>
		/// An item for an enum value, named by the localized text of the given variant.
		/// </summary>
		public static BarItem AddItem(ParentBarItem oParent, EventHandler oClickHandler, EnumLocalizer oLocalizer, string sVariant, object oValue)
		{
			return AddItem(oParent, oLocalizer.EnumString(oValue.GetType(), oValue, sVariant), oClickHandler, oValue);
		}

		/// <summary>
		/// One item per text; each item's tag is the object at the same index of cTags (no tag when
		/// cTags is null).
		/// </summary>
		public static void AddItems(ParentBarItem oParent, string[] asTexts, IList cTags, EventHandler oClickHandler, bool bChecked = false)
		{
			for(int ix = 0; ix < asTexts.Length; ix++)
			{
				BarItem oItem = AddItem(oParent, asTexts[ix], oClickHandler, (cTags == null) ? null : cTags[ix]);
				oItem.Checked = bChecked;
			}
		}

		/// <summary>
		/// The items Up, Down and To of a "move" submenu; each item's tag is its EItemMove value.
		/// </summary>
		public static ParentBarItem BuildMoveItemSubmenu(EnumLocalizer oLocalizer, EventHandler oClickHandler)
		{
			ParentBarItem oParent = CreateParentItem(string.Empty);
			foreach(EItemMove eMove in Enum.GetValues(typeof(EItemMove)))
				if(eMove != EItemMove.Undefined)
					AddItem(oParent, oLocalizer.EnumString(typeof(EItemMove), eMove), oClickHandler, eMove);
			return oParent;
		}
	}
}
