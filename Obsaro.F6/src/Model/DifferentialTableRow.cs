using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// One row of a differential characteristic table.
	/// </summary>
	public class DifferentialTableRow
	{
		List<double>	m_cValues	= new List<double>();

		/// <summary>
		/// Default constructor required to deserialize.
		/// </summary>
		public DifferentialTableRow()
		{
		}

		/// <summary>
		/// Create a new row with the specified number of columns.  Columns will be initialized to zero.
		/// </summary>
		/// <param name="icCols"></param>
		public DifferentialTableRow( int icCols )
		{
			// A new double array is all zeros, so the row starts with icCols zero values; for
			// example 3 gives 0, 0, 0.
			m_cValues.AddRange( new double[ icCols ] );
        }

        /// <summary>
        /// Values of this row.
        /// </summary>
        [XmlArray( "values" )]
        [XmlArrayItem("v")]
        public List<double> Values
        {
            // Get only: the serializer fills this existing list in place, so it must never be
            // null.
            get { return m_cValues; }
        }
    }
}
