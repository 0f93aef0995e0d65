/*
 * Holds a macro type code and one LabelUnit for the actual result, and turns that unit into
 * display text. SetLabels fills Result with the actResult resource text and an empty unit, then
 * stores the inherited GetLabel text for it in ResultLabel. ResultLabel stays an empty string
 * until SetLabels runs, so callers must call it before reading the label.
 */
namespace Obsaro.ProTesT.Common
{
    public class ActualLabelBasic : CommonBase
    {
        private LabelUnit _result;
        private string _resultLabel = string.Empty;
        private string _macroType = string.Empty;

        public ActualLabelBasic(string macroType)
        {
            _macroType = macroType;
            _result = new LabelUnit();
        }

        protected string MacroType
        {
            get
            {
                return _macroType;
            }
        }

        public virtual LabelUnit Result
        {
            get
            {
                return _result;
            }
            protected set
            {
                _result = value;
            }
        }

        public virtual string ResultLabel
        {
            get
            {
                return _resultLabel;
            }
            protected set
            {
                _resultLabel = value;
            }
        }

        public virtual void SetLabels()
        {
            _result.LabelItem = GetResourceText("actResult");
            _result.UnitItem = string.Empty;
            ResultLabel = GetLabel(_result);
        }
    }
}
