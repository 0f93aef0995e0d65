using System;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using Obsaro.ProTesT.Common;
using System.IO;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// A file attached to a notebook. The name and dates are filled only when the stored path
    /// exists on this machine.
    /// </summary>
    public class F6tNotebookFileData : CommonBaseData
    {
        /// <summary>
        /// Initializes a new instance of the F6tNotebookFileData class.
        /// </summary>
        public F6tNotebookFileData(DataRow row)
            : base()
        {
            // All fields are filled from the row during construction; a null row leaves every
            // property at its default value.
            this.LoadFromDataRow(row);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the Notebook Referenced File Path.
        /// </summary>
        public String FilePath { get; set; }

        /// <summary>
        /// Gets or sets the Notebook Refrenced File Name.
        /// </summary>
        public String FileName { get; set; }

        /// <summary>
        /// Gets or sets the Notebook refrenced file created date.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets the Notebook refrenced file modified date.
        /// </summary>
        public DateTime ModifiedDate { get; set; }        
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads notebook file from data row.
        /// </summary>
        /// <param name="row">The row.</param>
        private void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                /*
                 0 id
                 1 File_Path
                 * */

                this.FilePath = ReadRowString(row, 1);
                // For a missing file, FilePath is still kept while FileName stays null and both
                // dates stay at DateTime.MinValue.
                if (File.Exists(this.FilePath))
                {
                    this.FileName = Path.GetFileName(this.FilePath);
                    // Both timestamps are taken in UTC, so they do not depend on the local time
                    // zone of the machine doing the conversion.
                    this.CreatedDate = File.GetCreationTimeUtc(FilePath);
                    this.ModifiedDate = File.GetLastWriteTimeUtc(FilePath);
                }
            }            
        }
        #endregion
    }
}
