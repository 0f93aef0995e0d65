/*
 * Reports the outcome of compiling a solution: a list of errors, the source solution, and a
 * ResultCode derived from the errors. CompilerError is a plain serializable record of one error's
 * text, position, number and optional source text.
 */
namespace Obsaro.FormulaEngine.Compiler
{
  using System;
  using System.Collections.Generic;
  using Obsaro.FormulaEngine.Code;


  [Serializable]
  public class CompilerResult
  {
    /// <summary>
    /// OK is 0 and Error is -1; the result is never stored but is computed from Errors on each
    /// read.
    /// </summary>
    public enum ResultCode : int { OK = 0, Error = -1}

    #region datamembers

    private List<CompilerError> m_cErrors;

    private Solution m_oSource = null;

    #endregion datamembers



    /// <summary>
    /// Initializes a new instance of CompilerResult.
    /// </summary>
    public CompilerResult()
    {
      Errors = new List<CompilerError>();
    }


    /// <summary>
    /// Gets the CompilerResult.ResultCode of compilation.
    /// </summary>    
    public ResultCode Result
    {
      // A null or empty error list counts as success; any entry, even one with only ErrorText set,
      // makes the result Error.
      get
      {
        if (Errors == null)
        {
          return ResultCode.OK;
        }

        if (Errors.Count == 0)
        {
          return ResultCode.OK;
        }

        return ResultCode.Error;
      }
    }


    /// <summary>
    /// Gets or sets the list of compiler errors during compilation.
    /// </summary>
    public List<CompilerError> Errors
    {
      get { return m_cErrors; }
      set { m_cErrors = value; }
    }


    /// <summary>
    /// Gets or sets the source of this compiler result.
    /// </summary>    
    public Solution Source
    {
      get { return m_oSource; }
      set { m_oSource = value; }
    }



    /// <summary>
    /// Also used for errors that do not come from the compiler, such as unresolved references,
    /// where only ErrorText is filled and Line and Column stay 0.
    /// </summary>
    [Serializable]
    public class CompilerError
    {
      #region priv datamembers


      private string m_sErrorText;
      private int m_iLine;
      private int m_iColumn;
      private string m_sErrorNumber;
      private string m_sSource;


      #endregion priv datamembers


      public string ErrorText
      {
        get { return m_sErrorText; }
        set { m_sErrorText = value; }
      }
      public int Line
      {
        get { return m_iLine; }
        set { m_iLine = value; }
      }

      public int Column
      {
        get { return m_iColumn; }
        set { m_iColumn = value; }
      }

      public string ErrorNumber
      {
        get { return m_sErrorNumber; }
        set { m_sErrorNumber = value; }
      }

      public string Source
      {
        get { return m_sSource; }
        set { m_sSource = value; }
      }


      public CompilerError()
      {
      }
    }
  } // CompilerResult
} // namespace Obsaro.FormulaEngine.Compiler
