// Stand-in for the O2S PDFView4NET document: loads a PDF, exposes its pages and form fields,
// adds new fields, and saves it back, the PDF work being done by PDFsharp.
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using O2S.Components.PDFView4NET.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace O2S.Components.PDFView4NET
{
    public class PDFDocument : Component
    {
        private const int c_iComboFlag = 1 << 17;
        private const int c_iPrintFlag = 4;

        private PdfSharp.Pdf.PdfDocument m_oDocument = new PdfSharp.Pdf.PdfDocument();
        private PDFForm m_oForm;
        private object m_oMetadata;
        private byte[] m_aFile;

        public PDFDocument()
        {
        }

        public PDFDocument(IContainer oContainer)
        {
            oContainer.Add(this);
        }

        /// <summary>Raised when a file has been loaded into the document.</summary>
        internal event EventHandler Loaded;

        /// <summary>Raised when a field or widget of the form has changed.</summary>
        internal event EventHandler Changed;

        internal void NotifyChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        internal PdfSharp.Pdf.PdfDocument Pdf
        {
            get { return m_oDocument; }
        }

        /// <summary>The file last loaded or saved, from which the pages are drawn; null before.</summary>
        internal byte[] File
        {
            get { return m_aFile; }
        }

        /// <summary>The document's form, or null when it has none.</summary>
        public PDFForm Form
        {
            get { return m_oForm; }
        }

        /// <summary>The XMP metadata; setting null takes the metadata stream out of the file.</summary>
        public object Metadata
        {
            get { return m_oMetadata; }
            set
            {
                m_oMetadata = value;
                if (value == null)
                    m_oDocument.Internals.Catalog.Elements.Remove("/Metadata");
            }
        }

        public PDFPageLayout PageLayout
        {
            get { return PDFPageLayout.SinglePage; }
            set
            {
                if (value == PDFPageLayout.Default)
                    m_oDocument.Internals.Catalog.Elements.Remove("/PageLayout");
                else
                    m_oDocument.Internals.Catalog.Elements.SetName("/PageLayout", "/" + value);
            }
        }

        public PDFPageMode PageMode
        {
            get { return PDFPageMode.UseNone; }
            set
            {
                if (value == PDFPageMode.Default)
                    m_oDocument.Internals.Catalog.Elements.Remove("/PageMode");
                else
                    m_oDocument.Internals.Catalog.Elements.SetName("/PageMode", "/" + value);
            }
        }

        /// <summary>The licence serial number the program hands on; the stand-in only keeps it.</summary>
        public string SerialNumber { get; set; }

        public void Load(string sPath)
        {
            using (FileStream oStream = System.IO.File.OpenRead(sPath))
            {
                Load(oStream);
            }
        }

        public void Load(Stream oStream)
        {
            MemoryStream oFile = new MemoryStream();
            oStream.CopyTo(oFile);
            m_aFile = oFile.ToArray();
            oFile.Position = 0;
            m_oDocument = PdfReader.Open(oFile, PdfDocumentOpenMode.Modify);
            m_oForm = m_oDocument.AcroForm != null ? new PDFForm(this, m_oDocument.AcroForm) : null;
            if (Loaded != null)
                Loaded(this, EventArgs.Empty);
        }

        /// <summary>Lets go of the loaded file; the document is empty afterwards.</summary>
        public void Close()
        {
            m_oDocument.Dispose();
            m_oDocument = new PdfSharp.Pdf.PdfDocument();
            m_oForm = null;
            m_aFile = null;
        }

        public void Save(string sPath)
        {
            using (FileStream oStream = System.IO.File.Create(sPath))
            {
                Save(oStream);
            }
        }

        public void Save(Stream oStream)
        {
            // PDFsharp saves a document once only: the saved copy is read back and the form's
            // fields and widgets go on with its objects, so the document can be changed and saved
            // again.
            MemoryStream oSaved = new MemoryStream();
            m_oDocument.Save(oSaved, false);
            oSaved.WriteTo(oStream);
            m_aFile = oSaved.ToArray();
            oSaved.Position = 0;
            m_oDocument = PdfReader.Open(oSaved, PdfDocumentOpenMode.Modify);
            if (m_oForm != null)
                m_oForm.Rebind(m_oDocument.AcroForm);
        }

        /// <summary>
        /// Adds a field of the given kind with one widget at the rectangle (page space) of the
        /// page, making the document a form first when it is none.
        /// </summary>
        internal PDFField AddField(PDFFieldType eType, int iPage, PdfRectangle oRect)
        {
            if (m_oForm == null)
            {
                PdfAcroForm oAcroForm = (PdfAcroForm)m_oDocument.Internals.Catalog.Elements.GetValue("/AcroForm", VCF.CreateIndirect);
                m_oForm = new PDFForm(this, oAcroForm);
            }
            PdfPage oPage = m_oDocument.Pages[iPage];
            PdfDictionary oField = new PdfDictionary(m_oDocument);
            m_oDocument.Internals.AddObject(oField);
            oField.Elements.SetName("/Type", "/Annot");
            oField.Elements.SetName("/Subtype", "/Widget");
            oField.Elements.SetInteger("/F", c_iPrintFlag);
            oField.Elements["/P"] = oPage.Reference;
            oField.Elements.SetRectangle("/Rect", oRect);
            oField.Elements.SetString("/T", eType.ToString() + (m_oForm.Fields.Count + 1));
            PDFForm.AddFontResource(m_oForm.AcroForm, "Helvetica");
            oField.Elements.SetString("/DA", "/Helvetica 10 Tf 0 g");
            PdfDictionary oCharacteristics = new PdfDictionary(m_oDocument);
            oCharacteristics.Elements["/BC"] = new PdfArray(m_oDocument, new PdfReal(0), new PdfReal(0), new PdfReal(0));
            oField.Elements["/MK"] = oCharacteristics;
            switch (eType)
            {
                case PDFFieldType.TextBox:
                    oField.Elements.SetName("/FT", "/Tx");
                    oField.Elements.SetString("/V", string.Empty);
                    break;
                case PDFFieldType.CheckBox:
                    oField.Elements.SetName("/FT", "/Btn");
                    PdfDictionary oNormal = new PdfDictionary(m_oDocument);
                    double dWidth = oRect.Width, dHeight = oRect.Height;
                    oNormal.Elements["/Yes"] = AppearanceStream(dWidth, dHeight, string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "0 g 1.5 w 2 2 m {0:0.##} {1:0.##} l S 2 {1:0.##} m {0:0.##} 2 l S", dWidth - 2, dHeight - 2)).Reference;
                    oNormal.Elements["/Off"] = AppearanceStream(dWidth, dHeight, string.Empty).Reference;
                    PdfDictionary oAppearances = new PdfDictionary(m_oDocument);
                    oAppearances.Elements["/N"] = oNormal;
                    oField.Elements["/AP"] = oAppearances;
                    oField.Elements.SetName("/V", "/Off");
                    oField.Elements.SetName("/AS", "/Off");
                    break;
                case PDFFieldType.ListBox:
                case PDFFieldType.DropDownList:
                    oField.Elements.SetName("/FT", "/Ch");
                    if (eType == PDFFieldType.DropDownList)
                        oField.Elements.SetInteger("/Ff", c_iComboFlag);
                    oField.Elements["/Opt"] = new PdfArray(m_oDocument);
                    oField.Elements.SetString("/V", string.Empty);
                    break;
            }
            PdfArray aAnnots = oPage.Elements.GetArray("/Annots");
            if (aAnnots == null)
            {
                aAnnots = new PdfArray(m_oDocument);
                oPage.Elements["/Annots"] = aAnnots;
            }
            aAnnots.Elements.Add(oField.Reference);
            m_oForm.Fields.Add(oField);
            return m_oForm.Fields[m_oForm.Fields.Count - 1];
        }

        private PdfDictionary AppearanceStream(double dWidth, double dHeight, string sContent)
        {
            PdfDictionary oStream = new PdfDictionary(m_oDocument);
            oStream.Elements.SetName("/Type", "/XObject");
            oStream.Elements.SetName("/Subtype", "/Form");
            oStream.Elements.SetRectangle("/BBox", new PdfRectangle(new PdfSharp.Drawing.XRect(0, 0, dWidth, dHeight)));
            oStream.CreateStream(Encoding.ASCII.GetBytes(sContent));
            m_oDocument.Internals.AddObject(oStream);
            return oStream;
        }
    }
}
