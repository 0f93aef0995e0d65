using System;
using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents data retrieved from PT Location tables.
    /// </summary>
    public class PtLocationData : LocationData
    {
        /// <summary>
        /// Gets or sets created user name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets timestamp of created user.
        /// </summary>
        public DateTime TimeStamp { get; set; }
            
        /// <summary>
        /// Create a new instance of PtLocationData object.
        /// </summary>
        public PtLocationData()
        {
            // The legacy database type is set before any row is read.
            SetLegacyDBType(ELegacyDb.PT);
        }

        /// <summary>
        /// Create a new instance of PtLocationData object.
        /// </summary>
        /// <param name="row">Data row</param>
        public PtLocationData(DataRow row)
        {
            // The type is set before loading, so the default names used during loading match the
            // PT database.
            SetLegacyDBType(ELegacyDb.PT);
            LoadFromDataRow(row);
        }

        /// <summary>
        /// Load data into class members from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        public override void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // get Location parameters first
                base.LoadFromDataRow(row);

                //replace null for default
                UserName = ReadOrReplaceRowString(row, 5, DefaultUserName, true);
                // Unlike the user name, the timestamp has no fallback value.
                TimeStamp = ReadRowDateTime(row, 6);
            }
        }        
    }
}
