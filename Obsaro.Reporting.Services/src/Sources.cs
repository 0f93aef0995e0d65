/*
 * Describes where report data comes from. ReportSources is a list of named sources, which may be
 * files, indexed files, or in-memory objects with an optional reference object.
 */
using Obsaro.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.Reporting.Services
{
  [Serializable]
  public abstract class ReportSource
  {
    public string Name { get; set; }

    protected ReportSource()
    {
    }
  }

  [Serializable]
  public class ReportSources : List<ReportSource>
  {
    /// <summary>
    /// Matches only ReportFileSource entries by exact, case-sensitive filename and returns the
    /// first match or null. ReportIndexedFileSource entries are not searched, even when they have
    /// the same filename.
    /// </summary>
    public ReportSource Find(string path)
    {
      return this.Select(item => new { item, fs = item as ReportFileSource })
        .Where(e => (e.fs != null) && (e.fs.Filename == path))
        .Select(e => e.fs)
        .FirstOrDefault();
    }
  }

  [Serializable]
  public class ReportFileSource : ReportSource
  {
    public string Filename { get; set; }
  }

  [Serializable]
  public class ReportIndexedFileSource : ReportSource
  {
    public string Filename { get; set; }

    public int Index { get; set; }
  }

  [Serializable]
  public class ReportObjectSource<T> : ReportSource
  {
    public T Source { get; set; }
  }

  /// <summary>
  /// Like the single-type form, but also carries a second object of its own type in Reference.
  /// </summary>
  [Serializable]
  public class ReportObjectSource<T,R> : ReportSource
  {
    public T Source { get; set; }
    public R Reference { get; set; }
  }
}
