using System;
using System.Data;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Represents data retrieved from Location tables.
    /// </summary>
    public abstract class LocationData : CommonBaseData
    {
        /// <summary>
        /// Gets or sets Location Id.
        /// </summary>
        public int LocationId { get; set; }

        /// <summary>
        /// Gets or sets Parent Location Id.
        /// </summary>
        public int ParentLocationId { get; set; }

        /// <summary>
        /// Gets or sets Level.
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets order number.
        /// </summary>
        public double OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets Location name.
        /// </summary>
        public string LocationName { get; set; }
        
        /// <summary>
        /// Create a new instance of LocationData object.
        /// </summary>
        public LocationData() { }

        /// <summary>
        /// Create a new instance of LocationData object.
        /// </summary>
        /// <param name="row">Data row</param>
        public LocationData(DataRow row) { }

        /// <summary>
        /// Load data into class members from DataRow.
        /// </summary>
        /// <param name="row">Data Row</param>
        public virtual void LoadFromDataRow(DataRow row)
        {
            // Columns 0 to 4 are shared by every location table. Derived classes read their extra
            // columns from index 5 onward.
            if (row != null)
            {
                LocationId = ReadRowInt(row, 0);
                ParentLocationId = ReadRowInt(row, 1);
                Level = ReadRowInt(row, 2);
                OrderNumber = ReadRowDouble(row, 3);

                // Name if it is present, otherwise the default.
                LocationName = ReadOrReplaceRowString(row, 4, DefaultLocationName, true);
            }
        }
    }    
}
