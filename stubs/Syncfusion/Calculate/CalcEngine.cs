// Stand-in for Syncfusion.Calculate.CalcEngine (Syncfusion Essential Calculate): only the members
// Obsaro.FormulaEngine calls. It evaluates formula text itself (FormulaParser) with the Excel-style
// functions in BuiltInFunctions and the library functions added through AddFunction.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Syncfusion.Calculate
{
  public class CalcEngine
  {
    /// <summary>
    /// A function added by the host: it gets the computed arguments as text, joined by
    /// ParseArgumentSeparator, and returns its result as text.
    /// </summary>
    public delegate string LibraryFunction(string args);

    /// <summary>
    /// Separates function arguments, both in formulas and in the text passed to library functions.
    /// </summary>
    public static char ParseArgumentSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator[0];

    internal const string cInvalidExpression = "invalid expression";

    private Dictionary<string, Func<object[], object>> m_cFunctions;
    private string[] m_asReservedWordOperators;
    private bool m_bSupportLogicalOperators;
    private bool m_bRethrowLibraryComputationExceptions;

    public CalcEngine()
    {
      m_cFunctions = BuiltInFunctions.Create();
      // or, and, xor, if, then, else, not
      m_asReservedWordOperators = new string[] { " or ", " and ", " xor ", "if ", " then ", " else ", "not " };
    }

    /// <summary>
    /// The texts of the operators or, and, xor, if, then, else and not, in that order.
    /// </summary>
    public string[] ReservedWordOperators
    {
      get { return m_asReservedWordOperators; }
      set { m_asReservedWordOperators = value; }
    }

    /// <summary>
    /// Whether the ReservedWordOperators are recognised in formulas.
    /// </summary>
    public bool SupportLogicalOperators
    {
      get { return m_bSupportLogicalOperators; }
      set { m_bSupportLogicalOperators = value; }
    }

    /// <summary>
    /// When set, an exception thrown by a library function passes out of ParseAndComputeFormula;
    /// otherwise its message becomes the result.
    /// </summary>
    public bool RethrowLibraryComputationExceptions
    {
      get { return m_bRethrowLibraryComputationExceptions; }
      set { m_bRethrowLibraryComputationExceptions = value; }
    }

    /// <summary>
    /// Adds the function under the name, in place of any function of that name.
    /// </summary>
    public bool AddFunction(string name, LibraryFunction func)
    {
      m_cFunctions[name.ToUpperInvariant()] = args => CallLibraryFunction(func, args);
      return true;
    }

    public bool RemoveFunction(string name)
    {
      return m_cFunctions.Remove(name.ToUpperInvariant());
    }

    /// <summary>
    /// Computes the formula and returns its value as text: numbers in the current culture, TRUE or
    /// FALSE, strings without quotes, spreadsheet error codes such as #DIV/0!, or
    /// "invalid expression" for text that is no formula.
    /// </summary>
    public string ParseAndComputeFormula(string formula)
    {
      object oValue;
      try
      {
        oValue = Compute(formula);
      }
      catch (FormulaParser.SyntaxException)
      {
        return cInvalidExpression;
      }
      catch (FormulaParser.ValueException e)
      {
        return e.Message;
      }
      catch (TargetInvocationException e)
      {
        if (RethrowLibraryComputationExceptions)
        {
          throw;
        }
        return e.Message;
      }
      return FormulaParser.ToText(oValue, false);
    }

    /// <summary>
    /// Computes one argument of a library function; a string comes back in quotes.
    /// </summary>
    public string GetValueFromArg(string arg)
    {
      try
      {
        return FormulaParser.ToText(Compute(arg), true);
      }
      catch (FormulaParser.SyntaxException)
      {
        return cInvalidExpression;
      }
      catch (FormulaParser.ValueException e)
      {
        return e.Message;
      }
    }

    private object Compute(string formula)
    {
      string sFormula = formula == null ? String.Empty : formula.Trim();
      if (sFormula.StartsWith("="))
      {
        sFormula = sFormula.Substring(1);
      }
      FormulaParser oParser = new FormulaParser(sFormula, m_cFunctions,
        SupportLogicalOperators ? ReservedWordOperators : null);
      return oParser.Evaluate();
    }

    private static object CallLibraryFunction(LibraryFunction func, object[] args)
    {
      StringBuilder sbArgs = new StringBuilder();
      for (int i = 0; i < args.Length; i++)
      {
        if (i > 0)
        {
          sbArgs.Append(ParseArgumentSeparator);
        }
        sbArgs.Append(FormulaParser.ToText(args[i], true));
      }
      // Invoked through reflection, so a failure arrives as a TargetInvocationException.
      string sResult = (string)func.DynamicInvoke(sbArgs.ToString());
      return FormulaParser.FromText(sResult);
    }
  }
}
