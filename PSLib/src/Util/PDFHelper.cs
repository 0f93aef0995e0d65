using System;
using O2S.Components.PDFView4NET.Forms;
using Obsaro.F6.Model;
using Obsaro.Pdf.UI;
using Obsaro.Pdf.Util;

namespace Obsaro.PSLib.Util
{
    class PDFHelper
    {
        /// <summary>
        /// Returns a DataEntryItem based on a PDF field. If its a radio button,
        /// the choices are encoded in the label for the field.
        /// </summary>
        public static DataEntryItem GetNewDataEntryItem(PDFField oField)
        {
            DataEntryItem oItem = new DataEntryItem();
            // Name is trimmed here, while GetFieldIndex and GetPDFField compare untrimmed names
            // exactly, so a padded name only matches in its untrimmed form.
            oItem.Label = oField.Name.Trim();
            oItem.OriginalFieldName = oItem.Label;
            oItem.DataType = GetDataEntryType(oField);

            if (oItem.DataType == EDataEntryData.RadioButton)
            {
                oItem.Choices = GetRadioButtonChoices(oField);
                // ExpectedString is set only when at least one widget has an export value;
                // otherwise it keeps the DataEntryItem default.
                if (oItem.Choices.Length > 0)
                {
                    oItem.ExpectedString = oItem.Choices;
                }
            }
            else
            {
                oItem.Choices = GetChoices(oField);
            }

            return oItem;
        }

        /// <summary>
        /// Returns the choices for a field as a delimited string. Only works
        /// for ListBox/Combo fields. For radio buttons, use
        /// GetRadioButtonChoices()
        /// </summary>
        private static string GetChoices(PDFField oField)
        {
            // Any other field type, radio buttons included, gets an empty choice string.
            if (oField.Type != PDFFieldType.ListBox && oField.Type != PDFFieldType.ComboBox)
                return string.Empty;

            return Pdf.Util.PDFHelper.FormatChoices((PDFListField)oField);
        }

        /// <summary>
        /// Should only call this function when the field is a radiobutton.
        /// </summary>
        private static string GetRadioButtonChoices(PDFField oField)
        {
            // Widgets without an export value are skipped. Export values Yes and No give "Yes,
            // No", because the trailing separator is trimmed. No export values give an empty
            // string.
            string sResult = string.Empty;

            foreach (PDFFieldWidget oWidget in oField.Widgets)
            {
                PDFRadioButtonItem oRadioButtonItem = oWidget as PDFRadioButtonItem;
                if (oRadioButtonItem.ExportValue != null)
                {
                    sResult += oRadioButtonItem.ExportValue + ", ";
                }
            }

            return sResult.TrimEnd(new char[] { ',', ' ' });
        }

        /// <summary>
        /// Returns the data entry type of a PDF field
        /// </summary>
        public static EDataEntryData GetDataEntryType(PDFField oField)
        {
            switch (oField.Type)
            {
                case PDFFieldType.CheckBox:
                    return EDataEntryData.CheckBox;

                case PDFFieldType.TextBox:
                    // Every text box becomes an Amount item.
                    return EDataEntryData.Amount;

                case PDFFieldType.ComboBox:
                    return EDataEntryData.ComboBox;

                case PDFFieldType.ListBox:
                    return EDataEntryData.ListBox;

                case PDFFieldType.RadioButton:
                    return EDataEntryData.RadioButton;

                case PDFFieldType.PushButton:
                    return EDataEntryData.PushButton;

                case PDFFieldType.DigitalSignature:
                    return EDataEntryData.DigitalSignature;

                default:
                    // Unlisted field types map to Unknown rather than throwing.
                    return EDataEntryData.Unknown;
            }
        }

        public static int GetFieldIndex(PDFFieldCollection cFields, string sName)
        {
            // Returns the index of the first exact, case-sensitive name match, or -1 when none
            // matches.
            int iFieldIndex = -1;

            for (int iIndex = 0; iIndex < cFields.Count; iIndex++)
            {
                if (cFields[iIndex].Name == sName)
                {
                    iFieldIndex = iIndex;
                    break;
                }
            }

            return iFieldIndex;
        }

        public static PDFField GetPDFField(PDFFieldCollection cFields, string sName)
        {
            // First exact, case-sensitive name match, or null when no field has that name.
            PDFField oMatchingField = null;

            for (int iIndex = 0; iIndex < cFields.Count; iIndex++)
            {
                if (cFields[iIndex].Name == sName)
                {
                    oMatchingField = cFields[iIndex];
                    break;
                }
            }

            return oMatchingField;
        }

        public static void SetItems(PdfStep oPdfStep)
        {

            // Items are built only once; a step that already has items keeps them, even when its
            // document has changed.
            if (oPdfStep.Items.Count > 0)
            {
                return;
            }
            // Without a loaded document and form, the step stays empty.
            if (oPdfStep.Document != null && oPdfStep.Document.Form != null)
            {
                foreach (var field in oPdfStep.Document.Form.Fields)
                {
                    DataEntryItem item = GetNewDataEntryItem(field);
                    oPdfStep.AddItem(item);
                }
            }
        }

        /// <summary>
        /// This loads the PdfStep's document into the viewer supplied
        /// </summary>
        /// <param name="oPdfStep">The local or reference PDF test object</param>
        /// <param name="oCtrl">The user control in which to display the PDF step</param>
        public static void LoadPDFDocument(PdfStep oPdfStep, PdfFormViewerControl oCtrl)
        {
            // The viewer loads the file first and the step then takes the same document object, so
            // the step and the viewer share one loaded document.
            oCtrl.Document.Load(oPdfStep.GetAttachmentTempFile());
            // keep a "pointer" to the document in the PDF step so it can use it
            oPdfStep.Document = oCtrl.Document;
            oCtrl.RefreshHighlighting();
        }
    }
}
