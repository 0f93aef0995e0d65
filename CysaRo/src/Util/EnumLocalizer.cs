/*
 * Turns enum values into display text from an ILocalizedStringProvider, either for one value or as
 * a list of value and text pairs for binding. Both paths build the key the same way: they try the
 * variant key first, then the plain key, then the value's own name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Obsaro.Util
{
    public class EnumLocalizer
    {
        #region Constructor

        protected ILocalizedStringProvider m_oProvider;
        public EnumLocalizer(ILocalizedStringProvider oProvider)
        {
            m_oProvider = oProvider;
        }

        #endregion

        #region Filling Lists From Enum


        /// <summary>
        /// Example: for enum EColor, value Red and variant "Short", the lookups are
        /// "EColor_Red_Short", then "EColor_Red", and finally "Red". A null from the provider
        /// counts as not found. Items come in Enum.GetValues order.
        /// </summary>
        public ArrayList MakeDataSource(Type oEnum, string sVariant)
        {
            string sName = oEnum.Name;
            ArrayList oColl = new ArrayList();

            string sVariantSuffix = (sVariant == null)?string.Empty:"_" + sVariant;

            foreach (object oItem in Enum.GetValues(oEnum))
            {
                string sKey = string.Format("{0}_{1}{2}", sName, Enum.GetName(oEnum, oItem), sVariantSuffix);
                string sDisplay = m_oProvider.GetString(sKey);

                if (sDisplay == null && sVariant != null)
                {
                    sKey = string.Format("{0}_{1}", sName, Enum.GetName(oEnum, oItem));
                    sDisplay = m_oProvider.GetString(sKey);
                }
                if (sDisplay == null)
                {
                    sDisplay = oItem.ToString();
                }

                DataSourceElement oElement = new DataSourceElement(oItem, sDisplay);
                oColl.Add(oElement);
            }

            return oColl;
        }

        /// <summary>
        /// Expects an ArrayList of DataSourceElement. Only the first match is removed, and the
        /// method returns right after Remove, so the enumerator is not used after the list changes.
        /// An enum value matches only a value of the same enum type, so a plain int never matches.
        /// </summary>
        public static bool Remove(object oDataSource, object oValue)
        {
            IList oList = oDataSource as ArrayList;

            foreach (DataSourceElement oElement in oList)
            {
                if (oElement.Value.Equals(oValue))
                {
                    oList.Remove(oElement);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns -1 when the source is not an IList, such as null, so callers can tell that case
        /// from an empty list.
        /// </summary>
        protected int Count(object oDataSource)
        {
            IList oList = oDataSource as IList;

            if (oList != null)
            {
                return oList.Count;
            }

            return -1;
        }



        #endregion

        #region Localize From Enum

        public string EnumString(Type oEnum, object oValue)
        {
            return EnumString(oEnum, oValue, null);
        }

        /// <summary>
        /// Uses the same lookup as MakeDataSource, for one value. For an undefined value,
        /// Enum.GetName gives null, so the key becomes "EColor_" plus any suffix and the result is
        /// usually the number from ToString.
        /// </summary>
        public string EnumString(Type oEnum, object oValue, string sVariant)
        {
            string sName = oEnum.Name;

            string sVariantSuffix = (sVariant == null) ? string.Empty : "_" + sVariant;

            string sKey = string.Format("{0}_{1}{2}", sName, Enum.GetName(oEnum, oValue), sVariantSuffix);
            string sDisplay = m_oProvider.GetString(sKey);

            if (sDisplay == null && sVariant != null)
            {
                sKey = string.Format("{0}_{1}", sName, Enum.GetName(oEnum, oValue));
                sDisplay = m_oProvider.GetString(sKey);
            }
            if (sDisplay == null)
            {
                sDisplay = oValue.ToString();
            }
            return sDisplay;
        }

        #endregion
    }

    public class DataSourceElement
    {
        private object m_oValue;
        private string m_sText;

        public DataSourceElement(object oValue, string sText)
        {
            m_oValue = oValue;
            m_sText = sText;
        }


        /// <summary>
        /// Value and Display are bound by name as ValueMember and DisplayMember, so renaming either
        /// one breaks that binding.
        /// </summary>
        public object Value
        {
            get { return m_oValue; }
        }

        public string Display
        {
            get { return m_sText; }
        }
    }
}
