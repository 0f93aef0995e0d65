/*
 * Shows an ObsaroReportControl that fills the dialog, and feeds it one of two kinds of parameters.
 * With older-generation parameters, OnLoad hands them to the control and closes the dialog when
 * the control returns false. Otherwise OnLoad builds a screen report, while OnActivated builds any
 * other output. Both parameterized constructors run the parameterless one first, so
 * InitializeComponent has already created the control and set the default title before the
 * caller's title replaces it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Reporting.Services.Controls;

namespace Obsaro.Reporting.Services.UI
{
  public class SimpleReportDialog : Form
  {
    private ReportParameters m_oParameters;
    public ReportParameters Parameters
    {
      get { return m_oParameters; }
      set { m_oParameters = value; }
    }

    private EReportOutput m_eReportOutput;

    // The older generation's parameters, with whether the report stays shown after a print or export.
    private Data.ReportParameters m_oOlderParameters;
    private bool m_bShowReport;

    private System.ComponentModel.IContainer components;
    private ObsaroReportControl simpleReportControl1;

    public SimpleReportDialog(ReportParameters oParameters,
			      EReportOutput eReportOutput) : this()
    {
      m_oParameters = oParameters;
      m_eReportOutput = eReportOutput;
      Text = m_oParameters.Style.TitleText;
    }

    /// <summary>
    /// The older generation's report (TransWin's pass/fail report): built from the parameters' sources, then
    /// displayed, printed or exported as their action says. A print or export closes the dialog when it is done
    /// unless bShowReport.
    /// </summary>
    public SimpleReportDialog(Data.ReportParameters oParameters, bool bShowReport) : this()
    {
      m_oOlderParameters = oParameters;
      m_bShowReport = bShowReport;
      Text = m_oOlderParameters.Layout.TitleText;
    }

    public SimpleReportDialog()
    {
      InitializeComponent();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Older parameters take precedence, and the newer path below is skipped.
      if (m_oOlderParameters != null)
      {
        if (!simpleReportControl1.InitializeReport(m_oOlderParameters, m_bShowReport))
          BeginInvoke(new MethodInvoker(Close));
        return;
      }

      // The parameterless constructor leaves these parameters null unless Parameters is assigned
      // before the form loads.
      if (m_oParameters == null)
	throw new Exception("invalid report parameters");

      if (m_eReportOutput == EReportOutput.Screen)
	simpleReportControl1.InitializeReport(m_oParameters, m_eReportOutput);
    }

    protected override void OnActivated(EventArgs e)
    {
      base.OnActivated(e);

      // Non-screen output is built on every activation, not only the first.
      if (m_eReportOutput != EReportOutput.Screen)
      {
	simpleReportControl1.InitializeReport(m_oParameters, m_eReportOutput);
        return;
      }

      TopLevelControl.Cursor = Cursors.Default;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      simpleReportControl1 = new ObsaroReportControl();
      SuspendLayout();

      simpleReportControl1.Dock = DockStyle.Fill;
      simpleReportControl1.Location = new Point(0, 0);
      simpleReportControl1.Margin = new Padding(5);
      simpleReportControl1.Name = "simpleReportControl1";
      simpleReportControl1.Size = new Size(734, 261);
      simpleReportControl1.TabIndex = 0;

      AutoScaleMode = AutoScaleMode.None;
      ClientSize = new Size(734, 261);
      Controls.Add(simpleReportControl1);
      Location = new Point(50, 50);
      Margin = new Padding(3, 2, 3, 2);
      MinimizeBox = false;
      MinimumSize = new Size(400, 200);
      Name = "SimpleReportDialog";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "ReportTest";
      ResumeLayout(false);
    }
  }
}
