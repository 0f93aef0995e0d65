/*
 * Builds the popup menus for choosing a sense input type and for adding logic inputs or outputs.
 * Each menu hangs its items under an untitled parent item, and every item in a menu shares the one
 * handler passed in.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.F6.Util
{
	public class F6MenuHelper
	{
		private static BarItem NewBarItem(EWiredInput eType, int ixImage, EventHandler oHandler)
		{
			BarItem oItem = MenuHelper.CreateItem(F6Shared.Localizer.EnumString(typeof(EWiredInput), eType), oHandler, eType);
			oItem.ImageList = F6ImagesHelper.ContactPotentialImageList;
			// Index 0 is the contact image and index 1 the potential image in
			// ContactPotentialImageList; both potential entries below use 1.
			oItem.ImageIndex = ixImage;

			return oItem;
		}

		public static PopupMenu BuildSenseInputTypePopupMenu(EventHandler oHandler)
		{
			ParentBarItem oTopItem = MenuHelper.CreateParentItem(string.Empty);
			oTopItem.Items.Add(NewBarItem(EWiredInput.Contact, 0, oHandler));
			oTopItem.Items.Add(NewBarItem(EWiredInput.Potential1dot5, 1, oHandler));
			oTopItem.Items.Add(NewBarItem(EWiredInput.Potential15, 1, oHandler));

			return new PopupMenu { ParentBarItem = oTopItem };
		}
					   
		public static PopupMenu BuildAddLogicInputPopupMenu(EventHandler oHandler)
		{
			ParentBarItem oTopItem = MenuHelper.CreateParentItem(string.Empty);
			// The last argument is 0 for the wired item and 1 for the GOOSE item, and the output
			// menu uses the same values.
			MenuHelper.AddItem(oTopItem, SR.WiredInput_AddWiredInput, oHandler, 0);
			MenuHelper.AddItem(oTopItem, SR.WiredInput_AddGooseInput, oHandler, 1);

			return new PopupMenu { ParentBarItem = oTopItem };
		}

		public static PopupMenu BuildAddLogicOutputPopupMenu(EventHandler oHandler)
		{
			ParentBarItem oTopItem = MenuHelper.CreateParentItem(string.Empty);
			MenuHelper.AddItem(oTopItem, SR.WiredInput_AddWiredOutput, oHandler, 0);
			MenuHelper.AddItem(oTopItem, SR.WiredInput_AddGooseOutput, oHandler, 1);

			return new PopupMenu { ParentBarItem = oTopItem };
		}
	}
}
