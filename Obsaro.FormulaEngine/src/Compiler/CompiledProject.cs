/*
 * Holds the outcome of compiling one project: the CodeDom compiler results, the classes built from
 * the compiled assembly, and the non-warning errors copied into the engine's own error type.
 * FillCompilerErrors must run after CompiledCode is set, because GetCompilerErrors reads its
 * Errors collection. Each call appends, so calling it twice duplicates entries. Name lookups
 * search classes in list order and return the first match, so a name defined in two classes
 * resolves to the earlier one.
 */
namespace Obsaro.FormulaEngine.Compiler
{
  using System;
  using System.Collections.Generic;
  using System.CodeDom.Compiler;
  using System.Diagnostics;
  using System.IO;
  using Obsaro.FormulaEngine.Code;



  /// <summary>
  /// The CompiledProject will hold all information about a compiled project and provide an interface to invoke any method.
  /// </summary>
  [Serializable]
  public class CompiledProject
  {
    private List<CompiledClass> m_cCompiledClasses;
    private CompilerResults m_oCompiledCode;


    /// <summary>
    /// Gets or sets the list of CompiledClasses available within
    /// this project.
    /// </summary>
    public List<CompiledClass> CompiledClasses
    {
      // Created lazily so callers can add classes without checking for null; setting null makes
      // the next get create an empty list again.
      get
      {
        if (m_cCompiledClasses == null)
        {
          m_cCompiledClasses = new List<CompiledClass>();
        }

        return m_cCompiledClasses;
      }
      set { m_cCompiledClasses = value; }
    }


    /// <summary>
    /// Gets or sets the CompilerResults which
    /// represents the actual compiler result from the
    /// compilation process.
    /// </summary>
    public CompilerResults CompiledCode
    {
      get { return m_oCompiledCode; }
      set { m_oCompiledCode = value; }
    }


    protected List<CompilerResult.CompilerError> GetCompilerErrors()
    {
      List<CompilerResult.CompilerError> listRes = new List<CompilerResult.CompilerError>();

      // Warnings are dropped and only errors are copied, with the text of the source file attached
      // when that file can still be read.
      foreach (CompilerError ce in CompiledCode.Errors)
      {
        if (!ce.IsWarning)
        {
          CompilerResult.CompilerError cerr = new CompilerResult.CompilerError();
          cerr.ErrorText = ce.ErrorText;
          cerr.Line = ce.Line;
          cerr.Column = ce.Column;
          cerr.ErrorNumber = ce.ErrorNumber;

          Trace.WriteLine("Error in file: " + ce.FileName);

          // If the file cannot be read, the failure is traced and the error is kept without
          // source.
          try
          {
            string source = File.ReadAllText(ce.FileName);
            cerr.Source = source;
          }
          catch (Exception ex)
          {
            Trace.WriteLine(ex.ToString());
          }

          listRes.Add(cerr);
        }
      }

      return listRes;
    }


    private List<CompilerResult.CompilerError> m_cCompilerErrors = new List<CompilerResult.CompilerError>();

    public List<CompilerResult.CompilerError> CompilerErrors
    {
      get { return m_cCompilerErrors; }
    }


    public void FillCompilerErrors()
    {
      // Appends rather than replaces, so each call adds the current errors again.
      m_cCompilerErrors.AddRange(GetCompilerErrors());
    }


    internal CallableEntryPoint FindEntryPoint(string name)
    {
      foreach (CompiledClass cc in CompiledClasses)
      {
        CallableEntryPoint cm = cc.FindEntryPoint(name);
        if (cm != null)
        {
          return cm;
        }
      }
      return null;
    }


    internal CallableFormula FindFormula(string name)
    {
      foreach (CompiledClass cc in CompiledClasses)
      {
        CallableFormula cm = cc.FindFormula(name);
        if (cm != null)
        {
          return cm;
        }
      }
      return null;
    }


    /// <summary>
    /// Names are concatenated class by class without removing duplicates.
    /// </summary>
    internal List<string> GetListOfAvailableFormulas()
    {
      List<string> tmp = new List<string>();

      foreach (CompiledClass cc in CompiledClasses)
      {
        List<string> tmp2 = cc.GetListOfAvailableFormulas();

        tmp.AddRange(tmp2);
      }

      return tmp;
    }


    internal List<string> GetListOfAvailableEntryPoints()
    {
      List<string> tmp = new List<string>();

      foreach (CompiledClass cc in CompiledClasses)
      {
        List<string> tmp2 = cc.GetListOfAvailableEntryPoints();

        tmp.AddRange(tmp2);
      }

      return tmp;
    }
  } // CompiledProject
} // namespace Obsaro.FormulaEngine.Compiler
