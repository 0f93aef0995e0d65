/*
 * Acts as the facade that runs inside the separate domain named ShadowDomain: it compiles a
 * solution, keeps the resulting CompiledSolution, connects it through DynamicCodeConnector, and
 * serves formula and entry-point calls and listings from it. It also owns a lazily built
 * CalcQuickBase whose engine gets extra operators and a reduced function set, and compiled
 * formulas are registered into it as library functions. Compile must run before the invoke,
 * listing and count members, which read the stored result. The lease overrides return null, so
 * remote references stay alive without expiry.
 */
namespace Obsaro.FormulaEngine.Compiler
{
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.Diagnostics;
  using System.Security.Policy;
  using Obsaro.FormulaEngine.Code;
  using Syncfusion.Calculate;


  /// <summary>
  /// The facade for all compiler actions.
  /// </summary>
  public class ShadowDomain : CrossAppDomainSingleton<ShadowDomain>, IName
  {
    #region Public Members

    /// <summary>
    /// The public name of this ShadowDomain.
    /// </summary>
    internal const string cShadowDomainName = "ShadowDomain";



    /// <summary>
    /// Initializes this ShadowDomain instance.
    /// </summary>
    public ShadowDomain()
    {
      // Only the first instance created inside the ShadowDomain changes the process-wide remoting
      // lease defaults, and only when they differ from 24 hours; _firstInstance is static, so
      // later instances leave them alone.
      if (AppDomain.CurrentDomain.FriendlyName == cShadowDomainName
          && _firstInstance
          && System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime != TimeSpan.FromHours(24.0))
      {
        System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseTime = TimeSpan.FromHours(24.0);
        System.Runtime.Remoting.Lifetime.LifetimeServices.LeaseManagerPollTime = TimeSpan.FromSeconds(3.0);
        System.Runtime.Remoting.Lifetime.LifetimeServices.RenewOnCallTime = TimeSpan.FromHours(24.0);
        System.Runtime.Remoting.Lifetime.LifetimeServices.SponsorshipTimeout = TimeSpan.FromHours(24.0);

        _firstInstance = false;
      }
    }


    /// <summary>
    /// Internal compile functionality.
    /// </summary>
    /// <param name="solution">The Solution to be compiled.</param>
    internal CompilerResult Compile(Solution solution)
    {
      SolutionCompiler solutionCompiler = new SolutionCompiler();

      CompiledSolution compiledSolution;
      // The compiled solution is stored even when compilation fails, so error counts stay readable
      // afterwards.
      CompilerResult res = solutionCompiler.Compile(solution, out compiledSolution);
      CompiledResult = compiledSolution;

      // Only an error-free result is connected; wrapper errors produced while connecting are
      // appended to the same result, so its Result can turn to Error after this step.
      if (res.Result == CompilerResult.ResultCode.OK)
      {
        DynamicCodeConnector dcc = new DynamicCodeConnector();

        dcc.Connect(CompiledResult);

        if (CompiledResult.WrapperErrors != null)
        {
          res.Errors.AddRange(CompiledResult.WrapperErrors);
        }
      }

      return res;
    }


    /// <summary>
    /// Will attempt to invoke a formula from the compiled result.
    /// </summary>    
    public object InvokeFormula(string name, object[] args)
    {
      // Requires an earlier Compile; the lookup returns the first formula with this name across
      // all projects and classes.
      CallableFormula cf = CompiledResult.FindFormula(name);

      if (cf != null)
      {
        return cf.Invoke(args);
      }

      throw new ArgumentOutOfRangeException("name", "Unable to invoke Formula. No formula with name '" + name + "' available.");
    }

    

    /// <summary>
    /// Will attempt to invoke an Entry Point method from the compiled result.
    /// </summary>    
    public object InvokeEntryPoint(string name, object[] args)
    {
      CallableEntryPoint ep = CompiledResult.FindEntryPoint(name);

      if (ep != null)
      {
        return ep.Invoke(args);
      }

      throw new ArgumentOutOfRangeException("name", "Unable to invoke Formula. No formula with name '" + name + "' available.");
    }


    /// <summary>
    /// Gets the names of all available formulas in the currently
    /// compiled solution.
    /// </summary>
    public List<string> GetListOfAvailableFormulas()
    {
      // Returns an empty list when nothing has been compiled yet.
      if (CompiledResult != null)
      {
        return CompiledResult.GetListOfAvailableFormulas();
      }
      else
      {
        return new List<string>();
      }
    }


    /// <summary>
    /// Gets the names of all available Entry Points in the currently
    /// compiled solution.
    /// </summary>
    public List<string> GetListOfAvailableEntryPoints()
    {
      return CompiledResult.GetListOfAvailableEntryPoints();
    }


    private CompiledSolution CompiledResult
    {
      get { return m_oResult; }
      set { m_oResult = value; }
    }


    /// <summary>
    /// Gets the number of compiled Projects.
    /// </summary>
    public int NumberOfCompiledProjects
    {
      get { return m_oResult.CompiledProjects.Count; }
    }


    /// <summary>
    /// Gets the number of available errors.
    /// </summary>
    public int NumberOfErrors
    {
      // Reading this count also traces the text of every error when there is at least one.
      get
      {
        int errors = m_oResult.GetNumberOfErrors();

        if (errors > 0)
        {
          foreach (CompilerResult.CompilerError cre in CompilersErrors)
          {
            Trace.WriteLine(cre.ErrorText);
          }
        }

        return errors;
      }
    }


    /// <summary>
    /// Gets the compilers errors.
    /// </summary>
    public List<CompilerResult.CompilerError> CompilersErrors
    {
      get
      {
        // Builds a new list from every project's errors on each read; wrapper errors are not
        // included.
        return m_oResult.GetCompilerErrors();
      }
    }


    /// <summary>
    /// Gets or sets the value to indicate if a custom Obsaro Function exception is allowed to pass.
    /// </summary>    
    public bool RethrowLibraryComputationExceptions
    {
      // Touching this property creates the calculation engine if it does not exist yet.
      get { return CQ.Engine.RethrowLibraryComputationExceptions; }
      set { CQ.Engine.RethrowLibraryComputationExceptions = value; }
    }

    #endregion Public Members



    #region Priv Members



    

    /// <summary>
    /// Built on first use through CQ and then reused for every calculation in this domain.
    /// </summary>
    internal CalcQuickBase m_oCalcQuick;

    private CalcQuickBase CQ
    {
      get
      {
        if (m_oCalcQuick == null)
        {
          CalcQuickBase cq = new CalcQuickBase(true);
          m_oCalcQuick = cq;

          // Adds word operators for if/then/else and xor alongside the symbol operators, and
          // switches on logical operator support.
          m_oCalcQuick.Engine.ReservedWordOperators = new string[] { "|", "&", " xor ", "if ", " then ", " else ", "!" };
          m_oCalcQuick.Engine.SupportLogicalOperators = true;

          // Removes these built-in functions, so formulas can no longer call them unless one is
          // registered again through AddFunction.
          m_oCalcQuick.Engine.RemoveFunction("ISBLANK");
          m_oCalcQuick.Engine.RemoveFunction("NOT");
          m_oCalcQuick.Engine.RemoveFunction("EXACT");
          m_oCalcQuick.Engine.RemoveFunction("SIGN");
          m_oCalcQuick.Engine.RemoveFunction("MOD");

          string[] toBeRemoved = new string[] { 
                                     "AVEDEV", "AVERAGEA",  "AVG", "BINOMDIST", "CHIDIST", "CHIINV", "CHITTEST",
                                      "CONFIDENCE", "CORREL", "COUNT", "COUNTA", "COUNTBLANK", "COUNTIF", "COVAR",
                                      "CRITBINOM", "DATEVALUE", "DAYS360", "DEVSQ", "DOLLAR", "EXPONDIST", "FDIST",
                                      "FINV", "FISHER", "FISHERINV", "FIXED", "FORECAST", "GAMMADIST", "GAMMAINV",
                                      "GAMMALN", "GEOMEAN", "HARMEAN", "HLOOKUP", "HYPEGEOMDIST", "INDEX",
                                      "INTERCEPT", "IPMT", "IRR", "ISERR", "ISERROR", "ISLOGICAL", "ISPMT", "KURT",
                                      "LARGE", "LOGINV", "LOGNORMDIST", "MATCH", "MAXA", "MINA", "MIRR", "NEGBINOMDIST",
                                      "NORMDIST", "NORMINV", "NPV", "OFFSET", "PEARSON", "PERCENTILE", "PERCENTRANK",
                                      "POISSON", "POW", "PPMT", "PROB", "QUARTILE", "RATE", "RSQ", "SKEW", "SLOPE", "SMALL",
                                      "STANDARDIZE", "STDEVA", "STDEVPA", "STEYX", "SUMIF", "SUMPRODUCT", "SUMX2MY2",
                                      "SUMX2PY2", "SUMXMY2", "TEXT", "TIMEVALUE", "TRIMMEAN", "VALUE", "VARA", "VARPA",
                                      "VDB", "VLOOKUP",  "WEIBULL", "ZTEST"
                                    };

          foreach (string s in toBeRemoved)
          {
            m_oCalcQuick.Engine.RemoveFunction(s);
          }
        } // if m_oCalcQuick == null

        return m_oCalcQuick;
      }
    }


    internal void AddFunction(string name, CallableFormula cf)
    {
      // Binds to an instance method named after the formula plus "Delegate"; for example, formula
      // "Tax" needs a method "TaxDelegate" with the LibraryFunction signature on cf.Instance, or
      // CreateDelegate throws.
      CalcEngine.LibraryFunction lf = (CalcEngine.LibraryFunction)System.Delegate.CreateDelegate(
        typeof(CalcEngine.LibraryFunction),
        cf.Instance,
        name + "Delegate");

      CQ.Engine.AddFunction(name, lf);
    }


    internal string Calculate(string formula)
    {
      // Parses and evaluates the formula with the configured engine and returns the result as a
      // string.
      return CQ.Engine.ParseAndComputeFormula(formula);
    }


    public string GetValueFromArg(string arg)
    {
      return CQ.Engine.GetValueFromArg(arg);
    }


    /// <summary>
    /// Gets the name of this ShadowDomain.
    /// </summary>
    public string Name
    {
      // This name keys the domain in AppDomainHelper and must match the domain name that the
      // singleton's Instance compares against to read the stored object.
      get { return cShadowDomainName; }
    }


    /// <summary>
    /// Renews the lease for this ShadowDomain.
    /// </summary>    
    public override object InitializeLifetimeService()
    {
      return null;
    }


    /// <summary>
    /// Shared by all instances in a domain, so the lease settings are applied once per domain.
    /// </summary>
    private static bool _firstInstance = true;
    private CompiledSolution m_oResult;


    #endregion Priv Members
  }
} // namespace Obsaro.FormulaEngine.Compiler
