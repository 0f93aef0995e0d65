using System;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// One selected run of an IdentifiedTest.
  /// </summary>
  public class IdentifiedTestRun
  {
    public int TestRunIndex { get; set; }

    public DateTime TestRunDateTime { get; set; }

    public EPassFail Status { get; set; }

    public TestRun Source { get; set; }
  }
}
