/*
 * Builds report rows for control-panel and spreadsheet tests. Both history methods pair each
 * identified test with every selected item whose TestId equals the test's Id. They then read the
 * run at the selection's TestRunIndex from the test's TestRuns and call EnsureTestConditions to
 * get the step as it was for that run, dropping pairs where it returns null. The control-panel
 * method then writes one ControlPanelTestDetail per timer of that historic step. The spreadsheet
 * methods add ReportPlotInfo images: a plan image per spreadsheet test, or a result image per
 * selected historic run.
 */
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.Reporting.Services;
using System.Threading;

namespace Obsaro.F6.Reporting.Services
{
	internal partial class QueryEngine
	{

		// ****************
		// CPTESTDETAIL
		// ****************
		private void AddControlPanelTestDetailsHistory(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> selectionWithHistoricRun)
		{
			// An empty selection adds nothing to the result.
			if (selectionWithHistoricRun.Count > 0)
			{
				// The cross join is filtered down to matching, control-panel pairs. TestRunIndex
				// must have a value and lie within TestRuns, or the indexing step throws.
				var query = (from t in identifiedTests
							 from hs in selectionWithHistoricRun
							 select new { t = t, hs = hs })
							.Select(c => new { c.t, c.hs, cpt = c.t.Test as ControlPanelStep })
							.Where(c => c.hs.TestId == ((BusinessBase)c.t.Test).Id)
							.Where(c => c.cpt != null)
							.Select(c => new { c.t, c.hs, c.cpt, testRunHistoric = c.cpt.TestRuns[c.hs.TestRunIndex.Value] })
							.Select(c => new { c.t, c.hs, c.cpt, c.testRunHistoric, testtype = "cpanel" })
							// test conditions de testrun historic
							.Select(c => new { c.t, c.hs, c.cpt, c.testRunHistoric, c.testtype, tc = c.cpt.EnsureTestConditions(c.testRunHistoric) })
							.Where(c => c.tc != null)
							.Select(c => new { c.t, c.hs, c.testRunHistoric, c.testtype, cptHistoric = c.tc.Test as ControlPanelStep })
							.Select(c => new
							{
								IdentifiedTest = c.t,
								Selection = c.hs,
								cpt = c.cptHistoric,
								TestRun_Current = c.testRunHistoric,
								testtype = c.testtype,
								TestHistoricIndex = c.hs.TestRunIndex.Value
							})
							.ToList();

				// The counter is shared across all tests and timers, so detail Ids run 0, 1, 2…
				// across the whole call rather than restarting per test.
				int ss = 0;
				foreach (var item in query.ToList())
				{
					foreach (var timerx in item.cpt.Timers)
					{
						var timer = (CPTimer)timerx;

						ControlPanelTestDetail cptq = new ControlPanelTestDetail();
						cptq.Id = ss++;
						cptq.TestId = item.IdentifiedTest.Id;
						// Stored run indices are zero-based and reported one-based: TestRunIndex 0
						// appears as history 1.
						cptq.TestHistoryIndex = item.TestHistoricIndex + 1;
						cptq.Timer = (ss + 1).ToString();
						cptq.Label = ((LabelledBusinessBase)item.cpt).Label;
						// A source event gives a localized name of its trigger type as the
						// condition. Anything else is cast to CPTriggerEvent and uses the
						// trigger's expression text. A null StartEvent fails the type test, casts
						// to null in the else branch and leaves both fields unset.
						if (timer.StartEvent is CPSourceEvent)
						{
							CPSourceEvent cpseHistoric = (CPSourceEvent)timer.StartEvent;
							if (cpseHistoric != null)
							{
								cptq.StartEvent = cpseHistoric.ToString();
								cptq.StartCondition = F6Shared.Localizer.EnumString(typeof(EControlPanelSourceEvent), cpseHistoric.TriggerType);
							}
						}
						else
						{
							CPTriggerEvent cpte = (CPTriggerEvent)timer.StartEvent;
							if (cpte != null)
							{
								cptq.StartEvent = cpte.ToString();
								cptq.StartCondition = cpte.Trigger.ExpressionString;
							}
						}

						// The stop event is resolved the same way as the start event.
						if (timer.StopEvent is CPSourceEvent)
						{
							CPSourceEvent cpseHistoric = (CPSourceEvent)timer.StopEvent;
							if (cpseHistoric != null)
							{
								cptq.StopEvent = cpseHistoric.ToString();
								cptq.StopCondition = F6Shared.Localizer.EnumString(typeof(EControlPanelSourceEvent), cpseHistoric.TriggerType);
							}
						}
						else
						{
							CPTriggerEvent cpte = (CPTriggerEvent)timer.StopEvent;
							if (cpte != null)
							{
								cptq.StopEvent = cpte.ToString();
								cptq.StopCondition = cpte.Trigger.ExpressionString;
							}
						}
						cptq.ExpectedMode = timer.Expected.Operation.ReportValue();
						// Expected time and tolerances are filled only when the expected operation
						// is Value. Severity is written in every case.
						if (timer.Expected.Operation == EResultExpected.Value)
						{
							cptq.ExpectedTime = TimeString(timer.Expected.Value.CurrentValue);
							cptq.ToleranceMinus = TimeString(timer.Expected.Tolerance.ToleranceMinus);
							cptq.TolerancePlus = TimeString(timer.Expected.Tolerance.TolerancePlus);
							cptq.ToleranceType = timer.Expected.Tolerance.ToleranceType.ReportValue();
						}
						cptq.ToleranceSeverity = timer.Expected.Severity.ReportValue();

						result.AddControlPanelTestDetail(cptq);
					}
				}
			}
		}

		/// <summary>
		/// Adds one plan image per spreadsheet test with no TestRun attached, so it covers the step
		/// itself rather than any run.
		/// </summary>
		private void AddSpreadsheetTestImage(ReportData result, List<IdentifiedTest> identifiedTests)		{
			foreach (var item in
			   (from c in (from t in identifiedTests select new { t, sp = t.Test as SpreadsheetStep }).Where(c => c.sp != null) select new { c.t.Id, c.sp }).ToList())
			{
				result.AddTestImage(
				new ReportPlotInfo
				{
					TestId = item.Id,
					Test = item.sp,
					Title = "Test Spreadsheet",
					Description = "The image shows the test spreadsheet",
					Name = "SSPLAN"
				});
			}
		}

		private void AddSpreadsheetTestImageHistory(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> selectionWithHistoricRun)
		{
			if (selectionWithHistoricRun.Count > 0)
			{
				// The filtering here is the same as in the control-panel query. The historic step
				// found through EnsureTestConditions only serves to drop pairs whose test
				// conditions are null.
				foreach (var item in (from t in identifiedTests
									  from hs in selectionWithHistoricRun
									  select new { t, hs })
									.Select(c => new { c.t, c.hs, sp = c.t.Test as SpreadsheetStep })
									.Where(c => c.hs.TestId == ((BusinessBase)c.t.Test).Id)
									.Where(c => c.sp != null)
									.Select(c => new { c.t, c.hs, c.sp, testRunHistoric = c.sp.TestRuns[c.hs.TestRunIndex.Value] })
									// test conditions de testrun historic
									.Select(c => new { c.t, c.hs, c.testRunHistoric, tc = c.sp.EnsureTestConditions(c.testRunHistoric) })
									.Where(c => c.tc != null)
									.Select(c => new { c.t, c.hs, c.testRunHistoric, sp = c.tc.Test as SpreadsheetStep })
									.Select(c => new
									{
										IdentifiedTest = c.t,
										Selection = c.hs,
										TestRun_Current = c.testRunHistoric,
										TestHistoricIndex = c.hs.TestRunIndex.Value
									})
					.ToList())
				{

					// A null historic run is skipped, so no result image is added for it.
					Model.TestRun tr = item.TestRun_Current;
					if (tr != null)
					{
						// The image carries the identified test as it is now, while TestRun and
						// TestHistoryIndex mark which historic run's results are shown.
						TestBase test = item.IdentifiedTest.Test;
						result.AddTestImage(
						new ReportPlotInfo
						{
							TestId = item.IdentifiedTest.Id,
							Test = test,
							TestRun = tr,
							TestHistoryIndex = item.TestHistoricIndex + 1,
							Title = "Result Spreadsheet",
							Description = "The image shows the test results spreadsheet",
							Name = "SSRESULT"
						});
					}
				}
			}
		}



	}
}
