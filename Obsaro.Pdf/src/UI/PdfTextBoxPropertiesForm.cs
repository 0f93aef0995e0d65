using System.Drawing;
using System.Windows.Forms;
using O2S.Components.PDFView4NET.Forms;
using O2S.Components.PDFView4NET.Graphics.Fonts;
using Obsaro.Pdf.LocalizedStrings;

namespace Obsaro.Pdf.UI
{
    /// <summary>
    /// Properties of a text box field: besides the common ones, its font, text colour and
    /// alignment.
    /// </summary>
    public class PdfTextBoxPropertiesForm : PdfWidgetPropertiesForm
    {
        private static readonly string[] s_aFontSizes = { "6", "8", "9", "10", "11", "12", "14", "16", "18", "20", "24" };

        private ComboBox m_cbxFont;
        private ComboBox m_cbxFontSize;
        private Button m_btnTextColor;
        private ComboBox m_cbxAlign;

        public PdfTextBoxPropertiesForm()
        {
            Text = SR.Form_title_Textbox;
            // Four entries per face (regular, bold, italic, bold italic), in the order
            // SaveProperties.SaveFont reads them.
            m_cbxFont = AddRow(SR.AppearanceLabel_font, ListCombo(
                "Helvetica", "Helvetica Bold", "Helvetica Italic", "Helvetica Bold Italic",
                "Courier New", "Courier New Bold", "Courier New Italic", "Courier New Bold Italic",
                "Times Roman", "Times Roman Bold", "Times Roman Italic", "Times Roman Bold Italic"));
            m_cbxFontSize = AddRow(SR.AppearanceLabel_size, ListCombo(s_aFontSizes));
            m_btnTextColor = AddRow(SR.AppearanceLabel_text_color, ColorButton());
            m_cbxAlign = AddRow(SR.AppearanceLabel_align, ListCombo(SR.PDFFieldTextAlign_Left, SR.PDFFieldTextAlign_Center, SR.PDFFieldTextAlign_Right));
        }

        protected override void LoadWidget()
        {
            base.LoadWidget();
            PDFFont oFont = Widget.Font as PDFFont;
            int iFace = oFont != null ? (int)oFont.Face : 0;
            m_cbxFont.SelectedIndex = iFace * 4 + (Widget.Font.Bold ? 1 : 0) + (Widget.Font.Italic ? 2 : 0);
            int iSize = System.Array.IndexOf(s_aFontSizes, Widget.Font.Size.ToString());
            m_cbxFontSize.SelectedIndex = iSize >= 0 ? iSize : System.Array.IndexOf(s_aFontSizes, "10");
            m_btnTextColor.BackColor = GdiColor(Widget.TextColor, Color.Black);
            m_cbxAlign.SelectedIndex = (int)((PDFTextBoxWidget)Widget).Align;
        }

        protected override bool SaveWidget()
        {
            if (!base.SaveWidget())
                return false;
            SaveProperties.SaveFont(Widget, m_cbxFont, m_cbxFontSize);
            SaveProperties.SaveTextColor(Widget, m_btnTextColor);
            SaveProperties.SaveTextAlign(Widget, m_cbxAlign);
            return true;
        }
    }
}
