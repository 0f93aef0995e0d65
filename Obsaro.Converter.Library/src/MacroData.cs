/*
 * Loads the settings of one macro, either from an ODBC database or from an XML element, into
 * MacroData (rows of ProTesT.Macro filtered by Test_Id) or SummaryMacroData (rows of
 * ProTesT.Macro_Summary filtered by Test_Result_Id). On the database path, a first DataRow
 * supplies an id at column 0 and an action-condition length at column 1. That length sets
 * ActionConditionCount, SetSqlStatement builds the matching select, OdbcDb runs it, and the first
 * returned row is read column by column through the shared Idx cursor. MacroDataBase reads the
 * middle columns between each class's own. The XML path reads the same values by name, so the
 * order of reads does not matter there.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class MacroData : MacroDataBase
    {
        /// <summary>
        /// Each field starts at its type's MinValue or an empty string, and keeps that value until
        /// a load assigns it.
        /// </summary>
        private int _macroId = int.MinValue;
        private int _testId = int.MinValue;
        private double _orderNumber = double.MinValue;
        private string _userName = string.Empty;
        private DateTime _timeStamp = DateTime.MinValue;

        #region Construction / Loading

        /// <summary>
        /// _testId is stored before loading because LoadFromDataRow formats the detail query with
        /// it. The row passed in only has to carry the macro id at column 0 and the
        /// action-condition length at column 1.
        /// </summary>
        public MacroData(DataRow row, int testId, OdbcDb odbcDb)
        {
            _testId = testId;
            LoadFromDataRow(row, odbcDb);
        }

        /// <summary>
        /// The testId argument does not survive the load: ReadFromXml always assigns _testId from
        /// the element's testId value.
        /// </summary>
        public MacroData(XmlElement oMacroElement, int testId)
        {
            _testId = testId;
            LoadFromXml(oMacroElement);
        }
        #endregion

        #region Public Properties

        public int MacroId
        {
            get { return _macroId; }
            set { _macroId = value; }
        }

        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }

        public double OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Works in two steps. It takes the id and the action-condition length from the given row,
        /// then runs a second query for the full record and hands its first row to ReadFromDataRow.
        /// A null row leaves every field as it was.
        /// </summary>
        public void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            if (row != null)
            {
                //MacroId
                _macroId = ReadRowInt(row, 0);

                //Actions/Conditions
                ActionConditionLength = ReadRowIntSetZero(row, 1);
                // A length above 200 selects the segmented query. For example, 201 / 200
                // + 1 = 2 segments. Every other length, including 0, uses
                // one segment.
                if (ActionConditionLength > 200)
                {
                    // A length of 450 gives 450 / 200 + 1 = 3, because the division is integer
                    // division.
                    ActionConditionCount = (ActionConditionLength / 200) + 1;
                }
                else
                {
                    ActionConditionCount = 1;
                }

                // SetSqlStatement must run after ActionConditionCount is set, because it picks the
                // column list from that count.
                SetSqlStatement();

                // Both branches of SetSqlStatement assign a non-empty statement, so this test
                // passes whenever SetSqlStatement has just run.
                if (SqlStatement.Length > 0)
                {
                    DataSet ds = null;
                    // The statement ends in "Test_Id = {0}" and goes to BuildFormattedString with
                    // _testId, so the test id has to be set before this method is called.
                    string sqlStatement = ConverterHelper.BuildFormattedString(SqlStatement, _testId);
                    ds = odbcDb.ExecuteDataSet(sqlStatement);

                    if (ds != null)
                    {
                        // Only the first table and its first row are used. If the query returns no
                        // row, all fields except _macroId and the action-condition values keep
                        // what they held before.
                        DataTable tbl = ds.Tables[0];
                        if (tbl != null && tbl.Rows.Count > 0)
                        {
                            // ReadFromDataRow replaces _macroId and _testId with the values in the
                            // fetched row.
                            ReadFromDataRow(tbl.Rows[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No query runs on this path; ReadFromXml takes every value, including macroId again, from
        /// the element.
        /// </summary>
        public void LoadFromXml(XmlElement oMacroElement)
        {
            _macroId = ReadXmlInt(oMacroElement, "macroId");

            ReadFromXml(oMacroElement);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// The column order here must match the read order in ReadFromDataRow. Macro_Id, Test_Id
        /// and Order_Number are columns 0 to 2. The source, battery, DC-source, sense, timing,
        /// action-condition and prefault columns that base.ReadFromDataRow reads come next.
        /// User_Name and Time_Stamp come last.
        /// </summary>
        private void SetSqlStatement()
        {
            if (ActionConditionCount == 1)
            {
                // One segment: the action_conditions column is selected whole.
                SqlStatement = "select "
                    + "Macro_Id, Test_Id, Order_Number, "
                    + "Source1_Name, Source1_High, Source1_Low, Source1_Amplitude, Source1_Phase, Source1_Frequency, "
                    + "Source2_Name, Source2_High, Source2_Low, Source2_Amplitude, Source2_Phase, Source2_Frequency, "
                    + "Source3_Name, Source3_High, Source3_Low, Source3_Amplitude, Source3_Phase, Source3_Frequency, "
                    + "Source4_Name, Source4_High, Source4_Low, Source4_Amplitude, Source4_Phase, Source4_Frequency, "
                    + "Source5_Name, Source5_High, Source5_Low, Source5_Amplitude, Source5_Phase, Source5_Frequency, "
                    + "Source6_Name, Source6_High, Source6_Low, Source6_Amplitude, Source6_Phase, Source6_Frequency, "
                    + "Source7_Name, Source7_High, Source7_Low, Source7_Amplitude, Source7_Phase, Source7_Frequency, "
                    + "Source8_Name, Source8_High, Source8_Low, Source8_Amplitude, Source8_Phase, Source8_Frequency, "
                    + "Source9_Name, Source9_High, Source9_Low, Source9_Amplitude, Source9_Phase, Source9_Frequency, "
                    + "Source10_Name, Source10_High, Source10_Low, Source10_Amplitude, Source10_Phase, Source10_Frequency, "
                    + "Source11_Name, Source11_High, Source11_Low, Source11_Amplitude, Source11_Phase, Source11_Frequency, "
                    + "Source12_Name, Source12_High, Source12_Low, Source12_Amplitude, Source12_Phase, Source12_Frequency, "
                    + "Battery_Name, Battery_High, Battery_Low, Battery_Amplitude, "
                    + "DC_Source1_Name, DC_Source1_High, DC_Source1_Low, DC_Source1_Amplitude, "
                    + "DC_Source2_name, DC_Source2_High, DC_Source2_Low, DC_Source2_Amplitude, "
                    + "Sense_Source, "
                    + "Time_Units, Pre_Del, Pre_Zero, Act_Del, Act_Zero, Sense_Delay, Sense_Duration, action_conditions, "
                    + "Use_Prefault, "
                    + "User_Name, Time_Stamp "
                    + "from ProTesT.Macro where Test_Id = {0}";
            }
            else
            {
                string substring = string.Empty;
                // The expression built from the segment count takes the place of
                // "action_conditions, ". It must end with its own comma separator, because
                // "Use_Prefault, " is appended straight after it.
                substring = ConverterHelper.GetSubStringExpression(ActionConditionCount, "Action_Conditions");

                SqlStatement = "select "
                    + "Macro_Id, Test_Id, Order_Number, "
                    + "Source1_Name, Source1_High, Source1_Low, Source1_Amplitude, Source1_Phase, Source1_Frequency, "
                    + "Source2_Name, Source2_High, Source2_Low, Source2_Amplitude, Source2_Phase, Source2_Frequency, "
                    + "Source3_Name, Source3_High, Source3_Low, Source3_Amplitude, Source3_Phase, Source3_Frequency, "
                    + "Source4_Name, Source4_High, Source4_Low, Source4_Amplitude, Source4_Phase, Source4_Frequency, "
                    + "Source5_Name, Source5_High, Source5_Low, Source5_Amplitude, Source5_Phase, Source5_Frequency, "
                    + "Source6_Name, Source6_High, Source6_Low, Source6_Amplitude, Source6_Phase, Source6_Frequency, "
                    + "Source7_Name, Source7_High, Source7_Low, Source7_Amplitude, Source7_Phase, Source7_Frequency, "
                    + "Source8_Name, Source8_High, Source8_Low, Source8_Amplitude, Source8_Phase, Source8_Frequency, "
                    + "Source9_Name, Source9_High, Source9_Low, Source9_Amplitude, Source9_Phase, Source9_Frequency, "
                    + "Source10_Name, Source10_High, Source10_Low, Source10_Amplitude, Source10_Phase, Source10_Frequency, "
                    + "Source11_Name, Source11_High, Source11_Low, Source11_Amplitude, Source11_Phase, Source11_Frequency, "
                    + "Source12_Name, Source12_High, Source12_Low, Source12_Amplitude, Source12_Phase, Source12_Frequency, "
                    + "Battery_Name, Battery_High, Battery_Low, Battery_Amplitude, "
                    + "DC_Source1_Name, DC_Source1_High, DC_Source1_Low, DC_Source1_Amplitude, "
                    + "DC_Source2_name, DC_Source2_High, DC_Source2_Low, DC_Source2_Amplitude, "
                    + "Sense_Source, "
                    + "Time_Units, Pre_Del, Pre_Zero, Act_Del, Act_Zero, Sense_Delay, Sense_Duration, " 
                    + substring
                    + "Use_Prefault, "
                    + "User_Name, Time_Stamp "
                    + "from ProTesT.Macro where Test_Id = {0}";
            }
        }

        /// <summary>
        /// Reads columns by position, so each Idx++ has to stay in step with the select list built
        /// by SetSqlStatement.
        /// </summary>
        protected override void ReadFromDataRow(DataRow row)
        {
            // Idx is reset so that repeated loads always start at column 0 rather than where the
            // last read stopped.
            Idx = 0;
            if (row != null)
            {
                //MacroId
                _macroId = ReadRowInt(row, Idx);

                //TestId
                Idx++;
                _testId = ReadRowInt(row, Idx);

                // Order Number
                Idx++;
                _orderNumber = ReadRowDouble(row, Idx);

                // base.ReadFromDataRow carries on from Idx = 2. The next Idx++ only reaches
                // User_Name if base leaves Idx on the last column it read.
                base.ReadFromDataRow(row);

                //UserName
                Idx++;
                // User_Name is read through ReadOrReplaceRowString with DefaultUserName as the
                // replacement value.
                _userName = ReadOrReplaceRowString(row, Idx, DefaultUserName, true);

                //TimeStamp
                Idx++;
                _timeStamp = ReadRowDateTime(row, Idx);
            }
        }

        /// <summary>
        /// Reads by name, so the order of these calls, unlike the order in ReadFromDataRow, is not
        /// tied to any column layout.
        /// </summary>
        protected override void ReadFromXml(XmlElement oMacroElement)
        {
            _macroId = ReadXmlInt(oMacroElement, "macroId");
            _testId = ReadXmlInt(oMacroElement, "testId");
            _orderNumber = ReadXmlDouble(oMacroElement, "orderNumber");

            base.ReadFromXml(oMacroElement);

            _userName = ReadXmlString(oMacroElement, "userName");
            _timeStamp = ReadXmlDateTime(oMacroElement, "timeStamp");
        }
        #endregion
    }

    /// <summary>
    /// Summary form of the macro: keyed by test result id, read from ProTesT.Macro_Summary, and
    /// without order number, user name or time stamp.
    /// </summary>
    public class SummaryMacroData : MacroDataBase
    {
        /// <summary>
        /// Stays int.MinValue until a constructor or load assigns it.
        /// </summary>
        private int _testResultId = int.MinValue;

        #region Construction / Loading

        /// <summary>
        /// resultId is stored first because LoadFromDataRow formats the detail query with it. It is
        /// then replaced by column 0 of the given row, and again by column 0 of the fetched row.
        /// </summary>
        public SummaryMacroData(DataRow row, int resultId, OdbcDb odbcDb)
        {
            _testResultId = resultId;
            LoadFromDataRow(row, odbcDb);
        }

        /// <summary>
        /// This class does not override ReadFromXml, so calling base.ReadFromXml here reaches the
        /// same method that LoadFromXml calls.
        /// </summary>
        public SummaryMacroData(XmlElement oNode)
        {
            this._testResultId = ReadXmlInt(oNode, "testResultId");

            base.ReadFromXml(oNode);
        }
        #endregion


        #region Public Properties

        public int TestResultId
        {
            get { return _testResultId; }
            set { _testResultId = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Same two-step load as MacroData.LoadFromDataRow, but the follow-up query is filtered by
        /// _testResultId instead of a test id.
        /// </summary>
        public void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            if (row != null)
            {
                //TestResultId
                _testResultId = ReadRowInt(row, 0);

                //Actions/Conditions
                ActionConditionLength = ReadRowIntSetZero(row, 1);
                // A length above 200 gives length / 200 + 1 segments, e.g. 201 / 200 + 1 = 2. Every other length gives 1.
                if (ActionConditionLength > 200)
                {
                    ActionConditionCount = (ActionConditionLength / 200) + 1;
                }
                else
                {
                    ActionConditionCount = 1;
                }

                SetSqlStatement();

                if (SqlStatement.Length > 0)
                {
                    DataSet ds = null;
                    // The statement ends in "Test_Result_Id = {0}" and is formatted with the id
                    // just read from column 0.
                    string sqlStatement = ConverterHelper.BuildFormattedString(SqlStatement, _testResultId);
                    ds = odbcDb.ExecuteDataSet(sqlStatement);

                    if (ds != null)
                    {
                        DataTable tbl = ds.Tables[0];
                        if (tbl != null && tbl.Rows.Count > 0)
                        {
                            // Only the first returned row is read. With no row, the fields other
                            // than the id and the action-condition values stay unchanged.
                            ReadFromDataRow(tbl.Rows[0]);
                        }
                    }
                }
            }
        }

        public void LoadFromXml(XmlElement oMacroElement)
        {
            _testResultId = ReadXmlInt(oMacroElement, "testResultId");

            ReadFromXml(oMacroElement);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Test_Result_Id is the only column before the ones base.ReadFromDataRow reads.
        /// Use_Prefault is last, so it has no trailing comma.
        /// </summary>
        private void SetSqlStatement()
        {
            if (ActionConditionCount == 1)
            {
                SqlStatement = "select "
                    + "Test_Result_Id, "
                    + "Source1_Name, Source1_High, Source1_Low, Source1_Amplitude, Source1_Phase, Source1_Frequency, "
                    + "Source2_Name, Source2_High, Source2_Low, Source2_Amplitude, Source2_Phase, Source2_Frequency, "
                    + "Source3_Name, Source3_High, Source3_Low, Source3_Amplitude, Source3_Phase, Source3_Frequency, "
                    + "Source4_Name, Source4_High, Source4_Low, Source4_Amplitude, Source4_Phase, Source4_Frequency, "
                    + "Source5_Name, Source5_High, Source5_Low, Source5_Amplitude, Source5_Phase, Source5_Frequency, "
                    + "Source6_Name, Source6_High, Source6_Low, Source6_Amplitude, Source6_Phase, Source6_Frequency, "
                    + "Source7_Name, Source7_High, Source7_Low, Source7_Amplitude, Source7_Phase, Source7_Frequency, "
                    + "Source8_Name, Source8_High, Source8_Low, Source8_Amplitude, Source8_Phase, Source8_Frequency, "
                    + "Source9_Name, Source9_High, Source9_Low, Source9_Amplitude, Source9_Phase, Source9_Frequency, "
                    + "Source10_Name, Source10_High, Source10_Low, Source10_Amplitude, Source10_Phase, Source10_Frequency, "
                    + "Source11_Name, Source11_High, Source11_Low, Source11_Amplitude, Source11_Phase, Source11_Frequency, "
                    + "Source12_Name, Source12_High, Source12_Low, Source12_Amplitude, Source12_Phase, Source12_Frequency, "
                    + "Battery_Name, Battery_High, Battery_Low, Battery_Amplitude, "
                    + "DC_Source1_Name, DC_Source1_High, DC_Source1_Low, DC_Source1_Amplitude, "
                    + "DC_Source2_name, DC_Source2_High, DC_Source2_Low, DC_Source2_Amplitude, "
                    + "Sense_Source, "
                    + "Time_Units, Pre_Del, Pre_Zero, Act_Del, Act_Zero, Sense_Delay, Sense_Duration, action_conditions, "
                    + "Use_Prefault "
                    + "from ProTesT.Macro_Summary where Test_Result_Id = {0}";
            }
            else
            {
                string substring = string.Empty;
                // The returned expression sits right before "Use_Prefault " and must supply the
                // comma that separates them.
                substring = ConverterHelper.GetSubStringExpression(ActionConditionCount, "Action_Conditions");

                SqlStatement = "select "
                    + "Test_Result_Id, "
                    + "Source1_Name, Source1_High, Source1_Low, Source1_Amplitude, Source1_Phase, Source1_Frequency, "
                    + "Source2_Name, Source2_High, Source2_Low, Source2_Amplitude, Source2_Phase, Source2_Frequency, "
                    + "Source3_Name, Source3_High, Source3_Low, Source3_Amplitude, Source3_Phase, Source3_Frequency, "
                    + "Source4_Name, Source4_High, Source4_Low, Source4_Amplitude, Source4_Phase, Source4_Frequency, "
                    + "Source5_Name, Source5_High, Source5_Low, Source5_Amplitude, Source5_Phase, Source5_Frequency, "
                    + "Source6_Name, Source6_High, Source6_Low, Source6_Amplitude, Source6_Phase, Source6_Frequency, "
                    + "Source7_Name, Source7_High, Source7_Low, Source7_Amplitude, Source7_Phase, Source7_Frequency, "
                    + "Source8_Name, Source8_High, Source8_Low, Source8_Amplitude, Source8_Phase, Source8_Frequency, "
                    + "Source9_Name, Source9_High, Source9_Low, Source9_Amplitude, Source9_Phase, Source9_Frequency, "
                    + "Source10_Name, Source10_High, Source10_Low, Source10_Amplitude, Source10_Phase, Source10_Frequency, "
                    + "Source11_Name, Source11_High, Source11_Low, Source11_Amplitude, Source11_Phase, Source11_Frequency, "
                    + "Source12_Name, Source12_High, Source12_Low, Source12_Amplitude, Source12_Phase, Source12_Frequency, "
                    + "Battery_Name, Battery_High, Battery_Low, Battery_Amplitude, "
                    + "DC_Source1_Name, DC_Source1_High, DC_Source1_Low, DC_Source1_Amplitude, "
                    + "DC_Source2_name, DC_Source2_High, DC_Source2_Low, DC_Source2_Amplitude, "
                    + "Sense_Source, "
                    + "Time_Units, Pre_Del, Pre_Zero, Act_Del, Act_Zero, Sense_Delay, Sense_Duration, "
                    + substring
                    + "Use_Prefault "
                    + "from ProTesT.Macro_Summary where Test_Result_Id = {0}";
            }
        }

        /// <summary>
        /// Column 0 is the test result id, so base.ReadFromDataRow starts from Idx = 0 here but
        /// from Idx = 2 in MacroData. Base must therefore read relative to Idx, not at fixed
        /// positions.
        /// </summary>
        protected override void ReadFromDataRow(DataRow row)
        {
            Idx = 0;
            if (row != null)
            {
                _testResultId = ReadRowInt(row, Idx);

                base.ReadFromDataRow(row);
            }
        }
        #endregion
    }
}
