/*
 * Manages the calibration wizard's results workbook, its option controls and its PDF certificate.
 * A chosen .xls path goes into m_sResultsFilename. OpenResultsFile then opens that workbook,
 * creating it from a template if the user agrees, and ReadSpreadsheetData copies its stored values
 * into the form. CaptureScreenDetail copies the form state into a CalibrationOptions object.
 * FillCertificate uses Syncfusion to fill an embedded PDF form from m_oCalOptions and saves the
 * result to a temporary file. DisplayCertificate, UpdateRemarks and SaveChanges then work on a
 * PDFView4NET document in m_oLoadedDocument, and m_isRemarksFieldUpdated decides whether the
 * viewer reloads from the saved file or from the m_documentStream memory stream.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Obsaro.Infrastructure;
using Obsaro.F6.UI;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Forms;

using Obsaro.Util;
using F6150SVIAMP = Obsaro.Calibration.Communications.F6150SVIAMP;
using AmplifierAutoCalibration = Obsaro.F6.Calibration.AmplifierCalibration;

namespace Obsaro.F6.Calibration
{
    public partial class F6080CalibrationWizardDialog : System.Windows.Forms.Form
    {
        #region Private Methods

        /// <summary>
        /// Copies values stored in the open workbook (or EEPROM, via F6KInfo) into the form. It
        /// runs after OpenResultsFile has set m_oCalWorkbook, so it reflects the file just opened.
        /// </summary>
        private void ReadSpreadsheetData()
        {
            F6KInfo info = new F6KInfo(m_oEEPROMDev, m_oCalWorkbook);
            this.txtCustomer.Text = info.GetF6kInfo("CustomerName");

            // The battery status is only filled from the workbook when the box is blank, so a
            // value already on screen is kept.
            if (string.IsNullOrEmpty(this.txtBatteryStatus.Text.Trim()))
            {
                this.txtBatteryStatus.Text = info.GetF6kInfo("BatteryStatus");
            }

            this.txtAddrLine1.Text = info.GetF6kInfo("AddressLine1");
            this.txtAddrLine2.Text = info.GetF6kInfo("AddressLine2");
            this.txtAddrLine3.Text = info.GetF6kInfo("AddressLine3");
            this.txtTemp.Text = info.GetF6kInfo("Temperature");
            this.txtHumidity.Text = info.GetF6kInfo("Humidity");
            this.txtPreRemarks.Text = info.GetF6kInfo("PreRemarks");
            this.txtLogoFile.Text = info.GetF6kInfo("LogoFile");            
            this.txtF6150AssetNumber.Text = info.GetF6kInfo("F6150AssetNo");
            this.txtF6080AssetNumber.Text = info.GetF6kInfo("F6080AssetNo");
            this.txtF6080SerialNumber.Text = info.GetF6kInfo("F6080SerialNo");

            string sDueDate = info.GetF6kInfo("F6150DueDate");
            if (!string.IsNullOrEmpty(sDueDate))
            {
                // Enum.Parse throws ArgumentException if the stored text is not a member name or
                // number of ECalibrationF6150DueDate.
                ECalibrationF6150DueDate eF6150DueDate = (ECalibrationF6150DueDate)Enum.Parse(typeof(ECalibrationF6150DueDate), sDueDate);
                if (eF6150DueDate != 0)
                    eF6150DueDate = ECalibrationF6150DueDate.year1;
                this.cmbCalibrationDue.SelectedValue = eF6150DueDate;
            }
            else
            {
                // With no stored due date, the selection defaults to one year.
                this.cmbCalibrationDue.SelectedValue = ECalibrationF6150DueDate.year1; ;
            }

            string sTempUnits = info.GetF6kInfo("TemperatureUnits");
            if (!string.IsNullOrEmpty(sTempUnits))
            {
                // As with the due date, unrecognised text here throws; an empty value falls
                // through to Fahrenheit below.
                EDisplayUnitsTemperature eTempUnits = (EDisplayUnitsTemperature)Enum.Parse(typeof(EDisplayUnitsTemperature), sTempUnits);

                this.cmbTemperatureUnits.SelectedValue = eTempUnits;
            }
            else
            {
                this.cmbTemperatureUnits.SelectedValue = EDisplayUnitsTemperature.Fahrenheit;
            }
        }

        /// <summary>
        /// Fills every CalibrationOptions member this wizard drives from the current control state;
        /// call it before any step that reads those options.
        /// </summary>
        private void CaptureScreenDetail(CalibrationOptions oCalOptions)
        {
            oCalOptions.sCustomer = this.txtCustomer.Text;
            oCalOptions.sTestedBy = this.txtTestedBy.Text;
            // The results file name is wrapped in double quotes, so the "C:\Cal\Run1.xls" path is
            // stored as "\"C:\Cal\Run1.xls\"".
            oCalOptions.sResultsFile = "\"" + m_sResultsFilename + "\"";
            // Frequency is a two-way choice: any state other than the 50 Hz radio button being
            // checked gives 60.
            oCalOptions.iFrequency = this.rb50Hz.Checked ? 50 : 60;
            oCalOptions.sF6080BatteryStatus = this.txtBatteryStatus.Text;
            oCalOptions.sF6080UnitDateTime = this.txtUnitDateTime.Text ;
            oCalOptions.sF6080AssetNumber = this.txtF6080AssetNumber.Text;
            oCalOptions.sSerialNumber = this.txtSerialNumber.Text;
            oCalOptions.sLastCalibrated = this.txtLastCalibrated.Text;
            oCalOptions.bSerialNumberMatchesCase = chkSerialNumberMatches.Checked;
            oCalOptions.sF6150AssetNumber = this.txtF6150AssetNumber.Text;
            oCalOptions.bEvalAndCalAmps = this.chkEvalAndCalAmps.Checked;
            oCalOptions.bCalAmpsOutOfSpec = this.chkCalibrateAmpsOutOfSpec.Checked;
            oCalOptions.EvalAndCalDCMeter = this.chkEvalAndCalDCMeter.Checked;
            oCalOptions.bCalDCMeterOutOfSpec = this.chkCalibrateDCMeterOutOfSpec.Checked;
            oCalOptions.bEvalAndCalAIM = this.chkEvalAndCalAIM.Checked;
            oCalOptions.bCalAIMOutOfSpec = this.chkCalibrateAIMOutOfSpec.Checked;
            oCalOptions.bEvalAndCalFrequency = this.chkEvalAndCalFreq.Checked;
            oCalOptions.bCalFrequencyOutOfSpec = this.chkCalibrateFreqOutOfSpec.Checked;
            oCalOptions.bVerifyPerformance = this.chkVerifyPerformance.Checked;
            oCalOptions.bIntroduceError = false;
            oCalOptions.bVIAmp1 = chkVIAmp1.Checked;
            oCalOptions.bVIAmp2 = chkVIAmp2.Checked;
            oCalOptions.bVIAmp3 = chkVIAmp3.Checked;
            oCalOptions.bIAmp1 = chkIAmp1.Checked;
            oCalOptions.bIAmp2 = chkIAmp2.Checked;
            oCalOptions.bIAmp3 = chkIAmp3.Checked;
            oCalOptions.sLogoFile = this.txtLogoFile.Text;
            oCalOptions.sAddressLine1 = this.txtAddrLine1.Text;
            oCalOptions.sAddressLine2 = this.txtAddrLine2.Text;
            oCalOptions.sAddressLine3 = this.txtAddrLine3.Text;
            oCalOptions.sTemperature = this.txtTemp.Text;
            oCalOptions.sHumidity = this.txtHumidity.Text;
            oCalOptions.sPreRemarks = this.txtPreRemarks.Text;
            oCalOptions.sF6080SerialNo = this.txtF6080SerialNumber.Text;
            // Unboxing SelectedValue requires the combo to have a selection; a null value throws
            // here.
            oCalOptions.F6150CalibrationDueDate = (ECalibrationF6150DueDate)cmbCalibrationDue.SelectedValue;
        }

        /// <summary>
        /// While m_bContinuing is true the close is cancelled; otherwise closing the window runs
        /// the same path as the wizard's Finish button, passing null event args.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_bContinuing == true)
            {
                e.Cancel = true;
                return;
            }

            ctrlWizard_Finish(sender, null);
        }

        #region File Handling

        /// <summary>
        /// Handles ellipses click event for results file.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // Opens the file dialog in open mode, starting in the default calibrations folder.
            string sFilename = FileInfoDialog(LocalizedStrings.SR.Cal_WizardDialog_ExcelOpenFileSearch,
                FileHelper.DefaultCalibrationsFolder,
                false);

            // Only a name with an .xls extension is accepted; the customer name and buttons are
            // refreshed only after a valid pick.
            if (IsExcelFileSelected(sFilename))
            {
                m_sResultsFilename = sFilename;
                RenderFilenameWithEllipses(txtResultsFile, m_sResultsFilename);

                // GetCustomerNameFromFile closes any open workbook and reopens from
                // m_sResultsFilename, so it must be called after m_sResultsFilename is updated.
                txtCustomer.Text = GetCustomerNameFromFile(m_sResultsFilename);

                ValidateFileAndShowButtons();
            }
        }

        /// <summary>
        /// Handles ellipses click event for logo file.
        /// </summary>
        private void btnLogo_Click(object sender, EventArgs e)
        {
            // A cancelled dialog returns an empty string, which clears the logo path;
            // FillCertificate then draws no logo.
            string sFilename = FileInfoDialog(LocalizedStrings.SR.Cal_WizardDialog_LogoFileSearch, FileHelper.DefaultPersonalAutosaveFolder, false);

            txtLogoFile.Text = sFilename;
        }

        /// <summary>
        /// Gets a file name from the user.
        /// </summary>
        /// <param name="sFilter">Filter for file names.</param>
        /// <param name="sDefaultFolder">Folder to go to initially.</param>
        /// <param name="bSave">true - This is a save as dialog, otherwise it's an open dialog.</param>
        /// <returns>Filename selected, otherwise empty string if nothing.</returns>
        private string FileInfoDialog(string sFilter, string sDefaultFolder, bool bSave)
        {
            string sFilename = String.Empty;

            FileDialog dialog;

            if (bSave == false)
            {
                dialog = new OpenFileDialog();
                ((OpenFileDialog)dialog).Multiselect = false;
            }
            else
                dialog = new SaveFileDialog();

            dialog.Filter = sFilter;
            dialog.RestoreDirectory = false;
            dialog.InitialDirectory = sDefaultFolder;
            dialog.CheckFileExists = false;
            dialog.CheckPathExists = false;

            DialogResult result = dialog.ShowDialog();
            // The file name is read before Dispose so the result stays available after the dialog
            // is released.
            string sFileInfo = dialog.FileName;
            dialog.Dispose();

            if (result == DialogResult.OK)
            {
                sFilename = sFileInfo;
            }

            return sFilename;
        }

        //Returns the Customer Name from the spreasheet
        private string GetCustomerNameFromFile(string sFileName)
        {
            if (m_oCalWorkbook != null)
            {
                m_oCalWorkbook.Close();
                m_oCalWorkbook = null;
            }

            string customerName = String.Empty;

            // If opening fails or is declined, an empty customer name is returned.
            if (OpenResultsFile())
            {
                F6KInfo oF6KInfo = new F6KInfo(m_oEEPROMDev, m_oCalWorkbook);
                customerName = oF6KInfo.GetF6kInfo("CustomerName");
            }

            return customerName;
        }

        /// <summary>
        /// Returns true when a workbook is open. If the file is missing, the user can have it
        /// created from the template. On an open failure, all stored file names are cleared so the
        /// dialog shows no results file.
        /// </summary>
        private bool OpenResultsFile()
        {
            // An already open workbook is reused as is, whatever m_sResultsFilename now holds.
            if (this.m_oCalWorkbook != null) return true;

            string sFilename = m_sResultsFilename;

            if (String.IsNullOrEmpty(sFilename))
                return false;

            m_oCalWorkbook = new CalWorkbook();

            string folderName = Path.GetDirectoryName(sFilename);
            string fileName = Path.GetFileNameWithoutExtension(sFilename);
            string ext = Path.GetExtension(sFilename);
            // Normalises the path: a bare "Run1" becomes DefaultCalibrationsFolder\Run1.xls, while
            // "C:\Cal\Run1.xls" stays unchanged. A missing extension is filled with ".xls".
            sFilename = String.Format("{0}\\{1}", string.IsNullOrWhiteSpace(folderName) ? FileHelper.DefaultCalibrationsFolder : folderName , fileName);
            sFilename += string.IsNullOrWhiteSpace(ext) ? ".xls" : ext;

            // If the specified Excel file doesn't exist...
            if (!System.IO.File.Exists(sFilename))
            {
                // The create prompt defaults to No (Button2). Declining leaves m_oCalWorkbook null
                // so the next call tries again.
                if (MessageBox.Show(string.Format(LocalizedStrings.SR.Cal_WizardDialog_CreateFilePrompt, m_sResultsFilename),
                                    LocalizedStrings.SR.Cal_WizardDialog_CreateFileTitle,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    m_oCalWorkbook = null;
                    return false;
                }

                // The workbook may rewrite the name; an empty result aborts creation.
                sFilename = m_oCalWorkbook.MakeValidWorkbookFileName(sFilename);
                if (String.IsNullOrEmpty(sFilename))
                {
                    m_oCalWorkbook = null;
                    return false;
                }

                if (!m_oCalWorkbook.SaveTemplateToFile(sFilename))
                {
                    m_oCalWorkbook = null;
                    return false;
                }
            }

            // Reached both for existing files and for files just created from the template.
            bool retVal = m_oCalWorkbook.Open(sFilename);

            if (!retVal)
            {
                m_oCalWorkbook = null;
                txtResultsFile.Text = String.Empty;
                m_sFilename = String.Empty;
                m_sResultsFilename = String.Empty;
                return retVal;
            }

            // The window title shows only the file name part, e.g. "… - Run1.xls".
            this.Text = LocalizedStrings.SR.Cal_WizardDialog_Title + " - " + System.IO.Path.GetFileName(sFilename);
            
            // The form is refreshed from the workbook before m_sFilename is recorded, so
            // ReadSpreadsheetData sees the newly opened file.
            ReadSpreadsheetData();

            m_sFilename = sFilename;
            txtResultsFile.Text = m_sFilename;

            return retVal;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so ".XLS", ".xlsx" or an empty name from a
        /// cancelled dialog are all rejected with a message.
        /// </summary>
        private bool IsExcelFileSelected(string sFilename)
        {
            string extension = Path.GetExtension(sFilename);
            if (extension != ".xls")
            {
                MessageBox.Show(LocalizedStrings.SR.Cal_WizardDialog_FileInvalid(sFilename));
                return false;
            }

            return true;
        }

        /// <summary>
        /// If a workbook is open, asks whether to save (Yes is the default button), then always
        /// closes it and resets the title. With no workbook open it does nothing.
        /// </summary>
        private void PromptFileSaveAndClose()
        {
            if (m_oCalWorkbook != null)
            {
                if (MessageBox.Show(LocalizedStrings.SR.Cal_WizardDialog_SaveResultsPrompt,
                                        LocalizedStrings.SR.Cal_WizardDialog_SaveResultsTitle,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    m_oCalWorkbook.Save();
                }
                m_oCalWorkbook.Close();
                m_oCalWorkbook = null;


                this.Text = LocalizedStrings.SR.Cal_WizardDialog_Title;
            }
        }

        #endregion

        #region Checkbox handlers

        /// <summary>
        /// An amplifier checkbox is enabled only when amplifier calibration is selected and the
        /// EEPROM reports that assembly as present; the out-of-spec option follows the main
        /// checkbox alone.
        /// </summary>
        private void chkEvalAndCalAmps_CheckStateChanged(object sender, EventArgs e)
        {
            chkCalibrateAmpsOutOfSpec.Enabled = chkEvalAndCalAmps.Checked;

            chkVIAmp1.Enabled =  chkEvalAndCalAmps.Checked && m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.VIAmp1); 
            chkVIAmp2.Enabled =  chkEvalAndCalAmps.Checked && m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.VIAmp2);
            chkVIAmp3.Enabled =  chkEvalAndCalAmps.Checked && m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.VIAmp3);
            chkIAmp1.Enabled = chkEvalAndCalAmps.Checked && m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.IAmp1); 
            chkIAmp2.Enabled = chkEvalAndCalAmps.Checked && m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.IAmp2); 
            chkIAmp3.Enabled = chkEvalAndCalAmps.Checked && m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.IAmp3); 
        }

        private void chkEvalAndCalAIM_CheckStateChanged(object sender, EventArgs e)
        {
            // The AIM options button and the AIM out-of-spec checkbox share the main AIM
            // checkbox's state.
            chkCalibrateAIMOutOfSpec.Enabled = btnAIMOptions.Enabled = chkEvalAndCalAIM.Checked;
        }

        private void chkEvalAndCalFreq_CheckStateChanged(object sender, EventArgs e)
        {
            chkCalibrateFreqOutOfSpec.Enabled = chkEvalAndCalFreq.Checked;
        }

        private void InitializeToolTip()
        {
            SetToolTip(chkCalibrateAmpsOutOfSpec, LocalizedStrings.SR.Cal_WizardDialog_ToolTipAmpOutOfSpec);
            SetToolTip(chkCalibrateFreqOutOfSpec, LocalizedStrings.SR.Cal_WizardDialog_ToolTipFreqOutOfSpec);
        }

        /// <summary>
        /// Creates a new balloon ToolTip for each control on each call.
        /// </summary>
        private void SetToolTip(System.Windows.Forms.Control oControl, string sMsg)
        {
            var oToolTip = new ToolTip()
            {
                IsBalloon = true
            };
            oToolTip.SetToolTip(oControl, sMsg);
        }

        private void chkEvalAndCalDCMeter_CheckStateChanged(object sender, EventArgs e)
        {
            chkCalibrateDCMeterOutOfSpec.Enabled = chkEvalAndCalDCMeter.Checked;
        }

        private void chkVerifyPerformance_CheckStateChanged(object sender, EventArgs e)
        {
            btnPerformancOptions.Enabled = chkVerifyPerformance.Checked;
        }

        /// <summary>
        /// Keeps m_oCalOptions in step with the combo; the certificate's next-due-date field reads
        /// this value.
        /// </summary>
        private void cmbCalibrationDue_SelectedValueChanged(object sender, EventArgs e)
        {
            m_oCalOptions.F6150CalibrationDueDate = (ECalibrationF6150DueDate)(cmbCalibrationDue.SelectedValue);
        }

        private void cmbTemperatureUntis_SelectedValueChanged(object sender, EventArgs e)
        {
            m_oCalOptions.TemperatureUnits = (EDisplayUnitsTemperature)(cmbTemperatureUnits.SelectedValue);
        }

        private void linkSelectAllActions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkSelectActionState(true);
        }

        private void linkSelectNoActions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkSelectActionState(false);
        }

        /// <summary>
        /// Sets every action checkbox at once. Setting Checked raises the CheckStateChanged
        /// handlers above, which update the dependent enabled states.
        /// </summary>
        private void linkSelectActionState(bool bState)
        {
            bool bValue;
            chkVerifyPerformance.Checked = bValue = bState;
            chkCalibrateFreqOutOfSpec.Checked = chkEvalAndCalFreq.Checked = bValue;
            chkCalibrateAmpsOutOfSpec.Checked = chkEvalAndCalAmps.Checked = bValue;
            // An amplifier is checked only when it is available and bState is true; the
            // non-short-circuit & still queries AmplifierAvailable when bState is false.
            chkVIAmp1.Checked = m_oEEPROMDev.AmplifierAvailable(EF6SeriesAssembly.VIAmp1) & bState; 
            chkVIAmp2.Checked = m_oEEPROMDev.AmplifierAvailable(EF6SeriesAssembly.VIAmp2) & bState; 
            chkVIAmp3.Checked = m_oEEPROMDev.AmplifierAvailable(EF6SeriesAssembly.VIAmp3) & bState; 
            chkIAmp1.Checked = m_oEEPROMDev.AmplifierAvailable(EF6SeriesAssembly.IAmp1) & bState;
            chkIAmp2.Checked = m_oEEPROMDev.AmplifierAvailable(EF6SeriesAssembly.IAmp2) & bState;
            chkIAmp3.Checked = m_oEEPROMDev.AmplifierAvailable(EF6SeriesAssembly.IAmp3) & bState;
            // AIM and DC meter are only changed when their main checkbox is enabled, so disabled
            // options keep their current state.
            if (chkEvalAndCalAIM.Enabled)
                chkCalibrateAIMOutOfSpec.Checked = chkEvalAndCalAIM.Checked = bValue;
            if (chkEvalAndCalDCMeter.Enabled)
                chkCalibrateDCMeterOutOfSpec.Checked = chkEvalAndCalDCMeter.Checked = bValue;
        }

        #endregion

        #endregion

        #region PDF Certificate

        /// <summary>
        /// Loads the certificate template embedded as a resource named after
        /// m_certificatePdfFilename, fills its text fields, stamps the logo and saves the result to
        /// a new temporary file whose path is kept in m_sTempPdfFilename for DeleteTemporaryFile.
        /// </summary>
        private void FillCertificate()
        {
            // The logo is drawn in a fixed 80×60 box at (71.48, 3.48) in PDF points on the first
            // page, scaled to fit whatever the image size.
            float flLogoX = 71.48f, flLogoY = 3.48f;
            float flLogoWidth = 80.0f, flLogoHeight = 60.0f;

            string resourceName = $"Obsaro.F6.Calibration.{m_certificatePdfFilename}";
            Assembly asm = typeof(F6080CalibrationWizardDialog).Assembly;

            using (Stream stream = asm.GetManifestResourceStream(resourceName))
            {
                PdfLoadedDocument oDoc = new PdfLoadedDocument(stream);
                PdfLoadedForm form = oDoc.Form;

                int count = form.Fields.Count;
                for (int i = 0; i < count; i++)
                {
                    // Fields are matched by runtime type name, so only plain text box fields are
                    // filled; other field kinds are left as in the template.
                    if (form.Fields[i].GetType().Name == "PdfLoadedTextBoxField")
                    {
                        SetDataForTextBoxField(form.Fields[i] as PdfLoadedTextBoxField);
                    }
                }

                if (!string.IsNullOrEmpty(m_oCalOptions.sLogoFile))
                {
                    if (System.IO.File.Exists(m_oCalOptions.sLogoFile))
                    {
                        PdfGraphics oGraphics = oDoc.Pages[0].Graphics;
                        PdfBitmap image = new PdfBitmap(m_oCalOptions.sLogoFile);
                        oGraphics.DrawImage(image, flLogoX, flLogoY, flLogoWidth, flLogoHeight);
                    }
                }

                // GetTempFileName creates an empty file on disk, which the PDF Save then
                // overwrites.
                string sPdfFileName = CreateTemporaryFileName();
                m_sTempPdfFilename = sPdfFileName;
                oDoc.Save(m_sTempPdfFilename);
                oDoc.Close(true);
                stream.Close();
            }
        }

        /// <summary>
        /// Fills one template field from m_oCalOptions, the F6150/F6080 info objects or localized
        /// strings, chosen by field name. Unknown names keep their template text but are still
        /// flattened.
        /// </summary>
        private void SetDataForTextBoxField(PdfLoadedTextBoxField oField)
        {
            string sFieldName = oField.Name;

            switch (sFieldName)
            {
                case "txtTopHdr":
                    oField.Text = m_oCalOptions.sCustomer;
                    oField.TextAlignment = PdfTextAlignment.Center;
                    break;
                case "txtAddrLine1":
                    oField.Text = m_oCalOptions.sAddressLine1;
                    oField.TextAlignment = PdfTextAlignment.Center;
                    break;
                case "txtAddrLine2":
                    oField.Text = m_oCalOptions.sAddressLine2;
                    oField.TextAlignment = PdfTextAlignment.Center;
                    break;
                case "txtAddrLine3":
                    oField.Text = m_oCalOptions.sAddressLine3;
                    oField.TextAlignment = PdfTextAlignment.Center;
                    break;

                case "txtCompanyName":
                    oField.Text = m_oCalOptions.sCustomer;
                    break;
                case "txtInstrument":
                    string sInstrument = LocalizedStrings.SR.Cal_WizardDialog_Instrument(m_sProductName);
                    oField.Text = sInstrument;
                    break;
                case "txtSerialNumber":
                    oField.Text = m_oF6150Info.SerialNumber;
                    break;
                case "txtAssetNumber":
                    oField.Text = m_oCalOptions.sF6150AssetNumber;
                    break;
                case "txtF6150CalDate":
                    oField.Text = m_oF6150Info.CalibDateTime.Date.ToString(m_sCertificateDateFormat);
                    break;
                case "txtTemperature":
                    oField.Text = m_oCalOptions.sTemperature;
                    break;
                case "txtTemperatureUnits":
                    oField.Text = CalibrationHelper.GetTemperatureUnits(m_oCalOptions.TemperatureUnits);
                    break;
                case "txtHumidity":
                    oField.Text = m_oCalOptions.sHumidity;
                    break;
                case "txtF6150Result":
                    // Only EPassFail.Fail prints the fail text; any other overall result prints
                    // pass.
                    oField.Text = (m_eOverallPassFail == EPassFail.Fail) ? LocalizedStrings.SR.Cal_TestFail : LocalizedStrings.SR.Cal_TestPass;
                    break;
                case "txtF6150TechName":
                    oField.Text = m_oCalOptions.sTestedBy;
                    break;
                case "txtF6150CalNextDate":
                    // Maps the chosen interval to years; year2 gives the calibration date plus two
                    // years. A value outside the three cases keeps the 1-year default.
                    ECalibrationF6150DueDate eDueDate = m_oCalOptions.F6150CalibrationDueDate;
                    int iYears = 1;

                    switch (eDueDate)
                    {
                        case ECalibrationF6150DueDate.year1:
                            iYears = 1;
                            break;
                        case ECalibrationF6150DueDate.year2:
                            iYears = 2;
                            break;
                        case ECalibrationF6150DueDate.year3:
                            iYears = 3;
                            break;
                    };
                    oField.Text = m_oF6150Info.CalibDateTime.AddYears(iYears).Date.ToString(m_sCertificateDateFormat);
                    break;
                case "txtRemarks":
                    oField.Text = m_oCalOptions.sPreRemarks;
                    // Limits the remarks field to m_iRemarksLength characters, since it stays
                    // editable for the final remarks.
                    oField.MaxLength = m_iRemarksLength;
                    break;
                case "txtCalProcedure":
                    // The procedure text includes the running program's assembly version.
                    string sVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
                    oField.Text = LocalizedStrings.SR.Cal_Procedure(sVersion);
                    break;
                case "txtF6080AssetNumber":
                    oField.Text = m_oCalOptions.sF6080AssetNumber;
                    oField.TextAlignment = PdfTextAlignment.Center;
                    break;
                case "txtF6080SerialNo":
                    oField.Text = m_oCalOptions.sF6080SerialNo;
                    oField.TextAlignment = PdfTextAlignment.Center;
                    break;
                case "txtF6080CalDate":
                    oField.Text = m_oF6080Info.CalibDateTime.Date.ToString(m_sCertificateDateFormat);
                    oField.TextAlignment = PdfTextAlignment.Center;
                    break;
                case "txtF6080CalNextDate":
                    // The F6080 next date is always one year after its calibration date, whatever
                    // the due-date selection is.
                    oField.Text = m_oF6080Info.CalibDateTime.AddYears(1).Date.ToString(m_sCertificateDateFormat);
                    oField.TextAlignment = PdfTextAlignment.Center;
                    break;
                case "txtF6080Valid":
                    // The field is written only when the F6080 is not valid; otherwise the
                    // template text stays.
                    if (!m_bF6080Valid)
                    {
                        oField.Text = LocalizedStrings.SR.Cal_Wizard_Cert_Invalid;
                        oField.TextAlignment = PdfTextAlignment.Center;
                    }   
                    break;
                case "txtPrintedOnDate":
                    oField.Text = DateTime.Now.Date.ToString(m_sCertificateDateFormat);
                    break;
                case "txtPrintedOn":
                    oField.Text = LocalizedStrings.SR.Cal_PrintedOn;
                    break;
                case "txtPageNo":
                    oField.Text = LocalizedStrings.SR.Cal_PageNo(1, 1);
                    break;
            }

            // Flatten all fields except the remarks field
            if (sFieldName != "txtRemarks")
                oField.Flatten = true;
        }

        /// <summary>
        /// Shows the certificate in the O2S viewer. On the first display, or while no remarks edit
        /// has been made, it reloads from the saved file into a fresh stream. After UpdateRemarks
        /// it reloads from the stream that SaveChanges filled.
        /// </summary>
        private void DisplayCertificate()
        {
            // The first time we display a modified certificate to o2s
            // we should create a new PDFDocument based on the original stream
            // (that we got from Syncfusion). This avoids hanging the renderer thread
            // when it tries to wait for changes to the file it was expecting.
            if (m_documentStream == null || !m_isRemarksFieldUpdated)
            {
                OpenPdfDocument();

                // The stream is reused when possible; SetLength(0) drops old content before the
                // new save.
                if (m_documentStream == null)
                    m_documentStream = new MemoryStream();
                else
                    m_documentStream.SetLength(0);

                // Save to a document stream
                m_oLoadedDocument.Save(m_documentStream);

                // Closes the document we originally got from Syncfusion.
                m_oLoadedDocument.Dispose();

                // Display from a new pdf document from a memory stream.
                m_documentStream.Position = 0;  // rewind the position in the memory stream.
                m_oLoadedDocument = new PDFDocument();
                SetPDFDocumentProperties(m_oLoadedDocument);
                m_oLoadedDocument.Load(m_documentStream);

                if (m_oLoadedDocument != null)
                    pdfPageViewO2S.Document = m_oLoadedDocument;
            }
            else
            {
                // This branch needs m_documentStream to hold the saved document, which SaveChanges
                // ensures before it calls here.
                m_documentStream.Position = 0;  // rewind the position in the memory stream.
                PDFDocument doc = new PDFDocument();
                SetPDFDocumentProperties(doc);
                doc.Load(m_documentStream);
                pdfPageViewO2S.Document = doc;
            }

        }

        /// <summary>
        /// Applies the same page layout, page mode, metadata and licensing settings to every
        /// PDFView4NET document created here.
        /// </summary>
        private void SetPDFDocumentProperties(PDFDocument oDoc)
        {
            oDoc.Metadata = null;
            oDoc.PageLayout = PDFPageLayout.Default;
            oDoc.PageMode = PDFPageMode.Default;
            oDoc.SerialNumber = "YOUR-PDFVIEW4NET-SERIAL-NUMBER";
        }

        /// <summary>
        /// Marks the new temp file with the Temporary attribute; it is deleted in
        /// DeleteTemporaryFile.
        /// </summary>
        private string CreateTemporaryFileName()
        {
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.FileInfo oInfo = new FileInfo(tempFile);
            oInfo.Attributes = System.IO.FileAttributes.Temporary;
            return tempFile;
        }

        private void DeleteTemporaryFile()
        {
            if (!string.IsNullOrEmpty(m_sTempPdfFilename) && System.IO.File.Exists(m_sTempPdfFilename))
            {
                System.IO.File.Delete(m_sTempPdfFilename);
            }
        }

        /// <summary>
        /// Swaps the results file's extension for .pdf in the same folder, e.g. "C:\Cal\Run1.xls"
        /// becomes "C:\Cal\Run1.pdf".
        /// </summary>
        private string GetDefaultPdfFileName()
        {
            String sFolder = System.IO.Path.GetDirectoryName(m_sResultsFilename);
            String sName = Path.GetFileNameWithoutExtension(m_sResultsFilename);
            return System.IO.Path.Combine(sFolder, sName) + ".pdf";
        }

        /// <summary>
        /// Closes any current document first, so only one PDFView4NET document stays held in
        /// m_oLoadedDocument.
        /// </summary>
        private void OpenPdfDocument()
        {
            ClosePdfDocument();

            // .. and let it load in O2S's PDFLibrary
            m_oLoadedDocument = new PDFDocument();
            SetPDFDocumentProperties(m_oLoadedDocument);
            m_oLoadedDocument.Load(m_sSavedPdfFilename);
        }

        private void ClosePdfDocument()
        {
            if (m_oLoadedDocument != null)
            {
                m_oLoadedDocument.Close();
                m_oLoadedDocument.Dispose();
                m_oLoadedDocument = null;
            }
        }

        /// <summary>
        /// Replaces m_documentStream with a new stream holding the current document. The file name
        /// argument is not used here, and nothing changes when no document is loaded.
        /// </summary>
        private void SavePdfDocument(string sFilename)
        {
            if (m_oLoadedDocument != null)
            {
                CleanDocumentStream();
                m_documentStream = new MemoryStream();
                m_oLoadedDocument.Save(m_documentStream);
            }
        }

        /// <summary>
        /// The document is saved to memory first, then closed and detached from the viewer, so the
        /// file at m_sSavedPdfFilename is not held open while it is overwritten from the stream.
        /// </summary>
        private void SaveChanges()
        {
            // Save changes to the pdf document
            SavePdfDocument(m_sSavedPdfFilename);

            // Close the PDF document temporarily - it's about to be saved over
            ClosePdfDocument();
            pdfPageViewO2S.Document = null;

            if (m_documentStream != null)
            {
                PDFDocument oTempDoc = new PDFDocument();
                SetPDFDocumentProperties(oTempDoc);
                m_documentStream.Position = 0;  // rewind the position in the memory stream.
                oTempDoc.Load(m_documentStream);
                oTempDoc.Save(m_sSavedPdfFilename);
            }

            // .. and display it
            DisplayCertificate();
        }

        private void CleanDocumentStream()
        {
            if (m_documentStream != null)
            {
                m_documentStream.Dispose();
                m_documentStream = null;
            }
        }

        /// <summary>
        /// Linear search for the first field with an exact, case-sensitive name match; returns -1
        /// when none exists.
        /// </summary>
        private int GetFieldIndexByName(string sFieldName)
        {
            int count = m_oLoadedDocument.Form.Fields.Count;
            for (int i = 0; i < count; i++)
            {
                if (m_oLoadedDocument.Form.Fields[i].Name == sFieldName)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Blank or whitespace remarks leave the certificate untouched. Otherwise the txtRemarks
        /// field, which FillCertificate left unflattened, gets the final remarks and the flag
        /// switches DisplayCertificate to its stream branch.
        /// </summary>
        private void UpdateRemarks()
        {
            if (String.IsNullOrWhiteSpace(txtFinalRemarks.Text))
                return;

            int idx = GetFieldIndexByName("txtRemarks");

            if (idx >= 0)
            {
                PDFTextBoxField oRemarkField = m_oLoadedDocument.Form.Fields[idx] as PDFTextBoxField;
                // Read-only is lifted so the new text can be set on the field.
                oRemarkField.ReadOnly = false;
                oRemarkField.Text = txtFinalRemarks.Text;
                m_isRemarksFieldUpdated = true;
            }
        }

        /// <summary>
        /// Resets the certificate state: closes the viewer document, deletes the temp PDF and
        /// clears the remarks flag, so the next display starts again from the file.
        /// </summary>
        private void CleanupCertificate()
        {
            ClosePdfDocument();
            DeleteTemporaryFile();
            m_documentStream = null;
            m_sOutPdfFilename = String.Empty;
            m_isRemarksFieldUpdated = false;
        }

        #endregion
    }
}
