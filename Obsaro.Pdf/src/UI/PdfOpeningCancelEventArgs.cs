using System.ComponentModel;

namespace Obsaro.Pdf.UI
{
  /// <summary>
  /// Carries the name of the file about to be opened; a handler may cancel the opening.
  /// </summary>
  public class PdfOpeningCancelEventArgs : CancelEventArgs
  {
    private string m_sFileName;

    public PdfOpeningCancelEventArgs(string sFileName)
    {
      m_sFileName = sFileName;
    }

    public string FileName
    {
      get { return m_sFileName; }
    }
  }
}
