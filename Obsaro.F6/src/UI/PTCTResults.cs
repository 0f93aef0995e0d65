using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Shows the PT/CT result of a test's first point: the signal and power tables that
    /// ResultInfoPTCT writes out.
    /// </summary>
    public class PTCTResults : UserControl
    {
        private readonly TextBox m_oText = new TextBox();

        public PTCTResults()
        {
            m_oText.Multiline = true;
            m_oText.ReadOnly = true;
            m_oText.ScrollBars = ScrollBars.Both;
            m_oText.WordWrap = false;
            m_oText.Dock = DockStyle.Fill;
            m_oText.Font = new Font(FontFamily.GenericMonospace, 9F);
            Controls.Add(m_oText);
        }

        public bool IsHistory { get; set; }

        public void ResyncResults(PTCTBase oTest, ResultInfoPTCT oResult)
        {
            m_oText.Text = oResult != null ? oResult.ToString() : string.Empty;
        }
    }
}
