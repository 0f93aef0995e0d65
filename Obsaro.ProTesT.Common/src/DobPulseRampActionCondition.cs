/*
 * Describes a pulse ramp as seven rows: offset value and duration, initial value, pulse duration,
 * wait, plus/minus delta and value limit. It keeps only the initial value itself and inherits the
 * rest from DobBinarySearchPulseRampActionCondition.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobPulseRampActionCondition : DobBinarySearchPulseRampActionCondition
    {
        private string _initialValue = string.Empty;
        private string _initialValueFormula = string.Empty;

        /// <summary>
        /// The caller passes value limit last but the base expects it first, so the arguments are
        /// reordered here; keep this mapping in step with the base signature.
        /// </summary>
        public DobPulseRampActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string initialValue, string pulseDuration, string wait, string plusMinusDeltaValue, string valueLimit) : base(type, offsetValue, offsetDuration, valueLimit, pulseDuration, wait, plusMinusDeltaValue)
        {            
            _initialValue = initialValue;
        }

        protected string InitialValue
        {
            get { return _initialValue; }
            set { _initialValue = value; }
        }

        public override void CreateActionCondition()
        {
            if (ActionString != null)
            {
                // Offset rows are added directly rather than through base.CreateActionCondition,
                // so a base call added here would duplicate them. For frequency and phase the
                // initial value label is empty.
                AddItemToActionConditions(ActionString.AcLblOffsetValue, OffsetValue, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblOffsetDuration, OffsetDuration, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblInitialValue, InitialValue, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblPulseDuration, PulseDuration, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblWait, Wait, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblPlusMinusDeltaValue, PlusMinusDeltaValue, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblValueLimit, ValueLimit, ActionString.AcUnitsValue);
            }
        }
    }
}
