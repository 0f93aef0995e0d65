/*
 * DataEntryStep runs a data-entry step: it sets up a result for the run, clears the responses of
 * every DataEntryItem, then blocks until the runner signals that the operator has finished.
 * RatingPrompt decides how the step is rated. With ManualPrompt, the runner asks for a pass/fail
 * rating and the new result starts as ManualPrompt. With None, the result starts as Pass.
 * AllocateNewDataEntryRun does the same setup and finalization as Run, without a runner and
 * without waiting.
 */
using System;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Services;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    public class DataEntryStep : StepTestBase
    {
        [XmlAttribute("data-entry-form-title")]
        public string Text { get; set; }

        public override EPSTestStepType TestType
        {
            get
            {
                return EPSTestStepType.DataEntryStep;
            }
        }

        /// <summary>
        /// Only the setter has an effect: true selects ManualPrompt and false selects None for
        /// RatingPrompt. The getter always returns false, which matches the DefaultValue, so
        /// XmlSerializer never writes this attribute and only reads it.
        /// </summary>
        [XmlAttribute("request-overall-rating")]
        [System.ComponentModel.DefaultValue(false)]
        public bool OBS_RequestRating
        {
            get { return false; }
            set { RatingPrompt = value ? EDataEntryRatingPrompt.ManualPrompt : EDataEntryRatingPrompt.None; }
        }

        public DataEntryStep() : base()
        {
            Text = SR.DataEntryStep_DefaultTitle;
            RatingPrompt = EDataEntryRatingPrompt.None;
        }

        /// <summary>
        /// Builds a complete run at once: a fresh, non-resumed result set, cleared item responses,
        /// one new primary result, then finalization. No operator wait happens here.
        /// </summary>
        public void AllocateNewDataEntryRun(FInstrumentAdminInfo oInstrumentAdminInfo, Relay oRelay)
        {
            AllocateResults(oInstrumentAdminInfo, false);
            ResetDataEntry();
            AllocateNewDataEntryResult(oRelay);
            FinalizeResults(true);
        }

        public override bool Run(FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, TestRunner oRunner)
        {
            m_oRunner = oRunner;
            m_oRunner.Progress = ETestProgress.Starting;
            m_oRunner.Progress = ETestProgress.Running;
            // The runner only asks the operator for a pass/fail rating when the step is set to
            // ManualPrompt.
            m_oRunner.PromptForPassFail = RatingPrompt == EDataEntryRatingPrompt.ManualPrompt;

            AllocateResults(oInstrumentAdminInfo, oRunner.ResumePrevious);

            // When resuming, the previous run's results are kept, so no second primary result is
            // added.
            if (!oRunner.ResumePrevious)
                AllocateNewDataEntryResult(oRunner.Relay);

            ResetDataEntry();
            m_oRunner.Progress = ETestProgress.WaitConfirmProceed;
            // Waits for the operator's confirmation unless cancellation is already pending.
            // Results are finalized in both cases.
            if (!m_oRunner.CancellationPending)
                m_oRunner.WaitHandle.WaitOne();
            FinalizeResults(true);
            m_oRunner.NotifyTestProgressModal(ETestProgress.TestStepDone);
            return true;
        }

        private void ResetDataEntry()
        {
            foreach (DataEntryItem oItem in Items)
                oItem.ResetResponse();
        }

        /// <summary>
        /// Virtual so that derived steps can supply their own result type. The base version ignores
        /// oRelay.
        /// </summary>
        protected virtual ResultInfoDataEntryStep AllocatePrimaryResult(Relay oRelay)
        {
            return new ResultInfoDataEntryStep(this);
        }

        public void AllocateNewDataEntryResult(Relay oRelay)
        {
            TestPointResult oResult = new TestPointResult();
            CurrentTestRun.TestPointResults.Add(oResult);
            ResultInfoDataEntryStep oResultInfo = AllocatePrimaryResult(oRelay);
            // The starting rating mirrors RatingPrompt: None gives Pass straight away, and any
            // other setting leaves the result awaiting a manual rating.
            oResultInfo.PassFail = RatingPrompt == EDataEntryRatingPrompt.None ? EPassFail.Pass : EPassFail.ManualPrompt;
            oResult.PrimaryResult = oResultInfo;
        }
    }
}
