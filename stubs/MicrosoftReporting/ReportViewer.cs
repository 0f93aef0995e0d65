// Stand-in for Microsoft.Reporting.WinForms.ReportViewer: a control that renders its LocalReport to page images
// and shows them one under the other in a scrolling panel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
  public class ReportViewer : UserControl
  {
    private readonly LocalReport m_oLocalReport = new LocalReport();
    private readonly FlowLayoutPanel m_oPages;
    private readonly Label m_oMessage;

    public ReportViewer()
    {
      m_oPages = new FlowLayoutPanel
      {
        Dock = DockStyle.Fill,
        AutoScroll = true,
        FlowDirection = FlowDirection.TopDown,
        WrapContents = false,
        BackColor = SystemColors.ControlDark
      };
      m_oMessage = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 0, ForeColor = Color.DarkRed };
      Controls.Add(m_oPages);
      Controls.Add(m_oMessage);
      ShowParameterPrompts = true;
    }

    public LocalReport LocalReport { get { return m_oLocalReport; } }

    /// <summary>
    /// This value is only stored; this stub shows no parameter prompt area, unlike the report
    /// viewer.
    /// </summary>
    public bool ShowParameterPrompts { get; set; }

    public int PageCount { get { return m_oPages.Controls.Count; } }

    public event EventHandler RenderingComplete;

    /// <summary>
    /// A failure to render is shown in the viewer, as the report viewer does, instead of being thrown.
    /// </summary>
    public void RefreshReport()
    {
      foreach (Control c in m_oPages.Controls)
        ((PictureBox)c).Image.Dispose();
      m_oPages.Controls.Clear();
      m_oMessage.Height = 0;
      try
      {
        var cStreams = new List<MemoryStream>();
        Warning[] aoWarnings;
        // Rendering is synchronous here, so RenderingComplete fires before RefreshReport returns.
        // The report viewer processes in the background and raises the event later.
        m_oLocalReport.Render("IMAGE", null, (name, ext, enc, mime, seek) =>
        {
          var oStream = new MemoryStream();
          cStreams.Add(oStream);
          return oStream;
        }, out aoWarnings);
        foreach (MemoryStream oStream in cStreams)
        {
          oStream.Position = 0;
          Image oImage = Image.FromStream(oStream);
          m_oPages.Controls.Add(new PictureBox { Image = oImage, Size = oImage.Size, Margin = new Padding(10) });
        }
      }
      catch (Exception ex)
      {
        m_oMessage.Text = ex.Message;
        m_oMessage.Height = 40;
      }
      EventHandler handler = RenderingComplete;
      if (handler != null)
        handler(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        m_oLocalReport.Dispose();
      base.Dispose(disposing);
    }
  }
}
