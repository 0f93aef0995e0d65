/*
 * Describes a linear step ramp as five rows: the base offset pair, then plus/minus delta value,
 * delta time and value limit. Only the delta time's unit varies beyond the quantity unit, chosen
 * by which text set the action type produced.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobLrampActionCondition : DobSimpleActionCondition
    {
        private string _plusMinusDeltaValue = string.Empty;
        private string _plusMinusDeltaValueFormula = string.Empty;
        private string _deltaTime = string.Empty;
        private string _deltaTimeFormula = string.Empty;
        private string _valueLimit = string.Empty;
        private string _valueLimitFormula = string.Empty;

        public DobLrampActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string plusMinusDeltaValue, string deltaTime, string valueLimit) : base(type, offsetValue, offsetDuration)
        {
            _plusMinusDeltaValue = plusMinusDeltaValue;
            _deltaTime = deltaTime;
            _valueLimit = valueLimit;
        }

        protected string PlusMinusDeltaValue
        {
            get { return _plusMinusDeltaValue; }
            set { _plusMinusDeltaValue = value; }
        }

        protected string DeltaTime
        {
            get { return _deltaTime; }
            set { _deltaTime = value; }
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
                base.CreateActionCondition();

                AddItemToActionConditions(ActionString.AcLblPlusMinusDeltaValue, PlusMinusDeltaValue, ActionString.AcUnitsValue);
                string units = string.Empty;
                // Milliseconds for frequency ramps, cycles otherwise. With
                // EnumActionType.Frequency the text set is ActionStringF and the row reads in ms,
                // while Current, Voltage and Phase all fall to cycles.
                if (ActionString is ActionStringF)
                {
                    units = ActionString.AcUnitsMSecs;
                }
                else
                {
                    units = ActionString.AcUnitsCycles;
                }
                AddItemToActionConditions(ActionString.AcLblDeltaTime, DeltaTime, units);
                AddItemToActionConditions(ActionString.AcLblValueLimit, ValueLimit, ActionString.AcUnitsValue);
            }
        }
    }
}
