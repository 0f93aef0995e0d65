/*
 * Lists a binary search ramp as eight rows: offset value and duration, value limit, pulse
 * duration, wait, plus/minus delta, delta time and the time constant labelled by
 * AcLblLrTimeConstant.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobBinarySearchRampActionCondition : DobBinarySearchPulseRampActionCondition
    {
        private string _deltaTime = string.Empty;
        private string _lrTime = string.Empty;

        public DobBinarySearchRampActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string valueLimit, string pulseDuration, string wait, string plusMinusDeltaValue, string deltaTime, string lrTime) : base(type, offsetValue, offsetDuration, valueLimit, pulseDuration, wait, plusMinusDeltaValue)
        {
            _deltaTime = deltaTime;
            _lrTime = lrTime;
        }

        protected string DeltaTime
        {
            get { return _deltaTime; }
            set { _deltaTime = value; }
        }

        protected string LRTime
        {
            get { return _lrTime; }
            set { _lrTime = value; }
        }

        public override void CreateActionCondition()
        {
            if (ActionString != null)
            {
                // Offset rows are written here directly instead of through
                // base.CreateActionCondition; adding a base call as well would list them twice.
                AddItemToActionConditions(ActionString.AcLblOffsetValue, OffsetValue, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblOffsetDuration, OffsetDuration, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblValueLimit, ValueLimit, ActionString.AcUnitsValue);
                // Pulse duration, wait and delta time are shown in cycles, and the time constant
                // in milliseconds.
                AddItemToActionConditions(ActionString.AcLblPulseDuration, PulseDuration, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblWait, Wait, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblPlusMinusDeltaValue, PlusMinusDeltaValue, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblDeltaTime, DeltaTime, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblLrTimeConstant, LRTime, ActionString.AcUnitsMSecs);
            }
        }
    }
}
