/*
 * Defines a test step that needs no instrument or source configuration and only records a document
 * result. Run allocates results and adds one test point whose primary result is a
 * ResultInfoDocumentStep rated None. It then blocks on the runner's wait handle until the operator
 * responds, unless cancellation is already pending. Afterwards it saves notes into the result and
 * finalizes. PromptForPFRating tells the runner to ask for a pass/fail rating and lets
 * NoRunsRating read it from Eval.
 */
using System;

using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Services;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
	public class DocumentsStep : HistorizedTestBase
	{
		[XmlAttribute("prompt-for-pf-rating")]
		public bool PromptForPFRating { get; set; }

		public override EPSTestStepType TestType
		{
			get { return EPSTestStepType.DocumentStep; }
		}

		[XmlIgnore]
		public override bool NeedsInstrument
		{
			get { return false; }
		}

		[XmlIgnore]
		public override bool NeedsSourceConfig
		{
			get { return false; }
		}

		[XmlIgnore]
		public override EPassFail NoRunsRating
		{
			get
			{
				if (!PromptForPFRating)
					return EPassFail.None;
				// Only the exact texts "Pass" and "Fail" map to a rating; any other Eval text
				// falls back to the base rating.
				return Eval == "Pass" ? EPassFail.Pass : Eval == "Fail" ? EPassFail.Fail : base.NoRunsRating;
			}
		}

		public override bool Run(FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, TestRunner oRunner)
		{
			m_oRunner = oRunner;
			m_oRunner.Progress = ETestProgress.Starting;

			AllocateResults(oInstrumentAdminInfo, oRunner.ResumePrevious);

			// At this point, the Hardware is setup, and it is time to start the Test Step.
			TestPointResult oTestPointResult = new TestPointResult();
			CurrentTestRun.TestPointResults.Add(oTestPointResult);

			ResultInfoDocumentStep oResult = new ResultInfoDocumentStep();
			oTestPointResult.PrimaryResult = oResult;
			oTestPointResult.PrimaryResult.PassFail = EPassFail.None;

			m_oRunner.Progress = ETestProgress.Running;
			m_oRunner.PromptForPassFail = PromptForPFRating;
			// Wait for user to take some action.

			m_oRunner.Progress = ETestProgress.WaitConfirmProceed;

			// Wait for the user to respond.
			if (!m_oRunner.CancellationPending)
				m_oRunner.WaitHandle.WaitOne();

			SaveNotesInResult(oResult);
			FinalizeResults(true);
			// Update the progress indicator to complete.
			m_oRunner.NotifyTestProgressModal(ETestProgress.TestStepDone);

			return true;
		}
	}
}
