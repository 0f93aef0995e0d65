/*
 * Describes a two-rate ramp as seven rows: the base offset pair, then first rate, first limit,
 * wait, second rate and second limit. Rates always show as hertz per second whatever the action
 * type, while limits use the type's own unit.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobFrdrmpActionCondition : DobSimpleActionCondition
    {
        private string _ramp1Rate = string.Empty;
        private string _ramp1Limit = string.Empty;
        private string _wait = string.Empty;
        private string _ramp2Rate = string.Empty;
        private string _ramp2Limit = string.Empty;

        /// <summary>
        /// Parameters follow row order; all are strings, so a swapped pair compiles and mislabels
        /// rows without any error.
        /// </summary>
        public DobFrdrmpActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string ramp1Rate, string ramp1Limit, string wait, string ramp2Rate, string ramp2Limit) : base(type, offsetValue, offsetDuration)
        {
            _ramp1Rate = ramp1Rate;
            _ramp1Limit = ramp1Limit;
            _wait = wait;
            _ramp2Rate = ramp2Rate;
            _ramp2Limit = ramp2Limit;
        }

        protected string Ramp1Rate
        {
            get { return _ramp1Rate; }
            set { _ramp1Rate = value; }
        }

        protected string Ramp1Limit
        {
            get { return _ramp1Limit; }
            set { _ramp1Limit = value; }
        }

        protected string Wait
        {
            get { return _wait; }
            set { _wait = value; }
        }

        protected string Ramp2Rate
        {
            get { return _ramp2Rate; }
            set { _ramp2Rate = value; }
        }

        protected string Ramp2Limit
        {
            get { return _ramp2Limit; }
            set { _ramp2Limit = value; }
        }

        public override void CreateActionCondition()
        {
            if (ActionString != null)
            {
                base.CreateActionCondition();
                // Example with EnumActionType.Voltage: this rate row keeps the unitHzPerSec text
                // while the limit row below takes unitVolts.
                AddItemToActionConditions(ActionString.AcLblRamp1Rate, Ramp1Rate, ActionString.AcUnitsHzPerSec);
                AddItemToActionConditions(ActionString.AcLblRamp1Limit, Ramp1Limit, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblWait, Wait, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblRamp2Rate, Ramp2Rate, ActionString.AcUnitsHzPerSec);
                AddItemToActionConditions(ActionString.AcLblRamp2Limit, Ramp2Limit, ActionString.AcUnitsValue);
            }
        }
    }
}
