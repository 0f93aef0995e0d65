namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// Data prepared for a report ahead of rendering, handed through ReportHelper.RenderAsExternalReport
  /// to the report's builder.
  /// </summary>
  public abstract class ReportDataBase
  {
  }
}
