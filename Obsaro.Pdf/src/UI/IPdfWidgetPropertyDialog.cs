/*
 * Contract for dialogs that expose a settable data-entry type and a PDF field widget.
 */
using O2S.Components.PDFView4NET.Forms;

using Obsaro.F6.Model;

namespace Obsaro.Pdf.UI
{
  public interface IPdfWidgetPropertyDialog
  {
    EDataEntryData DataEntryType { get; set; }
    PDFFieldWidget Widget { get; set; }
  }
}
