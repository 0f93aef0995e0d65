/*
 * Extends the rate ramp condition with a timer start value and a maximum on time, giving six rows:
 * offset value, offset duration, ramp rate, value limit, timer start and max on time.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobFrrmptActionCondition : DobLRampFreqActionCondition
    {
        private string _timerStartValue = string.Empty;
        private string _maxOnTime = string.Empty;

        /// <summary>
        /// The first five arguments go unchanged to DobLRampFreqActionCondition; only the last two
        /// are kept here.
        /// </summary>
        public DobFrrmptActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string plusMinusRampRate, string valueLimit, string timerStartValue, string maxOnTime) : base(type, offsetValue, offsetDuration, plusMinusRampRate, valueLimit)
        {
            _timerStartValue = timerStartValue;
            _maxOnTime = maxOnTime;
        }

        protected string TimerStartValue
        {
            get { return _timerStartValue; }
            set { _timerStartValue = value; }
        }

        protected string MaxOnTime
        {
            get { return _maxOnTime; }
            set { _maxOnTime = value; }
        }

        public override void CreateActionCondition()
        {
            if (ActionString != null)
            {
                base.CreateActionCondition();
                // AcLblTimerStartValue is filled only by ActionStringF; other types get an empty
                // label for this row.
                AddItemToActionConditions(ActionString.AcLblTimerStartValue, TimerStartValue, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblMaxOnTime, MaxOnTime, ActionString.AcUnitsSec);
            }
        }
    }
}
