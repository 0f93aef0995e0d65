/*
 * Loads the macro settings of a steady-state test and, for extern-type tests, the extern data tied
 * to the test definition. ReadFromDbOrXml runs the base read first and then picks a source: for
 * TestEasyCommon it reads from the database when Test.XML is null and from XML otherwise, while
 * other legacy databases read only extern data. FillDetail later splits the macro's
 * comma-separated action conditions into ExpandedActionConditionArray and then calls
 * SetActionCondition, which derived classes implement. ExpandActionCondition does nothing until
 * TestMacro has been set, so the macro read has to come first.
 */
using System;
using System.Data;
using Obsaro.ProTesT.Common;
using System.Xml;

namespace Obsaro.Converter.Library
{
    abstract class SteadyStateBase: ObsaroTestBase
    {
        #region Members
        private MacroDataBase _macroData;
        /// <summary>
        /// Stays null until ExpandActionCondition runs on non-empty conditions; each entry is
        /// trimmed, and "-N" or "-n" becomes an empty string.
        /// </summary>
        private string[] _actionConditionArray;
        private bool _bTestHasPopulatedWs;

        #endregion

        protected MacroDataBase TestMacro
        {
            get { return _macroData; }
            set { _macroData = value; }
        }

        protected string[] ExpandedActionConditionArray
        {
            get { return _actionConditionArray; }
        }

        protected bool TestHasPopulatedWs
        {
            get { return _bTestHasPopulatedWs; }
            set { _bTestHasPopulatedWs = value; }
        }

        #region F6T
        /// <summary>
        /// Holds the extern row read last by ReadF6tExternDataFromDb and stays null when the query
        /// returns no rows.
        /// </summary>
        protected F6tExternData F6tExertnData
        {
            get;
            set;
        }

        #endregion F6T

        /// <summary>
        /// Called right after extern data is read, and from FillDetail after the action conditions
        /// are expanded.
        /// </summary>
        protected abstract void SetActionCondition();

        protected abstract void WriteTestConditionItems();


        /// <summary>
        /// Constructor initializes the test.
        /// </summary>
        /// <param name="testData">The base test.</param>
        /// <param name="dbVersion">The Legacy database version.</param>
        /// <param name="eLegacyDb">The E6 legacy database version.</param>
        /// <param name="baseFreq">The base frequency of this test.</param>
        public SteadyStateBase(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
            : base(testData, dbVersion, baseFreq, eLegacyDb)
        {
        }

        /// <summary>
        /// Read the macro data from either the database
        /// or xml depending on which one is to be accessed.
        /// </summary>
        /// <param name="odbcDb">The odbcdatabase wrapper to be used to read data from the legacy database.</param>
        protected override void ReadFromDbOrXml(Obsaro.ProTesT.Common.OdbcDb odbcDb)
        {
            base.ReadFromDbOrXml(odbcDb);
            // Only the TestEasyCommon path reads macro data; for other databases, only extern
            // tests that have a test definition load anything here.
            if (m_eLegacyDb == ELegacyDb.TestEasyCommon)
            {
                if (Test.XML == null)
                {
                    ReadMacroFromDb(odbcDb);
                }
                else
                {
                    ReadMacroFromXml();
                }
            }

            else
            {
                if (Test.TestType == EF6tTestType.Extern)
                {
                    if (HasTestDefinition)
                    {
                        ReadF6tExternDataFromDb(odbcDb);
                        SetActionCondition();
                    }
                }
            }
        }

        /// <summary>
        /// Neither parameter is used; expansion happens only when the test has no XML, so
        /// XML-sourced tests skip this step.
        /// </summary>
        protected override void FillDetail(XmlElement oXML, bool bIsResult)
        {
            if (Test.XML == null)
            {
                ExpandActionCondition();
                SetActionCondition();
            }
        }

        /// <summary>
        /// Read the macro data of the test from the legacy database.
        /// </summary>
        /// <param name="odbcDb">The odbc database object.</param>
        protected void ReadMacroFromDb(OdbcDb odbcDb)
        {
            string Sql;
            try
            {
                // The query selects the macro id and the length of the action conditions rather
                // than their text; MacroData is also given odbcDb along with the row, and only the
                // first row is used.
                Sql = ConverterHelper.BuildFormattedString("select Macro_Id, Length(Action_Conditions) as Action_Conditions_Length from ProTesT.Macro where Test_Id = {0}", Test.TestId);
                DataSet resultDataSet = odbcDb.ExecuteDataSet(Sql);
                if (resultDataSet != null)
                {
                    DataTable macroDataTable = resultDataSet.Tables[0];
                    // If Tables[0] is null, _macroData keeps whatever value it held before this
                    // call.
                    if (macroDataTable != null)
                        // this is the results - populated only if there are reults
                        if (macroDataTable.Rows.Count > 0)
                        {
                            _macroData = new MacroData(macroDataTable.Rows[0], Test.TestId, odbcDb);
                        }
                        // this is the test definition - initialize all values to default "null" values
                        else
                        {
                            // NewRow yields a detached row with default column values, so a test
                            // without a macro row still gets a MacroData object.
                            _macroData = new MacroData(macroDataTable.NewRow(), Test.TestId, odbcDb);
                        }
                }
            }
            catch (ObsaroException de)
            {
                throw de;
            }
        }

        protected void ReadMacroFromXml()
        {
            XmlElement macroNode = (XmlElement)GetSingleElement(Test.XML, "macro", false);
            if (macroNode != null)
            {
                _macroData = new MacroData(macroNode, Test.TestId);
            }
            // Called even when no macro element was found, so overrides receive a null node in
            // that case.
            ReadAdditionalMacroDataFromXml(macroNode, false);
        }

        protected virtual void ReadAdditionalMacroDataFromXml(XmlElement oMacroNode, bool bIsResult)
        {
            //do nothing
        }

        protected void ExpandActionCondition()
        {
            char[] delimiterChars = { ',' };
            // When ActionConditions is empty, the array is left as it was, which is null on first
            // use.
            if (TestMacro != null && TestMacro.ActionConditions.Length > 0)
            {
                _actionConditionArray = TestMacro.ActionConditions.Split(delimiterChars);
                if (_actionConditionArray != null)
                {
                    int nStringCount = _actionConditionArray.Length;
                    for (int nIndex = 0; nIndex < nStringCount; nIndex++)
                    {
                        string sString = _actionConditionArray[nIndex];
                        if (!string.IsNullOrEmpty(sString))
                        { _actionConditionArray[nIndex] = sString.Trim(); }
                        // Example: "a, -N ,b" splits into "a", " -N ", "b"; trimming gives "-N",
                        // which is then cleared, leaving "a", "", "b".
                        if (_actionConditionArray[nIndex] == "-N" || _actionConditionArray[nIndex] == "-n")
                        { _actionConditionArray[nIndex] = string.Empty; }
                    }
                }
            }
        }

        #region F6T

        private void ReadF6tExternDataFromDb(OdbcDb odbcDb)
        {
            string Sql;
            DataSet resultDataSet = null;
            try
            {
                // Rows are matched on the test definition id, not on Test.TestId as in the macro
                // query.
                Sql = ConverterHelper.BuildFormattedString("SELECT * FROM Extern WHERE Test_Definition_ID = {0}", TestDefinition.TestDefinitionId);
                resultDataSet = odbcDb.ExecuteDataSet(Sql);
            }
            catch (ObsaroException de)
            {
                throw de;
            }
            if (resultDataSet != null)
            {
                DataTable externDataTable = resultDataSet.Tables[0];
                if (externDataTable != null)
                {
                    F6tExternData externData = null;

                    // Each row overwrites the property, so with two rows only the second is kept.
                    foreach (DataRow infoRow in externDataTable.Rows)
                    {
                        externData = null;
                        externData = new F6tExternData(infoRow);
                        if (externData != null)
                        {
                            this.F6tExertnData = externData;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
