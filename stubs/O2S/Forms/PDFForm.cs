// Stand-in for the O2S PDFView4NET form: the fields of a document's interactive form, and the
// object bookkeeping of adding and removing fields and widgets (the /Fields array, the pages'
// /Annots arrays, the form's font resources).
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.Advanced;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFForm
    {
        private PDFDocument m_oDocument;
        private PdfAcroForm m_oAcroForm;
        private PDFFieldCollection m_cFields;

        internal PDFForm(PDFDocument oDocument, PdfAcroForm oAcroForm)
        {
            m_oDocument = oDocument;
            m_oAcroForm = oAcroForm;
            m_cFields = new PDFFieldCollection(this);
        }

        /// <summary>Tells the document (and so the views that show it) that the form changed.</summary>
        internal void NotifyChanged()
        {
            m_oDocument.NotifyChanged();
        }

        /// <summary>Takes the objects of a fresh copy of the document (same form, same order).</summary>
        internal void Rebind(PdfAcroForm oAcroForm)
        {
            m_oAcroForm = oAcroForm;
            m_cFields.Rebind(oAcroForm.Elements.GetArray("/Fields"));
        }

        internal PdfAcroForm AcroForm
        {
            get { return m_oAcroForm; }
        }

        public PDFFieldCollection Fields
        {
            get { return m_cFields; }
        }

        internal static int IndexOfObject(PdfArray aArray, PdfObject oObject)
        {
            for (int i = 0; aArray != null && i < aArray.Elements.Count; i++)
            {
                PdfItem oItem = aArray.Elements[i];
                PdfReference oReference = oItem as PdfReference;
                if (oItem == oObject || (oReference != null && oReference.Value == oObject))
                    return i;
            }
            return -1;
        }

        internal static void RemoveObject(PdfArray aArray, PdfObject oObject)
        {
            int iIndex = IndexOfObject(aArray, oObject);
            if (iIndex >= 0)
                aArray.Elements.RemoveAt(iIndex);
        }

        internal static void RemoveFromPage(PDFFieldWidget oWidget)
        {
            PdfPage oPage = oWidget.Page;
            if (oPage != null)
                RemoveObject(oPage.Elements.GetArray("/Annots"), oWidget.Dictionary);
        }

        /// <summary>
        /// Makes a standard font known to the form under its base font name, so a /DA string
        /// can name it.
        /// </summary>
        internal static void AddFontResource(PdfAcroForm oAcroForm, string sBaseFont)
        {
            PdfDocument oDocument = oAcroForm.Owner;
            PdfDictionary oResources = oAcroForm.Elements.GetDictionary("/DR");
            if (oResources == null)
            {
                oResources = new PdfDictionary(oDocument);
                oAcroForm.Elements["/DR"] = oResources;
            }
            PdfDictionary oFonts = oResources.Elements.GetDictionary("/Font");
            if (oFonts == null)
            {
                oFonts = new PdfDictionary(oDocument);
                oResources.Elements["/Font"] = oFonts;
            }
            if (oFonts.Elements.ContainsKey("/" + sBaseFont))
                return;
            PdfDictionary oFont = new PdfDictionary(oDocument);
            oFont.Elements.SetName("/Type", "/Font");
            oFont.Elements.SetName("/Subtype", "/Type1");
            oFont.Elements.SetName("/BaseFont", "/" + sBaseFont);
            oFont.Elements.SetName("/Encoding", "/WinAnsiEncoding");
            oDocument.Internals.AddObject(oFont);
            oFonts.Elements["/" + sBaseFont] = oFont.Reference;
        }
    }
}
