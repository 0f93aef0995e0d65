/*
 * Declares a handler signature taking a sender object and PdfOpeningCancelEventArgs arguments.
 */
namespace Obsaro.Pdf.UI
{
  public delegate void PdfFileOpeningEventHandler(object oSender, PdfOpeningCancelEventArgs e);
}
