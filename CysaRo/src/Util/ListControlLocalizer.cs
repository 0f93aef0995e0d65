/*
 * Fills WinForms list controls and Syncfusion data-bound combo boxes with localized enum entries
 * built by the base EnumLocalizer. Each fill builds the element list, drops the values to exclude,
 * and then binds Display as the shown text and Value as the selected value. Clear and Count work
 * on whatever list is bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.Util
{
    public class ListControlLocalizer : EnumLocalizer
    {
        public ListControlLocalizer(ILocalizedStringProvider oProvider)
            : base(oProvider)
        {
            m_oProvider = oProvider;
        }

        public void FillFromEnum(ListControl oList, Type oEnum, params object[] aoRemoveValues)
        {
            // Passes string.Empty as the variant, so lookups try "EColor_Red_" before
            // "EColor_Red". The combo box overload passes null and looks up "EColor_Red" at once.
            FillFromEnum(oList, oEnum, string.Empty, aoRemoveValues);
        }

        public void FillFromEnum(ListControl oList, Type oEnum, string sVariant, params object[] aoRemoveValues)
        {
            // The cast to IEnumerable selects the IEnumerable overload. Without it, this call
            // would bind to this params overload again and recurse without end.
            FillFromEnum(oList, oEnum, sVariant, (IEnumerable)aoRemoveValues);
        }

        public void FillFromEnum(ListControl oList, Type oEnum, string sVariant, IEnumerable cRemoveValues)
        {
            ArrayList oColl = MakeDataSource(oEnum, sVariant);

            if (cRemoveValues != null)
            {
                foreach (object oObj in cRemoveValues)
                {
                    // Each value removes at most one element, and a value with no matching element
                    // is ignored.
                    EnumLocalizer.Remove(oColl, oObj);
                }
            }

            oList.DisplayMember = "Display";
            oList.ValueMember = "Value";
            oList.DataSource = oColl;
        }

        public void FillFromEnum(ComboBoxBaseDataBound oCmb, Type oEnum, params object[] aoRemoveValues)
        {
            FillFromEnum(oCmb, oEnum, null, aoRemoveValues);
        }

        public void FillFromEnum(ComboBoxBaseDataBound oCmb, Type oEnum, string sVariant, params object[] aoRemoveValues)
        {
            // The IEnumerable cast prevents this overload from calling itself, just as in the
            // ListControl overload.
            FillFromEnum(oCmb, oEnum, sVariant, (IEnumerable)aoRemoveValues);
        }

        public void FillFromEnum(ComboBoxBaseDataBound oCmb, Type oEnum, string sVariant, IEnumerable cRemoveValues)
        {
            ArrayList oColl = MakeDataSource(oEnum, sVariant);

            if (cRemoveValues != null)
            {
                foreach (object oObj in cRemoveValues)
                {
                    EnumLocalizer.Remove(oColl, oObj);
                }
            }

            oCmb.DisplayMember = "Display";
            oCmb.ValueMember = "Value";
            oCmb.DataSource = oColl;
        }


        /// <summary>
        /// Unbinds the list and disables the control. Afterwards Count returns -1, because
        /// DataSource is null.
        /// </summary>
        public void Clear(ListControl oList)
        {
            oList.DataSource = null;
            oList.DisplayMember = null;
            oList.ValueMember = null;
            oList.Enabled = false;
        }

        /// <summary>
        /// Returns the number of bound items, or -1 when the DataSource is not an IList.
        /// </summary>
        public int Count(ListControl oCtrl)
        {
            return base.Count(oCtrl.DataSource);
        }
    }
}
