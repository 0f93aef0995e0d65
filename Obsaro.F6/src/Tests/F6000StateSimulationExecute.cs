/*
 * Runs a state simulation on a 6000 Series instrument over its channel. It auto-configures the
 * unit, then sends a detailed configuration built from the test's sources and triggered timers.
 * Next it uploads one input report state per test state, plus an extra delay state for each state
 * whose first transition has a nonzero delay. It then starts the run, either immediately or at a
 * time the user picks, and polls until the instrument reports idle. Last, it reads back timer
 * results and record data. Operational states keep their own Index, delay states are numbered from
 * States.Count upward, and the abort flag is checked between steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Services;
using Obsaro.F6.Protocol;
using Obsaro.F6.Model;
using System.Threading;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.UI;

namespace Obsaro.F6.Tests
{
	/// <summary>
	/// Executes the state simulation.
	/// </summary>
	public class F6000StateSimulationExecute
	{
		/// <summary>
		/// Private constructor to men exect calls to static methods.
		/// </summary>
		private F6000StateSimulationExecute()
		{
		}

		/// <summary>
		/// Main state simulation execute function that performs the simulation on the 6000 Series instrument and 
		/// gathers the results and stores them in the test.
		/// </summary>
		/// <param name="instrument"></param>
		/// <param name="oTest"></param>
		/// <param name="oDisplay"></param>
		public static void F6000StateSimulation(FInstrument instrument, TwStateSimulationTest oTest, 
                                                      ICountdownDisplay oDisplay)
		{
			log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
			log.Info("Starting");
              
				// Step 1. Configure unit
				F6000AutoConfigure.ConfigureInstrument(instrument, oTest, true);
				log.Info("AutoConfig Done");


				// Step 2: Detailed configuration (protest only)
				ProtestDetailedConfiguration msgConfig = new ProtestDetailedConfiguration();
				// The reference frequency is scaled by a million and truncated to an unsigned
				// integer, so 60 becomes 60000000. Both frequencies get the same value.
				msgConfig.BaseFrequency = (uint)(oTest.CyclesReferenceFrequency * 1000000);
				msgConfig.AlternateFrequency = (uint)(oTest.CyclesReferenceFrequency * 1000000);


				// Configure Sources
                if (oTest.States.Count == 0)
                {
                    // An empty state list is rejected only after auto-configuration has already
                    // been sent to the instrument.
                    log4net.ILog log4 = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                    string csMessage = SR.FOpSSimulNoPowerSystemStates;
                    ArgumentOutOfRangeException e = new ArgumentOutOfRangeException(csMessage);
                    log4.Error(e.ToString());
                    throw e;
                }
                
				// Configurations are added in Sources order, and the loop index i is passed to
				// MaxRange and GetMaximumAmplitudeForSource as the source position.
				for (int i = 0; i < oTest.Sources.Count; i++)
				{
					Source oSource = (Source)oTest.Sources[i];
					PtDetailedSrcCfg config = new PtDetailedSrcCfg();
					config.FrontPanelLabel = oTest.Sources[i].ChannelID;
					double dMaxAmplitude;
                    if (oSource.UseHighestRange)
                    {
                        dMaxAmplitude = oTest.MaxRange(i, 0);
                    }else
                    {
                        dMaxAmplitude = oTest.GetMaximumAmplitudeForSource(i);
                    }
					// The amplitude is scaled by a million and truncated, so 120.5 becomes
					// 120500000.
					config.Range = (int)(dMaxAmplitude * 1000000);
					if (oSource.IsDCSource)
					{
						config.RangeAcDc = EPtRangeAcDc.DC;
					}
					else
					{
						config.RangeAcDc = EPtRangeAcDc.AC;
					}
					config.UseBaseFrequency = true;



					msgConfig.SourceConfigurations.Add(config);
				}

                var timers = oTest.Timers;
				// Timers without a Trigger are skipped entirely, so they never reach the
				// instrument and IsTimerMacro stays false unless at least one timer has a trigger.
				foreach (TWStateSimulationTimer oTimer in timers)
				{
					if(oTimer.Trigger != null)
                        {
                    PtTimerCfg protestTimer = new PtTimerCfg();
                    protestTimer.SenseSource = oTimer.Trigger.ChannelID;
                    protestTimer.SenseContact = oTimer.Trigger.DetermineSenseContact(oTimer.Event);

                    int espStartState;
                    // With 3 states, one of which has a nonzero first transition delay, the enable
                    // state is 3 + 1 = 4.
                    if(oTimer.StartState == null)
						{
							// A null start state enables the timer at the input report state placed
							// after the last operational and delay state.
							espStartState = oTest.States.Count + oTest.States.Cast<TwStateSimulationState>().Count(s => s.HasTransition && s.Transitions[0].TransitionDelaySec.CurrentValueInSeconds != 0);  //take advantage of fact that index is zero based and there is alwys a dummy input report state at the end with index of op and delay states 
						}else
						{
							espStartState = oTimer.StartState.Index;
						}
                    protestTimer.EnableState = (short)espStartState;
                  
                    msgConfig.Timers.Add(protestTimer);

					msgConfig.IsTimerMacro = true; //turn timer macro on only if some timers are defined
							}
                }
				msgConfig.BatteryAmplitude = EBatteryAmplitude.Inherit;
				msgConfig.BatteryState = EBatteryState.Inherit;

				msgConfig.Execute(instrument.Channel);  
                
				log.Info("DetailedConfig Done");

				// Handle Abort
				if (instrument.RequestAbortTest) return;

				// Step 3: Setup Record if needed
				F6000RecordExecute.Setup(instrument, oTest);

				// Handle Abort
				if (instrument.RequestAbortTest) return;

				// Step 4: Setup Input Report
				ProtestStartInputReport initInputReportMessage = new ProtestStartInputReport();
				
				// The total counts operational states plus delay states, using the same test as
				// the delay loop below, so 3 states with one delayed transition give 4.
				int totalStates = oTest.States.Count;
				foreach(TwStateSimulationState oState in oTest.States)
				{
					if (oState.HasTransition && oState.Transitions[0].TransitionDelaySec.CurrentValueInSeconds != 0) totalStates++;
				}
				
				initInputReportMessage.NumberOfStates = (ushort) totalStates;
				
				initInputReportMessage.Execute(instrument.Channel);
				

				// This counter is passed by ref to SetupInputReportState, which hands out the next
				// index for each delayed transition in the first loop. The second loop sends the
				// delay states in the same order, so each delay state lands on the index its
				// operational state already points to.
				int iNextDelayState = oTest.States.Count;  //take advantage of fact that index is zero based and there is alwys a dummy input report state at the end with index of op states


				// Abort only breaks out of the loop. The end report below is still sent before the
				// abort check returns.
				foreach (TwStateSimulationState state in oTest.States)
				{
					// Handle Abort
					if (instrument.RequestAbortTest) break;

					// The per-state base frequency fills both frequency fields and is the divisor
					// for each source's harmonic.
					int iBaseFrequency = oTest.CalculateBaseFrequencyForState(state);

					ProtestInputReportState inputReportState = new ProtestInputReportState();

					SetupInputReportState(inputReportState, oTest, state, iBaseFrequency, false, ref iNextDelayState);

					SetupLR(inputReportState, oTest, state);

					SetupSources(inputReportState, oTest, state, iBaseFrequency);

					SetupOutputs(inputReportState, oTest, state);

					inputReportState.Execute(instrument.Channel);


				}

				//Add states for delays in transition
				foreach (TwStateSimulationState state in oTest.States)
				{
					// Handle Abort
					if (instrument.RequestAbortTest) break;

					// This condition must match the ones used in the count above and in
					// SetupInputReportState, or indices and the declared state count drift apart.
					if (state.HasTransition && state.Transitions[0].TransitionDelaySec.CurrentValueInSeconds != 0)
					{

						int iBaseFrequency = oTest.CalculateBaseFrequencyForState(state);

						ProtestInputReportState inputReportState = new ProtestInputReportState();

						SetupInputReportState(inputReportState, oTest, state, iBaseFrequency, true, ref iNextDelayState);

						SetupLR(inputReportState, oTest, state);

						SetupSources(inputReportState, oTest, state, iBaseFrequency);

						SetupOutputs(inputReportState, oTest, state);

						inputReportState.Execute(instrument.Channel);
					}
				}
				// add the dummy "operation complete" state 
				ProtestEndInputReport endInputReport = new ProtestEndInputReport();
				// The end report closes the upload even after an abort break.
				endInputReport.Execute(instrument.Channel);

				// Handle Abort
				if (instrument.RequestAbortTest) return;

				// Step6: Start Test & wait for Test to Complete 
				ProtestRunInputReport runInputReportMessage = new ProtestRunInputReport();
				// Any run mode other than GoAt or PresetUntil falls through to Immediate.
				EPtRunControl eRunControl = EPtRunControl.Immediate;
				switch (oTest.RunMode)
				{
					case ERunMode.GoAt:
						eRunControl = EPtRunControl.GoAt;
						break;
					case ERunMode.PresetUntil:
						eRunControl = EPtRunControl.PresetUntil;
						break;
				}

				// Cancelling the dialog returns after the states are uploaded but before the run
				// message is sent. The dialog values are read before it is disposed.
				if (oTest.RunMode != ERunMode.Immediate)
				{
					GoAtDialog goAtDialog = new GoAtDialog(oTest.RunMode, instrument);
					DialogResult res = goAtDialog.ShowDialog();
					TimeSpan goAtTime = goAtDialog.GoAtTime;
					TimeSpan instrTime = goAtDialog.InstrumentTime;
					goAtDialog.Dispose();
					if (res == DialogResult.Cancel)
					{
						// The user cancelled out of the go at dialog
						return;
					}

					// The countdown is started before the run message goes out.
					NotifyCountdownDisplay(oDisplay, instrTime, goAtTime);

					runInputReportMessage.TimeOfDay = goAtTime;
                    oTest.SetTimeStampFromGoAtTime(goAtTime);
				}
				runInputReportMessage.RunControl = eRunControl;
				runInputReportMessage.Execute(instrument.Channel);

				// Starting at -1 makes the first reported state always get published.
				int lastCurrentState = -1;

				ProtestConnectionCheck connectionCheckMessage = new ProtestConnectionCheck();
				instrument.CurrentInstrumentState = FInstrument.InstrumentState.TestRunning;
                // The abort check comes before the sleep and the poll. An abort sends ProtestAbort
                // and leaves the loop without another status check. Otherwise the loop exits only
                // when RunStatus is Idle.
                do
                {
                    // Handle Abort
                    if (instrument.RequestAbortTest)
                    {
                        ProtestAbort abortMessage = new ProtestAbort();
                        abortMessage.Execute(instrument.Channel);
                        break;
                    }

                    Thread.Sleep(500);

                    // Get the status of the test that is running
                    connectionCheckMessage.Execute(instrument.Channel);

					// Only operational state indices are published. Delay and end states reported
					// by the instrument leave SSimulCurrentState at the last operational state.
					if (connectionCheckMessage.CurrentState < oTest.States.Count)
					    {
						    if (lastCurrentState != connectionCheckMessage.CurrentState)
						    {
							    lastCurrentState = instrument.SSimulCurrentState = connectionCheckMessage.CurrentState;
						    }
					    }

					// Check the source errors
					foreach (PtSrcError srcError in connectionCheckMessage.SourceErrors)
					{
						// Errors are stored as formatted messages and deduplicated by text, so a
						// source that keeps failing is listed once.
						string error = SR.FInstrument6000SourceError(srcError.FrontPanelLabel);
						if (!instrument.SourceErrors.Contains(error))
						{
							instrument.SourceErrors.Add(error);
						}
					}

				} while (connectionCheckMessage.RunStatus != EPtRunStatus.Idle);
                // The instrument is marked idle on both normal completion and abort. The abort
                // return follows.
                instrument.CurrentInstrumentState = FInstrument.InstrumentState.Idle;

				if (instrument.RequestAbortTest) return;

				// Step7. Collect Results

				if (timers != null && timers.Count> 0)
				{
					// The extended or standard message is chosen by the instrument flag, and the
					// same flag picks the matching cast when results are read.
					F6ProtocolBase getTimersMessage;
					if (instrument.UseExtendedTimerMessages)
						getTimersMessage = new ProtestGetTimersExtended();
					else
						getTimersMessage = new ProtestGetTimers();

					getTimersMessage.Execute(instrument.Channel);
                    // No-operation results are added to the timers before any instrument results
                    // are applied.
                    oTest.AddNoOperationResultToTimers();
					PtTimerResult[] results;
					if (instrument.UseExtendedTimerMessages)
                        results = (getTimersMessage as ProtestGetTimersExtended).TimerResults;
					else
                        results = (getTimersMessage as ProtestGetTimers).TimerResults;
					
					foreach (PtTimerResult result in results)
					{
                        // FindTimer receives true when standard messages are used. Results that
                        // match no timer are ignored.
                        TWStateSimulationTimer timer = (TWStateSimulationTimer)oTest.FindTimer(result, !instrument.UseExtendedTimerMessages);
                        if (timer != null)
						{
							timer.AddResultToTimer(result);						
						}
					}
				}

				if (instrument.RequestAbortTest) return;


				// Step 8. Installed Record Data
				F6000RecordExecute.GetResults(instrument, oTest);

		}

		

		/// <summary>
		/// Fills timing and sequencing for one uploaded state. When bIsDummy is false it describes
		/// an operational state: duration is MaxDurationTime (at least 1), NextState is -8, or -4
		/// for the last state. The sense source and contact come from the first transition, and
		/// TransitionState is the target state or, with a delay, the next delay index. When
		/// bIsDummy is true it describes that state's delay state. Its duration is the delay in
		/// microseconds, and NextState is the target's Index, or Index + 1 if no target and not
		/// last, or the -8/-4 value otherwise. For state 1 of 3 with a delay and no target, state 1
		/// transitions to 3, and delay state 3 runs on to 2.
		/// </summary>
		private static void SetupInputReportState(ProtestInputReportState inputReportState, TwStateSimulationTest oTest, TwStateSimulationState state,
                                                  int iBaseFrequency, bool bIsDummy, ref int iNextDelayState)
		{
			inputReportState.BaseFrequency.Value = iBaseFrequency;
			inputReportState.BaseFrequency.ValueType = EPtValueType.Set;
			inputReportState.AlternateFrequency.Value = iBaseFrequency;
			inputReportState.AlternateFrequency.ValueType = EPtValueType.Set;

			if(bIsDummy)
			{
				// The delay in seconds is rounded to microseconds, so 0.25 becomes 250000.
				inputReportState.Duration = (ulong)Math.Round(state.Transitions[0].TransitionDelaySec.CurrentValueInSeconds * 1000000.0);
			}
			else
			{

                inputReportState.Duration = (ulong)Math.Max(1L,state.MaxDurationTime);
			}
			
            // Flat LR, leave settings constant
			int iNextState = -8;
			if (state.Index == oTest.States.Count - 1)
			{
				// The last state of the test has special requirements
				iNextState = -4;	
			}
			int iTransitionState = -1;
			if (state.HasTransition)
			{
				iTransitionState = iNextState;
				TwStateSimulationState nextState =  (TwStateSimulationState)state.Transitions[0].NextState;	

				if (nextState != null)
				{
					iTransitionState = nextState.Index;
				}
				else if (bIsDummy && state.Index < oTest.States.Count-1)
				{
					iTransitionState = state.Index + 1;
				}
			}

			if (bIsDummy)
			{
				iNextState = iTransitionState;
			}
	
			inputReportState.NextState = (short)iNextState;
			inputReportState.SenseCheckState = -1;
			inputReportState.TransitionState = -1;
			inputReportState.SenseContact = EPtSenseContact.None;
			inputReportState.SenseSourceName = String.Empty;

			if (state.HasTransition && !bIsDummy)
			{
				StateTransition transition = state.Transitions[0];
				inputReportState.SenseSourceName = transition.Trigger.ChannelID;
				inputReportState.SenseContact = transition.Trigger.DetermineSenseContact(transition.Event);
				if (state.Transitions[0].TransitionDelaySec.CurrentValueInSeconds != 0)
				{
                    // Only operational states consume delay indices. Delay states never increment
                    // the counter.
                    iTransitionState = iNextDelayState++;
				}

				inputReportState.TransitionState = (short)iTransitionState;
			}

		}

		/// <summary>
		/// Sets the LR scale and factor. A nonzero LRTime, divided by 1000 before use, yields a
		/// factor of exp(-0.1 / seconds) scaled by 2^15 and rounded half up. For LRTime 1000 that
		/// is 0.904837 × 32768 ≈ 29649.7, giving 29650. An LRTime of 0 sends scale and factor 0.
		/// </summary>
		private static void SetupLR(ProtestInputReportState inputReportState, TwStateSimulationTest oTest, TwStateSimulationState state)
		{
			if (state.LRTime != 0)
			{
				int iLRScale = 15;   // Scaling factor of 2^15
				double dLRTimeQuantum =0.1;	  // Time between LR updates
				inputReportState.LRScale = iLRScale;
                double d = Math.Exp(-dLRTimeQuantum / (state.LRTime/1000.0))* Math.Pow(2, iLRScale);   // Linear ramp equation
				inputReportState.LRFactor = (int)(d+0.5);   // add one half to round up
			}
			else
			{
				inputReportState.LRScale = 0;
				inputReportState.LRFactor = 0;
			}
		}



         /// <summary>
         /// Rebuilds the state's source list with one entry per test source, in order.
         /// SourceStateValues is indexed in parallel with Sources. Amplitude and phase are scaled
         /// by a million and truncated.
         /// </summary>
         private static void SetupSources(ProtestInputReportState inputReportState, TwStateSimulationTest oTest , TwStateSimulationState state,
                                          int iBaseFrequency)
        {
            inputReportState.SourceStates.Clear();

            for (int i = 0; i < oTest.Sources.Count; i++)
            {
                Source oSource = oTest.Sources[i];
                TwSourceStateValues oSourceStateValues = state.SourceStateValues[i];

                double sourceFrequency = oTest.GetFrequency(state, oSource);
                          
                PtSrcState sourceState = new PtSrcState();
                sourceState.SourceOn = true;
                sourceState.FrontPanelLabel = oTest.Sources[i].ChannelID;
                sourceState.Amplitude.Value = (int)(oSourceStateValues.Amplitude * 1000000);
                sourceState.Amplitude.ValueType = EPtValueType.Set;
                sourceState.Phase.Value = (int)(oSourceStateValues.Phase * 1000000);
                sourceState.Phase.ValueType = EPtValueType.Set;
                // The quotient is truncated, so sourceFrequency 180 with iBaseFrequency 60000000
                // gives 3. Any ratio below 1 truncates to 0.
                sourceState.Harmonic.Value = (int)(sourceFrequency * 1000000 / iBaseFrequency);
                if (sourceState.Harmonic.Value == 0)
                {
                    // Instruments do not support a harmonic that is zero, use 
                    // the equivalent of 1 instead.
                    sourceState.Harmonic.Value = 1;
                }
                sourceState.Harmonic.ValueType = EPtValueType.Set;
                inputReportState.SourceStates.Add(sourceState);
            }
        }


        /// <summary>
        /// Rebuilds the output list from DefaultWiredOutputs, read in parallel with LogicOutValues.
        /// Disabled outputs are skipped without breaking that index alignment. Closed maps to true,
        /// and any other value maps to false.
        /// </summary>
        private static void SetupOutputs(ProtestInputReportState inputReportState, TwStateSimulationTest oTest, TwStateSimulationState state)
        {

            inputReportState.OutputSettings.Clear();

            for (int i = 0; i < oTest.DefaultWiredOutputs.Count; i++)
            {
                WiredOutput oWiredOutput = oTest.DefaultWiredOutputs[i];
                ELogicOut logicOutValues = (ELogicOut)state.LogicOutValues[i];

                if (oWiredOutput.Enabled)
                {

                    PtOutputSetting outputSetting = new PtOutputSetting();
                    outputSetting.FrontPanelLabel = oWiredOutput.ChannelID;		// K1 - K16
                    outputSetting.OutputSetting = (logicOutValues == ELogicOut.Closed) ? true : false;
                    inputReportState.OutputSettings.Add(outputSetting);
                }
            }
        }

		/// <summary>
		/// The signature matches NotifyCountdownDisplay so the method can be marshalled to the UI
		/// thread.
		/// </summary>
		private delegate void NotifyCountdownDisplayDelegate(ICountdownDisplay oDisplay, TimeSpan oInstrTime, TimeSpan oGoAtTime);

		/// <summary>
		/// The display must be a Control. Off the UI thread, the method re-posts itself with
		/// BeginInvoke and returns at once, so the countdown starts asynchronously. On the UI
		/// thread it starts the countdown directly.
		/// </summary>
		private static void NotifyCountdownDisplay(ICountdownDisplay oDisplay, TimeSpan oInstrTime, TimeSpan oGoAtTime)
		{
			if (((Control)oDisplay).InvokeRequired)
			{
				((Control)oDisplay).BeginInvoke(new NotifyCountdownDisplayDelegate(NotifyCountdownDisplay),
					new object[] { oDisplay, oInstrTime, oGoAtTime });
				return;
			}

			oDisplay.StartCountdownProgress(oInstrTime, oGoAtTime);
		}
	}
}
