using Obsaro.Pdf.LocalizedStrings;

namespace Obsaro.Pdf.UI
{
    /// <summary>
    /// Properties of a drop-down list: the same as a list box's.
    /// </summary>
    public class PdfDropdownListPropertiesForm : PdfListBoxPropertiesForm
    {
        public PdfDropdownListPropertiesForm()
        {
            Text = SR.Form_title_DropDown;
        }
    }
}
