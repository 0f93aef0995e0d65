/*
 * Runs a test step driven by a PDF form: each form field whose name matches the label of a data
 * entry item (other than a PDF label) becomes a result item. Run creates or resumes the step's
 * single result and waits on the runner while the form is filled. It then reads every field back
 * into the results, rates them, locks the fields and stores the filled document as a result
 * attachment. Template and result documents are kept in the relay's attachment store under the
 * "PDFTemplates" and "PDFResults" folders.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using System.IO;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Forms;
using Obsaro.F6.Services;
using Obsaro.F6.Protocol;
using Obsaro.F6.IO;
using System.ComponentModel;

namespace Obsaro.F6.Model
{
    public class PdfStep : StepTestBase
    {
        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.PDFStep; }
        }

        [XmlElement("attached-document")]
        public AttachedFile AttachedFile { get; set; }

        [XmlIgnore]
        public PDFDocument Document { get; set; }

        /// <summary>
        /// True from the start of result allocation in Run until the form fields are read back,
        /// which is the span while the user may edit the form.
        /// </summary>
        private bool m_bTestRunning;
        [XmlIgnore]
        public bool TestRunning
        {
            get { return m_bTestRunning; }
        }

        // -----
        public DataEntryItem FindDataItemByName(string sName)
        {
            int x;
            // The index from the shared search is discarded; only the item is returned.
            return FindDataItemAndIndexByName(sName, out x);
        }

        // -----
        public DataEntryItem FindDataItemAndIndexByName(string sName, out int iIndex)
        {
            DataEntryItem oFoundItem = null;
            int iLocalIndex = -1;
            // Matching is exact and case-sensitive. The first item with the label wins, and the
            // index stays −1 when there is none.
            for (int i = 0; i < Items.Count; i++)
            {
                DataEntryItem oItem = Items[i];
                if (oItem.Label == sName)
                {
                    oFoundItem = oItem;
                    iLocalIndex = i;
                    break;
                }
            }

            iIndex = iLocalIndex;
            return oFoundItem;
        }

        // -----
        public PDFField FindPdfFieldByName(string sName)
        {
            // Returns the first field whose name matches exactly, or null. It requires
            // Document.Form to be present.
            foreach (PDFField oPdfField in Document.Form.Fields)
            {
                if (oPdfField.Name == sName)
                {
                    return oPdfField;
                }
            }
            return null;
        }

        // -----
        public override bool Run(FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, TestRunner oRunner)
        {
            // A document without a form or a field collection ends the step at once with false,
            // before any result is allocated.
            if (!DocumentHasFields())
            {
                return false;
            }

            m_oRunner = oRunner;
            m_oRunner.Progress = ETestProgress.Starting;

            TestPointResult oItemResult = null;
            ResultInfoPdfStep oPrimaryResult = null;

            m_bTestRunning = true;
            // Allocate a new result for the test:
            AllocateResults(oInstrumentAdminInfo, oRunner.ResumePrevious);

            // A fresh run creates exactly one test point result, with one result item per mapped
            // field. That is the result the public EvaluateRating later reads at index 0.
            if (!oRunner.ResumePrevious)
            {   // Create a new step result:
                oItemResult = new TestPointResult();
                CurrentTestRun.TestPointResults.Add(oItemResult);
                oPrimaryResult = new ResultInfoPdfStep();
                oItemResult.PrimaryResult = oPrimaryResult;
                // The result stays NotChecked until EvaluatePassFail runs after the fields are
                // read back.
                oItemResult.PrimaryResult.PassFail = EPassFail.NotChecked;

                CreateResults(oPrimaryResult);
            }
            else
            {
                // Resuming from previous ... need to get those results (it's got the attachment)
                oItemResult = GetCurrentResultForPoint(0 /* STEP */);
                oPrimaryResult = (ResultInfoPdfStep)oItemResult.PrimaryResult;

                // On resume, the fields are unlocked first, because the previous run left them
                // read-only. The stored answers are then written back into them.
                SetFieldsReadOnly(false);
                MoveResultsIntoPdfFormFields(oPrimaryResult);
            }

            m_oRunner.Progress = ETestProgress.Running;
            // A pass/fail prompt is requested only when the step's rating prompt is ManualPrompt.
            m_oRunner.PromptForPassFail = RatingPrompt == EDataEntryRatingPrompt.ManualPrompt;
            m_oRunner.Progress = ETestProgress.WaitConfirmProceed;
            // When cancellation is already pending the wait is skipped, so the step finishes with
            // whatever the form currently holds.
            if (!m_oRunner.CancellationPending)
            {
                // If cancelled, this is probably being called from an interactive window (D& T), thus it can just "run"
                m_oRunner.WaitHandle.WaitOne();
            }

            m_bTestRunning = false;
            // The fields are read into the results before being locked, and the rating uses the
            // values present when the wait ended.
            MovePdfFormFieldsToResults(oPrimaryResult);
            SetFieldsReadOnly(true);

            //  Set Attached doc with last saved info
            oPrimaryResult.AttachedFile = new AttachedFile();
            // The filled document is saved as a new result attachment, which reuses the template's
            // file path and label.
            CreateAttachedFileFromDocument(
                oPrimaryResult.AttachedFile,
                "PDFResults",
                AttachedFile /* Template */);

            FinalizeResults(true);

            m_oRunner.NotifyTestProgressModal(ETestProgress.TestStepDone);

            return true;
        }

        // -----
        private delegate void MoveResultsIntoPdfFormFieldsDelegate(ResultInfoPdfStep oPrimaryResult);
        // -----
        private void MovePdfFormFieldsToResults(ResultInfoPdfStep oPrimaryResult)
        {
            foreach (PDFField oPdfField in Document.Form.Fields)
            {
                EvaluateRating(oPrimaryResult, oPdfField);
            }

            EvaluatePassFail(oPrimaryResult);
        }

        // -----
        private void MoveResultsIntoPdfFormFields(ResultInfoPdfStep oPrimaryResult)
        {
            // Form fields are written on the main form's thread. A call from another thread is
            // re-sent through Invoke with the same argument and returns without touching the
            // fields itself.
            if (m_oRunner.Dispatcher.MainForm.InvokeRequired)
            {
                m_oRunner.Dispatcher.MainForm.Invoke(new MoveResultsIntoPdfFormFieldsDelegate(MoveResultsIntoPdfFormFields), new object[] { oPrimaryResult });
                return;
            }

            foreach (PDFField oPdfField in Document.Form.Fields)
            {
                DataEntryItem oDataItem = FindDataItemByName(oPdfField.Name);
                // PDF label items carry no answer, so they are skipped. This is the same filter
                // CreateResults uses when it creates the result items.
                if (oDataItem != null && oDataItem.DataType != EDataEntryData.PdfLabel)
                {
                    // The result item is looked up by its label, which is the PDF field name.
                    DataEntryResultItem oResultItem = FindResultItemByLabel(oPrimaryResult, oPdfField.Name);
                    SetValue(oDataItem.DataType, oPdfField, oResultItem.Value);
                    // The item's text is restored from the result detail, the reverse of what
                    // EvaluateRating stores.
                    oDataItem.Text = oResultItem.Detail;
                }
            }
        }

        // -----
        private bool DocumentHasFields()
        {
            // Only the form and its field collection are checked, so Document itself must already
            // be set.
            return Document.Form != null && Document.Form.Fields != null;
        }

        // -----
        private void SetFieldsReadOnly(bool bReadOnly)
        {
            foreach (PDFField oPdfField in Document.Form.Fields)
            {
                oPdfField.ReadOnly = bReadOnly;
            }
        }

        // -----
        private string GetValue(EDataEntryData eDataType, PDFField oField)
        {
            // Other data types use the field value's string form as it is. A checkbox becomes
            // "True" only when its value is "Yes", and anything else gives "False".
            string sValue = oField.Value.ToString();
            switch (eDataType)
            {
                case EDataEntryData.Checkbox:
                    if (oField.Value.ToString() == "Yes")
                    {
                        sValue = "True";
                    }
                    else
                    {
                        sValue = "False";
                    }
                    break;
                case EDataEntryData.PdfRadioButton:
                    PDFRadioButtonListField oRadioButton = oField as PDFRadioButtonListField;
                    // An unchecked radio group gives an empty string rather than its selected
                    // value.
                    if (oRadioButton.Checked)
                    {
                        sValue = oRadioButton.SelectedValue;
                    }
                    else
                    {
                        sValue = string.Empty;
                    }
                    break;
            }

            return sValue;
        }

        // -----
        private void SetValue(EDataEntryData eDataType, PDFField oField, string sValue)
        {
            // The raw string is assigned first. A checkbox then turns "True" into "Yes" and
            // anything else into an empty value, and a radio group sets its selection, so values
            // from GetValue round-trip.
            oField.Value = sValue;
            switch (eDataType)
            {
                case EDataEntryData.Checkbox:
                    oField.Value = sValue == "True" ? "Yes" : "";
                    break;
                case EDataEntryData.PdfRadioButton:
                    PDFRadioButtonListField oRadioButton = oField as PDFRadioButtonListField;
                    oRadioButton.SelectedValue = string.IsNullOrEmpty(sValue) ? string.Empty : sValue;
                    break;
            }
        }

        // ----
        public void AttachFile(string sPath)
        {
            // Any current template attachment is removed from the store before being replaced. A
            // null path leaves the step with no attachment.
            RelayIOHelper oIOHelper = ParentPSPlan.Relay.IOHelper;
            if (AttachedFile != null)
            {
                oIOHelper.RemoveAttachment("PDFTemplates", AttachedFile.Guid);
                AttachedFile = null;
            }
            if (sPath != null)
            {
                AttachedFile = new AttachedFile();
                Relay.CreateNewAttachedFile(AttachedFile, sPath, "PDFTemplates");
            }
        }

        // ----
        public void UpdateAttachedDocument(PDFDocument oDocument)
        {
            Document = oDocument;
            // The old attachment is removed from the store but still passed as the template, so
            // its file path and label carry over to the new file. AttachedFile must be non-null
            // here.
            ParentPSPlan.Relay.IOHelper.RemoveAttachment("PDFTemplates", AttachedFile.Guid);
            AttachedFile oNewFile = new AttachedFile();
            CreateAttachedFileFromDocument(oNewFile, "PDFTemplates", AttachedFile);
            AttachedFile = oNewFile;
        }

        // ----
        private void CreateAttachedFileFromDocument(AttachedFile oAttachedFile, string sFolder, AttachedFile oTemplate)
        {
            // Use the embedded PdfDocument to get modified content
            using (MemoryStream oDocumentStream = new MemoryStream())
            {
                Document.Save(oDocumentStream);
                // The stream is rewound after saving so that the attachment is created from the
                // start of the document.
                oDocumentStream.Seek(0, SeekOrigin.Begin);

                Relay.CreateNewAttachedFile(
                    oAttachedFile,
                    oDocumentStream,
                    sFolder,
                    oTemplate.Filepath,
                    oTemplate.Label,
                    DateTime.UtcNow,
                    DateTime.UtcNow);
            }
        }

        // ----
        public string GetAttachmentTempFile()
        {
            // Returns null when no template is attached; otherwise it asks for a temporary copy
            // from the "PDFTemplates" folder.
            if (AttachedFile == null)
            {
                return null;
            }

            return ParentPSPlan.Relay.IOHelper.GetAttachmentTempFile("PDFTemplates", AttachedFile.Guid);
        }

        // ----
        public string GetAttachmentTempFile(ResultInfoPdfStep oResult)
        {
            // Same lookup as the overload above, but it uses the result's own attachment in the
            // "PDFResults" folder.
            if (oResult.AttachedFile == null)
            {
                return null;
            }

            return ParentPSPlan.Relay.IOHelper.GetAttachmentTempFile("PDFResults", oResult.AttachedFile.Guid);
        }

        // ----
        public bool ValidateTextBoxField(PDFField oField)
        {
            bool bValidField = true;
            // Only text boxes mapped to numeric items are checked, and any other field counts as
            // valid. The value is cast to string and parsed with double.TryParse under the current
            // culture.
            if (oField is PDFTextBoxField)
            {
                int iIndex;
                DataEntryItem oEntryItem = FindDataItemAndIndexByName(oField.Name, out iIndex);
                if (oEntryItem != null && oEntryItem.IsNumeric)
                {
                    double dValue;
                    if (!double.TryParse((string)oField.Value, out dValue))
                    {
                        bValidField = false;
                    }
                }
            }
            return bValidField;
        }

        // ----
        public void EvaluateRating(PDFField oField)
        {
            // Uses the first test point result of the current run, which Run creates or resumes,
            // so this is meaningful only while a run is allocated.
            ResultInfoPdfStep oPrimaryResult = (ResultInfoPdfStep)CurrentTestRun.TestPointResults[0].PrimaryResult;

            // Rates the single field and then recomputes the overall pass/fail from all result
            // items.
            EvaluateRating(oPrimaryResult, oField);
            EvaluatePassFail(oPrimaryResult);
        }

        // ----
        private void EvaluateRating(ResultInfoPdfStep oPrimaryResult, PDFField oField)
        {
            DataEntryItem oDataItem = FindDataItemByName(oField.Name);
            if (oDataItem != null && oDataItem.DataType != EDataEntryData.PdfLabel)
            {
                // This relies on CreateResults having made a result item for each mapped,
                // non-label field, since the returned item is used directly.
                DataEntryResultItem oResultItem = FindResultItemByLabel(oPrimaryResult, oField.Name);
                oResultItem.Value = GetValue(oDataItem.DataType, oField);
                oResultItem.Detail = oDataItem.Text;
                oDataItem.EvaluatePassFail(oResultItem);
            }
        }

        // -----
        private DataEntryResultItem FindResultItemByLabel(ResultInfoPdfStep oPrimaryResult, string sLabel)
        {
            foreach (DataEntryResultItem oResultItem in oPrimaryResult.ResultItems)
            {
                if (oResultItem.Label == sLabel)
                {
                    return oResultItem;
                }
            }
            // Null when no result item has the label; the comparison is exact and case-sensitive.
            return null;
        }

        // -----
        private void CreateResults(ResultInfoPdfStep oPrimaryResult)
        {
            foreach (PDFField oPdfField in Document.Form.Fields)
            {
                int ix;
                // The index is not used here; only the matching item decides whether a result item
                // is created.
                DataEntryItem oDataItem = FindDataItemAndIndexByName(oPdfField.Name, out ix);
                if (oDataItem != null && oDataItem.DataType != EDataEntryData.PdfLabel)
                {
                    DataEntryResultItem oResultItem = new DataEntryResultItem();
                    // The result item's label is the field name, so later lookups by field name
                    // find it.
                    oResultItem.Label = oPdfField.Name;
                    oResultItem.DataType = oDataItem.DataType;
                    oPrimaryResult.ResultItems.Add(oResultItem);
                }
            }
        }
    }
}
