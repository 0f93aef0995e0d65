/*
 * Hosts the reports screen for one application context, with a pass/fail summary tab and a
 * screenshot report-designer tab. The context chosen at construction decides which designer class
 * is built. For Recording it leaves out the pass/fail panel and its tab. Each tab gets its own
 * hint buttons, and all of them share hintBtn_Clicked. That handler tells the buttons apart by the
 * type of value in their Tag: reporting-library EReportAction values go to the pass/fail panel and
 * EHintButton values go to the designer.
 */
using System;
using System.Windows.Forms;
using Obsaro.TransWin.Playback;
using System.Drawing;
using CysaRo.LocalizedStrings;
using Obsaro.UI.Shared;
using Obsaro.TransWin.Shared;

namespace Obsaro.TransWin.Shared
{
    public class ReportsPanel : Obsaro.UI.OuterTabPanels.OuterTabPanelBase
    {
        #region Enumerations

        /// <summary>
        /// Tag values for the designer's hint buttons. The click handler casts any tag that is not
        /// an EReportAction back to this type.
        /// </summary>
        enum EHintButton
        {
            Print,
            PrintPreview,
            Excel,

            PrintPF, //we can't use the same identifier, b/c the args represent the report action, besides we need unique values
            PreviewPF,
            ExcelPF,
            PDF,
            Word
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set once in the constructor. It decides the designer class and whether the pass/fail
        /// panel exists.
        /// </summary>
        private EAppContext m_eAppContext;
        private ScreenshotReportDesignerBase m_oReportDesigner;
        /// <summary>
        /// Stays null in the Recording context. Its uses in BuildUI are guarded by the same context
        /// test, and the click handler reaches it only through buttons that exist only when it
        /// does.
        /// </summary>
        private PassFailReportPanel m_oPassFailPanel;

        #endregion

        #region Constructors

        /// <summary>
        /// Without an argument the panel is built as the Playback reports screen.
        /// </summary>
        public ReportsPanel()
            : this(EAppContext.Playback)
        {
        }

        public ReportsPanel(EAppContext eAppContext)
        {
            InitializeComponent();
            m_eAppContext = eAppContext;

            //hook up the pass fail report and scsrenshot report according to app context

            switch (eAppContext)
            {
                // Each context has its own ReportDesigner class, and all of them are used through
                // the ScreenshotReportDesignerBase field.
                case EAppContext.Playback:
                    m_oReportDesigner = new ReportDesigner();
                    break;
                case EAppContext.StateSimul:
                    m_oReportDesigner = new Obsaro.TransWin.StateSimulation.ReportDesigner();
                    break;
                case EAppContext.Recording:
                    m_oReportDesigner = new Obsaro.TransWin.Recording.ReportDesigner();
                    break;
            }

            if (m_eAppContext != EAppContext.Recording)
            {
                m_oPassFailPanel = new PassFailReportPanel();
            }
            // BuildUI runs last because it adds both panels as tabs and sets their hint controls,
            // so they must already exist.
            BuildUI();
        }
        #endregion

        #region Methods

        private void BuildUI()
        {
            MaxInnerTabControlSize = new Size(900, 700);
            if (m_eAppContext != EAppContext.Recording)
            {
                AddInnerTabPanel(m_oPassFailPanel, SR.Reports_PFSummary, ESharedReportTab.PassFail);
            }
            AddInnerTabPanel(m_oReportDesigner, SR.Reports_ScreenShots, ESharedReportTab.Designer);


            EventHandler btnClicked = hintBtn_Clicked;

            m_oReportDesigner.HintText = SR.HintPFReport;
            m_oReportDesigner.HintControls = new Control[]
            {
                new HintPanelButton(SR.Reports_Print, btnClicked, EHintButton.Print),
                new HintPanelButton(SR.Reports_Preview, btnClicked, EHintButton.PrintPreview),
                new HintPanelButton(SR.Reports_ToExcel, btnClicked, EHintButton.Excel)
            };

            if (m_eAppContext != EAppContext.Recording)
            {
                m_oPassFailPanel.HintText = SR.HintScreenshots;
                // These buttons carry EReportAction tags, which routes their clicks to BuildReport
                // rather than to the designer switch.
                m_oPassFailPanel.HintControls = new Control[]
               {
                  new HintPanelButton(SR.Reports_Print, btnClicked, Obsaro.Reporting.Services.Data.ReportParameters.EReportAction.Print),
                  new HintPanelButton(SR.Reports_Preview, btnClicked, Obsaro.Reporting.Services.Data.ReportParameters.EReportAction.Preview),
                  new HintPanelButton(SR.Reports_Word, btnClicked, null, false),
                  new HintPanelButton(SR.Reports_Pdf, btnClicked, Obsaro.Reporting.Services.Data.ReportParameters.EReportAction.Pdf),
                  new HintPanelButton(SR.Reports_ToExcel, btnClicked, Obsaro.Reporting.Services.Data.ReportParameters.EReportAction.Excel)
               };
            }
        }

        public void hintBtn_Clicked(Object oSender, EventArgs args)
        {
            //check for the pass fail only tabs, in it's sender using tag, we will check the reporting library action
            var oObj = ((Control)oSender).Tag;

            // Only the pass/fail buttons are created with EReportAction tags, so reaching this
            // branch means the pass/fail panel exists.
            if (oObj is Obsaro.Reporting.Services.Data.ReportParameters.EReportAction)
            {
                m_oPassFailPanel.BuildReport((Obsaro.Reporting.Services.Data.ReportParameters.EReportAction)oObj);
            }
            else
            {
                // Otherwise the tag is read as an EHintButton. Only Print, PrintPreview and Excel
                // have cases, so any other value does nothing.
                switch ((EHintButton)((HintPanelButton)oSender).Tag)
                {
                    case EHintButton.Print:
                        // The flag is false for Print and true for PrintPreview, and that is the
                        // only difference between the two cases.
                        m_oReportDesigner.PrintReport(false);
                        break;

                    case EHintButton.PrintPreview:
                        m_oReportDesigner.PrintReport(true);
                        break;

                    case EHintButton.Excel:
                        m_oReportDesigner.ExportToExcel();
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent
        private System.ComponentModel.Container components = null;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
