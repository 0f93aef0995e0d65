/*
 * Supplies the offset value and offset duration that lead the conditions built on it, and writes
 * them as the first two rows.
 */
namespace Obsaro.ProTesT.Common
{
    public abstract class DobSimpleActionCondition : DobActionCondition
    {
        private string _offsetValue = string.Empty;
        private string _offsetDuration = string.Empty;
        private string _offsetFormula = string.Empty;
        private string _offsetDurFormula = string.Empty;

        /// <summary>
        /// Values are kept as the strings given; nothing here parses or checks them.
        /// </summary>
        public DobSimpleActionCondition(EnumActionType type, string offsetValue, string offsetDuration) : base(type)
        {
            _offsetValue = offsetValue;
            _offsetDuration = offsetDuration;
        }

        protected string OffsetValue
        {
            get { return _offsetValue; }
            set { _offsetValue = value; }
        }

        protected string OffsetDuration
        {
            get { return _offsetDuration; }
            set { _offsetDuration = value; }
        }

        public override void CreateActionCondition()
        {
            if (ActionString != null)
            {
                // Offset value takes the quantity unit and duration is always in cycles. Every
                // subclass override here calls this first, except the binary search ramp and pulse
                // ramp conditions, which write the same two rows themselves.
                AddItemToActionConditions(ActionString.AcLblOffsetValue, OffsetValue, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblOffsetDuration, OffsetDuration, ActionString.AcUnitsCycles);
            }
        }
    }
}
