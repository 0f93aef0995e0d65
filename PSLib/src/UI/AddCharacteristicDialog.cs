/*
 * Collects the settings for a new time characteristic and builds it when the dialog closes with
 * OK. The OK button only checks that a name is entered and a type is picked, then sets
 * DialogResult, which closes the form. OnClosing then creates the characteristic, checks name and
 * lookup uniqueness against the shared CharacteristicsLibrary, and may import table data from
 * Excel through the editor panel. On any failure it cancels the close and shows every problem in
 * one message. The radio-button handlers enable only the inputs that fit the chosen type and fill
 * mode.
 */
using Obsaro.F6.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Media;
using System.Text;
using System.Windows.Forms;
using LC = Obsaro.PSLib.LocalizedStrings.SR;
using LCshared = CysaRo.LocalizedStrings.SR;
using DF6pref = Obsaro.F6.Preferences.SessionF6Preferences;

#pragma warning disable 1591

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Add Characteristic dialog box.
    /// </summary>
    public partial class AddCharacteristicDialog : Form
    {
        /// <summary>
        /// Full path chosen in the file dialog; txtPath shows only the file name, so validation and
        /// import read this field instead.
        /// </summary>
        private string m_sExcelImportPath;
        /// <summary>
        /// Passed to the new characteristic's constructor and to both library uniqueness lookups.
        /// </summary>
        private ETimeFunction m_eTimeFunction;
        /// <summary>
        /// Set only by the parameterised constructor and used only for the Excel import in
        /// OnClosing.
        /// </summary>
        private TimeCharacteristicsEditorPanel m_oCharEditorPanel;

        /// <summary>
        /// Rebuilt from scratch on every OK attempt in OnClosing; the caller reads it after the
        /// dialog closes with OK.
        /// </summary>
        public TimeCharacteristic NewCharacteristic { get; set; }

        /// <summary>
        /// Chains to this() so controls and handlers exist before the family list is filled.
        /// </summary>
        public AddCharacteristicDialog(TimeCharacteristicsEditorPanel oCharPnl, ETimeFunction eFunction, List<CharacteristicFamily> cFamilies, string sSelectedFamily) : this()
        {
            m_oCharEditorPanel = oCharPnl;
            m_eTimeFunction = eFunction;

            FillFamiliesList(cFamilies, sSelectedFamily);
        }


        public AddCharacteristicDialog()
        {
            InitializeComponent();
            IntializeLiterals();

            rbFormula.CheckedChanged += rbType_CheckedChanged;
            rbTabular.CheckedChanged += rbType_CheckedChanged;

            rbFromExcel.CheckedChanged += rbFill_CheckedChanged;
            rbCreateTable.CheckedChanged += rbFill_CheckedChanged;
            
            btnBrowsePath.Click += this.btnBrowsePath_Click;
            btnOK.Click += btnOK_Click;

            // Runs both handlers once so the enabled state matches the radio buttons' starting
            // state before any click.
            rbType_CheckedChanged(null, null);
            rbFill_CheckedChanged(null, null);
        }
       

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // Puts the caret in the name box each time the dialog is activated.
            txtName.Focus();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // A cancelled dialog closes without building anything.
            if (DialogResult == DialogResult.OK)
            {
                StringBuilder sb = new StringBuilder();
                string sFamily = (string)cmbFamilies.SelectedItem;

                // btnOK_Click sets OK only when one type is checked, so the table branch is taken
                // for the tabular type.
                NewCharacteristic = rbFormula.Checked ? (TimeCharacteristic)new FormulaTimeCharacteristic(m_eTimeFunction) : new TableTimeCharacteristic(m_eTimeFunction);
                NewCharacteristic.Initialize(Obsaro.F6.Model.DeviceFunctionBase.CharacteristicsLibrary);
                NewCharacteristic.Family = sFamily;

                if (!rbFormula.Checked && !rbTabular.Checked)
                {
                    e.Cancel = true;
                    sb.AppendLine(LC.QyChar_AddMissingType);
                }

                if (rbTabular.Checked && !rbFromExcel.Checked && !rbCreateTable.Checked)
                {
                    e.Cancel = true;
                    sb.AppendLine(LC.QyChar_AddMissingTabInit);
                }

                if (rbTabular.Checked && rbFromExcel.Checked)
                {
                    if (string.IsNullOrEmpty(m_sExcelImportPath) || !File.Exists(m_sExcelImportPath))
                    {
                        e.Cancel = true;
                        sb.AppendLine(LC.QyChar_AddMissingExcelPath);
                    }
                }

                // Make sure the characteristic name specified in the Add dialog is Valid
                bool bValid = Obsaro.F6.Model.DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByName<Characteristic>(m_eTimeFunction, txtName.Text, sFamily) == null;

                // OR-ing keeps earlier failures, so all problems are collected and reported
                // together.
                e.Cancel |= !bValid;

                if (bValid)
                    NewCharacteristic.Name = txtName.Text;
                else
                    sb.AppendLine(LC.QyChar_CharNotUnique);

                // Make sure the Lookup entered is Valid
                bValid = Obsaro.F6.Model.DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(m_eTimeFunction, txtLookup.Text, sFamily) == null;

                e.Cancel |= !bValid;

                if (bValid)
                    NewCharacteristic.LookupLabel = txtLookup.Text;
                else
                    sb.AppendLine(LC.QyChar_LookupNotUnique);

                // The cast holds because rbTabular means the table type was built at the start of
                // this method.
                if (rbTabular.Checked && rbFromExcel.Checked && !m_oCharEditorPanel.HandleExcelImport(m_sExcelImportPath, ((TableTimeCharacteristic)NewCharacteristic)))
                {
                    e.Cancel = true;
                    sb.AppendLine(LC.QyChar_AddImportFailed);
                }

                // Setting e.Cancel keeps the form open; the message lists each failure on its own
                // line.
                if (e.Cancel)
                {
                    MessageBox.Show(Owner, sb.ToString(), LCshared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (rbTabular.Checked && rbCreateTable.Checked)
                {
                    // Builds an empty grid, for example 3 rows and 4 columns: TimeDialValues
                    // becomes four zeros, then three TableRow(4) entries are added.
                    TableTimeCharacteristic oTabChar = ((TableTimeCharacteristic)NewCharacteristic);
                    oTabChar.TimeDialValues.Clear();
                    oTabChar.TimeDialValues.AddRange(new List<double>(new double[(int)txtCols.IntegerValue]));

                    for (int i = 0; i < txtRows.IntegerValue; i++)
                        oTabChar.Rows.Add(new TableRow((int)txtCols.IntegerValue));
                }

                // Leaflet and comments are trimmed and stored whether or not the close was
                // cancelled.
                NewCharacteristic.Leaflet = txtLeaflet.Text.Trim();
                NewCharacteristic.Comments = txtComments.Text.Trim();
            }
        }

        private void rbType_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group box also disables every control inside it, so the fill options
            // apply only to tabular characteristics.
            grpInitialization.Enabled = rbTabular.Checked;
        }

        private void rbFill_CheckedChanged(object sender, EventArgs e)
        {
            // Row and column counts apply only to an empty table, and the path controls only to an
            // Excel import.
            lblRows.Enabled = lblCols.Enabled = txtRows.Enabled = txtCols.Enabled = rbCreateTable.Checked;
            btnBrowsePath.Enabled = txtPath.Enabled = rbFromExcel.Checked;
        }

        #region Directory selection

        private void btnBrowsePath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Starts browsing in the folder that holds the default converter characteristic
                // database.
                dlg.InitialDirectory = Path.GetDirectoryName(DF6pref.Default_ConverterCharDBPath);
                dlg.Filter = LC.ExcelFileFilter;                
                dlg.DefaultExt = ".xlsx";                                                      
                // FilterIndex is 1-based, so 2 selects the second entry in the localized filter
                // string.
                dlg.FilterIndex = 2;
                dlg.CheckFileExists = true;
                dlg.CheckPathExists = true;
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    m_sExcelImportPath = dlg.FileName;
                    // Only the file name is shown, behind a "...\" prefix; the full path stays in
                    // m_sExcelImportPath.
                    txtPath.Text = "...\\" + Path.GetFileName(m_sExcelImportPath);
                }              
            }
        }

        #endregion

        /// <summary>
        /// Setting DialogResult on a modal form closes it and triggers OnClosing, where the full
        /// validation runs. If the name is blank or no type is chosen, it beeps and the dialog
        /// stays open.
        /// </summary>
        private void btnOK_Click(object oSender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text) || !(rbFormula.Checked || rbTabular.Checked))
            {
                System.Media.SystemSounds.Exclamation.Play();                
                return;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Replaces the placeholder designer texts with localized strings.
        /// </summary>
        private void IntializeLiterals()
        {
            btnCancel.Text = LCshared.BtnCancel;
            btnOK.Text = LCshared.BtnOK;

            Text = LC.AddChar_Title;
            
            lblFamily.Text = LC.AddChar_Family;
            lblName.Text = LC.AddChar_Name;
            lblLookup.Text = LC.AddChar_Lookup;
            grpType.Text = LC.AddChar_Type;
            rbFormula.Text = LC.AddChar_Formula;
            rbTabular.Text = LC.AddChar_Tabular;

            grpInitialization.Text = LC.AddChar_Init;
            rbFromExcel.Text = LC.AddChar_Import;
            rbCreateTable.Text = LC.AddChar_Empty;
            lblRows.Text = LC.AddChar_Tap;
            lblCols.Text = LC.AddChar_Tdial;

            lblRequired.Text = LC.AddChar_Req;
            lblLeaflet.Text = LC.AddChar_Leaflet; 
        }

        /// <summary>
        /// The combo box holds plain family-name strings, which OnClosing reads back by casting
        /// SelectedItem to string.
        /// </summary>
        private void FillFamiliesList(List<CharacteristicFamily> cFamilies, string sSelectedFamily)
        {
            foreach (CharacteristicFamily oF in cFamilies)
                cmbFamilies.Items.Add(oF.Name);

            cmbFamilies.SelectedItem = sSelectedFamily;
        }
    }
}
