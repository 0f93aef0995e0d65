/*
 * Provides the connection-string setup and the open and close steps shared by database converters.
 * A subclass first calls SetDbConnectionString, which picks an ODBC driver from the legacy
 * database kind, then calls OpenConnectionToDb, which reports failure through its return value and
 * ErrorString rather than throwing, and finally calls CloseConnectionToDb.
 */
using System;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class CommonOdbcDb : ConverterBase
    {
        protected OdbcDb _odbcDb;
        protected string _dbConnectionString = string.Empty;

        public CommonOdbcDb()
        {
        }

        public string DbConnectionString
        {
            get { return _dbConnectionString; }
            set { _dbConnectionString = value; }
        }

        public OdbcDb ConverterOdbcDb
        {
            set { _odbcDb = value; }
            get { return _odbcDb; }
        }

        public string ErrorString { get; set; }

        /// <summary>
        /// The Protest database kind uses a SQL Anywhere driver: version 12 with a START clause
        /// that names the engine executable found by SybaseHelper, or the 5.0 driver otherwise.
        /// Every other kind uses the Access .mdb driver, and bSetToSybase12 is ignored for it.
        /// </summary>
        protected virtual void SetDbConnectionString(string dbFile, bool bSetToSybase12)
        {
            if (m_eLegacyDb == ELegacyDb.Protest)
            {
                var cSybase12Add = ";START=" + SybaseHelper.GetSybase12BinFolder() + "\\dbeng12.exe -qi";
                if (bSetToSybase12)
                {
                    _dbConnectionString =
                        "Driver={SQL Anywhere 12};" +
                        "uid=dba;pwd=sql;" +
                        "databasefile=" + dbFile +
                        cSybase12Add
                        ;
                }
                else
                {
                    _dbConnectionString =
                            "Driver={Sybase SQL Anywhere 5.0};" + "uid=dba;pwd=sql;" + "databasefile=" + dbFile;
                }
            }
            else
            {
                _dbConnectionString =
                    "Driver={Microsoft Access Driver (*.mdb)};uid=admin;pwd=OBSARO;dbq=" + dbFile;
            }
        }

        /// <summary>
        /// Each call creates a new OdbcDb from the current connection string, so a connection
        /// string must be set first. Any exception is caught and its text is stored in ErrorString,
        /// and the method returns false. On success ErrorString is cleared.
        /// </summary>
        protected bool OpenConnectionToDb()
        {
            bool isSuccessful = true;
            try
            {
                _odbcDb = new OdbcDb(_dbConnectionString);
                _odbcDb.OpenDbConnection();
                ErrorString = string.Empty;
            }
            catch (Exception exc)
            {
                ErrorString = exc.ToString();
                isSuccessful = false;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Setting the field to null makes a second call do nothing.
        /// </summary>
        protected void CloseConnectionToDb()
        {
            if (_odbcDb != null)
            {
                _odbcDb.CloseDbConnection();
                _odbcDb = null;
            }
        }
    }
}
