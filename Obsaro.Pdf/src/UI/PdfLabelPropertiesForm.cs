using System.Windows.Forms;
using Obsaro.Pdf.LocalizedStrings;

namespace Obsaro.Pdf.UI
{
    /// <summary>
    /// Properties of a label: a text box whose value is the label's text.
    /// </summary>
    public class PdfLabelPropertiesForm : PdfTextBoxPropertiesForm
    {
        private TextBox m_tbLabel;

        public PdfLabelPropertiesForm()
        {
            Text = SR.Form_Title_Label;
            m_tbLabel = AddRow(SR.AppearanceLabel_lable, new TextBox { Width = 220 });
        }

        protected override void LoadWidget()
        {
            base.LoadWidget();
            m_tbLabel.Text = Widget.Field.Value.ToString();
        }

        protected override bool SaveWidget()
        {
            if (string.IsNullOrEmpty(m_tbLabel.Text.Trim()))
            {
                MessageBox.Show(SR.PdfMessage_NoLabeMessage, SR.PdfMessage_NoLabelCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!base.SaveWidget())
                return false;
            Widget.Field.Value = m_tbLabel.Text;
            return true;
        }
    }
}
