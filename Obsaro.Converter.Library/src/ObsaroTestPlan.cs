/*
 * Converts one legacy test plan into a ProtectionSuiteTestPlan. ConvertData reads the plan's
 * tests, and for ProTesT its notebook, either from the plan's XML or through SQL over the ODBC
 * connection. ProTesT tests are converted directly by macro type. For other databases each test is
 * converted once per test definition: active definitions first, otherwise the first inactive one,
 * otherwise once with no definition. Each converted test passes through ProcessTestConversion,
 * which links it to the shared relay, settings and plan, adds it to the plan and merges its
 * messages into one testPlan XML element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml;
using System.Xml.Linq;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Converts a legacy test plan to a Protection Suite test plan.
	/// </summary>
	public class ObsaroTestPlan : ConverterBase
	{
		private OdbcDb _odbcDb;
		private Relay _protectionSuiteRelay;
		private TestPlanData _tpData;
		private double _baseFrequency;
		private int _dbVersion;
		/// <summary>
		/// Index 0 is copied to VTR and VTPrimary, index 1 to CTR and CTPrimary of every converted
		/// test definition, so it needs at least two elements.
		/// </summary>
		private double[] _tRatio;
		private SettingsData _settingsData;
		private NotebookData _notebookData;
		/// <summary>
		/// Created on first use by AddParentElement; stays null while no test or plan message
		/// exists.
		/// </summary>
		private XElement _testPlanElement;
		private ETestOrWorksheetType _enumTestOrWorksheet;
		/// <summary>
		/// May be null; each ReportProgress call checks for that.
		/// </summary>
		private BackgroundWorker _worker;

		public RelayAttributes RelayAttributes { get; set; }

		private string _transientPath = string.Empty;
		/// <summary>
		/// Filled by the read methods and never cleared here, so tests accumulate across reads.
		/// </summary>
		private List<TestData> _dbTests = new List<TestData>();
		/// <summary>
		/// Reused for each test; ConvertData clears it before reading that test's definitions.
		/// </summary>
		private List<F6tTestDefinitionData> _dbTestDefs = new List<F6tTestDefinitionData>();
		private ProtectionSuiteTestPlan _protectionSuiteTestPlan = new ProtectionSuiteTestPlan();
		private List<ConversionMessageData> _conversionMessages = new List<ConversionMessageData>();

		// Ctor.
		internal ObsaroTestPlan(OdbcDb odbcDb, string packagePath, int dbVersion, double baseFrequency, string transientPath, SettingsData settingsData, ETestOrWorksheetType enumTestOrWorksheetType, ELegacyDb eLegacyDb, double[] tRatio)
		{
			_odbcDb = odbcDb;
			_dbVersion = dbVersion;
			_baseFrequency = baseFrequency;
			_transientPath = transientPath;
			_settingsData = settingsData;
			_enumTestOrWorksheet = enumTestOrWorksheetType;
			SetLegacyDBType(eLegacyDb);
			_tRatio = tRatio;
		}

		public Relay ProtectionSuiteRelay
		{
			get { return _protectionSuiteRelay; }
			set { _protectionSuiteRelay = value; }
		}

		public List<ConversionMessageData> Messages
		{
			get { return _conversionMessages; }
			set
			{
				// Copies into the existing list instead of replacing it, so references already
				// handed out stay valid.
				_conversionMessages.Clear();
				_conversionMessages.AddRange(value);
			}
		}

		public ProtectionSuiteTestPlan ProtectionSuiteTestPlan
		{
			get { return _protectionSuiteTestPlan; }
		}

		// Read the tests of the test plan from the database.
		private void ReadTestsFromDb()
		{
			string sql = string.Empty;
			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				// Schemas other than 44 use an explicit column list with six NULL placeholders,
				// keeping a fixed column count and order; schema 44 uses select *.
				if (_dbVersion != PtDbConstants.DB_SCHEMA_VERSION_44)
				{
					sql = "select Test_Id, Test_Plan_Id, Order_Number, Name, Macro_Type, Comments, Time_Stamp, Zero_Crossing, Battery_Voltage, Sense_Delay, Sense_Duration, Alternate_Source_Name, Alternate_Clock_Driver, Main_Clock_Driver, Exec_Type, Sense, Jumpers, NULL, NULL, NULL, NULL, NULL, NULL, User_Name, Latest_Time from ProTesT.Test where Test_Plan_Id = {0} order by order_number";
				}
				else
				{
					sql = "select * from ProTesT.Test where Test_Plan_Id = {0} order by order_number";
				}
			}
			else
			{
				sql = "SELECT * FROM Test WHERE Test_Plan_Id = {0} ORDER BY Order_number";
			}

			// {0} becomes the plan id, so only this plan's tests are read.
			string query = ConverterHelper.BuildFormattedString(sql, new object[] { _tpData.TestPlanId });
			DataSet dataSet = _odbcDb.ExecuteDataSet(query);

			if (dataSet != null)
			{
				DataTable table = dataSet.Tables[0];
				if (table != null)
				{
					// Pre-incremented, so ProTesT tests get 1, 2, 3… in query order, independent
					// of the stored Order_Number values.
					int orderIndex = 0;
					foreach (DataRow row in table.Rows)
					{
						TestData testData;
						if (m_eLegacyDb == ELegacyDb.ProTesT)
						{
							testData = new PtTestData(row, _tpData.TimeStamp, ++orderIndex);
						}
						else
						{
							// Any schema at or above 4.0 counts as new for row parsing.
							bool isNewSchema = _dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0;
							testData = new F6tTestData(row, isNewSchema);
						}
						_dbTests.Add(testData);
					}
				}
			}
		}

		// Read the tests of the test plan from the XML.
		private void ReadTestsFromXml()
		{
			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				foreach (XmlElement testElement in ((PtTestPlanData)_tpData).XML.GetElementsByTagName("test"))
				{
					_dbTests.Add(new PtTestData(testElement));
				}
			}
		}

		// Read the test plan notebook from the database.
		private void ReadNotebookFromDb()
		{
			// Reads only the lengths of the two notes columns; NotebookData also gets the
			// connection. Test_Id = 0 together with ENotebookLevel.TestPlan picks the plan-level
			// row, and only the first row is used.
			string query = ConverterHelper.BuildFormattedString("select length(Originator_notes) as Originator_notes_length, length(user_notes) as user_notes_length from ProTesT.Notebook where Test_Plan_Id = {0} and Test_Id = 0", new object[] { _tpData.TestPlanId });
			DataSet dataSet = _odbcDb.ExecuteDataSet(query);

			if (dataSet != null)
			{
				DataTable table = dataSet.Tables[0];
				if (table != null && table.Rows.Count > 0)
				{
					_notebookData = new NotebookData(table.Rows[0], _tpData.TestPlanId, _odbcDb, _dbVersion, ENotebookLevel.TestPlan);
				}
			}
		}

		// Read the test plan notebook from the XML.
		private void ReadNotebookFromXml()
		{
			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				foreach (XmlElement element in ((PtTestPlanData)_tpData).XML.ChildNodes)
				{
					// The first notebook child wins and ends the search; without one,
					// _notebookData stays null.
					if (element.Name == "notebook")
					{
						_notebookData = new NotebookData(element, ENotebookLevel.TestPlan);
						return;
					}
				}
			}
		}

		// Convert the tests of the test plan.
		private void ConvertTests()
		{
			foreach (TestData dbTest in _dbTests)
			{
				// A null result skips conversion, but the progress tick below still counts the
				// test.
				ObsaroTestBase dobTest = CreateTestObject(dbTest.MacroType, dbTest, _dbVersion, _baseFrequency, m_eLegacyDb);
				if (dobTest != null)
				{
					dobTest.RelayAttributes = RelayAttributes;
					if (ProcessTestConversion(dobTest, dbTest))
					{
						// A cancelled conversion ends the whole loop, skipping the remaining tests
						// and their progress ticks.
						return;
					}
				}

				if (_worker != null)
				{
					_worker.ReportProgress((int)EConvertProgress.RelayIncrementer, new RelayChildrenCount(0, 0, 0, 1, 0, 0, 0));
				}
			}
		}

		/// <summary>
		/// Convert the test plan data.
		/// </summary>
		public void ConvertData(BackgroundWorker worker, TestPlanData tp, int testInterval)
		{
			_worker = worker;
			_tpData = tp;

			// && short-circuits, so the cast to PtTestPlanData only happens for ProTesT plans.
			if (m_eLegacyDb == ELegacyDb.ProTesT && ((PtTestPlanData)tp).XML != null)
			{
				ReadTestsFromXml();
				ReadNotebookFromXml();
			}
			else
			{
				ReadTestsFromDb();
				if (m_eLegacyDb == ELegacyDb.ProTesT)
				{
					ReadNotebookFromDb();
				}
			}

			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				ConvertTests();
			}
			else
			{
				foreach (TestData dbTest in _dbTests)
				{
					_dbTestDefs.Clear();
					ReadTestDefsFromDb(dbTest);
					// Every test takes the relay id of its plan before conversion.
					dbTest.RelayId = tp.RelayId;

					// No active definitions: fall back to the first inactive one.
					if (_dbTestDefs.Count == 0)
					{
						MakeFirstTestDefInTestAsDef(dbTest);
					}

					// Still empty after the fallback means the test has no definitions at all; it
					// is then converted once without one.
					if (_dbTestDefs.Count == 0)
					{
						ConvertEmptyTestDef(dbTest);
					}
					else
					{
						ConvertTestDefs(dbTest);
					}
				}
			}

			// After a cancellation the plan keeps the tests added so far but gets no label, dates,
			// interval or notes.
			if (ConverterHelper.IsWorkerCancelled(_worker))
			{
				return;
			}

			_protectionSuiteTestPlan.Label = _tpData.Description;
			// Both stored timestamps are converted to UTC before being set on the plan.
			_protectionSuiteTestPlan.ChangeInfo.DateCreated_utc = DateHelper.ConvertToUtc(_tpData.TimeStamp);
			_protectionSuiteTestPlan.ChangeInfo.CreatedBy = _tpData.Originator;
			_protectionSuiteTestPlan.ChangeInfo.DateModified_utc = DateHelper.ConvertToUtc(_tpData.LatestTime);

			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				_protectionSuiteTestPlan.UserTestInterval_mo = testInterval;
			}

			// Null when neither the XML nor the database provided a notebook.
			if (_notebookData != null)
			{
				_protectionSuiteTestPlan.OriginatorNotes.Binary = RtfHelper.StringToNotes(_notebookData.OriginatorNotes);
				_protectionSuiteTestPlan.UserNotes.Binary = RtfHelper.StringToNotes(_notebookData.UserNotes);
			}
		}

		// Create the test plan message element.
		private void AddParentElement()
		{
			// Built only once; later calls reuse the element and its name attribute.
			if (_testPlanElement == null)
			{
				_testPlanElement = new XElement("testPlan");
				XAttribute nameAttribute = new XAttribute("testPlanName", _tpData.Description);
				_testPlanElement.Add(nameAttribute);
			}
		}

		// Add an element to the test plan message element.
		private void AddToTestPlanElement(XElement element)
		{
			AddParentElement();
			_testPlanElement.Add(element);
		}

		/// <summary>
		/// Get the conversion messages of the test plan.
		/// </summary>
		public XElement GetMessage()
		{
			XElement message = null;
			// Plan-level errors are added to the same element that may already hold per-test
			// messages. The result is null only when there are no messages and no test has added
			// one.
			if (Messages.Count > 0)
			{
				AddParentElement();
				GetErrorElements(_testPlanElement, Messages);
				message = _testPlanElement;
			}
			else if (_testPlanElement != null)
			{
				message = _testPlanElement;
			}
			return message;
		}

		// Read the active test definitions of a test.
		private void ReadTestDefsFromDb(TestData dbTest)
		{
			// Status -1 selects the active definitions, ordered by definition id.
			string query = ConverterHelper.BuildFormattedString("SELECT * FROM Test_Definition_Main WHERE Test_ID = {0} AND Test_Definition_Status = {1} ORDER BY Test_Definition_ID", new object[] { dbTest.TestId, -1 });
			DataSet dataSet = _odbcDb.ExecuteDataSet(query);

			if (dataSet != null)
			{
				DataTable table = dataSet.Tables[0];
				if (table != null)
				{
					foreach (DataRow row in table.Rows)
					{
						bool isNewSchema = _dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0;
						F6tTestDefinitionData testDef = new F6tTestDefinitionData(row, _odbcDb, isNewSchema);
						_dbTestDefs.Add(testDef);
					}
				}
			}
		}

		// Use the first inactive test definition of a test as its definition.
		private void MakeFirstTestDefInTestAsDef(TestData dbTest)
		{
			// Status 0 selects inactive definitions; only the first by id is taken.
			string query = ConverterHelper.BuildFormattedString("SELECT * FROM Test_Definition_Main WHERE Test_ID = {0} AND Test_Definition_Status = {1} ORDER BY Test_Definition_ID", new object[] { dbTest.TestId, 0 });
			DataSet dataSet = _odbcDb.ExecuteDataSet(query);

			if (dataSet != null)
			{
				DataTable table = dataSet.Tables[0];
				if (table != null)
				{
					foreach (DataRow row in table.Rows)
					{
						bool isNewSchema = _dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0;
						F6tTestDefinitionData testDef = new F6tTestDefinitionData(row, _odbcDb, isNewSchema);
						// Marks the borrowed definition with Status true.
						testDef.Status = true;
						_dbTestDefs.Add(testDef);
						return;
					}
				}
			}
		}

		// Convert the test definitions of a test.
		private void ConvertTestDefs(TestData dbTest)
		{
			foreach (F6tTestDefinitionData testDef in _dbTestDefs)
			{
				// Stays 0 unless the test is a Wavesim test.
				byte typeOfSimulation = 0;
				// Chained assignment: VTR and VTPrimary get the same value, as do CTR and
				// CTPrimary.
				testDef.VTR = testDef.VTPrimary = _tRatio[0];
				testDef.CTR = testDef.CTPrimary = _tRatio[1];

				if (dbTest.TestType == EF6tTestType.Wavesim)
				{
					typeOfSimulation = GetTypeOfSimulation(testDef.TestDefinitionId);
				}

				ObsaroTestBase dobTest = CreateTestObject(dbTest, testDef, _dbVersion, _baseFrequency, m_eLegacyDb, typeOfSimulation, _odbcDb);
				// A null test object is skipped without ending the loop; only a cancelled
				// conversion returns early.
				if (dobTest != null && ProcessTestConversion(dobTest, dbTest))
				{
					return;
				}

				if (_worker != null)
				{
					_worker.ReportProgress((int)EConvertProgress.RelayIncrementer, new RelayChildrenCount(0, 0, 0, 1, 0, 0, 0));
				}
			}
		}

		// Convert a test that has no test definition.
		private void ConvertEmptyTestDef(TestData oTestData)
		{
			// Passes a null definition and simulation type 0.
			ObsaroTestBase dobTest = CreateTestObject(oTestData, null, _dbVersion, _baseFrequency, m_eLegacyDb, 0, _odbcDb);
			if (dobTest != null && ProcessTestConversion(dobTest, oTestData))
			{
				return;
			}

			if (_worker != null)
			{
				_worker.ReportProgress((int)EConvertProgress.RelayIncrementer, new RelayChildrenCount(0, 0, 0, 1, 0, 0, 0));
			}
		}

		// Convert a test and add it to the test plan. Returns true if the conversion was cancelled.
		private bool ProcessTestConversion(ObsaroTestBase dobTest, TestData dbTest)
		{
			// Only TRANS macros receive the transient path.
			if (dbTest.MacroType == "TRANS")
			{
				dobTest.TransientPath = _transientPath;
			}

			dobTest.ProtectionSuiteRelay = _protectionSuiteRelay;
			dobTest.RelaySettingsData = _settingsData;
			dobTest.EnumTestOrWorksheetType = _enumTestOrWorksheet;
			// Every test starts with no test condition type.
			dobTest.EnumTestConditionType = ETestConditionType.None;
			dobTest.ParentPlan = _protectionSuiteTestPlan;
			dobTest.ConvertData(_odbcDb);

			// A test cancelled during conversion is neither post-processed nor added to the plan.
			if (ConverterHelper.IsWorkerCancelled(_worker))
			{
				return true;
			}

			dobTest.PostConversionTasks();

			TestBase protectionSuiteTest = dobTest.ProtectionSuiteTestBase;
			if (protectionSuiteTest != null)
			{
				// The parent plan is set before the characteristic context is resynced and the
				// test is added.
				protectionSuiteTest.ParentPlan = _protectionSuiteTestPlan;
				protectionSuiteTest.ResyncCharacteristicContext();
				_protectionSuiteTestPlan.Tests.Add(protectionSuiteTest);

				HistorizedTestBase historizedTest = protectionSuiteTest as HistorizedTestBase;
				if (historizedTest != null)
				{
					foreach (TestRun testRun in historizedTest.TestRuns)
					{
						if (testRun.TestConditions != null)
						{
							// Each run's conditions are hooked up to this plan, not only the
							// test's own.
							testRun.TestConditions.Hookup(testRun.TestConditions.Test, _protectionSuiteTestPlan);
						}
					}
				}
			}

			// Messages are collected even when the conversion produced no test.
			XElement message = dobTest.GetMessage();
			if (message != null)
			{
				AddToTestPlanElement(message);
			}

			return false;
		}

		// Read the type of simulation of a Wavesim test definition.
		private byte GetTypeOfSimulation(int testDefId)
		{
			byte typeOfSimulation = 0;
			string query = ConverterHelper.BuildFormattedString("SELECT Type_Of_Simulation FROM Wavesim_Test_Config WHERE Test_Definition_ID = {0}", new object[] { testDefId });
			DataSet dataSet = _odbcDb.ExecuteDataSet(query);

			if (dataSet != null)
			{
				DataTable table = dataSet.Tables[0];
				if (table != null && table.Rows.Count > 0)
				{
					// Reads column 0 of the first row; 0 is returned when there is no row.
					typeOfSimulation = ReadRowByte(table.Rows[0], 0);
				}
			}
			return typeOfSimulation;
		}
	}
}
