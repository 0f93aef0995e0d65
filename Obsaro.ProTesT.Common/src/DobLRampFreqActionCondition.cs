/*
 * Describes a rate-driven ramp as four rows: offset value and duration from the base, then the
 * plus/minus ramp rate in hertz per second and the value limit in the quantity's unit.
 * DobFrrmptActionCondition builds on it by appending two more rows.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobLRampFreqActionCondition : DobSimpleActionCondition
    {
        private string _plusMinusRampRate = string.Empty;
        private string _valueLimit = string.Empty;

        public DobLRampFreqActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string plusMinusRampRate, string valueLimit) : base (type, offsetValue, offsetDuration)
        {
            _plusMinusRampRate = plusMinusRampRate;
            _valueLimit = valueLimit;
        }

        protected string PlusMinusRampRate
        {
            get { return _plusMinusRampRate; }
            set { _plusMinusRampRate = value; }
        }

        protected string ValueLimit
        {
            get { return _valueLimit; }
            set { _valueLimit = value; }
        }

        public override void CreateActionCondition()
        {
            if (ActionString != null)
            {
                // Base rows go first; a subclass that calls this method gets these four rows
                // before its own.
                base.CreateActionCondition();
                AddItemToActionConditions(ActionString.AcLblPlusMinusRampRate, PlusMinusRampRate, ActionString.AcUnitsHzPerSec);
                AddItemToActionConditions(ActionString.AcLblValueLimit, ValueLimit, ActionString.AcUnitsValue);
            }
        }
    }
}
