// Stand-in for the O2S PDFView4NET field widget: one place on a page where a field shows, with
// its rectangle, colours, border, text font and flags, all read from and written to the widget
// annotation's dictionary (/Rect, /MK, /BS, /DA, /F).
using System;
using System.Globalization;
using O2S.Components.PDFView4NET.Annotations;
using O2S.Components.PDFView4NET.Graphics;
using O2S.Components.PDFView4NET.Graphics.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFFieldWidget
    {
        private static readonly string[] s_aBorderStyles = { "/S", "/D", "/B", "/I", "/U" };

        private PDFField m_oField;
        protected PdfDictionary m_oWidget;

        internal PDFFieldWidget(PDFField oField, PdfDictionary oWidget)
        {
            m_oField = oField;
            m_oWidget = oWidget;
        }

        internal static PDFFieldWidget Create(PDFField oField, PdfDictionary oWidget)
        {
            switch (oField.Type)
            {
                case PDFFieldType.TextBox:
                    return new PDFTextBoxWidget(oField, oWidget);
                case PDFFieldType.CheckBox:
                    return new PDFCheckBoxWidget(oField, oWidget);
                case PDFFieldType.RadioButton:
                    return new PDFRadioButtonItem(oField, oWidget);
                case PDFFieldType.ListBox:
                    return new PDFListBoxWidget(oField, oWidget);
                case PDFFieldType.DropDownList:
                    return new PDFDropDownListWidget(oField, oWidget);
            }
            return new PDFFieldWidget(oField, oWidget);
        }

        internal void Rebind(PdfDictionary oWidget)
        {
            m_oWidget = oWidget;
        }

        internal PdfDictionary Dictionary
        {
            get { return m_oWidget; }
        }

        public PDFField Field
        {
            get { return m_oField; }
        }

        /// <summary>Free text the program keeps with the widget (not saved in the PDF).</summary>
        public string Tag { get; set; }

        /// <summary>The widget's rectangle in page space (points, origin bottom left).</summary>
        internal PdfRectangle Rectangle
        {
            get { return m_oWidget.Elements.GetRectangle("/Rect"); }
            set { m_oWidget.Elements.SetRectangle("/Rect", value); Changed(); }
        }

        /// <summary>The page whose annotations hold the widget, or null.</summary>
        internal PdfPage Page
        {
            get
            {
                PdfDocument oDocument = m_oWidget.Owner;
                PdfReference oPageRef = m_oWidget.Elements.GetReference("/P");
                foreach (PdfPage oPage in oDocument.Pages)
                {
                    if (oPageRef != null && oPageRef.Value == oPage)
                        return oPage;
                }
                foreach (PdfPage oPage in oDocument.Pages)
                {
                    if (PDFForm.IndexOfObject(oPage.Elements.GetArray("/Annots"), m_oWidget) >= 0)
                        return oPage;
                }
                return null;
            }
        }

        public PDFColor BackColor
        {
            get { return PDFColor.FromArray(Characteristics(false) == null ? null : Characteristics(false).Elements.GetArray("/BG")); }
            set { SetColor("/BG", value); }
        }

        public PDFColor BorderColor
        {
            get { return PDFColor.FromArray(Characteristics(false) == null ? null : Characteristics(false).Elements.GetArray("/BC")); }
            set { SetColor("/BC", value); }
        }

        public double BorderWidth
        {
            get
            {
                PdfDictionary oBorder = m_oWidget.Elements.GetDictionary("/BS");
                return oBorder != null && oBorder.Elements.ContainsKey("/W") ? oBorder.Elements.GetReal("/W") : 1;
            }
            set { BorderStyleDictionary().Elements.SetReal("/W", value); Changed(); }
        }

        public PDFBorderStyle BorderStyle
        {
            get
            {
                PdfDictionary oBorder = m_oWidget.Elements.GetDictionary("/BS");
                int iIndex = oBorder != null ? Array.IndexOf(s_aBorderStyles, oBorder.Elements.GetName("/S")) : -1;
                return iIndex < 0 ? PDFBorderStyle.Solid : (PDFBorderStyle)iIndex;
            }
            set { BorderStyleDictionary().Elements.SetName("/S", s_aBorderStyles[(int)value]); Changed(); }
        }

        public PDFRotationMode Rotation
        {
            get
            {
                PdfDictionary oCharacteristics = Characteristics(false);
                return oCharacteristics != null ? (PDFRotationMode)oCharacteristics.Elements.GetInteger("/R") : PDFRotationMode.Rotate0Degrees;
            }
            set { Characteristics(true).Elements.SetInteger("/R", (int)value); }
        }

        public PDFAnnotationFlags Flags
        {
            get { return (PDFAnnotationFlags)m_oWidget.Elements.GetInteger("/F"); }
            set { m_oWidget.Elements.SetInteger("/F", (int)value); }
        }

        public PDFColor TextColor
        {
            get { return DefaultAppearance.Parse(this).Color; }
            set
            {
                DefaultAppearance oAppearance = DefaultAppearance.Parse(this);
                oAppearance.Color = value;
                oAppearance.Write(this);
            }
        }

        public PDFFontBase Font
        {
            get { return DefaultAppearance.Parse(this).Font; }
            set
            {
                DefaultAppearance oAppearance = DefaultAppearance.Parse(this);
                oAppearance.Font = value;
                oAppearance.Write(this);
            }
        }

        /// <summary>The /DA string: the widget's own, else the field's, else the form's.</summary>
        internal string DefaultAppearanceString
        {
            get
            {
                if (m_oWidget.Elements.ContainsKey("/DA"))
                    return m_oWidget.Elements.GetString("/DA");
                if (m_oField.Dictionary.Elements.ContainsKey("/DA"))
                    return m_oField.Dictionary.Elements.GetString("/DA");
                return m_oField.Form.AcroForm.Elements.GetString("/DA");
            }
            set { m_oWidget.Elements.SetString("/DA", value); Changed(); }
        }

        private PdfDictionary Characteristics(bool bCreate)
        {
            PdfDictionary oCharacteristics = m_oWidget.Elements.GetDictionary("/MK");
            if (oCharacteristics == null && bCreate)
            {
                oCharacteristics = new PdfDictionary(m_oWidget.Owner);
                m_oWidget.Elements["/MK"] = oCharacteristics;
            }
            return oCharacteristics;
        }

        private PdfDictionary BorderStyleDictionary()
        {
            PdfDictionary oBorder = m_oWidget.Elements.GetDictionary("/BS");
            if (oBorder == null)
            {
                oBorder = new PdfDictionary(m_oWidget.Owner);
                m_oWidget.Elements["/BS"] = oBorder;
            }
            return oBorder;
        }

        private void SetColor(string sKey, PDFColor oColor)
        {
            // A transparent colour means no colour at all.
            System.Drawing.Color oGdiColor = oColor == null ? System.Drawing.Color.Transparent : oColor.ToGdiColor();
            if (oGdiColor.A == 0)
            {
                PdfDictionary oCharacteristics = Characteristics(false);
                if (oCharacteristics != null)
                    oCharacteristics.Elements.Remove(sKey);
            }
            else
            {
                Characteristics(true).Elements[sKey] = PDFColor.ToArray(m_oWidget.Owner, oGdiColor);
            }
            Changed();
        }

        protected void Changed()
        {
            m_oField.Form.NotifyChanged();
        }

        /// <summary>
        /// The parts of a /DA string: font resource, size and colour ("/Helv 10 Tf 0 0 1 rg").
        /// </summary>
        internal class DefaultAppearance
        {
            public PDFFontBase Font;
            public PDFColor Color;

            public static DefaultAppearance Parse(PDFFieldWidget oWidget)
            {
                DefaultAppearance oResult = new DefaultAppearance();
                string sFontName = "Helvetica";
                double dSize = 0;
                System.Drawing.Color oColor = System.Drawing.Color.Black;
                string[] aTokens = (oWidget.DefaultAppearanceString ?? string.Empty).Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < aTokens.Length; i++)
                {
                    if (aTokens[i] == "Tf" && i >= 2)
                    {
                        sFontName = BaseFontName(oWidget, aTokens[i - 2].TrimStart('/'));
                        dSize = Number(aTokens[i - 1]);
                    }
                    else if (aTokens[i] == "g" && i >= 1)
                    {
                        int iGray = (int)(Number(aTokens[i - 1]) * 255);
                        oColor = System.Drawing.Color.FromArgb(iGray, iGray, iGray);
                    }
                    else if (aTokens[i] == "rg" && i >= 3)
                    {
                        oColor = System.Drawing.Color.FromArgb((int)(Number(aTokens[i - 3]) * 255), (int)(Number(aTokens[i - 2]) * 255), (int)(Number(aTokens[i - 1]) * 255));
                    }
                }
                oResult.Font = PDFFont.FromBaseFont(sFontName, dSize);
                oResult.Color = new PDFRgbColor(oColor);
                return oResult;
            }

            public void Write(PDFFieldWidget oWidget)
            {
                string sBaseFont = ((PDFFont)Font).BaseFont;
                PDFForm.AddFontResource(oWidget.Field.Form.AcroForm, sBaseFont);
                System.Drawing.Color oColor = Color.ToGdiColor();
                oWidget.DefaultAppearanceString = string.Format(CultureInfo.InvariantCulture, "/{0} {1} Tf {2:0.###} {3:0.###} {4:0.###} rg",
                    sBaseFont, Font.Size, oColor.R / 255.0, oColor.G / 255.0, oColor.B / 255.0);
            }

            private static string BaseFontName(PDFFieldWidget oWidget, string sResource)
            {
                PdfDictionary oResources = oWidget.Field.Form.AcroForm.Elements.GetDictionary("/DR");
                PdfDictionary oFonts = oResources != null ? oResources.Elements.GetDictionary("/Font") : null;
                PdfDictionary oFont = oFonts != null ? oFonts.Elements.GetDictionary("/" + sResource) : null;
                return oFont != null && oFont.Elements.ContainsKey("/BaseFont") ? oFont.Elements.GetName("/BaseFont").TrimStart('/') : sResource;
            }

            private static double Number(string sText)
            {
                double dValue;
                return double.TryParse(sText, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue) ? dValue : 0;
            }
        }
    }
}
