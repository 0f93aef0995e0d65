/*
 * Builds an angle label and an amps label on top of ActualLabelBasic, the same for every macro
 * type code. SetLabels fills Actual with the act text and a degree unit and fills Amps, then
 * converts both with the inherited GetLabel. Like the other overrides it skips the base version,
 * so Result and ResultLabel are left unfilled. The label strings stay empty until SetLabels has
 * run.
 */
namespace Obsaro.ProTesT.Common
{
    public class ActualZAngle : ActualLabelBasic
    {
        private LabelUnit _actual;
        private string _actualLabel = string.Empty;

        private LabelUnit _amps;
        private string _ampsLabel = string.Empty;

        public ActualZAngle(string macroType)
            : base(macroType)
        {
            _actual = new LabelUnit();
            _amps = new LabelUnit();
        }

        public virtual LabelUnit Actual
        {
            get
            {
                return _actual;
            }
            protected set
            {
                _actual = value;
            }
        }

        public virtual LabelUnit Amps
        {
            get
            {
                return _amps;
            }
            protected set
            {
                _amps = value;
            }
        }

        public virtual string ActualLabel
        {
            get
            {
                return _actualLabel;
            }
            protected set
            {
                _actualLabel = value;
            }
        }

        public virtual string AmpsLabel
        {
            get
            {
                return _ampsLabel;
            }
            protected set
            {
                _ampsLabel = value;
            }
        }

        public override void SetLabels()
        {
            SetActual();
            SetAmps();

            _actualLabel = GetLabel(_actual);
            _ampsLabel = GetLabel(_amps);
        }

        protected virtual void SetActual()
        {
            Actual.LabelItem = GetResourceText("act");
            Actual.UnitItem = GetResourceText("unitDeg");
        }

        protected virtual void SetAmps()
        {
            // The unitAmps resource text serves as the item name rather than as a unit, and
            // UnitItem is cleared to an empty string.
            Amps.LabelItem = GetResourceText("unitAmps");
            Amps.UnitItem = string.Empty;
        }
    }
}
