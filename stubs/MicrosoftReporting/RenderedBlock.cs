// Part of the Microsoft.Reporting.WinForms stand-in: the rendered report as a flat list of blocks (text lines,
// tables and images), which every output format writes out.
using System.Collections.Generic;

namespace Microsoft.Reporting.WinForms
{
  internal abstract class RenderedBlock
  {
  }

  internal class TextBlock : RenderedBlock
  {
    public string Text;
    public bool IsHeading;
  }

  internal class TableBlock : RenderedBlock
  {
    public List<string[]> HeaderRows = new List<string[]>();
    public List<string[]> Rows = new List<string[]>();

    public int ColumnCount
    {
      get
      {
        int n = 1;
        foreach (string[] r in HeaderRows) if (r.Length > n) n = r.Length;
        foreach (string[] r in Rows) if (r.Length > n) n = r.Length;
        return n;
      }
    }
  }

  internal class ImageBlock : RenderedBlock
  {
    public byte[] Data;
  }
}
