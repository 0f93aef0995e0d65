/*
 * Wraps one ODBC connection whose connection string is fixed at construction. OpenDbConnection
 * builds and opens a fresh connection. Each Execute method then creates its own command on
 * whatever connection the field holds at call time and records it in _dbCommand, so GetCmdText
 * reports the last SQL sent. Failures come back as ObsaroException with the SQL text or a driver
 * error list as the message and the original exception inside. CommonBase supplies
 * GetResourceText.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Text;
using System.Data.OleDb;

namespace Obsaro.ProTesT.Common
{
    public class OdbcDb : CommonBase
    {
        #region Private Member Variables

        /// <summary>
        /// Replaced on every OpenDbConnection; it can also be swapped through DbConnection, and the
        /// Execute methods use whichever object it holds when they run.
        /// </summary>
        private OdbcConnection _dbConnection;
        /// <summary>
        /// Keeps the most recent command after that command is disposed; only its CommandText is
        /// read afterwards.
        /// </summary>
        private OdbcCommand _dbCommand;
        private string _connectionString = string.Empty;

        #endregion

        #region Class Constructor

        /// <summary>
        /// Only stores the string; nothing is checked or opened here, so a bad string surfaces only
        /// when OpenDbConnection runs.
        /// </summary>
        public OdbcDb(string connectionString)
        {
            _connectionString = connectionString;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The setter replaces the connection without closing the previous one; the next
        /// OpenDbConnection disposes whatever object is held here.
        /// </summary>
        public OdbcConnection DbConnection
        {
            get { return _dbConnection; }
            set { _dbConnection = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Puts the resource header first, then each driver error on its own line. Two driver
        /// errors give header + "\n" + first + "\n" + second.
        /// </summary>
        private string GetOdbcExceptionMsg(OdbcException ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GetResourceText("msgOdbcError"));

            for (int i = 0; i < ex.Errors.Count; i++)
            {
                sb.AppendFormat("\n{0}", ex.Errors[i].ToString());
            }

            return sb.ToString();
        }
        #endregion

        # region Public Methods

        /// <summary>
        /// Only OdbcException is translated into ObsaroException; any other exception from
        /// construction or Open propagates unchanged.
        /// </summary>
        public void OpenDbConnection()
        {

            try
            {
                // Close connection first (just to be safe)
                if (DbConnection != null)
                    DbConnection.Dispose();

                _dbConnection = new OdbcConnection(_connectionString);


                // ConnectionTimeout is in seconds and only governs opening, so it has to be set
                // before Open.
                _dbConnection.ConnectionTimeout = 100;
                DbConnection.Open();
            }
            catch (OdbcException ex)
            {
                throw new ObsaroException(GetOdbcExceptionMsg(ex), ex);
            }
        }

        /// <summary>
        /// Does nothing when no connection exists or it is already closed. Afterwards the field
        /// still points at the disposed object until the next OpenDbConnection replaces it.
        /// </summary>
        public void CloseDbConnection()
        {
            if (DbConnection != null && DbConnection.State != ConnectionState.Closed)
            {
                DbConnection.Close();
                DbConnection.Dispose();
            }
        }

        /// <summary>
        /// Empty before any Execute call. Because each Execute method assigns _dbCommand before
        /// running the SQL, this also returns the text of a statement that failed.
        /// </summary>
        public string GetCmdText()
        {
            if (_dbCommand == null)
                return string.Empty;

            return _dbCommand.CommandText;
        }

        /// <summary>
        /// DataAdapter.Fill opens a closed connection itself and restores the closed state
        /// afterwards. The connection object must exist, though, or the failure is wrapped like any
        /// other.
        /// </summary>
        public DataSet ExecuteDataSet(string sql)
        {
            // declare command, adapter, and dataset objects
            DataSet ds = null;
            OdbcCommand dbCommand = null;
            OdbcDataAdapter dbAdapter = null;

            try
            {
                // run select statement
                dbCommand = new OdbcCommand(sql);
                dbCommand.Connection = _dbConnection;
                dbCommand.CommandType = System.Data.CommandType.Text;

                // store command object in private member to allow access
                // before going out of scope
                _dbCommand = dbCommand;
                dbAdapter = new OdbcDataAdapter();
                dbAdapter.SelectCommand = dbCommand;
                ds = new DataSet();
                // Each result set returned by the SQL becomes its own table, named Table, Table1
                // and so on.
                dbAdapter.Fill(ds);
            }
            catch (Exception ex)
            {
                // Every exception type is wrapped, with the SQL text as the message and the
                // original as the inner exception.
                throw new ObsaroException(sql, ex);
            }
            finally
            {
                dbCommand.Dispose();
                if (dbAdapter != null)
                    dbAdapter.Dispose();
            }

            return ds;
        }

        /// <summary>
        /// Returns the first column of the first row, null when there are no rows, and DBNull.Value
        /// when that cell is a database null. The connection must already be open.
        /// </summary>
        public Object ExecuteScalar(string sql)
        {
            OdbcCommand dbCommand = null;
            Object value = null;

            try
            {
                // run sql statement
                dbCommand = new OdbcCommand(sql);
                dbCommand.Connection = _dbConnection;

                // store command object in private member to allow access
                // before going out of scope
                _dbCommand = dbCommand;
                value = dbCommand.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new ObsaroException(sql, ex);
            }
            finally
            {
                dbCommand.Dispose();
            }

            return value;
        }

        /// <summary>
        /// The caller owns the returned reader and must close it. CommandBehavior.Default leaves
        /// the connection open when the reader closes, and the connection must stay open while
        /// reading.
        /// </summary>
        public OdbcDataReader ExecuteReader(string sql)
        {
            // declare command and reader objects
            OdbcDataReader dr = null;
            OdbcCommand dbCommand = null;

            try
            {
                // run select statement
                dbCommand = new OdbcCommand(sql);
                dbCommand.Connection = _dbConnection;
                dbCommand.CommandType = System.Data.CommandType.Text;

                // run query
                _dbCommand = dbCommand;
                dr = dbCommand.ExecuteReader(CommandBehavior.Default);
            }
            catch (Exception ex)
            {
                throw new ObsaroException(sql, ex);
            }
            finally
            {
                dbCommand.Dispose();
            }

            return dr;
        }

        /// <summary>
        /// SequentialAccess makes the caller read columns in order and lets large values be
        /// streamed in pieces; going back to an earlier column after reading a later one fails.
        /// </summary>
        public OdbcDataReader ExecuteLobReader(string sql)
        {
            // declare command and reader objects
            OdbcDataReader dr = null;
            OdbcCommand dbCommand = null;

            try
            {
                // run select statement
                dbCommand = new OdbcCommand(sql);
                dbCommand.Connection = _dbConnection;
                dbCommand.CommandType = System.Data.CommandType.Text;

                // run query
                _dbCommand = dbCommand;
                dr = dbCommand.ExecuteReader(CommandBehavior.SequentialAccess);
            }
            catch (Exception ex)
            {
                throw new ObsaroException(sql, ex);
            }
            finally
            {
                dbCommand.Dispose();
            }

            return dr;
        }
        #endregion
    }
}
