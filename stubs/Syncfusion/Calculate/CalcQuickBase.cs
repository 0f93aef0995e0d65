// Stand-in for Syncfusion.Calculate.CalcQuickBase (Syncfusion Essential Calculate): only what
// Obsaro.FormulaEngine calls, a holder of one CalcEngine.
namespace Syncfusion.Calculate
{
  public class CalcQuickBase
  {
    private CalcEngine m_oEngine;

    public CalcQuickBase(bool resetStaticMembers)
    {
      m_oEngine = new CalcEngine();
    }

    public CalcEngine Engine
    {
      get { return m_oEngine; }
    }
  }
}
