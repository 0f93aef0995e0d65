/*
 * Builds a popup menu from a relay's settings tree and copies a chosen setting's value into a
 * reference property. BuildSettingsReferencesMenu hands the root node to the recursive
 * AddSettingsReferences. That method keeps only nodes in the active settings group and drops
 * branches that end up empty. HookupSetting records the chosen name, reads that setting's value
 * through the relay, and stores it as a string or as a parsed number, warning the user when the
 * number cannot be parsed.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.PSLib.UI.Wizard;
using CysaRo.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using S = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI.Wizard
{
    public class WizardHelpers
    {
        public static PopupMenu BuildSettingsReferencesMenu(Control oHost, Relay oRelay, EventHandler evtClick)
        {
            ParentBarItem oRootItem = AddSettingsReferences(oRelay.ActiveSettingsGroupIndex, oRelay.Settings.Root,evtClick);
            // A null root means every node was filtered out or held no settings, so no menu is
            // returned and the caller gets null.
            if (oRootItem == null)
            {
                MessageBox.Show(oHost, "$There are no settings defined for this relay",
                    SR.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            return new PopupMenu { ParentBarItem = oRootItem };
        }

        /// <summary>
        /// Returns a menu item for this node with its settings and non-empty child branches, or
        /// null when it would have no items.
        /// </summary>
        private static ParentBarItem AddSettingsReferences(int ixGroup, SettingsNode oParentNode, EventHandler oEvent)
        {
            ParentBarItem oMenuItem = MenuHelper.CreateParentItem(oParentNode.Name);
            // A node whose Group is neither negative nor the active group adds nothing, and its
            // children are not visited either. For example, with active group 1, a node in group 2
            // hides its whole subtree, even children in group 1.
            if (oParentNode.Group < 0 || oParentNode.Group == ixGroup)
            {
                foreach (Setting oSetting in oParentNode.Settings)
                {
                    // The symbol is both the item text and its tag; the click handler reads the
                    // tag back as the setting name.
                    MenuHelper.AddItem(oMenuItem, oSetting.Symbol, oEvent, oSetting.Symbol);
                }
                foreach (SettingsNode oChildNode in oParentNode.Children)
                {
                    ParentBarItem oChildItem = AddSettingsReferences(ixGroup, oChildNode,oEvent);
                    if (oChildItem != null)
                    {
                        oMenuItem.Items.Add(oChildItem);
                    }
                }
            }
            // Empty items become null so the parent call skips them instead of adding a blank
            // submenu.
            if (oMenuItem.Items.Count == 0)
            {
                oMenuItem = null;
            }
            return oMenuItem;
        }
        public static void HookupSetting(Control oHost, Relay oRelay, ReferenceTestInfoProperty oReferenceProperty, string sName)
        {
            oReferenceProperty.SettingName = sName;
            string sValue = oRelay.FindOrCreateSetting(oRelay.Settings.Root, sName, true).Value;
            // A blank or whitespace value leaves the property's value untouched; only SettingName
            // has changed.
            if (!string.IsNullOrWhiteSpace(sValue))
            {
                if (oReferenceProperty.IsStringValue)
                {
                    oReferenceProperty.StringValue = sValue;
                }
                else
                {
                    double dVal = 0;
                    // For example "1.5" parses to 1.5, while text such as "abc" fails and only
                    // raises the warning below.
                    if (double.TryParse(sValue, out dVal))
                    {
                        oReferenceProperty.Value = dVal;
                    }
                    else
                    {
                        System.Media.SystemSounds.Beep.Play();
                        string sMsg = string.Format("$The setting {0} has a value of {1}\nwhich cannot be converted to a number.", sName, sValue);
                        MessageBox.Show(oHost, sMsg, S.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }
    }
}
