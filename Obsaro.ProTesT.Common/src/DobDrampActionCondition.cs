/*
 * Describes a two-stage ramp as nine rows. After the base offset pair come the first stage's
 * delta, delta time, limit and wait, then the second stage's delta, delta time and limit. The
 * constructor stores the seven stage values, and CreateActionCondition emits them in that order.
 * Values and limits use the quantity's unit and times use cycles.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobDrampActionCondition : DobSimpleActionCondition
    {
        private string _deltaValue1 = string.Empty;
        private string _deltaValue1Formula = string.Empty;
        private string _deltaTime1 = string.Empty;
        private string _deltaTime1Formula = string.Empty;
        private string _ramp1Limit = string.Empty;
        private string _ramp1LimitFormula = string.Empty;
        private string _wait = string.Empty;
        private string _waitFormula = string.Empty;

        private string _deltaValue2 = string.Empty;
        private string _deltaValue2Formula = string.Empty;
        private string _deltaTime2 = string.Empty;
        private string _deltaTime2Formula = string.Empty;
        private string _ramp2Limit = string.Empty;
        private string _ramp2LimitFormula = string.Empty;
        
        /// <summary>
        /// Parameter order follows the row order: first stage, then wait, then second stage. All
        /// are strings, so swapped arguments are not caught at compile time.
        /// </summary>
        public DobDrampActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string deltaValue1, string deltaTime1, string ramp1Limit, string wait, string deltaValue2, string deltaTime2, string ramp2Limit) : base(type, offsetValue, offsetDuration)
        {
            _deltaValue1 = deltaValue1;
            _deltaTime1 = deltaTime1;
            _ramp1Limit = ramp1Limit;
            _wait = wait;

            _deltaValue2 = deltaValue2;
            _deltaTime2 = deltaTime2;
            _ramp2Limit = ramp2Limit;
        }

        protected string DeltaValue1
        {
            get { return _deltaValue1; }
            set { _deltaValue1 = value; }
        }

        protected string DeltaTime1
        {
            get { return _deltaTime1; }
            set { _deltaTime1 = value; }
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

        protected string DeltaValue2
        {
            get { return _deltaValue2; }
            set { _deltaValue2 = value; }
        }

        protected string DeltaTime2
        {
            get { return _deltaTime2; }
            set { _deltaTime2 = value; }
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
                // AcLblDeltaValue1 and AcLblDeltaValue2 are overridden only by ActionStringI and
                // ActionStringV, so for frequency or phase these rows carry an empty label while
                // still holding their values.
                AddItemToActionConditions(ActionString.AcLblDeltaValue1, DeltaValue1, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblDeltaTime1, DeltaTime1, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblRamp1Limit, Ramp1Limit, ActionString.AcUnitsValue);
                // The single wait sits between the stages, after Ramp1Limit and before
                // DeltaValue2.
                AddItemToActionConditions(ActionString.AcLblWait, Wait, ActionString.AcUnitsCycles);

                AddItemToActionConditions(ActionString.AcLblDeltaValue2, DeltaValue2, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblDeltaTime2, DeltaTime2, ActionString.AcUnitsCycles);
                AddItemToActionConditions(ActionString.AcLblRamp2Limit, Ramp2Limit, ActionString.AcUnitsValue);
            }
        }
    }
}
