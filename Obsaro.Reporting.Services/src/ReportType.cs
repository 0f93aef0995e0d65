using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.Reporting.Services.Builders;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// A kind of report: its definition file, its builder, the contents a user can choose, and how its sources
  /// are split into batches.
  /// </summary>
  [Serializable]
  public abstract class ReportType
  {
    /// <summary>
    /// Sources still to be handed out by PrepareNextBatch, and the position of the next one.
    /// </summary>
    protected List<ReportSource> m_cSources;
    protected int m_ixRelay;

    public abstract ReportBuilder GetBuilder();

    public abstract string GetReportFilename();

    public abstract ReportContents GetContents();

    public virtual List<string> GetSubReportFilenames()
    {
      return new List<string>();
    }

    /// <summary>
    /// Sources drawn per batch.
    /// </summary>
    public virtual int BatchSize
    {
      get { return 1; }
    }

    /// <summary>
    /// True after PrepareNextBatch while batches remain.
    /// </summary>
    [XmlIgnore]
    public bool IsMore { get; protected set; }

    /// <summary>
    /// True when the last EnsureBatchCount split the report into more than one batch.
    /// </summary>
    [XmlIgnore]
    public bool IsBatchedReport { get; protected set; }

    /// <summary>
    /// One batch per BatchSize sources, and at least one.
    /// </summary>
    public virtual void EnsureBatchCount(ReportParameters oParms)
    {
      int iSize = Math.Max(1, BatchSize);
      oParms.BatchCount = Math.Max(1, (oParms.Sources.Count + iSize - 1) / iSize);
      IsBatchedReport = oParms.BatchCount > 1;
    }

    /// <summary>
    /// Narrows the sources of the parameters to the next BatchSize of them; the first batch keeps the full
    /// list aside for the later ones.
    /// </summary>
    public virtual ReportParameters PrepareNextBatch(ReportParameters oParameters)
    {
      if (oParameters.BatchIndex < 1)
      {
        m_cSources = new List<ReportSource>(oParameters.Sources);
        m_ixRelay = 0;
      }
      int ixMax = Math.Min(Math.Max(1, BatchSize) + m_ixRelay, m_cSources.Count);
      oParameters.Sources.Clear();
      while (m_ixRelay < ixMax)
      {
        oParameters.Sources.Add(m_cSources[m_ixRelay]);
        m_ixRelay++;
      }
      IsMore = m_ixRelay < m_cSources.Count;
      return oParameters;
    }
  }
}
