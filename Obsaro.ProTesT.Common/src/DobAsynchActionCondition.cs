/*
 * Describes an asynchronous action as nine rows. The two offset rows from DobSimpleActionCondition
 * come first, followed by test frequency, slip frequency, initial phase offset, synchronisation
 * attempts, advance time, output operate time and maximum on time. The constructor keeps the seven
 * extra values as the strings given, and CreateActionCondition emits them in that fixed order with
 * units taken from the type's text set.
 */
namespace Obsaro.ProTesT.Common
{
    public class DobAsynchActionCondition : DobSimpleActionCondition
    {
        private string _testFrequency = string.Empty;
        private string _slipFrequency = string.Empty;
        private string _initialPhaseOffset = string.Empty;
        private string _synchAttempts = string.Empty;
        private string _advTime = string.Empty;
        private string _outputOpTime = string.Empty;
        private string _maxOnTime = string.Empty;

        public DobAsynchActionCondition(EnumActionType type, string offsetValue, string offsetDuration, string testFrequency, string slipFrequency, string initialPhaseOffset, string synchAttempts, string advTime, string outputOpTime, string maxOnTime) : base(type, offsetValue, offsetDuration)
        {
            _testFrequency = testFrequency;
            _slipFrequency = slipFrequency;
            _initialPhaseOffset = initialPhaseOffset;
            _synchAttempts = synchAttempts;
            _advTime = advTime;
            _outputOpTime = outputOpTime;
            _maxOnTime = maxOnTime;
        }

        protected string TestFrequency
        {
            get { return _testFrequency; }
            set { _testFrequency = value; }
        }

        protected string SlipFrequency
        {
            get { return _slipFrequency; }
            set { _slipFrequency = value; }
        }

        protected string InitialPhaseOffset
        {
            get { return _initialPhaseOffset; }
            set { _initialPhaseOffset = value; }
        }

        protected string SynchAttempts
        {
            get { return _synchAttempts; }
            set { _synchAttempts = value; }
        }

        protected string AdvTime
        {
            get { return _advTime; }
            set { _advTime = value; }
        }

        protected string OutputOpTime
        {
            get { return _outputOpTime; }
            set { _outputOpTime = value; }
        }

        protected string MaxOnTime
        {
            get { return _maxOnTime; }
            set { _maxOnTime = value; }
        }

        public override void CreateActionCondition()
        {
            // Skipped entirely when no text set was chosen, so an unhandled action type yields no
            // rows.
            if (ActionString != null)
            {
                base.CreateActionCondition();
                // Label and unit follow the action type, not frequency. With
                // EnumActionType.Frequency this row uses the aclblTestFrequency and unitHz keys,
                // but with Current it uses aclblTestCurrent and unitAmps.
                AddItemToActionConditions(ActionString.AcLblTestValue, TestFrequency, ActionString.AcUnitsValue);
                // Slip frequency also takes AcUnitsValue, so its unit changes with the type while
                // its label does not.
                AddItemToActionConditions(ActionString.AcLblSlipFrequency, SlipFrequency, ActionString.AcUnitsValue);
                AddItemToActionConditions(ActionString.AcLblInitialPhaseOffset, InitialPhaseOffset, ActionString.AcUnitsDeg);
                // The attempt count is unitless, hence the empty unit.
                AddItemToActionConditions(ActionString.AcLblSynchronizationAttempts, SynchAttempts, string.Empty);
                AddItemToActionConditions(ActionString.AcLblAdvanceTime, AdvTime, ActionString.AcUnitsMSecs);
                AddItemToActionConditions(ActionString.AcLblOutputOperateTime, OutputOpTime, ActionString.AcUnitsMSecs);
                // Max on time is shown in seconds here, whereas DobGoNGoTimeActionCondition labels
                // it in cycles.
                AddItemToActionConditions(ActionString.AcLblMaxOnTime, MaxOnTime, ActionString.AcUnitsSec);
            }
        }
    }
}
