using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.Util
{
    /// <summary>
    /// Holds a two-dimensional array for XmlSerializer, which cannot write T[,]: the owner shows the
    /// array and, for XML, a list of rows. Whichever view was used last holds the data.
    /// </summary>
    public class TwoDimensionalArraySerializer<T>
    {
        /// <summary>
        /// One row of the array.
        /// </summary>
        public class ArrayRow
        {
            [XmlElement("value")]
            public List<T> Values { get; set; }

            public ArrayRow()
            {
                Values = new List<T>();
            }
        }

        private T[,] m_aArray;
        private readonly List<ArrayRow> m_cRows = new List<ArrayRow>();

        public T[,] Array
        {
            get
            {
                // Rows read from XML are brought into the array on first use.
                if (m_aArray == null && m_cRows.Count > 0)
                {
                    int iCols = 0;
                    foreach (ArrayRow oRow in m_cRows)
                    {
                        iCols = System.Math.Max(iCols, oRow.Values.Count);
                    }
                    m_aArray = new T[m_cRows.Count, iCols];
                    for (int i = 0; i < m_cRows.Count; i++)
                    {
                        for (int j = 0; j < m_cRows[i].Values.Count; j++)
                        {
                            m_aArray[i, j] = m_cRows[i].Values[j];
                        }
                    }
                }
                return m_aArray;
            }
            set
            {
                m_aArray = value;
                m_cRows.Clear();
            }
        }

        /// <summary>
        /// The rows of the array. XmlSerializer reads them to write, and adds to them in place when
        /// it reads, so the array is rebuilt from them on its next use.
        /// </summary>
        public List<ArrayRow> Rows
        {
            get
            {
                if (m_aArray != null)
                {
                    m_cRows.Clear();
                    for (int i = 0; i < m_aArray.GetLength(0); i++)
                    {
                        ArrayRow oRow = new ArrayRow();
                        for (int j = 0; j < m_aArray.GetLength(1); j++)
                        {
                            oRow.Values.Add(m_aArray[i, j]);
                        }
                        m_cRows.Add(oRow);
                    }
                    m_aArray = null;
                }
                return m_cRows;
            }
        }
    }
}
