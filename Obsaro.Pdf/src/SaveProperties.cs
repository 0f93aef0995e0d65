using System;
using System.Windows.Forms;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Annotations;
using O2S.Components.PDFView4NET.Forms;
using O2S.Components.PDFView4NET.Graphics;
using O2S.Components.PDFView4NET.Graphics.Fonts;
using Obsaro.Pdf.LocalizedStrings;

namespace Obsaro.Pdf
{
    internal class SaveProperties
    {
        public static bool SaveFieldName(PDFField oField, string sText)
        {
            // Blank means empty after trimming. The name is stored trimmed, so a name that differs
            // only by padding is rewritten without it.
            if (string.IsNullOrEmpty(sText.Trim()))
            {
                MessageBox.Show(SR.PdfMessage_NoFieldNameMessage, SR.PdfMessage_NoFieldNameCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (oField.Name != sText)
            {
                oField.Name = sText.Trim();
            }
            return true;
        }

        public static void SaveTooltip(PDFField oField, string sText)
        {
            oField.Tooltip = sText;
        }

        public static void SaveRotation(PDFFieldWidget oWidget, ComboBox oComboBox)
        {
            // Combo items must run 0°, 90°, 180°, 270°; index 2 gives 180.
            oWidget.Rotation = (PDFRotationMode)(oComboBox.SelectedIndex * 90);
        }

        public static void SaveBorderWidth(PDFFieldWidget oWidget, ComboBox oComboBox)
        {
            // The width in points equals the item index, so items must list widths 0, 1, 2 and so
            // on.
            oWidget.BorderWidth = oComboBox.SelectedIndex;
        }

        public static void SaveBorderColor(PDFFieldWidget oWidget, Button oBtn)
        {
            oWidget.BorderColor = new PDFRgbColor(oBtn.BackColor);
        }

        public static void SaveBorderStyle(PDFFieldWidget oWidget, ComboBox oComboBox)
        {
            // Items must follow the PDFBorderStyle value order, because the index is cast straight
            // to the enum.
            oWidget.BorderStyle = (PDFBorderStyle)oComboBox.SelectedIndex;
        }

        public static void SaveBackgroundColor(PDFFieldWidget oWidget, Button oBtn)
        {
            oWidget.BackColor = new PDFRgbColor(oBtn.BackColor);
        }

        public static void SaveTextColor(PDFFieldWidget oWidget, Button oBtn)
        {
            oWidget.TextColor = new PDFRgbColor(oBtn.BackColor);
        }

        public static void SaveFont(PDFFieldWidget oWidget, ComboBox oFont, ComboBox oFontSize)
        {
            PDFFontBase oSelectedFont = GetSelectedFont(oFont, oFontSize);
            if (oSelectedFont != null)
                oWidget.Font = oSelectedFont;
        }
        /// <summary>
        /// This is only for text box widgets; the cast throws for any other widget.
        /// </summary>
        public static void SaveTextAlign(PDFFieldWidget oWidget, ComboBox cbxAlign)
        {
            ((PDFTextBoxWidget)oWidget).Align = (PDFFieldTextAlign)cbxAlign.SelectedIndex;
        }

        private static PDFFontBase GetSelectedFont(ComboBox oFont, ComboBox oFontSize)
        {
            PDFFontBase oSelectedFont = null;
            // Each face has four style entries, so index = face*4 + style. Index 7 gives face 1
            // (CourierNew) and style 3 (bold italic). Index 12 or more returns null, which leaves
            // the font unchanged.
            int nIndex = oFont.SelectedIndex / 4;
            if (nIndex < 3)
            {
                PDFFontFace[] fontFaces = new[] { PDFFontFace.Helvetica, PDFFontFace.CourierNew, PDFFontFace.TimesRoman };
                oSelectedFont = new PDFFont(fontFaces[nIndex], double.Parse(oFontSize.SelectedItem.ToString()));
                int nStyleIndex = oFont.SelectedIndex % 4;
                oSelectedFont.Bold = (nStyleIndex == 1 || nStyleIndex == 3);
                oSelectedFont.Italic = (nStyleIndex == 2 || nStyleIndex == 3);
            }
            return oSelectedFont;
        }

        public static void SaveReadOnly(PDFField oField, bool bChecked)
        {
            oField.ReadOnly = bChecked;
        }

        public static void SaveNoExport(PDFField oField, bool bChecked)
        {
            oField.NoExport = bChecked;
        }

        public static void SaveLocked(PDFFieldWidget oWidget, bool bChecked)
        {
            // Only the Locked bit changes; other annotation flags are kept.
            if (bChecked)
                oWidget.Flags |= PDFAnnotationFlags.Locked;
            else
                oWidget.Flags &= ~PDFAnnotationFlags.Locked;
        }

        public static void SaveSort(PDFListField oField, bool bChecked)
        {
            oField.Sort = bChecked;
        }

        public static PDFCheckSymbolStyle SaveCheckboxStyle(ComboBox oComboBox)
        {
            // The enum comes from the item's Value, so item order does not matter here.
            return (PDFCheckSymbolStyle)((Obsaro.Util.DataSourceElement)oComboBox.Items[oComboBox.SelectedIndex]).Value;
        }
    }
}
