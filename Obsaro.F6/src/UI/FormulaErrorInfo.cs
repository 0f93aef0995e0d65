using Obsaro.FormulaEngine;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// One formula in error, with the label of the relay, function, test plan or test that holds it.
    /// </summary>
    public class FormulaErrorInfo
    {
        private readonly FormulaHolderBase m_oHolder;
        private readonly string m_sContext;

        public FormulaErrorInfo(FormulaHolderBase oHolder, string sContext)
        {
            m_oHolder = oHolder;
            m_sContext = sContext;
        }

        public FormulaHolderBase Holder
        {
            get { return m_oHolder; }
        }

        public string Context
        {
            get { return m_sContext; }
        }
    }
}
