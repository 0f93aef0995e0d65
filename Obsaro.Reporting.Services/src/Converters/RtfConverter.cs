/*
 * Extracts plain text from RTF markup by loading it into a single shared RichTextBox.
 */
using System;
using System.Windows.Forms;

namespace Obsaro.Reporting.Services.Converters
{
  public static class RtfConverter
  {
    private static RichTextBox _box = new RichTextBox();

    public static string GetTextFromRTF(string input)
    {
      if (String.IsNullOrEmpty(input))
      {
        return string.Empty;
      }

      try
      {
        _box.Rtf = input;
        return _box.Text;
      }
      catch
      {
        // Markup that fails to parse is returned unchanged.
        return input;
      }
    }
  }
}
