using System;
using System.Drawing;
using System.Windows.Forms;
using O2S.Components.PDFView4NET.Annotations;
using O2S.Components.PDFView4NET.Forms;
using Obsaro.F6.Model;
using Obsaro.Pdf.LocalizedStrings;

namespace Obsaro.Pdf.UI
{
    /// <summary>
    /// Base of the field property dialogs: the field's name and tooltip, its border and fill, and
    /// whether it is read-only. The dialogs for each kind of field add their own rows. OK writes
    /// the values into the widget and its field.
    /// </summary>
    public class PdfWidgetPropertiesForm : Form, IPdfWidgetPropertyDialog
    {
        private PDFFieldWidget m_oWidget;
        private EDataEntryData m_eDataEntryType;

        private TableLayoutPanel m_oLayout;
        private TextBox m_tbFieldName;
        private TextBox m_tbTooltip;
        private Button m_btnBorderColor;
        private Button m_btnFillColor;
        private ComboBox m_cbxBorderWidth;
        private ComboBox m_cbxBorderStyle;
        private CheckBox m_chkReadOnly;
        private Button m_btnOK;
        private Button m_btnCancel;

        public PdfWidgetPropertiesForm()
        {
            Font = SystemFonts.MessageBoxFont;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            m_oLayout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            m_tbFieldName = AddRow(SR.AppearanceLabel_field_name, new TextBox { Width = 220 });
            m_tbTooltip = AddRow(SR.AppearanceLabel_tooltip, new TextBox { Width = 220 });
            m_btnBorderColor = AddRow(SR.AppearanceLabel_border_color, ColorButton());
            m_btnFillColor = AddRow(SR.AppearanceLabel_fill_color, ColorButton());
            m_cbxBorderWidth = AddRow(SR.AppearanceLabel_border_width, ListCombo(SR.PDFBorderWidth_None, SR.PDFBorderWidth_Thin, SR.PDFBorderWidth_Medium, SR.PDFBorderWidth_Thick));
            m_cbxBorderStyle = AddRow(SR.AppearanceLabel_border_style, ListCombo(SR.PDFBorderStyle_Solid, SR.PDFBorderStyle_Dashed, SR.PDFBorderStyle_Beveled, SR.PDFBorderStyle_Inset, SR.PDFBorderStyle_Underline));
            m_chkReadOnly = AddRow(string.Empty, new CheckBox { Text = SR.Option_label_read_only, AutoSize = true });

            m_btnOK = new Button { Text = SR.BtnOK };
            m_btnCancel = new Button { Text = SR.BtnCancel, DialogResult = DialogResult.Cancel };
            m_btnOK.Click += new EventHandler(btnOK_Click);
            FlowLayoutPanel oButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            oButtons.Controls.Add(m_btnCancel);
            oButtons.Controls.Add(m_btnOK);
            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;

            Controls.Add(m_oLayout);
            Controls.Add(oButtons);
        }

        public EDataEntryData DataEntryType
        {
            get { return m_eDataEntryType; }
            set { m_eDataEntryType = value; }
        }

        public PDFFieldWidget Widget
        {
            get { return m_oWidget; }
            set
            {
                m_oWidget = value;
                LoadWidget();
            }
        }

        /// <summary>Adds a labelled row to the dialog and gives back its control.</summary>
        protected T AddRow<T>(string sLabel, T oControl) where T : Control
        {
            m_oLayout.Controls.Add(new Label { Text = sLabel, AutoSize = true, Anchor = AnchorStyles.Left });
            m_oLayout.Controls.Add(oControl);
            return oControl;
        }

        protected static ComboBox ListCombo(params object[] aItems)
        {
            ComboBox oComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            oComboBox.Items.AddRange(aItems);
            return oComboBox;
        }

        protected static Button ColorButton()
        {
            Button oButton = new Button { Width = 60, FlatStyle = FlatStyle.Flat };
            oButton.Click += delegate
            {
                using (ColorDialog oDialog = new ColorDialog { Color = oButton.BackColor })
                {
                    if (oDialog.ShowDialog() == DialogResult.OK)
                        oButton.BackColor = oDialog.Color;
                }
            };
            return oButton;
        }

        protected static Color GdiColor(O2S.Components.PDFView4NET.Graphics.PDFColor oColor, Color oDefault)
        {
            Color oGdiColor = oColor.ToGdiColor();
            return oGdiColor.A == 0 ? oDefault : oGdiColor;
        }

        /// <summary>Shows the widget's values in the dialog.</summary>
        protected virtual void LoadWidget()
        {
            m_tbFieldName.Text = m_oWidget.Field.Name;
            m_tbTooltip.Text = m_oWidget.Field.Tooltip;
            m_btnBorderColor.BackColor = GdiColor(m_oWidget.BorderColor, Color.Black);
            m_btnFillColor.BackColor = GdiColor(m_oWidget.BackColor, Color.White);
            m_cbxBorderWidth.SelectedIndex = Math.Min((int)m_oWidget.BorderWidth, m_cbxBorderWidth.Items.Count - 1);
            m_cbxBorderStyle.SelectedIndex = (int)m_oWidget.BorderStyle;
            m_chkReadOnly.Checked = m_oWidget.Field.ReadOnly;
        }

        /// <summary>
        /// Writes the dialog's values into the widget; false keeps the dialog open.
        /// </summary>
        protected virtual bool SaveWidget()
        {
            if (!SaveProperties.SaveFieldName(m_oWidget.Field, m_tbFieldName.Text))
                return false;
            SaveProperties.SaveTooltip(m_oWidget.Field, m_tbTooltip.Text);
            SaveProperties.SaveBorderColor(m_oWidget, m_btnBorderColor);
            SaveProperties.SaveBackgroundColor(m_oWidget, m_btnFillColor);
            SaveProperties.SaveBorderWidth(m_oWidget, m_cbxBorderWidth);
            SaveProperties.SaveBorderStyle(m_oWidget, m_cbxBorderStyle);
            SaveProperties.SaveReadOnly(m_oWidget.Field, m_chkReadOnly.Checked);
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SaveWidget())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
