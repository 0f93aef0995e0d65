using System.Windows.Forms;
using Obsaro.Pdf.LocalizedStrings;

namespace Obsaro.Pdf.UI
{
    /// <summary>
    /// Properties of a check box: besides the common ones, whether it starts checked.
    /// </summary>
    public class PdfCheckBoxPropertiesForm : PdfWidgetPropertiesForm
    {
        private CheckBox m_chkChecked;

        public PdfCheckBoxPropertiesForm()
        {
            Text = SR.Form_Title_Checkbox;
            m_chkChecked = AddRow(string.Empty, new CheckBox { Text = SR.CheckboxLabel_is_checked, AutoSize = true });
        }

        protected override void LoadWidget()
        {
            base.LoadWidget();
            m_chkChecked.Checked = Widget.Field.Value.ToString() == "Yes";
        }

        protected override bool SaveWidget()
        {
            if (!base.SaveWidget())
                return false;
            Widget.Field.Value = m_chkChecked.Checked ? "Yes" : "Off";
            return true;
        }
    }
}
