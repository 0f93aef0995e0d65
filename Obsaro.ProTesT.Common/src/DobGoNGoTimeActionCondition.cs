/*
 * Describes a go/no-go timing action as four rows: the base offset pair, the test value in the
 * quantity's unit, and the maximum on time.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobGoNGoTimeActionCondition : DobSimpleActionCondition
    {
        private string _testValue = string.Empty;
        private string _maxOnTime = string.Empty;

        public DobGoNGoTimeActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string testValue, string maxOnTime) : base(type, offsetValue, offsetDuration)
        {
            _testValue = testValue;
            _maxOnTime = maxOnTime;
        }

        protected string TestValue
        {
            get { return _testValue; }
            set { _testValue = value; }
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
                AddItemToActionConditions(ActionString.AcLblTestValue, TestValue, ActionString.AcUnitsValue);
                // Max on time is labelled in cycles here, unlike the seconds used by the
                // asynchronous and timed rate ramp conditions.
                AddItemToActionConditions(ActionString.AcLblMaxOnTime, MaxOnTime, ActionString.AcUnitsCycles);
            }
        }
    }
}
