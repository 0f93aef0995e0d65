/*
 * Shows two rich-text notes, originator and user, each with an include-in-reports checkbox, and
 * binds them to one of three model objects picked by the UI context: the Relay, the test plan, or
 * the dispatcher's current test. Notes are read as Docx and converted to RTF, and edits are
 * written back through the RTF setters. Every push then calls
 * Dispatcher.NotifyModelChanged(false). The m_bSuppressChange flag marks stretches where the panel
 * copies model values into its own checkboxes, so those copies are not reported as user edits. For
 * a documents step, an extra prompt checkbox writes straight into the DocumentsStep.
 */
using System;
using Obsaro.PSLib;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.Util;
using TXTextControl;
using System.Drawing;

namespace Obsaro.PSLib.UI
{
    public class PSDualNotesPanel : DualNotesPanel
    {
        /// <summary>
        /// Chooses the model object for every pull and push; Relay and TestPlan have their own
        /// cases, and any other value falls to the dispatcher's current test.
        /// </summary>
        private EUIContext m_eUIContext;
        /// <summary>
        /// Also selects the help context and decides whether the prompt checkbox handler is
        /// attached.
        /// </summary>
        private bool m_bIsDocStep;
        /// <summary>
        /// True only between the paired assignments in PullCheckBoxFromModel and ResyncOptions,
        /// while model values are being copied into checkboxes.
        /// </summary>
        private bool m_bSuppressChange = false;

        public override string HelpContext
        {
            get
            {
                return m_bIsDocStep ? "287" : "354";
            }
        }

        /// <summary>
        /// Sets only the localized captions; both public constructors chain through here, so the
        /// captions are in place before the context or step flag is assigned.
        /// </summary>
        protected PSDualNotesPanel()
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            lblOriginatorNotes.Text = SR.Notes_OriginatorNotes;
            lblUserNotes.Text = SR.Notes_UserNotes;
            chkIncludeOrigInReport.Text = SR.Notes_IncludeInReports;
            chkIncludeUserInReport.Text = SR.Notes_IncludeInReports;
        }

        public PSDualNotesPanel(EUIContext eContext)
            :
            this()
        {
            m_eUIContext = eContext;
        }

        /// <summary>
        /// this(eContext) runs first, so the context is stored before the flag and before the
        /// handler is attached.
        /// </summary>
        public PSDualNotesPanel(EUIContext eContext, bool bIsDocStep)
            :
            this(eContext)
        {
            m_bIsDocStep = bIsDocStep;
            // The handler is attached only for documents steps, because it casts the current test
            // to DocumentsStep.
            if (bIsDocStep)
                ShowPromptOption().CheckedChanged += new EventHandler(chkPromptPF_CheckedChanged);
        }

        /// <summary>
        /// The model is written even while suppressed, which is harmless during ResyncOptions since
        /// the value came from the model; only the change notification is skipped.
        /// </summary>
        private void chkPromptPF_CheckedChanged(object sender, EventArgs e)
        {
            // Throws InvalidCastException if the current test is not a DocumentsStep.
            DocumentsStep doc = (DocumentsStep)((F6Dispatcher)Dispatcher).Test;
            doc.PromptForPFRating = ((System.Windows.Forms.CheckBox)sender).Checked;
            if (!m_bSuppressChange)
                NotifyModelChanged(false);
        }
        
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // txtOriginatorNotes
            // 
            txtOriginatorNotes.Size = new Size(1492, 428);
            txtOriginatorNotes.XmlEditMode = TXTextControl.XmlEditMode.NoDocumentRuleChecks;
            // 
            // txtUserNotes
            // 
            txtUserNotes.Size = new Size(1492, 330);
            txtUserNotes.XmlEditMode = TXTextControl.XmlEditMode.NoDocumentRuleChecks;
            // 
            // PSDualNotesPanel
            // 
            Name = "PSDualNotesPanel";
            Size = new Size(1492, 884);
            ResumeLayout(false);
        }


        #endregion

        /// <summary>
        /// The suite keeps notes as Docx (Relay.NotesSerializationMode), where the RTF members read
        /// nothing; the notes are read as Docx and shown as RTF. A push stores the RTF as Docx.
        /// </summary>
        protected override string PullNotesFromModel(int ix)
        {
            // ix 0 selects the originator notes; any other index selects the user notes.
            switch (m_eUIContext)
            {
                case EUIContext.Relay:
                    Relay relay = ((PSDispatcher)Dispatcher).Relay;
                    return RtfHelper.DocxToRtf(ix == 0 ? relay.XML_OriginatorNotesDocx : relay.XML_UserNotesDocx);
                case EUIContext.TestPlan:
                    ProtectionSuiteTestPlan oTestStep = ((PSDispatcher)Dispatcher).TestPlan;
                    return RtfHelper.DocxToRtf(ix == 0 ? oTestStep.XML_OriginatorNotesDocx : oTestStep.XML_UserNotesDocx);
                default:
                    TestBase test = ((F6Dispatcher)Dispatcher).Test;
                    return RtfHelper.DocxToRtf(ix == 0 ? test.XML_OriginatorNotesDocx : test.XML_UserNotesDocx);
            }
        }

        protected override void PushNotesToModel(int ix, string sRtf)
        {
            switch (m_eUIContext)
            {
                case EUIContext.Relay:
                    Relay relay = ((PSDispatcher)Dispatcher).Relay;
                    if (ix == 0)
                        relay.XML_OriginatorNotesRTF = sRtf;
                    else
                        relay.XML_UserNotesRTF = sRtf;
                    break;
                case EUIContext.TestPlan:
                    ProtectionSuiteTestPlan oTestStep = ((PSDispatcher)Dispatcher).TestPlan;
                    if (ix == 0)
                        oTestStep.XML_OriginatorNotesRTF = sRtf;
                    else
                        oTestStep.XML_UserNotesRTF = sRtf;
                    break;
                default:
                    var ts = ((F6Dispatcher)Dispatcher).Test;
                    if (ix == 0)
                        ts.XML_OriginatorNotesRTF = sRtf;
                    else
                        ts.XML_UserNotesRTF = sRtf;
                    break;
            }

            // Runs after the write in every context, so each pushed note raises one model-changed
            // notification.
            Dispatcher.NotifyModelChanged(false);
        }

        protected override void PullCheckBoxFromModel(int i)
        {
            // Setting Checked can fire the checkbox's change handling; the flag makes
            // PushCheckBoxToModel return early instead of writing the same value back and
            // notifying.
            m_bSuppressChange = true;
            // Index 0 is the originator checkbox; any other index is the user checkbox.
            var chkBox = i == 0 ? chkIncludeOrigInReport : chkIncludeUserInReport;
            switch (m_eUIContext)
            {
                case EUIContext.Relay:
                    Relay relay = ((PSDispatcher)Dispatcher).Relay;
                    chkBox.Checked = i == 0 ? relay.IncludeOrigInReports : relay.IncludeUserInReports;
                    break;
                case EUIContext.TestPlan:
                    ProtectionSuiteTestPlan oTestStep = ((PSDispatcher)Dispatcher).TestPlan;
                    chkBox.Checked = i == 0 ? oTestStep.IncludeOrigInReports : oTestStep.IncludeUserInReports;
                    break;
                default:
                    var ts = ((F6Dispatcher)Dispatcher).Test;
                    chkBox.Checked = i == 0 ? ts.IncludeOrigInReports : ts.IncludeUserInReports;
                    break;
            }

            m_bSuppressChange = false;
        }

        protected override void PushCheckBoxToModel(int i)
        {
            // Skips both the model write and the notification while the checkbox is being filled
            // from the model.
            if (m_bSuppressChange)
                return;

            var bInclude = i == 0 ? chkIncludeOrigInReport.Checked : chkIncludeUserInReport.Checked;
            switch (m_eUIContext)
            {
                case EUIContext.Relay:
                    Relay relay = ((PSDispatcher)Dispatcher).Relay;
                    if (i == 0)
                        relay.IncludeOrigInReports = bInclude;
                    else
                        relay.IncludeUserInReports = bInclude;
                    break;
                case EUIContext.TestPlan:
                    ProtectionSuiteTestPlan oTestStep = ((PSDispatcher)Dispatcher).TestPlan;
                    if (i == 0)
                        oTestStep.IncludeOrigInReports = bInclude;
                    else
                        oTestStep.IncludeUserInReports = bInclude;
                    break;
                default:
                    var ts = ((F6Dispatcher)Dispatcher).Test;
                    if (i == 0)
                        ts.IncludeOrigInReports = bInclude;
                    else
                        ts.IncludeUserInReports = bInclude;
                    break;
            }
            Dispatcher.NotifyModelChanged(false);
        }

        protected override void ResyncOptions()
        {
            if (m_bIsDocStep)
            {
                m_bSuppressChange = true;
                // Suppression keeps chkPromptPF_CheckedChanged from reporting this model-to-UI
                // copy as a change.
                chkPromptPF.Checked = ((DocumentsStep)((F6Dispatcher)Dispatcher).Test).PromptForPFRating;
                m_bSuppressChange = false;
            }
        }

        public override void HandleTestProgressChanged(object oStatus)
        {
            // oStatus is cast to TestRunner and throws if it is anything else; only TestStepDone
            // calls OnActivated, and other progress values are ignored.
            if (((Obsaro.F6.Services.TestRunner)oStatus).Progress == Obsaro.F6.Services.ETestProgress.TestStepDone)
                OnActivated();
        }
    }
}
