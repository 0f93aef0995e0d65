/*
 * Adds an actual-value label and an error label whose units are picked from the macro type code.
 * SetLabels fills Actual, then Error, and then turns each into text with the inherited GetLabel.
 * It does not call the ActualLabelBasic override, so Result and ResultLabel are not filled here.
 * ActualLabelSecondaryUnit calls this override and builds its extra label on top of it.
 */
namespace Obsaro.ProTesT.Common
{
    public class ActualLabelSimple : ActualLabelBasic
    {
        private LabelUnit _actual;
        private LabelUnit _error;
        private string _actualLabel = string.Empty;
        private string _errorLabel = string.Empty;

        public ActualLabelSimple(string macroType) : base(macroType)
        {
            _actual = new LabelUnit();
            _error = new LabelUnit();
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

        public virtual LabelUnit Error
        {
            get
            {
                return _error;
            }
            protected set
            {
                _error = value;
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

        public virtual string ErrorLabel
        {
            get
            {
                return _errorLabel;
            }
            protected set
            {
                _errorLabel = value;
            }
        }

        public override void SetLabels()
        {
            SetActual();
            SetError();

            // The labels are read from the fields, while SetActual and SetError write through the
            // virtual properties, so both must keep referring to the same LabelUnit objects.
            _actualLabel = GetLabel(_actual);
            _errorLabel = GetLabel(_error);
        }

        protected virtual void SetActual()
        {
            string sItemLabel = string.Empty;
            string sUnitLabel = string.Empty;

            // Both branches use the act text; only ZPXBOI and ZPXBOV add an ohms unit, and any
            // other code gets an empty unit.
            if (MacroType == "ZPXBOI" || MacroType == "ZPXBOV")
            {
                sItemLabel = GetResourceText("act");
                sUnitLabel = GetResourceText("unitOhms");
            }
            else
            {
                sItemLabel = GetResourceText("act");
                sUnitLabel = string.Empty;
            }

            Actual.LabelItem = sItemLabel;
            Actual.UnitItem = sUnitLabel;
        }

        protected virtual void SetError()
        {
            string sItemLabel = string.Empty;
            string sUnitLabel = string.Empty;

            // Every code gets the actError item and only the unit varies: LRAMPF has none, FRDRMP
            // uses the unitHz resource, and all other codes use a literal percent sign instead of
            // a resource.
            if (MacroType == "LRAMPF")
            {
                sItemLabel = GetResourceText("actError");
                sUnitLabel = string.Empty;
            }
            else if (MacroType == "FRDRMP")
            {
                sItemLabel = GetResourceText("actError");
                sUnitLabel = GetResourceText("unitHz");
            }
            else
            {
                sItemLabel = GetResourceText("actError");
                sUnitLabel = "%";
            }

            Error.LabelItem = sItemLabel;
            Error.UnitItem = sUnitLabel;
        }
    }
}
