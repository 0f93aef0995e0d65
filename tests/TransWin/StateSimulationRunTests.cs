/*
 * Runs a two-state simulation through FInstrument6000 against a local F6TestSetServer over a
 * loopback network channel. Run wires OperationComplete to a wait handle and NewSSimulState to a
 * list, starts PerformStateSimulation, and waits for completion. One test checks that a full run
 * reports each state and its duration in order and ends Idle. The other stops the server first and
 * checks that completion still arrives, carrying a TestException. Each test instance starts its
 * own server and instrument. Dispose disposes the instrument before stopping the server and
 * restores the session preferences.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using F6TestSet;
using Obsaro.Communications;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.F6.Preferences;
using Obsaro.F6.Services;
using Xunit;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// A state simulation run on the instrument as TransWin's state simulation window starts it
    /// (FInstrument.PerformStateSimulation, OperationComplete), against the F6 stand-in.
    /// </summary>
    public class StateSimulationRunTests : IDisposable
    {
        private readonly SessionF6Preferences m_oPrefsBefore = TestPlanBase.SessionF6Preferences;
        /// <summary>
        /// Built with 0; the port actually used is read from Port when the channel is created.
        /// </summary>
        private readonly F6TestSetServer m_oSet = new F6TestSetServer(0);
        private readonly FInstrument6000 m_oInstrument = new FInstrument6000();

        public StateSimulationRunTests()
        {
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
            m_oSet.Start();
            m_oInstrument.SlaveIP = "0.0.0.0";     // no slave set, as the instruments tab gives it
        }

        public void Dispose()
        {
            m_oInstrument.Dispose();
            m_oSet.Stop();
            TestPlanBase.SessionF6Preferences = m_oPrefsBefore;
        }

        /// <summary>
        /// Builds a plan whose first state lasts 700000 and a second state cloned from it lasting
        /// 1200000. These are the durations the server is expected to record.
        /// </summary>
        private TwStateSimulationTest NewTwoStateTest()
        {
            StateSimulationTestPlan oPlan = StateSimulationTestPlan.CreateNewTestPlan();
            TwStateSimulationTest oTest = oPlan.StateSimulationTest;
            TwStateSimulationState oFirst = (TwStateSimulationState)oTest.States[0];
            oFirst.MaxDurationTime = 700000;
            TwStateSimulationState oSecond = (TwStateSimulationState)oFirst.Clone();
            // The clone is inserted before its duration is changed, so it is the state in the test
            // that gets 1200000.
            oTest.InsertStateAt(1, oSecond);
            oSecond.MaxDurationTime = 1200000;
            return oTest;
        }

        /// <summary>
        /// Returns false if OperationComplete is not raised within 20000 ms, so a lost completion
        /// fails the test instead of hanging it. Each call adds new handlers, so it is meant to run
        /// once per instrument.
        /// </summary>
        private bool Run(TwStateSimulationTest oTest, List<int> cStates)
        {
            ManualResetEvent oDone = new ManualResetEvent(false);
            m_oInstrument.OperationComplete += delegate { oDone.Set(); };
            // Each state change appends the index of the state now running, giving the order the
            // states ran in.
            m_oInstrument.NewSSimulState += delegate(object s, SSimulStateChangedEventArgs e) { cStates.Add(e.SSimulCurrentState); };
            m_oInstrument.PerformStateSimulation(oTest, null);
            return oDone.WaitOne(20000);
        }

        [Fact]
        public void TheStatesRunOnTheTestSetOneAfterTheOther()
        {
            TwStateSimulationTest oTest = NewTwoStateTest();
            m_oInstrument.Initialize(new FChannelNetwork(IPAddress.Loopback, m_oSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1), false);
            List<int> cStates = new List<int>();

            Assert.True(Run(oTest, cStates));

            Assert.Null(m_oInstrument.TestException);
            // Both states go out in one run, not one run per state.
            Assert.Equal(1, m_oSet.RunsStarted);
            Assert.Equal(new long[] { 700000, 1200000 }, m_oSet.StateDurations);
            Assert.Equal(new List<int> { 0, 1 }, cStates);
            Assert.Equal(FInstrument.InstrumentState.Idle, m_oInstrument.CurrentInstrumentState);
        }

        /// <summary>
        /// With no test set answering the run ends in OperationComplete with the failure.
        /// </summary>
        [Fact]
        public void ARunWithNoTestSetAnsweringEndsWithItsFailure()
        {
            TwStateSimulationTest oTest = NewTwoStateTest();
            // Stopped before Initialize, so the channel is pointed at a port with nothing
            // answering.
            m_oSet.Stop();
            m_oInstrument.Initialize(new FChannelNetwork(IPAddress.Loopback, m_oSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1), false);

            // True here means completion was still raised even though the run failed.
            Assert.True(Run(oTest, new List<int>()));

            Assert.NotNull(m_oInstrument.TestException);
        }
    }
}
