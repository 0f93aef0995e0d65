using System.Xml.Serialization;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// Where a report goes. Screen, PrintPreview, Print and DataExcel are the names some callers use for
  /// Preview, Printer and Excel; they share their values.
  /// </summary>
  public enum EReportOutput
  {
    Preview = 0,
    Printer = 1,
    Pdf = 2,
    Excel = 3,
    Word = 4,
    Html = 5,
    WORD_EMBEDIMAGE = 6,

    [XmlIgnore]
    Screen = Preview,
    [XmlIgnore]
    PrintPreview = Preview,
    [XmlIgnore]
    Print = Printer,
    [XmlIgnore]
    DataExcel = Excel
  }
}
