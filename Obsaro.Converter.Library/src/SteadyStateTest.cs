/*
 * Converts one steady-state relay test into a GenericResponseTest, reading from either a ProTesT
 * database/XML source or an F6 test database. ReadFromDbOrXml loads the private state: prefault,
 * worksheet worktable and macro, and the ramp configuration, action, source and result lists.
 * FillDetail then fills the action conditions and the expected-value strings.
 * WriteProtectionSuiteTest builds the output test, and the DoWriteTest flag set by
 * SetTestOrWsSelection decides whether each writer takes values from the test itself or from the
 * worksheet arrays. Subclasses supply ActionHolders, FillActionCondition and WriteExpectedValues,
 * and hook in through AddTestPoint and the other empty virtual methods.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Linq;

using Obsaro.ProTesT.Common;
using Obsaro.Util;
using F6Messages = Obsaro.F6.LocalizedStrings;

using Obsaro.F6.Model;
using EFaultPhases = Obsaro.F6.Model.EFaultPhases;
using EVoltOrientation = Obsaro.F6.Model.EVoltOrientation;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;

using ProtestMacro = Obsaro.F6.Model.EProtestGRT;


namespace Obsaro.Converter.Library
{
	/// <summary>
	/// SteadyState Class
	/// </summary>
	///
	internal abstract class SteadyStateTest : SteadyStateBase
	{
	#region Fields (and properties)
		#region Private fields
		/// <summary>
		/// Connection exposed as DbConnection. WritePSResultOfWithOutDefaultTestDefinition and
		/// WriteResultToPS read through this field, so it must be set before F6 results are
		/// written.
		/// </summary>
		private OdbcDb _odbcDb;
		private TestData _testData;
		/// <summary>
		/// Prefault values for ProTesT tests, taken from the first prefault row of the macro, from
		/// the XML prefault element, or from a historical summary. When it stays null,
		/// WritePrefaultSources copies each source's action values into its prefault instead.
		/// </summary>
		private PrefaultDataBase _prefaultData;
		/// <summary>
		/// Both sense strings come from the macro XML senseSignal and senseTransition elements.
		/// WriteSense hands them to GetSenseTransitionType and GetTriggerEvent only when the test's
		/// own values are written.
		/// </summary>
		private string _senseTransitionType = string.Empty;
		private string _senseTransitionValue = string.Empty;
		/// <summary>
		/// Flat list of expected-value strings, each a plain value or '=' followed by a formula.
		/// FillActionConditionsFromXml appends up to four per XML test point row. WriteTestPoints
		/// reads it in groups of four, and FillPsExpectedAndToleranceValue in groups of three.
		/// </summary>
		private List<string> _expectedValueSubList = new List<string>();
		private DobActionCondition _testActionConditions;
		/// <summary>
		/// Set by SetActionType from the macro type. FillActionConditionsFromXml builds
		/// DobActionCondition from it, so SetActionType must run first, as FillDetail does.
		/// </summary>
		private EnumActionType _enumActionType;
		/// <summary>
		/// Set by WriteWorksheetWorktable from the curve of the worksheet characteristic. It stays
		/// NA when the worksheet names no characteristic or the settings list has no matching
		/// curve. ReplaceExpected uses it to pick which fixed formula to drop.
		/// </summary>
		private EImpedanceCharType _enumImpedanceCharType = EImpedanceCharType.NA;
		private WsWorktableData _wsWorktableData;
		private WsMacroData _wsMacroData;
		/// <summary>
		/// Only WriteWorksheetWorktable sets this, to true, when the worksheet gives both a
		/// characteristic label and a value. Nothing in this class sets it back to false.
		/// </summary>
		private bool _characteristicExistsInWS = false;
		/// <summary>
		/// Worktable entries, kept unique by label (case-insensitive) because AddWsWorktableToList
		/// updates an existing entry instead of adding a second one. WriteSense,
		/// AdjustActionConditionReferences and WriteWorksheetWorktable all look labels up in this
		/// list.
		/// </summary>
		private List<LabelValueUnit> _wsWorktableList = new List<LabelValueUnit>();
		/// <summary>
		/// Worksheet action condition cells, one per holder position. They come either from the
		/// tab-separated database column (trimmed) or from one XML wsActionCondition element each.
		/// A leading '=' marks a formula.
		/// </summary>
		private string[] _wsActionConditionsArray;
		/// <summary>
		/// Worksheet expected-result cells, from the tab-separated database column or from XML
		/// wsTestPointColumn values. WriteTestPoints reads them as 12 rows of four cells.
		/// </summary>
		private string[] _wsExpectedResultArray;
		private ExpLabelBase _expectedLabel;
		private ActualLabelBasic _actualLabel;
		private string _testPointUnits = string.Empty;
		/// <summary>
		/// ConvertData passes the test time units to WriteTestResult for ProTesT results.
		/// Subclasses set the other unit strings through the properties below.
		/// </summary>
		private string _testTimeUnits = string.Empty;
		private string _wsTestPointUnits = string.Empty;
		private string _wsTestTimeUnits = string.Empty;
        
		#endregion
		#region Private or internal objects
		private GenericResponseTest _genericResponseTest;

		/// <summary>
		/// Holds the caller's TestDefinition while WritePSResultOfWithOutDefaultTestDefinition
		/// swaps in each definition from the list. It is restored when that loop ends.
		/// </summary>
		private F6tTestDefinitionData _tempTestDefinition;
		/// <summary>
		/// F6 ramp state for the current test definition. The configuration is the last Ramp_Main
		/// row read and the action is the last Ramp_Details row. The source list accumulates over
		/// every ramp detail, and the results come from Ramp_Results.
		/// </summary>
		private F6tRampConfigurationData _f6tRampConfigData;
		private F6tRampActionData _f6tRampActionData;
		private List<F6tRampSourceData> _f6tRampSourceDataList = new List<F6tRampSourceData>();
		/// <summary>
		/// Not cleared by ReadF6tRampResultDataFromDb. WritePSResultOfWithOutDefaultTestDefinition
		/// clears it before reading each definition's results.
		/// </summary>
		private List<F6tRampResultData> _f6tRampResultDataList = new List<F6tRampResultData>();


		#endregion

		#region Private internal abstract
		/// <summary>
		/// Gets the Formula Holders for all of the Variables that relate to the substituted result equations.
		/// </summary>
		protected abstract FormulaHolderBase[] ActionHolders { get; }

		/// <summary>
		/// Fills the action condition.
		/// </summary>
		protected abstract void FillActionCondition();

		/// <summary>
		/// Writes the less_res expected values.
		/// </summary>
		protected abstract void WriteExpectedValues();
		#endregion
		#region Public
		/// <summary>
		/// False until WriteProtectionSuiteTest has gone through WriteWorksheetWorktable with a
		/// characteristic named in the worksheet.
		/// </summary>
		public bool DoesCharacteristicExistInWs
		{
			get { return _characteristicExistsInWS; }
		}
		#endregion
		#region Protected
		/// <summary>
		/// Null until the worksheet macro is read from the database or XML.
		/// IsWorksheetActionConditionSpecified checks for that null before indexing.
		/// </summary>
		protected string[] WsActionConditionsArray
		{
			get { return _wsActionConditionsArray; }
		}
		protected string[] WsExpectedResultArray
		{
			get { return _wsExpectedResultArray; }
		}
		protected EnumActionType ActionType
		{
			get { return _enumActionType; }
		}


		/// <summary>
		/// The setter lets InitializeTestFromSummary replace the prefault with summary data for
		/// historical conversion.
		/// </summary>
		protected PrefaultDataBase TestPrefault
		{
			get { return _prefaultData; }
			set { _prefaultData = value; }
		}

		protected string SenseTransitionType
		{
			get { return _senseTransitionType; }
			set { _senseTransitionType = value; }
		}

		protected string SenseTransitionValue
		{
			get { return _senseTransitionValue; }
			set { _senseTransitionValue = value; }
		}

		protected List<string> ExpectedValueSubList
		{
			get { return _expectedValueSubList; }
			set { _expectedValueSubList = value; }
		}

		protected DobActionCondition TestActionConditions
		{
			get { return _testActionConditions; }
			set { _testActionConditions = value; }
		}


		protected GenericResponseTest ProtectionSuiteTest
		{
			get { return _genericResponseTest; }
			set { _genericResponseTest = value; }
		}

		protected ExpLabelBase ExpectedLabel
		{
			get { return _expectedLabel; }
			set { _expectedLabel = value; }
		}

		protected ActualLabelBasic ActualLabel
		{
			get { return _actualLabel; }
			set { _actualLabel = value; }
		}

		protected WsWorktableData WorksheetWorktableData
		{
			get { return _wsWorktableData; }
			set { _wsWorktableData = value; }
		}

		protected WsMacroData WorksheetMacroData
		{
			get { return _wsMacroData; }
			set { _wsMacroData = value; }
		}
		protected OdbcDb DbConnection
		{
			get { return _odbcDb; }
			set { _odbcDb = value; }
		}
		protected TestData TestData
		{
			get { return _testData; }
			set { _testData = value; }
		}
		protected string TestPointUnits
		{
			get { return _testPointUnits; }
			set { _testPointUnits = value; }
		}
		protected string TestTimeUnits
		{
			get { return _testTimeUnits; }
			set { _testTimeUnits = value; }
		}
		protected string WsTestPointUnits
		{
			get { return _wsTestPointUnits; }
			set { _wsTestPointUnits = value; }
		}
		protected string WsTestTimeUnits
		{
			get { return _wsTestTimeUnits; }
			set { _wsTestTimeUnits = value; }
		}
		/// <summary>
		/// Filled from the database only for F6 tests that have a test definition; in every other
		/// case it stays null.
		/// </summary>
		protected  List<TestElementData> TestElementDataList { get; set; }
		
		/// <summary>
		/// The setter copies the items into the existing list instead of replacing the reference.
		/// Code holding _wsWorktableList therefore keeps seeing the same instance. Because Clear
		/// runs first, passing the property's own list would leave it empty.
		/// </summary>
		protected List<LabelValueUnit> WsWorktableList
		{
			get { return _wsWorktableList; }
			set
			{
				_wsWorktableList.Clear();
				_wsWorktableList.AddRange(value);
			}
		}
		/// <summary>
		/// The ramp configuration must be loaded before the F6 macro setup, WriteF6tRampSources,
		/// SetPrefaultDuration or any result conversion, all of which dereference it.
		/// </summary>
		protected F6tRampConfigurationData F6tRampConfigData
		{
			get { return _f6tRampConfigData; }
			set { _f6tRampConfigData = value; }
		}
		protected F6tRampActionData F6tRampAction
		{
			get { return _f6tRampActionData; }
			set { _f6tRampActionData = value; }
		}
		/// <summary>
		/// Same copy-in setter as WsWorktableList, so WriteF6tRampSources and the read helpers
		/// share one list instance.
		/// </summary>
		protected List<F6tRampSourceData> F6tRampSourceDataList
		{
			get { return _f6tRampSourceDataList; }
			set
			{
				_f6tRampSourceDataList.Clear();
				_f6tRampSourceDataList.AddRange(value);
			}
		}
		protected List<F6tRampResultData> F6tRampResultDataList
		{
			get { return _f6tRampResultDataList; }
			set
			{
				_f6tRampResultDataList.Clear();
				_f6tRampResultDataList.AddRange(value);
			}
		}
		//Fields for Version/DB 8.3
		protected bool IsF6TesTVer4
		{
			// Compares the version given to the constructor against the 4.0 schema constant. The
			// result decides whether ramp action rows are read in the version-4 layout and whether
			// used SV set information is loaded.
			get { return _dbVersion >= F6TestDbConstants.MDB_SCHEMA_VERSION_4_0; }
		}

		#endregion
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public SteadyStateTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
			: base(testData, dbVersion, baseFreq, eLegacyDb)
		{
			_expectedValueSubList = new List<string>();
			// Stored here as well as passed to the base, because IsF6TesTVer4 reads _dbVersion.
			_dbVersion = dbVersion;
		}

		/// <summary>
		/// Writes the test information to the Protecion Suite object tree.
		/// </summary>
		///
		protected override void WriteProtectionSuiteTest()
		{
			// With no test loaded, nothing is created and ProtectionSuiteTestBase is left as it
			// was.
			if (Test != null)
			{
				// Both properties refer to the same new object. The F6 path later sets
				// Configuration and adds test runs through the base-typed one.
				ProtectionSuiteTestBase = new GenericResponseTest();
				ProtectionSuiteTest = (GenericResponseTest)ProtectionSuiteTestBase;


				// Sets ProtestMacro, which the BSRHOI/BSRHOV worksheet checks below compare
				// against, so it has to run first.
				SetProtectionSuiteTestMacro();
				//Tolerance type is not carried in case the test is of absolute tolarnce type.
				if (ConverterHelper.IsToleranceAbsolute(Test.MacroType))
				{
					ProtectionSuiteTest.ToleranceType = ETolerance.Absolute;
				}
				// Every later writer branches on DoWriteTest. This selection must therefore come
				// before WriteWorksheetWorktable and WriteTestConditionItems.
				SetTestOrWsSelection();
				if (!DoWriteTest)
				{
					// Writes the worktable entries and sets the characteristic and impedance state
					// that ReplaceExpected and the sense and action-condition writers use
					// afterwards.
					WriteWorksheetWorktable();

					// When the worksheet names no characteristic, BSRHOI gets a MaxCurrent entry
					// and BSRHOV a MaxVoltage entry, each with value "0.0". Other macros get no
					// extra entry.
					if (!IsCharacteristicDefinedInWorksheet())
					{
						if (ProtectionSuiteTest.ProtestMacro == ProtestMacro.BSRHOI)
						{
							AddWorksheetEntry(ProtectionSuiteTest.Worksheet, "MaxCurrent", string.Empty, "0.0", string.Empty);
						}
						else if (ProtectionSuiteTest.ProtestMacro == ProtestMacro.BSRHOV)
						{
							AddWorksheetEntry(ProtectionSuiteTest.Worksheet, "MaxVoltage", string.Empty, "0.0", string.Empty);
						}

					}
				}
				
				
				// The SV-sources-only flag is copied only for F6 tests whose ramp configuration
				// was loaded.
				if ((m_eLegacyDb == ELegacyDb.F6Test ) && (F6tRampConfigData != null))
				{
					ProtectionSuiteTest.IsSvSourcesOnly = F6tRampConfigData.IsSVSourcesOnly;
				}
				// Writes sources, action conditions, sense and expected values in the order set by
				// WriteTestConditionItems.
				WriteTestConditionItems();
			}
			
		}

		/// <summary>
		/// Fills oPsExpVal from text and returns the same object. A tolerance counts only when it
		/// is invariant-numeric, and negatives clamp to 0, so "-5" and "abc" both give 0. OP text
		/// or "OP()" yields Operation, and NOOP text or "NOOP()" yields NoOperation. Anything else
		/// is a Number with the parsed value and adjusted formula. A Number with no formula and
		/// value 0 becomes NA with Trip severity. When value and formula are both empty the result
		/// is NA, except MAXTAI/MAXTAV, which keep Number.
		/// </summary>
		protected virtual  ExpectedValue InitializePsExpectedToleranceValues(string expValue, string expValueFormula,
		                                                                     string plusTol, string plusTolFormula,
		                                                                     string minusTol, string minusTolFormula,
		                                                                     ExpectedValue oPsExpVal)
		{
			double dPlusTol = 0.0, dMinusTol = 0.0;
			if (plusTol.Length > 0 && StringHelper.IsInvariantNumeric(plusTol))
				dPlusTol = Convert.ToDouble(plusTol, System.Globalization.CultureInfo.InvariantCulture);
			if (minusTol.Length > 0 && StringHelper.IsInvariantNumeric(minusTol))
				dMinusTol = Convert.ToDouble(minusTol, System.Globalization.CultureInfo.InvariantCulture);
			// Tolerances are never negative in the output; the direction is carried by the Plus or
			// Minus slot instead.
			if (dPlusTol < 0) dPlusTol = 0.0;
			if (dMinusTol < 0) dMinusTol = 0.0;

			if ((expValue != null && (!string.IsNullOrEmpty(expValue))) || !string.IsNullOrEmpty(expValueFormula))
			{
				// expValueFormula is dereferenced here without a null check, so callers pass
				// string.Empty instead of null.
				if (ConverterHelper.IsOp(expValue) || expValueFormula.Equals("OP()", StringComparison.OrdinalIgnoreCase))
				{
					oPsExpVal.Operation = EResultExpected.Operation;
				}
				else if (ConverterHelper.IsNoOp(expValue) || expValueFormula.Equals("NOOP()", StringComparison.OrdinalIgnoreCase) ||
				         ((expValue.Length == 0) && (expValueFormula.Length == 0)))
				{
					oPsExpVal.Operation = EResultExpected.NoOperation;
				}
				else
				{
					// The value is stored only when it parses as invariant-numeric. The formula is
					// always stored after AdjustOrReplaceFormula, so a formula-only cell such as
					// "B2*2" keeps CurrentValue at its default.
					oPsExpVal.Operation = EResultExpected.Number;
					if (expValue.Length > 0 && StringHelper.IsInvariantNumeric(expValue))
						oPsExpVal.Value.CurrentValue = Convert.ToDouble(expValue, System.Globalization.CultureInfo.InvariantCulture);
					
					oPsExpVal.Value.InvariantFormula = AdjustOrReplaceFormula(expValueFormula);

					// Example: expValue "0" with no formula gives CurrentValue 0 and an empty
					// Formula, so the point is treated as NA with Trip severity instead of
					// expecting zero.
					if (oPsExpVal.Value.Formula == string.Empty && oPsExpVal.Value.CurrentValue == 0)
					{
						oPsExpVal.Operation = EResultExpected.NA;
						oPsExpVal.Severity = ESeverity.Trip;
					}
				}
			}
			else if (string.IsNullOrEmpty(expValue) || (!string.IsNullOrEmpty(expValue) && string.IsNullOrEmpty(expValue.Trim())))
			{
				if (Test.MacroType =="MAXTAI" || Test.MacroType =="MAXTAV")
				{
					oPsExpVal.Operation = EResultExpected.Number;    //N/A is not supported. Changed to Number.
				}
				else
				{
					oPsExpVal.Operation = EResultExpected.NA;
				}
				
			}

			// The cast assumes oPsExpVal.Tolerance already has the type that matches the macro's
			// tolerance kind. Formulas first have A# (or B# for ASYNCH) rewritten for
			// expected-only tests. Example: a TIMEI plus formula "A#*0.05" becomes
			// "CurrentExpectedValue*0.05".
			if (!ConverterHelper.IsToleranceAbsolute(Test.MacroType))
			{
				((TolerancesPercent)oPsExpVal.Tolerance).Plus.CurrentValue = dPlusTol;
				((TolerancesPercent)oPsExpVal.Tolerance).Plus.InvariantFormula
					= AdjustOrReplaceFormula(AdjustToleranceReferencesInTestsWithOnlyExpectedValues(plusTolFormula));   

				((TolerancesPercent)oPsExpVal.Tolerance).Minus.CurrentValue = dMinusTol;
				((TolerancesPercent)oPsExpVal.Tolerance).Minus.InvariantFormula
					= AdjustOrReplaceFormula(AdjustToleranceReferencesInTestsWithOnlyExpectedValues(minusTolFormula));  
			}
			else
			{
				// Only the absolute branch sets ToleranceType; the percent branch relies on the
				// value oPsExpVal already has.
				oPsExpVal.ToleranceType = ETolerance.Absolute;

				((TolerancesAbsolute)oPsExpVal.Tolerance).Plus.CurrentValue = dPlusTol;
				((TolerancesAbsolute)oPsExpVal.Tolerance).Plus.InvariantFormula = AdjustOrReplaceFormula(AdjustToleranceReferencesInTestsWithOnlyExpectedValues(plusTolFormula));
				((TolerancesAbsolute)oPsExpVal.Tolerance).Minus.CurrentValue = dMinusTol;
				((TolerancesAbsolute)oPsExpVal.Tolerance).Minus.InvariantFormula =
					AdjustOrReplaceFormula(AdjustToleranceReferencesInTestsWithOnlyExpectedValues(minusTolFormula));
			}


			return oPsExpVal;
		}
		/// <summary>
		/// Overload for already-typed values. Negative tolerances clamp to 0, and the value is
		/// stored only for a Number result. Each formula is set only when non-empty, so an existing
		/// formula on oPsExpVal survives empty input. Unlike the text overload, formulas are stored
		/// as given, without AdjustOrReplaceFormula, and tolType chooses the tolerance cast.
		/// </summary>
		protected virtual ExpectedValue InitializePsExpectedToleranceValues(
			double expValue, string expValueFormula,
			double plusTol, string plusTolFormula,
			double minusTol, string minusTolFormula,
			EResultExpected resultExpected, ETolerance tolType, ExpectedValue oPsExpVal)
		{
			double dPlusTol, dMinusTol;
			dPlusTol = plusTol >= 0 ? plusTol : 0;
			dMinusTol = minusTol >= 0 ? minusTol : 0;

			oPsExpVal.Operation = resultExpected;

			// Operation, NoOperation and NA results keep whatever CurrentValue the object already
			// had.
			if (resultExpected == EResultExpected.Number)
			{
				oPsExpVal.Value.CurrentValue = expValue;
			}
			if (!string.IsNullOrEmpty(expValueFormula))
			{
				oPsExpVal.Value.InvariantFormula = expValueFormula;
			}

			oPsExpVal.ToleranceType = tolType;
			if (tolType == ETolerance.Percent)
			{
				((TolerancesPercent)oPsExpVal.Tolerance).Plus.CurrentValue = dPlusTol;
				if (!string.IsNullOrEmpty(plusTolFormula))
				{
					((TolerancesPercent)oPsExpVal.Tolerance).Plus.InvariantFormula = plusTolFormula;
				}
				((TolerancesPercent)oPsExpVal.Tolerance).Minus.CurrentValue = dMinusTol;
				if (!string.IsNullOrEmpty(minusTolFormula))
				{
					((TolerancesPercent)oPsExpVal.Tolerance).Minus.InvariantFormula = minusTolFormula;
				}
			}
			else
			{
				((TolerancesAbsolute)oPsExpVal.Tolerance).Plus.CurrentValue = dPlusTol;
				if (!string.IsNullOrEmpty(plusTolFormula))
				{
					((TolerancesAbsolute)oPsExpVal.Tolerance).Plus.InvariantFormula = plusTolFormula;
				}
				((TolerancesAbsolute)oPsExpVal.Tolerance).Minus.CurrentValue = dMinusTol;
				if (!string.IsNullOrEmpty(minusTolFormula))
				{
					((TolerancesAbsolute)oPsExpVal.Tolerance).Minus.InvariantFormula = minusTolFormula;
				}
			}
			return oPsExpVal;
		}


		/// <summary>
		/// The four text pairs follow the cell order of one worksheet row: test point, expected
		/// value, plus tolerance, minus tolerance. The expected part goes through the text overload
		/// above. The test point value is stored only when numeric, and its formula always after
		/// AdjustOrReplaceFormula.
		/// </summary>
		protected virtual void InitializePsTestPointValues(string testPoint, string testPointFormula,
		                                           string expValue, string expValueFormula, string plusTol,
		                                           string plusTolFormula, string minusTol, string minusTolFormula,
		                                           TestPoint oPsTestPoint)
		{
			InitializePsExpectedToleranceValues(expValue, expValueFormula, plusTol, plusTolFormula, minusTol,
			                                            minusTolFormula, oPsTestPoint.Expected); 
			if (StringHelper.IsInvariantNumeric(testPoint))
				oPsTestPoint.Value.CurrentValue = Convert.ToDouble(testPoint, System.Globalization.CultureInfo.InvariantCulture);
			oPsTestPoint.Value.InvariantFormula = AdjustOrReplaceFormula(testPointFormula);
		}

		/// <summary>
		/// Converts the expected value from the given time units using the base frequency.
		/// Tolerances are converted only when absolute, because percent tolerances are relative and
		/// carry no time unit.
		/// </summary>
		protected void AdjustExpectedForTime(ExpectedValue oExpected, string timeUnits)
		{
			EDisplayUnitsTime edtUnits = ConvertTimeUnitsString(timeUnits);
			oExpected.Value.CurrentValue = ConvertTimeValue(edtUnits, oExpected.Value.CurrentValue, _baseFrequency);
			if (oExpected.ToleranceType == ETolerance.Absolute)
			{
				TolerancesAbsolute tol = (TolerancesAbsolute)oExpected.Tolerance;
				tol.Plus.CurrentValue = ConvertTimeValue(edtUnits, tol.Plus.CurrentValue, _baseFrequency);
				tol.Minus.CurrentValue = ConvertTimeValue(edtUnits, tol.Minus.CurrentValue, _baseFrequency);
			}
		}

		
		/// <summary>
		/// Offset 0 reads the first group of expected, plus and minus strings.
		/// </summary>
		protected void FillPsExpectedAndToleranceValue(ExpectedValue oExpVal)
		{
			FillPsExpectedAndToleranceValue(oExpVal, 0);
		}

		/// <summary>
		/// ixOffset counts groups and is scaled to a string index. The test list uses three strings
		/// per group. Worksheet cells use three for DRAMPI, DRAMPV and FRDRMP and four for other
		/// macros. Example: ixOffset 2 on the test path for a default macro reads items 6, 7 and 8.
		/// When the selected source is too short, all strings stay empty and the call at the end
		/// yields NA, or Number for MAXTAI/MAXTAV.
		/// </summary>
		protected void FillPsExpectedAndToleranceValue(ExpectedValue oExpVal, int ixOffset)
		{
			string sExpVal = string.Empty;
			string sExpFrm = string.Empty;
			string sPlusTol = string.Empty;
			string sPlusTolFrm = string.Empty;

			string sMinusTol = string.Empty;
			string sMinusTolFrm = string.Empty;

			if (DoWriteTest)
			{
				ixOffset *= 3;
				if (TestActionConditions != null && ExpectedValueSubList.Count > ixOffset)
				{
					//For all tests with Action Condition “Amplitude”,(–I, -V ) the relay sends test report to 
					//Protection suite that does not match the converter expected value.				
					//
					//This is because the Program Removes %  and % formula from the exported file .
					// For static test "MAXTAI" hence keept the % and the % formula

					switch (Test.MacroType)
					{
						// MAXTAI/MAXTAV pass a null expected value, which leads to Number with no
						// value, and use one tolerance string for both plus and minus.
						case "MAXTAI":
						case "MAXTAV":
							sExpVal = null;
							sPlusTol = sMinusTol = ExpectedValueSubList[ixOffset + 1];							
							break;
						// CLOSEA keeps its expected value but shares a single tolerance string
						// between plus and minus.
						case "CLOSEA":
							sExpVal = ExpectedValueSubList[ixOffset];
							sPlusTol = sMinusTol = ExpectedValueSubList[ixOffset + 1];
							break;
						default:
							// Other macros read expected, plus and minus from three consecutive
							// strings. On this path no formulas are split out, so a string
							// beginning with '=' is passed as text.
							sExpVal = ExpectedValueSubList[ixOffset];
							sPlusTol = ExpectedValueSubList[ixOffset + 1];
							sMinusTol = ExpectedValueSubList[ixOffset + 2];							
							break;
					}
				}
			}
			else
			{
				// On the worksheet path each cell goes through GetValueOrFormula, which separates
				// the literal value from the formula.
				if (IsWorksheetExpectedResultSpecified())
				{
					if (Test.MacroType == "DRAMPI" || Test.MacroType == "DRAMPV" || Test.MacroType == "FRDRMP")
					{
						ixOffset *= 3;
					}
					else
					{
						ixOffset *= 4;
					}
					
					if (WsExpectedResultArray.Length > (ixOffset + 1))
					{
						//For test "MAXTAI", and “MAXTAV” the same fix discribed above.
						if (Test.MacroType == "MAXTAI" || Test.MacroType == "MAXTAV")
						{
							sExpVal = null;
							if (WsExpectedResultArray[1].Length > 0)
							{
								ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ixOffset + 1], out sPlusTol, out sPlusTolFrm);
								sMinusTol = sPlusTol;
								sMinusTolFrm = sPlusTolFrm;
							}

						}
						else
						{
							// CLOSEA takes the expected cell and one tolerance, which is then
							// mirrored to the minus side.
							if (WsExpectedResultArray.Length > (ixOffset + 1) && Test.MacroType == "CLOSEA" )
							{
								if (WsExpectedResultArray[0].Length > 0)
								{
									ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ixOffset], out sExpVal, out sExpFrm);
								}
								if (WsExpectedResultArray[1].Length > 0)
								{
									ConverterHelper.GetValueOrFormula(WsExpectedResultArray[1], out sPlusTol, out sPlusTolFrm);
								}
								sMinusTol = sPlusTol;
								sMinusTolFrm = sPlusTolFrm;	
							}
							else if (WsExpectedResultArray.Length > (ixOffset + 3))
							{
								if (WsExpectedResultArray[0].Length > 0)
								{
									ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ixOffset], out sExpVal, out sExpFrm);
								}
								if (WsExpectedResultArray[1].Length > 0)
								{
									ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ixOffset + 1], out sPlusTol, out sPlusTolFrm);
								}
								if (WsExpectedResultArray[2].Length > 0)
								{
									ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ixOffset + 2], out sMinusTol, out sMinusTolFrm);
								}																
							}
						}

						
					}
				}
			}

			// Always runs, so oExpVal is initialised even when no source supplied any strings.
			InitializePsExpectedToleranceValues(sExpVal, sExpFrm, sPlusTol, sPlusTolFrm, sMinusTol, sMinusTolFrm, oExpVal);
		}

		/// <summary>
		/// Both paths walk 12 rows of four strings (test point, expected, plus tolerance, minus
		/// tolerance) at indices 0, 4, … 44. Rows are numbered 1 to 12, and each point is handed to
		/// AddTestPoint at column 2. Example: ix 8 is row 3, using strings 8 to 11.
		/// </summary>
		protected void WriteTestPoints()
		{
			TestPoint oTestPoint = null;
			int iRow = 0;
			if (DoWriteTest)
			{
				// The loop indexes up to string 47, so a non-empty list must hold all 48 strings.
				if ((TestActionConditions != null) && (ExpectedValueSubList.Count > 0))
				{
					for (int ix = 0; ix < 12 * 4; ix += 4)
					{
						double dExpVal = 0;
						if (ExpectedValueSubList[ix].Length != 0)
						{
							iRow = (ix / 4) + 1;
							if (StringHelper.IsInvariantNumeric(ExpectedValueSubList[ix + 1]))
								dExpVal = Convert.ToDouble(ExpectedValueSubList[ix + 1], System.Globalization.CultureInfo.InvariantCulture);
							// A row is written when its expected string parses above zero or its
							// test-point string is numeric. Example: test point "=A1" with
							// expected "0" is skipped, while test point "10" with expected "0" is
							// kept.
							if ((dExpVal > 0) || StringHelper.IsInvariantNumeric(ExpectedValueSubList[ix]))
							{
								oTestPoint = new TestPoint(ConverterHelper.IsTimeVariableUnits(Test.MacroType));
								// The test path passes no formulas, so every string is treated as
								// a literal value.
								InitializePsTestPointValues(ExpectedValueSubList[ix], string.Empty,
															ExpectedValueSubList[ix + 1], string.Empty,
															ExpectedValueSubList[ix + 2], string.Empty,
															ExpectedValueSubList[ix + 3], string.Empty, oTestPoint);
								// Turns a numeric expected value of 0 without a formula into NA
								// with Trip severity.
								AdjustExpectedForZeroValue(oTestPoint);
								AddTestPoint(oTestPoint, iRow, 2);
							}
						}
					}
				}
			}
			else
			{
				// The worksheet path needs at least 48 cells and skips rows whose first cell is
				// empty.
				if (IsWorksheetExpectedResultSpecified() && (WsExpectedResultArray.Length >= (12 * 4)))
				{
					for (int ix = 0; ix < 12 * 4; ix += 4)
					{
						iRow = (ix / 4) + 1;
						if (WsExpectedResultArray[ix].Length != 0)
						{
							string sExpVal = string.Empty;
							string sExpFrm = string.Empty;
							string sActVal1 = string.Empty;
							string sActVal2 = string.Empty;
							string sActFrm2 = string.Empty; 
							string sActVal3 = string.Empty;
							string sActFrm3 = string.Empty;
							string sActFrm4 = string.Empty;
							oTestPoint = new TestPoint(ConverterHelper.IsTimeVariableUnits(Test.MacroType));

							// The three result cells have their relative A/B references rewritten
							// for this row by AdjustResultReferences, with column numbers 1 to 3
							// used in any warning.
							ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ix], out sExpVal, out sExpFrm);


							ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ix + 1], out sActVal1, out sActFrm2);
							ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ix + 2], out sActVal2, out sActFrm3);
							ConverterHelper.GetValueOrFormula(WsExpectedResultArray[ix + 3], out sActVal3, out sActFrm4);

							InitializePsTestPointValues(sExpVal, sExpFrm,
										sActVal1, AdjustResultReferences(sActFrm2, iRow, 1),
										sActVal2, AdjustResultReferences(sActFrm3, iRow, 2),
										sActVal3, AdjustResultReferences(sActFrm4, iRow, 3), oTestPoint);


							AddTestPoint(oTestPoint, iRow, 2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Example: an expected Number 0 with no formula would make every measurement fail, so it
		/// is turned into NA with Trip severity.
		/// </summary>
		protected void AdjustExpectedForZeroValue(TestPoint oTestPoint)
		{
			if (oTestPoint.Expected.Operation == EResultExpected.Number
			    && oTestPoint.Expected.Value.Formula == string.Empty && oTestPoint.Expected.Value.CurrentValue == 0)
			{
				oTestPoint.Expected.Operation = EResultExpected.NA;
				oTestPoint.Expected.Severity = ESeverity.Trip;
			}
		}


		/// <summary>
		/// Empty here; subclasses place the point into their own grid. WriteTestPoints always
		/// passes column 2.
		/// </summary>
		protected virtual void AddTestPoint(TestPoint testPoint, int row, int col)
		{
		}

		/// <summary>
		/// Empty hook called at the end of FillDetail, after the action conditions are filled.
		/// </summary>
		protected virtual void SetExpectedActualLabels()
		{
		}

		/// <summary>
		/// Called from WriteWorksheetWorktable with the relay function found under the worksheet
		/// characteristic name. It may be null when no function has that name.
		/// </summary>
		protected virtual void WriteCharacteristicName(RelayFunctionBase oRelayFunction)
		{
		}

		#region SetMacro
		/// <summary>
		/// Sets the protection suite test's macro.
		/// </summary>
		protected override void SetProtectionSuiteTestMacro()
		{

			// ProTesT tests parse the macro type string into the enum; Enum.Parse is
			// case-sensitive and throws ArgumentException for a name that is not a member. F6
			// tests build a ramp-mode object and call SetupNewTest. Without a test definition this
			// is a stepped current ramp on a sine-wave source with Percent tolerance; otherwise it
			// comes from the ramp configuration. The base method runs last in both cases.
			if (ProtectionSuiteTest != null)
			{
				if (m_eLegacyDb == ELegacyDb.ProTesT)
				{
					ProtectionSuiteTest.ProtestMacro = (ProtestMacro)Enum.Parse(typeof(ProtestMacro), Test.MacroType);
				}
				else
				{
					ResponseTestBase rampMode = null;

					if (!HasTestDefinition)
					{
						rampMode = new ResponseTestRampStepped();
						rampMode.ActionType = EActionType.Current;
						rampMode.CanVarySource = ECanVarySource.SineWave;
					}
					else
					{
						// Needs F6tRampConfigData loaded by ReadFromDbOrXml. CreateRampModeObject
						// throws for a ramp mode it does not map.
						rampMode = CreateRampModeObject();
						rampMode.ActionType = F6tRampConfigData.ActionType;
						rampMode.CanVarySource = F6tRampConfigData.CanVarySource;
					}
					
					ProtectionSuiteTest.SetupNewTest(
					rampMode, HasTestDefinition ? F6tRampConfigData.ErrorType : ETolerance.Percent);
				}
				base.SetProtectionSuiteTestMacro();
			}
		}
		#endregion
		#region DbOrXml Methods

		/// <summary>
		/// Reads from database and/or XML.
		/// </summary>
		/// <param name="odbcDb">database</param>
		protected override void ReadFromDbOrXml(OdbcDb odbcDb)
		{
			// Base reading runs first. The reads here then use Test, TestMacro and TestDefinition,
			// and Test.XML being null selects database reads over XML reads.
			base.ReadFromDbOrXml(odbcDb);

			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				// Prefault data is read only when the macro is a MacroData.
				if (TestMacro != null && TestMacro is MacroData)
				{
					if (Test.XML == null)
					{
						ReadPrefaultFromDb(odbcDb, ((MacroData)TestMacro).MacroId);
					}
					else
					{
						ReadPrefaultFromXml();
					}
				}

				if (Test.XML == null)
				{
					ReadWorksheetWorktableFromDb(odbcDb);
					ReadWorksheetMacroFromDb(odbcDb);
					ReadTestResultItemsFromDb(odbcDb);
				}
				else
				{
					ReadWorksheetWorktableFromXml();
					ReadWorksheetMacroFromXml();
					ReadTestResultItemsFromXml();
				}
			}
			else
			{
				// The order matters. The configuration supplies the RampId for the action query,
				// each action row reads its sources, and the results are filtered by the
				// RampDetailId of the last action row.
				if (HasTestDefinition)
				{
					TestElementDataList =
						F6tDbHelper.ReadTestElementFromDb(TestDefinition.TestDefinitionId, odbcDb);
					ReadF6tRampConfigDataFromDb(odbcDb);
					ReadF6tRampActionDataFromDb(odbcDb, IsF6TesTVer4); 
					ReadF6tRampResultDataFromDb(odbcDb);
				}

			}
		}

		/// <summary>
		/// Reads from database and/or XML historical.
		/// </summary>
		/// <param name="dbResultData">result data</param>
		/// <param name="odbcDb">database</param>
		private void ReadHistoricalFromDbOrXml(DbResultData dbResultData, OdbcDb odbcDb)
		{
			// Nothing is read without a test data summary. Otherwise the macro and prefault
			// summaries load from the database or XML, then InitializeTestFromSummary applies
			// them.
			if (dbResultData.TestDataSummary != null)
			{
				if (Test.XML == null)
				{
					ReadMacroSummary(dbResultData, odbcDb);
					ReadPrefaultSummary(dbResultData, odbcDb);
				}
				else
				{
					ReadMacroSummaryFromXml(dbResultData);
					ReadPrefaultSummaryFromXml(dbResultData);
				}
				InitializeTestFromSummary(dbResultData);
			}
		}

		/// <summary>
		/// A macro or prefault is replaced only by a non-null summary. HasTestConditions becomes
		/// true whenever a macro is present afterwards, including one loaded before this call.
		/// </summary>
		protected override void InitializeTestFromSummary(DbResultData dbResultData)
		{
			base.InitializeTestFromSummary(dbResultData);

			if (dbResultData.MacroDataSummary != null)
			{
				TestMacro = dbResultData.MacroDataSummary;
			}

			if (dbResultData.PrefaultDataSummary != null)
			{
				TestPrefault = dbResultData.PrefaultDataSummary;
			}

			if (TestMacro != null)
			{
				HasTestConditions = true;
			}
		}

		/// <summary>
		/// Maps the macro type to Current, Voltage, Frequency or Phase, and unknown types to
		/// Undefined. With no test loaded the field keeps its previous value.
		/// </summary>
		protected void SetActionType()
		{
			if (Test != null)
			{
				switch (Test.MacroType)
				{
					case "GONGOI":
					case "TIMEI":
					case "BSRHOI":
					case "LRAMPI":
					case "PRAMPI":
					case "RCHPRI":
					case "RCHLRI":
					case "RCHBOI":
					case "DRAMPI":
					case "CREEPI":
					case "TOCPLT":
					case "ZPXBOI":
					case "ZPLBOI":
					case "ZPLLRI":
					case "ZPLPRI":
					case "PLOTII":
					case "INDPUI":
					case "MAXTAI":
					case "CLOSEA":
						_enumActionType = EnumActionType.Current;
						break;

					case "GONGOV":
					case "TIMEV":
					case "BSRHOV":
					case "LRAMPV":
					case "PRAMPV":
					case "RCHPRV":
					case "RCHLRV":
					case "RCHBOV":
					case "DRAMPV":
					case "CREEPV":
					case "TOVPLT":
					case "ZPXBOV":
					case "ZPLBOV":
					case "ZPLLRV":
					case "ZPLPRV":
					case "PLOTVV":
					case "INDPUV":
					case "MAXTAV":
						_enumActionType = EnumActionType.Voltage;
						break;

					case "GONGOF":
					case "TIMEF":
					case "LRMPFS":
					case "LRAMPF":
					case "FRRMPT":
					case "FRDRMP":
					case "CREEPF":
					case "TFRPLT":
					case "ASYNCH":
						_enumActionType = EnumActionType.Frequency;
						break;

					case "PHSFTI":
					case "PHSFTV":
					case "TIMEPH":
					case "TPHPLT":
					case "PHROTI":
					case "PHROTV":
						_enumActionType = EnumActionType.Phase;
						break;

					default:
						_enumActionType = EnumActionType.Undefined;
						break;
				}
			}

		}

		/// <summary>
		/// Fills the test detail, the action conditions and the expected/actual labels.
		/// </summary>
		/// <param name="oXML">oXML node.</param>
		/// <param name="bIsResult">if set to <c>true</c> the node holds result data.</param>
		protected override void FillDetail(XmlElement oXML, bool bIsResult)
		{
			// The order matters. SetActionType must run before the XML reader builds
			// DobActionCondition from ActionType, and the labels are set after the action
			// conditions exist.
			base.FillDetail(oXML, bIsResult);
			SetActionType();
			if (Test.XML == null)
			{
				FillActionCondition();
			}
			else
			{
				FillActionConditionsFromXml(oXML, bIsResult);
			}

			SetExpectedActualLabels();
		}

		/// <summary>
		/// Fills the action conditions from XML.
		/// </summary>
		/// <param name="oXML">oXML node.</param>
		/// <param name="bIsResult">if set to <c>true</c> the summary action conditions are read.</param>
		protected virtual void FillActionConditionsFromXml(XmlElement oXML, bool bIsResult)
		{
			// bIsResult picks the summary tag. TestActionConditions is replaced only when matching
			// elements exist; otherwise it keeps its earlier value, possibly null, and the test
			// path then writes no action conditions.
			XmlNodeList osNodeList = oXML.GetElementsByTagName(bIsResult ? "summaryActionCondition" : "actionCondition");
			if (osNodeList.Count != 0)
			{
                TestActionConditions = new DobActionCondition(ActionType);
				foreach (XmlElement actionCondition in osNodeList)
				{
					string strLabel = ReadXmlString(actionCondition, "acLabel");
					string strValue = ReadXmlString(actionCondition, "acValue");
					string strUnits = ReadXmlString(actionCondition, "acUnits");
					TestActionConditions.AddItemToActionConditions(strLabel, strValue, strUnits);
				}
			}


			// Test point rows are read from Test.XML, not oXML. The strings are appended without
			// clearing, so each call adds rows after any already present.
			osNodeList = Test.XML.GetElementsByTagName("testPoint");
			foreach (XmlElement tpElement in osNodeList)
			{
				XmlNodeList cellNodes = tpElement.GetElementsByTagName("testPointColumn");
				int ixCount = 0;
				foreach (XmlElement colNode in cellNodes)
				{
					// Takes at most four columns per row. With five columns the fifth increment
					// finds ixCount at 4 and stops.
					if (ixCount++ >= 4)
						break;
					string value = ReadXmlString(colNode, "expValue");
					string formula = ReadXmlString(colNode, "expFormula");
					ExpectedValueSubList.Add(MakeWorksheetStringFromXml(value, formula));
				}
			}

			osNodeList = Test.XML.GetElementsByTagName("wsTestPoint");
			// With no wsTestPoint elements the loop body never runs, and _wsExpectedResultArray
			// keeps the value set by the worksheet macro read.
			List<string> resultList = new List<string>();
			foreach (XmlElement tpElement in osNodeList)
			{
				XmlNodeList cellNodes = tpElement.GetElementsByTagName("wsTestPointColumn");
				foreach (XmlElement colNode in cellNodes)
				{
					// Only expValue is read for worksheet cells. Unlike testPoint columns, no
					// formula is combined here.
					resultList.Add(ReadXmlString(colNode, "expValue"));
				}
				// Each wsTestPoint element adds its columns after the previous one's, so the
				// array holds every row in order, as the database's expected result does.
				_wsExpectedResultArray = resultList.ToArray();
			}
		}


		protected override void ReadAdditionalMacroDataFromXml(XmlElement oMacroNode, bool bIsResult)
		{
			// A missing macro node leaves both sense strings at their empty defaults.
			if (oMacroNode == null)
				return;

			SenseTransitionType = ReadXmlString(oMacroNode, "senseSignal");
			SenseTransitionValue = ReadXmlString(oMacroNode, "senseTransition");


		}


		#endregion 

		private void AdjustActionConditionReferences()
		{
			// For each action condition number n (1-based), every holder formula that
			// ActionConditionHasReferences finds referring to n has those references replaced with
			// holder n's Symbol. This is skipped when the worktable has an entry labelled "B" plus
			// n. Example: when holder 2's Symbol is TapValue, a reference to condition 2 in holder
			// 4's formula becomes TapValue. The replaced length is the digit count plus one, 2 for
			// "B2".
			int iActionConditionCount = ActionHolders.Length;
			string strRef;
			// Adjust references in conditions
			int ixMax = iActionConditionCount;
			string strNum = string.Empty;
			string strNewFormula = string.Empty;
			for (int ixCond = 0; ixCond < ixMax; ixCond++)
			{
				strNum = (ixCond + 1).ToString();
				strRef = "B" + strNum;
				for (int ix = 0; ix < iActionConditionCount; ix++)
				{
					if (ActionHolders[ix].Formula != null)
					{
						List<int> references = ConverterHelper.ActionConditionHasReferences(ActionHolders[ix].Formula, strNum);
						if (references.Count > 0 &&
						(CheckWsWorktableList(strRef) == null) //Check WS values--ACValues in WS override AC values from Tests
							)	
						{
							strNewFormula = ConverterHelper.ReplaceActionConditionReference(ActionHolders[ix].Formula, ActionHolders[ixCond].Symbol, references , strNum.Length + 1);
							// An empty replacement result leaves the holder's formula unchanged.
							if (strNewFormula.Length > 0)
							{
								ActionHolders[ix].InvariantFormula = strNewFormula;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Test path: holder i takes TestActionConditions.ActionConditions[i], so there must be at
		/// least as many conditions as holders. Worksheet path: it needs an array at least as long
		/// as the holder list. It then applies per-symbol exceptions and finally rewrites
		/// cross-references between conditions.
		/// </summary>
		protected virtual void WriteActionCondition()
		{
			if (ProtectionSuiteTest != null)
			{
				int ix = 0;
				ActionConditionValue oAcVal;
				FormulaHolderBase[] foaActionHolders = ActionHolders;
				int ixMax = foaActionHolders.Length;

				//propagate constants
				if (DoWriteTest)
				{
					if (TestActionConditions != null)
					{
						for (ix = 0; ix < ixMax; ix++)
						{
							// GetActionConditionValues splits a leading '=' into a formula.
							// Anything else is a plain value, and an empty string sets neither.
							oAcVal = GetActionConditionValues(TestActionConditions.ActionConditions[ix].ValueItem, ix, EMessageSource.ConverterToTestCond);
							SetActionCondition(foaActionHolders[ix], oAcVal);
						}
						AdditionalActionCondition();
					}
				}
				else
				{
					if (IsWorksheetActionConditionSpecified() && WsActionConditionsArray.Length >= ixMax)
					{
						for (ix = 0; ix < ixMax; ix++)
						{
							oAcVal = GetActionConditionValues(WsActionConditionsArray[ix], ix, EMessageSource.ConverterWSMacroActionConditionDeviceFunction);
							string sSymbol = foaActionHolders[ix].Symbol;
							//PTS 060
							if ((sSymbol == "TimeDial" || sSymbol == "TapValue") && IsCharacteristicDefinedInWorksheet())
							{
								// The literal value is kept and only the worksheet formula is
								// dropped, so these holders carry the worksheet number instead of
								// the expression.
								oAcVal.FormulaVal = null;
							}
							//PTS 041
							else if (Test.MacroType == "ASYNCH" && (sSymbol == "SlipFrequency" || sSymbol == "MaxOnTime"))
							{
								oAcVal.FormulaVal = null;
							}
							else
							{
								// PTS release 4.Ver.3.2.2:specific fix for CLOSEA macro
								//"ActionCompAngle" is making the value of 0 to the formula B3(Worksheet value=0). Removed the 
								//specific fix as the change applied from the Worksheet is considered valid
								if (sSymbol == "ActionCompAngle")
								{
									// Skips SetActionCondition, so the ActionCompAngle holder
									// keeps whatever value and formula it had before.
									continue;
								}

								// PTS release 4.Ver.3.2.2:"=0" in the values of worksheet
								if (oAcVal.AcVal == string.Empty)
								{
									// Only an AcVal equal to the empty string becomes "0". A
									// formula cell therefore gets "0" as its value next to the
									// formula.
									oAcVal.AcVal = "0";
								}
							}

							SetActionCondition(foaActionHolders[ix], oAcVal);
						}
						// Runs after all holders are set, because the reference adjustment reads
						// the formulas just written.
						AdditionalWsActionCondition();
                        AdjustActionConditionReferences();
					}
				}
			}
		}

		private void SetActionCondition(FormulaHolderBase oHolder, ActionConditionValue oValue)
		{
			// Value and formula are both assigned as given, including null ones.
			oHolder.CurrentValueString = oValue.AcVal;
			oHolder.InvariantFormula = oValue.FormulaVal;
		}

		protected virtual void AdditionalActionCondition()
		{
		}

		protected virtual void AdditionalWsActionCondition()
		{
		}

		private void SetTestOrWsSelection()
		{
			
			// Cases: a pure test writes test data, and a test inside a worksheet writes test data
			// unless the worksheet auto-applies. A worksheet inside a test falls back to test data
			// when IsEmptyWs is true. Every remaining case uses the worksheet, for example
			// TestInWs with auto-apply on.
			if(EnumTestOrWorksheetType == ETestOrWorksheetType.Test)			
			{
				DoWriteTest = true;
				return;
			}
			
			if (EnumTestOrWorksheetType== ETestOrWorksheetType.TestInWs && !IsWsAutoApply)
			{				
				DoWriteTest = true;
				return;
			}
			

			//---i.e. for ETestOrWorksheetType.WorksheetInTest
			// Bug 851 - must manually check for empty worktable in this case.
			if (EnumTestOrWorksheetType == ETestOrWorksheetType.WorksheetInTest && IsEmptyWs())
			{
				DoWriteTest = true;
				return;
			}


			DoWriteTest = false;

			return;
		}

		/// <summary>
		/// Checks to see whether the worktable has a CharName.
		/// </summary>
		/// <returns>Whether the worktable is empty.</returns>
		/// <remarks>Used only if Tests is to override Worksheet.</remarks>
		private bool IsEmptyWs()
		{
			// With no worksheet source the result is true. Otherwise a named characteristic found
			// as a relay function gives false, an unnamed characteristic gives false, and a named
			// one not found gives true.
			if (!IsWorksheetSourceSpecified())
				return true;
			string sCharacteristicName = WorksheetWorktableData.CharNameValue;


			if (!string.IsNullOrEmpty(sCharacteristicName))
			{
				if (ProtectionSuiteRelay.FindRelayFunction(sCharacteristicName, Guid.Empty) != null)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return true;
		}



		protected override void WriteTestConditionItems()
		{
			// ProTesT order: sources, action conditions, sense, then expected values. An F6 test
			// without a test definition writes no conditions at all.
			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				WriteSource();
				WriteActionCondition();
				WriteSense();
				WriteExpectedValues();
			}
			else
			{
				if (HasTestDefinition)
				{
					// F6 order: sources with prefaults, sense settings, then the subclass action
					// conditions and expected values.
					WriteF6tRampSources();
					WriteSenseSettings();
					FillActionCondition();
					WriteExpectedValues();
				}
			}

		}

		private void WriteSense()
		{
			if (ProtectionSuiteTest != null)
			{
				// The sense input type is Wired on both paths.
				ProtectionSuiteTest.SenseInputType = ESenseType.Wired;
				if (DoWriteTest)
				{
					// Write Sense Items
					if (TestMacro != null)
					{
						// One wired input is created from the macro sense source, and its channel
						// comes from ConvertSteadyStateSenseSource. Delay and duration equal to
						// int.MinValue count as unset and leave the output values untouched.
						WiredInput oInput = ProtectionSuiteTest.AddNewWiredInput();
						oInput.Label = TestMacro.SenseSource;

						oInput.ChannelID = ConverterHelper.ConvertSteadyStateSenseSource(TestMacro.SenseSource);

						ProtectionSuiteTest.SenseInput1.Trigger = oInput;
						ProtectionSuiteTest.SenseInput1.Trigger.ChannelID = oInput.ChannelID;
						if (TestMacro.SenseDelay > int.MinValue)
						{
							ProtectionSuiteTest.SenseDelay.CurrentValue = ConverterHelper.ConvertCyclesToSec(TestMacro.SenseDelay, _baseFrequency);
						}
						if (TestMacro.SenseDuration > int.MinValue)
						{
							ProtectionSuiteTest.SenseDuration.CurrentValue = ConverterHelper.ConvertMSecToSec(TestMacro.SenseDuration);
						}

						ProtectionSuiteTest.SenseInput1.Trigger.InputType = GetSenseTransitionType(SenseTransitionType, SenseTransitionValue);

						ProtectionSuiteTest.SenseInput1.Event = GetTriggerEvent(SenseTransitionValue);

						ProtectionSuiteTest.SenseInput1.Trigger.Connections.CurrentValue = Test.Sense;

						ProtectionSuiteTest.Jumpers.CurrentValue = Test.Jumpers;

					}
				}
				else
				{
					// Worksheet sense values are looked up by localized label text,
					// case-insensitively, and each lookup may return null. Nothing is written when
					// the worktable list is empty.
					if (_wsWorktableList.Count > 0)
					{
						LabelValueUnit senseParam, senseContact, senseDelay,
							senseDuration, senseSource, senseZeroCrossing;

						#region bug 1806
						senseParam = CheckWsWorktableList(GetResourceText("wsSenseSignal"));
						senseContact = CheckWsWorktableList(GetResourceText("wsSenseContact"));
						senseDelay = CheckWsWorktableList(GetResourceText("wsSenseDelay"));
						senseDuration = CheckWsWorktableList(GetResourceText("wsSenseDuration"));
						senseSource = CheckWsWorktableList(GetResourceText("wsSenseSource"));
						senseZeroCrossing = CheckWsWorktableList(GetResourceText("wsZeroCrossing"));
						#endregion

						// Without a sense source entry no wired input is added here.
						if (senseSource != null)
						{
							WiredInput oInput = ProtectionSuiteTest.AddNewWiredInput();
							oInput.Label = senseSource.ValueItem;
							oInput.ChannelID = ConverterHelper.ConvertSteadyStateSenseSource(senseSource.ValueItem);
							ProtectionSuiteTest.SenseInput1.Trigger = oInput;
							ProtectionSuiteTest.SenseInput1.Trigger.ChannelID = oInput.ChannelID;
						}
						// The delay formula is copied even when it is empty. The literal value is
						// converted only when it is invariant-numeric.
						if (senseDelay != null)
						{
							ProtectionSuiteTest.SenseDelay.InvariantFormula = senseDelay.FormulaItem;
							// Worksheet delay formulas are in cycles and duration formulas in
							// milliseconds, matching the unit of each literal value.
							ProtectionSuiteTest.SenseDelay.FormulaUnits = EDisplayUnitsTime.Cycles;
							if (!string.IsNullOrEmpty(senseDelay.ValueItem))
							{
								if (StringHelper.IsInvariantNumeric(senseDelay.ValueItem))
									ProtectionSuiteTest.SenseDelay.CurrentValue = ConverterHelper.ConvertCyclesToSec(Convert.ToDouble(senseDelay.ValueItem, System.Globalization.CultureInfo.InvariantCulture), _baseFrequency);
							}
						}
						if (senseDuration != null)
						{
							ProtectionSuiteTest.SenseDuration.InvariantFormula = senseDuration.FormulaItem;
							ProtectionSuiteTest.SenseDuration.FormulaUnits = EDisplayUnitsTime.Milliseconds;
							if (!string.IsNullOrEmpty(senseDuration.ValueItem))
							{
								if (StringHelper.IsInvariantNumeric(senseDuration.ValueItem))
									ProtectionSuiteTest.SenseDuration.CurrentValue = ConverterHelper.ConvertMSecToSec(Convert.ToDouble(senseDuration.ValueItem, System.Globalization.CultureInfo.InvariantCulture));
							}
						}
						// The trigger input type needs both the signal and the contact entries;
						// the trigger event needs only the contact.
						if (senseParam != null && senseContact != null)
						{
							ProtectionSuiteTest.SenseInput1.Trigger.InputType = GetSenseTransitionType(senseParam.ValueItem, senseContact.ValueItem);
						}
						if (senseContact != null)
						{
							ProtectionSuiteTest.SenseInput1.Event = GetTriggerEvent(senseContact.ValueItem);
						}
						if (TestMacro != null)
						{
							// Connections and jumpers come from the test itself, and only when
							// both a macro and a worksheet sense source exist.
							if (senseSource != null)
							{
								ProtectionSuiteTest.SenseInput1.Trigger.Connections.CurrentValue = Test.Sense;
								ProtectionSuiteTest.Jumpers.CurrentValue = Test.Jumpers;
							}
						}
					}
				}
			}
		}


		protected bool IsCharacteristicDefinedInWorksheet()
		{
			
			// Same condition WriteWorksheetWorktable uses for _characteristicExistsInWS, but
			// evaluated from the loaded data, so it does not depend on that method having run.
			if ((_wsWorktableData!= null) && (_wsWorktableData.CharNameLabel.Length > 0) && (_wsWorktableData.CharNameValue.Length > 0))
			{
				return true;
			}
			return false;
		}

		private void WriteWorksheetWorktable()
		{
			// Part one records the worksheet characteristic and its impedance shape. Part two
			// turns each list entry that has a label and a value or formula into a worksheet
			// entry.
			if ((ProtectionSuiteTest != null) && (_wsWorktableData != null))
			{
				// check for relay
				if (_wsWorktableData.CharNameLabel.Length > 0 && _wsWorktableData.CharNameValue.Length > 0)
				{
					_characteristicExistsInWS = true;
					RelayFunctionBase relayFunction = ProtectionSuiteRelay.FindRelayFunction(_wsWorktableData.CharNameValue, Guid.Empty);
					WriteCharacteristicName(relayFunction);

					// Check to see if this Characteristic is impedance type
					CurveData crvData = CheckSettingsCurveList(_wsWorktableData.CharNameValue);
					if (crvData != null && crvData.CharData != null)
					{
						string strLabel = crvData.CtType;

						_enumImpedanceCharType = EImpedanceCharType.NA;
						if (strLabel == "Time")
						{
							//No Processing to be done
						}
						else if (strLabel == "Impedance")
						{
							switch (crvData.CtCurve)
							{
								case "Mho":
									_enumImpedanceCharType = EImpedanceCharType.MhoAngle;
									break;
								case "OMho":
									_enumImpedanceCharType = EImpedanceCharType.OffsetMhoAngle;
									break;
								case "Quad Polar":
									_enumImpedanceCharType = EImpedanceCharType.QuadAngle;
									break;
								case "Quad Rect":
									_enumImpedanceCharType = EImpedanceCharType.QuadRectangular;
									break;
								default:
									_enumImpedanceCharType = EImpedanceCharType.NA;
									break;
							}
						}
					}
				}

				for (int ix = 0; ix < _wsWorktableList.Count; ix++)
				{
					LabelValueUnit lvu = _wsWorktableList[ix] as LabelValueUnit;
					if (lvu.LabelItem.Length > 0)
					{
						// Entries with a label but neither a value nor a formula are not added.
						if ((!string.IsNullOrEmpty(lvu.ValueItem) && (lvu.ValueItem.Length > 0)) || (!string.IsNullOrEmpty(lvu.FormulaItem) && (lvu.FormulaItem.Length > 0)))
						{
							AddWorksheetEntry(ProtectionSuiteTest.Worksheet, lvu.LabelItem, lvu.FormulaItem, lvu.ValueItem, lvu.UnitItem);
							// A warning is added when the formula has a relative reference, or
							// when FormulaHasReferences matches with bounds 1 and 25 for columns
							// B, E or H.
							if (ConverterHelper.HasRelativeReference(lvu.FormulaItem) ||
								ConverterHelper.FormulaHasReferences(lvu.FormulaItem, 1, 25, "B", "E", "H"))
							{
								AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConvergerWSWorktable, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emWsInvalidFormula, lvu.LabelItem, lvu.FormulaItem));
							}
						}
					}
				}
			}
		}

		private void ReadPrefaultFromDb(OdbcDb odbcDb, int macroId)
		{
			DataSet dataSet = null;

			try
			{
				// Only the first returned row is used. With no rows _prefaultData keeps its
				// earlier value.
				string strSql = ConverterHelper.BuildFormattedString(
				                                                     "select * from protest.prefault where macro_id = {0}",
				                                                     macroId);
				dataSet = odbcDb.ExecuteDataSet(strSql);
			}
			catch (ObsaroException doEx)
			{
				throw doEx;
			}

			if (dataSet != null)
			{
				DataTable dataTable = dataSet.Tables[0];
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					_prefaultData = new PrefaultData(dataTable.Rows[0]);
				}
			}
		}

		private void ReadPrefaultFromXml()
		{
			XmlElement oXML = GetSingleElement(Test.XML, "prefault", false);
			if (oXML != null)
			{
				_prefaultData = new PrefaultData(oXML);
			}
		}

		private void ReadWorksheetWorktableFromDb(OdbcDb odbcDb)
		{
			DataSet dataSet = null;
			try
			{
				// The query selects the id and the length of each text column. WsWorktableData
				// receives the row and the connection to build its values.
				string strSql = ConverterHelper.BuildFormattedString("select work_sheet_id, " +
				                                                     "length(Pre_Char_Name_Label1), length(Pre_Char_Name_Value1), length(Pre_Char_Name_Comments1), " +
				                                                     "length(Pre_Char_Name_Label2), length(Pre_Char_Name_Value2), length(Pre_Char_Name_Comments2), " +
				                                                     "length(Post_Char_Name_Label1), length(Post_Char_Name_Value1), length(Post_Char_Name_Comments1), " +
				                                                     "length(Post_Char_Name_Label2), length(Post_Char_Name_Value2), length(Post_Char_Name_Comments2), " +
				                                                     "length(Sense_Parameters_Label), length(Sense_Parameters_Value), length(Sense_Parameters_Comments), " +
				                                                     "length(User_Defined_Label1), length(User_Defined_Value1), length(User_Defined_Comments1), " +
				                                                     "length(User_Defined_Label2), length(User_Defined_Value2), length(User_Defined_Comments2) " +
				                                                     "from ProTesT.WorkSheet_Worktable where Test_Id = {0}",
				                                                     Test.TestId);
				dataSet = odbcDb.ExecuteDataSet(strSql);
			}
			catch (ObsaroException doEx)
			{
				throw doEx;
			}

			if (dataSet != null)
			{
				DataTable dataTable = dataSet.Tables[0];
				if (dataTable != null)
				{
					if (dataTable.Rows.Count > 0)
					{
						_wsWorktableData = new WsWorktableData(dataTable.Rows[0], odbcDb);
					}
					// IsWsAutoApply changes only when a worktable row was found; 'Y' or 'y' means
					// auto-apply. Otherwise it keeps its earlier value.
					if (_wsWorktableData != null)
					{
						ExpandWorksheetWorktableItems();
						if ((_wsWorktableData.AutoApply == 'Y') || (_wsWorktableData.AutoApply == 'y'))
						{
							IsWsAutoApply = true;
						}
						else
						{
							IsWsAutoApply = false;
						}
					}
				}
			}

		}

		private void ReadWorksheetWorktableFromXml()
		{
			// A missing worksheetWorktable element leaves the worktable data and list unchanged.
			XmlElement oXML = GetSingleElement(Test.XML, "worksheetWorktable", false);
			if (oXML == null)
				return;

			_wsWorktableData = new WsWorktableData(oXML);
			// Auto-apply is taken from the flag character, ignoring case, as from the database.
			IsWsAutoApply = (_wsWorktableData.AutoApply == 'Y') || (_wsWorktableData.AutoApply == 'y');

			// Groups are added in the order pre, post, user-defined, sense. A label repeated in a
			// later group overwrites the earlier entry's value, formula and unit.
			XmlNodeList osNodeList = oXML.GetElementsByTagName("preCharName");
			foreach (XmlElement element in osNodeList)
			{
				LabelValueUnit lvu = new LabelValueUnit();
				lvu.LabelItem = ReadXmlString(element, "preCharNameLabel");
				lvu.ValueItem = ReadXmlString(element, "preCharNameValue");
				lvu.FormulaItem = ReadXmlString(element, "preCharNameFormula");
				lvu.UnitItem = ReadXmlString(element, "preCharNameComments");
				AddWsWorktableToList(lvu);
			}
			osNodeList = oXML.GetElementsByTagName("postCharName");
			foreach (XmlElement element in osNodeList)
			{
				LabelValueUnit lvu = new LabelValueUnit();
				lvu.LabelItem = ReadXmlString(element, "postCharNameLabel");
				lvu.ValueItem = ReadXmlString(element, "postCharNameValue");
				lvu.FormulaItem = ReadXmlString(element, "postCharNameFormula");
				lvu.UnitItem = ReadXmlString(element, "postCharNameComments");
				AddWsWorktableToList(lvu);
			}
			osNodeList = oXML.GetElementsByTagName("userDefined");
			foreach (XmlElement element in osNodeList)
			{
				LabelValueUnit lvu = new LabelValueUnit();
				lvu.LabelItem = ReadXmlString(element, "userDefinedLabel");
				lvu.ValueItem = ReadXmlString(element, "userDefinedValue");
				lvu.FormulaItem = ReadXmlString(element, "userDefinedFormula");
				lvu.UnitItem = ReadXmlString(element, "userDefinedComments");
				AddWsWorktableToList(lvu);
			}
			osNodeList = oXML.GetElementsByTagName("senseParameter");
			foreach (XmlElement element in osNodeList)
			{
				LabelValueUnit lvu = new LabelValueUnit();
				lvu.LabelItem = ReadXmlString(element, "senseParametersLabel");
				lvu.ValueItem = ReadXmlString(element, "senseParametersValue");
				lvu.FormulaItem = ReadXmlString(element, "senseParametersFormula");
				lvu.UnitItem = ReadXmlString(element, "senseParametersComments");
				AddWsWorktableToList(lvu);
			}

			osNodeList = oXML.GetElementsByTagName("charName");
			// The characteristic name is taken from the first charName element.
			_wsWorktableData.CharNameLabel = ReadXmlString((XmlElement)osNodeList[0], "charNameLabel");
			_wsWorktableData.CharNameValue = ReadXmlString((XmlElement)osNodeList[0], "charNameValue");
			_wsWorktableData.CharNameComments = ReadXmlString((XmlElement)osNodeList[0], "charNameComments");
		}

		private void ReadWorksheetMacroFromDb(OdbcDb odbcDb)
		{
			DataSet dataSet = null;
			try
			{
				// Same pattern as the worktable query: the id plus the length of 12 AC source
				// triples, battery, two DC amplitudes, action conditions and expected result. Only
				// the first row is used, and ExpandWorksheetMacroItems splits and trims it.
				string strSql = ConverterHelper.BuildFormattedString("select Ws_Macro_Id, " +
				                                                     "length(source1_amplitude), length(source1_phase), length(source1_frequency), " +
				                                                     "length(source2_amplitude), length(source2_phase), length(source2_frequency), " +
				                                                     "length(source3_amplitude), length(source3_phase), length(source3_frequency), " +
				                                                     "length(source4_amplitude), length(source4_phase), length(source4_frequency), " +
				                                                     "length(source5_amplitude), length(source5_phase), length(source5_frequency), " +
				                                                     "length(source6_amplitude), length(source6_phase), length(source6_frequency), " +
				                                                     "length(source7_amplitude), length(source7_phase), length(source7_frequency), " +
				                                                     "length(source8_amplitude), length(source8_phase), length(source8_frequency), " +
				                                                     "length(source9_amplitude), length(source9_phase), length(source9_frequency), " +
				                                                     "length(source10_amplitude), length(source10_phase), length(source10_frequency), " +
				                                                     "length(source11_amplitude), length(source11_phase), length(source11_frequency), " +
				                                                     "length(source12_amplitude), length(source12_phase), length(source12_frequency), " +
				                                                     "length(battery_amplitude), length(dc_source1_amplitude), length(dc_source2_amplitude), " +
				                                                     "length(action_conditions), length(expected_result) " +
				                                                     "from ProTesT.Worksheet_Macro where Test_Id = {0}",
				                                                     Test.TestId);
				dataSet = odbcDb.ExecuteDataSet(strSql);
			}
			catch (ObsaroException doEx)
			{
				throw doEx;
			}

			if (dataSet != null)
			{
				DataTable dataTable = dataSet.Tables[0];
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					_wsMacroData = new WsMacroData(dataTable.Rows[0], odbcDb);
					if (_wsMacroData != null)
					{
						ExpandWorksheetMacroItems();
					}
				}
			}

		}

		private void ReadWorksheetMacroFromXml()
		{
			XmlElement oXML = GetSingleElement(Test.XML, "worksheetMacro", false);
			if (oXML == null)
				return;

			_wsMacroData = new WsMacroData(oXML);

			// Action conditions are collected from every wsActionCondition element in Test.XML.
			// Expected results for XML come from FillActionConditionsFromXml instead.
			XmlNodeList osNodeList = Test.XML.GetElementsByTagName("wsActionCondition");
			_wsActionConditionsArray = new string[osNodeList.Count];
			int ix = 0;
			foreach (XmlElement element in osNodeList)
			{
				string acValue = ReadXmlString(element, "acValue");
				string acFormula = ReadXmlString(element, "acFormula");
				_wsActionConditionsArray[ix++] = MakeWorksheetStringFromXml(acValue, acFormula);
			}
		}

		private string MakeWorksheetStringFromXml(string sValue, string sFormula)
		{
			// A formula takes priority over a value. Example: value "5" with formula "B1*2" gives
			// "=B1*2", which GetActionConditionValues later splits back into a formula.
			if (!string.IsNullOrEmpty(sFormula))
			{
				return "=" + sFormula;
			}
			else
			{
				return sValue;
			}
		}

		protected void AddTestSource(string name, string amplitude, string phase, string frequency, string high, string low)
		{
			// Appends at position Count, so the SourceInfo read at that same index belongs to the
			// new source. Amplitude, phase and frequency text is upper-cased and parsed; a null
			// parse result leaves the defaults. "DC" in any case forces a DC source at 0 Hz.
			int numSources = ProtectionSuiteTest.Sources.Count;
			Source source = ProtectionSuiteTest.InsertNewSourceAt(numSources, name);
			source.Label = name;
			source.ConnectionsHI.CurrentValue = high;
			source.ConnectionsLO.CurrentValue = low;

			SourceInfo oSourceInfo = ProtectionSuiteTest.SourceInfo[numSources];
			AmplitudeActionType amplitudeAction = null;

			amplitudeAction = GetAmplitudeValueUC(amplitude.ToUpper(), EMessageSource.ConverterPSSource, name);
			if (amplitudeAction != null)
			{
				oSourceInfo.AmplitudeAction = amplitudeAction.enumAmplitudeActionType;
				oSourceInfo.ActionInfo.Amplitude.CurrentValue = amplitudeAction.AmplitudeValue;

				oSourceInfo.ActionInfo.Amplitude.InvariantFormula = AdjustOrReplaceFormula(amplitudeAction.AmplitudeFormula);
			}

			PhaseActionType phaseAction = null;
			phaseAction = GetPhaseValueUC(phase.ToUpper(), EMessageSource.ConverterPSSource, name);
			if (phaseAction != null)
			{
				oSourceInfo.PhaseAction = phaseAction.enumPhaseActionType;
				oSourceInfo.ActionInfo.Phase.CurrentValue = phaseAction.PhaseValue;

				oSourceInfo.ActionInfo.Phase.InvariantFormula = AdjustOrReplaceFormula(phaseAction.PhaseFormula);
			}

			if (frequency.Equals("DC", StringComparison.OrdinalIgnoreCase))
			{
				source.ForceDCSource = true;
				oSourceInfo.ActionInfo.Frequency.CurrentValue = 0.0;
			}
			else
			{
				FrequencyActionType freqAction = null;
				freqAction = GetFrequencyValueUC(frequency.ToUpper(), EMessageSource.ConverterPSSource, name,
				                               ProtectionSuiteTest.ResponseTest.ActionType == EActionType.Frequency);
				if (freqAction != null)
				{
					oSourceInfo.FrequencyAction = freqAction.enumFrequencyActionType;
					oSourceInfo.ActionInfo.Frequency.CurrentValue = freqAction.FrequencyValue;

					oSourceInfo.ActionInfo.Frequency.InvariantFormula = AdjustOrReplaceFormula(freqAction.FrequencyFormula);
				}
			}
		}

		private string AdjustOrReplaceFormula(string sFormula)
		{
			string sActualFormula = string.Empty;

			// In IsBELRAVEL mode the formula is parenthesis-checked. TOCPLT then replaces it with
			// a fault-type formula built from the original input, discarding the checked one.
			// Outside that mode the formula is returned unchanged.
			if (ConverterBase.IsBELRAVEL)
			{
				sActualFormula = ConverterHelper.GetParenthesisCheckedFormula(sFormula);
				if (Test.MacroType == "TOCPLT")
				{
					sActualFormula = ConverterHelper.GetBELRAVELFaultTypeFormula(sFormula);
				}
			}
			else
			{
				sActualFormula = sFormula;
			}

			return sActualFormula;
		}

		protected void AddTestSource(InstrumentConfiguration oConfig, F6tRampSourceData oSourceData, int ixPSSource, int ixSVSource, bool bIsAutoConfig, bool bIsUDConfig)
		{
			int iSVSource = 0;
			
			// Source indexes above 11 are inserted as SV sources from the relay's SV source sets.
			// Lower indexes become conventional sources at position ixPSSource.
			if (oSourceData.SourceIndex > 11 )//SV Sources
			{
				if (oSourceData.SourceIndex > 11 && oSourceData.SourceIndex < 20)
				{
					// Example: SourceIndex 22 falls in 20–27, so it takes the second used set's
					// SVChannelNo, or set 1 when fewer than two used sets are listed.
					iSVSource = (F6tUsedSVSetDataList.Count <= 0) ? 0 :
					                                              F6tUsedSVSetDataList[0].SVChannelNo;
				}
				else if (oSourceData.SourceIndex > 19 && oSourceData.SourceIndex < 28)
				{
					iSVSource = (F6tUsedSVSetDataList.Count <= 1) ? 1 :
																  F6tUsedSVSetDataList[1].SVChannelNo;
				}
				else if (oSourceData.SourceIndex > 27 && oSourceData.SourceIndex < 36)
				{
					iSVSource = (F6tUsedSVSetDataList.Count <= 2) ? 2 :
					                                              F6tUsedSVSetDataList[2].SVChannelNo;
				}

                ProtectionSuiteTest.InsertNewSVSourceAt(ProtectionSuiteRelay.SVSourceSets[iSVSource], ixSVSource, ixPSSource);
			}
			else
			{
				Source source = ProtectionSuiteTest.InsertNewSourceAt(ixPSSource, oSourceData.SourceName);
				source.ConnectionsHI.CurrentValue = string.Empty;
				source.ConnectionsLO.CurrentValue = string.Empty;
				// oConfig is null for configuration index 22, so no channel is assigned there. A
				// user-defined configuration records index and name with AddConfig instead.
				if (oConfig != null && !bIsUDConfig && !bIsAutoConfig)
				{
					oConfig.SourceConfigurations[ixPSSource].ChannelID = oSourceData.SourceName;
				}
				else if (bIsUDConfig)
				{
					oConfig.AddConfig(oSourceData.SourceIndex, oSourceData.SourceName);
				}
			}
			SourceInfo oSourceInfo = ProtectionSuiteTest.SourceInfo[ixPSSource];
			oSourceInfo.AmplitudeAction = oSourceData.AmplitudeAction;
			// Values are always copied; formulas only when non-empty, leaving any existing formula
			// in place.
			oSourceInfo.ActionInfo.Amplitude.CurrentValue = oSourceData.FaultAmplitude;
			if (!string.IsNullOrEmpty(oSourceData.FaultAmplFormula))
			{
				oSourceInfo.ActionInfo.Amplitude.InvariantFormula = oSourceData.FaultAmplFormula;
			}

			oSourceInfo.PhaseAction = oSourceData.PhaseAction;
			oSourceInfo.ActionInfo.Phase.CurrentValue = oSourceData.FaultPhaseAngle;
			if (!string.IsNullOrEmpty(oSourceData.FaultPhaseFormula))
			{
				oSourceInfo.ActionInfo.Phase.InvariantFormula = oSourceData.FaultPhaseFormula;
			}

			// A fault frequency of 0 marks a DC source. FrequencyAction is then left unset.
			if (oSourceData.FaultFrequency == 0)
			{
				ProtectionSuiteTest.Sources[ixPSSource].ForceDCSource = true;
				oSourceInfo.ActionInfo.Frequency.CurrentValue = 0.0;
			}
			else
			{
				oSourceInfo.FrequencyAction = oSourceData.FrequencyAction;
				oSourceInfo.ActionInfo.Frequency.CurrentValue = oSourceData.FaultFrequency;
				if (!string.IsNullOrEmpty(oSourceData.FaultFrequencyFormula))
				{
					oSourceInfo.ActionInfo.Frequency.InvariantFormula = oSourceData.FaultFrequencyFormula;
				}

			}

		}

		protected void AddWsTestSource(string name, string amplitude, string phase, string frequency, string high, string low)
		{
			// Each worksheet cell loses a leading '=', all spaces and its case before parsing;
			// empty cells leave defaults. An empty frequency means no action at the base
			// frequency. Warnings are raised for relative references, or when FormulaHasReferences
			// matches columns D, E or F with bounds 1 and 15. "3", "4" or "5" is passed in the
			// message for amplitude, phase or frequency.
			int numSources = ProtectionSuiteTest.Sources.Count;
			string strTemp;
			Source source = ProtectionSuiteTest.InsertNewSourceAt(numSources, name);
			source.Label = name;
			source.ConnectionsHI.CurrentValue = high;
			source.ConnectionsLO.CurrentValue = low;

			SourceInfo oSourceInfo = ProtectionSuiteTest.SourceInfo[numSources];
			if (amplitude.Length > 0)
			{
				strTemp = (amplitude[0] == '=') ? amplitude.Substring(1) : amplitude;
				strTemp = strTemp.Replace(" ", "").ToUpper();
				AmplitudeActionType amplitudeAction = null;

				amplitudeAction = GetAmplitudeValueUC(strTemp, EMessageSource.ConverterWSMacroSource, name);
				if (amplitudeAction != null)
				{
					oSourceInfo.AmplitudeAction = amplitudeAction.enumAmplitudeActionType;
					oSourceInfo.ActionInfo.Amplitude.CurrentValue = amplitudeAction.AmplitudeValue;
					oSourceInfo.ActionInfo.Amplitude.InvariantFormula = AdjustOrReplaceFormula(amplitudeAction.AmplitudeFormula);
					if (ConverterHelper.HasRelativeReference(amplitudeAction.AmplitudeFormula) ||
						ConverterHelper.FormulaHasReferences(amplitudeAction.AmplitudeFormula, 1, 15, "D", "E", "F"))
					{
						AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConverterWSMacroSource, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emSourceReference, name, "3", amplitudeAction.AmplitudeFormula));
					}
				}
			}
			if (phase.Length > 0)
			{
				strTemp = (phase[0] == '=') ? phase.Substring(1) : phase;
				strTemp = strTemp.Replace(" ", "").ToUpper();
				PhaseActionType phaseAction = null;
				phaseAction = GetPhaseValueUC(strTemp, EMessageSource.ConverterWSMacroSource, name);
				if (phaseAction != null)
				{
					oSourceInfo.PhaseAction = phaseAction.enumPhaseActionType;
					oSourceInfo.ActionInfo.Phase.CurrentValue = phaseAction.PhaseValue;
					oSourceInfo.ActionInfo.Phase.InvariantFormula = AdjustOrReplaceFormula(phaseAction.PhaseFormula);
					if (ConverterHelper.HasRelativeReference(phaseAction.PhaseFormula) ||
						ConverterHelper.FormulaHasReferences(phaseAction.PhaseFormula, 1, 15, "D", "E", "F"))
					{
						AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConverterWSMacroSource, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emSourceReference, name, "4", phaseAction.PhaseFormula));
					}
				}
			}
			if (frequency.Length > 0)
			{
				strTemp = (frequency[0] == '=') ? frequency.Substring(1) : frequency;
				strTemp = strTemp.Replace(" ", "").ToUpper();
				// Example: "=dc()" becomes "DC()" and forces a DC source at 0 Hz.
				if (strTemp == "DC" || strTemp == "DC()")
				{
					source.ForceDCSource = true;
					oSourceInfo.ActionInfo.Frequency.CurrentValue = 0.0;
				}
				else
				{
					FrequencyActionType freqAction = null;
					freqAction = GetFrequencyValueUC(strTemp, EMessageSource.ConverterWSMacroSource, name,
					ProtectionSuiteTest.ResponseTest.ActionType == EActionType.Frequency);
					if (freqAction != null)
					{
						oSourceInfo.FrequencyAction = freqAction.enumFrequencyActionType;
						oSourceInfo.ActionInfo.Frequency.CurrentValue = freqAction.FrequencyValue;
						oSourceInfo.ActionInfo.Frequency.InvariantFormula = AdjustOrReplaceFormula(freqAction.FrequencyFormula);
						if (ConverterHelper.HasRelativeReference(freqAction.FrequencyFormula) ||
							ConverterHelper.FormulaHasReferences(freqAction.FrequencyFormula, 1, 15, "D", "E", "F"))
						{
							AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConverterWSMacroSource, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emSourceReference, name, "5", freqAction.FrequencyFormula));
						}
					}
				}
			}
			else
			{
				oSourceInfo.FrequencyAction = EFrequencyAction.NoAction;
				oSourceInfo.ActionInfo.Frequency.CurrentValue = _baseFrequency;
			}
		}

		protected void WriteSource()
		{
			if (ProtectionSuiteTest != null)
			{
				// Test path: up to 12 AC sources and two DC sources, added in fixed order when
				// named, and DC sources get empty phase and frequency. The battery is set only
				// from a numeric amplitude. Prefaults are written after all sources, because
				// AddPrefaultSource finds sources by label and the fallback copies every source.
				if (DoWriteTest)
				{
					if (TestMacro != null)
					{
						if (TestMacro.Source1Name.Length > 0)
						{
							AddTestSource(TestMacro.Source1Name, TestMacro.Source1Amplitude, TestMacro.Source1Phase, TestMacro.Source1Frequency, TestMacro.Source1High, TestMacro.Source1Low);
						}
						if (TestMacro.Source2Name.Length > 0)
						{
							AddTestSource(TestMacro.Source2Name, TestMacro.Source2Amplitude, TestMacro.Source2Phase, TestMacro.Source2Frequency, TestMacro.Source2High, TestMacro.Source2Low);
						}
						if (TestMacro.Source3Name.Length > 0)
						{
							AddTestSource(TestMacro.Source3Name, TestMacro.Source3Amplitude, TestMacro.Source3Phase, TestMacro.Source3Frequency, TestMacro.Source3High, TestMacro.Source3Low);
						}
						if (TestMacro.Source4Name.Length > 0)
						{
							AddTestSource(TestMacro.Source4Name, TestMacro.Source4Amplitude, TestMacro.Source4Phase, TestMacro.Source4Frequency, TestMacro.Source4High, TestMacro.Source4Low);
						}
						if (TestMacro.Source5Name.Length > 0)
						{
							AddTestSource(TestMacro.Source5Name, TestMacro.Source5Amplitude, TestMacro.Source5Phase, TestMacro.Source5Frequency, TestMacro.Source5High, TestMacro.Source5Low);
						}
						if (TestMacro.Source6Name.Length > 0)
						{
							AddTestSource(TestMacro.Source6Name, TestMacro.Source6Amplitude, TestMacro.Source6Phase, TestMacro.Source6Frequency, TestMacro.Source6High, TestMacro.Source6Low);
						}
						if (TestMacro.Source7Name.Length > 0)
						{
							AddTestSource(TestMacro.Source7Name, TestMacro.Source7Amplitude, TestMacro.Source7Phase, TestMacro.Source7Frequency, TestMacro.Source7High, TestMacro.Source7Low);
						}
						if (TestMacro.Source8Name.Length > 0)
						{
							AddTestSource(TestMacro.Source8Name, TestMacro.Source8Amplitude, TestMacro.Source8Phase, TestMacro.Source8Frequency, TestMacro.Source8High, TestMacro.Source8Low);
						}
						if (TestMacro.Source9Name.Length > 0)
						{
							AddTestSource(TestMacro.Source9Name, TestMacro.Source9Amplitude, TestMacro.Source9Phase, TestMacro.Source9Frequency, TestMacro.Source9High, TestMacro.Source9Low);
						}
						if (TestMacro.Source10Name.Length > 0)
						{
							AddTestSource(TestMacro.Source10Name, TestMacro.Source10Amplitude, TestMacro.Source10Phase, TestMacro.Source10Frequency, TestMacro.Source10High, TestMacro.Source10Low);
						}
						if (TestMacro.Source11Name.Length > 0)
						{
							AddTestSource(TestMacro.Source11Name, TestMacro.Source11Amplitude, TestMacro.Source11Phase, TestMacro.Source11Frequency, TestMacro.Source11High, TestMacro.Source11Low);
						}
						if (TestMacro.Source12Name.Length > 0)
						{
							AddTestSource(TestMacro.Source12Name, TestMacro.Source12Amplitude, TestMacro.Source12Phase, TestMacro.Source12Frequency, TestMacro.Source12High, TestMacro.Source12Low);
						}
						if (TestMacro.DCSource1Name.Length > 0)
						{
							AddTestSource(TestMacro.DCSource1Name, TestMacro.DCSource1Amplitude, string.Empty, string.Empty, TestMacro.DCSource1High, TestMacro.DCSource1Low);
						}
						if (TestMacro.DCSource2Name.Length > 0)
						{
							AddTestSource(TestMacro.DCSource2Name, TestMacro.DCSource2Amplitude, string.Empty, string.Empty, TestMacro.DCSource2High, TestMacro.DCSource2Low);
						}
						if (!string.IsNullOrEmpty(TestMacro.BatteryAmplitude))
						{
							if (StringHelper.IsInvariantNumeric(TestMacro.BatteryAmplitude))
							{
								ProtectionSuiteTest.SetBatteryVoltage(Convert.ToDouble(TestMacro.BatteryAmplitude, System.Globalization.CultureInfo.InvariantCulture));
							}

						}

						SetBatteryHighLow(ProtectionSuiteTest, TestMacro.BatteryHigh, TestMacro.BatteryLow);

					}
					WritePrefaultSources();
					ConvertF2NamesInPSSource(EMessageSource.ConverterPSSource);
				}
				else
				{
					// Worksheet path: the same order. A non-numeric battery amplitude is passed on
					// as a formula.
					if (IsWorksheetSourceSpecified())
					{

						if (WorksheetMacroData.Source1Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source1Name, WorksheetMacroData.Source1Amplitude, WorksheetMacroData.Source1Phase, WorksheetMacroData.Source1Frequency, WorksheetMacroData.Source1High, WorksheetMacroData.Source1Low);
						}
						if (WorksheetMacroData.Source2Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source2Name, WorksheetMacroData.Source2Amplitude, WorksheetMacroData.Source2Phase, WorksheetMacroData.Source2Frequency, WorksheetMacroData.Source2High, WorksheetMacroData.Source2Low);
						}
						if (WorksheetMacroData.Source3Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source3Name, WorksheetMacroData.Source3Amplitude, WorksheetMacroData.Source3Phase, WorksheetMacroData.Source3Frequency, WorksheetMacroData.Source3High, WorksheetMacroData.Source3Low);
						}
						if (WorksheetMacroData.Source4Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source4Name, WorksheetMacroData.Source4Amplitude, WorksheetMacroData.Source4Phase, WorksheetMacroData.Source4Frequency, WorksheetMacroData.Source4High, WorksheetMacroData.Source4Low);
						}
						if (WorksheetMacroData.Source5Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source5Name, WorksheetMacroData.Source5Amplitude, WorksheetMacroData.Source5Phase, WorksheetMacroData.Source5Frequency, WorksheetMacroData.Source5High, WorksheetMacroData.Source5Low);
						}
						if (WorksheetMacroData.Source6Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source6Name, WorksheetMacroData.Source6Amplitude, WorksheetMacroData.Source6Phase, WorksheetMacroData.Source6Frequency, WorksheetMacroData.Source6High, WorksheetMacroData.Source6Low);
						}
						if (WorksheetMacroData.Source7Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source7Name, WorksheetMacroData.Source7Amplitude, WorksheetMacroData.Source7Phase, WorksheetMacroData.Source7Frequency, WorksheetMacroData.Source7High, WorksheetMacroData.Source7Low);
						}
						if (WorksheetMacroData.Source8Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source8Name, WorksheetMacroData.Source8Amplitude, WorksheetMacroData.Source8Phase, WorksheetMacroData.Source8Frequency, WorksheetMacroData.Source8High, WorksheetMacroData.Source8Low);
						}
						if (WorksheetMacroData.Source9Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source9Name, WorksheetMacroData.Source9Amplitude, WorksheetMacroData.Source9Phase, WorksheetMacroData.Source9Frequency, WorksheetMacroData.Source9High, WorksheetMacroData.Source9Low);
						}
						if (WorksheetMacroData.Source10Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source10Name, WorksheetMacroData.Source10Amplitude, WorksheetMacroData.Source10Phase, WorksheetMacroData.Source10Frequency, WorksheetMacroData.Source10High, WorksheetMacroData.Source10Low);
						}
						if (WorksheetMacroData.Source11Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source11Name, WorksheetMacroData.Source11Amplitude, WorksheetMacroData.Source11Phase, WorksheetMacroData.Source11Frequency, WorksheetMacroData.Source11High, WorksheetMacroData.Source11Low);
						}
						if (WorksheetMacroData.Source12Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.Source12Name, WorksheetMacroData.Source12Amplitude, WorksheetMacroData.Source12Phase, WorksheetMacroData.Source12Frequency, WorksheetMacroData.Source12High, WorksheetMacroData.Source12Low);
						}
						if (WorksheetMacroData.DCSource1Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.DCSource1Name, WorksheetMacroData.DCSource1Amplitude, string.Empty, string.Empty, WorksheetMacroData.DCSource1High, WorksheetMacroData.DCSource1Low);
						}
						if (WorksheetMacroData.DCSource2Name.Length > 0)
						{
							AddWsTestSource(WorksheetMacroData.DCSource2Name, WorksheetMacroData.DCSource2Amplitude, string.Empty, string.Empty, WorksheetMacroData.DCSource2High, WorksheetMacroData.DCSource2Low);
						}
						if (!string.IsNullOrEmpty(WorksheetMacroData.BatteryAmplitude))
						{
							if (StringHelper.IsInvariantNumeric(WorksheetMacroData.BatteryAmplitude))
							{
								ProtectionSuiteTest.SetBatteryVoltage(Convert.ToDouble(WorksheetMacroData.BatteryAmplitude, System.Globalization.CultureInfo.InvariantCulture));
							}
							else if (!string.IsNullOrWhiteSpace(WorksheetMacroData.BatteryAmplitude))
							{
								// Example: "= B3 * 2" becomes "=B3*2" and then "B3*2" before it is
								// stored.
								string batteryAmplitude = WorksheetMacroData.BatteryAmplitude.Trim().ToUpper().Replace(" ", "");
								if (batteryAmplitude[0] == '=')
								{
									batteryAmplitude = batteryAmplitude.Substring(1);
								}
								ProtectionSuiteTest.SetBatteryVoltage(batteryAmplitude);
							}
						}

						SetBatteryHighLow(ProtectionSuiteTest, WorksheetMacroData.BatteryHigh, WorksheetMacroData.BatteryLow);
					}
					WritePrefaultSources();
					ConvertF2NamesInPSSource(EMessageSource.ConverterWSMacroSource);
				}
			}
		}

		private void WritePrefaultSources()
		{
			// With prefault data the duration is set, then each named prefault source is matched
			// to an existing source by label.
			if (TestPrefault != null)
			{
				SetPrefaultDuration();
				if (TestPrefault.Source1Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source1Name, TestPrefault.Source1Amplitude, TestPrefault.Source1Phase, TestPrefault.Source1Frequency);
				}
				if (TestPrefault.Source2Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source2Name, TestPrefault.Source2Amplitude, TestPrefault.Source2Phase, TestPrefault.Source2Frequency);
				}
				if (TestPrefault.Source3Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source3Name, TestPrefault.Source3Amplitude, TestPrefault.Source3Phase, TestPrefault.Source3Frequency);
				}
				if (TestPrefault.Source4Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source4Name, TestPrefault.Source4Amplitude, TestPrefault.Source4Phase, TestPrefault.Source4Frequency);
				}
				if (TestPrefault.Source5Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source5Name, TestPrefault.Source5Amplitude, TestPrefault.Source5Phase, TestPrefault.Source5Frequency);
				}
				if (TestPrefault.Source6Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source6Name, TestPrefault.Source6Amplitude, TestPrefault.Source6Phase, TestPrefault.Source6Frequency);
				}
				if (TestPrefault.Source7Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source7Name, TestPrefault.Source7Amplitude, TestPrefault.Source7Phase, TestPrefault.Source7Frequency);
				}
				if (TestPrefault.Source8Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source8Name, TestPrefault.Source8Amplitude, TestPrefault.Source8Phase, TestPrefault.Source8Frequency);
				}
				if (TestPrefault.Source9Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source9Name, TestPrefault.Source9Amplitude, TestPrefault.Source9Phase, TestPrefault.Source9Frequency);
				}
				if (TestPrefault.Source10Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source10Name, TestPrefault.Source10Amplitude, TestPrefault.Source10Phase, TestPrefault.Source10Frequency);
				}
				if (TestPrefault.Source11Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source11Name, TestPrefault.Source11Amplitude, TestPrefault.Source11Phase, TestPrefault.Source11Frequency);
				}
				if (TestPrefault.Source12Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.Source12Name, TestPrefault.Source12Amplitude, TestPrefault.Source12Phase, TestPrefault.Source12Frequency);
				}
				if (TestPrefault.DCSource1Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.DCSource1Name, TestPrefault.DCSource1Amplitude, string.Empty, string.Empty);
				}
				if (TestPrefault.DCSource2Name.Length > 0)
				{
					AddPrefaultSource(TestPrefault.DCSource2Name, TestPrefault.DCSource2Amplitude, string.Empty, string.Empty);
				}
			}
			else if (ProtectionSuiteTest != null &&
					 ProtectionSuiteTest.Sources.Count == ProtectionSuiteTest.SourceInfo.Count)
			{
				ProtectionSuiteTest.PrefaultDuration.CurrentValue = 0.0;
				ProtectionSuiteTest.PrefaultDuration.Units = F6Messages.SR.Conv_unitSec;
				int ixMax;

				ixMax = ProtectionSuiteTest.Sources.Count;
				for (int ix = 0; ix < ixMax; ix++)
				{
					ProtectionSuiteTest.SourceInfo[ix].PrefaultInfo.Amplitude.CurrentValue = ProtectionSuiteTest.SourceInfo[ix].ActionInfo.Amplitude.CurrentValue;
					ProtectionSuiteTest.SourceInfo[ix].PrefaultInfo.Phase.CurrentValue = ProtectionSuiteTest.SourceInfo[ix].ActionInfo.Phase.CurrentValue;
					ProtectionSuiteTest.SourceInfo[ix].PrefaultInfo.Frequency.CurrentValue = ProtectionSuiteTest.SourceInfo[ix].ActionInfo.Frequency.CurrentValue;
					// DC sources have 0 Hz. Their prefault frequency is replaced with the base
					// frequency.
					if (ProtectionSuiteTest.SourceInfo[ix].PrefaultInfo.Frequency.CurrentValue == 0)
					{
						ProtectionSuiteTest.SourceInfo[ix].PrefaultInfo.Frequency.CurrentValue = _baseFrequency;
					}
				}
			}
		}

		protected bool IsWorksheetSourceSpecified()
		{
			bool bRetVal = false;

			if (WorksheetMacroData != null)
			{
				// True when any AC or DC source name or the battery amplitude is non-empty.
				if ((WorksheetMacroData.Source1Name.Length > 0) ||
					(WorksheetMacroData.Source2Name.Length > 0) ||
					(WorksheetMacroData.Source3Name.Length > 0) ||
					(WorksheetMacroData.Source4Name.Length > 0) ||
					(WorksheetMacroData.Source5Name.Length > 0) ||
					(WorksheetMacroData.Source6Name.Length > 0) ||
					(WorksheetMacroData.Source7Name.Length > 0) ||
					(WorksheetMacroData.Source8Name.Length > 0) ||
					(WorksheetMacroData.Source9Name.Length > 0) ||
					(WorksheetMacroData.Source10Name.Length > 0) ||
					(WorksheetMacroData.Source11Name.Length > 0) ||
					(WorksheetMacroData.Source12Name.Length > 0) ||
					(WorksheetMacroData.BatteryAmplitude.Length > 0) ||
					(WorksheetMacroData.DCSource1Name.Length > 0) ||
					(WorksheetMacroData.DCSource2Name.Length > 0))
				{
					bRetVal = true;
				}
			}

			return bRetVal;
		}

		protected bool IsWorksheetActionConditionSpecified()
		{
			bool bRetVal = false;

			if ((WorksheetMacroData != null) && (WsActionConditionsArray != null))
			{
				// True on the first non-empty cell; an array of empty strings counts as not
				// specified.
				for (int ix = 0; ix < WsActionConditionsArray.Length; ix++)
				{
					if (WsActionConditionsArray[ix].Length > 0)
					{
						bRetVal = true;
						break;
					}
				}

			}

			return bRetVal;
		}

		protected bool IsWorksheetExpectedResultSpecified()
		{
			bool bRetVal = false;

			if ((WorksheetMacroData != null) && (WsExpectedResultArray != null))
			{
				// Same rule as for action conditions: any non-empty cell counts.
				for (int ix = 0; ix < WsExpectedResultArray.Length; ix++)
				{
					if (WsExpectedResultArray[ix].Length > 0)
					{
						bRetVal = true;
						break;
					}
				}
			}

			return bRetVal;
		}

		private void SetPrefaultDuration()
		{
			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				// ProTesT durations are in cycles. Example: 6 cycles at 60 Hz gives (1/60)*6 = 0.1
				// s. A negative duration leaves the value unchanged, and only the units are set.
				if (TestPrefault.PrefaultDuration >= 0)
				{
					ProtectionSuiteTest.PrefaultDuration.CurrentValue = (1.0 / _baseFrequency) * Convert.ToDouble(TestPrefault.PrefaultDuration);
				}

				ProtectionSuiteTest.PrefaultDuration.Units = F6Messages.SR.Conv_unitSec;
			}
			else
			{
				// F6 durations use the configured time unit: a formula when one is given,
				// otherwise the value in that unit.
				if (_f6tRampActionData.PrefaultDurationFormula.Length > 0)
				{
					ProtectionSuiteTest.PrefaultDuration.InvariantFormula = F6tRampAction.PrefaultDurationFormula;
					ProtectionSuiteTest.PrefaultDuration.FormulaUnits = F6tRampConfigData.TimeUnit;
				}
				else
				{
					ProtectionSuiteTest.PrefaultDuration.SetCurrentValueInUnits(F6tRampAction.PrefaultDuration,
					                                                           F6tRampConfigData.TimeUnit);
				}
			}

		}

		private void AddPrefaultSource(string name, string amplitude, string phase, string frequency)
		{
			int iSource = -1;
			// Prefault values apply only to a source already added under the same label; unknown
			// names are ignored. Amplitude and phase are set only when numeric, and the frequency
			// always follows the action frequency.
			iSource = FindSourceIndex(name);
			if (iSource >= 0)
			{
				if (StringHelper.IsInvariantNumeric(amplitude) && amplitude.Length > 0)
				{
					ProtectionSuiteTest.SourceInfo[iSource].PrefaultInfo.Amplitude.CurrentValue = Convert.ToDouble(amplitude, System.Globalization.CultureInfo.InvariantCulture);
				}
				if (StringHelper.IsInvariantNumeric(phase) && phase.Length > 0)
				{
					ProtectionSuiteTest.SourceInfo[iSource].PrefaultInfo.Phase.CurrentValue = Convert.ToDouble(phase, System.Globalization.CultureInfo.InvariantCulture);
				}

				ProtectionSuiteTest.SourceInfo[iSource].PrefaultInfo.Frequency.CurrentValue = ProtectionSuiteTest.SourceInfo[iSource].ActionInfo.Frequency.CurrentValue;
				ProtectionSuiteTest.SourceInfo[iSource].PrefaultInfo.Frequency.InvariantFormula = ProtectionSuiteTest.SourceInfo[iSource].ActionInfo.Frequency.Formula;
			}
		}


		private void AddPrefaultSource(F6tRampSourceData oSourceInfo, double dPrefaultFreq, int ixPSSource)
		{
			// A formula takes priority over the literal amplitude or phase. The frequency is set
			// from the caller, which passes the base frequency.
			if (oSourceInfo.PrefaultAmplFormula.Length > 0)
			{
				ProtectionSuiteTest.SourceInfo[ixPSSource].PrefaultInfo.Amplitude.InvariantFormula = oSourceInfo.PrefaultAmplFormula;
			}
			else
			{
				ProtectionSuiteTest.SourceInfo[ixPSSource].PrefaultInfo.Amplitude.CurrentValue = oSourceInfo.PrefaultAmplitude;
			}

			if (oSourceInfo.PrefaultPhaseFormula.Length > 0)
			{
				ProtectionSuiteTest.SourceInfo[ixPSSource].PrefaultInfo.Phase.InvariantFormula = oSourceInfo.PrefaultPhaseFormula;
			}
			else
			{
				ProtectionSuiteTest.SourceInfo[ixPSSource].PrefaultInfo.Phase.CurrentValue = oSourceInfo.PrefaultPhaseAngle;
			}
			ProtectionSuiteTest.SourceInfo[ixPSSource].PrefaultInfo.Frequency.CurrentValue = dPrefaultFreq;


		}

		private int FindSourceIndex(string name)
		{
			int ixRetVal = -1;
			// Returns the first source whose label matches exactly (case-sensitive), or -1 when
			// none does.
			for (int ix = 0; ix < ProtectionSuiteTest.Sources.Count; ix++)
			{
				if (ProtectionSuiteTest.Sources[ix].Label == name)
				{
					ixRetVal = ix;
					break;
				}
			}

			return ixRetVal;
		}

		#region

		public override void ConvertData(OdbcDb odbcDb)
		{
			// Base conversion runs first. Results are then written: ProTesT through
			// WriteTestResult with the test time units, F6 only when IsF6TesTDatabase is set.
			base.ConvertData(odbcDb);
			if (m_eLegacyDb == ELegacyDb.ProTesT)
			{
				WriteTestResult(odbcDb, _testTimeUnits);
			}
			else
			{
				if (IsF6TesTDatabase)
				{
					WriteProtectionSuiteResult();
				}
			}
		}
		#endregion

		public override void ConvertHistoricalData(DbResultData dbResultData, OdbcDb odbcDb)
		{
			// Historical conversion reads the summaries, refills the detail from the result XML in
			// result mode, and rebuilds the test.
			ReadHistoricalFromDbOrXml(dbResultData, odbcDb);
			FillDetail(dbResultData.XML, true);
			WriteProtectionSuiteTest();
		}

		protected void SetGraphItem(string graphChoice)
		{
			if (ProtectionSuiteTest != null)
			{
				// The choice is compared case-insensitively; any other text leaves both axis
				// scales unchanged.
				switch (graphChoice.ToUpper())
				{
					case "LINEAR":
						ProtectionSuiteTest.LocalPlotSettings.XAxisInfo.IsLogScale = false;
						ProtectionSuiteTest.LocalPlotSettings.YAxisInfo.IsLogScale = false;
						break;
					case "LOG":
						ProtectionSuiteTest.LocalPlotSettings.XAxisInfo.IsLogScale = true;
						ProtectionSuiteTest.LocalPlotSettings.YAxisInfo.IsLogScale = true;
						break;
					case "SEMILOG X":
						ProtectionSuiteTest.LocalPlotSettings.XAxisInfo.IsLogScale = true;
						ProtectionSuiteTest.LocalPlotSettings.YAxisInfo.IsLogScale = false;
						break;
					case "SEMILOG Y":
						ProtectionSuiteTest.LocalPlotSettings.XAxisInfo.IsLogScale = false;
						ProtectionSuiteTest.LocalPlotSettings.YAxisInfo.IsLogScale = true;
						break;
				}
			}
		}

		private void ExpandWorksheetWorktableItems()
		{
			// Seven label/value/comment column groups are split on tabs: pre 1, pre 2, post 1,
			// post 2, sense, user 1, user 2. Item i pairs the i-th label with the i-th value and
			// comment. Missing values or comments are empty, and empty labels are skipped.
			string[] preCharNameLabelArray = _wsWorktableData.PreCharNameLabel1.Split('\t');
			string[] preCharNameValueArray = _wsWorktableData.PreCharNameValue1.Split('\t');
			string[] preCharNameCommentsArray = _wsWorktableData.PreCharNameComments1.Split('\t');
			string[] preCharNameLabel2Array = _wsWorktableData.PreCharNameLabel2.Split('\t');
			string[] preCharNameValue2Array = _wsWorktableData.PreCharNameValue2.Split('\t');
			string[] preCharNameComments2Array = _wsWorktableData.PreCharNameComments2.Split('\t');
			string[] postCharNameLabelArray = _wsWorktableData.PostCharNameLabel1.Split('\t');
			string[] postCharNameValueArray = _wsWorktableData.PostCharNameValue1.Split('\t');
			string[] postCharNameCommentsArray = _wsWorktableData.PostCharNameComments1.Split('\t');
			string[] postCharNameLabel2Array = _wsWorktableData.PostCharNameLabel2.Split('\t');
			string[] postCharNameValue2Array = _wsWorktableData.PostCharNameValue2.Split('\t');
			string[] postCharNameComments2Array = _wsWorktableData.PostCharNameComments2.Split('\t');
			string[] senseParametersLabelArray = _wsWorktableData.SenseParametersLabel.Split('\t');
			string[] senseParametersValueArray = _wsWorktableData.SenseParametersValue.Split('\t');
			string[] senseParametersCommentsArray = _wsWorktableData.SenseParametersComments.Split('\t');
			string[] userDefinedLabelArray = _wsWorktableData.UserDefinedLabel1.Split('\t');
			string[] userDefinedValueArray = _wsWorktableData.UserDefinedValue1.Split('\t');
			string[] userDefinedCommentsArray = _wsWorktableData.UserDefinedComments1.Split('\t');
			string[] userDefinedLabel2Array = _wsWorktableData.UserDefinedLabel2.Split('\t');
			string[] userDefinedValue2Array = _wsWorktableData.UserDefinedValue2.Split('\t');
			string[] userDefinedComments2Array = _wsWorktableData.UserDefinedComments2.Split('\t');
			int ixLen = 0;
			int ixLen2 = 0;
			int ixLen3 = 0;
			string label = string.Empty;
			string value = string.Empty;
			string comment = string.Empty;

			ixLen = preCharNameLabelArray.Length;
			ixLen2 = preCharNameValueArray.Length;
			ixLen3 = preCharNameCommentsArray.Length;
			if (ixLen > 0)
			{
				LabelValueUnit lvu = null;
				for (int ix = 0; ix < ixLen; ix++)
				{
					label = preCharNameLabelArray[ix].Trim();
					if (ix >= ixLen2)
						value = string.Empty;
					else
						value = preCharNameValueArray[ix].Trim();
					if (ix >= ixLen3)
						comment = string.Empty;
					else
						comment = preCharNameCommentsArray[ix].Trim();

					if (label.Length > 0)
					{
						lvu = new LabelValueUnit();
						lvu.LabelItem = label;
						// A value beginning with '=' is stored as a formula without it. Example:
						// labels "Tap\tDial" with values "5\t=B2" give Tap = 5 and Dial = formula
						// B2.
						if (value.Length > 0 && value[0] == '=')
						{
							lvu.FormulaItem = value.Substring(1);
						}
						else
						{
							lvu.ValueItem = value;
						}
						lvu.UnitItem = comment;
						AddWsWorktableToList(lvu);
					}
				}
			}

			// Same pairing for the second pre-characteristic group; a repeated label overwrites
			// the earlier entry.
			ixLen = preCharNameLabel2Array.Length;
			ixLen2 = preCharNameValue2Array.Length;
			ixLen3 = preCharNameComments2Array.Length;
			if (ixLen > 0)
			{
				LabelValueUnit lvu = null;
				for (int ix = 0; ix < ixLen; ix++)
				{
					label = preCharNameLabel2Array[ix].Trim();
					if (ix >= ixLen2)
						value = string.Empty;
					else
						value = preCharNameValue2Array[ix].Trim();
					if (ix >= ixLen3)
						comment = string.Empty;
					else
						comment = preCharNameComments2Array[ix].Trim();

					if (label.Length > 0)
					{
						lvu = new LabelValueUnit();
						lvu.LabelItem = label;
						if (value.Length > 0 && value[0] == '=')
						{
							lvu.FormulaItem = value.Substring(1);
						}
						else
						{
							lvu.ValueItem = value;
						}
						lvu.UnitItem = comment;
						AddWsWorktableToList(lvu);
					}
				}
			}

			// Same pairing for the post-characteristic groups.
			ixLen = postCharNameLabelArray.Length;
			ixLen2 = postCharNameValueArray.Length;
			ixLen3 = postCharNameCommentsArray.Length;
			if (ixLen > 0)
			{
				LabelValueUnit lvu = null;
				for (int ix = 0; ix < ixLen; ix++)
				{
					label = postCharNameLabelArray[ix].Trim();
					if (ix >= ixLen2)
						value = string.Empty;
					else
						value = postCharNameValueArray[ix].Trim();
					if (ix >= ixLen3)
						comment = string.Empty;
					else
						comment = postCharNameCommentsArray[ix].Trim();

					if (label.Length > 0)
					{
						lvu = new LabelValueUnit();
						lvu.LabelItem = label;
						if (value.Length > 0 && value[0] == '=')
						{
							lvu.FormulaItem = value.Substring(1);
						}
						else
						{
							lvu.ValueItem = value;
						}
						lvu.UnitItem = comment;
						AddWsWorktableToList(lvu);
					}
				}
			}

			ixLen = postCharNameLabel2Array.Length;
			ixLen2 = postCharNameValue2Array.Length;
			ixLen3 = postCharNameComments2Array.Length;
			if (ixLen > 0)
			{
				LabelValueUnit lvu = null;
				for (int ix = 0; ix < ixLen; ix++)
				{
					label = postCharNameLabel2Array[ix].Trim();
					if (ix >= ixLen2)
						value = string.Empty;
					else
						value = postCharNameValue2Array[ix].Trim();
					if (ix >= ixLen3)
						comment = string.Empty;
					else
						comment = postCharNameComments2Array[ix].Trim();

					if (label.Length > 0)
					{
						lvu = new LabelValueUnit();
						lvu.LabelItem = label;
						if (value.Length > 0 && value[0] == '=')
						{
							lvu.FormulaItem = value.Substring(1);
						}
						else
						{
							lvu.ValueItem = value;
						}
						lvu.UnitItem = comment;
						AddWsWorktableToList(lvu);
					}
				}
			}

			// Same pairing for the sense parameters, which WriteSense later looks up by label.
			ixLen = senseParametersLabelArray.Length;
			ixLen2 = senseParametersValueArray.Length;
			ixLen3 = senseParametersCommentsArray.Length;
			if (ixLen > 0)
			{
				LabelValueUnit lvu = null;
				for (int ix = 0; ix < ixLen; ix++)
				{
					label = senseParametersLabelArray[ix].Trim();
					if (ix >= ixLen2)
						value = string.Empty;
					else
						value = senseParametersValueArray[ix].Trim();
					if (ix >= ixLen3)
						comment = string.Empty;
					else
						comment = senseParametersCommentsArray[ix].Trim();

					if (label.Length > 0)
					{
						lvu = new LabelValueUnit();
						lvu.LabelItem = label;
						if (value.Length > 0 && value[0] == '=')
						{
							lvu.FormulaItem = value.Substring(1);
						}
						else
						{
							lvu.ValueItem = value;
						}
						lvu.UnitItem = comment;
						AddWsWorktableToList(lvu);
					}
				}
			}

			// Same pairing for the user-defined groups, which are added last and so win on
			// repeated labels.
			ixLen = userDefinedLabelArray.Length;
			ixLen2 = userDefinedValueArray.Length;
			ixLen3 = userDefinedCommentsArray.Length;
			if (ixLen > 0)
			{
				LabelValueUnit lvu = null;
				for (int ix = 0; ix < ixLen; ix++)
				{
					label = userDefinedLabelArray[ix].Trim();
					if (ix >= ixLen2)
						value = string.Empty;
					else
						value = userDefinedValueArray[ix].Trim();
					if (ix >= ixLen3)
						comment = string.Empty;
					else
						comment = userDefinedCommentsArray[ix].Trim();

					if (label.Length > 0)
					{
						lvu = new LabelValueUnit();
						lvu.LabelItem = label;
						if (value.Length > 0 && value[0] == '=')
						{
							lvu.FormulaItem = value.Substring(1);
						}
						else
						{
							lvu.ValueItem = value;
						}
						lvu.UnitItem = comment;
						AddWsWorktableToList(lvu);
					}
				}
			}

			ixLen = userDefinedLabel2Array.Length;
			ixLen2 = userDefinedValue2Array.Length;
			ixLen3 = userDefinedComments2Array.Length;
			if (ixLen > 0)
			{
				LabelValueUnit lvu = null;
				for (int ix = 0; ix < ixLen; ix++)
				{
					label = userDefinedLabel2Array[ix].Trim();
					if (ix >= ixLen2)
						value = string.Empty;
					else
						value = userDefinedValue2Array[ix].Trim();
					if (ix >= ixLen3)
						comment = string.Empty;
					else
						comment = userDefinedComments2Array[ix].Trim();

					if (label.Length > 0)
					{
						lvu = new LabelValueUnit();
						lvu.LabelItem = label;
						if (value.Length > 0 && value[0] == '=')
						{
							lvu.FormulaItem = value.Substring(1);
						}
						else
						{
							lvu.ValueItem = value;
						}
						lvu.UnitItem = comment;
						AddWsWorktableToList(lvu);
					}
				}
			}
		}

		private void ExpandWorksheetMacroItems()
		{
			int ix = 0;

			// Action conditions and expected results are split on tabs and each cell is trimmed,
			// so a leading '=' stays the first character.
			_wsActionConditionsArray = _wsMacroData.ActionConditions.Split('\t');
			if (_wsActionConditionsArray != null && _wsActionConditionsArray.Length > 0)
			{
				for (ix = 0; ix < _wsActionConditionsArray.Length; ix++)
				{
					_wsActionConditionsArray[ix] = _wsActionConditionsArray[ix].Trim();
				}
			}

			_wsExpectedResultArray = _wsMacroData.ExpectedResult.Split('\t');
			if (_wsExpectedResultArray != null && _wsExpectedResultArray.Length > 0)
			{
				for (ix = 0; ix < _wsExpectedResultArray.Length; ix++)
				{
					_wsExpectedResultArray[ix] = _wsExpectedResultArray[ix].Trim();
				}
			}

			if (_wsMacroData != null)
			{
				// Source amplitude, phase and frequency strings are trimmed in place, so
				// AddWsTestSource can test the first character for '='.
				_wsMacroData.Source1Amplitude = _wsMacroData.Source1Amplitude.Trim();
				_wsMacroData.Source1Phase = _wsMacroData.Source1Phase.Trim();
				_wsMacroData.Source1Frequency = _wsMacroData.Source1Frequency.Trim();
				_wsMacroData.Source2Amplitude = _wsMacroData.Source2Amplitude.Trim();
				_wsMacroData.Source2Phase = _wsMacroData.Source2Phase.Trim();
				_wsMacroData.Source2Frequency = _wsMacroData.Source2Frequency.Trim();
				_wsMacroData.Source3Amplitude = _wsMacroData.Source3Amplitude.Trim();
				_wsMacroData.Source3Phase = _wsMacroData.Source3Phase.Trim();
				_wsMacroData.Source3Frequency = _wsMacroData.Source3Frequency.Trim();
				_wsMacroData.Source4Amplitude = _wsMacroData.Source4Amplitude.Trim();
				_wsMacroData.Source4Phase = _wsMacroData.Source4Phase.Trim();
				_wsMacroData.Source4Frequency = _wsMacroData.Source4Frequency.Trim();
				_wsMacroData.Source5Amplitude = _wsMacroData.Source5Amplitude.Trim();
				_wsMacroData.Source5Phase = _wsMacroData.Source5Phase.Trim();
				_wsMacroData.Source5Frequency = _wsMacroData.Source5Frequency.Trim();
				_wsMacroData.Source6Amplitude = _wsMacroData.Source6Amplitude.Trim();
				_wsMacroData.Source6Phase = _wsMacroData.Source6Phase.Trim();
				_wsMacroData.Source6Frequency = _wsMacroData.Source6Frequency.Trim();
				_wsMacroData.Source7Amplitude = _wsMacroData.Source7Amplitude.Trim();
				_wsMacroData.Source7Phase = _wsMacroData.Source7Phase.Trim();
				_wsMacroData.Source7Frequency = _wsMacroData.Source7Frequency.Trim();
				_wsMacroData.Source8Amplitude = _wsMacroData.Source8Amplitude.Trim();
				_wsMacroData.Source8Phase = _wsMacroData.Source8Phase.Trim();
				_wsMacroData.Source8Frequency = _wsMacroData.Source8Frequency.Trim();
				_wsMacroData.Source9Amplitude = _wsMacroData.Source9Amplitude.Trim();
				_wsMacroData.Source9Phase = _wsMacroData.Source9Phase.Trim();
				_wsMacroData.Source9Frequency = _wsMacroData.Source9Frequency.Trim();
				_wsMacroData.Source10Amplitude = _wsMacroData.Source10Amplitude.Trim();
				_wsMacroData.Source10Phase = _wsMacroData.Source10Phase.Trim();
				_wsMacroData.Source10Frequency = _wsMacroData.Source10Frequency.Trim();
				_wsMacroData.Source11Amplitude = _wsMacroData.Source11Amplitude.Trim();
				_wsMacroData.Source11Phase = _wsMacroData.Source11Phase.Trim();
				_wsMacroData.Source11Frequency = _wsMacroData.Source11Frequency.Trim();
				_wsMacroData.Source12Amplitude = _wsMacroData.Source12Amplitude.Trim();
				_wsMacroData.Source12Phase = _wsMacroData.Source12Phase.Trim();
				_wsMacroData.Source12Frequency = _wsMacroData.Source12Frequency.Trim();
				_wsMacroData.BatteryAmplitude = _wsMacroData.BatteryAmplitude.Trim();
				_wsMacroData.DCSource1Amplitude = _wsMacroData.DCSource1Amplitude.Trim();
				_wsMacroData.DCSource2Amplitude = _wsMacroData.DCSource2Amplitude.Trim();
			}
		}

		protected CurveData CheckSettingsCurveList(string curveName)
		{
			CurveData curveData = null;
			// Curves are matched by name, case-insensitively. With duplicates the last match wins;
			// with no settings or no match the result is null.
			if (RelaySettingsData != null && RelaySettingsData.CharacteristicCurvesList.Count > 0)
			{

				var query = from crvData in RelaySettingsData.CharacteristicCurvesList
				            where crvData.CtName.Equals(curveName, StringComparison.OrdinalIgnoreCase)
				            select crvData;

				foreach (CurveData mCurveData in query)
				{
					curveData = mCurveData;
				}
			}

			return curveData;
		}

		protected LabelValueUnit CheckWsWorktableList(string label)
		{

			LabelValueUnit labelValue = null;
			// Labels are matched case-insensitively. When the list is filled through
			// AddWsWorktableToList at most one entry matches; otherwise the last match is
			// returned.
			if (WsWorktableList.Count > 0)
			{
				var query = from lvu in WsWorktableList
				            where (lvu.LabelItem.Equals(label, StringComparison.OrdinalIgnoreCase))
				            select lvu;

				foreach (LabelValueUnit lvu in query)
				{
					labelValue = lvu;
				}
			}

			return labelValue;
		}

		private void AddWsWorktableToList(LabelValueUnit lvu)
		{
			// A repeated label updates the existing entry in place. The first entry keeps its
			// spelling and position and takes the new value, formula and unit; entries without a
			// label are dropped.
			if (lvu != null && lvu.LabelItem.Length > 0)
			{
				LabelValueUnit lvuTemp = CheckWsWorktableList(lvu.LabelItem);
				if (lvuTemp == null)
				{
					_wsWorktableList.Add(lvu);
				}
				else
				{
					lvuTemp.ValueItem = lvu.ValueItem;
					lvuTemp.FormulaItem = lvu.FormulaItem;
					lvuTemp.UnitItem = lvu.UnitItem;
				}
			}
		}

		private void AddWorksheetEntry(Worksheet oWorksheet, string label, string formula, string value, string comment)
		{
			if (ProtectionSuiteTest != null)
			{
				// Populated labels are also applied to the relay or test. Suppressed labels never
				// become worksheet entries, and duplicate labels are added without a symbol.
				if (ConverterHelper.IsPopulatedWsLabel(label))
				{
					TestHasPopulatedWs = true;
					WritePopulatedWsValue(label, formula, value, comment);
				}

				if (!ConverterHelper.IsSuppressedWsLabel(label))
				{
					if (label.Length > 0)
					{
						WorksheetEntry wsEntry = new WorksheetEntry();
						if (!ConverterHelper.IsDuplicateWsLabel(label)) //Don't set label if it's a duplicate                    
							wsEntry.Symbol = label;
						wsEntry.InvariantFormula = formula;
						wsEntry.CurrentValue = value;
						wsEntry.Comment = comment;
						oWorksheet.Add(wsEntry);
					}
				}
			}
		}

		private void WritePopulatedWsValue(string label, string formula, string value, string comment)
		{
            // Labels are matched after upper-casing; labels not listed here are ignored.
            string lbl = label.ToUpper();
            switch (lbl)
            {
				case "FAULTTYPE":
					WritePopulatedFaultType(value);
					break;
				case "SYSTEMROTATION":
					WritePopulatedSystemRotation(value);
					break;
				case "PT_CONNECT":
					WritePopulatedPtConnect(value);
					break;
				case "RATEDVOLTAGE":
					WritePopulatedRatedVoltage(value, formula);
					break;
				case "VOLTORIENTATION":
					WritePopulatedVoltOrientation(value);
					break;
				case "SRCSELECTION":
					WritePopulatedSourceSelection(value);
                    break;
                case "CT_RATIO":
                    WritePopulatedCtRatio(value, formula);
                    break;
                case "PT_RATIO":
                    WritePopulatedPtRatio(value, formula);
                    break;
            }
		}

		protected void WritePopulatedFaultType(string value)
		{
			EFaultPhases efp = EFaultPhases.None;
			// Fault names are matched exactly and case-sensitively; anything else gives None.
			// Example: "a-g" gives None.
			switch (value)
			{
				case "A-G":
					efp = EFaultPhases.AN;
					break;
				case "B-G":
					efp = EFaultPhases.BN;
					break;
				case "C-G":
					efp = EFaultPhases.CN;
					break;
				case "A-B":
					efp = EFaultPhases.AB;
					break;
				case "B-C":
					efp = EFaultPhases.BC;
					break;
				case "C-A":
					efp = EFaultPhases.CA;
					break;
				case "A-B-C":
					efp = EFaultPhases.ABC;
					break;
				default:
					efp = EFaultPhases.None;
					break;
			}
			_genericResponseTest.ResponseTest.FaultPhases = efp;

			// In IsBELRAVEL mode for TOCPLT the value is kept only as a worksheet entry, and the
			// fault phases are reset to None.
			if (ConverterBase.IsBELRAVEL && Test.MacroType == "TOCPLT")
			{
				AddWorksheetEntry(ProtectionSuiteTest.Worksheet, "PS_Converter_FaultType", string.Empty, value, string.Empty);
				//fault phase value from Worksheet should not feed to 
				//SetUp->Action->Fault Definition->Fault Phases
				_genericResponseTest.ResponseTest.FaultPhases = EFaultPhases.None;
			}

		}

		private void WritePopulatedSourceSelection(string value)
		{
			int iGFS = 0;
			// Each choice maps to the number of fault currents. Example: "2V & 3I" gives 3, and
			// text not listed gives 0 cast to the enum.
			switch (value)
			{
				case "3V & 2I":
				case "2V & 2I": //if 2V then 2I
				case "2I":
					iGFS = 2; //2 currents
					break;
				case "3V & 3I":
				case "2V & 3I": //if 2V then 3I
				case "3I":
					iGFS = 3; //3 currents
					break;
				case "2V & 1I": //if 2V then 1I
				case "3V & 1I": //if 3V then 1I
				case "1I":
					iGFS = 1; //1 current
					break;
			}
			_genericResponseTest.ResponseTest.GenerateFaultSources = (EGenerateFaultSources) iGFS;
		}

		protected void WritePopulatedSystemRotation(string value)
		{
			ERotation phaseRotation = ERotation.Normal;
			// Text other than "ABC" or "ACB" counts as Normal.
			switch (value)
			{
				case "ABC":
					phaseRotation = ERotation.Normal;
					break;
				case "ACB":
					phaseRotation = ERotation.Reverse;
					break;
			}

			// The first rotation seen defines the relay. Later ones only warn on a mismatch
			// outside IsBELRAVEL mode, and in that mode every Normal rotation warns.
			if (!RelayAttributes.IsPhaseRotationDefined)
			{
				ProtectionSuiteRelay.PhaseRotation = phaseRotation;
				RelayAttributes.PhaseRotation = phaseRotation;
				RelayAttributes.IsPhaseRotationDefined = true;
			}
			else
			{
				if (!RelayAttributes.IsPhaseRotationEqual(phaseRotation) && !ConverterBase.IsBELRAVEL)
				{
					AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConvergerWSWorktable, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emPhaseRotationDifferent, RelayAttributes.PhaseRotation.ToString(), phaseRotation.ToString()));

				}
				if (ConverterBase.IsBELRAVEL && phaseRotation == ERotation.Normal)
				{
					AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConvergerWSWorktable, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emBELRAVELPhaseRotationDifferent, phaseRotation.ToString()));
				}
			}
		}

		protected void WritePopulatedPtConnect(string value)
		{
			EVTConnect vtConnect = EVTConnect.Wye;
			// Matched case-insensitively; unknown text counts as Wye. As with rotation, the first
			// value defines the relay and later mismatches only warn.
			switch (value.ToUpper())
			{
				case "WYE":
					vtConnect = EVTConnect.Wye;
					break;
				case "OPEN DELTA":
					vtConnect = EVTConnect.OpenDelta;
					break;
			}

			if (!RelayAttributes.IsVTConnectDefined)
			{
				ProtectionSuiteRelay.DefaultVTConnect = vtConnect;
				RelayAttributes.VTConnect = vtConnect;
				RelayAttributes.IsVTConnectDefined = true;
			}
			else
			{
				if (!RelayAttributes.IsVTConnectEqual(vtConnect))
				{
					AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConvergerWSWorktable, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emVTConnectDifferent, RelayAttributes.VTConnect.ToString(), vtConnect.ToString()));
				}
			}
		}

		private void WritePopulatedVoltOrientation(string value)
		{
			EVoltOrientation voltOrientation = EVoltOrientation.LineNeutral;
			// Matched case-insensitively; unknown text counts as LineNeutral. The first value
			// defines the relay and later mismatches warn.
			switch (value.ToUpper())
			{
				case "LINE-NEUTRAL":
					voltOrientation = EVoltOrientation.LineNeutral;
					break;
				case "LINE-LINE":
					voltOrientation = EVoltOrientation.LineLine;
					break;
			}

			if (!RelayAttributes.IsVoltOrientationDefined)
			{
				ProtectionSuiteRelay.VoltOrientation = voltOrientation;
				RelayAttributes.VoltOrientation = voltOrientation;
				RelayAttributes.IsVoltOrientationDefined = true;
			}
			else
			{
				if (!RelayAttributes.IsVoltOrientationEqual(voltOrientation))
				{
					AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConvergerWSWorktable, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emVoltOrientationDifferent, RelayAttributes.VoltOrientation.ToString(), voltOrientation.ToString()));
				}
			}
		}

		private static FormulaHolder<double> SetFormula(string value, string formula)
		{
			// A formula takes priority. A non-numeric value leaves the holder at its default, and
			// formula must not be null.
			FormulaHolder<double> fh = new FormulaHolder<double>();
			if (formula.Length > 0)
			{
				fh.InvariantFormula = formula;
			}
			else
			{
				if (StringHelper.IsInvariantNumeric(value))
				{
					fh.CurrentValue = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
				}
			}
			return fh;
		}

		private void WritePopulatedRatedVoltage(string value, string formula)
		{
			FormulaHolder<double> fh = SetFormula(value, formula);

			// Only a non-blank formula or a value above 0 defines the nominal voltage; "0" or
			// blank leaves it undefined for later entries. Once defined, a different later value
			// adds a warning that shows both values.
			if (!RelayAttributes.IsNominalVoltageDefined)
			{
				if ((fh.HasFormula && fh.Formula.Trim().Length > 0) ||
				    (!fh.HasFormula && fh.CurrentValue > 0))
				{
					ProtectionSuiteRelay.NominalVoltage.CopyFrom(fh);
					RelayAttributes.NominalVoltage = fh;
					RelayAttributes.IsNominalVoltageDefined = true;
				}
			}
			else
			{
				if (!RelayAttributes.IsNominalVoltageEqual(fh))
				{
					AddToConverterMessage(Messages, 
						EMessageType.Warning, 
						EMessageSource.ConvergerWSWorktable, 
						ConverterHelper.BuildFormattedString(
							F6Messages.SR.Conv_emNominalVoltageDifferent, 
							RelayAttributes.NominalVoltage.HasFormula ?
								RelayAttributes.NominalVoltage.Formula : RelayAttributes.NominalVoltage.CurrentValue.ToString(),
							fh.HasFormula ? fh.Formula : fh.CurrentValue.ToString()));
				}
			}
		}

        private void WritePopulatedCtRatio(string value, string formula)
        {
            FormulaHolder<double> fh = SetFormula(value, formula);

            // The worksheet value sets the primary side and the secondary is fixed at 1. Example:
            // "40" gives a 40:1 CT ratio. Zero or blank leaves the ratio undefined.
            if (!RelayAttributes.IsCTRatioDefined)
            {
                if ((fh.HasFormula && fh.Formula.Trim().Length > 0) ||
                        (!fh.HasFormula && fh.CurrentValue > 0))
                {
                    //Actual gets multiplied by 40 in protection suite
                    //When loading the file the error says its value is 1 for CT Ratio but it should be 40.
                    //          So error means actual is mulitpied by 40 in protection suite.
                    ProtectionSuiteRelay.DefaultCTRatio.Primary.CopyFrom(fh);
                    RelayAttributes.CTRatio = fh;
                    RelayAttributes.IsCTRatioDefined = true;
                    ProtectionSuiteRelay.DefaultCTRatio.Secondary.CurrentValue = 1; //make the secondary value '1'
                }
            }
            else
            {
                if (!RelayAttributes.IsCTRatioEqual(fh))
                {
                    AddToConverterMessage(Messages,
                        EMessageType.Warning,
                        EMessageSource.ConvergerWSWorktable,
                        ConverterHelper.BuildFormattedString(
                            F6Messages.SR.Conv_emCTRatioDifferent,
                            RelayAttributes.CTRatio.HasFormula ?
                                RelayAttributes.CTRatio.Formula : RelayAttributes.CTRatio.CurrentValue.ToString(),
                            fh.HasFormula ? fh.Formula : fh.CurrentValue.ToString()));
                }
            }
        }

        private void WritePopulatedPtRatio(string value, string formula)
        {
            FormulaHolder<double> fh = SetFormula(value, formula);

            // Same rule for the VT ratio: the primary comes from the worksheet value or formula
            // and the secondary is fixed at 1.
            if (!RelayAttributes.IsVTRatioDefined)
            {
                if ((fh.HasFormula && fh.Formula.Trim().Length > 0) ||
                        (!fh.HasFormula && fh.CurrentValue > 0))
                {
                    //Actual gets multiplied by 40 in protection suite
                    //When loading the file the error says its value is 1 for CT Ratio but it should be 40.
                    //          So error means actual is mulitpied by 40 in protection suite.
                    ProtectionSuiteRelay.DefaultVTRatio.Primary.CopyFrom(fh);
                    RelayAttributes.VTRatio = fh;
                    RelayAttributes.IsVTRatioDefined = true;
                    ProtectionSuiteRelay.DefaultVTRatio.Secondary.CurrentValue = 1; // make the secondary value '1'
                }
            }
            else
            {
                if (!RelayAttributes.IsVTRatioEqual(fh))
                {
                    AddToConverterMessage(Messages,
                        EMessageType.Warning,
                        EMessageSource.ConvergerWSWorktable,
                        ConverterHelper.BuildFormattedString(
                            F6Messages.SR.Conv_emPTRatioDifferent,
                            RelayAttributes.VTRatio.HasFormula ?
                                RelayAttributes.VTRatio.Formula : RelayAttributes.VTRatio.CurrentValue.ToString(),
                            fh.HasFormula ? fh.Formula : fh.CurrentValue.ToString()));
                }
            }
        }
        
		/// <summary>
		/// If a test has one or more TE in the 'EXPECTED VALUES' catagory we must write all of them as 'actual' PS values.
		/// 1344: Tests from F6 with only 'expected' results. Doesn't apply to the 'Measured Points' in the graph.
		/// </summary>
		protected bool IsTestWithOnlyExpectedValues()
		{
			bool bRetVal = false;
			//all "F" type tests
			switch(Test.MacroType)
			{
				case "TIMEI" :
				case "TIMEV" :
				case "TIMEF" :
				case "TIMEPH" :
				case "LRAMPI" :
				case "LRAMPV" :
				case "LRAMPF" :
				case "LRMPFS":
				case "PRAMPI" :
				case "PRAMPV" :
				case "RCHPRI" :
				case "RCHLRI" :
				case "RCHLRV" :
				case "RCHPRV" :
				case "DRAMPI" :
				case "DRAMPV" :
				case "BSRHOI" :
				case "RCHBOI" :
				case "BSRHOV" :
				case "RCHBOV" :
				case "ASYNCH" :
				case "INDPUI" :
				case "INDPUV" :
				case "PHROTI" :
				case "PHROTV" :
				case "FRDRMP" :
				case "FRRMPT" :
					bRetVal = true;
					break;
			}

			return bRetVal;
		}

		protected string AdjustToleranceReferencesInTestsWithOnlyExpectedValues(string sFormula)
		{
			// For those macros, A# (B# for ASYNCH) becomes CurrentExpectedValue, and a warning is
			// added when invalid references remain. Other macros get the formula back unchanged.
			// sFormula must not be null.
			if (IsTestWithOnlyExpectedValues())
			{
				if (Test.MacroType == "ASYNCH")
				{
					sFormula = sFormula.Replace("B#", "CurrentExpectedValue");
				}
				else
				{
					sFormula = sFormula.Replace("A#", "CurrentExpectedValue");
				}
				if (ConverterHelper.InvalidReferencesInResult(sFormula))
				{
					AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConvergerTestPoint, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emToleranceFormulaInvalid, sFormula));
				}
			}

			return sFormula;
		}

		/// <summary>
		/// Finds and adjusts references in an expected result that refer to a test point column.
		/// Fixes bug 1313 and also expected results referring to clock positions and action conditions.
		/// </summary>
		/// <param name="sFormula">Formula to be adjusted.</param>
		/// <param name="row">The row of the formula to be adjusted.</param>
		/// <param name="col">The column of the formula to be adjusted.</param>
		protected string AdjustResultReferences(string sFormula, int row, int col)
		{

			// A# and A{row} become CurrentTestPoint, and B# and B{row} become
			// CurrentExpectedValue. Example for row 3: "B3*1.05" becomes
			// "CurrentExpectedValue*1.05", while "B30" is left alone.
			sFormula = ReplaceRelativeReference(sFormula, "A", row, "CurrentTestPoint");

			sFormula = ReplaceRelativeReference(sFormula, "B", row, "CurrentExpectedValue");

			if (ConverterHelper.InvalidReferencesInResult(sFormula))
			{
				AddToConverterMessage(Messages, EMessageType.Warning, EMessageSource.ConvergerTestPoint, ConverterHelper.BuildFormattedString(F6Messages.SR.Conv_emResultFormulaInvalid, sFormula, row, col));
			}

			return sFormula;
		}

		private string ReplaceRelativeReference(string sFormula, string sColumn, int iRow, string sVariable)
		{
			// Whole-token match only. Example, column B and row 3 in "AB3+B3": the first "B3"
			// follows 'A' and is skipped, and the second follows '+' and is replaced.
			sFormula = sFormula.Replace(sColumn + "#", sVariable);

			int ix = 0;
			string strRef = sColumn + iRow;
			int iLen = strRef.Length;
			while (true)
			{
				ix = sFormula.IndexOf(strRef, ix);

				if (ix < 0)
					break;

				// Found Ref
				if ((ix == 0 || IsSeparator(sFormula[ix - 1])) &&
					((ix + iLen == sFormula.Length) || IsSeparator(sFormula[ix + iLen])))
				{
					sFormula = sFormula.Remove(ix, iLen);
					sFormula = sFormula.Insert(ix, sVariable);

					// ix moves by the length difference, so the next search starts inside the
					// inserted name. Neither inserted name contains a digit, so neither can match
					// a row reference again.
					ix += sVariable.Length - iLen;
				}
				else
					ix += iLen;
			}

			return sFormula;
		}

		private bool IsSeparator(char c)
		{
			// Anything except a letter, a digit or an underscore ends a reference token.
			return !(Char.IsLetterOrDigit(c) || c == '_');
		}

		protected string ReplaceExpected(string sFormula, int row, int col)
		{
			string result = string.Empty;
			// For each impedance shape a fixed formula is compared exactly against sFormula, so
			// any whitespace change fails to match. A match when the worksheet has a
			// characteristic gives an empty result; everything else goes through
			// AdjustResultReferences.
			if (_enumImpedanceCharType ==
				EImpedanceCharType.MhoAngle && (sFormula == "if(not(isblank(A#)),if(MTA=normalize(A#),FReach,if(normalize(A#-Limit1)<=Limit2-Limit1,cos(radians(MTA-normalize(A#)))*FReach,\"\")),\"\")") &&
				_characteristicExistsInWS)
			{
				result = string.Empty;
			}
			else if (_enumImpedanceCharType ==
					 EImpedanceCharType.OffsetMhoAngle && (sFormula == "if(isblank(A#)=0,if(abs(normalize(RMTA)-normalize(MTA))=180&FReach=RReach,FReach,if(normalize(AngZC)-normalize(A#)=0&normalize(AngZC)=normalize(RMTA),RReach,if(round(abs(normalize(AngZC)-normalize(A#)),0)=180&normalize(AngZC)=normalize(RMTA),FReach,if(normalize(AngZC)-normalize(A#)=0&normalize(AngZC)=normalize(MTA),FReach,if(round(abs(normalize(AngZC)-normalize(A#)),0)=180&normalize(AngZC)=normalize(MTA),RReach,if(MagZC<RMho|normalize(A#-Limit1)<=Limit2-Limit1,sin(radians(180-(AngZC-normalize(A#))-degrees(asin(MagZC/RMho*sin(radians(AngZC-normalize(A#)))))))/(MagZC/RMho*sin(radians(AngZC-normalize(A#))))*MagZC,\"\")))))),\"\")") &&
					 _characteristicExistsInWS)
			{
				result = string.Empty;
			}
			else if ((_enumImpedanceCharType ==
					  EImpedanceCharType.QuadAngle ||
					  _enumImpedanceCharType ==
					  EImpedanceCharType.QuadRectangular) && (sFormula == "if(isblank(A#)=0,if(Angle2>normalize(A#)&normalize(A#)>=Angle1,sqrt(if(normalize(A#)<>90,(b12/(tan(radians(normalize(A#)))-m12)),0)^2+if(normalize(A#)<>90,(tan(radians(normalize(A#)))*b12/(tan(radians(normalize(A#)))-m12)),b12)^2),if(Angle3>normalize(A#)&normalize(A#)>=Angle2,sqrt(if(Res2<>Res3,(b23/(tan(radians(normalize(A#)))-m23)),Res2)^2+(tan(radians(normalize(A#)))*if(Res2<>Res3,b23/(tan(radians(normalize(A#)))-m23),Res2))^2),if(Angle4>normalize(A#)&normalize(A#)>=Angle3,sqrt((b34/(tan(radians(normalize(A#)))-m34))^2+if(normalize(A#)<>270,(tan(radians(normalize(A#)))*b34/(tan(radians(normalize(A#)))-m34)),b34)^2),if((normalize(A#)<270&Angle1>normalize(A#)&normalize(A#)>=(Angle4-360))|(normalize(A#)>=270&(Angle1+360)>normalize(A#)&normalize(A#)>=Angle4),sqrt(if(Res1<>Res4,(b41/(tan(radians(normalize(A#)))-m41)),Res1)^2+(tan(radians(normalize(A#)))*if(Res1<>Res4,b41/(tan(radians(normalize(A#)))-m41),Res1))^2),\"\")))),\"\")") &&
					 _characteristicExistsInWS)
			{
				result = string.Empty;
			}
			else
			{
				result = AdjustResultReferences(sFormula, row, col);
			}

			return result;
		}


		private ActionConditionValue GetActionConditionValues(string acStrValue, int rowNum, EMessageSource msgType)
		{
			ActionConditionValue retVal = new ActionConditionValue();
			// Example: "=B2*3" gives formula "B2*3", and "5" gives value "5". An empty string sets
			// neither.
			if (acStrValue.Length > 0)
			{
				if (acStrValue[0] == '=')
				{
					retVal.FormulaVal = acStrValue.Substring(1);
				}
				else
				{
					retVal.AcVal = acStrValue;
				}
			}
			return retVal;
		}

		protected void ReadF6tRampConfigDataFromDb(OdbcDb odbcDb)
		{
			DataSet dataSet = null;

			try
			{
				// Rows are ordered by Ramp_Main_ID and the last one is kept. At least one row must
				// exist, because the instrument fields are copied from F6tRampConfigData
				// afterwards.
				string strSql = ConverterHelper.BuildFormattedString
					("SELECT * FROM Ramp_Main WHERE Test_Definition_ID = {0} ORDER BY Ramp_Main_ID", 
					TestDefinition.TestDefinitionId);
				dataSet = odbcDb.ExecuteDataSet(strSql);
			}
			catch (ObsaroException doEx)
			{
				throw doEx;
			}

			if (dataSet != null)
			{
				DataTable dataTable = dataSet.Tables[0];
				if (dataTable != null)
				{
					F6tRampConfigurationData configData = null;
					foreach (DataRow row in dataTable.Rows)
					{
						configData = new F6tRampConfigurationData(row, TestData.TestType);
						if (configData != null)
							_f6tRampConfigData = configData;
					}
				}
			}
			TestDefinition.InstrumentIs6300 = F6tRampConfigData.InstrumentIs6300;
			TestDefinition.InstrumentBankSize = F6tRampConfigData.InstrumentBankSize;
		}

		private int ReadF6tRampMainIdFromDb(OdbcDb odbcDb, int iTestDefinitionId)
		{
			int ixRetVal = 0;
			DataSet dataSet = null;
			try
			{
				// Returns the first column of the first row, or 0 when no row exists. The filter
				// uses the current TestDefinition.
				string strSql = ConverterHelper.BuildFormattedString

					("SELECT RAMP_MAIN_ID FROM Ramp_Main WHERE Test_Definition_ID = {0}",
					TestDefinition.TestDefinitionId);

				dataSet = odbcDb.ExecuteDataSet(strSql);
			}
			catch (ObsaroException doEx)
			{
				throw doEx;
			}

			if (dataSet != null)
			{
				DataTable dataTable = dataSet.Tables[0];
				if (dataTable != null && dataTable.Rows.Count>0)
				{
					ixRetVal = ReadRowInt(dataTable.Rows[0], 0);
				}
			}
			return ixRetVal;
		}

		protected void ReadF6tRampActionDataFromDb(OdbcDb odbcDb, bool bIsF6TesTVer4)
		{
			DataSet dataSet = null;
			try
			{
				// Each detail row replaces _f6tRampActionData and reads its sources, so only the
				// last row's action values remain. Those values are converted to secondary
				// afterwards, and at least one row must exist for that step.
				string strSql = ConverterHelper.BuildFormattedString
					("SELECT * FROM Ramp_Details WHERE Ramp_Main_ID = {0} ORDER BY Ramp_Detail_ID",
					_f6tRampConfigData.RampId);
				dataSet = odbcDb.ExecuteDataSet(strSql);
			}
			catch (ObsaroException doEx)
			{
				throw doEx;
			}
			int ix = 0;

			if (dataSet != null)
			{
				DataTable dataTable = dataSet.Tables[0];
				if (dataTable != null)
				{
					F6tRampActionData actionData = null;
					foreach (DataRow row in dataTable.Rows)
					{
						actionData = null;
						actionData = new F6tRampActionData(row, bIsF6TesTVer4);
						if (actionData != null)
						{
							_f6tRampActionData = actionData;
							ReadF6tRampSourceDataFromDb(odbcDb, _f6tRampActionData.RampDetailId, _f6tRampConfigData.PredefinedConfigIndex, _f6tRampConfigData.IsF6150A);
							ix++;
						}
					}

				}
			}
			F6tRampAction.OffSet = ConvertValueToSecondary(F6tRampAction.OffSet);

			F6tRampAction.Initial = ConvertValueToSecondary(F6tRampAction.Initial);
			F6tRampAction.DeltaSignal = ConvertValueToSecondary(F6tRampAction.DeltaSignal);
			F6tRampAction.DeltaSignal2 = ConvertValueToSecondary(F6tRampAction.DeltaSignal2);
			F6tRampAction.SignalLimit = ConvertValueToSecondary(F6tRampAction.SignalLimit);
			F6tRampAction.SignalLimit2 = ConvertValueToSecondary(F6tRampAction.SignalLimit2);

			// DeltaTime is converted only in rate-of-change mode, where it holds a signal change
			// instead of a time.
			if (F6tRampConfigData.RampMode == ERampMode.RateOfChange)
			{
				F6tRampAction.DeltaTime = ConvertValueToSecondary(F6tRampAction.DeltaTime);
			}

			//---Version 8.3.1
			if (IsF6TesTVer4)
			{
				ReadUsedSVSetInfoFromDB(odbcDb);
			}
		}

		private void ReadF6tRampSourceDataFromDb(OdbcDb odbcDb, int rampDetailId, int ixPerdefinedConfig, bool bIsF6150A)
		{
			DataSet dataSet = null;
			List<F6tRampSourceData> listOfAnalogSourceData = new List<F6tRampSourceData>();

			try
			{
				// Rows are ordered by SourceTerminal. Consecutive rows with the same name are
				// counted in srcParallel, and only the first of them is added. A name that
				// reappears after a different one resets to 1 and is added again.
				string strSql = 
					ConverterHelper.BuildFormattedString
					("SELECT * FROM Ramp_Analog WHERE Ramp_Detail_ID = {0} ORDER BY SourceTerminal",
					rampDetailId);
				dataSet = odbcDb.ExecuteDataSet(strSql);
			}
			catch (ObsaroException doEx)
			{
				throw doEx;
			}
			

			//For getting the numberof parallel sources

			string strSourceName;
			int ix = 0;
			strSourceName = string.Empty;

			
			if (dataSet != null)
			{
				DataTable dataTable = dataSet.Tables[0];
				if (dataTable != null)
				{
					F6tRampSourceData sourceData = null;
					foreach (DataRow row in dataTable.Rows)
					{
						sourceData = null;
						sourceData = new F6tRampSourceData(row, ixPerdefinedConfig, ProtectionSuiteRelay.PhaseNamesString, bIsF6150A);
                		
						if (sourceData != null)
						{
							if (strSourceName != sourceData.SourceName)
							{
								_f6tRampSourceDataList.Add(sourceData);
								listOfAnalogSourceData.Add(sourceData);
							}
							if (strSourceName == sourceData.SourceName)
							{
								srcParallel[sourceData.SourceName] = (int) srcParallel[sourceData.SourceName] + 1;
							}
							else
							{
								srcParallel[sourceData.SourceName] = 1;
							}
							strSourceName = sourceData.SourceName;
						}
					}
				}
			}



			// These three steps work on the whole accumulated list, not only on this detail's
			// sources.
			SetNofConvAndSVSets();
			CreateSVSourceSets();
			ConvertSourceAmplToSecodary();


			// Conventional sources (index below 12) from this detail are rewritten into list
			// positions 0, 1, … in the order IA, IB, IC, IN, IX, IG, VA, VB, VC, VN, VX, VG.
			// Example: rows IB then IA end as IA at 0 and IB at 1.
			int[] sourceIndexSequence = new int[] {
			                                       	(int) ESourceIndex.IA,
			                                       	(int) ESourceIndex.IB,
			                                       	(int) ESourceIndex.IC,
			                                       	(int) ESourceIndex.IN,
			                                       	(int) ESourceIndex.IX,
			                                       	(int) ESourceIndex.IG,
			                                       	(int) ESourceIndex.VA,
			                                       	(int) ESourceIndex.VB,
			                                       	(int) ESourceIndex.VC,
			                                       	(int) ESourceIndex.VN,
			                                       	(int) ESourceIndex.VX,
			                                       	(int) ESourceIndex.VG
			                                       };

			//the analog sources are written in the order of the source index sequence
			ix = 0;
			for (int i = 0; i < sourceIndexSequence.Length; i++)
			{
				F6tRampSourceData sourceInfo = listOfAnalogSourceData.Find(delegate(F6tRampSourceData srcData)
				                       	{
											  return srcData.SourceIndex == sourceIndexSequence[i];
				                       	});
				if ((sourceInfo != null) && (sourceInfo.SourceIndex < 12))
				{
					_f6tRampSourceDataList[ix] = sourceInfo;
					ix++;
				}
			}
		}

		protected void ReadF6tRampResultDataFromDb(OdbcDb odbcDb)
		{
			DataSet dataSet = null;
			try
			{
				// Rows are appended, and callers clear the list first when reading another
				// definition.
				string strSql = ConverterHelper.BuildFormattedString("SELECT * FROM Ramp_Results WHERE Ramp_Detail_ID = {0}", _f6tRampActionData.RampDetailId);
				dataSet = odbcDb.ExecuteDataSet(strSql);
			}
			catch (ObsaroException doEx)
			{
				throw doEx;
			}

			if (dataSet != null)
			{
				DataTable dataTable = dataSet.Tables[0];
				if (dataTable != null)
				{
					F6tRampResultData rampResultData = null;
					foreach (DataRow row in dataTable.Rows)
					{
						rampResultData = null;
						rampResultData = new F6tRampResultData(row);
						if (rampResultData != null)
						{
							_f6tRampResultDataList.Add(rampResultData);
						}
					}
				}
			}

			for (int ix = 0; ix < F6tRampResultDataList.Count; ix++)
			{
				F6tRampResultDataList[ix].Expected = ConvertValueToSecondary(F6tRampResultDataList[ix].Expected);
				F6tRampResultDataList[ix].Actual = ConvertValueToSecondary(F6tRampResultDataList[ix].Actual);
				// Tolerances are converted only when absolute, because percent tolerances have no
				// primary or secondary side.
				if (F6tRampConfigData.ErrorType == ETolerance.Absolute)
				{
					F6tRampResultDataList[ix].MinusTolerance = ConvertValueToSecondary(F6tRampResultDataList[ix].MinusTolerance);
				}
				if (F6tRampConfigData.ErrorType == ETolerance.Absolute)
				{
					F6tRampResultDataList[ix].PlusTolerance = ConvertValueToSecondary(F6tRampResultDataList[ix].PlusTolerance);
				}
			}
		}

		


		private ResponseTestBase CreateRampModeObject()
		{
			ResponseTestBase resTestBase;

			// Smooth mode becomes a timed ramp only when WithTimer is 1. Any unlisted mode throws
			// ArgumentException.
			switch (F6tRampConfigData.RampMode)
			{
				case ERampMode.Stepped:
					resTestBase = new ResponseTestRampStepped();
					break;
				case ERampMode.Pulsed:
					resTestBase = new ResponseTestRampPulsed();
					break;
				case ERampMode.Smooth:
					resTestBase = (F6tRampConfigData.WithTimer == 1)
									    ? (ResponseTestBase)new ResponseTestRampTimedSmooth()
				                      : new ResponseTestRampSmooth();
					  break;
				case ERampMode.DoubleStepped:
					resTestBase = new ResponseTestRampDoubleStepped();
					break;
				case ERampMode.DoubleSmooth:
					resTestBase = new ResponseTestRampDoubleSmooth();
					break;
				case ERampMode.Manual:
					resTestBase = new ResponseTestRampManual();
					break;
				case ERampMode.RateOfChange:
					resTestBase = new ResponseTestRateOfChange();
					break;
				case ERampMode.vpHzSlope:
					resTestBase = new ResponseTestRampVperHz();
					break;
				default:
					throw new ArgumentException("Unexpected Ramp Mode");
			}
			return resTestBase;
		}


		protected void WriteF6tRampSources()
		{
			// Configuration index 20 sets bIsAutoConfig, and 21 sets bIsUDConfig with a new empty
			// configuration. Index 22 leaves oConfig null, and other indexes load a predefined
			// configuration.
			bool bIsAutoConfig = F6tRampConfigData.PredefinedConfigIndex == 20;
			bool bIsUDConfig = F6tRampConfigData.PredefinedConfigIndex == 21;
			bool bIsVersion4Config = F6tRampConfigData.PredefinedConfigIndex == 22;
			InstrumentConfiguration oConfig = null; 
			if (bIsUDConfig)
			{
				oConfig = new InstrumentConfiguration();
			}
			else if (!bIsVersion4Config)
			{
				oConfig = InstrumentConfiguration.GetConfiguration(F6tRampConfigData.PredefinedConfigIndex);
			}

			if (ProtectionSuiteTest != null)
			{
				int ixSVSource = 0;
				int ixPSSource = 0;
				string sCurrentParallelSourceAlias = string.Empty;
				// ixPSSource counts every source. Each source also gets a prefault at the base
				// frequency.
				foreach(F6tRampSourceData srcData in F6tRampSourceDataList)
				{
					if (srcData.SourceIndex > 11)
					{
						 // SV sources arrive grouped by the two-character alias at positions 3–4
						 // of the name. When the alias differs from the previous SV source, the SV
						 // index goes back to 0, so the sources of one group take consecutive
						 // slot numbers. For example, two "xxxA1" entries in a row map to SV slots
						 // 0 and 1.
						 if (!sCurrentParallelSourceAlias.Equals(srcData.SourceName.Substring(3, 2).Trim(), StringComparison.OrdinalIgnoreCase))
						 {
							 ixSVSource = 0;
						 }					
					}
					
					AddTestSource(oConfig, srcData, ixPSSource, ixSVSource, bIsAutoConfig, bIsUDConfig);
					AddPrefaultSource(srcData, _baseFrequency, ixPSSource);

					if (srcData.SourceIndex > 11)
					{
						ixSVSource++;
						sCurrentParallelSourceAlias = srcData.SourceName.Substring(3, 2).Trim();
					}

					ixPSSource++;
				}

				//For Configuration = User Defined, if the Config value set NULL, then the Config value 
				//read from XML & set in NewCat.tpl
				ProtectionSuiteTestBase.Configuration = oConfig;
				SetPrefaultDuration();
			}
		}

		private void WriteSenseSettings()
		{
			if (ProtectionSuiteTest != null)
			{
				// F6 sense uses the trigger name and channel stored with the ramp action. Delay or
				// duration equal to int.MinValue counts as unset; otherwise the value and formula
				// are set in the configured time unit.
				ProtectionSuiteTest.SenseInputType = ESenseType.Wired;
				
				// Write Sense Items
				WiredInput oInput = ProtectionSuiteTest.AddNewWiredInput();
				oInput.Label = _f6tRampActionData.TriggerName;
				oInput.ChannelID = _f6tRampActionData.Trigger;

				ProtectionSuiteTest.SenseInput1.Trigger = oInput;
				ProtectionSuiteTest.SenseInput1.Trigger.ChannelID = oInput.ChannelID;
				
				// bug 893
				if (_f6tRampActionData.DelayTime > int.MinValue)
				{
					ProtectionSuiteTest.SenseDelay.SetCurrentValueInUnits(F6tRampAction.DelayTime, F6tRampConfigData.TimeUnit);
					ProtectionSuiteTest.SenseDelay.InvariantFormula = F6tRampAction.DelayTimeFormula;
					ProtectionSuiteTest.SenseDelay.FormulaUnits = F6tRampConfigData.TimeUnit;
				}
				
				if (_f6tRampActionData.DelayDuration > int.MinValue)
				{
					ProtectionSuiteTest.SenseDuration.SetCurrentValueInUnits(F6tRampAction.DelayDuration, F6tRampConfigData.TimeUnit);
					ProtectionSuiteTest.SenseDuration.InvariantFormula = F6tRampAction.DelayDurationFormula;
					ProtectionSuiteTest.SenseDuration.FormulaUnits = F6tRampConfigData.TimeUnit;
				}
				
				ProtectionSuiteTest.SenseInput1.Trigger.InputType = GetSenseTransitionType(_f6tRampActionData.InputType, _f6tRampActionData.SenseCondtion);

				ProtectionSuiteTest.SenseInput1.Event = GetTriggerEvent(_f6tRampActionData.SenseCondtion);
			}
		}

		private double ConvertValueToSecondary(double value)
		{
			// Only values entered in primary are converted: current by CTR, voltage by VTR. Other
			// action types, and values already in secondary, are returned unchanged.
			if (TestDefinition.DisplyValuesInPrimary)
			{
				switch (F6tRampConfigData.ActionType)
				{
					case EActionType.Current:
						return F6tHelper.ConvertValueToSecondary(value, TestDefinition.CTR);
					case EActionType.Voltage:
						return F6tHelper.ConvertValueToSecondary(value, TestDefinition.VTR);
				}
				return value;
			}
			else
			{
				return value;
			}
		}

		private void ConvertSourceAmplToSecodary()
		{
			// Conversion is chosen by the first letter of the source name: 'V' uses VTR, 'I' uses
			// CTR, and other names are left unchanged. A fault amplitude is converted only when
			// above 0, while the prefault amplitude is always converted.
			if (!TestDefinition.DisplyValuesInPrimary)
			{
				return;
			}

			for (int i = 0; i < _f6tRampSourceDataList.Count; i++)
			{
				if (_f6tRampSourceDataList[i].SourceName.Substring(0, 1) == "V")
				{
					if (_f6tRampSourceDataList[i].FaultAmplitude > 0)
					{
						_f6tRampSourceDataList[i].FaultAmplitude =
							F6tHelper.ConvertValueToSecondary(_f6tRampSourceDataList[i].FaultAmplitude, TestDefinition.VTR);
					}

					_f6tRampSourceDataList[i].PrefaultAmplitude =
						F6tHelper.ConvertValueToSecondary(_f6tRampSourceDataList[i].PrefaultAmplitude, TestDefinition.VTR);
				}
				else if (_f6tRampSourceDataList[i].SourceName.Substring(0, 1) == "I")
				{
					if (_f6tRampSourceDataList[i].FaultAmplitude > 0)
					{
						_f6tRampSourceDataList[i].FaultAmplitude =
							F6tHelper.ConvertValueToSecondary(_f6tRampSourceDataList[i].FaultAmplitude, TestDefinition.CTR);
					}

					_f6tRampSourceDataList[i].PrefaultAmplitude =
						F6tHelper.ConvertValueToSecondary(_f6tRampSourceDataList[i].PrefaultAmplitude, TestDefinition.CTR);
				}
			}
		}

		private void SetNofConvAndSVSets()
		{
			int ixNofConv = 0;
			int ixSVSet = 0;
			// Collects the index of every source in the list, and F6tHelper counts conventional
			// sources and SV sets from them. IsSVSourceUsed is true only when at least one SV set
			// is found.
			int[] srcIndex = new int[_f6tRampSourceDataList.Count];
			for (int i = 0; i < _f6tRampSourceDataList.Count; i++)
			{
				srcIndex[i] = _f6tRampSourceDataList[i].SourceIndex;
			}

			F6tHelper.GetNoOfSourcesAndSvSets(srcIndex, out ixNofConv, out ixSVSet);
			TestDefinition.NoOfConvetionalSources = ixNofConv;
			TestDefinition.NoOfSVSets = ixSVSet;

			TestDefinition.IsSVSourceUsed = false;

			if (ixSVSet > 0)
			{
				TestDefinition.IsSVSourceUsed = true;
			}
		}

		private void ConvertFromulaForSVSources()
		{
			// For SV sources entered in primary, formulas that mention rated voltage or current
			// get "*VTR" or "*CTR" appended. Example: "RatedLNVoltage*0.5" with VTR 100 becomes
			// "RatedLNVoltage*0.5*100".
			for (int i = 0; i < _f6tRampSourceDataList.Count; i++)
			{
				if (TestDefinition.DisplyValuesInPrimary)
				{
					if (_f6tRampSourceDataList[i].SourceIndex > 11)
					{
						if (_f6tRampSourceDataList[i].SourceName.Substring(0, 1) == "V")
						{
						if (_f6tRampSourceDataList[i].FaultAmplFormula.Contains("RatedLNVoltage") ||
								_f6tRampSourceDataList[i].FaultAmplFormula.Contains("RatedLLVoltage"))
							_f6tRampSourceDataList[i].FaultAmplFormula = _f6tRampSourceDataList[i].FaultAmplFormula+"*"+TestDefinition.VTR;
						
						if (_f6tRampSourceDataList[i].PrefaultAmplFormula.Contains("RatedLNVoltage") ||
								_f6tRampSourceDataList[i].PrefaultAmplFormula.Contains("RatedLLVoltage"))
							_f6tRampSourceDataList[i].PrefaultAmplFormula = _f6tRampSourceDataList[i].PrefaultAmplFormula+"*"+TestDefinition.VTR;
						}
						else if (_f6tRampSourceDataList[i].SourceName.Substring(0, 1) == "I")
						{
						if (_f6tRampSourceDataList[i].FaultAmplFormula.Contains("RatedCurrent"))
							_f6tRampSourceDataList[i].FaultAmplFormula = _f6tRampSourceDataList[i].FaultAmplFormula+"*"+TestDefinition.CTR;
						
						if (_f6tRampSourceDataList[i].PrefaultAmplFormula.Contains("RatedCurrent"))
							_f6tRampSourceDataList[i].PrefaultAmplFormula = _f6tRampSourceDataList[i].PrefaultAmplFormula+"*"+TestDefinition.CTR;
						}
					}
				}
			}
		}


		protected override void SetSourceDetails(int index, string sourceName)
		{
			SourceInfo oSrcInfo = null;
			// Sets zero amplitude and phase and the base frequency for both the action and the
			// prefault side. A null source info leaves everything unchanged.
			oSrcInfo = ProtectionSuiteTest.SourceInfo[index];
			if (oSrcInfo == null) return;

			oSrcInfo.ActionInfo.Amplitude.CurrentValue = 0;
			oSrcInfo.ActionInfo.Phase.CurrentValue = 0;
			oSrcInfo.ActionInfo.Frequency.CurrentValue = this._baseFrequency;
			oSrcInfo.PrefaultInfo.Amplitude.CurrentValue = 0;
			oSrcInfo.PrefaultInfo.Phase.CurrentValue = 0;
			oSrcInfo.PrefaultInfo.Frequency.CurrentValue = this._baseFrequency;
		}
		#region Write Protection Suite Test Data
		private void WriteProtectionSuiteResult()
		{
			// Writes the current definition's results first, then those of every definition read
			// from the database.
			WriteResultToPS();
			WritePSResultOfWithOutDefaultTestDefinition();
		}

		/// <summary>
		/// Writes the ftx ramp test result.
		/// </summary>
		/// <param name="psTestRun">The protection suite test run.</param>
		protected void WriteF6tRampTestResult(TestRun psTestRun)
		{
			// Only the first two result rows become test point results. Example: with three rows
			// the third is ignored.
			ResultInfoValue riValue = null;
			TestPointResult oTestPoint = null;
			EDisplayUnitsTime iUnits = F6tRampConfigData.TimeUnit;
			int ix = 0;
			foreach (F6tRampResultData resultData in F6tRampResultDataList)
			{
				if (ix < 2) //Actual and Expected
				{
					ExpectedValue oExpected = F6tHelper.GetExpectedValue(resultData.Expected,
										resultData.PlusTolerance, resultData.MinusTolerance,
										F6tRampConfigData.ErrorType, false,
										 resultData.ResultExpected, iUnits, _baseFrequency,
										resultData.ExpectedFormula, resultData.PlusToleranceFormula,
										resultData.MinusToleranceFormula);

					riValue = new ResultInfoValue();
					riValue.PassFail = F6tHelper.GetEvalValue(resultData.Eval);
					riValue.Set(resultData.ResultOperation, resultData.Actual, oExpected, 0, 0, false);
					oTestPoint = new TestPointResult();
					oTestPoint.PrimaryResult = riValue;
					psTestRun.TestPointResults.Add(oTestPoint);
				}
				ix++;
			}
		}

		/// <summary>
		/// Gets the test status. 
		/// </summary>
		private bool GetTestStatus()
		{
			bool bWriteResultToPs = false;
			bool bTrueFalse = false;
			// True when any row has a status above 1. In an F6 database the actual value must also
			// differ from -999.
			for (int ix = 0; ix < F6tRampResultDataList.Count; ix++)
			{
				if (IsF6TesTDatabase)
				{
					bTrueFalse = (F6tRampResultDataList[ix].TestStatus > 1 && F6tRampResultDataList[ix].Actual != -999);
				}
				else
				{
					bTrueFalse = (F6tRampResultDataList[ix].TestStatus > 1);
				}
				if (bTrueFalse)
				{
					bWriteResultToPs = true;
					break;
				}
			}
			return bWriteResultToPs;
		}

		/// <summary>
		/// Writes result to PS.
		/// </summary>
		private void WriteResultToPS()
		{
			// A run is built only when GetTestStatus finds a result. It is added to the test only
			// when it ended with at least one test point.
			if (GetTestStatus())
			{
				TestRun oPSTestRun = null;
				oPSTestRun = new TestRun();
				oPSTestRun.ToleranceType = TestDefinition.ErrorType;

				F6tHelper.WriteIntrumentInfo(oPSTestRun, TestDefinition);

				// Vp/Hz ramps write three columns from the first result row; the other ramp modes
				// use WriteF6tRampTestResult.
				if (F6tRampConfigData.RampMode == ERampMode.vpHzSlope)
				{
					WriteF6tVpHzRampTestResult(oPSTestRun);
				}
				else
				{
					WriteF6tRampTestResult(oPSTestRun);
				}

				//added condition "oPSTestRun.TestPointResults.Count > 0" for so many tests
				ConvertF6tResultTestCondition(oPSTestRun, 0, _odbcDb);

				if (oPSTestRun.TestPointResults.Count > 0)
				{
					((HistorizedTestBase)ProtectionSuiteTestBase).AddNewTestRun(oPSTestRun);
				}
			}
		}

		//Write Voltage, frequency in ProtectionSuite

		protected void WriteF6tVpHzRampTestResult(TestRun oPSTestRun)
		{
			ResultInfoValue riValue = null;
			TestPointResult oTestPoint = null;
			ExpectedValue oExpected = null;
			// Reads the first result row, so the list must not be empty.
			F6tRampResultData resultData = F6tRampResultDataList[0];
			EDisplayUnitsTime iUnits = F6tRampConfigData.TimeUnit;

			if (GetTestStatus())
			{
				oExpected = F6tHelper.GetExpectedValue(resultData.Expected, resultData.PlusTolerance, resultData.MinusTolerance, F6tRampConfigData.ErrorType, false, resultData.ResultExpected, iUnits,
													   _baseFrequency, resultData.ExpectedFormula, resultData.PlusToleranceFormula, resultData.MinusToleranceFormula);
				riValue = new ResultInfoValue();
				oTestPoint = new TestPointResult();
				riValue.PassFail = F6tHelper.GetEvalValue(resultData.Eval);
				//Graph has been plotted in protestSuite but not showing
				riValue.Set(resultData.ResultOperation, (resultData.Actual / resultData.ActualFrequency), oExpected, 0, 0, false);
				oTestPoint.PrimaryResult = riValue;
				oPSTestRun.TestPointResults.Add(oTestPoint);

				//ExpectedValue for the Column Voltage
				//Column Volts
				oExpected = new ExpectedValue(false);
				oExpected.Value.CurrentValue = F6tRampResultDataList[0].ExpectedVoltage;
				oExpected.Operation = EResultExpected.Number;
				oExpected.ToleranceType = F6tRampConfigData.ErrorType; //For Percent and Absolute;
				riValue = new ResultInfoValue();
				oTestPoint = new TestPointResult();
				riValue.Set(EResultOperation.Numeric, 0, oExpected, 0, 0, false);
				riValue.Actual = F6tRampResultDataList[0].Actual;
				riValue.PassFail = EPassFail.Unknown;
				oTestPoint.PrimaryResult = riValue;
				oPSTestRun.TestPointResults.Add(oTestPoint);

				//ExpectedValue for the Column Frequency
				//Column Frequency
				oExpected = new ExpectedValue(false);
				oExpected.Value.CurrentValue = F6tRampResultDataList[0].ExpectedFrequency;
				oExpected.Operation = EResultExpected.Number;
				oExpected.ToleranceType = F6tRampConfigData.ErrorType; //For Percent and Absolute;
				riValue = new ResultInfoValue();
				oTestPoint = new TestPointResult();
				riValue.Set(EResultOperation.Numeric, 0, oExpected, 0, 0, false);
				riValue.Actual = F6tRampResultDataList[0].ActualFrequency;
				riValue.PassFail = EPassFail.Unknown;
				oTestPoint.PrimaryResult = riValue;
				oPSTestRun.TestPointResults.Add(oTestPoint);
			}
		}

		/// <summary>
		/// Writes the PS result of with out default test definition.
		/// </summary>
		private void WritePSResultOfWithOutDefaultTestDefinition()
		{
			// Each definition in turn becomes TestDefinition. Its results replace the list, its
			// ramp id is read, and a run is written for it. Afterwards TestDefinition is restored,
			// but the result list and _f6tRampActionData.RampDetailId keep the last definition's
			// values.
			ReadTestDefsFromDb(TestData.TestId, DbConnection);
			_tempTestDefinition = TestDefinition;
			//loading the required Test Definition only
			for (int ix = 0; ix < TestDefininationDataList.Count; ix++)
			{

				TestDefinition = TestDefininationDataList[ix];
				F6tRampResultDataList.Clear();
				_f6tRampActionData.RampDetailId = ReadF6tRampMainIdFromDb(DbConnection, TestDefinition.TestDefinitionId);
				ReadF6tRampResultDataFromDb(DbConnection);
				WriteResultToPS();
			}
			TestDefinition = _tempTestDefinition;
		}
		#endregion
	}
}
