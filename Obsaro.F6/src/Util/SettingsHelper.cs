/*
 * Turns setting names into symbol-ready identifiers and moves data between Setting objects and
 * localized column headers. The header strings from SR act as keys.
 * SettingsColumnsAsLocalizedStringList builds the header row and IsLocalizedColumnPresent checks a
 * header against the same set. GetSettingColumnString and AssignValueToSetting read or write the
 * Setting property behind a header. A header saved under one UI language matches only if SR
 * returns identical text in the current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Util
{
    public class SettingsHelper
    {
        /// <summary>
        /// Example: "Pickup (A) &gt; 1.5" becomes "Pickup_A_gt_15". Spaces and parentheses turn
        /// into underscores, '&gt;' becomes "_gt_" and the dot is dropped. Underscore runs then
        /// collapse, and leading or trailing underscores are kept.
        /// </summary>
        public static string MakeRawSymbolPSCompatible(string sName)
        {
            sName = sName.Replace(" ", "_");
            sName = sName.Replace("/", "_");
            sName = sName.Replace("+", "_");
            sName = sName.Replace("-", "_");
            sName = sName.Replace("&", "_");
            sName = sName.Replace("'", "_");
            sName = sName.Replace(">", "_gt_");
            sName = sName.Replace("<", "_lt_");
            sName = sName.Replace("^", "_p_");
            sName = sName.Replace(".", "");
            sName = sName.Replace(":", "_");
            sName = sName.Replace("(", "_");
            sName = sName.Replace(")", "_");
            sName = sName.Replace("=", "_");
            sName = sName.Replace("%", "_");
            sName = sName.Replace("[", "_");
            sName = sName.Replace("]", "_");
            sName = sName.Replace(".", "_");

            // In case previous modifications are creating double underscore characters
            while (sName.Contains("__"))
            {
                // Replace does not overlap matches, so "___" only shrinks to "__" in one pass; the
                // loop repeats until no pair remains.
                sName = sName.Replace("__", "_");
            }

            // One underscore is prepended when StringHelper.IsInvariantNumeric accepts the cleaned
            // name. Dots are already gone by now, so "1.5" arrives here as "15".
            if (StringHelper.IsInvariantNumeric(sName))
            {
                sName = String.Format("_{0}", sName);
            }

            return sName;
        }

        #region Relay Settings Columns
        /// <summary>
        /// Entries come back in a fixed order. Category and Rng sit between Comments and UniqueID
        /// only while F6Dispatcher.IncludeF6TesTFeatures is true, giving eight entries instead of
        /// six. The flag is read on every call.
        /// </summary>
        public static List<string> SettingsColumnsAsLocalizedStringList()
        {
            List<string> lSettingsColumns = new List<string>();

            lSettingsColumns.Add(SR.RelaySettingsColumn_Name);
            lSettingsColumns.Add(SR.RelaySettingsColumn_Symbol);
            lSettingsColumns.Add(SR.RelaySettingsColumn_Value);
            lSettingsColumns.Add(SR.RelaySettingsColumn_Units);
            lSettingsColumns.Add(SR.RelaySettingsColumn_Comments);
            if (Obsaro.F6.UI.F6Dispatcher.IncludeF6TesTFeatures)
            {
                lSettingsColumns.Add(SR.RelaySettingsColumn_Category);
                lSettingsColumns.Add(SR.RelaySettingsColumn_Rng);
            }
            lSettingsColumns.Add(SR.RelaySettingsColumn_UniqueID);
               

            return lSettingsColumns;
        }

        /// <summary>
        /// Accepts all eight headers whatever IncludeF6TesTFeatures says. The match uses exact,
        /// case-sensitive string equality, so a different case or surrounding spaces make a header
        /// unknown.
        /// </summary>
        public static bool IsLocalizedColumnPresent(string sColumnName)
        {
            if (sColumnName == SR.RelaySettingsColumn_Name)
            {
                return true;
            }

            if (sColumnName == SR.RelaySettingsColumn_Symbol)
            {
                return true;
            }

            if (sColumnName == SR.RelaySettingsColumn_Value)
            {
                return true;
            }

            if (sColumnName == SR.RelaySettingsColumn_Units)
            {
                return true;
            }

            if (sColumnName == SR.RelaySettingsColumn_Comments)
            {
                return true;
            }

            if (sColumnName == SR.RelaySettingsColumn_Category)
            {
                return true;
            }

            if (sColumnName == SR.RelaySettingsColumn_Rng)
            {
                return true;
            }

            if (sColumnName == SR.RelaySettingsColumn_UniqueID)
            {
                return true;
            }
            return false;
            
        }

        /// <summary>
        /// Only the Value column sets IsValue, and only that column honours bIsInvariant by
        /// choosing InvariantValue over Value. For example, the Units header returns oSetting.Units
        /// with IsValue false.
        /// </summary>
        public static SettingColData GetSettingColumnString(Setting oSetting, bool bIsInvariant, string sSettingColumn)
        {
            if (sSettingColumn == SR.RelaySettingsColumn_Name)
            {
                return new SettingColData(oSetting.FullName);
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Symbol)
            {
                return new SettingColData(oSetting.Symbol);
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Value)
            {
                return new SettingColData(bIsInvariant ? oSetting.InvariantValue : oSetting.Value, true);
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Units)
            {
                return new SettingColData(oSetting.Units);
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Comments)
            {
                return new SettingColData(oSetting.Comment);
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Category)
            {
                return new SettingColData(oSetting.FunctionalCategory);
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Rng)
            {
                return new SettingColData(oSetting.Range);
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_UniqueID)
            {
                return new SettingColData(oSetting.UniqueID);
            }
            else
            {
                // An unrecognised header yields null, so callers must check the result before
                // reading SettingValue.
                return null;
            }
        }

        /// <summary>
        /// Null or empty values and unknown headers leave the setting untouched, so this path
        /// cannot clear a property. The Value header writes Value and never InvariantValue.
        /// </summary>
        public static void AssignValueToSetting(Setting oSetting, string sSettingColumn, string sValue)
        {
            if(string.IsNullOrEmpty(sValue))
            {
                return;
            }

            if (sSettingColumn == SR.RelaySettingsColumn_Name)
            {
                oSetting.FullName = sValue;
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Symbol)
            {
                oSetting.Symbol = sValue;
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Value)
            {
                oSetting.Value = sValue;
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Units)
            {
                oSetting.Units = sValue;
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Comments)
            {
                oSetting.Comment = sValue;
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Category)
            {
                oSetting.FunctionalCategory = sValue;
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_Rng)
            {
                oSetting.Range = sValue;
            }
            else if (sSettingColumn == SR.RelaySettingsColumn_UniqueID)
            {
                oSetting.UniqueID = sValue;
            }
        }
        #endregion
    }
}
