/*
 * Loads rows from the ODBC database and turns each row of the first result table into a data
 * object: worksheet or generic function rows, test elements with their relay functions, constants,
 * and time dial points. Every method follows the same path. It builds a query string from integer
 * keys, runs it with ExecuteDataSet and rethrows any ObsaroException. It then wraps each row in
 * that type's constructor and adds it to a new list. No state is kept between calls, and a list is
 * returned even when the data set is null or has no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class F6tDbHelper
    {
        #region Worksheets

        /// <summary>
        /// Read Worksheets From Database
        /// </summary>
        /// <param name="relayOrTestDefId">Test Definition ID for Test Template or Relay ID for Generic</param>
        /// <param name="relayFunId">Relay Funciton ID</param>
        /// <param name="odbcDb">ODBC db</param>
        /// <param name="wsOrGeneric">Worksheet type (Worksheet or Generic Function)</param>
        /// <param name="iWSLevel">Worksheet Level</param>
        /// <returns>F6t WorksheetData List</returns>
        public static List<F6tWorksheetData> ReadF6tWroksheetFromDb(int relayOrTestDefId, int relayFunId, OdbcDb odbcDb, EWorksheetType wsOrGeneric, int iWSLevel)
        {
            // A new list is created per call, so callers get an empty list rather than null when
            // nothing matches.
            List<F6tWorksheetData> dataList = new List<F6tWorksheetData>();
            dataList.Clear();
            DataSet dataSet = null;
            string strQuery = String.Empty;
            try
            {
                // GenericFunction reads Generic_Functions keyed by relay and relay function. Every
                // other worksheet type reads Worksheet keyed by test definition and level, so
                // relayFunId is unused there and iWSLevel is unused for generic functions.
                if (wsOrGeneric == EWorksheetType.GenericFunction)
                {
                    strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Generic_Functions WHERE Relay_ID = {0} AND Relay_Fn_ID = {1} ", relayOrTestDefId, relayFunId);
                }
                else
                {
                    strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Worksheet WHERE Test_Definition_ID = {0} AND Ws_Level ={1} ", relayOrTestDefId, iWSLevel);
                }
                // Only ObsaroException is caught below; any other exception from the query also
                // propagates to the caller.
                dataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch(ObsaroException dex)
            {
                throw dex;
            }

            if (dataSet != null)
            {
                F6tWorksheetData data = null;
                // Only the first table of the data set is read, and indexing Tables[0] throws
                // IndexOutOfRangeException if the set holds no tables.
                DataTable table = dataSet.Tables[0];
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            data = null;
                            // The same worksheet type that chose the source table is handed to the
                            // constructor along with the row.
                            data = new F6tWorksheetData(row, wsOrGeneric);
                            if (data != null)
                            {
                                dataList.Add(data);
                            }
                        }
                    }
                }
            }
            return dataList;
        }
        #endregion

        #region TestElement
        /// <summary>
        /// Read Test Element Data From Database
        /// </summary>
        /// <param name="TestDefId">Test Definition ID</param>
        /// <param name="odbcDb">Odbc Database</param>
        /// <returns>List of F6T TestElementData</returns>

        public static List<TestElementData> ReadTestElementFromDb(int TestDefId, OdbcDb odbcDb)
        {
            List<TestElementData> dataList = new List<TestElementData>();
            dataList.Clear();
            DataSet dataSet = null;
            try
            {
                // The join pairs each test element with the relay function that shares its
                // Relay_Fn_ID, which supplies Relay_ID. DISTINCT drops rows that repeat across
                // every selected column.
                string strQuery = ConverterHelper.BuildFormattedString("SELECT DISTINCT Relay_Functions.Relay_ID ,Test_Elements.Relay_Fn_ID,Element_Id,Fault_Type,Function_Type,Function_Name"
                   + " FROM Test_Elements,Relay_Functions WHERE Relay_Functions.Relay_Fn_ID = Test_Elements.Relay_Fn_ID AND Test_Definition_ID = {0}", TestDefId);
                dataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException dex)
            {
                throw dex;
            }

            if (dataSet != null)
            {
                TestElementData data = null;
                DataTable table = dataSet.Tables[0];
                if (table != null)
                {
                    if (table.Rows.Count > 0)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            data = null;
                            // Each remaining row becomes one TestElementData in the order the
                            // query returned it.
                            data = new TestElementData(row);
                            if (data != null)
                            {
                                dataList.Add(data);
                            }
                        }
                    }
                }
            }
            return dataList;
        }
        #endregion

        #region Constants
        /// <summary>
        /// Read ConstantData From the Database
        /// </summary>
        /// <param name="charId">characteristic id</param>
        /// <param name="odbcDb">ODBC Database object</param>
        /// <returns>list of F6TConstantData</returns>

        public static List<F6tConstantData> ReadF6tConstantDataFromDb(int charId, OdbcDb odbcDb)
        {
            List<F6tConstantData> dataList = new List<F6tConstantData>();
            dataList.Clear();

            DataSet dataSet = null;
            try
            {
                // ORDER BY Constant_ID makes the returned list follow constant ID order.
                string strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Constants WHERE Char_Id = {0} ORDER BY Constant_ID", charId);
                dataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException dex)
            {
                throw dex;
            }

            string strTableName = String.Empty;
            if (dataSet != null)
            {

                DataTable table = dataSet.Tables[0];

                if (table != null)
                {
                    F6tConstantData data = null;
                    // There is no row count check here as in the two readers above; an empty table
                    // simply gives no iterations and an empty list.
                    foreach (DataRow row in table.Rows)
                    {
                        data = null;
                        data = new F6tConstantData(row);
                        if (data != null)
                        {
                            dataList.Add(data);
                        }
                    }
                }
            }

            return dataList;
        }

        #endregion

        #region TimeDial
        /// <summary>
        /// Reads Time Dial Data from the Database
        /// </summary>
        /// <param name="charId">Characteristic Id</param>
        /// <param name="odbcDb">Odbc Database object</param>
        /// <returns>List of F6tTimeDialData</returns>
        public static List<F6tTimeDialData> ReadF6tTimDailDataFromDb(int charId, OdbcDb odbcDb)
        {
            List<F6tTimeDialData> dataList = new List<F6tTimeDialData>();

            DataSet dataSet = null;
            try
            {
                // Rows come back sorted by Time_Dial and, within one time dial, by I_V_F_Value,
                // and the list keeps that order.
                string strQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Time_Dial WHERE  Char_Id = {0} ORDER BY Time_Dial,I_V_F_Value", charId);
                dataSet = odbcDb.ExecuteDataSet(strQuery);
            }
            catch (ObsaroException dex)
            {
                throw dex;
            }

            string strTableName = String.Empty;
            if (dataSet != null)
            {

                DataTable table = dataSet.Tables[0];

                if (table != null)
                {
                    F6tTimeDialData data = null;
                    foreach (DataRow row in table.Rows)
                    {
                        data = null;
                        data = new F6tTimeDialData(row);
                        if (data != null)
                        {
                            dataList.Add(data);
                        }
                    }
                }
            }

            return dataList;
        }
        #endregion
    }
}
