namespace Obsaro.F6.Model
{
    /// <summary>
    /// FormulaHolderPriSec with invariants of ACTION and PRESET
    /// </summary>
    public class FormulaHolderActionPriSec : Obsaro.Units.FormulaHolderPriSec
    {
        private SourceInfo m_oSourceInfo;
        private EVaryType m_eVaryType;

        /// <summary>
        /// Construct empty
        /// </summary>
        public FormulaHolderActionPriSec(): base(string.Empty, Obsaro.Infrastructure.EDisplayUnitsPriSec.Secondary)
        {
        }

        /// <summary>
        /// Sets the related source info and the type for a varied state
        /// </summary>
        /// <param name="oSourceInfo"></param>
        /// <param name="eVaryType"></param>
        public void SetSourceInfo(SourceInfo oSourceInfo, EVaryType eVaryType)
        {
            m_oSourceInfo = oSourceInfo;
            m_eVaryType = eVaryType;
        }

        /// <summary>
        /// Overridden ComputedValueString getter to put invariants back into fields
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        protected override string ComputedValueString
        {
            get
            {
                // Same prefix stripping as FormulaHolderAction, applied on a primary/secondary
                // holder.
                return FormulaHolderAction.GetActionValue(base.ComputedValueString);
            }
            set
            {
                // The source info is updated before storing so the action mode follows the new
                // formula.
                if (HasFormula) FormulaHolderAction.HandleActionValue(value, m_oSourceInfo, m_eVaryType);

                base.ComputedValueString = value;
            }
        }
    }
}
