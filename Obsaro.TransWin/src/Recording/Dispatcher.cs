/*
 * Adapts the shared TransWin dispatcher to recording test plans: it builds or loads a
 * RecordingTestPlan, sets up the main form's tabs and runs recordings on the instrument.
 * RunImmediate attaches three instrument event handlers and then starts PerformRecording, and
 * TestComplete detaches the same three, so the two calls must pair up for each run. SelectRunMode
 * writes the chosen mode and delay onto the current test and may start a run. GetRecordingSources
 * opens the instrument on its own to read source names and stops it afterwards.
 */
namespace Obsaro.TransWin.Recording
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections;
	using Obsaro.F6.Model;
	using Obsaro.F6.Services;
	using Obsaro.F6.Protocol;
	using Obsaro.IO;
	using Obsaro.UI;
	using Obsaro.UI.Shared;
	using Obsaro.TransWin.Shared;
    using Obsaro.TransWin.LocalizedStrings;

	public class Dispatcher : TransWinDispatcherBase
	{
		public Dispatcher( MainForm oForm ) : base( oForm )
		{
		}

		/// <summary>
		/// These casts throw InvalidCastException unless the base fields hold recording types, as
		/// CreateNewTestPlan and OpenTestPlan here store them.
		/// </summary>
		public MainForm REMainForm { get { return ( MainForm )m_oMainForm; } }
		public RecordingTestPlan RETestPlan { get { return ( RecordingTestPlan )m_oTestPlan; } }
		public RecordingTest RETest { get { return ( RecordingTest )m_oTestPlan.Test; } }

		protected override string RunCaption
		{
			get { return SR.Disp_RecordingCaption; }
		}

		public override EFileType FileType
		{
			get { return EFileType.Recording; }
		}

		public override string FileExtension
		{
			// The extension has two parts, which is why OpenTestPlan strips two extensions from
			// the chosen path.
			get { return ".record.xml"; }
		}

		public override bool CreateNewTestPlan()
		{
			m_oTestPlan = new RecordingTestPlan();
			m_oTestPlan.Label = NewTestPlanName;
			RecordingTest oTest = new RecordingTest();
			// named as a new state simulation test is (the window's test list shows the label)
			oTest.Label = m_oTestPlan.UniqueNewTestName(oTest);
			oTest.ParentPlan = m_oTestPlan;
			m_oTestPlan.Tests.Add( oTest );
			m_oTestPlan.Test = oTest;
			// The test starts from the default 6150 instrument configuration and gets default
			// recording settings with recording turned on, all before the form is notified.
			oTest.InitializeSources( InstrumentConfiguration.Default6150Configuration );
			oTest.InitializeChannelColors();
			oTest.SetupDefaultRecording();
			oTest.RecordingModel.RecordingEnabled = true;
            oTest.CyclesReferenceFrequency = TransWin.SessionPreferences.CyclesReferenceFrequency;

			NotifyFileChanged( null );
			MainForm.FindInnerTabPanelBySelectors( ESharedMainTabs.TestPlan, ESharedTestPlanTab.Sources, true );
			MainForm.SetInnerTabEnabled( ESharedMainTabs.TestResults, ESharedTestResultsTab.Plots, m_oTestPlan.Test.RecordingModel.HasResults );
			SetFileDescriptor( null, m_oTestPlan );
			return true;
		}

		public override bool OpenTestPlan( DefaultFileDescriptor oFile )
		{
			// Path.ChangeExtension with null strips only the last extension, so two calls turn
			// plan.record.xml into plan, the path handed to XmlLoad.
			string sFullPathNoExtension = Path.ChangeExtension(oFile.FullPath, null);
			sFullPathNoExtension = Path.ChangeExtension(sFullPathNoExtension, null);

			RecordingTestPlan oTestPlan = RecordingTestPlan.XmlLoad(sFullPathNoExtension);	//Load Recording TestPlan

			// A failed version check returns before m_oTestPlan is replaced, so the plan already
			// open stays current.
			if (!CheckXmlVersion(oTestPlan)) return false;

			m_oTestPlan = oTestPlan;
			NotifyFileChanged( oFile.FullPath );
			MainForm.FindInnerTabPanelBySelectors( ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true );
			SetFileDescriptor( oFile, m_oTestPlan );
			SetBatteryFromTest();
			return true;
		}
		public override bool RunImmediate()
		{
			// If the base refuses the run, no handlers are attached and nothing reaches the
			// instrument.
			if ( !base.RunImmediate() )
				return false;
            // Each run's progress button is Stop: in Manual mode, whose run waits for Proceed, it
            // collects; in Delay mode, whose run collects by itself, it cancels the waiting run.
            MainForm.SetProgressButton(EProgressButton.Stop);
            // These handlers are attached for each run and detached in TestComplete; removing them
            // with fresh delegates works because delegates compare equal by target and method.
            m_oInstrument.OperationComplete += new OperationCompleteEventHandler( OperationComplete );
			m_oInstrument.NewInstrumentState += new InstrumentStateChangedEventHandler( InstrumentStateChanged );
            m_oInstrument.NewRecordingState += new RecordingStateChangedEventHandler(RecordingStateChanged);
			NotifyTestStatus( ETestStatus.RunningTest );
            if (RETest.RecordingRunMode == ERecordingRunMode.Manual)
            {
                MainForm.SetProgress(SR.CollectRecordingData);
            }
			m_oInstrument.PerformRecording( Test );
			return true;
		}


		public override void TestComplete()
		{
			m_oInstrument.OperationComplete -= new OperationCompleteEventHandler( OperationComplete );
			m_oInstrument.NewInstrumentState -= new InstrumentStateChangedEventHandler( InstrumentStateChanged );
            m_oInstrument.NewRecordingState -= new RecordingStateChangedEventHandler(RecordingStateChanged);
		}

		public string[] GetRecordingSources()
		{
			ArrayList arrSources = new ArrayList();
			MainForm.Cursor = Cursors.WaitCursor;

			if ( !InitializeInstrument( false ) )
			{
				MessageBox.Show( Obsaro.F6.LocalizedStrings.SR.NoInstrumentFound, Obsaro.F6.LocalizedStrings.SR.InstrumentError );
			}
			else
			{
				try
				{
					AIMGetSourceInfo oMessage = new AIMGetSourceInfo();
					oMessage.Execute( m_oInstrument.Channel );

					// Sources with an empty name are left out, so the array can be shorter than
					// the instrument's source list, or empty.
					foreach ( AIMSourceInfo oInfo in oMessage.SourceInformation )
					{
						if ( oInfo.Name.Length > 0 )
						{
							arrSources.Add( oInfo.Name );
						}
					}
				}
				catch ( Exception e )
				{
					// On failure the message is shown and the names gathered so far are still
					// returned.
					MessageBox.Show( e.Message, Obsaro.F6.LocalizedStrings.SR.InstrumentError );
					HandleInstrumentFailure();
				}
				finally
				{
					// This runs on success and failure alike, so the instrument opened above is
					// stopped and the cursor restored.
					StopInstrument();
					MainForm.Cursor = Cursors.Default;
				}
			}

			return ( string[] )arrSources.ToArray( typeof( string ) );
		}

		public override void SelectRunMode( Point oLocation )
		{
			RecordingTest oTest = RETest;
            SelectRunModeDialog dialog = new SelectRunModeDialog(oTest.RecordingRunMode, oTest.DelaySeconds);
            // Aligns the dialog's right edge with the given point: at X 500 and a dialog width of
            // 200, the dialog's left edge is 300.
            dialog.Location = new Point(oLocation.X - dialog.Width, oLocation.Y);
            DialogResult result = dialog.ShowDialog();
			// Any result but Cancel stores the mode and delay; Yes also starts a run at once.
			if ( result != DialogResult.Cancel )
			{
                oTest.RecordingRunMode = dialog.RecordingRunMode;
                oTest.DelaySeconds = dialog.DelaySeconds;
				NotifyModelChanged( false );

				if ( result == DialogResult.Yes )
					RunImmediate();
			}

			dialog.Dispose();
		}

        /// <summary>
        /// Sets Proceed on the instrument, which a Manual-mode recording run reads to go on.
        /// </summary>
        public void CollectRecordingData()
        {
            m_oInstrument.Proceed = true;
            
        }
	}
}
