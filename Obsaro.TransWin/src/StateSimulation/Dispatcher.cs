/*
 * Coordinates the state simulation test plan with the main form and the instrument. Creating or
 * opening a plan stores it as the current plan and refreshes the tabs and the file descriptor, and
 * opening also applies the battery settings from the test. A run subscribes four instrument events
 * and then starts the simulation, and TestComplete unsubscribes the same four events afterwards.
 * State change events are checked with InvokeRequired and re-posted to the form's thread before
 * they update the progress text and the selected state in the details panel. The current test's
 * outputs and states are also exposed through IWiredOutputsModelProvider.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.F6.UI;
using Obsaro.F6.Services;
using Obsaro.F6.LocalizedStrings;
using T = Obsaro.TransWin.LocalizedStrings;
using Obsaro.TransWin.Shared;
using Obsaro.UI;
using Obsaro.UI.Shared;
using Obsaro.TransWin;
using Obsaro.IO;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.Reporting.Services;

namespace Obsaro.TransWin.StateSimulation
{
  public class Dispatcher : TransWinDispatcherBase, IWiredOutputsModelProvider
  {
    #region Constructors

    public Dispatcher(MainForm oForm) : base(oForm)
    {
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Casts the base plan field, so it throws InvalidCastException if the current plan is of
    /// another type.
    /// </summary>
    public StateSimulationTestPlan SSTestPlan
    {
      get
      {
        return (StateSimulationTestPlan)m_oTestPlan;
      }
    }

    public TwStateSimulationTest SSTest
    {
      get
      {
        return (TwStateSimulationTest)m_oTestPlan.Test;
      }
    }

    public MainForm SSMainForm
    {
      get
      {
        return (MainForm)m_oMainForm;
      }
    }
    #endregion

    #region Callback properties

    protected override string RunCaption
    {
      get { return Obsaro.TransWin.LocalizedStrings.SR.Disp_SSimCaption; }
    }

    #endregion

    #region Public methods

    public override EFileType FileType
    {
      get { return EFileType.StateSimul; }
    }

    public override string FileExtension
    {
      get
      {
        // The extension has two parts, and the XML branch of OpenTestPlan strips both of them
        // before loading.
        return ".ssimul.xml";
      }
    }

    public override bool CreateNewTestPlan()
    {
      m_oTestPlan = StateSimulationTestPlan.CreateNewTestPlan();
      m_oTestPlan.Label = NewTestPlanName;
      NotifyFileChanged(null);
      TWMainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ETestPlanTab.Details, true);
      // The Plots results tab is enabled only while the new test's recording model reports
      // results.
      TWMainForm.SetInnerTabEnabled(ESharedMainTabs.TestResults, ESharedTestResultsTab.Plots,
        m_oTestPlan.Test.RecordingModel.HasResults);
      SetFileDescriptor(null, m_oTestPlan);
      return true;
    }

    public override bool OpenTestPlan(DefaultFileDescriptor oFile)
    {
      TestPlanBase oTestPlan = null;
      string sExtension = System.IO.Path.GetExtension(oFile.FullPath).ToLower();
      // Path without its last extension, used as the base for the legacy .TST results file.
      string sResultsFilePath = System.IO.Path.ChangeExtension(oFile.FullPath, null);

      switch (sExtension)
      {
        case ".ss1":
        case ".ss2":
          // .ss1 selects the SS1 legacy format, and the other extension in this branch selects
          // SS2.
          oTestPlan = OpenLegacyTestPlan(MainForm, sResultsFilePath, (sExtension == ".ss1") ? ELegacyFile.SS1 : ELegacyFile.SS2);
          // Load Results
          TSTFileIO.TSTLoad(sResultsFilePath + ".TST", null, oTestPlan.Tests, null, false);
          // Each loaded test gets the default recording setup after its results are loaded.
          foreach (TwStateSimulationTest oTestModel in oTestPlan.Tests)
          {
            oTestModel.SetupDefaultRecording();
          }
          oTestPlan.InitializeChannelColors();
          break;
        case ".xml":
          // Strips the second extension: "plan.ssimul.xml" becomes "plan.ssimul" above and "plan"
          // here, which XmlLoad takes as its base path.
          sResultsFilePath = System.IO.Path.ChangeExtension(sResultsFilePath, null);
          oTestPlan = StateSimulationTestPlan.XmlLoad(sResultsFilePath);
          // A failed version check returns false before the current plan is replaced, so the
          // previous plan stays active.
          if (!CheckXmlVersion(oTestPlan))
            return false;
          break;
        default:
          break;
      }

      m_oTestPlan = oTestPlan;
      NotifyFileChanged(oFile.FullPath);
      TWMainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true);
      SetFileDescriptor(oFile, m_oTestPlan);
      SetBatteryFromTest();
      return true;
    }

    protected override void NotifyFileChanged(string sFile)
    {
      base.NotifyFileChanged(sFile);
      Syncfusion.Windows.Forms.Tools.TabPageAdv planPSMTabPage = m_oMainForm.FindInnerTabPageBySelectors(
        ESharedMainTabs.TestPlan, ESharedTestPlanTab.PSM);
      // The PSM tab shows image 1 only when live sync is on, the PSM is connected and it has
      // states, otherwise image 0.
      planPSMTabPage.ImageIndex = (SSTest.IsLiveSyncPSM && SSTest.IsConnectedPSM && SSTest.HasPsmStates) ? 1 : 0;
      CheckEnablePlanSignalsPanel();
    }

    public override void NotifyModelChanged(bool bRefresh)
    {
      // Whether the Plots tab is enabled is recomputed before the base class handles the change.
      CheckEnablePlanSignalsPanel();
      base.NotifyModelChanged(bRefresh);
    }

    public override void SelectRunMode(Point oLocation)
    {
      SelectRunModeDialog oDialog = new SelectRunModeDialog(SSTest.RunMode);
      // Shifts the dialog left by its own width so that its right edge sits at the given point.
      oDialog.Location = new Point(oLocation.X - oDialog.Width, oLocation.Y);
      DialogResult eDialogResult = oDialog.ShowDialog();
      // Cancel discards the choice; any other result stores the run mode, and Yes also starts a
      // run at once.
      if (eDialogResult != DialogResult.Cancel)
      {
        SSTest.RunMode = oDialog.RunMode;
        NotifyModelChanged(false);
        if (eDialogResult == DialogResult.Yes)
        {
          RunImmediate();
        }
      }
      // Disposed explicitly because a form shown with ShowDialog is not disposed when it closes.
      oDialog.Dispose();
    }

    public override bool RunImmediate()
    {
      if (!base.RunImmediate())
        return false;
      // Handlers are attached only after the base run succeeds and before the simulation starts,
      // so the run's events reach them; if TestComplete did not detach them, a later run would
      // attach a second set.
      m_oInstrument.OperationComplete += new OperationCompleteEventHandler(OperationComplete);
      m_oInstrument.NewInstrumentState += new InstrumentStateChangedEventHandler(InstrumentStateChanged);
      m_oInstrument.NewSSimulState += new SSimulStateChangedEventHandler(SSimulStateChanged);
      m_oInstrument.NewRecordingState += new RecordingStateChangedEventHandler(RecordingStateChanged);
      NotifyTestStatus(ETestStatus.RunningTest);
      m_oInstrument.PerformStateSimulation(Test, TWMainForm);
      return true;
    }


    public override void TestComplete()
    {
      // Removing a newly created delegate works because delegate removal matches by target and
      // method, not by instance.
      m_oInstrument.OperationComplete -= new OperationCompleteEventHandler(OperationComplete);
      m_oInstrument.NewInstrumentState -= new InstrumentStateChangedEventHandler(InstrumentStateChanged);
      m_oInstrument.NewSSimulState -= new SSimulStateChangedEventHandler(SSimulStateChanged);
      m_oInstrument.NewRecordingState -= new RecordingStateChangedEventHandler(RecordingStateChanged);
    }

    #endregion

    #region Private methods

    private delegate void SSimulStateChangedDelegate(object sender, SSimulStateChangedEventArgs e);
    public void SSimulStateChanged(object sender, SSimulStateChangedEventArgs e)
    {
      if (m_oMainForm.InvokeRequired)
      {
        // Posts the call to the form's thread asynchronously and returns, and the handler then
        // runs again there with the same arguments.
        m_oMainForm.BeginInvoke(new SSimulStateChangedDelegate(SSimulStateChanged), new object[] {sender, e});
        return;
      }
      // A negative state index skips the progress text but is still passed to SelectState. The
      // index is zero based, so state 0 of 4 states passes 1 and 4.
      if (e.SSimulCurrentState >= 0)
      {
        m_oMainForm.SetProgress(SR.StateNofM(e.SSimulCurrentState + 1, SSTest.States.Count));
      }
      StatesDetailPanel oDetailsPanel =
        (StatesDetailPanel)m_oMainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ETestPlanTab.Details, true);
      oDetailsPanel.SelectState(e.SSimulCurrentState);
      m_oMainForm.ReactivateProgressForm();
    }

    private void CheckEnablePlanSignalsPanel()
    {
      // The Plots tab is usable when the test has at least one source, wired input or default
      // wired output.
      bool bEnable = SSTest.Sources.Count > 0 || SSTest.WiredInputs.Count > 0
        || SSTest.DefaultWiredOutputs.Count > 0;
      m_oMainForm.SetInnerTabEnabled(ESharedMainTabs.TestPlan, ESharedTestPlanTab.Plots, bEnable);
    }
    #endregion

    #region IWiredOutputsModelProvider Implementation

    /// <summary>
    /// These provider members read the same current test as the Test property, so they follow
    /// whichever plan is loaded.
    /// </summary>
    IList<WiredOutput> IWiredOutputsModelProvider.WiredOutputs
    {
      get { return Test.DefaultWiredOutputs; }
    }

    IList<State> IWiredOutputsModelProvider.States
    {
      get { return Test.States; }
    }

    TestBase IWiredOutputsModelProvider.Test
    {
      get { return this.Test; }
    }

    string IWiredOutputsModelProvider.FirstUnusedOutput
    {
      get { return Test.GetFirstUnusedOutput(EFaultType.AllFaults); }
    }

    #endregion

  }
}
