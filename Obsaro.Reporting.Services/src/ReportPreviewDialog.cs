using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// Shows the rendered pages of a report one under the other, with a button to print them.
  /// </summary>
  internal class ReportPreviewDialog : Form
  {
    private Panel panelButtons;
    private FlowLayoutPanel panelPages;
    private Button btnPrint;
    private Button btnClose;

    public ReportPreviewDialog(string sTitle, ReportPageCollection cPages)
    {
      InitializeComponent();
      Text = SR.Reports_PreviewTitle(sTitle);
      btnPrint.Text = SR.Reports_Print;
      for (int i = 0; i < cPages.PageCount; i++)
      {
        using (Stream oStream = cPages.GetPage(i))
        {
          if (oStream.Length == 0)
            continue;
          Image oImage = Image.FromStream(oStream);
          panelPages.Controls.Add(new PictureBox { Image = oImage, Size = oImage.Size, Margin = new Padding(10) });
        }
      }
    }

    public Button ButtonPrint
    {
      get { return btnPrint; }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        foreach (Control c in panelPages.Controls)
          ((PictureBox)c).Image.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      panelButtons = new Panel();
      panelPages = new FlowLayoutPanel();
      btnPrint = new Button();
      btnClose = new Button();
      SuspendLayout();

      btnPrint.Location = new Point(8, 6);
      btnPrint.Size = new Size(90, 25);
      btnPrint.Name = "btnPrint";

      btnClose.Location = new Point(106, 6);
      btnClose.Size = new Size(90, 25);
      btnClose.Name = "btnClose";
      btnClose.Text = "OK";
      btnClose.DialogResult = DialogResult.OK;

      panelButtons.Dock = DockStyle.Top;
      panelButtons.Height = 38;
      panelButtons.Controls.Add(btnPrint);
      panelButtons.Controls.Add(btnClose);

      panelPages.Dock = DockStyle.Fill;
      panelPages.AutoScroll = true;
      panelPages.FlowDirection = FlowDirection.TopDown;
      panelPages.WrapContents = false;
      panelPages.BackColor = SystemColors.ControlDark;

      AutoScaleMode = AutoScaleMode.None;
      CancelButton = btnClose;
      ClientSize = new Size(900, 800);
      Controls.Add(panelPages);
      Controls.Add(panelButtons);
      Name = "ReportPreviewDialog";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterScreen;
      ResumeLayout(false);
    }
  }
}
