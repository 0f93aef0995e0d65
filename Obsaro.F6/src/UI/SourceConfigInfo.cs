namespace Obsaro.F6.UI
{
    /// <summary>
    /// The choice behind one entry of a source's range menu: the source, the range (-1 for
    /// automatic), whether it is a transient range, and the range's description.
    /// </summary>
    public class SourceConfigInfo
    {
        private readonly int m_ixSource;
        private readonly int m_ixRange;
        private readonly bool m_bIsTransient;
        private readonly string m_sDescription;

        public SourceConfigInfo(int ixSource, int ixRange, bool bIsTransient, string sDescription)
        {
            m_ixSource = ixSource;
            m_ixRange = ixRange;
            m_bIsTransient = bIsTransient;
            m_sDescription = sDescription;
        }

        public int SourceIndex
        {
            get { return m_ixSource; }
        }

        public int RangeIndex
        {
            get { return m_ixRange; }
        }

        public bool IsTransient
        {
            get { return m_bIsTransient; }
        }

        public string Description
        {
            get { return m_sDescription; }
        }
    }
}
