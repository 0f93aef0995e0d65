using System;
using System.Linq;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using System.Data;
using Obsaro.FormulaEngine;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// F6T Differential Characteristic test.
	/// </summary>
	public class F6tDiffCharTest : F6tDiffTest
	{
		// The Protection Suite Differential characteristic test.
		private F6tDifferentialCharTest oDiffCharTest;

		// Ctor.
		public F6tDiffCharTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
			: base(testData, testDefData, dbVersion, baseFreq, eLegacyDb, odbcDb)
		{
			// Stored again here, although the base constructor receives the same values, so this
			// class reads them from its own members.
			TestDefinition = testDefData;
			_odbcDb = odbcDb;
		}

		// Write Protection Suite test
		protected override void WriteProtectionSuiteTest()
		{
			base.WriteProtectionSuiteTest();

			//Create the F6 test object.
			oDiffCharTest = (F6tDifferentialCharTest)ProtectionSuiteTestBase;

			// With no test definition there is nothing to import, so the test is only initialized
			// for the relay and the remaining steps are skipped.
			if (!HasTestDefinition)
			{
				oDiffCharTest.InitializeNewTest(ProtectionSuiteRelay, null);
				return;
			}

			//Set the Test Type.
			oDifferentialTest = oDiffCharTest;

			// Common parameters are filled before the test elements and scale, which the
			// expected-value import below relies on.
			FillTestCommonParameters();

			FillTestParameters();

			//Set up the test elements first
			SetTestElements();

			//info: first sets the scale, then imports data
			SetGraphScale();

			// The tested fault is set before the expected values, so each test point is added
			// after the fault is known.
			SetTestedFault();

			// Write expected
			WriteExpectedValue();

			//Write the triggers used in the clipbin.
			WriteTriggers(oDiffCharTest);

			//Write log out values
			WriteF6tLogicOutValues();
		}

		/// <summary>
		/// Write results to Protection Suite.
		/// </summary>
		protected override void WriteProtectionSuiteResult()
		{
			// Write basic results, version, elapsed time, date etc.
			base.WriteProtectionSuiteResult();

			// Store the current test def for later on in case
			//	the Tested Fault widget does not get set correctly.
			// Current test def reflects the selected fault from Tested Fault widget.
			var currentTestDef = TestDefinition;

			// There will be multiple test defs for the same test for Diff char test.
			//	Each test def has result for a different selected fault.
			var testDefs = ReadTestDefsFromDbNew(_testData.TestId, _odbcDb).OrderBy(x => x.LastTested).ToList();
			// Counts the definitions processed so far, so the error display is set only on the
			// last one, the most recently tested given the LastTested ordering.
			int testDefCount = 0;
			// Each pass reads that definition's points into the shared result list and writes
			// them, so the list is cleared first to keep results from one fault out of the next.
			foreach (F6tTestDefinitionData testDef in testDefs)
			{
				// Clear out current test point results (set in ReadResultsFromDB(), called by WriteTestResults() the first point).
				F6tDiffCharTestResults.Clear();

				// Read the actual test points and results from the test result file.
				ReadF6tDiffCharTestPointsDataFromDb(_odbcDb, testDef.TestDefinitionId,
					IsUnknownChar(_odbcDb, TestDefinition.RelayFuntionId));

				// Switch to the current test def.
				TestDefinition = testDef;

				// Set Display in and Display Error As widgets after fault has been set.
				if (testDefCount == (testDefs.Count - 1))
				{
					// Taken from the last definition only; earlier definitions never change the
					// error display.
					oDiffCharTest.DisplayErrorAs = TestDefinition.ErrorType;
				}

				// Fill in F6T Test Block
				WriteResultToPS();

				// Incremented after writing, so the last pass sees a count equal to testDefs.Count
				// - 1.
				testDefCount++;
			}

			// Restore the test def to the current one for later on in case
			//	the Tested Fault widget does not get set correctly.
			// Current test def reflects the selected fault from Tested Fault widget.
			TestDefinition = currentTestDef;

		}

		/// <summary>
		/// Fill in test parameters.
		/// </summary>
		private void FillTestParameters()
		{
			// Fill in the test parameters
			oDiffCharTest.CharSearchAccuracy.CurrentValue = DiffCharConfigData.CharSearchAngle;
			// The formula is copied together with the value, so the accuracy stays driven by the
			// formula when one exists.
			oDiffCharTest.CharSearchAccuracy.InvariantFormula = DiffCharConfigData.CharSearchAngleFormula;
			oDiffCharTest.IgnoreCharDuringSearch = DiffCharConfigData.IgnoreCharSearchAngle;
		}

		// Write F6T diff char test definition
		private void WriteExpectedValue()
		{
			// Create the test points.
			foreach (var d in F6tDiffCharTestPoints)
			{
				// Every point of every characteristic becomes one differential test point, in
				// dictionary then list order.
				foreach (var pointData in d.Value.TestPoints)
				{
					var testPoint = new F6tTestPointDifferential();

					// The test scale is overwritten by each point, so after the loop it holds the
					// scale of the last point.
					oDifferentialTest.Scale = pointData.Scale;

					// Set the fault type.
					testPoint.FaultType = pointData.FaultType;

					//Set point grid; Diff Char Frequency Grid test method doesn't support point grid
					testPoint.PointGrid = ((F6tDifferentialTest) oDiffCharTest).TestMethod == EDiffTestMethod.FreqGrid
						? EDiffPointGrid.Idiff
						: pointData.PointGrid;

					// Set operate test point values.
					testPoint.IbiasIpIs.CurrentValue = pointData.PlotType == EDiffPlot.Initiate
						? pointData.ExpectedIbias
						: pointData.FaultIndex == 4
							? pointData.Is
							: pointData.Ip;

					// Min/max operation means the result passes when it lies between the minus and
					// plus tolerance values set below.
					testPoint.Expected.Operation = EResultExpected.OperationMinMax;
					// Initiate plots use the expected Idiff; otherwise fault index 4 swaps Ip and
					// Is, so the value that was the bias coordinate above becomes the expected
					// one.
					testPoint.Expected.Value.CurrentValue = pointData.PlotType == EDiffPlot.Initiate
						? pointData.ExpectedIdiff
						: pointData.FaultIndex == 4
							? pointData.Ip
							: pointData.Is;
					// Both tolerance bounds are absolute values, not percentages, so they can be
					// rescaled below by plain division.
					testPoint.Expected.Tolerance.MaxType = EToleranceValueType.SpecificValue;
					testPoint.Expected.Tolerance.Plus.CurrentValue = pointData.MaxIdiffIpIs;
					testPoint.Expected.Tolerance.MinType = EToleranceValueType.SpecificValue;
					testPoint.Expected.Tolerance.Minus.CurrentValue = pointData.MinIdiffIpIs;

					// Set fault formulas
					if (testPoint.PointGrid == EDiffPointGrid.Idiff)
					{
						// A formula is assigned only when present, so an empty formula keeps the
						// numeric value set above.
						if (!string.IsNullOrEmpty(pointData.ExpectedIdiffFormula))
						{
							testPoint.Expected.Value.InvariantFormula = pointData.ExpectedIdiffFormula;
						}

						if (!string.IsNullOrEmpty(pointData.MaxIdiffFormula))
						{
							testPoint.Expected.Tolerance.Plus.InvariantFormula = pointData.MaxIdiffFormula;
						}

						if (!string.IsNullOrEmpty(pointData.MinIdiffFormula))
						{
							testPoint.Expected.Tolerance.Minus.InvariantFormula = pointData.MinIdiffFormula;
						}
					}
					else if (testPoint.PointGrid == EDiffPointGrid.Ip)
					{
						// On an Ip grid the Ip formula drives the bias coordinate, while the
						// tolerance formulas still go on the expected value.
						if (!string.IsNullOrEmpty(pointData.IpFormula))
						{
							testPoint.IbiasIpIs.InvariantFormula = pointData.IpFormula;
						}

						if (!string.IsNullOrEmpty(pointData.MaxIpFormula))
						{
							testPoint.Expected.Tolerance.Plus.InvariantFormula = pointData.MaxIpFormula;
						}

						if (!string.IsNullOrEmpty(pointData.MinIpFormula))
						{
							testPoint.Expected.Tolerance.Minus.InvariantFormula = pointData.MinIpFormula;
						}
					}

					//Convert to secondary if scale is secondary
					if (oDifferentialTest.Scale == EScale.Secondary)
					{
						// The divisor is the primary winding current when values are displayed in
						// primary, otherwise the secondary winding current; e.g. a plus tolerance
						// of 10 with a winding current of 5 becomes 2. A winding current of zero
						// gives infinity.
						testPoint.Expected.Tolerance.Plus.CurrentValue /= TestDefinition.DisplyValuesInPrimary ? TestDefinition.DiffPriWindingCurrent : TestDefinition.DiffSecWindingCurrent;
						testPoint.Expected.Tolerance.Minus.CurrentValue /= TestDefinition.DisplyValuesInPrimary ? TestDefinition.DiffPriWindingCurrent : TestDefinition.DiffSecWindingCurrent;
					}

					// Start off with the scale from F259 Diff Char or Diff Ratio Test.
					Scale = oDifferentialTest.Scale;

					// Add test point to test object.
					oDiffCharTest.TestPoints.Add(testPoint);
				}
			}
		}
	}
}
