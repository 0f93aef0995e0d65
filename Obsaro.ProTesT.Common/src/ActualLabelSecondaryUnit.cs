/*
 * Adds a secondary-unit label to the actual and error labels built by ActualLabelSimple. SetLabels
 * runs the ActualLabelSimple fill first, then SetSecondaryUnit, and finally converts the new unit
 * with GetLabel. Because the ActualLabelSimple override skips ActualLabelBasic, Result is not
 * filled on this path either.
 */
namespace Obsaro.ProTesT.Common
{
    public class ActualLabelSecondaryUnit : ActualLabelSimple
    {
        private LabelUnit _secondaryUnit;
        private string _secondaryUnitLabel = string.Empty;

        public ActualLabelSecondaryUnit(string macroType) : base(macroType)
        {
            _secondaryUnit = new LabelUnit();
        }

        public virtual LabelUnit SecondaryUnit
        {
            get
            {
                return _secondaryUnit;
            }
            protected set
            {
                _secondaryUnit = value;
            }
        }

        public virtual string SecondaryUnitLabel
        {
            get
            {
                return _secondaryUnitLabel;
            }
            protected set
            {
                _secondaryUnitLabel = value;
            }
        }

        public override void SetLabels()
        {
            base.SetLabels();
            SetSecondaryUnit();
            _secondaryUnitLabel = GetLabel(_secondaryUnit);
        }

        protected virtual void SetSecondaryUnit()
        {
            string sItemLabel = string.Empty;
            string sUnitLabel = string.Empty;

            // ZPXBOI and ZPXBOV get the act text with an amps unit; every other code gets an empty
            // item and an empty unit, which are assigned rather than left unchanged.
            if (MacroType == "ZPXBOI" || MacroType == "ZPXBOV")
            {
                sItemLabel = GetResourceText("act");
                sUnitLabel = GetResourceText("unitAmps");
            }

            SecondaryUnit.LabelItem = sItemLabel;
            SecondaryUnit.UnitItem = sUnitLabel;
        }
    }
}
