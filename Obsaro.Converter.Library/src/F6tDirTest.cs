/*
 * Converts a directional test stored in ODBC database tables into the protection suite's
 * F6tDirectionalTest model. Reading fills private fields from tables keyed by test definition id:
 * element rows, one fault-calculation row, one test-values row and per-element test points, plus
 * source data that may enable extra polarizing or operating sources. Writing then copies these
 * into the model in a fixed order: parameters, enabled elements, elements selected to run, relay
 * currents per fault loop, triggers, logic outputs and expected values. Results are written once
 * per stored test definition, oldest first, and the current definition is restored afterward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using System.Data.Odbc;
using System.Data;

namespace Obsaro.Converter.Library {
	/// <summary>
	/// Directional-test converter; the fields below are filled by the Read methods and only read by
	/// the Write methods, so reading must happen before WriteProtectionSuiteTest.
	/// </summary>
	public class F6tDirTest : F6tTestModuleBase {
		/// <summary>
		/// Typed view of ProtectionSuiteTestBase, assigned in WriteProtectionSuiteTest after the
		/// base call; every Set and Write helper below depends on it being set.
		/// </summary>
		private Obsaro.F6.Model.F6tDirectionalTest oDirectionalTest;
		/// <summary>
		/// Holds the last row read from Directional_FaultCalc; FillTestParameters reads it without
		/// a null check, so at least one row must exist for the current definition.
		/// </summary>
		private F6tDirFaultData _f6tDirFaultData;
		/// <summary>
		/// Holds the last row read from Directional_TestValues; SetExternalSource,
		/// SetTestedElement, SetRelayCurrent and FillTestParameters all dereference it.
		/// </summary>
		private F6tDirTestData _f6tDirTestData;
		/// <summary>
		/// One entry per Directional_Test_Element row; SetTestElement treats an element as enabled
		/// only when a row with its fault type is present here.
		/// </summary>
		private List<F6tDirElementData> _f6tDirElementDataList = new List<F6tDirElementData>();

		/// <summary>
		/// Gets the list of enabled fault types for the current test.
		/// The test fault types and the LogicOut fault type (Any) fault types are both included.
		/// </summary>
		protected override List<EFaultType> FaultTypes {
			// A new list is built on every access, so callers may change the returned list without
			// affecting later reads.
			get { return new List<EFaultType> { EFaultType.AG, EFaultType.BG, EFaultType.CG, EFaultType.ZeroSequence, EFaultType.NegativeSequence, EFaultType.None }; }
		}

		/// <summary>
		/// The five element fault types without None; SetTestElement and SetRelayCurrent loop over
		/// these, so None never gets an element entry.
		/// </summary>
		protected override List<EFaultType> TestFaultTypes {
			get { return new List<EFaultType> { EFaultType.AG, EFaultType.BG, EFaultType.CG, EFaultType.ZeroSequence, EFaultType.NegativeSequence }; }
		}

		/// <summary>
		/// Keeps the definition and the ODBC connection; the stored _odbcDb is what
		/// ConvertHistoricalData and WriteProtectionSuiteResult later query, as neither receives a
		/// connection argument.
		/// </summary>
		public F6tDirTest(TestData testData, F6tTestDefinitionData testDefData, Int32 dbVersion, Double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
		: base(testData, dbVersion, baseFreq, eLegacyDb) {
			this.TestDefinition = testDefData;
			_odbcDb = odbcDb;
		}

		protected override void WriteProtectionSuiteTest() {
			// The base call must run first because it provides ProtectionSuiteTestBase, which is
			// cast on the next line.
			base.WriteProtectionSuiteTest();
			//use new class
			oDirectionalTest = (F6tDirectionalTest)ProtectionSuiteTestBase;
			// Without a definition nothing has been read, so a blank test is initialized and every
			// later step, which would dereference unread data, is skipped.
			if (!HasTestDefinition) {
				oDirectionalTest.InitializeNewTest(ProtectionSuiteRelay, null);
				return;
			}
			// Order matters: SetTestElement reconciles relay functions and creates the element
			// entries that SetRelayCurrent and WriteExpectedValue then fetch through
			// EnsureElementFaultInfo.
			FillTestParameters();
			SetTestElement();
			SetTestedElement();
			SetRelayCurrent();
			this.WriteTriggers(oDirectionalTest);
			WriteF6tLogicOutValues();
			WriteExpectedValue();
		}

		protected override void WriteProtectionSuiteResult() {
			base.WriteProtectionSuiteResult();
			// TestDefinition is swapped for each stored definition in the loop, so the current one
			// is saved here and restored at the end for code that runs afterward.
			F6tTestDefinitionData original = TestDefinition;
			// Sorting by LastTested ascending writes the oldest result first and the most recently
			// tested definition last.
			List<F6tTestDefinitionData> lstTestDef = ReadTestDefsFromDbNew(_testData.TestId, _odbcDb).OrderBy(x => x.LastTested).ToList(); ;
			foreach (F6tTestDefinitionData oTestDef in lstTestDef) {
				// Clearing drops entries left by the previous definition before its points are
				// reloaded, so results never mix points from two definitions.
				this.F6tDirTestPointsAndResults.Clear();
				this.ReadF6tDirTestPointDataFromDb(_odbcDb, oTestDef.TestDefinitionId);
				this.TestDefinition = oTestDef;
				// WriteResultToPS runs with TestDefinition and the point collections set to this
				// iteration's definition.
				WriteResultToPS();
			}
			TestDefinition = original;
		}

		public override void ConvertHistoricalData() {
			// Marks the conversion as historical before reading; ReadFromDbOrXml sets the same
			// flag to false.
			this.IsHistory = true;
			// Common data is read first because the later queries use
			// TestDefinition.TestDefinitionId and SetExternalSource uses TestCommonCharData.
			ReadCommonDataFromDb(_odbcDb);
			ReadDataFromDb(_odbcDb);
			ReadF6tLogicOutputFromDb(_odbcDb);
			// Writing happens only after every read above, since the Write helpers use the loaded
			// fields.
			WriteProtectionSuiteTest();
		}

		protected override void ReadFromDbOrXml(OdbcDb odbcDb) {
			base.ReadFromDbOrXml(odbcDb);
			// Without a definition there is no id to query by, so the directional tables are not
			// read.
			if (!HasTestDefinition) {
				return;
			}
			this.IsHistory = false;
			ReadDataFromDb(odbcDb);
			// Test points are loaded for the current definition only; WriteProtectionSuiteResult
			// reloads them for each stored definition.
			ReadF6tDirTestPointDataFromDb(odbcDb, TestDefinition.TestDefinitionId);
		}

		private void ReadDataFromDb(OdbcDb odbcDb) {
			// Test values must be read before source data, because the overridden
			// ReadF6tSourceDataFromDb may call SetExternalSource, which reads _f6tDirTestData.
			ReadF6tDirElementDataFromDb(odbcDb);
			ReadF6tDirFaultDataFromDb(odbcDb);
			ReadF6tDirTestDataFromDb(odbcDb);
			ReadF6tSourceDataFromDb(odbcDb);
		}

		private void ReadF6tDirElementDataFromDb(OdbcDb odbcDb) {
			DataSet ds = null;
			try {
				// Every row for the current definition is fetched; each becomes an
				// F6tDirElementData appended to the element list.
				String sqlCMD = ConverterHelper.BuildFormattedString("SELECT *  FROM Directional_Test_Element WHERE Test_Definition_ID = {0} ", TestDefinition.TestDefinitionId);
				ds = odbcDb.ExecuteDataSet(sqlCMD);
			}
			catch (ObsaroException e) {
				// Only ObsaroException is caught, and it is rethrown unchanged, so any database
				// failure reaches the caller.
				throw e;
			}
			// A null DataSet or missing table leaves the element list as it was, so later lookups
			// simply find no enabled elements.
			if (ds != null) {
				DataTable dtable = ds.Tables[0];
				if (dtable != null) {
					F6tDirElementData f6tDirElementData = null;
					foreach (DataRow dr in dtable.Rows) {
						f6tDirElementData = null;
						f6tDirElementData = new F6tDirElementData(dr);
						_f6tDirElementDataList.Add(f6tDirElementData);
					}
				}
			}
		}

		private void ReadF6tDirFaultDataFromDb(OdbcDb odbcDb) {
			DataSet ds = null;
			try {
				// Only one fault-calculation record is kept per definition.
				String sqlCMD = ConverterHelper.BuildFormattedString("SELECT *  FROM Directional_FaultCalc WHERE Test_Definition_ID = {0} ", TestDefinition.TestDefinitionId);
				ds = odbcDb.ExecuteDataSet(sqlCMD);
			}
			catch (ObsaroException e) {
				throw e;
			}
			if (ds != null) {
				DataTable dtable = ds.Tables[0];
				if (dtable != null) {
					F6tDirFaultData f6tDirFaultData = null;
					// Each row overwrites the field, so with several rows the last one returned
					// wins, and with none the field keeps its previous value.
					foreach (DataRow dr in dtable.Rows) {
						f6tDirFaultData = null;
						f6tDirFaultData = new F6tDirFaultData(dr);
						_f6tDirFaultData = f6tDirFaultData;
					}
				}
			}
		}

		private void ReadF6tDirTestDataFromDb(OdbcDb odbcDb) {
			DataSet ds = null;
			try {
				// Same pattern as the fault data: one test-values record per definition is
				// expected.
				String sqlCMD = ConverterHelper.BuildFormattedString("SELECT *  FROM Directional_TestValues WHERE Test_Definition_ID = {0} ", TestDefinition.TestDefinitionId);
				ds = odbcDb.ExecuteDataSet(sqlCMD);
			}
			catch (ObsaroException e) {
				throw e;
			}
			if (ds != null) {
				DataTable dtable = ds.Tables[0];
				if (dtable != null) {
					F6tDirTestData f6tDirTestData = null;
					// As with the fault data, the last row returned is kept; zero rows leave the
					// field unchanged.
					foreach (DataRow dr in dtable.Rows) {
						f6tDirTestData = null;
						f6tDirTestData = new F6tDirTestData(dr);
						_f6tDirTestData = f6tDirTestData;
					}
				}
			}
		}

		/// <summary>
		/// Takes the definition id as a parameter so WriteProtectionSuiteResult can load points for
		/// definitions other than the current one.
		/// </summary>
		private void ReadF6tDirTestPointDataFromDb(OdbcDb odbcDb, Int32 iTestDefinitionId) {
			DataSet ds = null;
			// Fresh empty collections are created for the five element types before querying, so
			// each type has a collection even when the table holds no points for it.
			foreach (EFaultType eFaultType in FaultTypes) {
				if (eFaultType != EFaultType.None) {
					this.F6tDirTestPointsAndResults[eFaultType] = new F6tDirTestPointDataCollection();
				}
			}
			try {
				// All element-value rows of the definition come back in one query and are sorted
				// into collections by their ElementFaultType.
				String sqlCMD = ConverterHelper.BuildFormattedString("SELECT *  FROM Directional_Test_Element_Values WHERE Test_Definition_ID = {0} ", iTestDefinitionId);
				ds = odbcDb.ExecuteDataSet(sqlCMD);
			}
			catch (ObsaroException e) {
				throw e;
			}
			if (ds != null) {
				DataTable dtable = ds.Tables[0];
				if (dtable != null) {
					F6tDirTestPointData f6tDirTestPointData = null;
					foreach (DataRow dr in dtable.Rows) {
						f6tDirTestPointData = null;
						f6tDirTestPointData = new F6tDirTestPointData(dr);
						// A row's ElementFaultType selects its collection, so it is expected to be
						// one of the five types prepared above; None is never prepared.
						this.F6tDirTestPointsAndResults[f6tDirTestPointData.ElementFaultType].TestPoints.Add(f6tDirTestPointData);
					}
				}
			}
		}

		protected override void ReadF6tSourceDataFromDb(OdbcDb odbcDb) {
			// The base reads the source list; extra sources are only considered when it found at
			// least one source.
			base.ReadF6tSourceDataFromDb(odbcDb);
			if (this.F6tSourceDataList.Count > 0) {
				// Only predefined configurations 20 and 22 get the extra sources added by
				// SetExternalSource.
				if (this.TestCommonCharData.PredefinedConfigIndex == 20 || this.TestCommonCharData.PredefinedConfigIndex == 22) {
					this.SetExternalSource();
				}
			}
		}

		private void SetExternalSource() {
			// VP is needed when either polarizing quantity equals 2, IP when the zero-sequence
			// polarizing quantity equals 3, and IN when either operating quantity equals 2; bSV
			// picks sampled-value sources instead of named analog ones.
			Boolean bVP = _f6tDirTestData.ZeroSeqPolarizingQty == 2 || _f6tDirTestData.NegSeqPolarizingQty == 2;
			Boolean bIP = _f6tDirTestData.ZeroSeqPolarizingQty == 3;
			Boolean bIN = _f6tDirTestData.ZeroSeqOpertaingQty == 2 || _f6tDirTestData.NegSeqOpertaingQty == 2;
			Boolean bSV = this.TestCommonCharData.PolarizingVoltageSource == ESourceUsage.SampledValue;
			F6tSourceData f6tSourceData = null;
			// In this chain VP is checked before IP, so when both are needed without sampled
			// values only VP is added or enabled.
			if (bVP && !bSV) {
				// An existing source named VP is re-enabled rather than added a second time;
				// AddSource is called only when none is found.
				f6tSourceData = this.F6tSourceDataList.Find(x => x.SourceName == "VP");
				if (f6tSourceData == null) {
					this.AddSource(8, "VP");
				} else {
					f6tSourceData.EnableSource = true;
				}
			} else if (bVP && bSV) {
				this.EnableSVSource(this.TestCommonCharData.PolarizingVoltageSVSet, 15);
			} else if (bIP && !bSV) {
				f6tSourceData = this.F6tSourceDataList.Find(x => x.SourceName == "IP");
				if (f6tSourceData == null) {
					this.AddSource(8, "IP");
				} else {
					f6tSourceData.EnableSource = true;
				}
			}
			// This check is a separate if, so the polarizing-current sampled-value set is enabled
			// whether or not the VP branch above ran.
			if (bIP && bSV) {
				this.EnableSVSource(this.TestCommonCharData.PolarizingCurrentSVSet, 19);
			}
			// The IN decision is independent of the polarizing branches, so one call can enable
			// both a polarizing and an operating source.
			if (bIN && !bSV) {
				f6tSourceData = this.F6tSourceDataList.Find(x => x.SourceName == "IN");
				if (f6tSourceData == null) {
					this.AddSource(11, "IN");
				} else {
					f6tSourceData.EnableSource = true;
				}
			} else if (bIN && bSV) {
				this.EnableSVSource(this.TestCommonCharData.TestCurrentSVSet, 19);
			}
		}

		private void FillTestParameters() {
			//Fill test common data in protection suite
			//1. characteristic
			oDirectionalTest.CharacteristicFunction.Name = TestDefinition.FunctionName;
			//2. test parameters
			oDirectionalTest.PrefaultDuration.SetCurrentValueInUnits(this.TestCommonCharData.PrefaultDuration, this.TestCommonCharData.TimeUnit);
			oDirectionalTest.PrefaultDuration.Formula = this.TestCommonCharData.PrefaultDurationFormula;
			oDirectionalTest.PrefaultDuration.FormulaUnits = this.TestCommonCharData.TimeUnit;
			oDirectionalTest.AbsMaxFaultDuration.SetCurrentValueInUnits(this.TestCommonCharData.MaxFaultDuration, this.TestCommonCharData.TimeUnit);
			oDirectionalTest.AbsMaxFaultDuration.Formula = this.TestCommonCharData.MaxFaultDurationFormula;
			oDirectionalTest.AbsMaxFaultDuration.FormulaUnits = this.TestCommonCharData.TimeUnit;
			oDirectionalTest.CBTripTime.SetCurrentValueInUnits(this.TestCommonCharData.CBTripTime, this.TestCommonCharData.TimeUnit);
			oDirectionalTest.CBTripTime.Formula = this.TestCommonCharData.CBTripTimeFormula;
			oDirectionalTest.CBTripTime.FormulaUnits = this.TestCommonCharData.TimeUnit;
			oDirectionalTest.TimeBetweenShots.SetCurrentValueInUnits(this.TestCommonCharData.TimeBetweenShots, this.TestCommonCharData.TimeUnit);
			oDirectionalTest.TimeBetweenShots.Formula = this.TestCommonCharData.TimeBetweenShotsFormula;
			oDirectionalTest.TimeBetweenShots.FormulaUnits = this.TestCommonCharData.TimeUnit;
			// Error display type, auto configuration and SV-only mode are copied straight from the
			// definition and the common data.
			oDirectionalTest.DisplayErrorAs = TestDefinition.ErrorType;
			oDirectionalTest.IsAutoConfiguration = TestCommonCharData.IsAutoConfig;
			oDirectionalTest.IsSvSourcesOnly = this.TestCommonCharData.IsSVSourcesOnly;
			//Test data:
			oDirectionalTest.PrefaultVoltagePhN.CurrentValue = this._f6tDirFaultData.PrefaultVoltagePhN;
			oDirectionalTest.PrefaultVoltagePhN.Formula = this._f6tDirFaultData.PrefaultVoltagePhNFormula;
			oDirectionalTest.PrefaultVoltagePhPh.CurrentValue = this._f6tDirFaultData.PrefaultVoltagePhPh;
			oDirectionalTest.PrefaultVoltagePhPh.Formula = this._f6tDirFaultData.PrefaultVoltagePhPhFormula;
			oDirectionalTest.PrefaultCurrent.CurrentValue = this._f6tDirFaultData.PrefaultCurrent;
			oDirectionalTest.PrefaultCurrent.Formula = this._f6tDirFaultData.PrefaultCurrentFormula;
			oDirectionalTest.FaultVoltagePhN.CurrentValue = this._f6tDirFaultData.FaultVoltagePhN;
			oDirectionalTest.FaultVoltagePhN.Formula = this._f6tDirFaultData.FaultVoltagePhNFormula;
			oDirectionalTest.FaultVoltageMultiphase.CurrentValue = this._f6tDirFaultData.FaultVoltagePhPh;
			oDirectionalTest.FaultVoltageMultiphase.Formula = this._f6tDirFaultData.FaultVoltagePhPhFormula;
			oDirectionalTest.FaultCurrentPhN.CurrentValue = this._f6tDirFaultData.FaultCurrentPhN;
			oDirectionalTest.FaultCurrentPhN.Formula = this._f6tDirFaultData.FaultCurrentPhNFormula;
			oDirectionalTest.FaultCurrentMultiphase.CurrentValue = this._f6tDirFaultData.FaultCurrentPhPh;
			oDirectionalTest.FaultCurrentMultiphase.Formula = this._f6tDirFaultData.FaultCurrentPhPhFormula;
			oDirectionalTest.AngleSearchAccuracy.CurrentValue = this._f6tDirFaultData.AngleSearchAccuracy;
			oDirectionalTest.AngleSearchAccuracy.Formula = this._f6tDirFaultData.AngleSearchAccuracyFormula;
			//3. Quantities
			oDirectionalTest.ZeroSeqPolarizingQuantity.CurrentValue = this._f6tDirFaultData.ZeroSeqPolarizingQty;
			oDirectionalTest.ZeroSeqPolarizingQuantity.Formula = this._f6tDirFaultData.ZeroSeqPolarizingQtyFormula;
			oDirectionalTest.ZeroSeqOperatingCurrent.CurrentValue = this._f6tDirFaultData.ZeroSeqOperatingCurrent;
			oDirectionalTest.ZeroSeqOperatingCurrent.Formula = this._f6tDirFaultData.ZeroSeqOpCurrentFormula;
			oDirectionalTest.ZeroSeqK0.CurrentValue = this._f6tDirFaultData.ZeroSeqK0;
			oDirectionalTest.ZeroSeqK0.Formula = this._f6tDirFaultData.ZeroSeqK0Formula;
			oDirectionalTest.NegSeqPloarizingQuantity.CurrentValue = this._f6tDirFaultData.NegSeqPolarizingQty;
			oDirectionalTest.NegSeqPloarizingQuantity.Formula = this._f6tDirFaultData.NegSeqPolarizingQtyFormula;
			oDirectionalTest.NegSeqOperatingCurrent.CurrentValue = this._f6tDirFaultData.NegSeqOperatingCurrent;
			oDirectionalTest.NegSeqOperatingCurrent.Formula = this._f6tDirFaultData.NegSeqOpCurrentFormula;
			oDirectionalTest.NegSeqK0.CurrentValue = this._f6tDirFaultData.NegSeqK0;
			oDirectionalTest.NegSeqK0.Formula = this._f6tDirFaultData.NegSeqK0Formula;
			oDirectionalTest.ReferenceAngleOption = this._f6tDirTestData.ReferenceAngleOption;
			oDirectionalTest.ReferenceAngle.CurrentValue = this._f6tDirTestData.ReferenceAngle;
			// The reference angle formula is written as InvariantFormula, while the quantities
			// above use Formula.
			oDirectionalTest.ReferenceAngle.InvariantFormula = this._f6tDirTestData.ReferenceAngleFormula;
			oDirectionalTest.CTDirection = this.TestCommonCharData.CTDirection;
			// UseAllFaults is true exactly when the logic-out collection holds an entry for
			// EFaultType.None, the Any fault type.
			oDirectionalTest.UseAllFaults = this.F6tLODataList.LogicOutCollection.ContainsKey(EFaultType.None);
			// Each element fault type, not None, starts with its first point selected, index 0.
			foreach (EFaultType ft in FaultTypes) {
				if (ft != EFaultType.None) {
					oDirectionalTest.SetSelectedPointIndex(ft, 0);
				}
			}
		}

		//need to set test element
		private void SetTestElement() {
			// Relay functions are reconciled before element entries are fetched or created.
			oDirectionalTest.ReconcileRelayFunctions();
			foreach (EFaultType eElementFaultType in TestFaultTypes) {
				// EnsureElementFaultInfo returns the entry for this fault type; a null result
				// skips the type, leaving its Include flag untouched.
				ElementFaultInfoBase elementFaultInfo = oDirectionalTest.EnsureElementFaultInfo(eElementFaultType);
				if (elementFaultInfo != null) {
					F6tDirElementData f6tDirElementData = this._f6tDirElementDataList
							.Find(f => f.DirElementFaultType == eElementFaultType);
					FormulaHolder<Boolean> flag = new FormulaHolder<Boolean>();
					// The flag is true only when an element row with this fault type was read, so
					// an element with no row becomes disabled.
					flag.CurrentValue = f6tDirElementData != null ? f6tDirElementData.DirElementFaultType == eElementFaultType : false;
					elementFaultInfo.Enabled.Add(flag);
					// The same flag is copied to the model's per-element Include property, for
					// example AG to IncludePhaseAElement.
					switch (eElementFaultType) {
						case EFaultType.AG:
							oDirectionalTest.IncludePhaseAElement.CurrentValue = flag.CurrentValue;
							break;
						case EFaultType.BG:
							oDirectionalTest.IncludePhaseBElement.CurrentValue = flag.CurrentValue;
							break;
						case EFaultType.CG:
							oDirectionalTest.IncludePhaseCElement.CurrentValue = flag.CurrentValue;
							break;
						case EFaultType.ZeroSequence:
							oDirectionalTest.IncludeZeroSeqElement.CurrentValue = flag.CurrentValue;
							break;
						case EFaultType.NegativeSequence:
							oDirectionalTest.IncludeNegativeSeqElement.CurrentValue = flag.CurrentValue;
							break;
					}
				}
			}
		}

		//need to set test tested element
		protected void SetTestedElement() {
			// RunTestElements is read one character at a time at positions 0, 2, 4, 6 and 8, one
			// per element, and a value of 1 selects that element; characters between them are
			// ignored. Example: characters 1,0,1,0,0 at those positions select AG and CG only. The
			// string must be at least 9 characters long, and each read character must parse as an
			// Int16.
			oDirectionalTest.SetTestFaultSelectedToRun(EFaultType.AG, Convert.ToInt16(_f6tDirTestData.RunTestElements.Substring(0, 1)) == 1);
			oDirectionalTest.SetTestFaultSelectedToRun(EFaultType.BG, Convert.ToInt16(_f6tDirTestData.RunTestElements.Substring(2, 1)) == 1);
			oDirectionalTest.SetTestFaultSelectedToRun(EFaultType.CG, Convert.ToInt16(_f6tDirTestData.RunTestElements.Substring(4, 1)) == 1);
			oDirectionalTest.SetTestFaultSelectedToRun(EFaultType.ZeroSequence, Convert.ToInt16(_f6tDirTestData.RunTestElements.Substring(6, 1)) == 1);
			oDirectionalTest.SetTestFaultSelectedToRun(EFaultType.NegativeSequence, Convert.ToInt16(_f6tDirTestData.RunTestElements.Substring(8, 1)) == 1);
		}

		//need to set relay current
		protected void SetRelayCurrent() {
			foreach (EFaultType eFaultType in TestFaultTypes) {
				// The cast assumes every element entry of this test is an
				// ElementFaultInfoDirectional.
				ElementFaultInfoDirectional oDirectionalModel = (ElementFaultInfoDirectional)oDirectionalTest.EnsureElementFaultInfo(eFaultType);
				switch (eFaultType) {
					// Phase elements use their own phase current on the single-phase loop, all
					// three currents on ThreePhase, and the two phase currents on each phase-pair
					// loop that contains the phase. Example: AG on AB uses IA and IB but not IC.
					case EFaultType.AG:
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IA, true);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IA, true);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IB, true);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IC, true);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IA, true);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IB, true);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IA, true);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IC, true);
						break;
					case EFaultType.BG:
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IB, true);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IA, true);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IB, true);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IC, true);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IA, true);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IB, true);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IB, true);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IC, true);
						break;
					case EFaultType.CG:
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IC, true);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IA, true);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IB, true);
						oDirectionalModel.SetTestCurrent(EFaultType.ThreePhase, ERelayCurrent.IC, true);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IB, true);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IC, true);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IA, true);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IC, true);
						break;
					case EFaultType.ZeroSequence:
						// In this method bIP is true when the zero-sequence operating quantity is
						// 2; it then uses IN only on every loop, and otherwise IA, IB and IC on
						// the ZeroSequence loop and the faulted phase on each ground loop.
						Boolean bIP = _f6tDirTestData.ZeroSeqOpertaingQty == 2;
						oDirectionalModel.SetTestCurrent(EFaultType.ZeroSequence, ERelayCurrent.IA, !bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.ZeroSequence, ERelayCurrent.IB, !bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.ZeroSequence, ERelayCurrent.IC, !bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.ZeroSequence, ERelayCurrent.IN, bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IA, !bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IN, bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IB, !bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IN, bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IC, !bIP);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IN, bIP);
						break;
					case EFaultType.NegativeSequence:
						// When the negative-sequence operating quantity is 2, every loop,
						// phase-pair loops included, uses IN only; otherwise each loop uses its
						// phase currents and IN is off.
						Boolean bIN = _f6tDirTestData.NegSeqOpertaingQty == 2;
						oDirectionalModel.SetTestCurrent(EFaultType.NegativeSequence, ERelayCurrent.IA, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.NegativeSequence, ERelayCurrent.IB, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.NegativeSequence, ERelayCurrent.IC, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.NegativeSequence, ERelayCurrent.IN, bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IA, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.AN, ERelayCurrent.IN, bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IB, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BN, ERelayCurrent.IN, bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IC, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.CN, ERelayCurrent.IN, bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IA, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IB, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IC, false);
						oDirectionalModel.SetTestCurrent(EFaultType.AB, ERelayCurrent.IN, bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IA, false);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IB, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IC, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.BC, ERelayCurrent.IN, bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IA, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IB, false);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IC, !bIN);
						oDirectionalModel.SetTestCurrent(EFaultType.CA, ERelayCurrent.IN, bIN);
						break;
				}
			}
		}

		/// <summary>
		/// Writes the expected values for all calculation options of the directional test based on the points loaded from the database.
		/// Any type is not included.
		/// </summary>
		private void WriteExpectedValue() {
			//Add expected value point			
			foreach (KeyValuePair<EFaultType, F6tDirTestPointDataCollection> kvp in this.F6tDirTestPointsAndResults) {
				// Each loaded point becomes one model test point under its element; both empty and
				// missing collections add nothing.
				foreach (F6tDirTestPointData oTestPointData in kvp.Value.TestPoints) {
					F6tTestPointDirectional oDirecDefTestPoint = new F6tTestPointDirectional();
					oDirecDefTestPoint.Enabled = oTestPointData.Enabled;
					oDirecDefTestPoint.FaultType = oTestPointData.FaultType;
					oDirecDefTestPoint.ElementFaultType = oTestPointData.ElementFaultType;
					// The expected result is the MTA angle with GreaterThan, with the lead as the
					// absolute plus tolerance and the lag as the absolute minus tolerance.
					oDirecDefTestPoint.Expected.Operation = EResultExpected.GreaterThan;
					oDirecDefTestPoint.Expected.Value.CurrentValue = oTestPointData.ExpectedMTAAngle;
					oDirecDefTestPoint.Expected.Tolerance.MaxType = EToleranceValueType.AbsoluteValue;
					oDirecDefTestPoint.Expected.Tolerance.Plus.CurrentValue = oTestPointData.ExpectedLead;
					oDirecDefTestPoint.Expected.Tolerance.MinType = EToleranceValueType.AbsoluteValue;
					oDirecDefTestPoint.Expected.Tolerance.Minus.CurrentValue = oTestPointData.ExpectedLag;
					oDirecDefTestPoint.Tolerance.CurrentValue = oTestPointData.Tolerance;
					//Set exp formula 
					if (!string.IsNullOrEmpty(oTestPointData.ExpectedMTAAngleFormula)) {
						oDirecDefTestPoint.Expected.Value.InvariantFormula = oTestPointData.ExpectedMTAAngleFormula;
					}

					if (!string.IsNullOrEmpty(oTestPointData.ExpectedLeadFormula)) {
						// The lead formula goes to Formula, while the MTA, lag and tolerance
						// formulas go to InvariantFormula.
						oDirecDefTestPoint.Expected.Tolerance.Plus.Formula = oTestPointData.ExpectedLeadFormula;
					}

					if (!string.IsNullOrEmpty(oTestPointData.ExpectedLagFormula)) {
						oDirecDefTestPoint.Expected.Tolerance.Minus.InvariantFormula = oTestPointData.ExpectedLagFormula;
					}

					if (!string.IsNullOrEmpty(oTestPointData.ToleranceFormula)) {
						oDirecDefTestPoint.Tolerance.InvariantFormula = oTestPointData.ToleranceFormula;
					}

					((ElementFaultInfoDirectional)this.oDirectionalTest.EnsureElementFaultInfo(kvp.Key)).TestPoints.Add(oDirecDefTestPoint);
				}// foreach (F6tDirTestPointData oTestPointData in kvp.Value.TestPoints)
			} //foreach (KeyValuePair<EFaultType, F6tDirTestPointDataCollection> kvp in this.F6tDirTestPointsAndResults)
		}
	}
}
