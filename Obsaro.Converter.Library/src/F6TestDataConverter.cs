using System;
using System.Collections.Generic;
using System.Data.Odbc;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class F6TestDataConverter : DataConverter
    {
        /// <summary>
        /// F6TestDataConverter method is the Constructor for F6Test Converter
        /// </summary>
        public F6TestDataConverter()
        {
            SetLegacyDBType(ELegacyDb.F6TestMDB);
        }

        #region Protected Method

        /// <summary>
        /// CheckDbVersion will call the specific version of the database reader
        /// </summary>
        protected override bool CheckDbVersion()
        {
            bool result = false;
            string version = string.Empty; 
            // The version string is expected as at least three dot-separated parts; the third part
            // is the schema number.
            object oMdbVersion = ConverterOdbcDb.ExecuteScalar("SELECT Version_No FROM Version_Master");

            if (oMdbVersion != null)
            {
                version = (string)oMdbVersion;
                char[] separator = new char[] { '.' };
                string[] splitVersion = version.Split(separator);

                // For example, "4.0.83" gives schema 83. A string with fewer than three parts
                // throws here, and a non-numeric third part fails to convert.
                DbSchemaVersion = Convert.ToInt32(splitVersion[2]);

                // version 3.11 14,720 TO obsidian MDB schema version 77
                // version 3.12 15,218 schema version 82
                // version 4.0  16,271 schema version 83
                if (DbSchemaVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_3_12 && !IsUnsupportedDbVersion())
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// IsUnsupportedDbVersion reports that no database version is unsupported
        /// </summary>
        protected override bool IsUnsupportedDbVersion()
        {
            // Always false, so the schema number alone decides whether the database is accepted.
            return false;
        }

        /// <summary>
        /// SetRelaySqlStatement set the sql statement for retrieving all the relays
        /// </summary>
        protected override string SetRelaySqlStatement()
        {
            String sqlString = String.Empty;

            sqlString = "SELECT * FROM Relay";

            return sqlString;
        }
        /// <summary>
        /// GetLocationPath get the location path for all the relays
        /// </summary>
        public override List<ParentPath> GetLocationPath()
        {
            List<ParentPath> locationPaths = new List<ParentPath>();

            SetDbConnectionString(DbFilename, false);

            // The false argument picks the MDB handling; it must match the flag passed to
            // SetDbConnectionString.
            GetDeepestLocationPaths(locationPaths, false);  //different between mdb and access2007

            return locationPaths;
        }

        #endregion
    }
}
