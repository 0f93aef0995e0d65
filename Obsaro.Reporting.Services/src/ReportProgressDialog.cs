using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// Runs a report on a worker thread while it shows the progress the report code reports, and lets the user
  /// cancel. The report code reaches the dialog on show through the static members; without a dialog
  /// (the reporter's batch context) progress goes to standard output once BeginHeadlessWriter is called.
  /// </summary>
  public class ReportProgressDialog : Form
  {
    private static ReportProgressDialog s_oCurrent;
    private static volatile bool s_bCanceled;
    private static bool s_bHeadless;

    private readonly ReportDataBase m_oData;
    private readonly ReportParameters m_oParms;
    private Label lblName;
    private Label lblStep;
    private ProgressBar progressBar;
    private Button btnCancel;

    public ReportProgressDialog(string sName, ReportDataBase oData, ReportParameters oParms)
    {
      m_oData = oData;
      m_oParms = oParms;
      InitializeComponent();
      Text = oParms.Style.TitleText;
      lblName.Text = sName;
      progressBar.Maximum = Math.Max(1, oParms.EstimatedProgressTickCount);
    }

    public static bool IsCanceled
    {
      get { return s_bCanceled; }
    }

    public static void BeginHeadlessWriter()
    {
      s_bHeadless = true;
      s_bCanceled = false;
    }

    public static void ReportProgress(EReportProgress eProgress)
    {
      if (s_bHeadless)
        Console.WriteLine(eProgress);
      ReportProgressDialog oDlg = s_oCurrent;
      if (oDlg != null && oDlg.IsHandleCreated)
        oDlg.BeginInvoke(new Action<EReportProgress>(oDlg.ShowProgress), eProgress);
    }

    internal static void ReportBatch(int ixBatch, int iCount)
    {
      if (s_bHeadless)
        Console.WriteLine(SR.Report_BatchNofM(ixBatch + 1, iCount));
      ReportProgressDialog oDlg = s_oCurrent;
      if (oDlg != null && oDlg.IsHandleCreated)
        oDlg.BeginInvoke(new Action(() => oDlg.Text = oDlg.m_oParms.Style.TitleText + " - " + SR.Report_BatchNofM(ixBatch + 1, iCount)));
    }

    private void ShowProgress(EReportProgress eProgress)
    {
      switch (eProgress)
      {
        case EReportProgress.StartPreview:
          lblStep.Text = SR.Report_RenderingPaused;
          return;
        case EReportProgress.EndPreview:
          lblStep.Text = string.Empty;
          return;
        case EReportProgress.PreparingData:
          lblStep.Text = SR.ReportProgress_Scan;
          break;
        case EReportProgress.SORT:
          lblStep.Text = SR.ReportProgress_Measure;
          break;
        default:
          lblStep.Text = SR.ReportProgress_Render;
          break;
      }
      if (progressBar.Value < progressBar.Maximum)
        progressBar.Value++;
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      s_bCanceled = false;
      s_oCurrent = this;
      var oWorker = new Thread(RunReport) { IsBackground = true, Name = "Report" };
      oWorker.SetApartmentState(ApartmentState.STA);
      oWorker.Start();
    }

    private void RunReport()
    {
      string sError = null;
      try
      {
        new ReportEngine().RunReport(m_oParms, m_oData);
      }
      catch (Exception ex)
      {
        TraceHelper.Error("ReportProgressDialog.RunReport", "An exception was thrown: {0}", ex);
        sError = ex.Message;
      }
      BeginInvoke(new Action(() =>
      {
        s_oCurrent = null;
        if (sError != null)
          ReportHelper.TellPrintError(sError);
        DialogResult = s_bCanceled ? DialogResult.Cancel : DialogResult.OK;
        // A cancel ends this report only, not the next one run without a dialog.
        s_bCanceled = false;
        Close();
      }));
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      s_bCanceled = true;
      btnCancel.Enabled = false;
      lblStep.Text = SR.CancelPending;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Closing while the report runs only asks it to stop; the worker closes the dialog when it ends.
      if (s_oCurrent == this)
      {
        e.Cancel = true;
        btnCancel_Click(this, EventArgs.Empty);
      }
      base.OnFormClosing(e);
    }

    private void InitializeComponent()
    {
      lblName = new Label();
      lblStep = new Label();
      progressBar = new ProgressBar();
      btnCancel = new Button();
      SuspendLayout();

      lblName.AutoEllipsis = true;
      lblName.Location = new Point(12, 12);
      lblName.Size = new Size(396, 20);
      lblName.Name = "lblName";

      lblStep.Location = new Point(12, 36);
      lblStep.Size = new Size(396, 20);
      lblStep.Name = "lblStep";

      progressBar.Location = new Point(12, 62);
      progressBar.Size = new Size(396, 20);
      progressBar.Name = "progressBar";

      btnCancel.Location = new Point(333, 92);
      btnCancel.Size = new Size(75, 25);
      btnCancel.Name = "btnCancel";
      btnCancel.Text = SR.BtnCancel;
      btnCancel.Click += btnCancel_Click;

      AutoScaleMode = AutoScaleMode.None;
      ClientSize = new Size(420, 128);
      Controls.Add(lblName);
      Controls.Add(lblStep);
      Controls.Add(progressBar);
      Controls.Add(btnCancel);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Name = "ReportProgressDialog";
      ResumeLayout(false);
    }
  }
}
