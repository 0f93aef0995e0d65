using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// A small box with a progress bar shown over the main form while a long signal edit runs.
    /// </summary>
    public class SimpleProgress : Form
    {
        private ProgressBar m_oProgressBar;

        public SimpleProgress()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(300, 60);
            m_oProgressBar = new ProgressBar();
            m_oProgressBar.Bounds = new Rectangle(8, 8, 276, 20);
            Controls.Add(m_oProgressBar);
        }

        public ProgressBar ProgressControl
        {
            get { return m_oProgressBar; }
        }
    }
}
