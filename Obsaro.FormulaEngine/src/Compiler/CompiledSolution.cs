/*
 * Aggregates the compiled projects of one solution and forwards formula and entry-point lookups,
 * name listings and error collection to them in list order, returning the first project's match.
 * Besides the project errors it carries WrapperErrors, which GetNumberOfErrors does not count and
 * GetCompilerErrors does not return. The internal constructor starts with an empty project list,
 * so every aggregate returns zero or an empty list before anything is added.
 */
namespace Obsaro.FormulaEngine.Compiler
{
  using System;
  using System.Collections.Generic;
  using Obsaro.FormulaEngine.Code;



  /// <summary>
  /// The CompiledSolution will hold all information about a compiled solution and provide an interface to invoke any method.
  /// </summary>
  [Serializable]
  public class CompiledSolution
  {
    private Solution m_oSource;
    private string m_sTargetFolder;
    private List<CompiledProject > m_cCompiledProjects;


    /// <summary>
    /// May stay null; callers check for null before merging these errors into a result.
    /// </summary>
    public List<CompilerResult.CompilerError> WrapperErrors
    {
      get;
      set;
    }


    internal CompiledSolution()
    {
      CompiledProjects = new List<CompiledProject>();
    }


    /// <summary>
    /// Gets or sets the source of this compiled solution.
    /// </summary>
    public Solution Source
    {
      get { return m_oSource; }
      set { m_oSource = value; }
    }


    /// <summary>
    /// Gets or sets the folder containing the compiled binaries.
    /// </summary>
    public string TargetFolder
    {
      get { return m_sTargetFolder; }
      set { m_sTargetFolder = value; }
    }


    /// <summary>
    /// Gets or sets the list of compiled projects.
    /// </summary>
    public List<CompiledProject> CompiledProjects
    {
      get { return m_cCompiledProjects; }
      set { m_cCompiledProjects = value; }
    }


    /// <summary>
    /// Sums each project's CompilerErrors count; for example, projects with 2 and 0 errors give 2.
    /// </summary>
    public int GetNumberOfErrors()
    {
      int errors = 0;
      foreach (CompiledProject cp in CompiledProjects)
      {
        errors += cp.CompilerErrors.Count;
      }

      return errors;
    }


    /// <summary>
    /// Projects are searched in order, and within each project its classes are searched in order,
    /// so the first definition of a duplicated name wins.
    /// </summary>
    internal CallableEntryPoint FindEntryPoint(string name)
    {
      foreach (CompiledProject cp in CompiledProjects)
      {
        CallableEntryPoint cm =  cp.FindEntryPoint(name);
        if (cm != null)
        {
          return cm;
        }
      }
      return null;
    }


    internal CallableFormula FindFormula(string name)
    {
      foreach (CompiledProject cp in CompiledProjects)
      {
        CallableFormula cm = cp.FindFormula(name);
        if (cm != null)
        {
          return cm;
        }
      }
      return null;
    }


    internal List<string> GetListOfAvailableFormulas()
    {
      List<string> tmp = new List<string>();

      foreach (CompiledProject cp in CompiledProjects)
      {
        List<string> tmp2 = cp.GetListOfAvailableFormulas();

        tmp.AddRange(tmp2);
      }

      return tmp;
    }


    internal List<string> GetListOfAvailableEntryPoints()
    {
      List<string> tmp = new List<string>();

      foreach (CompiledProject cp in CompiledProjects)
      {
        List<string> tmp2 = cp.GetListOfAvailableEntryPoints();

        tmp.AddRange(tmp2);
      }

      return tmp;
    }


    /// <summary>
    /// Returns a new list, so callers may change it without touching the projects' own error lists.
    /// </summary>
    internal List<CompilerResult.CompilerError> GetCompilerErrors()
    {
      List<CompilerResult.CompilerError> tmp = new List<CompilerResult.CompilerError>();

      foreach (CompiledProject cp in CompiledProjects)
      {
        List<CompilerResult.CompilerError> tmp2 = cp.CompilerErrors;

        tmp.AddRange(tmp2);
      }

      return tmp;
    }
  } // CompiledSolution
} // namespace Obsaro.FormulaEngine.Compiler
