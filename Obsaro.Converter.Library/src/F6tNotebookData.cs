using System;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This calss contatin the properties of Notebook.
    /// </summary>
    public class F6tNotebookData : CommonBaseData
    {
        /// <summary>
        /// Initializes a new instance of the F6tNotebookData class.
        /// </summary>
        public F6tNotebookData(Int32 id, OdbcDb odbcDb, ELevel notebookLevel):base()
        {
            // This queries the database during construction; if no matching notebook exists, all
            // properties stay at their default values.
            this.LoadFromDataRow(id, odbcDb, notebookLevel);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the notebook id.
        /// </summary>
        public Int32 NotebookId { get; set; }
       
        /// <summary>
        /// Gets or sets the originator notes.
        /// </summary>
        public String OriginatorNotes { get; set; }

        /// <summary>
        /// Gets or sets the user notes.
        /// </summary>
        public String UserNotes { get; set; }

        /// <summary>
        /// Gets or sets the note book evaluation
        /// </summary>
        public String Eval { get; set; }
        #endregion

        #region Public Methods

         /// <summary>
        /// Loads notebook from data row.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="odbcDb">The odbc db.</param>
        /// <param name="notebookLevel">The notebook level.</param>
        public void LoadFromDataRow(Int32 id, OdbcDb odbcDb, ELevel notebookLevel)
        {
            DataSet dsRecord = null;
            // R_T_Type 0 selects notebooks at test level, and every other level is stored as 1.
            Int32 type = notebookLevel == ELevel.Test ? 0 : 1;
            try
            {
                String query = "SELECT * FROM Notebook WHERE R_T_Id = {0} AND R_T_Type = {1}";
                query = ConverterHelper.BuildFormattedString(query, id, type);
                dsRecord = odbcDb.ExecuteDataSet(query);
            }
            catch (ObsaroException e)
            {
                // Rethrowing with "throw e" resets the stack trace to this method.
                throw e;
            }
            if (dsRecord != null)
            {
                DataTable dtRecord = dsRecord.Tables[0];
                if (dtRecord != null && dtRecord.Rows.Count > 0)
                {
                    // Only the first matching notebook is used; any further rows are ignored.
                    this.ReadFromDataRow(dtRecord.Rows[0]);
                }
            }
        }

        /// <summary>
        /// Reads result from data row.
        /// </summary>
        /// <param name="row">The row.</param>
        private void ReadFromDataRow(DataRow row)
        {
            Int32 iEval = 0;
            if (row != null)
            {
                /*
                0 id
                1 R_T_Id
                2 R_T_Type
                3 R_T_Name
                4 Originator_Notes
                5 User_Notes
                6 Share_Level
                7 Eval
                8 Time_Modified
                */
                this.NotebookId = ReadRowInt(row, 0);
                this.OriginatorNotes = ReadRowString(row, 4);
                this.UserNotes = ReadRowString(row, 5);
                // An empty evaluation cell is treated as 0 before it is parsed as a byte, so blank
                // cells are not converted.
                iEval = ReadRowString(row, 7) == string.Empty ? 0 : ReadRowByte(row, 7);
                // 1 means Pass and 2 means Fail; any other code gives an empty string.
                this.Eval = iEval == 1 ? "Pass" : ((iEval == 2) ? "Fail" : string.Empty);
            }
        }
        #endregion
    }
}
