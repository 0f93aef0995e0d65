/*
 * Holds one connection-table record tied to a test plan, loaded from a DataRow by fixed column
 * index 0 to 13 through the CommonBaseData helpers. Before a load, the numeric fields hold
 * Int32.MinValue and Double.MinValue rather than zero, and the string fields are empty.
 */
using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Object to represent the ConnectionTable Table object in the ProTesT database
    /// </summary>
    public class ConnectionTableData : CommonBaseData
    {
        private int _connectionTableId = Int32.MinValue;
        public int ConnectionTableId
        {
            get { return _connectionTableId; }
            set { _connectionTableId = value; }
        }

        private int _testPlanId = Int32.MinValue;
        public int TestPlanId
        {
            get { return _testPlanId; }
            set { _testPlanId = value; }
        }

        /// <summary>
        /// OrderNumber is a double read with ReadRowDouble, so ordering values need not be whole
        /// numbers.
        /// </summary>
        private double _orderNumber = Double.MinValue;
        public double OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        /// <summary>
        /// Filled from column 3 but has no public property, so code outside this class cannot read
        /// it.
        /// </summary>
        private string _sourceName = string.Empty;

        private string _high = string.Empty;
        public string High
        {
            get { return _high; }
            set { _high = value; }
        }

        private string _low = string.Empty;
        public string Low
        {
            get { return _low; }
            set { _low = value; }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _amplitude = string.Empty;
        public string Amplitude
        {
            get { return _amplitude; }
            set { _amplitude = value; }
        }

        private string _phase = string.Empty;
        public string Phase
        {
            get { return _phase; }
            set { _phase = value; }
        }

        private string _frequency = string.Empty;
        public string Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        private string _sense = string.Empty;
        public string Sense
        {
            get { return _sense; }
            set { _sense = value; }
        }

        private string _jumpers = string.Empty;
        public string Jumpers
        {
            get { return _jumpers; }
            set { _jumpers = value; }
        }

        private string _userName = string.Empty;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private DateTime _timeStamp = DateTime.MinValue;
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        /// <summary>
        /// There is no DataRow constructor; create the object and then call LoadFromDataRow.
        /// </summary>
        public ConnectionTableData() { }

        /// <summary>
        /// A null row leaves every field unchanged. Otherwise all fourteen columns are read in
        /// order, and the column layout of the row must match these indices exactly.
        /// </summary>
        public void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                _connectionTableId = ReadRowInt(row, 0);
                _testPlanId = ReadRowInt(row, 1);
                _orderNumber = ReadRowDouble(row, 2);
                _sourceName = ReadRowString(row, 3);
                _high = ReadRowString(row, 4);
                _low = ReadRowString(row, 5);
                _description = ReadRowString(row, 6);
                _amplitude = ReadRowString(row, 7);
                _phase = ReadRowString(row, 8);
                _frequency = ReadRowString(row, 9);
                _sense = ReadRowString(row, 10);
                _jumpers = ReadRowString(row, 11);
                // The user name in column 12 uses ReadOrReplaceRowString with DefaultUserName,
                // unlike the plain string columns before it.
                _userName = ReadOrReplaceRowString(row, 12, DefaultUserName, true);
                // The time stamp in column 13 is the last column read; before a load it stays
                // DateTime.MinValue.
                _timeStamp = ReadRowDateTime(row, 13);
            }
        }
    }
}
