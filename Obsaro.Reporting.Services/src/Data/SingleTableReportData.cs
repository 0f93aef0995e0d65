/*
 * One flat row holding relay, test plan, test and test result values side by side, grouped by the
 * name prefixes Relay, TestPlan, Test and TestResult. The pass/fail builder binds a list of these
 * rows to the report as a single data source, so each row repeats the parent relay, plan and test
 * values alongside its own result.
 */
using System;

namespace Obsaro.Reporting.Services.Data
{
	internal class SingleTableReportData
	{
		/// <summary>
		/// The report reads these values by property name, so renaming any property also requires
		/// changing the report definition that uses it.
		/// </summary>
		public int RelayId { get; set; }
		public string RelayDescription { get; set; }
		public string RelayLocation { get; set; }
		public DateTime? RelayDateLastRun { get; set; }
		public DateTime? RelayDateModified { get; set; }
		public DateTime? RelayDateNextTest { get; set; }
		public string RelayType { get; set; }
		public string RelayFunction { get; set; }
		public string RelayCompany { get; set; }
		public string RelayDivision { get; set; }
		public string RelayModelNumber { get; set; }
		public string RelaySerialNumber { get; set; }
		public string RelayStationName { get; set; }
		public string RelayApparatusName { get; set; }
		public string RelayApparatusCompany { get; set; }
		public string RelayApparatusType { get; set; }
		public string RelayApparatusDescription { get; set; }
		public string RelayApparatusDivision { get; set; }
		public string RelayApparatusLocation { get; set; }
		public string RelayApparatusManufacturer { get; set; }
		public string RelayApparatusModelNumber { get; set; }
		public string RelayApparatusSerialNumber { get; set; }
		public string RelayStatus { get; set; }
		public string RelayFirmwareVersion { get; set; }
		public string RelayFirmwareDate { get; set; }
		public string RelayName { get; set; }
		public string RelaySpecialID { get; set; }
		public string RelayManufacturer { get; set; }
		public string RelayAssetTag { get; set; }
		public string RelayApparatusSpecialID { get; set; }

		/// <summary>
		/// Plan values are repeated on every row that belongs to the plan.
		/// </summary>
		public int TestPlanId { get; set; }
		public string TestPlanName { get; set; }
		public string TestPlanDescription { get; set; }
		public DateTime? TestPlanLastModified { get; set; }
        public DateTime? TestPlanNextTestDate { get; set; }
		public string TestPlanVersion { get; set; }
		public bool TestPlanPassed { get; set; }
		public string TestPlanStatus { get; set; }

		/// <summary>
		/// The test has both an int TestId and a Guid TestInternalId.
		/// </summary>
		public int TestId { get; set; }
		public Guid TestInternalId { get; set; }
		public string TestName { get; set; }
		public DateTime? TestDateLastRun { get; set; }
		public string TestDescription { get; set; }
		public string TestComments { get; set; }
		public string TestMacroType { get; set; }
		public bool TestOptional { get; set; }
		public string TestReportType { get; set; }
		public string TestTestType { get; set; }
		public string TestTestMode { get; set; }
		public bool TestTestPassed { get; set; }
		public string TestTestStatus { get; set; }
		public string TestTestInstrumentCalibrationDate { get; set; }
		public string TestTestInstrumentSerialNumber { get; set; }
		public string TestTestRelayFirmwareVersion { get; set; }
		public string TestOriginatorNotesRTF { get; set; }
		public string TestUserNotesRTF { get; set; }
		public string TestOriginatorNotes { get; set; }
		public string TestUserNotes { get; set; }

		public int TestResultId { get; set; }
		public DateTime? TestResultTimeStamp { get; set; }				
		/// <summary>
		/// Expected, actual, deviation and error values are held as strings, so they are already
		/// formatted text when they reach the report, and the report cannot do arithmetic on them.
		/// </summary>
		public string TestResultExpected { get; set; }
		public string TestResultPostiveDeviationAllowed { get; set; }
		public string TestResultNegativeDeviationAllowed { get; set; }
		public string TestResultActual { get; set; }
		public string TestResultErrorPercentage { get; set; }
		public string TestResultLabel { get; set; }		
		/// <summary>
		/// Pass flags exist separately at plan, test and result level; a row's TestResultPassed
		/// says nothing about TestTestPassed or TestPlanPassed.
		/// </summary>
		public bool TestResultPassed { get; set; }
	}
}
