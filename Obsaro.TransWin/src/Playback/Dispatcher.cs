/*
 * Manages playback test plans for the main form. It can build a default plan, or load one from XML
 * or from a legacy file. It keeps the Swing and plot tabs matched to the current test and runs
 * that test on the instrument. RunImmediate adds four instrument event handlers and TestComplete
 * removes the same four, so the two calls must come in pairs. Progress events can arrive off the
 * UI thread, so they are passed back to the form's thread before the form is updated.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using Obsaro.IO;
using Obsaro.UI.Shared;
using Obsaro.Infrastructure;
using Obsaro.F6.UI;
using Obsaro.F6.Model.TW;
using Obsaro.F6.Model;
using Obsaro.F6.Services;

using Obsaro.TransWin.Shared;
using Obsaro.TransWin.LocalizedStrings;
using Syncfusion.Windows.Forms.Tools;


namespace Obsaro.TransWin.Playback
{
	public class Dispatcher : TransWinDispatcherBase
	{
		public Dispatcher(MainForm oForm) : base (oForm)
		{}

		public new MainForm PBMainForm
		{get {return (MainForm)m_oMainForm;}}

		public PlaybackTestPlan PBTestPlan
		{get {return (PlaybackTestPlan)m_oTestPlan;}}

		public TwPlaybackTest PBTest
		{get {return (TwPlaybackTest)m_oTestPlan.Test;}}

		protected override string RunCaption
		{get {return SR.Disp_PlaybackCaption;}}

		public override EFileType FileType 
		{get {return EFileType.Playback;}}

        public override string FileExtension
        { get { return ".playback.xml"; } }

		/// <summary>
		/// Builds a plan with one test that has a sample interval of 100 and one prefault state of
		/// 10000 samples. That test becomes the plan's only and selected test. The file is then
		/// reported with no path.
		/// </summary>
		public override bool CreateNewTestPlan()
		{
			m_oTestPlan = new PlaybackTestPlan();
			m_oTestPlan.Label = NewTestPlanName;

			TwPlaybackTest oPBTest = new TwPlaybackTest();
			// named as a new state simulation test is (the window's test list shows the label)
			oPBTest.Label = m_oTestPlan.UniqueNewTestName(oPBTest);
		    oPBTest.Comtrade.SetSampleInterval(100);

			oPBTest.ParentPlan = TestPlan;
			TestPlan.Tests.Add(oPBTest);
			TestPlan.Test = oPBTest;
			oPBTest.CyclesReferenceFrequency = TransWin.SessionPreferences.CyclesReferenceFrequency;
			oPBTest.InitializeSources(InstrumentConfiguration.Default6150Configuration);

		    oPBTest.AddState(1, 10000, SR.Main_State_Prefault);
            oPBTest.Comtrade.ComtradeHeader.SampleCount = 10000;

			TestPlan.SelectedTestIndex = 0;
			oPBTest.SetupDefaultRecording();
	
			NotifyFileChanged(null);
			SetFileDescriptor(null, m_oTestPlan);
			return true;
		}


        
		public override bool OpenTestPlan(DefaultFileDescriptor oFile)
		{
			string sFullPath = oFile.FullPath;
			string sExtension = Path.GetExtension(sFullPath).ToLower();
			string sPathNoExtension = Path.ChangeExtension(sFullPath, null);

			TestPlanBase oTestPlan = null;
			if (sExtension == ".xml")
			{
				// A file such as plan.playback.xml loses both extensions. The first
				// ChangeExtension call gives plan.playback, and this one gives plan, which is the
				// name passed to XmlLoad.
				sPathNoExtension = Path.ChangeExtension(sPathNoExtension, null);
				oTestPlan = PlaybackTestPlan.XmlLoad(sPathNoExtension);
				// A failed version check returns false before m_oTestPlan is replaced, so the
				// current plan stays.
				if (!CheckXmlVersion(oTestPlan)) return false;
			}
			else
			{
				// Any extension other than .xml or .pl4 is read as the XplDef legacy format.
				ELegacyFile legacyFile = (sExtension == ".pl4") ? 
					ELegacyFile.PLA : 
					ELegacyFile.XplDef;

				oTestPlan = OpenLegacyTestPlan(base.MainForm, sPathNoExtension ,legacyFile);

				// If the legacy load returns null, a new default plan is built instead, and its
				// result (true) is returned.
				if (oTestPlan == null)
					return CreateNewTestPlan();
			}

			m_oTestPlan = oTestPlan;
			NotifyFileChanged(oFile.FullPath);

			MainForm.FindInnerTabPanelBySelectors
				(ESharedMainTabs.TestPlan, ETestPlanTab.Comtrade, true);

			m_oMainForm.SetInnerTabEnabled(ESharedMainTabs.TestResults, 
				ESharedTestResultsTab.Plots, m_oTestPlan.Test.RecordingModel.HasResults);

			SetFileDescriptor(oFile, m_oTestPlan);

			SetBatteryFromTest();
			return true;
		}



		protected override void NotifyFileChanged(string sFile)
		{
			base.NotifyFileChanged(sFile);

			TabPageAdv oPageAdv = m_oMainForm.FindInnerTabPageBySelectors
				(ESharedMainTabs.TestPlan, ETestPlanTab.Swing);

			if (oPageAdv != null)
				oPageAdv.ImageIndex = (PlaybackTest.SignalGenerator.SwingEnabled)? 1 : 0;

			CheckEnablePlotEditingPanel();
		}



		public override void NotifyModelChanged(bool bRefresh)
		{
			CheckEnablePlotEditingPanel();
			base.NotifyModelChanged(bRefresh);
		}


		#region Selections in Status Bar Run mode Combo

		public override void SelectRunMode(Point oLocation)
		{
			TwPlaybackTest oPlaybackTest = PBTest;
			SelectRunModeDialog oDialog = new SelectRunModeDialog
				(oPlaybackTest.RunMode, oPlaybackTest.PlaybackRunMode, oPlaybackTest.IncludeStates);

			// Moves the dialog left by its own width, so its right edge sits at the given point.
			oDialog.Location = new Point(oLocation.X - oDialog.Width, oLocation.Y);
			DialogResult eResult = oDialog.ShowDialog();

			// Any result except Cancel applies all three choices; Yes also starts the run at once.
			if (eResult != DialogResult.Cancel)
			{
				oPlaybackTest.RunMode = oDialog.RunMode;
				oPlaybackTest.PlaybackRunMode = oDialog.PlaybackRunMode;
				oPlaybackTest.IncludeStates = oDialog.IncludeStates;
				NotifyModelChanged(false);

				if (eResult == DialogResult.Yes)
					RunImmediate();
			}
			oDialog.Dispose();
		}


		public override bool RunImmediate()
		{
			// Handlers are attached only after the base checks pass and before the test starts, so
			// no event from the run goes unhandled.
			if (!base.RunImmediate()) return false;

			m_oInstrument.OperationComplete += OperationComplete;
			m_oInstrument.NewInstrumentState += InstrumentStateChanged;
			m_oInstrument.NewPlaybackState += PlaybackStateChanged;
			m_oInstrument.NewRecordingState += RecordingStateChanged;

			// Start Testing
			NotifyTestStatus(ETestStatus.RunningTest);
			m_oInstrument.PerformPlaybackTest(Test, TWMainForm);
			return true;
		}



		public void PlaybackStateChanged(object sender, PlaybackStateChangedEventArgs e)
		{
			// When called off the UI thread, the handler queues itself on the form's thread with
			// the same arguments and does no work here.
			if (m_oMainForm.InvokeRequired) 
				m_oMainForm.BeginInvoke(new PlaybackStateChangedDelegate(PlaybackStateChanged), 
					new object [] {sender, e});

			else 
			{
				// For example, 3 enabled sources and 1 enabled wired output give 4 total signals
				// in the progress text.
				int iTotalSignals = PBTest.NumEnabledSources + PBTest.NumEnabledWiredOutputs;

				m_oMainForm.SetProgress(SR.Disp_TransferProgress
					(e.CurrentSignal, iTotalSignals, e.CurrentSample, PBTest.Comtrade.ComtradeHeader.SampleCount));
			}
		}
		private delegate void PlaybackStateChangedDelegate(object sender, PlaybackStateChangedEventArgs e);


		public override void TestComplete()
		{
			// Removes exactly the four handlers added in RunImmediate, so a later run does not
			// attach them a second time.
			m_oInstrument.OperationComplete -= OperationComplete;
			m_oInstrument.NewInstrumentState -= InstrumentStateChanged;
			m_oInstrument.NewPlaybackState -= PlaybackStateChanged;
			m_oInstrument.NewRecordingState -= RecordingStateChanged;
		}

		#endregion




		#region Helper Methods

		private void CheckEnablePlotEditingPanel()
		{
			// The panel is enabled when the COMTRADE data has at least one channel or the
			// generator has at least one signal.
			bool bEnable = PlaybackTest.Comtrade.Channels.Count > 0 || 
				PlaybackTest.SignalGenerator.GeneratedSignals.Count > 0;

			m_oMainForm.SetInnerTabEnabled(ESharedMainTabs.TestPlan, 
				ESharedTestPlanTab.ComtradePlots, bEnable);
		}

		#endregion
	}
}
