/*
 * Shared base for the binary search ramp and pulse ramp conditions, adding value limit, pulse
 * duration, wait and plus/minus delta to the offset pair. It does not override
 * CreateActionCondition. Both subclasses in these files write all their rows themselves, the
 * offset rows included, without calling the base version.
 */
namespace Obsaro.ProTesT.Common
{
    public abstract class DobBinarySearchPulseRampActionCondition : DobSimpleActionCondition
    {
        private string _valueLimit = string.Empty;
        private string _valueLimitFormula = string.Empty;
        private string _pulseDuration = string.Empty;
        private string _pulseDurFormula = string.Empty;
        private string _wait = string.Empty;
        private string _waitFormula = string.Empty;
        private string _plusMinusDeltaValue = string.Empty;
        private string _plusMinusDeltaValueFormula = string.Empty;

        /// <summary>
        /// Parameters arrive as value limit, pulse duration, wait, delta. Since all are strings, a
        /// subclass passing them in another order compiles but mislabels rows.
        /// </summary>
        public DobBinarySearchPulseRampActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string valueLimit, string pulseDuration, string wait, string plusMinusDeltaValue) : base(type, offsetValue, offsetDuration)
        {
            _valueLimit = valueLimit;
            _pulseDuration = pulseDuration;
            _wait = wait;
            _plusMinusDeltaValue = plusMinusDeltaValue;
        }

        protected string ValueLimit
        {
            get { return _valueLimit; }
            set { _valueLimit = value; }
        }

        protected string PulseDuration
        {
            get { return _pulseDuration; }
            set { _pulseDuration = value; }
        }

        protected string Wait
        {
            get { return _wait; }
            set { _wait = value; }
        }
        protected string PlusMinusDeltaValue
        {
            get { return _plusMinusDeltaValue; }
            set { _plusMinusDeltaValue = value; }
        }
    }
}
