// Stand-in for Microsoft.Reporting.WinForms.Warning and CreateStreamCallback: what a render reports back, and the
// callback through which it asks the caller for the streams it writes.
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
  public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

  public sealed class Warning
  {
    internal Warning(string code, string message, string objectName)
    {
      Code = code;
      Message = message;
      ObjectName = objectName;
    }

    public string Code { get; private set; }

    public string Message { get; private set; }

    public string ObjectName { get; private set; }
  }
}
