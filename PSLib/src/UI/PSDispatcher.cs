using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using log4net;

using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;
using Obsaro.IO;
using Obsaro.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Obsaro.Infrastructure;
using Obsaro.Util;

using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.UI.BELRAVEL;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The application controller of a PSMainForm: it holds the open relay file, the selected test
	/// plan and test, and runs the file, edit and run commands of the panels.
	/// </summary>
	public class PSDispatcher : F6Dispatcher, IFileHandler
	{
		#region Private Fields
		private static ILog s_oLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private const string PSX_FILTER = "ProtectionSuite files (*.psx)|*.psx";

		private ProtectionSuiteTestPlan m_oTestPlan;
		private TestPlanDescriptor m_oTestPlanDescriptor;
		private List<TestPlanDescriptor> m_cMultiSelectPlans = new List<TestPlanDescriptor>();
		private List<ProtectionSuiteTestBase> m_cMultiSelectTests = new List<ProtectionSuiteTestBase>();
		private FileBrowserInfo m_oFileBrowserInfo;
		private TestRunner m_oTestRunner;
		private readonly Dictionary<Type, Control> m_cTestPanels = new Dictionary<Type, Control>();
		private bool m_bBatteryTestRunning;
		private TimeSpan m_oGoAtTime;
		private Obsaro.PSLib.IO.ProtectionWebServicesHelper m_oWebServicesHelper;
		#endregion

		#region Constructor
		public PSDispatcher(PSMainForm oMainForm) : base(oMainForm)
		{
			m_oFileBrowserInfo = new FileBrowserInfo(false, true);
			m_oFileBrowserInfo.CanReport = true;
			// several relay files are chosen for Reports; Open opens the first
			m_oFileBrowserInfo.CanMultiFileOpen = true;
			m_oFileBrowserInfo.FileTypesInfo = new FileTypeInfo[] {
				new FileTypeInfo(0, PSX_FILTER.Substring(0, PSX_FILTER.IndexOf('|')), new string[] { "*.psx" },
					RelayDescriptor.ColumnsInfo, "PSX", FileHelper.DefaultPersonalFolder) };
			m_oFileBrowserInfo.FileScanner = new RelayFileScanner();
			// the recent list shows the MRU descriptors' own columns (PSMainForm.UpdateMRU wraps each file in one)
			m_oFileBrowserInfo.MRUColumnInfo = MRUDescriptor.ColumnsInfo;
			// The form shows the relay once its tabs are built (StartUI).
			m_oRelay = Relay.CreateNewRelay();
			new RelayIOHelper(m_oRelay);
			// Editions with ProtectionWeb talk to it through one helper; the others have none. The
			// admin and supervisor editions have it too: their Admin tab's panels all query ProtectionWeb.
			if (ProtSuite.SupportsPWeb || ProtSuite.IsAdminProduct || ProtSuite.IsSupervisorProduct)
				m_oWebServicesHelper = new Obsaro.PSLib.IO.ProtectionWebServicesHelper(this);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The ProtectionWeb helper, or null in an edition without ProtectionWeb.
		/// </summary>
		public Obsaro.PSLib.IO.ProtectionWebServicesHelper WebServicesHelper
		{
			get { return m_oWebServicesHelper; }
		}

		public PSMainForm PSMainForm
		{
			get { return (PSMainForm)m_oMainForm; }
		}

		public override void LicenseUpdated()
		{
			PSMainForm.LicenseUpdated();
		}

		public ProtectionSuiteTestPlan TestPlan
		{
			get { return m_oTestPlan; }
		}

		public override TestPlanDescriptor TestPlanDescriptor
		{
			get { return m_oTestPlanDescriptor; }
		}

		/// <summary>
		/// The standalone control panel's step while its tab is shown, else the plan's current test.
		/// </summary>
		public override TestBase Test
		{
			get { return (StandaloneCPTabActive && m_oRelay != null) ? m_oRelay.StandaloneCPTest : (m_oTestPlan != null) ? m_oTestPlan.Test : null; }
		}

		public override bool IsInstrumentBatteryOn
		{
			get { return PSMainForm.IsBatteryOn; }
		}

		public override double InstrumentBatteryVoltage
		{
			get { return PSMainForm.BatteryVoltage; }
		}

		public override FormulaOwnerCollection<SVSourceSet> SVSourceSets
		{
			get { return (m_oRelay != null) ? m_oRelay.SVSourceSets : null; }
		}

		public override bool EnableCalibration
		{
			get { return ProtSuite.HasCalibrationProductCapability; }
		}

		/// <summary>
		/// The path of the open relay file; null while the relay was never saved.
		/// </summary>
		public string PackagePath
		{
			get { return (m_oRelay != null && m_oRelay.IOHelper != null) ? m_oRelay.IOHelper.PackagePath : null; }
		}

		public bool ModelNeedsSave
		{
			get { return IsModelChanged; }
			set { IsModelChanged = value; }
		}

		/// <summary>
		/// No relay in the form (a new relay, saved or not, is one: the plans panel lists its plans).
		/// </summary>
		public bool IsEmpty
		{
			get { return m_oRelay == null; }
		}

		public bool IsTestRunning
		{
			get { return m_bRunningTest || m_bBatteryTestRunning; }
		}

		public List<TestPlanDescriptor> MultiSelectPlansList
		{
			get { return m_cMultiSelectPlans; }
		}

		public List<ProtectionSuiteTestBase> MultiSelectTestsList
		{
			get { return m_cMultiSelectTests; }
		}

		public FileBrowserInfo FileBrowserInfo
		{
			get { return m_oFileBrowserInfo; }
		}

		public List<string> CurrentOpenFiles
		{
			get
			{
				List<string> cFiles = new List<string>();
				if (!string.IsNullOrEmpty(PackagePath))
					cFiles.Add(PackagePath);
				return cFiles;
			}
		}
		#endregion

		#region Model change notification
		public void NotifyModelChanged()
		{
			NotifyModelChanged(true);
		}

		public override void NotifyModelChanged(bool bResyncCurrentPanel)
		{
			base.NotifyModelChanged(bResyncCurrentPanel);
			AdjustTabDynamics();
		}

		public override void NotifyModelResync(bool bResyncCurrentPanel)
		{
			// the panels of the selected test's kind are put on the tabs first, so the panel
			// resynced is one of its own (another kind's panel can't show it)
			AdjustTabDynamics();
			base.NotifyModelResync(bResyncCurrentPanel);
		}

		public void AdjustTabDynamics()
		{
			ShowPanelsOfTest();
			PSMainForm.AdjustTabsEnabledAndDynamicTitles();
		}

		/// <summary>
		/// Puts the Details and Results panels of the selected test's kind on the main window's
		/// tabs (one panel of each kind, made when first needed; kinds without a panel of their
		/// own keep the plain ones the main window starts with).
		/// </summary>
		private void ShowPanelsOfTest()
		{
			if (m_oMainForm == null || Test == null || m_oMainForm.FindOuterTabPageBySelector(EPSMainTabs.Details) == null)
				return;
			Type oDetails = null, oResults = null;
			TestBase oTest = Test;
			if (oTest is GenericResponseTest) { oDetails = typeof(GRTDetailsPanel); oResults = typeof(GRTHistoryPanel); }
			else if (oTest is F6tCurrentCharTest) oDetails = typeof(CurrentCharPanel);
			else if (oTest is F6tDifferentialTest) oDetails = typeof(DiffCharPanel);
			else if (oTest is F6tDirectionalTest) oDetails = typeof(DirectionalPanel);
			else if (oTest is F6tVFCharTest) oDetails = typeof(VoltageFreqCharPanel);
			else if (oTest is StateSimulationTest) { oDetails = typeof(SSimDetailsPanel); oResults = typeof(SSimHistoryPanel); }
			else if (oTest is TransientPlaybackTest) { oDetails = typeof(TransPlaybackDetailsPanel); oResults = typeof(TransPlaybackHistoryPanel); }
			else if (oTest is PowerModelPlaybackTest && ((PowerModelPlaybackTest)oTest).TestStepType == EPSTestStepType.TransmissionPSM) { oDetails = typeof(psm.TransmissionOuterDetailsPanel); oResults = typeof(psm.TransmissionOuterHistoryPanel); }
			else if (oTest is PowerModelPlaybackTest && ((PowerModelPlaybackTest)oTest).TestStepType == EPSTestStepType.TransformerPSM) { oDetails = typeof(psm.TransformerOuterDetailsPanel); oResults = typeof(psm.TransformerOuterHistoryPanel); }
			// the other power model steps (TGF, and the converter's power application step with its TGF model)
			else if (oTest is PowerModelPlaybackTest) { oDetails = typeof(psm.TgfOuterDetailsPanel); oResults = typeof(psm.TgfOuterHistoryPanel); }
			else if (oTest is HarmonicsTest) { oDetails = typeof(HarmonicRampDetailsPanel); oResults = typeof(HarmonicsHistoryPanel); }
			else if (oTest is PmuTestBase) { oDetails = typeof(PmuDetailsPanel); oResults = typeof(PmuHistoryPanel); }
			else if (oTest is TransducerTestBase) { oDetails = typeof(TransducerDetailsPanel); oResults = typeof(TransducerHistoryPanel); }
			else if (oTest is RecordOnlyStep) { oDetails = typeof(RecordOnlyDetailsPanel); oResults = typeof(RecordOnlyHistoryPanel); }
			else if (oTest is ControlPanelStep) oDetails = typeof(ControlPanelDetailsPanel);
			else if (oTest is StationBatteryTest) { oDetails = typeof(StationBatteryDetailsPanel); oResults = typeof(StationBatteryHistoryPanel); }
			else if (oTest is DataEntryStep) { oDetails = typeof(DataEntryStepDetailsPanel); oResults = typeof(DataEntryHistoryPanel); }
			else if (oTest is PdfStep) { oDetails = typeof(PdfStepDetailsPanel); oResults = typeof(PdfStepHistoryPanel); }
			else if (oTest is DocumentsStep) oResults = typeof(DocumentStepHistoryPanel);
			else if (oTest is ExternStep) { oDetails = typeof(ExternStepDetailsPanel); oResults = typeof(ExternStepHistoryPanel); }
			else if (oTest is SpreadsheetStep) { oDetails = typeof(SpreadsheetDetailsPanel); oResults = typeof(SpreadsheetHistoryPanel); }
			else if (oTest is BatteryStep) oDetails = typeof(BatteryPanel);
			ReplaceTestPanel(TestPanel(oDetails ?? typeof(DetailsOuterPanelBase)), EPSMainTabs.Details);
			ReplaceTestPanel(TestPanel(oResults ?? typeof(GRTHistoryPanel)), EPSMainTabs.Results);
		}

		/// <summary>
		/// Puts the panel on the tab when another is there (replacing a shown tab's panel by itself
		/// would leave it deactivated, so that it no longer follows the model).
		/// </summary>
		private void ReplaceTestPanel(Control oPanel, EPSMainTabs eTab)
		{
			if (m_oMainForm.FindOuterTabPanelBySelector(eTab) != oPanel)
				m_oMainForm.ReplaceOuterTabPanel(oPanel, eTab, null);
		}

		private Control TestPanel(Type oPanelType)
		{
			Control oPanel;
			if (!m_cTestPanels.TryGetValue(oPanelType, out oPanel))
			{
				Control oOnTab = m_oMainForm.FindOuterTabPanelBySelector(oPanelType == typeof(GRTHistoryPanel) ? EPSMainTabs.Results : EPSMainTabs.Details);
				oPanel = (oOnTab != null && oOnTab.GetType() == oPanelType) ? oOnTab : (Control)Activator.CreateInstance(oPanelType);
				m_cTestPanels[oPanelType] = oPanel;
			}
			return oPanel;
		}

		public void UpdateTestNavigator()
		{
			PSMainForm.UpdateTestNavigator(m_oTestPlan);
		}

		/// <summary>
		/// The link cells to a test's trigger or wired inputs open its Details > Inputs tab.
		/// </summary>
		public override void ActivateWiredInputsTab()
		{
			m_oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.Inputs, true);
		}
		#endregion

		#region Relay files
		public void CreateNewRelay()
		{
			CreateNewRelay(true);
		}

		/// <summary>
		/// Replaces the open relay by a new one; with bConfirmSave the user may first save changes
		/// or cancel.
		/// </summary>
		public bool CreateNewRelay(bool bConfirmSave)
		{
			return SetNewRelay(bConfirmSave, false);
		}

		public void CreateNewStationBattery()
		{
			CreateNewStationBattery(true);
		}

		public bool CreateNewStationBattery(bool bConfirmSave)
		{
			return SetNewRelay(bConfirmSave, true);
		}

		private bool SetNewRelay(bool bConfirmSave, bool bStationBattery)
		{
			if (bConfirmSave && !QuerySaveRelay(true))
				return false;

			Relay oRelay = Relay.CreateNewRelay();
			oRelay.IsStationBattery = bStationBattery;
			// The standalone control panel of a new relay gets the sources of a new step, unless
			// the default panel from the preferences brought its own.
			if (oRelay.StandaloneCPTest.Configuration == null)
			{
				oRelay.StandaloneCPTest.InitializeNewTest(oRelay);
				oRelay.StandaloneCPTest.FormulaContext.SetParentContext(oRelay.FormulaContext);
				oRelay.StandaloneCPTest.OnRelayHookup(oRelay);
			}
			new RelayIOHelper(oRelay);
			// A new relay starts with one empty plan, so the Test Plan tab the launcher's New
			// choice shows has a plan to add tests to; a station battery's plan holds the battery
			// test the battery demo plan makes, current, as the Electrician edition has no Test
			// Plan tab to add one and its battery screens work on the current test.
			ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan() { Relay = oRelay, Label = oRelay.UniqueNewTestPlanName };
			oRelay.IOHelper.InsertTestPlan(oPlan, 0);
			if (bStationBattery)
			{
				oPlan.AddNewTest(new StationBatteryTest(true));
				oPlan.SelectedTestIndex = 0;
			}
			SetRelay(oRelay);
			SelectTestPlanAt(0);
			return true;
		}

		private void SetRelay(Relay oRelay)
		{
			if (m_oRelay != null && m_oRelay.IOHelper != null && !ReferenceEquals(m_oRelay, oRelay))
				m_oRelay.IOHelper.ClosePackage(true);
			m_oRelay = oRelay;
			m_oTestPlan = null;
			m_oTestPlanDescriptor = null;
			m_cMultiSelectPlans.Clear();
			m_cMultiSelectTests.Clear();
			m_oSelectedHistoryTestRun = null;
			IsModelChanged = false;
			// no plan is open now: leave the Test Plan tab (it gets disabled) before the current panel resyncs
			PSMainForm.AdjustTabsEnabled();
			// the Reports tab gives up the files the Files tab's Reports gave it for this relay
			ReportsPanel oReports = m_oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Reports) as ReportsPanel;
			if (oReports != null && oReports.IsBuiltUI)
				oReports.SetReportFileList(null);
			NotifyModelResync(true);
			UpdateTestNavigator();
		}

		/// <summary>
		/// Opens a relay file, or a test plan inside one; bNavigateTo shows the plan's first test.
		/// ReOpen (Replace) given the open relay's file opens it anew.
		/// </summary>
		public bool OpenFile(IFileDescriptor oFile, EFileOpenType eOpenType, bool bNavigateTo)
		{
			TestPlanDescriptor oPlanDescriptor = oFile as TestPlanDescriptor;
			string sPath = (oPlanDescriptor != null) ? oPlanDescriptor.PackagePath : oFile.FullPath;

			if (string.Compare(sPath, PackagePath, true) != 0 || (eOpenType == EFileOpenType.ReOpen && oPlanDescriptor == null))
			{
				if (eOpenType != EFileOpenType.InitMergeForView && !QuerySaveRelay(true))
					return false;

				Relay oRelay;
				// a ProtectionWeb relay has no path: it is downloaded
				Obsaro.PSLib.IO.ProtectionWebDeviceDescriptor oWebDevice = oFile as Obsaro.PSLib.IO.ProtectionWebDeviceDescriptor;
				try
				{
					oRelay = oWebDevice != null ? m_oWebServicesHelper.DownloadPackage(oWebDevice) : RelayIOHelper.OpenRelayFile(sPath, true, false);
				}
				catch (Exception ex)
				{
					s_oLog.Debug("OpenFile " + sPath, ex);
					MessageBox.Show(m_oMainForm, ex.Message, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if (oRelay == null)
				{
					if (oWebDevice != null)
						MessageBox.Show(m_oMainForm, SR.Dispatcher_RelayDownloadFailed(oWebDevice.Name), CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				SetRelay(oRelay);
				ProtSuite.SingletonInstance.UpdateAllMRUs(oWebDevice != null ? (IFileDescriptor)oWebDevice : m_oRelay.IOHelper.RelayDescriptor);
			}

			if (oPlanDescriptor != null)
			{
				int ixPlan = FindPlanIndex(oPlanDescriptor.InnerPath);
				if (ixPlan >= 0)
				{
					SelectTestPlanAt(ixPlan);
					if (bNavigateTo)
						m_oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.TestPlan, ETestPlanTabs.TestSteps, true);
				}
			}
			return true;
		}

		public void OpenFiles(IFileDescriptor[] aoFiles, EFileOpenType eOpenType, bool bChangeTabs)
		{
			if (aoFiles == null || aoFiles.Length == 0)
				return;
			// a file of the recent list is a relay file wrapped in its MRU descriptor
			RelayDescriptor oRelayFile = MRUDescriptor.GetInnerFileDescriptor(aoFiles[0]) as RelayDescriptor;
			if (OpenFile(aoFiles[0], eOpenType, bChangeTabs) && bChangeTabs && (oRelayFile != null || aoFiles[0] is Obsaro.PSLib.IO.ProtectionWebDeviceDescriptor))
				SelectDefaultTab(oRelayFile);
		}

		/// <summary>
		/// After a relay file was opened: a file holding plans shows their list, else the device.
		/// An edition that hides the list (a basic one's single plan) gets the plan open, as the
		/// list's first row opens it, so its Details test the plan's current test.
		/// </summary>
		public void SelectDefaultTab(RelayDescriptor oFile)
		{
			if (m_oRelay.IOHelper.TestPlanCount > 0)
				m_oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Device, EDeviceTabs.TestPlans, true);
			else
				m_oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Device);
			if (m_oTestPlan == null && m_oRelay.IOHelper.TestPlanCount > 0 && !m_oMainForm.FindInnerTabPageBySelectors(EPSMainTabs.Device, EDeviceTabs.TestPlans).TabVisible)
				SelectTestPlanAt(0);
		}

		public bool IsThisActiveFileAndNeedsSave(string sPath)
		{
			return ModelNeedsSave && string.Compare(sPath, PackagePath, true) == 0;
		}

		public void SaveRelay()
		{
			SaveRelay(false, false);
		}

		/// <summary>
		/// Saves the relay file, asking for a name on Save As, on a file never saved, or when the
		/// formulas are stripped (that copy is written beside the original).
		/// </summary>
		public bool SaveRelay(bool bForceSaveAs, bool bStripFormulas)
		{
			string sPath = PackagePath;
			if (bForceSaveAs || bStripFormulas || string.IsNullOrEmpty(sPath))
			{
				using (SaveFileDialog oDialog = new SaveFileDialog())
				{
					oDialog.Filter = PSX_FILTER;
					oDialog.DefaultExt = "psx";
					oDialog.FileName = string.IsNullOrEmpty(sPath) ? m_oRelay.Name : Path.GetFileName(sPath);
					oDialog.InitialDirectory = string.IsNullOrEmpty(sPath) ? FileHelper.DefaultPersonalFolder : Path.GetDirectoryName(sPath);
					if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
						return false;
					sPath = oDialog.FileName;
				}
			}

			Cursor oCursor = m_oMainForm.Cursor;
			m_oMainForm.Cursor = Cursors.WaitCursor;
			try
			{
				RelayDescriptor oDescriptor = m_oRelay.IOHelper.SaveRelay(sPath, bStripFormulas, false, bStripFormulas);
				if (oDescriptor == null)
					return false;
				if (!bStripFormulas)
				{
					IsModelChanged = false;
					ProtSuite.SingletonInstance.UpdateAllMRUs(oDescriptor);
				}
				// the Files tab lists the file just written
				PSMainForm.RefreshFileBrowserFileList();
			}
			catch (Exception ex)
			{
				s_oLog.Debug("SaveRelay " + sPath, ex);
				MessageBox.Show(m_oMainForm, ex.Message, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				m_oMainForm.Cursor = oCursor;
			}
			AdjustTabDynamics();
			return true;
		}

		/// <summary>
		/// Writes the relay to a temporary file (for reports of a relay with unsaved changes) and
		/// returns its path.
		/// </summary>
		public string SaveRelayToTemp()
		{
			string sPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".psx");
			m_oRelay.IOHelper.SaveRelayToNewFile(sPath);
			return sPath;
		}

		/// <summary>
		/// Yes saves, No drops the changes, Cancel (when allowed) stops what was asked.
		/// </summary>
		private bool QuerySaveRelay(bool bAllowCancel)
		{
			if (!ModelNeedsSave || m_oRelay == null)
				return true;
			DialogResult eResult = MessageBox.Show(m_oMainForm, SR.Warning_Save_File, Application.ProductName,
				bAllowCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (eResult == DialogResult.Cancel)
				return false;
			if (eResult == DialogResult.Yes)
				return SaveRelay(false, false);
			return true;
		}

		/// <summary>
		/// Asks sMessage; Yes saves the relay file (true when it was saved), No leaves it unsaved
		/// and answers false.
		/// </summary>
		public bool ConfirmAndSaveOpenRelay(string sMessage)
		{
			if (MessageBox.Show(m_oMainForm, sMessage, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return false;
			return SaveRelay(false, false);
		}

		public string MakeUniqueFilename(string sFilename, string sExtension)
		{
			string sCandidate = sFilename;
			for (int i = 1; File.Exists(sCandidate + "." + sExtension); i++)
				sCandidate = string.Format("{0}({1})", sFilename, i);
			return sCandidate;
		}

		public bool CanClose()
		{
			// a run on the test set holds the window; the battery's readings typed in (Run new)
			// run until the user leaves them, so those are saved or not as other edits
			if (m_bRunningTest)
				return false;
			return QuerySaveRelay(true) && (!CharacteristicNeedsSave || QuerySaveCharacteristics(true) != DialogResult.Cancel);
		}

		public void DidClose()
		{
			m_cMultiSelectPlans.Clear();
			m_cMultiSelectTests.Clear();
		}

		public void ShutDown()
		{
			if (m_oTestRunner != null && m_oTestRunner.IsBusy)
				m_oTestRunner.Cancel();
			if (m_oRelay != null && m_oRelay.IOHelper != null)
				m_oRelay.IOHelper.ClosePackage(true);
			if (m_oInstrument != null)
				StopInstrument();
		}
		#endregion

		#region Plans and tests
		private int FindPlanIndex(string sInnerPath)
		{
			for (int i = 0; i < m_oRelay.IOHelper.TestPlanCount; i++)
			{
				if (m_oRelay.IOHelper.GetPlanDescriptorAt(i).InnerPath == sInnerPath)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Makes the plan at ixPlan the selected one, loading it from the file when needed.
		/// </summary>
		public void SelectTestPlanAt(int ixPlan)
		{
			m_oTestPlanDescriptor = m_oRelay.IOHelper.GetPlanDescriptorAt(ixPlan);
			m_oTestPlan = m_oRelay.IOHelper.OpenTestPlanAt(ixPlan);
			if (m_oTestPlanDescriptor != null && m_oTestPlanDescriptor.SettingsGroupIndex != m_oRelay.ActiveSettingsGroupIndex)
				m_oRelay.SetActiveSettingsGroup(m_oTestPlanDescriptor.SettingsGroupIndex);
			m_cMultiSelectTests.Clear();
			m_oSelectedHistoryTestRun = null;
			NotifyModelResync(false);
			UpdateTestNavigator();
		}

		public void SelectTestAt(int ixTest, bool bResyncCurrentPanel)
		{
			if (m_oTestPlan == null || ixTest < 0 || ixTest >= m_oTestPlan.Tests.Count)
				return;
			m_oTestPlan.SelectedTestIndex = ixTest;
			m_oSelectedHistoryTestRun = null;
			PSMainForm.UpdateTestNavigator(ixTest);
			NotifyModelResync(bResyncCurrentPanel);
		}

		public bool RemoveTestplan(TestPlanDescriptor oDescriptor)
		{
			bool bRemoved = m_oRelay.IOHelper.RemoveTestplan(oDescriptor);
			if (bRemoved)
			{
				if (ReferenceEquals(oDescriptor, m_oTestPlanDescriptor))
				{
					m_oTestPlan = null;
					m_oTestPlanDescriptor = null;
				}
				m_cMultiSelectPlans.Remove(oDescriptor);
				NotifyModelChanged(true);
			}
			return bRemoved;
		}
		#endregion


		#region Editing
		/// <summary>
		/// The edit menu and plan list actions; ixPosition is where a new plan goes (0 = end).
		/// </summary>
		public void HandleEditAction(object oSender, EEditHint eHint, int ixPosition = 0)
		{
			// a copy's results are left out when the menu's Exclude results item carries the bit
			bool bExcludeResults = (eHint & EEditHint.ExcludeResults) != 0;
			eHint &= ~EEditHint.ExcludeResults;
			switch (eHint)
			{
				case EEditHint.CreateRelay:
					CreateNewRelay();
					break;
				case EEditHint.CreateStationBatteryDevice:
					CreateNewStationBattery();
					break;
				case EEditHint.AppendNewPlan:
				case EEditHint.InsertNewPlan:
					InsertNewTestPlan(eHint == EEditHint.AppendNewPlan ? m_oRelay.IOHelper.TestPlanCount : Math.Max(0, ixPosition - 1));
					break;
				case EEditHint.AddTestPlanBuilderPlan:
				case EEditHint.InsertTestPlanBuilderTests:
					using (TestPlanWizardDialog oWizard = new TestPlanWizardDialog(this, eHint, ixPosition))
						oWizard.ShowDialog(m_oMainForm);
					// the wizard's Finish and Cancel end it by hiding it, which under Mono leaves its
					// owner disabled
					m_oMainForm.Enabled = true;
					break;
				case EEditHint.AddTestPlanBuilderAdvPlan:
					// the advanced wizard starts on its own model; Finish adds its plans to the relay
					using (Wizard.WizardDialogAdv oWizard = new Wizard.WizardDialogAdv(this, eHint, ixPosition))
						oWizard.ShowDialog(m_oMainForm);
					// its Cancel hides it, which under Mono leaves its owner disabled
					m_oMainForm.Enabled = true;
					break;
				case EEditHint.CreateRelayFromTemplate:
					CreateRelayFromTemplate();
					break;
				case EEditHint.CopyPlanToClipboard:
					if (m_cMultiSelectPlans.Count > 0)
						ClipboardHelper.SaveTestPlansToClipboard(m_oRelay, m_cMultiSelectPlans);
					else if (m_oTestPlan != null)
						ClipboardHelper.SaveTestPlanToClipboard(m_oRelay, m_oTestPlan);
					break;
				case EEditHint.AppendPlanClone:
				case EEditHint.InsertPlanClone:
				case EEditHint.AppendPlanClipboard:
				case EEditHint.InsertPlanClipboard:
					InsertPlanCopies(eHint, (eHint & EEditHint.Append) != 0 ? m_oRelay.IOHelper.TestPlanCount : Math.Max(0, ixPosition - 1), bExcludeResults);
					break;
				case EEditHint.AppendTestClone:
				case EEditHint.InsertTestClone:
				case EEditHint.AppendTestClipboard:
				case EEditHint.InsertTestClipboard:
					if (m_oTestPlan != null)
						InsertTestCopies(eHint, (eHint & EEditHint.Append) != 0 ? m_oTestPlan.Tests.Count : ixPosition, bExcludeResults);
					break;
				case EEditHint.CopyTestToClipboard:
					if (Test is ProtectionSuiteTestBase)
						ClipboardHelper.SaveTestToClipboard(m_oRelay, (ProtectionSuiteTestBase)Test);
					break;
				case EEditHint.ClearInterimTestRun:
				case EEditHint.ApplyInterimTestRun:
					if (Test is HistorizedTestBase)
					{
						if (eHint == EEditHint.ApplyInterimTestRun)
							((HistorizedTestBase)Test).ApplyInterimTestRun();
						else
							((HistorizedTestBase)Test).ClearInterimTestRun();
						NotifyModelChanged(true);
					}
					break;
				case EEditHint.ClearInterimAll:
				case EEditHint.ApplyInterimAll:
					m_oRelay.ApplyOrClearAllInterimResults(eHint == EEditHint.ApplyInterimAll);
					NotifyModelChanged(true);
					break;
				case EEditHint.ClearResultsByUsersAndAllVersions:
					// the item names the operator whose runs go, in every plan
					m_oRelay.IOHelper.ClearResultsInPlans(((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Text, null, EClearResultsSelector.All);
					NotifyModelChanged(true);
					break;
				case EEditHint.ReplaceComtradePL4:
					if (Test is TransientPlaybackTest)
						ReplacePlaybackRecord((TransientPlaybackTest)Test);
					break;
				case EEditHint.ClearResultsAllPlansAll:
				case EEditHint.ClearResultsAllPlansKeepLatest:
				case EEditHint.ClearResultsAllPlansKeepLatestPass:
				case EEditHint.ClearResultsSelectedPlansAll:
				case EEditHint.ClearResultsSelectedPlansKeepLatest:
				case EEditHint.ClearResultsSelectedPlansKeepLatestPass:
				case EEditHint.ClearResultsAllTestsAll:
				case EEditHint.ClearResultsAllTestsKeepLatest:
				case EEditHint.ClearResultsAllTestsKeepLatestPass:
				case EEditHint.ClearResultsSelectedTestsAll:
				case EEditHint.ClearResultsSelectedTestsKeepLatest:
				case EEditHint.ClearResultsSelectedTestsKeepLatestPass:
				case EEditHint.ClearResultsThisTestAll:
				case EEditHint.ClearResultsThisTestKeepLatest:
				case EEditHint.ClearResultsThisTestKeepLatestPass:
					ClearResults(eHint);
					break;
				default:
					MessageBox.Show(m_oMainForm, F6.F6Shared.Localizer.EnumString(typeof(EEditHint), eHint), Application.ProductName);
					break;
			}
		}

		/// <summary>
		/// The Clear results items: the runs of every operator in all plans, the plans list's
		/// selection, the open plan's tests, the steps list's selection or the selected test, all of
		/// them or all but the latest (passed) one.
		/// </summary>
		private void ClearResults(EEditHint eHint)
		{
			// from bit 25 on, each level's Clear all, Keep latest and Keep latest pass in a row
			int ixItem = 0;
			while ((1L << (25 + ixItem)) != (long)eHint)
				ixItem++;
			EClearResultsSelector eSelector = (EClearResultsSelector)(ixItem % 3);
			switch (ixItem / 3)
			{
				case 0:
					m_oRelay.IOHelper.ClearResultsInPlans(null, null, eSelector);
					break;
				case 1:
					m_oRelay.IOHelper.ClearResultsInPlans(null, m_cMultiSelectPlans, eSelector);
					break;
				case 2:
				case 3:
					if (m_oTestPlan != null)
						m_oTestPlan.ClearResultsInTests(null, ixItem / 3 == 2 ? null : m_cMultiSelectTests, eSelector);
					break;
				default:
					if (Test != null)
						Test.ClearResults(null, eSelector);
					break;
			}
			NotifyModelChanged(true);
		}

		/// <summary>
		/// Copies of the selected plans (else the open one) or the plans on the clipboard, inserted
		/// from ixPosition on; the first becomes the open plan.
		/// </summary>
		private void InsertPlanCopies(EEditHint eHint, int ixPosition, bool bExcludeResults)
		{
			List<PlanPlusProxy> cPlans = new List<PlanPlusProxy>();
			if (eHint == EEditHint.AppendPlanClipboard || eHint == EEditHint.InsertPlanClipboard)
				cPlans = ClipboardHelper.GetTestPlans(m_oMainForm);
			else
				foreach (TestPlanDescriptor oDescriptor in m_cMultiSelectPlans.Count > 0 ? m_cMultiSelectPlans : new List<TestPlanDescriptor> { m_oTestPlanDescriptor })
					if (oDescriptor != null)
						cPlans.Add(new PlanPlusProxy((ProtectionSuiteTestPlan)m_oRelay.IOHelper.OpenTestPlan(oDescriptor).Clone(), null));
			if (cPlans.Count == 0)
				return;
			for (int i = 0; i < cPlans.Count; i++)
			{
				cPlans[i].Plan.Relay = m_oRelay;
				if (bExcludeResults)
					cPlans[i].Plan.ClearResultsInTests(null, null, EClearResultsSelector.All);
				m_oRelay.IOHelper.InsertTestPlan(cPlans[i].Plan, cPlans[i].Proxy, ixPosition + i);
			}
			SelectTestPlanAt(ixPosition);
			NotifyModelChanged(true);
		}

		/// <summary>
		/// Copies of the selected tests (else the open one) or the tests on the clipboard, inserted
		/// in the open plan from ixPosition on; the first becomes the selected test.
		/// </summary>
		private void InsertTestCopies(EEditHint eHint, int ixPosition, bool bExcludeResults)
		{
			List<TestPlusProxy> cTests = new List<TestPlusProxy>();
			if (eHint == EEditHint.AppendTestClipboard || eHint == EEditHint.InsertTestClipboard)
				cTests = ClipboardHelper.GetTests(m_oMainForm, m_oTestPlan);
			else
				foreach (TestBase oTest in m_cMultiSelectTests.Count > 0 ? m_cMultiSelectTests : new List<ProtectionSuiteTestBase> { Test as ProtectionSuiteTestBase })
					if (oTest != null)
						cTests.Add(new TestPlusProxy((ProtectionSuiteTestBase)oTest.Clone(), new TestProxy()));
			if (cTests.Count == 0)
				return;
			for (int i = 0; i < cTests.Count; i++)
			{
				if (bExcludeResults)
				{
					// cleared in a plan of its own, as a plan copy is: its runs share their conditions
					// with the original's, which stay in the open plan
					cTests[i].Test.ParentPlan = new ProtectionSuiteTestPlan { Relay = m_oRelay };
					cTests[i].Test.ClearResults(null, EClearResultsSelector.All);
				}
				m_oTestPlan.InsertNewTest(cTests[i].Test, cTests[i].Proxy, ixPosition + i);
			}
			m_oTestPlan.SelectedTestIndex = ixPosition;
			UpdateTestNavigator();
			NotifyModelChanged(true);
		}

		/// <summary>
		/// Makes the relay of a template the user picks from a template library the open one, with
		/// one empty plan as a new relay has; a library without relays, or a cancel, leaves the
		/// open relay.
		/// </summary>
		private void CreateRelayFromTemplate()
		{
			RelayTemplateCatalog oCatalog;
			using (OpenFileDialog oDialog = new OpenFileDialog())
			{
				oDialog.Filter = "*" + RelayTemplateManager.DefaultRelayTemplateExtension + "|*" + RelayTemplateManager.DefaultRelayTemplateExtension;
				oDialog.InitialDirectory = Path.GetDirectoryName(RelayTemplateManager.DefaultCatalogFile);
				oDialog.CheckFileExists = true;
				if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
					return;
				oCatalog = RelayTemplateManager.OpenCatalog(oDialog.FileName);
			}
			if (oCatalog == null || oCatalog.RelayEntry.Count == 0)
				return;
			RelayEntry oEntry;
			using (Form oPicker = new Form { Text = F6.F6Shared.Localizer.EnumString(typeof(EEditHint), EEditHint.CreateRelayFromTemplate), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				ListBox oList = new ListBox { Dock = DockStyle.Fill, DataSource = oCatalog.RelayEntry };
				Button oOK = new Button { Text = CysaRo.LocalizedStrings.SR.BtnOK, DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				Button oCancel = new Button { Text = CysaRo.LocalizedStrings.SR.BtnCancel, DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
				oList.DoubleClick += (s, e) => oPicker.DialogResult = DialogResult.OK;
				oPicker.Controls.AddRange(new Control[] { oList, oOK, oCancel });
				oPicker.AcceptButton = oOK;
				oPicker.CancelButton = oCancel;
				if (oPicker.ShowDialog(m_oMainForm) != DialogResult.OK || oList.SelectedItem == null)
					return;
				oEntry = (RelayEntry)oList.SelectedItem;
			}
			if (!QuerySaveRelay(true))
				return;
			Relay oRelay = RelayTemplateManager.OpenTemplate(oCatalog, oEntry).Relay;
			oRelay.PostProcessDeserialization();
			new RelayIOHelper(oRelay);
			oRelay.IOHelper.InsertTestPlan(new ProtectionSuiteTestPlan() { Relay = oRelay, Label = oRelay.UniqueNewTestPlanName }, 0);
			SetRelay(oRelay);
			SelectTestPlanAt(0);
		}

		private void InsertNewTestPlan(int ixPosition)
		{
			ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
			oPlan.Relay = m_oRelay;
			oPlan.Label = SR.MainForm_NewTest;
			m_oRelay.IOHelper.InsertTestPlan(oPlan, ixPosition);
			SelectTestPlanAt(ixPosition);
			NotifyModelChanged(true);
		}

		/// <summary>
		/// Adds a new test of the kind oTestKind (a step type or a response-test macro) at
		/// ixPosition, as the steps grid's add menu gives it (-1: at the end).
		/// </summary>
		public void InsertTests(object oTestKind, int ixPosition)
		{
			if (m_oTestPlan == null)
				return;
			if (ixPosition < 0 || ixPosition > m_oTestPlan.Tests.Count)
				ixPosition = m_oTestPlan.Tests.Count;
			// the add menu's copy and clipboard entries are edit actions
			if (oTestKind is EEditHint)
			{
				HandleEditAction(null, (EEditHint)oTestKind, ixPosition);
				return;
			}
			// The PMU group as the plan factory adds it
			if (EPSTestStepType.PMU.Equals(oTestKind))
			{
				PSTestPlanFactory.AddPMUGroupToPlan(m_oTestPlan, ixPosition, UserName, m_oRelay.PMUInfo.DefaultResponseTime.CurrentValueInSeconds);
				m_oTestPlan.SelectedTestIndex = ixPosition;
				UpdateTestNavigator();
				return;
			}
			// the tests of a legacy state simulation file or of a TransWin plan
			if (oTestKind is EStateSimFile || EPlaybackFile.TransWin.Equals(oTestKind))
			{
				List<TestBase> cFileTests = OpenTestsFile(oTestKind);
				if (cFileTests == null || cFileTests.Count == 0)
					return;
				for (int i = 0; i < cFileTests.Count; i++)
				{
					((ProtectionSuiteTestBase)cFileTests[i]).SetChangeInfoForNewTest(UserName);
					m_oTestPlan.InsertNewTest((ProtectionSuiteTestBase)cFileTests[i], ixPosition + i);
				}
				m_oTestPlan.SelectedTestIndex = ixPosition;
				UpdateTestNavigator();
				return;
			}
			ProtectionSuiteTestBase oTest = (oTestKind is EPlaybackFile) ? OpenPlaybackRecord((EPlaybackFile)oTestKind)
				: (oTestKind is ECPFile) ? ((ECPFile)oTestKind == ECPFile.F6x ? OpenF6xFile() : OpenPsCpxFile())
				: (oTestKind is ETransducerFunction) ? TransducerTestBase.CreateTest(m_oRelay, (ETransducerFunction)oTestKind) : CreateTest(oTestKind, m_oRelay);
			if (oTest == null)
				return;
			oTest.ParentPlan = m_oTestPlan;
			oTest.SetChangeInfoForNewTest(UserName);
			oTest.InitializeNewTest(m_oRelay, null);
			// A new playback test starts with one state (and so its signal generator with the
			// state's swing part), empty until the user sizes it, as a state the States tab inserts;
			// one read from a record has the record's.
			if (oTest is TransientPlaybackTest && oTest.States.Count == 0)
				oTest.InsertStateAt(0, new PlaybackState { StartSample = 1, EndSample = 0 });
			// a PT/CT step sets up its own recording
			if (!(oTest is PTCTBase))
				oTest.SetupDefaultRecording();
			// A test without states gets no state trigger: it records at once, as a loaded one does.
			if (oTest.RecordingModel != null && oTest.RecordingModel.Trigger == null)
				oTest.RecordingModel.Trigger = new RecordingTriggerImmediate();
			// a PMU test goes in as the plan factory adds one (its pretest and test times, its
			// kind's label, three voltages and three currents)
			if (oTest is PmuTestBase)
				PSTestPlanFactory.AddPMUTest(ixPosition, (PmuTestBase)oTest, m_oTestPlan, UserName);
			else
				m_oTestPlan.InsertNewTest(oTest, ixPosition);
			m_oTestPlan.SelectedTestIndex = ixPosition;
			UpdateTestNavigator();
		}

		/// <summary>
		/// A playback test of a record the user picks, read as TransWin reads one: a COMTRADE record
		/// (.cfg with its .DAT) or a PL4 file, its .TST companion giving the sources and states; null
		/// when the user cancels or the record can't be read. No kind: either, as the file is named.
		/// </summary>
		private TransientPlaybackTest OpenPlaybackRecord(EPlaybackFile? eKind)
		{
			bool bPL4;
			string sFile;
			using (OpenFileDialog oDialog = new OpenFileDialog())
			{
				oDialog.Filter = eKind == EPlaybackFile.Pl4 ? "PL4 (*.pl4)|*.pl4" : eKind == EPlaybackFile.Comtrade ? "COMTRADE (*.cfg)|*.cfg" : "COMTRADE (*.cfg)|*.cfg|PL4 (*.pl4)|*.pl4";
				if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
					return null;
				bPL4 = string.Compare(Path.GetExtension(oDialog.FileName), ".pl4", true) == 0;
				sFile = Path.Combine(Path.GetDirectoryName(oDialog.FileName), Path.GetFileNameWithoutExtension(oDialog.FileName));
			}
			TransientPlaybackTest oTest = new TransientPlaybackTest();
			try
			{
				if (bPL4)
				{
					new Obsaro.F6.Model.Comtrade.PL4FileIO(sFile, oTest.Comtrade).Load();
				}
				else
				{
					Obsaro.F6.Model.Comtrade.ComtradeFileIO.ComtradeCfgLoad(sFile, oTest.Comtrade);
					Obsaro.F6.Model.Comtrade.ComtradeFileIO.ComtradeDataLoad(sFile, oTest.Comtrade);
				}
				oTest.CyclesReferenceFrequency = oTest.Comtrade.ComtradeHeader.LineFrequency;
				Obsaro.F6.Model.Comtrade.ComtradeFileIO.TSTLoad(bPL4 ? null : sFile, oTest, oTest.Comtrade, true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(m_oMainForm, ex.Message, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			oTest.Label = Path.GetFileName(sFile);
			return oTest;
		}

		/// <summary>
		/// The tests of a file the user picks: the simulations of a legacy .ss1/.ss2 with its .TST
		/// companion (as TransWin opens one), or the tests of a TransWin state simulation or playback
		/// plan; null when the user cancels or the file can't be read.
		/// </summary>
		private List<TestBase> OpenTestsFile(object oKind)
		{
			bool bSSx = EStateSimFile.SSx.Equals(oKind);
			string sFile;
			using (OpenFileDialog oDialog = new OpenFileDialog())
			{
				oDialog.Filter = bSSx ? "SS1, SS2 (*.ss1;*.ss2)|*.ss1;*.ss2" : (oKind is EStateSimFile) ? "TransWin (*.ssimul.xml)|*.ssimul.xml" : "TransWin (*.playback.xml)|*.playback.xml";
				if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
					return null;
				sFile = oDialog.FileName;
			}
			try
			{
				if (!bSSx)
				{
					TestPlanBase oPlan = (oKind is EStateSimFile) ? (TestPlanBase)Obsaro.F6.Model.TW.Import.TWSSimulImporter.XmlLoad(sFile) : Obsaro.F6.Model.TW.Import.TWPlaybackImporter.XmlLoad(sFile);
					if (oKind is EStateSimFile)
						foreach (TestBase oTest in oPlan.Tests)
						{
							oTest.ConvertTwStates();
							oTest.ConvertTwSSimTimers();
						}
					return oPlan.Tests;
				}
				ProtectionSuiteTestPlan oImport = new ProtectionSuiteTestPlan();
				if (Path.GetExtension(sFile).ToLower() == ".ss2")
					SS2FileIO.SS2Load(sFile, oImport, new List<SSxTestRunInfo>(), 0, 0);
				else
					SS1FileIO.SS1Load(sFile, oImport, new List<SSxTestRunInfo>(), 0, 0);
				TSTFileIO.TSTLoad(Path.ChangeExtension(sFile, null) + ".TST", null, oImport.Tests, null, true);
				foreach (TestBase oTest in oImport.Tests)
				{
					oTest.SetupDefaultRecording();
					oTest.InitializeChannelColors();
				}
				return oImport.Tests;
			}
			catch (Exception ex)
			{
				MessageBox.Show(m_oMainForm, ex.Message, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		/// <summary>
		/// The playback test's record replaced by one the user picks, read as for a new test; the
		/// test keeps its own settings, its sources and outputs on the record taking the new record's
		/// channels the new test's of the same channel ID take (the .TST companion's, else the
		/// default assignment).
		/// </summary>
		private void ReplacePlaybackRecord(TransientPlaybackTest oTest)
		{
			TransientPlaybackTest oRecord = OpenPlaybackRecord(null);
			if (oRecord == null)
				return;
			oTest.Comtrade = oRecord.Comtrade;
			oTest.CyclesReferenceFrequency = oRecord.CyclesReferenceFrequency;
			foreach (Source oSource in oTest.Sources)
			{
				if (oSource.WaveformProvider is Obsaro.F6.Model.Comtrade.AnalogChannel)
				{
					Source oNew = oRecord.FindSourceByChannelID(oSource.ChannelID);
					oSource.WaveformProvider = oNew == null ? null : oNew.WaveformProvider;
				}
			}
			foreach (WiredOutput oOutput in oTest.GetWiredOutputs(EFaultType.AllFaults))
			{
				if (oOutput.ComtradeChannel != null)
				{
					WiredOutput oNew = oRecord.FindWiredOutput(EFaultType.AllFaults, oOutput.ChannelID);
					oOutput.ComtradeChannel = oNew == null ? null : oNew.ComtradeChannel;
				}
			}
			// the states on the new record's samples, as when the file is opened again
			oTest.ChangeSampleRate((uint)oTest.Comtrade.ComtradeHeader.MaxSampleRate);
			NotifyModelChanged(true);
		}

		private static ProtectionSuiteTestBase CreateTest(object oTestKind, Relay oRelay)
		{
			if (oTestKind is EPTCTTest)
				return RecordOnlyStep.CreatePTCTTest((EPTCTTest)oTestKind);
			if (oTestKind is EProtestGRT)
				return new GenericResponseTest { ProtestMacro = (EProtestGRT)oTestKind };
			if (oTestKind is EPmuTest)
				return PmuTestBase.MakePMUTest((EPmuTest)oTestKind, oRelay, oRelay.PMUInfo.DefaultResponseTime.CurrentValueInSeconds);
			if (oTestKind is ECreateCPTest)
				return ControlPanelStep.CreateNewTest(oRelay, (ECreateCPTest)oTestKind == ECreateCPTest.Default ? TestPlanBase.SessionF6Preferences.DefaultCPTest : null);
			if (!(oTestKind is EPSTestStepType))
				return null;
			switch ((EPSTestStepType)oTestKind)
			{
				case EPSTestStepType.ResponseTest: return new GenericResponseTest { CreatedAsResponseTest = true, ProtestMacro = EProtestGRT.LRAMPI };
				case EPSTestStepType.StationBatteryTest: return new StationBatteryTest();
				case EPSTestStepType.CurrentChar: return new F6tCurrentCharTest();
				case EPSTestStepType.DifferentialChar: return new F6tDifferentialCharTest();
				case EPSTestStepType.DifferentialTime: return new F6tDifferentialTimeTest();
				case EPSTestStepType.Directional: return new F6tDirectionalTest();
				case EPSTestStepType.FrequencyChar: return new F6tFreqCharTest();
				case EPSTestStepType.ImpedanceChar: return new F6tImpedanceCharTest();
				case EPSTestStepType.ImpedanceTime: return new F6tImpedanceTimeTest();
				case EPSTestStepType.ImpedanceMTA: return new F6tImpedanceMTATest();
				case EPSTestStepType.ClassicSwing: return new F6tClassicSwingTest();
				case EPSTestStepType.UserSwing: return new F6tUserSwingTest();
				case EPSTestStepType.VoltageChar: return new F6tVoltageCharTest();
				case EPSTestStepType.VoltsPerHzChar: return new F6tVperHzCharTest();
				case EPSTestStepType.StateSimulation: return new StateSimulationTest();
				case EPSTestStepType.TransientPlayback: return new TransientPlaybackTest();
				case EPSTestStepType.DocumentStep: return new DocumentsStep();
				case EPSTestStepType.DataEntryStep: return new DataEntryStep();
				case EPSTestStepType.Spreadsheet: return new SpreadsheetStep();
				case EPSTestStepType.ExternalProgram: return new ExternStep();
				case EPSTestStepType.PDFStep: return new PdfStep();
				case EPSTestStepType.BatteryStep: return new BatteryStep();
				case EPSTestStepType.ControlPanel: return ControlPanelStep.CreateNewTest(oRelay);
				case EPSTestStepType.RecordOnly: return new RecordOnlyStep();
				case EPSTestStepType.Harmonic: return new HarmonicsTest();
				case EPSTestStepType.ROCOF: return RateOfChangeTest(EActionType.Freq);
				case EPSTestStepType.ROCOV: return RateOfChangeTest(EActionType.Voltage);
				case EPSTestStepType.ROCOC: return RateOfChangeTest(EActionType.Current);
				case EPSTestStepType.TransmissionPSM:
				case EPSTestStepType.TransformerPSM: return new PowerModelPlaybackTest((EPSTestStepType)oTestKind);
				// the TGF overview has one model, the simple TGF, which the step starts with
				case EPSTestStepType.TransTgf: return new PowerModelPlaybackTest(EPSTestStepType.TransTgf, new Obsaro.ETAModel.PSSimpleTGFModel());
			}
			return null;
		}

		private static GenericResponseTest RateOfChangeTest(EActionType eAction)
		{
			GenericResponseTest oTest = new GenericResponseTest();
			oTest.SetupROC(eAction);
			return oTest;
		}
		#endregion

		#region Running tests
		public FInstrumentAdminInfo BasicAdminInfo
		{
			get { return m_oInstrumentAdminInfo; }
		}

		public void SetBatteryTestRunning(bool bRunning)
		{
			m_bBatteryTestRunning = bRunning;
			ShowEntryRunning(bRunning);
			if (!bRunning)
				PSMainForm.EndUserInteraction();
		}

		/// <summary>
		/// The station battery and data entry overviews on the Details tab take the running step's
		/// measurements and answers (their grids of the run's result) while it runs.
		/// </summary>
		private void ShowEntryRunning(bool bRunning)
		{
			foreach (object eTab in new object[] { EStationBatteryTabs.Overview, EStationBatteryTabs.Inspection, EDataEntryTabs.TabularData })
			{
				Control oPanel = m_oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, eTab);
				if (oPanel is StationBatteryOverview)
					((StationBatteryOverview)oPanel).SetTestRunning(bRunning);
				else if (oPanel is DataEntryOverview)
					((DataEntryOverview)oPanel).SetTestRunning(bRunning);
			}
		}

		/// <summary>
		/// The run options of a state simulation or playback test; false when the user cancels or
		/// only applies them.
		/// </summary>
		public bool SelectRunMode(Control oTargetControl)
		{
			DialogResult eResult;
			if (Test is IStateSimulationTest)
			{
				using (SelectSSimRunModeDialog oDialog = new SelectSSimRunModeDialog((IStateSimulationTest)Test))
					eResult = oDialog.ShowDialog(m_oMainForm);
			}
			else if (Test is IPlaybackTest)
			{
				using (SelectTransRunModeDialog oDialog = new SelectTransRunModeDialog((IPlaybackTest)Test, m_oInstrument))
					eResult = oDialog.ShowDialog(m_oMainForm);
			}
			else
			{
				return false;
			}
			if (eResult == DialogResult.No)
				NotifyModelChanged(true);
			return eResult == DialogResult.Yes;
		}

		/// <summary>
		/// Asks for the time the satellite-synchronized tests of the plan start at.
		/// </summary>
		public bool SelectSatSyncAutorun()
		{
			SatelliteSyncTestBase oFirst = null;
			foreach (ProtectionSuiteTestBase oTest in m_oTestPlan.Tests)
			{
				oFirst = oTest as SatelliteSyncTestBase;
				if (oFirst != null)
					break;
			}
			if (oFirst == null || !ConnectInstrument())
				return false;
			using (GoAtDialog oDialog = new GoAtDialog(oFirst, m_oInstrument))
			{
				if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
					return false;
				m_oGoAtTime = oDialog.GoAtTime;
			}
			return true;
		}

		private bool ConnectInstrument()
		{
			if (InstrumentPanel == null || !InitializeInstrument(true, true, true, false))
			{
				MessageBox.Show(m_oMainForm, F6.LocalizedStrings.SR.NoInstrumentFound, F6.LocalizedStrings.SR.InstrumentError);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs the selected test, or the plan's tests from it or from the top, on the instrument.
		/// </summary>
		public void RunTest(ETestRunOptions eRun)
		{
			if (m_oTestPlan == null || Test == null || IsTestRunning)
				return;

			string sMessages = string.Empty;
			ETestValidity eValidity = Test.Validate(ref sMessages);
			if (eValidity == ETestValidity.Error)
			{
				MessageBox.Show(m_oMainForm, sMessages, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (eValidity == ETestValidity.Warning
				&& MessageBox.Show(m_oMainForm, sMessages, CysaRo.LocalizedStrings.SR.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;

			if (!ConnectInstrument())
				return;

			// The runner's stop index is exclusive.
			int ixStart = m_oTestPlan.SelectedTestIndex;
			int ixStop = ixStart + 1;
			if (eRun == ETestRunOptions.AutoRunTop || eRun == ETestRunOptions.AutorunSatelliteSync)
				ixStart = 0;
			if (eRun == ETestRunOptions.AutoRunTop || eRun == ETestRunOptions.AutoRunFromSelection || eRun == ETestRunOptions.AutorunSatelliteSync)
				ixStop = m_oTestPlan.Tests.Count;

			// each run the runner allocates takes the user ID the launcher was given as its operator
			m_oInstrumentAdminInfo.Operator = UserName;
			m_oTestRunner = new TestRunner(m_oInstrument, m_oInstrumentAdminInfo, m_oTestPlan, eRun, ixStart, ixStop, this);
			m_oTestRunner.ResumePrevious = (eRun == ETestRunOptions.SingleTestResume);
			if (eRun == ETestRunOptions.AutorunSatelliteSync)
				m_oTestRunner.GoAtTime = m_oGoAtTime;
			m_oTestRunner.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(testRunner_RunWorkerCompleted);
			m_bRunningTest = true;
			m_oMainForm.ShowProgressPanel(Test.Label, F6.F6Shared.Localizer.EnumString(typeof(ETestProgress), ETestProgress.Starting), true);
			m_oTestRunner.RunWorkerAsync();
		}

		public override void HandleTestProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
		{
			TestRunner oState = e.UserState as TestRunner;
			if (oState == null)
				return;
			string sStatus = !string.IsNullOrEmpty(oState.StatusText) ? oState.StatusText : F6.F6Shared.Localizer.EnumString(typeof(ETestProgress), oState.Progress);
			// the title follows the test the runner is on (a plan run goes through several)
			if (oState.CurrentTest != null)
				m_oMainForm.SetProgress(oState.CurrentTest.Label, sStatus);
			else
				m_oMainForm.SetProgress(sStatus);
			if (oState.Progress == ETestProgress.NewTestSelected)
				UpdateTestNavigator();
			// a step the validator refuses ends the run: the user is told why, as before a run
			if (oState.Progress == ETestProgress.ValidationError)
				MessageBox.Show(m_oMainForm, oState.StatusText, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			LeafPanelBase oLeaf = m_oMainForm.CurrentLeaf as LeafPanelBase;
			if (oLeaf != null)
				oLeaf.HandleTestProgressChanged(oState);
			if (oState.Progress == ETestProgress.WaitConfirmProceed)
			{
				// the step's editor the user is on stays usable while the step waits for the user
				// (a PDF form or a data entry grid filled in)
				object oEditor = ((Obsaro.UI.OuterTabPanels.OuterTabPanelBase)m_oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Details)).CurrentTabSelector;
				ShowEntryRunning(true);
				if (oState.PromptForPassFail)
					PSMainForm.SetProgressPassFailStep(true, oEditor);
				else
					PSMainForm.SetProgressWaitStep(oEditor);
			}
			// The runner waits after each test until the reports posted before this one are shown.
			else if (oState.Progress == ETestProgress.WaitMsgQueEmpty)
				oState.WaitHandle.Set();
		}

		private void testRunner_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			m_bRunningTest = false;
			m_oTestRunner = null;
			m_oMainForm.HideProgressPanel();
			ShowEntryRunning(false);
			NotifyModelChanged(true);
		}

		public override void StopTest()
		{
			if (m_oTestRunner != null && m_oTestRunner.IsBusy)
			{
				// a step stopped while it waits for the user gives the window back, as Continue does
				if (m_oTestRunner.Progress == ETestProgress.WaitConfirmProceed)
					PSMainForm.EndUserInteraction();
				m_oTestRunner.Cancel();
				m_oTestRunner.WaitHandle.Set();
			}
		}

		/// <summary>
		/// Lets a test waiting for the user go on.
		/// </summary>
		public void ProceedWaitingTest()
		{
			PSMainForm.EndUserInteraction();
			if (m_oTestRunner != null)
				m_oTestRunner.WaitHandle.Set();
		}

		/// <summary>
		/// The pass/fail the user gave an external step that asked for it.
		/// </summary>
		public void HandleExternStatusEvent(EPassFail eStatus)
		{
			ExternStep oStep = Test as ExternStep;
			if (oStep != null)
				oStep.ManualTestStatus = eStatus;
			ProceedWaitingTest();
		}

		/// <summary>
		/// A press of the manual ramp's buttons; returns the output value now applied.
		/// </summary>
		public double HandleCreepEvent(ECreepAction eAction)
		{
			GenericResponseTest oGRT = Test as GenericResponseTest;
			ResponseTestRampManual oRamp = (oGRT != null) ? oGRT.ResponseTest as ResponseTestRampManual : null;
			if (oRamp == null || m_oInstrument == null)
				return double.MinValue;
			return oRamp.HandleCreepAction(eAction, m_oInstrument.Channel);
		}
		#endregion

		#region COMTRADE
		/// <summary>
		/// Writes the signals a playback or state simulation test generates to a COMTRADE file.
		/// </summary>
		public void SavePlanAsComtrade(TestBase oTest)
		{
			string sFile = AskComtradeFile(oTest);
			if (sFile == null)
				return;
			if (oTest is IStateSimulationTest)
				SaveSSimulPlanAsComtrade((IStateSimulationTest)oTest, Path.GetFileName(sFile), Path.GetDirectoryName(sFile));
			else if (oTest is PlaybackTestBase)
				SavePlaybackAsComtrade((PlaybackTestBase)oTest, Path.GetFileName(sFile), Path.GetDirectoryName(sFile));
			else if (oTest is IPlaybackTest)
				SaveAsComtradeWithGeneratedSignals((IPlaybackTest)oTest, Path.GetFileName(sFile), Path.GetDirectoryName(sFile));
		}

		/// <summary>
		/// Writes the results and raw samples of the current run of the selected PMU test to a CSV
		/// file the user names.
		/// </summary>
		public void SaveRawPmuResult()
		{
			HistorizedTestBase oTest = Test as HistorizedTestBase;
			TestRunPMU oRun = (oTest != null) ? oTest.CurrentTestRun as TestRunPMU : null;
			if (oRun == null)
				return;
			using (SaveFileDialog oDialog = new SaveFileDialog())
			{
				oDialog.Filter = "CSV (*.csv)|*.csv";
				oDialog.DefaultExt = "csv";
				oDialog.FileName = oTest.Label;
				if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
					return;
				using (StreamWriter oWriter = new StreamWriter(oDialog.FileName))
					oRun.WriteTestResults(oWriter);
			}
		}

		/// <summary>
		/// Runs a PMU calibration on the instrument: a one-point test at 90 degrees against the
		/// relay's PMU. The mean angle error the PMU reports is turned into the time offset that
		/// cancels it at nominal frequency and added to the offset the run used. The panel is
		/// called back when the run ends, with false when no offset could be found.
		/// </summary>
		public void CalibratePMU(DeviceParametersPanel oPanel)
		{
			if (m_oTestPlan == null || IsTestRunning || !ConnectInstrument())
			{
				oPanel.RefreshCalibration(false);
				return;
			}

			Relay oRelay = m_oTestPlan.Relay;
			ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
			oPlan.Relay = oRelay;
			PmuCalibrationTest oTest = new PmuCalibrationTest(oRelay.PMUInfo.DefaultResponseTime.CurrentValueInSeconds);
			oPlan.InsertNewTest(oTest, 0);
			oTest.ApplyCustomConfiguration(3, 3);

			m_oTestRunner = new TestRunner(m_oInstrument, m_oInstrumentAdminInfo, oPlan, ETestRunOptions.SingleTestStep, 0, 1, this);
			m_oTestRunner.RunWorkerCompleted += delegate (object oSender, System.ComponentModel.RunWorkerCompletedEventArgs e)
			{
				m_bRunningTest = false;
				m_oTestRunner = null;
				m_oMainForm.HideProgressPanel();

				bool bOK = false;
				TestRunPMU oRun = oTest.CurrentTestRun as TestRunPMU;
				if (e.Error == null && oRun != null && PmuCalibrationOffset_microsec != double.MinValue)
				{
					double dSum = 0.0;
					int iCount = 0;
					foreach (TestPointResult oPoint in oRun.TestPointResults)
					{
						ResultInfoPMU oResult = oPoint.PrimaryResult as ResultInfoPMU;
						if (oResult != null && !oResult.Pretest && !double.IsNaN(oResult.OverallAngleError))
						{
							dSum += oResult.OverallAngleError;
							iCount++;
						}
					}
					if (iCount > 0)
					{
						// The waveforms run shifted by the offset, so an angle error of e degrees
						// at f Hz is cancelled by e / (360 f) seconds less.
						double dFrequency = oRelay.NominalFrequency.CurrentValue;
						PmuCalibrationOffset_microsec -= dSum / iCount / (360.0 * dFrequency) * 1E6;
						bOK = true;
					}
				}
				oPanel.RefreshCalibration(bOK);
			};
			m_bRunningTest = true;
			m_oMainForm.ShowProgressPanel(oTest.Label, F6.F6Shared.Localizer.EnumString(typeof(ETestProgress), ETestProgress.Starting), true);
			m_oTestRunner.RunWorkerAsync();
		}

		public void SaveRecordingAsComtrade(TestBase oTest)
		{
			RunnableTestBase oRunnable = oTest as RunnableTestBase;
			string sFile = (oRunnable != null) ? AskComtradeFile(oTest) : null;
			if (sFile != null)
				SaveRecordingAsComtrade(oRunnable, Path.GetFileName(sFile), Path.GetDirectoryName(sFile));
		}

		private string AskComtradeFile(TestBase oTest)
		{
			using (SaveFileDialog oDialog = new SaveFileDialog())
			{
				oDialog.Filter = "COMTRADE (*.cfg)|*.cfg";
				oDialog.FileName = (oTest != null) ? oTest.Label : string.Empty;
				return (oDialog.ShowDialog(m_oMainForm) == DialogResult.OK) ? oDialog.FileName : null;
			}
		}
		#endregion

		#region Settings and scripts
		/// <summary>
		/// Writes the global settings (or those of the active group) to a delimited text file, with
		/// the columns, delimiter and culture the export options ask.
		/// </summary>
		public void ExportCsv(bool bGlobal)
		{
			using (SettingsExportOptionsDialog oOptions = new SettingsExportOptionsDialog())
			{
				if (oOptions.ShowDialog(m_oMainForm) != DialogResult.OK)
					return;
				using (SaveFileDialog oDialog = new SaveFileDialog())
				{
					oDialog.Filter = "CSV (*.csv)|*.csv|Text (*.txt)|*.txt";
					oDialog.DefaultExt = "csv";
					oDialog.FileName = m_oRelay.Name;
					if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
						return;
					m_oRelay.ExportSettingsDelimited(bGlobal, oOptions.Delimiter, oOptions.IsTextQuoted, oDialog.FileName,
						oOptions.IsInvariantCulture, oOptions.SettingColumnsSelections, m_oMainForm);
				}
			}
		}

		/// <summary>
		/// Reads the settings file the import options name into the relay: the global settings when
		/// ixGroup is negative, else those of group ixGroup. With Clear existing ticked, the settings
		/// already there are removed first.
		/// </summary>
		public void ReadSettingsFile(SettingsImportOptionsDialog oOptions, int ixGroup)
		{
			if (string.IsNullOrEmpty(oOptions.SettingsFileName))
				return;
			SettingsSnapshot oSnapshot = ReadSettingsToSnapshot(oOptions, ixGroup, oOptions.SettingsFileName);
			if (oSnapshot == null)
				return;
			if (oOptions.ImportOptionsInfo.ClearExisting)
				m_oRelay.ClearActiveNonRCESettings(ixGroup, false);
			m_oRelay.Settings.CopySettingFromSnapshot(m_oRelay, oSnapshot, ixGroup);
			IsModelChanged = true;
		}

		/// <summary>
		/// Runs an event binding's script in oContext. A test run (bTest) runs it even when it is
		/// disabled or bindings are suppressed. Returns what the script returned, or the error;
		/// bShowErrors also shows the error.
		/// </summary>
		public string ExecuteBinding(EventBinding oBinding, FormulaContext oContext, bool bTest, bool bShowErrors)
		{
			if (oBinding == null)
				return string.Empty;
			if (!bTest && (!oBinding.IsActive || TestPlanBase.SessionF6Preferences.SuppressEventBindings))
				return string.Empty;
			EBindingExecutionResult eResult = oBinding.Execute(oContext, bTest);
			string sError = null;
			if (eResult == EBindingExecutionResult.Invalid)
				sError = Obsaro.F6.LocalizedStrings.SR.InvalidBindingFormula;
			else if (eResult == EBindingExecutionResult.Failure)
				sError = oBinding.ExecutionReturn ?? Obsaro.F6.LocalizedStrings.SR.InvalidBindingFormula;
			if (sError != null)
			{
				if (bShowErrors)
					MessageBox.Show(m_oMainForm, sError, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return sError;
			}
			return oBinding.ExecutionReturn ?? string.Empty;
		}

		/// <summary>
		/// Compiles the relay's scripts (progress in oProgressLabel when given); null on success,
		/// else the errors.
		/// </summary>
		public string CompileScripts(Label oProgressLabel)
		{
			return m_oRelay.CompileScripts(m_oTestPlan, oProgressLabel);
		}
		#endregion

		#region Standalone control panel
		/// <summary>
		/// Set while the standalone control panel is connected to the test set.
		/// </summary>
		public bool IsStandaloneCPRunning { get; set; }

		/// <summary>
		/// Whether the main window shows the standalone control panel tab.
		/// </summary>
		public bool StandaloneCPTabActive
		{
			get { return m_oMainForm.OuterTabSelector != null && m_oMainForm.OuterTabSelector.Equals(EPSMainTabs.StandaloneControlPanel); }
		}

		/// <summary>
		/// Makes oTest the relay's standalone control panel test (an imported one), hooked up to the
		/// relay's formulas.
		/// </summary>
		public void SetStandaloneCPTest(ControlPanelStep oTest)
		{
			m_oRelay.StandaloneCPTest = oTest;
			oTest.FormulaContext.SetParentContext(m_oRelay.FormulaContext);
			oTest.OnRelayHookup(m_oRelay);
			IsModelChanged = true;
		}

		/// <summary>
		/// Shows the standalone control panel set up like the response test: its sources with
		/// their action-state values, the sources the test varies at the values of test point
		/// ixPoint (none selected: the action values as entered). A panel connected to the test
		/// set is kept as it is and only shown.
		/// </summary>
		public void ShowCompatibleControlPanel(GenericResponseTest oGRT, int ixPoint)
		{
			if (!IsStandaloneCPRunning)
			{
				ControlPanelStep oCP = new ControlPanelStep();
				oCP.BaseFrequency.CurrentValue = m_oRelay.NominalFrequency.CurrentValue;
				oCP.InitializeNewTest(m_oRelay, oGRT);

				ResponseTestBase oRT = oGRT.ResponseTest;
				bool bAtPoint = ixPoint >= 0 && oRT.CanComputeActionPhasors;
				for (int ixSrc = 0; ixSrc < oGRT.Sources.Count; ixSrc++)
				{
					// Sampled-value sources are not copied, so the panel's sources are found by
					// channel.
					int ixCP = oCP.Sources.Count - 1;
					while (ixCP >= 0 && oCP.Sources[ixCP].ChannelID != oGRT.Sources[ixSrc].ChannelID)
						ixCP--;
					if (ixCP < 0)
						continue;
					SourceInfo oInfo = oGRT.SourceInfo[ixSrc];
					SourceStateInfo oAction = oInfo.ActionInfo;
					double dAmplitude = oAction.Amplitude.CurrentValue;
					double dPhase = oAction.Phase.CurrentValue;
					if (bAtPoint && oRT.IsAmplitudeVaryingSource(ixSrc))
					{
						dAmplitude = oRT.GetActionPhasorValue(ixSrc, ixPoint, true);
						if (oInfo.AmplitudeAction == EAmplitudeAction.MultipleOfPrefault || oInfo.AmplitudeAction == EAmplitudeAction.MultipleOfAction)
							dAmplitude *= oAction.Amplitude.CurrentValue;
					}
					if (bAtPoint && oRT.IsPhaseVaryingSource(ixSrc))
					{
						dPhase = oRT.GetActionPhasorValue(ixSrc, ixPoint, false);
						if (oInfo.PhaseAction == EPhaseAction.ActionShift)
							dPhase += oAction.Phase.CurrentValue;
					}
					ControlPanelSourceStateInfo oCPInfo = oCP.SourceInfos[ixCP];
					oCPInfo.Amplitude.CurrentValue = dAmplitude;
					oCPInfo.Phase.CurrentValue = dPhase;
					oCPInfo.Frequency.CurrentValue = oAction.Frequency.CurrentValue;
				}
				oCP.SetChangeInfoForNewTest(UserName);
				SetStandaloneCPTest(oCP);
			}
			m_oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.StandaloneControlPanel);
		}

		// sources: control panel files and the control panel of a test's state
		private const string CPX_FILTER = "ProtectionSuite control panel files (*.cpx)|*.cpx";
		private const string F6X_FILTER = "F6x control panel files (*.f6x)|*.f6x";

		/// <summary>
		/// Asks for a control panel file saved by SaveAsPsCpxFile and reads the control panel step
		/// in it (new ids, so it stands beside the one it was saved from); null when the user
		/// cancels or the file cannot be read.
		/// </summary>
		public ControlPanelStep OpenPsCpxFile()
		{
			string sFile = AskControlPanelFile(CPX_FILTER);
			if (sFile == null)
				return null;
			try
			{
				ControlPanelStep oStep = XmlSerializerHelper.DeserializeFromFile<ControlPanelStep>(sFile);
				oStep.PostProcessDeserialization();
				oStep.CreateNewGuids();
				return oStep;
			}
			catch (Exception ex)
			{
				s_oLog.Error(ex);
				MessageBox.Show(m_oMainForm, SR.CPImportFailed + Environment.NewLine + ex.Message, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		/// <summary>
		/// Asks for an f6x control panel file and builds a control panel step from it for the open
		/// relay; null when the user cancels or the file cannot be read.
		/// </summary>
		public ControlPanelStep OpenF6xFile()
		{
			string sFile = AskControlPanelFile(F6X_FILTER);
			if (sFile == null)
				return null;
			ControlPanelStep oStep = null;
			try
			{
				oStep = F6xImportAdapter.CreateTestFromFile(m_oRelay, sFile);
			}
			catch (Exception ex)
			{
				s_oLog.Error(ex);
			}
			if (oStep == null)
				MessageBox.Show(m_oMainForm, SR.CPImportFailed, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return oStep;
		}

		/// <summary>
		/// Saves oTest alone in a control panel file (read back by OpenPsCpxFile).
		/// </summary>
		public void SaveAsPsCpxFile(ControlPanelStep oTest)
		{
			using (SaveFileDialog oDialog = new SaveFileDialog())
			{
				oDialog.Filter = CPX_FILTER;
				oDialog.DefaultExt = "cpx";
				oDialog.FileName = oTest.Label;
				if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
					return;
				try
				{
					XmlSerializerHelper.SerializeToFile(oTest, oDialog.FileName);
				}
				catch (Exception ex)
				{
					s_oLog.Error(ex);
					MessageBox.Show(m_oMainForm, ex.Message, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private string AskControlPanelFile(string sFilter)
		{
			using (OpenFileDialog oDialog = new OpenFileDialog())
			{
				oDialog.Filter = sFilter;
				oDialog.CheckFileExists = true;
				return oDialog.ShowDialog(m_oMainForm) == DialogResult.OK ? oDialog.FileName : null;
			}
		}

		/// <summary>
		/// Makes a control panel with the sources of oTest (same terminals and names) the relay's
		/// standalone control panel and shows it. A response test's sources take their action values
		/// (ixState is then the selected test point, which they do not depend on); the sources of
		/// a test with states (a state simulation) take their values in state ixState.
		/// </summary>
		public void ShowCompatibleControlPanel(TestBase oTest, int ixState)
		{
			ControlPanelStep oStep = ControlPanelStep.CreateNewTest(m_oRelay);
			oStep.ClearSources();
			oStep.InitializeSources((InstrumentConfiguration)oTest.Configuration.Clone());

			GenericResponseTest oResponse = oTest as GenericResponseTest;
			StateSimulationState oState = (ixState >= 0 && ixState < oTest.States.Count) ? oTest.States[ixState] as StateSimulationState : null;
			for (int ixCP = 0; ixCP < oStep.Sources.Count; ixCP++)
			{
				Source oSource = oTest.FindSourceAtTerminalPosition(oStep.Sources[ixCP].Config.TerminalPosition);
				if (oSource == null)
					continue;
				oStep.Sources[ixCP].ChannelID = oSource.ChannelID;
				oStep.Sources[ixCP].Config.ChannelID = oSource.ChannelID;

				SourceStateInfo oValues = null;
				if (oResponse != null)
					oValues = oSource.Index < oResponse.SourceInfo.Count ? oResponse.SourceInfo[oSource.Index].ActionInfo : null;
				else if (oState != null && oSource.Index < oState.SourceStateInfos.Count)
					oValues = oState.SourceStateInfos[oSource.Index];
				if (oValues == null)
					continue;
				ControlPanelSourceStateInfo oInfo = oStep.SourceInfos[ixCP];
				oInfo.Amplitude.CurrentValue = oValues.Amplitude.CurrentValue;
				oInfo.Phase.CurrentValue = oValues.Phase.CurrentValue;
				oInfo.Frequency.CurrentValue = oValues.Frequency.CurrentValue;
			}

			SetStandaloneCPTest(oStep);
			m_oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.StandaloneControlPanel);
			NotifyModelChanged(true);
		}
		#endregion

		#region ProtectionWeb and traveler
		/// <summary>
		/// Uploads the open relay file to ProtectionWeb (a file never saved is saved first); the
		/// upload dialog asks the database and settles conflicts.
		/// </summary>
		public void SaveRelayToWebService()
		{
			if (m_oWebServicesHelper == null)
				return;
			if (string.IsNullOrEmpty(PackagePath) && (!QueryTraveler() || !SaveRelay(false, false)))
				return;
			using (BulkUploadStatusDialog oDialog = new BulkUploadStatusDialog(this, m_oWebServicesHelper, new IFileDescriptor[] { m_oRelay.IOHelper.RelayDescriptor }))
				oDialog.ShowDialog(m_oMainForm);
			// a failed login ends it by hiding it, which under Mono leaves its owner disabled
			m_oMainForm.Enabled = true;
		}

		/// <summary>
		/// In the editions with work travelers, asks the traveler of the open relay (the work done)
		/// before it is saved; false when the user cancels. Other editions ask nothing.
		/// </summary>
		public bool QueryTraveler()
		{
			if (!ProtSuite.IsBELRAVELProduct || m_oRelay == null)
				return true;
			using (TravelerDialogRelay oDialog = new TravelerDialogRelay(m_oRelay, this))
				return oDialog.ShowDialog(m_oMainForm) != DialogResult.Cancel;
		}

		/// <summary>
		/// Whether the name is one a new relay is given (the numbered new relay name), so a
		/// relay still named so is named after its file.
		/// </summary>
		public static bool IsDefaultRelayName(string sName)
		{
			if (string.IsNullOrEmpty(sName))
				return false;
			const int ixMarker = 987654321;
			string sPattern = System.Text.RegularExpressions.Regex.Escape(Obsaro.F6.LocalizedStrings.SR.NewRelay(ixMarker)).Replace(ixMarker.ToString(), @"\d+");
			return System.Text.RegularExpressions.Regex.IsMatch(sName.Trim(), "^" + sPattern + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Downloads the devices of a work order's items from ProtectionWeb into a folder the user
		/// picks, one relay file each; the items whose device came down and that were not yet
		/// worked on are marked downloaded. Tells how many came down and which failed.
		/// </summary>
		public void DownloadWorkOrderItems(Guid oWorkOrderId)
		{
			if (m_oWebServicesHelper == null || (!m_oWebServicesHelper.IsSessionAlive && !m_oWebServicesHelper.Login()))
				return;

			Obsaro.PSLib.ProtectionWeb.Navigation.WorkOrderItemInfo[] aoItems = m_oWebServicesHelper.GetWorkOrderItems(oWorkOrderId);
			if (aoItems == null || aoItems.Length == 0)
			{
				MessageBox.Show(m_oMainForm, SR.Dispatcher_RelayDownloadNone, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			string sFolder;
			using (FolderBrowserDialog oDialog = new FolderBrowserDialog())
			{
				oDialog.Description = SR.PSDispatcher_PWebDownloadFolder;
				oDialog.SelectedPath = FileHelper.DefaultPersonalFolder;
				if (oDialog.ShowDialog(m_oMainForm) != DialogResult.OK)
					return;
				sFolder = oDialog.SelectedPath;
			}

			Cursor oCursor = m_oMainForm.Cursor;
			m_oMainForm.Cursor = Cursors.WaitCursor;
			// A device of several items (one per test plan) is downloaded once.
			Dictionary<Guid, bool> cDevicesDone = new Dictionary<Guid, bool>();
			List<string> cFailed = new List<string>();
			try
			{
				foreach (Obsaro.PSLib.ProtectionWeb.Navigation.WorkOrderItemInfo oItem in aoItems)
				{
					bool bDownloaded;
					if (!cDevicesDone.TryGetValue(oItem.DeviceId, out bDownloaded))
					{
						bDownloaded = DownloadWorkOrderDevice(oItem.DeviceInfo, sFolder, cFailed);
						cDevicesDone[oItem.DeviceId] = bDownloaded;
					}
					if (bDownloaded && (oItem.WorkOrderItemStatus == EWorkOrderItemStatus.Undefined || oItem.WorkOrderItemStatus == EWorkOrderItemStatus.Created))
					{
						oItem.WorkOrderItemStatus = EWorkOrderItemStatus.Downloaded;
						m_oWebServicesHelper.UpdateWorkOrderItem(oItem);
					}
				}
			}
			finally
			{
				m_oMainForm.Cursor = oCursor;
			}

			if (cFailed.Count > 0)
				MessageBox.Show(m_oMainForm, SR.Dispatcher_RelayDownloadFailed(string.Join(", ", cFailed.ToArray())), CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			int icDownloaded = 0;
			foreach (bool bDownloaded in cDevicesDone.Values)
			{
				if (bDownloaded)
					icDownloaded++;
			}
			MessageBox.Show(m_oMainForm, SR.Dispatcher_RelayDownloadOK(icDownloaded), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Saves a ProtectionWeb device as a relay file named after it in the folder; a device that
		/// can't be read is added to the failed names.
		/// </summary>
		private bool DownloadWorkOrderDevice(Obsaro.PSLib.ProtectionWeb.Navigation.DeviceInfo oInfo, string sFolder, List<string> cFailed)
		{
			if (oInfo == null)
				return false;
			Obsaro.PSLib.IO.ProtectionWebDeviceDescriptor oDevice = new Obsaro.PSLib.IO.ProtectionWebDeviceDescriptor(oInfo);
			Relay oRelay = m_oWebServicesHelper.DownloadPackage(oDevice);
			if (oRelay == null)
			{
				cFailed.Add(oDevice.Name);
				return false;
			}
			try
			{
				oRelay.IOHelper.SaveRelay(Path.Combine(sFolder, FileHelper.MakeValidFileName(oDevice.Name) + ".psx"), false, true);
				return true;
			}
			catch (Exception ex)
			{
				s_oLog.Debug("DownloadWorkOrderItems " + oDevice.Name, ex);
				cFailed.Add(oDevice.Name);
				return false;
			}
		}

		/// <summary>
		/// Shows the traveler of the open relay: the work recorded on it so far.
		/// </summary>
		public void ShowPrevTravelerWork()
		{
			if (m_oRelay == null)
				return;
			using (TravelerDialogRelay oDialog = new TravelerDialogRelay(m_oRelay, this))
				oDialog.ShowDialog(m_oMainForm);
		}
		#endregion

		#region IFileHandler
		public void HandleNewWindowMenuItemClick(object oSender)
		{
			PSMainForm oForm = ProtSuite.SingletonInstance.CreateNewPSMainForm();
			oForm.StartUI();
		}

		/// <summary>
		/// Shows the files in the Reports tab without opening them; the open relay stays open.
		/// </summary>
		public void ReportFiles(IFileDescriptor[] aoFiles)
		{
			if (aoFiles == null || aoFiles.Length == 0)
				return;
			ReportsPanel oReports = (ReportsPanel)m_oMainForm.FindOuterTabPanelBySelector(EPSMainTabs.Reports);
			oReports.SuppressResync();
			m_oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Reports);
			oReports.SetReportFileList(aoFiles);
		}

		public void EnqueueFiles(IFileDescriptor[] aoFiles)
		{
		}

		public void EMailFiles(IFileDescriptor[] aoFiles)
		{
			string sFileNames = " ";
			string sFilePaths = string.Empty;
			Mailer oMail = new Mailer();
			foreach (IFileDescriptor oFile in aoFiles)
			{
				sFileNames = sFileNames + Path.GetFileNameWithoutExtension(oFile.FullPath) + " ";
				sFilePaths = sFilePaths + oFile.FullPath + "\n";
				oMail.AddAttachment(oFile.FullPath);
			}
			oMail.SendMailPopup(CysaRo.LocalizedStrings.SR.EMailSubjectLine(Application.ProductName) + sFileNames, sFilePaths);
		}
		#endregion
	}
}
