/*
 * Turns test and step objects from the model into flat report Test records. Two overloads handle
 * the TransWin playback and state simulation tests with fixed labels. The extension overload on
 * TestBase tries a chain of type casts in a fixed order, builds a Test from the first type that
 * matches, and falls back to an "Unsupported test" record. Report ids, history index, pass/fail
 * status and condition status come from the caller and are copied as given, while names, comments,
 * notes and last-run data come from the source object. LastRunBy supplies the tester name for most
 * branches of that chain.
 */
using System;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Reporting.Services.Converters {
	/// <summary>
	/// Maps each test kind to a flat report Test; only the fields set in each branch are filled,
	/// the rest keep their defaults.
	/// </summary>
	internal static class ConvertToTest {
		/// <summary>
		/// Fills only report-level fields, so TestHistoryIndex, Status and both notes keep their
		/// defaults, since this overload gets no history index or status. TestMode picks the first
		/// true flag: IsPresetUntil set gives "Preset Until" whatever IsGoAt holds, IsGoAt alone
		/// gives "GoAt", and neither gives "Immediate".
		/// </summary>
		internal static Test Convert (TwPlaybackTest source, int id, int testPlanId) {
			return new Test {
				Id = id,
				TestPlanId = testPlanId,

				Comments = source.Comments,
				DateLastRun = source.TimestampLastRun_utc.ReportDateTime (),
				Tester = "TODO",

				Description = "TransWin Transient Playback Test",
				MacroType = "TRANS",
				Name = source.Label,
				ReportType = string.Empty,

				TestType = "tw playback",
				TestMode = source.IsPresetUntil ? "Preset Until" : source.IsGoAt ? "GoAt" : "Immediate"
			};
		}

		/// <summary>
		/// Unlike the playback overload, this one copies the source status, while its TestType
		/// still reads the same as playback.
		/// </summary>
		internal static Test Convert (TwStateSimulationTest source, int id, int testPlanId) {
			// TestMode follows the same flag order as the playback overload, so IsPresetUntil
			// false with IsGoAt true yields "GoAt". Since TestType matches playback, MacroType
			// "SSIMUL" and the description are what tell the two TransWin kinds apart in the
			// report.
			return new Test {
				Id = id,
				TestPlanId = testPlanId,

				Comments = source.Comments,
				DateLastRun = source.TimestampLastRun_utc.ReportDateTime (),
				Tester = "TODO",

				Description = "TransWin State Simulation Test",
				MacroType = "SSIMUL",
				Name = source.Label,
				ReportType = string.Empty,

				TestType = "tw playback",
				TestMode = source.IsPresetUntil ? "Preset Until" : source.IsGoAt ? "GoAt" : "Immediate",
				Status = source.TestStatus,
			};
		}

		/// <summary>
		/// Checks run in order and the first matching type wins, so a more derived type must be
		/// tested before any base type it inherits from; moving a check can change which branch a
		/// test falls into.
		/// </summary>
		internal static Test Convert (this TestBase source, int id, int testPlanId, int historyIndex, EPassFail status, string testConditionStatus) {
			// Each check uses as, which yields null instead of throwing on a type mismatch, so a
			// failed cast just moves on to the next check. A null source fails every check and
			// reaches the fallback, where reading source.Comments throws a NullReferenceException.
			var gResponseTest = source as GenericResponseTest;
			// A GenericResponseTest without a ResponseTest falls through to the later checks and,
			// if nothing else matches, ends as an unsupported test.
			if (gResponseTest?.ResponseTest != null) {
				// Id and TestPlanId are the caller's report keys, while InternalId keeps the model
				// object's own Id so a report row can be matched to its source. MacroType and
				// TestMode are the string forms of the test's values, taken through ToString.
				return new Test {
					Id = id,
					TestHistoryIndex = historyIndex,
					InternalId = source.Id,
					TestPlanId = testPlanId,

					Comments = gResponseTest.Comments,
					DateLastRun = gResponseTest.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (gResponseTest),

					Description = gResponseTest.Description,
					MacroType = gResponseTest.ProtestMacro.ToString (),
					Name = gResponseTest.Label,
					ReportType = string.Empty,

					TestType = "generic",
					TestMode = gResponseTest.TestMode.ToString (),
					UserNotes = gResponseTest.XML_UserNotesPDF,
					OriginatorNotes = gResponseTest.XML_OriginatorNotesPDF,
					Status = status,
					TestConditionsStatus = testConditionStatus
				};
			}
			var hTest = source as HarmonicsTest;
			// Harmonics tests set no MacroType or TestMode, so both keep their defaults, and the
			// description is the model's DefaultName rather than a fixed label.
			if (hTest != null) {
				return new Test {
					Id = id,
					TestHistoryIndex = historyIndex,
					InternalId = source.Id,
					TestPlanId = testPlanId,

					Comments = hTest.Comments,
					DateLastRun = hTest.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (hTest),

					Description = hTest.DefaultName,
					Name = hTest.Label,
					ReportType = string.Empty,

					TestType = "harmonics",
					UserNotes = hTest.XML_UserNotesPDF,
					OriginatorNotes = hTest.XML_OriginatorNotesPDF,
					Status = status,
					TestConditionsStatus = testConditionStatus,
				};
			}
			var cpStep = source as ControlPanelStep;
			// Control panel steps get fixed labels, an empty MacroType and TestMode "n/a"; only
			// comments, label, notes, tester and last-run date come from the step.
			if (cpStep != null) {
				return new Test {
					Id = id,
					TestHistoryIndex = historyIndex,
					InternalId = source.Id,
					TestPlanId = testPlanId,

					Comments = cpStep.Comments,
					DateLastRun = cpStep.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (cpStep),

					Description = "Control Panel Step",
					MacroType = "",
					Name = cpStep.Label,
					ReportType = string.Empty,

					TestType = "controlpanel",
					TestMode = "n/a",
					UserNotes = cpStep.XML_UserNotesPDF,
					OriginatorNotes = cpStep.XML_OriginatorNotesPDF,
					Status = status,
					TestConditionsStatus = testConditionStatus,
				};
			}

			var stateSimulationTest = source as StateSimulationTest;
			if (stateSimulationTest != null) {
				// This branch and the next two set no InternalId, so it keeps its default value in
				// the report.
				return new Test {
					Id = id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = stateSimulationTest.Comments,
					DateLastRun = stateSimulationTest.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (stateSimulationTest),

					Description = "State Simulation Test",
					MacroType = "ssimul",
					Name = stateSimulationTest.Label,
					ReportType = string.Empty,

					TestType = "state simulation",
					TestMode = stateSimulationTest.RunMode.ToString (),
					UserNotes = stateSimulationTest.XML_UserNotesPDF,
					OriginatorNotes = stateSimulationTest.XML_OriginatorNotesPDF,
					
					Status = status,
					TestConditionsStatus = testConditionStatus,
				};
			}

			var transientPlaybackTest = source as TransientPlaybackTest;
			// Matches the state simulation branch field for field, differing only in its labels,
			// MacroType "trans" and TestType "transient playback". Like that branch it leaves
			// InternalId unset.
			if (transientPlaybackTest != null) {
				return new Test {
					Id = id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = transientPlaybackTest.Comments,
					DateLastRun = transientPlaybackTest.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (transientPlaybackTest),

					Description = "Transient Wave Playback Test",
					MacroType = "trans",
					Name = transientPlaybackTest.Label,
					ReportType = string.Empty,

					TestType = "transient playback",
					TestMode = transientPlaybackTest.RunMode.ToString (),
					UserNotes = transientPlaybackTest.XML_UserNotesPDF,
					OriginatorNotes = transientPlaybackTest.XML_OriginatorNotesPDF,

					Status = status,
					TestConditionsStatus = testConditionStatus,
				};
			}
			// The Model qualifier picks the BatteryStep type from a Model namespace. The comment
			// text is built from the current voltage, so a CurrentValue that renders as 12.5 gives
			// "Set battery to: 12.5V".
			var batteryStep = source as Model.BatteryStep;
			if (batteryStep != null) {
				// The tester is always "-" here, with no lookup of who last ran the step.
				return new Test {
					Id = id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = "Set battery to: " + batteryStep.BatteryVoltage.CurrentValue + "V",
					DateLastRun = batteryStep.TimestampLastRun_utc.ReportDateTime (),
					Tester = "-",

					Description = "Battery Step",
					MacroType = "battery",
					Name = batteryStep.Label,
					ReportType = string.Empty,

					TestType = "battery",
					TestMode = "n/a",
					UserNotes = batteryStep.XML_UserNotesPDF,
					OriginatorNotes = batteryStep.XML_OriginatorNotesPDF,
					
					Status = status,
					TestConditionsStatus = testConditionStatus,
				};
			}
			// Documents steps also show "-" as tester instead of using LastRunBy. MacroType
			// "Notebook" and TestType "notebook" label them in the report, and TestMode keeps its
			// default.
			var oDocumentsStep = source as DocumentsStep;
			if (oDocumentsStep != null) {
				// This branch leaves TestConditionsStatus unset, as do all later branches
				// including the fallback.
				return new Test {
					Id = id,
					InternalId = oDocumentsStep.Id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = oDocumentsStep.Comments,
					DateLastRun = oDocumentsStep.TimestampLastRun_utc.ReportDateTime (),
					Tester = "-",

					Description = oDocumentsStep.DefaultName,
					MacroType = "Notebook",
					Name = oDocumentsStep.Label,
					ReportType = string.Empty,

					TestType = "notebook",
					Status = status,
					OriginatorNotes = oDocumentsStep.XML_OriginatorNotesPDF,
					UserNotes = oDocumentsStep.XML_UserNotesPDF
				};
			}
			// Must stay after the DocumentsStep check and any other step type meant to get its own
			// branch, because every StepTestBase subclass not caught earlier lands here.
			var stepTestBase = source as StepTestBase;
			// TestType comes from a nested type test: a StationBatteryTest gives "stationbattery",
			// a PdfStep gives "pdfform", and any other step gives "dataentry". The
			// StationBatteryTest test runs first, so it wins for an object that would match both.
			if (stepTestBase != null) {
				return new Test {
					Id = id,
					InternalId = stepTestBase.Id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = stepTestBase.Comments,
					DateLastRun = stepTestBase.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (stepTestBase),

					Description = stepTestBase.DefaultName,
					MacroType = string.Empty,
					Name = stepTestBase.Label,
					ReportType = string.Empty,

					TestType = stepTestBase is StationBatteryTest ?
						"stationbattery" : stepTestBase is PdfStep ?
						"pdfform" : "dataentry",
					Status = status,
					OriginatorNotes = stepTestBase.XML_OriginatorNotesPDF,
					UserNotes = stepTestBase.XML_UserNotesPDF
				};
			}
			// This branch and the ones down to the spreadsheet check share one layout: InternalId
			// from the source, description from DefaultName, an empty MacroType and no TestMode.
			// Only TestType tells them apart in the report.
			var externStep = source as ExternStep;
			if (externStep != null) {
				return new Test {
					Id = id,
					InternalId = externStep.Id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = externStep.Comments,
					DateLastRun = externStep.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (externStep),

					Description = externStep.DefaultName,
					MacroType = string.Empty,
					Name = externStep.Label,
					ReportType = string.Empty,

					TestType = "external",
					Status = status,
					OriginatorNotes = externStep.XML_OriginatorNotesPDF,
					UserNotes = externStep.XML_UserNotesPDF
				};
			}
			var testAnalog = source as TransducerTestAnalog;
			if (testAnalog != null) {
				return new Test {
					Id = id,
					InternalId = testAnalog.Id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = testAnalog.Comments,
					DateLastRun = testAnalog.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (testAnalog),

					Description = testAnalog.DefaultName,
					MacroType = string.Empty,
					Name = testAnalog.Label,
					ReportType = string.Empty,

					TestType = "transducer analog",
					Status = status,
					OriginatorNotes = testAnalog.XML_OriginatorNotesPDF,
					UserNotes = testAnalog.XML_UserNotesPDF
				};
			}
			// The analog and digital transducer branches differ only in TestType, "transducer
			// analog" versus "transducer digital".
			var testDigital = source as TransducerTestDigital;
			if (testDigital != null) {
				return new Test {
					Id = id,
                    InternalId = testDigital.Id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = testDigital.Comments,
					DateLastRun = testDigital.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (testDigital),

					Description = testDigital.DefaultName,
					MacroType = string.Empty,
					Name = testDigital.Label,
					ReportType = string.Empty,

					TestType = "transducer digital",
					Status = status,
					OriginatorNotes = testDigital.XML_OriginatorNotesPDF,
					UserNotes = testDigital.XML_UserNotesPDF
				};
			}
			// This check and the PTCTBase one test against base classes. Every subclass of
			// PmuTestBase or PTCTBase that no earlier check caught is reported as "pmutest" or
			// "ptcttest".
			var pmuTestBase = source as PmuTestBase;
			if (pmuTestBase != null) {
				return new Test {
					Id = id,
					InternalId = pmuTestBase.Id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = pmuTestBase.Comments,
					DateLastRun = pmuTestBase.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (pmuTestBase),

					Description = pmuTestBase.DefaultName,
					MacroType = string.Empty,
					Name = pmuTestBase.Label,
					ReportType = string.Empty,

					TestType = "pmutest",
					Status = status,
					OriginatorNotes = pmuTestBase.XML_OriginatorNotesPDF,
					UserNotes = pmuTestBase.XML_UserNotesPDF
				};
			}
			var ptctBase = source as PTCTBase;
			if (ptctBase != null) {
				return new Test {
					Id = id,
					InternalId = ptctBase.Id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = ptctBase.Comments,
					DateLastRun = ptctBase.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (ptctBase),

					Description = ptctBase.DefaultName,
					MacroType = string.Empty,
					Name = ptctBase.Label,
					ReportType = string.Empty,

					TestType = "ptcttest",
					Status = status,
					OriginatorNotes = ptctBase.XML_OriginatorNotesPDF,
					UserNotes = ptctBase.XML_UserNotesPDF
				};
			}
			// Spreadsheet steps are the last typed check; any source that gets past this one is
			// reported through the fallback below.
			var spreadsheetStep = source as SpreadsheetStep;
			if (spreadsheetStep != null) {
				return new Test {
					Id = id,
					InternalId = spreadsheetStep.Id,
					TestHistoryIndex = historyIndex,
					TestPlanId = testPlanId,

					Comments = spreadsheetStep.Comments,
					DateLastRun = spreadsheetStep.TimestampLastRun_utc.ReportDateTime (),
					Tester = LastRunBy (spreadsheetStep),

					Description = spreadsheetStep.DefaultName,
					MacroType = string.Empty,
					Name = spreadsheetStep.Label,
					ReportType = string.Empty,

					TestType = "spreadsheet",
					Status = status,
					OriginatorNotes = spreadsheetStep.XML_OriginatorNotesPDF,
					UserNotes = spreadsheetStep.XML_UserNotesPDF
				};
			}

			// Fallback for unknown types: the runtime type name goes in MacroType so the report
			// shows what was not mapped, and the date, tester and notes stay unset.
			return new Test {
				Id = id,
				TestHistoryIndex = historyIndex,
				TestPlanId = testPlanId,

				Comments = source.Comments,
				MacroType = source.GetType ().ToString (),
				Name = source.Label,
				ReportType = string.Empty,
				TestType = "Unsupported test",
				Status = status,
			};
		}

		/// <summary>
		/// Returns "-" when the last runner is null or empty so the report never shows a blank
		/// tester.
		/// </summary>
		private static string LastRunBy (HistorizedTestBase oTest) {
			var lastRunBy = oTest.LastRunBy;
			// IsNullOrEmpty covers both null and "", so a missing or empty runner becomes "-". Any
			// other value, including one made only of whitespace, is returned as is.
			if (string.IsNullOrEmpty (lastRunBy)) lastRunBy = "-";
			return lastRunBy;
		}
	}
}
