namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// Steps a report passes while it is built, reported through ReportProgressDialog.ReportProgress.
  /// </summary>
  public enum EReportProgress
  {
    PreparingData,
    SORT,
    ReportProvided,
    Completed,
    StartPreview,
    EndPreview
  }
}
