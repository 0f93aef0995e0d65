/*
 * Builds a popup menu of time characteristics grouped by family and by a name prefix. Each
 * characteristic becomes a CharacteristicTriple holding its family, the part of its name before a
 * colon marked with a leading '!', and the rest. The triples are sorted with CompareTriples so
 * that equal family and prefix values sit together. One pass can then open a new submenu whenever
 * either value changes.
 */
using System.Collections.Generic;
using System;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.PSLib.Util
{
    public class PSMenuHelper
    {
        public static PopupMenu BuildMenuTimeCharacteristics(List<TimeCharacteristic> cCharacteristics,
                        EventHandler evtClickHandler, string sFilterFamily, bool bIncludeNone)
        {
            List<CharacteristicTriple> cList = new List<CharacteristicTriple>();
            // True when no family is given: then every characteristic is kept and grouped under
            // family submenus; otherwise only that family's members are kept and placed without a
            // family level.
            bool bFilterByFamily = string.IsNullOrWhiteSpace(sFilterFamily);

            // Filter the list
            foreach (Characteristic oChar in cCharacteristics)
            {
                if (bFilterByFamily || oChar.IsInFamily(sFilterFamily))
                {
                    CharacteristicTriple oTriple = new CharacteristicTriple(oChar);
                    // For a name such as "Curve:IEC", s2 becomes "!Curve" and s3 "IEC", giving a
                    // submenu "Curve" with the item "IEC".
                    if (oChar.Name.Contains(":"))
                    {
                        string[] sSplit = oChar.Name.Split(':');
                        oTriple.s2 = "!" + sSplit[0];
                        oTriple.s3 = sSplit[1];
                    }
                    else
                    {
                        oTriple.s2 = oChar.Name;
                    }
                    cList.Add(oTriple);
                }
            }

            // Sort them
            cList.Sort(CharacteristicTriple.CompareTriples);

            // Build 2-3 deep menu structure
            string s1 = string.Empty;
            string s2 = string.Empty;
            ParentBarItem root = MenuHelper.CreateParentItem(string.Empty);
            ParentBarItem parentMenu = root;
            ParentBarItem childMenu = null;

            // If including none, add it first
            if (bIncludeNone)
            {
                MenuHelper.AddItem(root, SR.TimeCharacteristic_None, evtClickHandler, null);
                // Add a separator to the bottom of None
                root.SeparatorIndices.Add(1);
            }

            foreach (CharacteristicTriple oTriple in cList)
            {
                // A new family value opens a new submenu and resets s2, so a prefix reused in
                // another family starts its own child menu.
                if (oTriple.s1 != s1 & bFilterByFamily)
                {
                    parentMenu = MenuHelper.CreateParentItem(oTriple.s1);
                    root.Items.Add(parentMenu);
                    s1 = oTriple.s1;
                    s2 = string.Empty;
                }

                if (oTriple.s2.StartsWith("!"))
                {
                    if (oTriple.s2 != s2)
                    {
                        childMenu = MenuHelper.CreateParentItem(oTriple.s2.Substring(1));
                        s2 = oTriple.s2;
                        parentMenu.Items.Add(childMenu);
                    }
                    // childMenu is created whenever s2 changes to a '!' value, and "!x" never
                    // equals the empty start value, so it is set by the time it is used here.
                    childMenu.Items.Add(MenuHelper.CreateItem(oTriple.s3, evtClickHandler, oTriple.Characteristic));
                }
                else
                {
                    parentMenu.Items.Add(MenuHelper.CreateItem(oTriple.Characteristic.Name, evtClickHandler, oTriple.Characteristic));
                }
            }

            return new PopupMenu() { ParentBarItem = root };
        }
    }

    public class CharacteristicTriple
    {
        internal Characteristic Characteristic;    
        
        /// <summary>
        /// The family is read from the characteristic on each access rather than stored in the
        /// triple.
        /// </summary>
        internal string s1
        {
            get { return Characteristic.Family; }
        }
        internal string s2;
        internal string s3;

        internal CharacteristicTriple(Characteristic oChar)
        {
            Characteristic = oChar;
        }

        public override string ToString()
        {
            return s1 + "." + s2 + " " + s3;
        }

        public static int CompareTriples(CharacteristicTriple t1, CharacteristicTriple t2)
        {
            if (t1.s1 != t2.s1) 
                return string.Compare(t1.s1, t2.s1);
            if (t1.s2 != t2.s2) 
                return string.Compare(t1.s2, t2.s2);
            // When family and prefix match, an empty s3 in t2 puts t2 first.
            if (string.IsNullOrEmpty(t2.s3))
                return 1;
            return string.Compare(t1.s3, t2.s3);
        }
    }
}
