using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// A test picked for a report, with the report ids it is given and the runs selected for it.
  /// </summary>
  public class IdentifiedTest
  {
    public IdentifiedTest()
    {
      TestRuns = new List<IdentifiedTestRun>();
    }

    public int Id { get; set; }

    public int TestPlanId { get; set; }

    public TestBase Test { get; set; }

    /// <summary>
    /// Null when the test keeps no run history.
    /// </summary>
    public HistorizedTestBase HistorizedTestBase
    {
      get { return Test as HistorizedTestBase; }
    }

    public EPassFail Status { get; set; }

    public string TestConditionsStatus { get; set; }

    public List<IdentifiedTestRun> TestRuns { get; set; }

    public bool HasSelectedTestRuns
    {
      get { return TestRuns.Count > 0; }
    }

    /// <summary>
    /// The selected run with the latest time stamp, or null when none is selected.
    /// </summary>
    public IdentifiedTestRun MostRecentTestRun
    {
      get { return TestRuns.OrderByDescending(r => r.TestRunDateTime).FirstOrDefault(); }
    }
  }
}
