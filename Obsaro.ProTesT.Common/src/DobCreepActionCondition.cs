/*
 * Describes a creep action as four rows: the two offset rows from the base, then value limit and
 * delta value, both in the quantity's unit.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobCreepActionCondition : DobSimpleActionCondition
    {
        private string _valueLimit = string.Empty;
        private string _deltaValue = string.Empty;

        public DobCreepActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string valueLimit, string deltaValue) : base(type, offsetValue, offsetDuration)
        {
            _valueLimit = valueLimit;
            _deltaValue = deltaValue;
        }

        protected string ValueLimit
        {
            get { return _valueLimit; }
            set { _valueLimit = value; }
        }

        protected string DeltaValue
        {
            get { return _deltaValue; }
            set { _deltaValue = value; }
        }

        public override void CreateActionCondition()
        {
            if (ActionString != null)
            {
                // Base rows come first so offset value and duration lead the list. For a phase
                // type the two added labels are empty, since ActionStringPh does not override
                // them.
                base.CreateActionCondition();
                AddItemToActionConditions(ActionString.AcLblValueLimit, ValueLimit, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblDeltaValue, DeltaValue, ActionString.AcUnitsValue);
            }
        }
    }
}
