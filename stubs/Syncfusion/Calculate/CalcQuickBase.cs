// Stand-in for Syncfusion.Calculate.CalcQuickBase (Syncfusion Essential Calculate): only what
// Obsaro.FormulaEngine and Obsaro.F6 call, a holder of one CalcEngine and of values kept under
// keys, which formulas reference as [key].
using System;
using System.Collections.Generic;
using System.Text;

namespace Syncfusion.Calculate
{
  public class CalcQuickBase
  {
    private CalcEngine m_oEngine;
    private Dictionary<string, string> m_cValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public CalcQuickBase() : this(false)
    {
    }

    public CalcQuickBase(bool resetStaticMembers)
    {
      m_oEngine = new CalcEngine();
    }

    public CalcEngine Engine
    {
      get { return m_oEngine; }
    }

    /// <summary>
    /// The value kept under the key; an unknown key reads as empty text.
    /// </summary>
    public string this[string key]
    {
      get
      {
        string sValue;
        return m_cValues.TryGetValue(key, out sValue) ? sValue : String.Empty;
      }
      set { m_cValues[key] = value; }
    }

    /// <summary>
    /// Computes the formula with each [key] standing for the value kept under that key; a key
    /// that has no value stays in the text and makes the formula invalid, which throws.
    /// </summary>
    public string ParseAndCompute(string formula)
    {
      StringBuilder sb = new StringBuilder();
      int i = 0;
      while (i < formula.Length)
      {
        int nOpen = formula.IndexOf('[', i);
        int nClose = nOpen < 0 ? -1 : formula.IndexOf(']', nOpen + 1);
        if (nClose < 0)
        {
          sb.Append(formula, i, formula.Length - i);
          break;
        }
        sb.Append(formula, i, nOpen - i);
        string sValue;
        if (m_cValues.TryGetValue(formula.Substring(nOpen + 1, nClose - nOpen - 1), out sValue))
        {
          sb.Append('(').Append(sValue).Append(')');
        }
        else
        {
          sb.Append(formula, nOpen, nClose - nOpen + 1);
        }
        i = nClose + 1;
      }
      // A formula that does not parse is refused with an exception (the callers catch it); a
      // value error comes back as its text.
      string sResult = m_oEngine.ParseAndComputeFormula(sb.ToString());
      if (sResult == CalcEngine.cInvalidExpression)
      {
        throw new ArgumentException(sResult, "formula");
      }
      return sResult;
    }
  }
}
