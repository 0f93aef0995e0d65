using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model.Comtrade;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Read-only box with the header of a COMTRADE record: station, device, times, sampling and
    /// the texts of its .hdr/.inf files.
    /// </summary>
    public class ComtradeFileDetails : Form
    {
        private TextBox m_oText;

        private ComtradeFileDetails(ComtradeHeader oHeader)
        {
            Text = SR.ComtradeFileDetails_Caption;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(480, 400);
            m_oText = new TextBox();
            m_oText.Multiline = true;
            m_oText.ReadOnly = true;
            m_oText.ScrollBars = ScrollBars.Both;
            m_oText.WordWrap = false;
            m_oText.Dock = DockStyle.Fill;
            m_oText.Text = DetailsText(oHeader);
            Controls.Add(m_oText);
        }

        private static string DetailsText(ComtradeHeader oHeader)
        {
            StringBuilder oText = new StringBuilder();
            oText.AppendLine(SR.ComtradeFileDetails_Station(oHeader.StationName, oHeader.RecordingDevice));
            oText.AppendLine(SR.ComtradeFileDetails_Version(oHeader.ComtradeVersion, oHeader.LineFrequency));
            oText.AppendLine(SR.ComtradeFileDetails_FirstSample(oHeader.FirstSampleDateTimeComposite));
            oText.AppendLine(SR.ComtradeFileDetails_Trigger(oHeader.TriggerDateTimeComposite));
            oText.AppendLine(SR.ComtradeFileDetails_Samples(oHeader.SampleCount, oHeader.TotalDuration));
            foreach (ComtradeSampleRate oRate in oHeader.ComtradeSampleRates)
                oText.AppendLine(SR.ComtradeFileDetails_Rate(oRate.Rate, oRate.EndSample));
            if (!string.IsNullOrEmpty(oHeader.HeaderText))
                oText.AppendLine().AppendLine(oHeader.HeaderText);
            if (!string.IsNullOrEmpty(oHeader.InfoText))
                oText.AppendLine().AppendLine(oHeader.InfoText);
            return oText.ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        public static void Show(Control oOwner, ComtradeHeader oHeader, DispatcherBase oDispatcher)
        {
            using (ComtradeFileDetails oDlg = new ComtradeFileDetails(oHeader))
            {
                oDlg.ShowDialog(oOwner != null ? (IWin32Window)oOwner : oDispatcher.MainForm);
            }
        }
    }
}
