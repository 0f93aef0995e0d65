/*
 * Builds report rows for historic runs of state simulation tests. Each selected item that matches
 * an identified test by id and carries a run index is paired with that run's test conditions.
 * Pairs whose conditions come back null are dropped. Each pair then yields one state-details row
 * per state and per source info, plus plot entries for the run. Row ids come from one counter
 * shared across the whole call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CysaRo;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Extensions;

namespace Obsaro.F6.Reporting.Services
{
	internal partial class QueryEngine
	{
		/// <summary>
		/// A missing transition gives an empty cell, while a transition without a next state gives
		/// a fixed placeholder instead of a label.
		/// </summary>
		static string GetTransitionToDescription(StateTransition transition)
		{
			if (transition == null) return string.Empty;
			if (transition.NextState == null) return "Next State";
			return transition.NextState.Label;
		}

		private void AddStateSimulationTestDetailsHistory(ReportData result, List<IdentifiedTest> identifiedTests, List<SelectedItem> selectionWithHistoricRun)
		{
			if (selectionWithHistoricRun.Count > 0)
			{
				// A test selected with several run indices yields one item per index, each using
				// the conditions loaded for that run.
				var tests = from t in identifiedTests
							from hs in selectionWithHistoricRun
							let sst = t.Test as StateSimulationTest
							where hs.TestId == t.Test.Id &&
								sst != null
							let testHistorical = sst.TestRuns[hs.TestRunIndex.Value]
							let testtype = "ssimul"
							let tc = sst.EnsureTestConditions(testHistorical)
							where tc != null
							let sstHistoric = tc.Test as StateSimulationTest
							select new { IdentifiedTest = t, SelectedItem = hs, StateSimTest = sstHistoric, TestRun = testHistorical, TestType = testtype, TestHistoricIndex = hs.TestRunIndex.Value };

				
				// Shared across all items, so ids stay unique within one call; two states with
				// three source infos each give ids 0 to 5.
				int len = 0;
				
				foreach (var item in tests.ToList())
				{
					item.StateSimTest.EnsureTestConditions(item.TestRun);
					var run = item.TestRun;

					foreach (StateSimulationState state in item.StateSimTest.States)
					{
						// We use the first transition that we encounter.
						StateTransition tr = state.Transitions.Count > 0 ? state.Transitions[0] : null;

						// Index i pairs each source info with the source at the same position, so
						// Sources must have at least as many entries.
						for (int i = 0; i < state.SourceStateInfos.Count; i++)
						{
							var info = state.SourceStateInfos[i];
							var channel = item.StateSimTest.Sources[i];

							try
							{
								// TestHistoryIndex is the run index plus one, so run 0 shows as 1;
								// trigger falls back to "N/a" when there is no transition or no
								// trigger.
								TestStateDetails tstd =
									new TestStateDetails
									{
										Id = len++,
										TestId = item.IdentifiedTest.Id,
										TestHistoryIndex = item.TestHistoricIndex + 1,
										StateId = state.Index,
										Label = state.Label,
										Source = channel.ChannelID,
										Amplitude = info.Amplitude.CurrentValue.ToString(3),
										Frequency = item.StateSimTest.GetFrequency(state, channel).ToString(3),
										Phase = info.Phase.CurrentValue.ToString(3),
										TransitionDelay = tr != null ? TimeString(tr.TransitionDelaySec.CurrentValue) : string.Empty,
										TransitionTrigger = tr != null && tr.Trigger != null ? tr.Trigger.Label : "N/a",
										TransitionEvent = tr != null ? tr.Event.ReportValue() : string.Empty,
										TransitionTo = GetTransitionToDescription(tr),
										MaxDuration = TimeString(state.MaxDurationTime.CurrentValue),
										TimeConstantLR = state.LRTime.ReportValue(true)
									};

								// Takes the first PSStateSimulTimer whose StartState is this
								// state; with none, the row is marked "N/a".
								PSStateSimulTimer timer =
									item.StateSimTest.Timers.Where(t => t is PSStateSimulTimer).Select(t => new
									{
										t,
										stt = t as PSStateSimulTimer
									}).Where(c => c.stt != null && c.stt.StartState == state).Select(c => c.stt).FirstOrDefault();

								if (timer != null)
								{
									tstd.TimerLabel = timer.Label;
									tstd.TimerDescription = timer.Trigger != null ? timer.Trigger.Label : string.Empty;
									tstd.TimerCondition = timer.Event.ReportValue();
								}
								else
								{
									tstd.TimerLabel = "N/a";
								}

								result.AddTestStateDetails(tstd);
							}
							catch (Exception)
							{
								throw;
							}
						}
					}

					// Plots use the identified test itself together with the historic run.
					var test = item.IdentifiedTest.Test;

					// Add history planned test plot
					result.AddTestImage(new ReportPlotInfo
					{
						TestId = item.IdentifiedTest.Id,
						Test = test,
						TestRun = run,
						TestHistoryIndex = item.TestHistoricIndex + 1,
						Title = "Planned signal plot",
						Description = "The image shows the planned test signals.",
						Name = "HISTPLAN"
					});

					// Add history recorded test plot if data exists
					if (item.StateSimTest.RecordingModel.HasResults)
					{
						// Added only when the historic test's recording model has results; it
						// shares the planned plot's history index.
						result.AddTestImage(new ReportPlotInfo
						{
							TestId = item.IdentifiedTest.Id,
							Test = test,
							TestRun = run,
							TestHistoryIndex = item.TestHistoricIndex + 1,
							ShowRecordedResults = true,
							Title = "Recorded signal plot",
							Description = "The image shows the recorded test signals.",
							Name = "RECORDING"
						});
					}
				}
			}
		}
	}
}
