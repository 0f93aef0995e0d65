namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// A set of signals laid over the plot on their own X axis. Signals of a hidden overlay are not
    /// drawn.
    /// </summary>
    public class OverlayInfo
    {
        private object m_oSource;
        private bool m_bIsVisible = true;

        public OverlayInfo(object oSource)
        {
            m_oSource = oSource;
        }

        public object Source { get { return m_oSource; } }

        public string ID { get; set; }
        public string TerseID { get; set; }
        public XAxisInfo XAxisInfo { get; set; }
        public bool IsCloseEnabled { get; set; } = true;

        public bool IsVisible
        {
            get { return m_bIsVisible; }
            set { m_bIsVisible = value; }
        }
    }
}
