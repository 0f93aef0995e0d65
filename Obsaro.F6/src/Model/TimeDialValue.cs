using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Bridges the formula engine to the time dial table.
    /// </summary>
    public class TimeDialValue
    {
        private TableRow m_oRow;
        private int m_iIndex;

        internal TimeDialValue(TableRow oRow, int iIndex)
        {
            m_oRow = oRow;
            m_iIndex = iIndex;
        }

        #region Properties
        public double Value
        {
            // Reads and writes go straight to the shared row, so there is no copy to keep in sync;
            // m_iIndex must be inside Values.
            get { return m_oRow.Values[m_iIndex]; }
            set { m_oRow.Values[m_iIndex] = value; }
        }
        #endregion
    }
}
