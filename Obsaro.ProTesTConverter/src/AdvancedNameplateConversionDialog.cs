using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Obsaro.Converter.Library;
using Obsaro.F6.Preferences;

using LocalStr = Obsaro.ProTesTConverter.LocalizedStrings;

namespace Obsaro.ProTesTConverter
{
    /// <summary>
    /// Lets the user choose where each relay and protected-apparatus nameplate field is taken from
    /// (a level of the database's location path, the relay, database or test plan name). The
    /// choice starts from the one saved in the preferences and is saved there again on OK.
    /// </summary>
    public class AdvancedNameplateConversionDialog : Form
    {
        private static readonly string[,] RELAY_FIELDS =
        {
            { "AdvancedDlg_Name", "RelayNameplateName" },
            { "AdvancedDlg_Station", "RelayNameplateStationName" },
            { "AdvancedDlg_Circuit", "RelayNameplateCircuit" },
            { "AdvancedDlg_Function", "RelayNameplateFunction" },
            { "AdvancedDlg_Location", "RelayNameplateLocation" },
            { "AdvancedDlg_Company", "RelayNameplateCompany" },
            { "AdvancedDlg_Division", "RelayNameplateDivision" },
            { "AdvancedDlg_Descr", "RelayNameplateDescription" },
            { "AdvancedDlg_SpecialID", "RelayNameplateSpecialID" },
            { "AdvancedDlg_Manufacturer", "RelayNameplateManufacturer" },
            { "AdvancedDlg_SerialNumber", "RelayNameplateSerialNumber" },
            { "AdvancedDlg_FirmwareVersion", "RelayNameplateFirmwareVersion" },
            { "AdvancedDlg_FirmwareDate", "RelayNameplateFirmwareDate" },
            { "AdvancedDlg_Model", "RelayNameplateRelayModel" },
            { "AdvancedDlg_DevFunc", "RelayNameplateRelayDevFunc" },
            { "AdvancedDlg_Asset", "RelayNameplateRelayAssetC" }
        };

        private static readonly string[,] PROTAPP_FIELDS =
        {
            { "AdvancedDlg_PNPName", "ProtAppNameplateName" },
            { "AdvancedDlg_Descr", "ProtAppNameplateDescription" },
            { "AdvancedDlg_Location", "ProtAppNameplateLocation" },
            { "AdvancedDlg_Company", "ProtAppNameplateCompany" },
            { "AdvancedDlg_Division", "ProtAppNameplateDivision" },
            { "AdvancedDlg_PNPManufacturer", "ProtAppNameplateManufacturer" },
            { "AdvancedDlg_PNPModel", "ProtAppNameplateModel" },
            { "AdvancedDlg_PNPSerialNumber", "ProtAppNameplateSerialNumber" },
            { "AdvancedDlg_PNPSpecialID", "ProtAppNameplateSpecialId" }
        };

        private SessionF6Preferences m_oSessionPreferences;
        private bool m_bIsProtest;
        private Label m_lblSample;
        private Dictionary<string, ComboBox> m_oCombos = new Dictionary<string, ComboBox>();

        public AdvancedNameplateConversionDialog(SessionF6Preferences oPreferences, bool bIsProtest)
        {
            m_oSessionPreferences = oPreferences;
            m_bIsProtest = bIsProtest;

            AdvancedNameplateConversionOptions = null;
            if (!string.IsNullOrEmpty(oPreferences.AdvancedMappingOptionStr))
            {
                try
                {
                    AdvancedNameplateConversionOptions = AdvancedNameplateConversionOptions.DeSerializeFromString(oPreferences.AdvancedMappingOptionStr, bIsProtest);
                }
                catch (Exception)
                {
                    // Options saved for the other database kind do not apply here.
                }
            }
            if (AdvancedNameplateConversionOptions == null)
            {
                if (bIsProtest)
                    AdvancedNameplateConversionOptions = new PtAdvancedNameplateConversionOptions();
                else
                    AdvancedNameplateConversionOptions = new F6tAdvancedNameplateConversionOptions();
            }

            InitializeComponent();
        }

        public AdvancedNameplateConversionOptions AdvancedNameplateConversionOptions { get; private set; }

        /// <summary>
        /// The deepest location path found in the database, shown as an example of its levels.
        /// </summary>
        public List<ParentPath> SampleLocationPath
        {
            set
            {
                string sPath = value == null ? string.Empty : string.Join(" / ", value.Select(p => p.Name));
                m_lblSample.Text = LocalStr.SR.AdvancedDlg_Sample + " " + sPath;
            }
        }

        private void InitializeComponent()
        {
            Text = m_bIsProtest ? LocalStr.SR.AdvancedDlg_Title : LocalStr.SR.AdvancedDlg_F6TestTitle;
            Font = new Font("Tahoma", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoScroll = true;
            ClientSize = new Size(720, 560);

            m_lblSample = new Label();
            m_lblSample.AutoSize = true;
            m_lblSample.Location = new Point(12, 10);
            m_lblSample.Text = LocalStr.SR.AdvancedDlg_Sample;
            Controls.Add(m_lblSample);

            int iBottom = AddFieldGroup(LocalStr.SR.AdvancedDlg_Banner1, RELAY_FIELDS, new Point(12, 36));
            AddFieldGroup(LocalStr.SR.AdvancedDlg_Banner2, PROTAPP_FIELDS, new Point(366, 36));

            Label lblFootnote = new Label();
            lblFootnote.AutoSize = true;
            lblFootnote.Location = new Point(12, iBottom + 8);
            lblFootnote.Text = LocalStr.SR.AdvancedDlg_footnote;
            Controls.Add(lblFootnote);

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Location = new Point(ClientSize.Width - 180, ClientSize.Height - 36);
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button();
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(ClientSize.Width - 92, ClientSize.Height - 36);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// One labelled combo box per nameplate field, filled with the values of the field's
        /// source enum. Returns the group's bottom.
        /// </summary>
        private int AddFieldGroup(string sTitle, string[,] asFields, Point oLocation)
        {
            GroupBox grp = new GroupBox();
            grp.Text = sTitle;
            grp.Location = oLocation;
            grp.Width = 342;

            int y = 20;
            for (int ix = 0; ix < asFields.GetLength(0); ix++)
            {
                PropertyInfo oProp = AdvancedNameplateConversionOptions.GetType().GetProperty(asFields[ix, 1]);

                Label lbl = new Label();
                lbl.Text = LocalStr.SR.Keys_SR.GetString(asFields[ix, 0]);
                lbl.Location = new Point(8, y + 3);
                lbl.Size = new Size(150, 16);
                grp.Controls.Add(lbl);

                ComboBox cb = new ComboBox();
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
                cb.Location = new Point(160, y);
                cb.Width = 172;
                cb.DisplayMember = "Value";
                cb.ValueMember = "Key";
                foreach (object oValue in Enum.GetValues(oProp.PropertyType))
                {
                    string sText = LocalStr.SR.Keys_SR.GetString(oProp.PropertyType.Name + "_" + oValue) ?? oValue.ToString();
                    cb.Items.Add(new KeyValuePair<object, string>(oValue, sText));
                }
                object oCurrent = oProp.GetValue(AdvancedNameplateConversionOptions, null);
                cb.SelectedIndex = Array.IndexOf(Enum.GetValues(oProp.PropertyType), oCurrent);
                grp.Controls.Add(cb);
                m_oCombos[asFields[ix, 1]] = cb;

                y += 26;
            }
            grp.Height = y + 8;
            Controls.Add(grp);
            return grp.Bottom;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, ComboBox> oEntry in m_oCombos)
            {
                PropertyInfo oProp = AdvancedNameplateConversionOptions.GetType().GetProperty(oEntry.Key);
                oProp.SetValue(AdvancedNameplateConversionOptions, ((KeyValuePair<object, string>)oEntry.Value.SelectedItem).Key, null);
            }
            m_oSessionPreferences.AdvancedMappingOptionStr = AdvancedNameplateConversionOptions.SerializeToString();
            DialogResult = DialogResult.OK;
        }
    }
}
