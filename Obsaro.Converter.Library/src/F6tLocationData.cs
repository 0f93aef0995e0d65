using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents data retrieved from F6t Location tables.
    /// </summary>
    public class F6tLocationData : LocationData
    {
        /// <summary>
        /// Gets or sets Asset Number.
        /// </summary>
        public string AssetNumber { get; set; }
    
        /// <summary>
        /// Create a new instance of F6tLocationData object.
        /// </summary>
        public F6tLocationData()
        {
            // The legacy database type is set before any row is read.
            SetLegacyDBType(ELegacyDb.F6);
        }

        /// <summary>
        /// Create a new instance of F6tLocationData object.
        /// </summary>
        /// <param name="row">Data row</param>
        public F6tLocationData(DataRow row)
        {
            // The type is set before loading, so the default location name used in the base loader
            // matches this database.
            SetLegacyDBType(ELegacyDb.F6);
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
                // Column 5 holds the asset number here, while in the PT table the same position
                // holds the user name.
                AssetNumber = ReadRowString(row, 5);
            }
        }
    }
}
