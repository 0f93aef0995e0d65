/*
 * Output destinations that ReportHelper.GetOutput picks by EReportOutput value. Screen and printer
 * outputs carry no data. The file outputs carry a save-dialog filter and the file name that is
 * chosen later.
 */
using Obsaro.Util;
using System.Diagnostics.CodeAnalysis;

namespace Obsaro.Reporting.Services
{
  public abstract class ReportOutput
  {
    protected ReportOutput()
    {
    }
  }

  public class ReportOutputToScreen : ReportOutput
  {
    public ReportOutputToScreen()
      : base()
    {
    }
  }

  public class ReportOutputToPrinter : ReportOutput
  {
    public ReportOutputToPrinter()
      : base()
    {
    }
  }

  /// <summary>
  /// ReportHelper.GetFilename uses Filter in the SaveFileDialog. Filename is null from the
  /// parameterless constructors until ReportHelper.GetFilenameIfNeeded stores the user's choice.
  /// </summary>
  public abstract class ReportOutputToFile : ReportOutput
  {
    public ReportOutputToFile(string filename, string filter)
      : base()
    {
      this.Filename = filename;
      this.Filter = filter;
    }

    public string Filter { get; set; }

    public string Filename { get; set; }
  }

  public class ReportOutputToExcel : ReportOutputToFile
  {
    public ReportOutputToExcel() : this(null) { }

    /// <summary>
    /// Each filter is a description and a pattern separated by a bar, the format SaveFileDialog
    /// expects.
    /// </summary>
    public ReportOutputToExcel(string filename) : base(filename, "Excel Files (*.xlsx) | *.xlsx") { }
  }

  public class ReportOutputToPdf : ReportOutputToFile
  {
    public ReportOutputToPdf() : this(null) { }

    public ReportOutputToPdf(string filename) : base(filename, "PDF Files (*.pdf) | *.pdf") { }
  }

  public class ReportOutputToWord : ReportOutputToFile
  {
    public ReportOutputToWord() : this(null) { }

    public ReportOutputToWord(string filename) : base(filename, "Word Files (*.docx) | *.docx") { }
  }

  public class ReportOutputToHtml : ReportOutputToFile
  {
    public ReportOutputToHtml() : this(null) { }

    public ReportOutputToHtml(string filename) : base(filename, "Html Files (*.html) | *.html") { }
  }
}
