/*
 * Reads one tested-zone row: column 0 gives the zone name and column 1 a fault code, where 0 is
 * Ground, 1 is Phase and 2 is All. Any other code leaves FaultType at its default, and a null row
 * leaves both properties unset.
 */
using System;
using System.Xml.XPath;
using System.Data;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class F6tTestedZoneData : F6tDbData
    {
        #region Public Constructors

        public F6tTestedZoneData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        #endregion Public Constructors

        #region Public Properties

        public EFaultType FaultType
        {
            get; set;
        }

        public string ZoneName
        {
            get; set;
        }

        #endregion Public Properties

        #region Private Methods

        private void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                ZoneName = ReadRowString(row, 0);

                switch (ReadRowByte(row, 1))
                {
                    case 0:
                        FaultType = EFaultType.Ground;
                        break;
                    case 1:
                        FaultType = EFaultType.Phase;
                        break;
                    case 2:
                        FaultType = EFaultType.All;
                        break;
                }
            }

        }

        #endregion Private Methods
    }
}
