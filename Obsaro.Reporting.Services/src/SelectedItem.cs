using System;
using System.Xml.Serialization;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// A test chosen for a report, from one source: the test itself (no run index) or one of its past runs.
  /// </summary>
  [Serializable]
  public class SelectedItem
  {
    public SelectedItem()
    {
    }

    public SelectedItem(ReportSource oSource, Guid oTestId, int? ixTestRun)
    {
      Source = oSource;
      TestId = oTestId;
      TestRunIndex = ixTestRun;
    }

    [XmlElement(typeof(ReportFileSource))]
    [XmlElement(typeof(ReportIndexedFileSource))]
    public ReportSource Source { get; set; }

    public Guid TestId { get; set; }

    public int? TestRunIndex { get; set; }
  }
}
