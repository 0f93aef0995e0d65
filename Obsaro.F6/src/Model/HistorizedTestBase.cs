/*
 * Keeps a test's result history as a serialized list of runs, newest at index 0, plus an optional
 * interim run that holds results still being recorded. AllocateResults first snapshots the current
 * run through SaveCurrentTestRun, then reuses it or creates a new interim run with fresh
 * TestConditions. FinalizeResults then restores that snapshot on failure, or registers the
 * conditions with the relay's IOHelper and may move the interim run into history. The private
 * saved-run fields are shared by those two calls, so they must be paired. ClearResults and the
 * condition helpers keep the stored test conditions in step with the runs that are removed.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.Model;
using System.Xml.Serialization;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Base of all BatchedTest, plus RockwellBreakerDutyTest
    /// </summary>
    public abstract class HistorizedTestBase : ProtectionSuiteTestBase
    {
        /// <summary>
        /// History list that AddNewTestRun fills at index 0, so index 0 holds the newest run and
        /// the last index the oldest; the XmlArrayItem list names the TestRun subclasses the
        /// serializer can read and write here.
        /// </summary>
        private readonly List<TestRun> m_cTestRuns = new List<TestRun>();
        [XmlArray("test-runs")]
        [XmlArrayItem("test-run", typeof(TestRun))]
        [XmlArrayItem("test-run-pmu", typeof(TestRunPMU))]
        [XmlArrayItem("test-run-transducer", typeof(TestRunTransducer))]
        [XmlArrayItem("test-run-differential", typeof(TestRunDifferential))]
        public List<TestRun> TestRuns
        {
            get { return m_cTestRuns; }
        }
        [XmlIgnore]
        public override List<TestRun> TestRunHistory
        {
            get { return TestRuns; }
        }

        /// <summary>
        /// Run being recorded or not yet applied to history, null when there is none; IsNullable
        /// makes an absent run serialize as a nil element.
        /// </summary>
        private TestRun m_oInterimTestRun;
        [XmlElement("interim-test-run", IsNullable = true)]
        public TestRun InterimTestRun
        {
            get { return m_oInterimTestRun; }
            set { m_oInterimTestRun = value; }
        }

        [XmlAttribute("test-status")]
        public override EPassFail TestStatus
        {
            // Reflects only the newest history run, so an interim run does not change the status
            // until it is applied; with no history the subclass-overridable NoRunsRating is
            // reported.
            get { return (HasHistory) ? TestRuns[0].TestStatus : NoRunsRating; }
        }

        [XmlIgnore]
        public override DateTime TimestampLastPassed_utc
        {
            get
            {
                // Scans every history run, not only the newest, since a later failure does not
                // erase an earlier pass; returns DateTime.MinValue when no run passed, and the
                // interim run is ignored.
                DateTime tMaxStamp = DateTime.MinValue;
                foreach (TestRun oRun in TestRuns)
                {
                    if (oRun.TestStatus == EPassFail.Pass)
                    {
                        DateTime tThisStamp = oRun.TimeStamp_utc;
                        if (tThisStamp > tMaxStamp)
                        {
                            tMaxStamp = tThisStamp;
                        }
                    }
                }
                return tMaxStamp;
            }
        }

        public override bool HasInterimTestRun
        {
            get { return (m_oInterimTestRun != null); }
        }

        public override bool HasAnyResults
        {
            get { return HasInterimTestRun || HasHistory; }
        }

        /// <summary>
        /// Subclass may override (BatteryTest)
        /// </summary>
        public virtual EPassFail NoRunsRating
        {
            get { return EPassFail.Untested; }
        }

        /// <summary>
        /// Subclass may override (CoordinationGroupTest)
        /// </summary>
        public override bool IsRelevantToCompliance
        {
            // Only a NoRunsRating of NotImplemented takes the test out of compliance, so
            // subclasses control this through that one property.
            get { return NoRunsRating != EPassFail.NotImplemented; }
        }

        public RunnableTestBase TargetTestForRecordedResults
        {
            get
            {
                // Uses the interim run when present, else the newest history run; that run must
                // exist and carry TestConditions, whose Test is cast to RunnableTestBase.
                TestRun oRun = CurrentTestRun;
                return (RunnableTestBase)oRun.TestConditions.Test;
            }
        }

        [XmlIgnore]
        public override TestRun LatestTestRun
        {
            // Unlike CurrentTestRun, this never returns the interim run.
            get { return (HasHistory)?(TestRuns[0]):(null); }
        }


        /// <summary>
        /// Subclass need to override.
        /// </summary>
        public virtual Type TestRunType
        {
            get { return typeof(TestRun); }
        }

        public override object[] Children
        {
            // Only history runs are added as children; the interim run is not.
            get { return AddChildren(base.Children, m_cTestRuns); }
        }


        /// <summary>
        /// Validates this test; returning false may prevent test from running.
        /// </summary>
        protected bool ValidateF6Test()
        {
            Obsaro.F6.Validation.F6Validator oValidator = new Obsaro.F6.Validation.F6Validator();
            Obsaro.F6.Validation.ValidationResult oResult = oValidator.Validate(this, "");
            if (oResult.ValidationFailed)
            {
                // On failure the runner is told about the validation result before false is
                // returned, so callers only need to check the bool.
                m_oRunner.NotifyValidationError(this, oResult);
                return false;
            }
            return true;
        }

      







        /// <summary>
        /// Subclass must override to unpack timer and measurement values into a TestResults for the given test point.
        /// </summary>
        protected virtual bool ProcessResults(int ixPoint, Obsaro.F6.Protocol.ProtestGetTimers oTimers, Obsaro.F6.Protocol.ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError)
        {
            // Subclasses for live tests must override this, but for CBGs, there is no empherical-time-plot processing 
            // on the overall point since its sub-tests do the job, so we just no-op the call (and return whatever.)
            return false;
        }

        public void ApplyInterimTestRun()
        {
            // The interim run becomes history index 0, so TestStatus and LatestTestRun report it
            // from now on; its stored test conditions stay, since the run still owns them.
            AddNewTestRun(this.m_oInterimTestRun);
            m_oInterimTestRun = null;
        }

        public void ClearInterimTestRun()
        {
            // Stored conditions for the interim run are removed before the reference is dropped,
            // so the IOHelper keeps none for a discarded run.
            ParentPSPlan.Relay.IOHelper.RemoveTestConditions(this, m_oInterimTestRun);
            m_oInterimTestRun = null;
        }

        /// <summary>
        /// The interim run if any, else the latest one.  TestRun may be null.
        /// </summary>
        public TestRun CurrentTestRun
        {
            get
            {
                if (HasInterimTestRun)
                {
                    return m_oInterimTestRun;
                }
                else
                {
                    return GetTestRun(0);
                }
            }
        }

        /// <summary>
        /// Save a copy of my results, in case of abort or failure, in which case we have an older 
        /// run to resume, and don't want to trash it.
        /// </summary>
        private TestRun m_oSavedTestRun;
        /// <summary>
        /// Remember what my interim run was, in case I save and restore after the test has added it.
        /// </summary>
        private bool m_bSavedInterim;
        /// <summary>
        /// Set by SaveCurrentTestRun; when true, FinalizeResults does not apply a successful run to
        /// history.
        /// </summary>
        private bool m_bResumedPrevious;

        public void SaveCurrentTestRun(bool bResumePrevious)
        {
            // Must run before a new interim run is created, because m_bSavedInterim records
            // whether an interim run existed at this moment and RestoreCurrentTestRun decides by
            // it where to put the snapshot back.
            m_bResumedPrevious = bResumePrevious;
            m_bSavedInterim = HasInterimTestRun;
            if (CurrentTestRun != null)  // sys diag: screen clear deleted my results and a 2nd test saved them as nulls...
            {
                m_oSavedTestRun = (TestRun)CurrentTestRun.Clone();
            }
            else
            {
                m_oSavedTestRun = null;
            }
        }


        public void RestoreCurrentTestRun()
        {
            // If an interim run existed at save time, its snapshot becomes the interim run again,
            // replacing whatever the test allocated since.
            if (m_bSavedInterim)
            {
                m_oInterimTestRun = m_oSavedTestRun;
            }
            else
            {
                // Otherwise the snapshot came from history index 0, so any interim run added since
                // is dropped and the snapshot is written back to index 0; with no snapshot,
                // history is left as it is.
                m_oInterimTestRun = null;
                if (m_oSavedTestRun != null)
                {
                    TestRuns[0] = m_oSavedTestRun;
                }
            }
        }

        // note, -1 so no recent run can be used without negation
        public TestRun GetTestRun(int ixResult)
        {
            // Negative indexes count from the end: with 5 runs, -1 becomes 4, the oldest run,
            // while -6 becomes -1, which returns null like any index outside 0 to Count-1.
            int nRunCount = TestRuns.Count;
            if (ixResult < 0)
            {
                ixResult += nRunCount;
            }
            if (ixResult < 0 || ixResult >= nRunCount)
            {
                return null;
            }
            return TestRuns[ixResult];
        }

        /// <summary>
        /// Return the Test condition used for a given result, if any.  Try carefully to find it, using
        /// either the in-object copy, or failing that, from the former database files.
        /// </summary>
        public TestConditions EnsureTestConditions(TestRun oRun)
        {
            // Conditions are loaded through the IOHelper only when the run has none in memory and
            // a non-empty ID, using the plan's settings group index.
            if (oRun.TestConditions == null)
            {
                if (oRun.TestConditionsID != Guid.Empty)
                {
                    oRun.TestConditions = ParentPSPlan.Relay.IOHelper.LoadTestConditions(oRun.TestConditionsID, ParentPSPlan.SettingsGroupIndex);
                }
            }
            if (oRun.TestConditions == null)
            {
                // When no conditions could be found, the ID is cleared so later calls do not try
                // to load it again.
                oRun.TestConditionsID = Guid.Empty;
            }

            return oRun.TestConditions;
        }

        public void EnsureAllTestConditions()
        {
            foreach (TestRun oRun in TestRuns)
            {
                EnsureTestConditions(oRun);
            }
            if (HasInterimTestRun)
            {
                EnsureTestConditions(InterimTestRun);
            }
        }

        /// <summary>
        /// Clear one or more results, filtered by operator name.
        /// </summary>
        public override void ClearResults(string sOperatorName, EClearResultsSelector eSelector)
        {
            // The interim run is considered first, and only when it matches the operator name; if
            // the selector keeps it, it is the one run the selector spares, so every matching
            // history run is then cleared.
            bool bDoInterim = HasInterimTestRun && InterimTestRun.MatchesOperator(sOperatorName);
            if (bDoInterim)
            {
                if (KeepingTestRun(InterimTestRun, eSelector))
                {
                    bDoInterim = false;
                    // remaining tests options don't select this run
                    eSelector = EClearResultsSelector.All;
                }
            }

            // History is walked newest first, so KeepLatest keeps the newest matching run and
            // KeeepLatestPass keeps the newest matching passing run; once one is kept the selector
            // becomes All. Example with runs Fail, Pass, Pass and KeeepLatestPass: index 0 is
            // removed, index 1 is kept, index 2 is removed.
            List<TestRun> cDesaparecidos = new List<TestRun>();
            foreach (TestRun oRun in TestRuns)
            {
                if (oRun.MatchesOperator(sOperatorName))
                {
                    if (KeepingTestRun(oRun, eSelector))
                    {
                        // only one will match per given selector
                        eSelector = EClearResultsSelector.All;
                    }
                    else
                    {
                        // clear this one
                        ParentPSPlan.Relay.IOHelper.RemoveTestConditions(this, oRun);
                        cDesaparecidos.Add(oRun);
                    }
                }
            }
            // list, so as to NOT be in the middle of enumerating
            foreach (TestRun oRun in cDesaparecidos)
            {
                TestRuns.Remove(oRun);
            }

            // The interim run is cleared last, through ClearInterimTestRun, so its stored
            // conditions are removed too.
            if (bDoInterim)
            {
                ClearInterimTestRun();
            }
            // The base receives the selector as changed above, so once a run has been kept here it
            // is asked to clear All.
            base.ClearResults(sOperatorName, eSelector);
        }

        private bool KeepingTestRun(TestRun oRun, EClearResultsSelector eSelector)
        {
            // All, and any selector without a case, keeps nothing.
            switch (eSelector)
            {
                case EClearResultsSelector.KeepLatest:
                    return true;
                case EClearResultsSelector.KeeepLatestPass:
                    return oRun.TestStatus == EPassFail.Pass;
                default:
                    return false;
            }
        }

        public override void RemoveAllTestConditions()
        {
            // Removes the stored conditions of each history run and of the interim run, but leaves
            // the runs themselves in place.
            foreach (TestRun oRun in TestRuns)
            {
                ParentPSPlan.Relay.IOHelper.RemoveTestConditions(this, oRun);
            }
            if (HasInterimTestRun)
            {
                ParentPSPlan.Relay.IOHelper.RemoveTestConditions(this, m_oInterimTestRun);
            }
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // A deserialized interim run is kept only if at least one point result has a
            // PrimaryResult; the early return keeps it, and a run with no point results or no
            // measured ones is dropped.
            if (HasInterimTestRun)
            {
                // don't count as having results unless an actual test was measured
                foreach (TestPointResult oResult in InterimTestRun.TestPointResults)
                {
                    if (oResult.PrimaryResult != null)
                    {
                        return;
                    }
                }
                InterimTestRun = null;
            }
        }

  


        public TestPointResult GetCurrentResultForPoint(int ixPoint)
        {
            TestRun oRun = CurrentTestRun;
            if (oRun == null)
            {
                return null;
            }
            // Returns null when there is no current run or the point index is past the end; the
            // interim run is read when present.
            if (ixPoint >= oRun.TestPointResults.Count)
            {
                return null;
            }
            return oRun.TestPointResults[ixPoint];
        }

        public TestPointResult GetCurrentResultForPoint(int ixPoint, EFaultType eFaultType)
        {
            TestRun oRun = CurrentTestRun;
            if (oRun == null)
            {
                return null;
            }
            // Same rules as the overload above, but the list comes from GetF6tTestPointResults for
            // the fault type and is fetched twice, once for the check and once for the read.
            if (ixPoint >= oRun.GetF6tTestPointResults(eFaultType).Count)
            {
                return null;
            }
            return oRun.GetF6tTestPointResults(eFaultType)[ixPoint];
        }

        public TestPointResult GetCurrentResultForPoint(int ixPoint, EFaultType eFaultType, ETimePlot eTimePlot)
        {
            TestRun oRun = CurrentTestRun;
            if (oRun == null)
            {
                return null;
            }
            // Narrows the list further by time plot, with the same null rules.
            if (ixPoint >= oRun.GetF6tTestPointResults(eFaultType, eTimePlot).Count)
            {
                return null;
            }
            return oRun.GetF6tTestPointResults(eFaultType, eTimePlot)[ixPoint];
        }

        public ResultInfoTimer GetCurrentTimerResultForPoint(int ixPoint, int ixTimer)
        {
            TestPointResult oResult = GetCurrentResultForPoint(ixPoint);
            // Null at any missing level: no result for the point, no timer list, or a timer index
            // past the end.
            if (oResult == null || oResult.TimerResults == null || ixTimer >= oResult.TimerResults.Count)
            {
                return null;
            }
            return oResult.TimerResults[ixTimer];
        }

       


        protected void AllocateResults(Obsaro.F6.Services.FInstrumentAdminInfo oInstrumentAdminInfo, bool bResumePreviousRun)
        {
            // The snapshot is taken before anything changes, so FinalizeResults(false) can undo
            // everything this method does.
            SaveCurrentTestRun(bResumePreviousRun);
            TestRun oRun;
            // When resuming, the existing current run (interim or newest history) is reused and
            // refilled; otherwise a run from the overridable AllocateTestRun becomes the interim
            // run and is flagged IsNewRun.
            if (bResumePreviousRun && (CurrentTestRun != null))
            {
                oRun = CurrentTestRun;
            }
            else
            {
                oRun = AllocateTestRun();
                m_oInterimTestRun = oRun;
                oRun.IsNewRun = true;
            }
            // always, not just when WriteResults, since can clear the results before each test, even with it turned off
            oRun.TimeStamp_utc = DateTime.UtcNow;
            // Calls the base implementation directly, so the base-level results are reset while
            // this class's history and interim run are untouched.
            base.ClearResults(null, EClearResultsSelector.All);
            oRun.RelayFirmwareVersion = ParentPSPlan.Relay.OldNameplates.Relay.FirmwareVersion;
            if (oInstrumentAdminInfo != null)
            {
                oRun.InstrumentInfo = (Obsaro.F6.Services.FInstrumentAdminInfo)oInstrumentAdminInfo.Clone();
            }
            // Each allocation gets fresh TestConditions built from this test and a new ID, so a
            // resumed run is stamped with the current settings rather than the ones it first ran
            // with.
            oRun.TestConditions = new TestConditions(this);
            oRun.TestConditionsID = Guid.NewGuid();
        }

        protected void HealNullPrimaryResults()
        {
            // Any history point result lacking a PrimaryResult gets one marked Fail, so later code
            // can read PrimaryResult without a null check; null lists and null entries are
            // skipped, and the interim run is not touched.
            foreach (TestRun oRun in TestRuns)
            {
                if (oRun.TestPointResults != null)
                {
                    foreach (TestPointResult oResult in oRun.TestPointResults)
                    {
                        if (oResult != null)
                        {
                            if (oResult.PrimaryResult == null)
                            {
                                oResult.PrimaryResult = new ResultInfoBase();
                                oResult.PrimaryResult.PassFail = EPassFail.Fail;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These tests must use the derived TestRun type.
        /// </summary>
        protected virtual TestRun AllocateTestRun()
        {
            return new TestRun();
        }

        // typically results only (no subs)
        public void AddNewTestRun(TestRun oRun)
        {
            // Index 0 holds the newest run, which TestStatus, LatestTestRun and GetTestRun(0)
            // read.
            m_cTestRuns.Insert(0, oRun);
        }


        /// <summary>
        /// Move Note from Live test to results and also from results to Live one.
        /// </summary>
        protected void SaveNotesInResult(ResultInfoBase oPrimaryResult)
        {
            // Notes go from this test into the result only when a result is given.
            if (oPrimaryResult != null)
            {
                oPrimaryResult.OriginatorNotes.Binary = this.OriginatorNotes.Binary;
                oPrimaryResult.UserNotes.Binary = this.UserNotes.Binary;
            }
            // but still set them in session as they may have changed
            TestBase oRunTest = (TestBase)CurrentTestRun.TestConditions.Test.Clone();
            this.OriginatorNotes.Binary = oRunTest.OriginatorNotes.Binary;
            this.UserNotes.Binary = oRunTest.UserNotes.Binary;

        }





        protected void FinalizeResults(bool bSuccess)
        {
            // pmu calib runs from main session test, but never this code
            if (this is PmuCalibrationTest)
            {
                return;
            }
            // A failed or aborted run puts back what SaveCurrentTestRun captured.
            if (!bSuccess)
            {
                RestoreCurrentTestRun();
            }
            else
            {
                // On success, if an interim run existed at save time, the conditions stored for
                // that old snapshot are removed before the new ones are added.
                if (m_bSavedInterim)
                {
                    // actually 2 condition records,
                    ParentPSPlan.Relay.IOHelper.RemoveTestConditions(this, m_oSavedTestRun);
                }
                // awkward inputs/outputs since I threw away the run above (undone), but had primary test there.
                ParentPSPlan.Relay.IOHelper.AddTestCondition(ParentPSPlan, CurrentTestRun.TestConditionsID, CurrentTestRun.TestConditions);
                // The run moves into history only if the session preference asks for it or the
                // test is a StationBatteryTest, and never when an existing run was resumed, since
                // that run may already be in history.
                if (TestPlanBase.SessionF6Preferences.AutoApplyToHistory || (this is StationBatteryTest))
                {
                    if (!m_bResumedPrevious)
                    {
                        ApplyInterimTestRun();
                    }
                }
            }
            // Clearing the snapshot ends the Save and Finalize pair.
            m_oSavedTestRun = null;
        }







        public virtual bool EqualTestConditions(HistorizedTestBase oOther)
        {
            // Compares battery voltage, then each wiring, source, state and timer list by count
            // and element by element in order, then two flags; lists holding equal items in a
            // different order count as different.
            if (this.BatteryVoltage.CurrentValue != oOther.BatteryVoltage.CurrentValue)
            {
                return false;
            }

            if (this.DefaultWiredOutputs.Count != oOther.DefaultWiredOutputs.Count)
            {
                return false;
            }
            for (int i = 0; i < DefaultWiredOutputs.Count; i++)
            {
                if (!DefaultWiredOutputs[i].EqualTestConditions(oOther.DefaultWiredOutputs[i]))
                {
                    return false;
                }
            }
            if (WiredInputs.Count != oOther.WiredInputs.Count)
            {
                return false;
            }
            for (int i = 0; i < WiredInputs.Count; i++)
            {
                if (!WiredInputs[i].EqualTestConditions(oOther.WiredInputs[i]))
                {
                    return false;
                }
            }
            if (Sources.Count != oOther.Sources.Count)
            {
                return false;
            }
            for (int i = 0; i < Sources.Count; i++)
            {
                if (!Sources[i].EqualTestConditions(oOther.Sources[i]))
                {
                    return false;
                }
            }
            if (States.Count != oOther.States.Count)
            {
                return false;
            }
            for (int i = 0; i < States.Count; i++)
            {
                if (!States[i].EqualTestConditions(oOther.States[i]))
                {
                    return false;
                }
            }
            if (Timers.Count != oOther.Timers.Count)
            {
                return false;
            }
            for (int i = 0; i < Timers.Count; i++)
            {
                if (!Timers[i].EqualTestConditions(oOther.Timers[i]))
                {
                    return false;
                }
            }
            if (AutoUpgradeToTransient != oOther.AutoUpgradeToTransient)
            {
                return false;
            }
            if (BatteryOffAtTestAbort != oOther.BatteryOffAtTestAbort)
            {
                return false;
            }
            return true;
        }

        public void AddTestRunToHistory(TestRun oRun)
        {
            // A GenericResponseTest also passes its ToleranceType to the run.
            if (this is GenericResponseTest)
            {
                oRun.ToleranceType = ((GenericResponseTest)this).ToleranceType;
            }
            // The run gets fresh conditions and a new ID, then passes through the interim slot to
            // history index 0 in one step, replacing any existing interim reference.
            oRun.TestConditions = new TestConditions(this);
            oRun.TestConditionsID = Guid.NewGuid();
            m_oInterimTestRun = oRun;
            ApplyInterimTestRun();
        }
    }
}
