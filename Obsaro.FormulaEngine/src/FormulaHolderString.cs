/*
 * Reads and writes the string current value in invariant form, converting it through
 * MakeInvariantValue in each direction.
 */
using System.Xml.Serialization;

namespace Obsaro.FormulaEngine
{
    public class FormulaHolderString : FormulaHolder<string>
    {
        public string GetInvariantValue()
        {
            return FormatHelper.MakeInvariantValue(CurrentValue, true);
        }

        public void SetInvariantValue(string sValue)
        {
            CurrentValue = FormatHelper.MakeInvariantValue(sValue, false);
        }
    }
}
