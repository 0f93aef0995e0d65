/*
 * Copies one row of sampled-values output parameters into typed properties, reading each value by
 * column position when the object is constructed. Columns 0 and 2 to 19 are read and column 1 is
 * skipped, so the row must list its columns in that fixed order and have at least 20 of them.
 */
using System;
using System.Data;
using System.Linq;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// SVParameterData class encapsulates the sv parameter data 
    /// </summary>
    internal class SVParameterData : CommonBaseData
    {
        #region Constructor

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="row">row data</param>
        public SVParameterData(DataRow row)
        {
            ReadFromDataRow(row);
        }
        #endregion

        #region Public Property Methods
        public int SVParameterId
        {
            get;
            set;
        }

        public int SVChannelId
        {
            get;
            set;
        }

        public string LDName
        {
            get;
            set;
        }

        public string LDNameNo
        {
            get;
            set;
        }

        public string MACAddress
        {
            get;
            set;
        }

        public string AppID
        {
            get;
            set;
        }

        public string VLanId
        {
            get;
            set;
        }

        public byte VLanType
        {
            get;
            set;
        }

        public string VLanPriority
        {
            get;
            set;
        }

        public string[] Quality
        {
            get;
            set;
        }

        public bool SimulationTestSet
        {
            get;
            set;
        }

        public byte SynchOption
        {
            get;
            set;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// ReadFromDataRow method reads the sv output parameter data from the data row.
        /// </summary>
        /// <param name="row">data row</param>
        private void ReadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // A null row leaves every property at its default, with Quality as null; otherwise
                // Quality always holds eight entries taken from columns 10 to 17.
                Quality = new string[8];

                SVParameterId = ReadRowInt(row, 0);
                SVChannelId = ReadRowInt(row, 2);
                LDName = ReadRowString(row, 3);
                LDNameNo = ReadRowString(row, 4);
                MACAddress = ReadRowString(row, 5);
                AppID = ReadRowString(row, 6);
                // An empty VLAN id becomes "0"; any other text, such as "100", is kept as read.
                VLanId = ReadRowString(row, 7) == string.Empty ? "0" : ReadRowString(row,7);
                VLanType = ReadRowByte(row, 8);
                VLanPriority = ReadRowString(row, 9);
                Quality[0] = ReadRowString(row, 10);
                Quality[1] = ReadRowString(row, 11);
                Quality[2] = ReadRowString(row, 12);
                Quality[3] = ReadRowString(row, 13);
                Quality[4] = ReadRowString(row, 14);
                Quality[5] = ReadRowString(row, 15);
                Quality[6] = ReadRowString(row, 16);
                Quality[7] = ReadRowString(row, 17);
                // Only a byte of exactly 1 sets the flag; 0, 2 or any other value gives false.
                SimulationTestSet = ReadRowByte(row, 18) == 1 ? true : false;
                SynchOption = ReadRowByte(row, 19);
            }
        }

        #endregion
    }
}
