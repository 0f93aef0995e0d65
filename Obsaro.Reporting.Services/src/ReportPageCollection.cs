using System;
using System.Collections.Generic;
using System.IO;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// The rendered pages of a report, one stream per page, as the renderer fills them.
  /// </summary>
  internal class ReportPageCollection : IDisposable
  {
    private readonly List<MemoryStream> m_cPages = new List<MemoryStream>();
    private readonly List<bool> m_cClosed = new List<bool>();

    public int PageCount
    {
      get { return m_cPages.Count; }
    }

    /// <summary>
    /// A new, empty page stream for the renderer to write.
    /// </summary>
    public Stream Add()
    {
      var oStream = new MemoryStream();
      m_cPages.Add(oStream);
      m_cClosed.Add(false);
      return oStream;
    }

    /// <summary>
    /// Marks page ixPage as complete; an index past the last page is ignored.
    /// </summary>
    public void Close(int ixPage)
    {
      if (ixPage < 0 || ixPage >= m_cPages.Count)
        return;
      m_cPages[ixPage].Flush();
      m_cClosed[ixPage] = true;
    }

    /// <summary>
    /// A stream of its own over the page, which the caller disposes.
    /// </summary>
    public Stream GetPage(int ixPage)
    {
      return new MemoryStream(m_cPages[ixPage].ToArray(), false);
    }

    public void Dispose()
    {
      foreach (MemoryStream oStream in m_cPages)
        oStream.Dispose();
      m_cPages.Clear();
      m_cClosed.Clear();
    }
  }
}
