using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Chooses what a test details report holds: one top summary (none, relay, plan, run or test)
	/// and, section by section (relay, plan, test, history), the parts of each section; a part can
	/// be chosen only while its section is, and a section only with the sections before it.
	/// </summary>
	public class ReportContentDialog : Form
	{
		private Dictionary<string, RadioButton> m_cTopSummary = new Dictionary<string, RadioButton>();
		private Dictionary<string, CheckBox> m_cSections = new Dictionary<string, CheckBox>();
		private Dictionary<string, CheckBox> m_cParts = new Dictionary<string, CheckBox>();
		private Dictionary<string, string> m_cSectionOfPart = new Dictionary<string, string>();

		private static readonly string[] s_asTopSummary = { "None", "Relay", "Plan", "Run", "Test" };
		private static readonly string[][] s_aasSections =
		{
			new string[] { "Relay", "RelayPlansSummary", "RelayNameplate", "RelayAssocNameplate", "RelaySettings", "RelayFoundLeftSettings", "RelayAllSettings", "RelayWorksheet", "RelayNotes", "RelayInstrumentsUsed" },
			new string[] { "Plan", "PlanTestsSummary", "PlanNotes", "PlanWorksheet", "PlanDocSteps" },
			new string[] { "Test", "TestRunsSummary", "TestParameters", "TestWorksheet", "TestSenseSettings", "TestPoints", "TestPlannedPlot", "TestAuxTimers", "TestNotes", "TestInstrumentInfo", "TestSpreadsheet", "TestControlPanel" },
			new string[] { "History", "HistoryParameters", "HistorySenseSettings", "HistoryPlannedPlot", "HistoryNotes", "HistoryResults", "HistoryResultsPlot", "HistoryRecordings", "HistoryAuxTimers", "HistorySpreadsheet", "HistoryControlPanel", "HistoryDataEntry" },
		};

		public ReportContentDialog()
		{
			Text = "Report Content";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			FlowLayoutPanel pnlMain = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, Padding = new Padding(8) };
			GroupBox grpTop = new GroupBox { Text = "Summary", AutoSize = true };
			FlowLayoutPanel pnlTop = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
			foreach (string sTop in s_asTopSummary)
			{
				RadioButton rb = new RadioButton { Text = sTop, AutoSize = true };
				m_cTopSummary.Add(sTop, rb);
				pnlTop.Controls.Add(rb);
			}
			grpTop.Controls.Add(pnlTop);
			pnlMain.Controls.Add(grpTop);
			FlowLayoutPanel pnlSections = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
			CheckBox chkAbove = null;
			foreach (string[] asSection in s_aasSections)
			{
				FlowLayoutPanel pnlSection = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
				CheckBox chkSection = new CheckBox { Text = asSection[0], AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
				// the report's levels: a section comes under the one before it (relay, plan, test, history)
				CheckBox chkUp = chkAbove;
				if (chkUp != null)
				{
					chkSection.CheckedChanged += delegate { if (chkSection.Checked) chkUp.Checked = true; };
					chkUp.CheckedChanged += delegate { if (!chkUp.Checked) chkSection.Checked = false; };
				}
				chkAbove = chkSection;
				chkSection.CheckedChanged += delegate { SetEnabledCheckBoxes(); };
				m_cSections.Add(asSection[0], chkSection);
				pnlSection.Controls.Add(chkSection);
				for (int ix = 1; ix < asSection.Length; ix++)
				{
					CheckBox chkPart = new CheckBox { Text = Words(asSection[ix].Substring(asSection[0].Length)), AutoSize = true, Margin = new Padding(16, 0, 0, 0) };
					m_cParts.Add(asSection[ix], chkPart);
					m_cSectionOfPart.Add(asSection[ix], asSection[0]);
					pnlSection.Controls.Add(chkPart);
				}
				pnlSections.Controls.Add(pnlSection);
			}
			// the doc steps are shown in the test section (the report's TestDetailDocSteps): they come under it
			CheckBox chkDocSteps = m_cParts["PlanDocSteps"];
			chkDocSteps.CheckedChanged += delegate { if (chkDocSteps.Checked) IncludeTest = true; };
			m_cSections["Test"].CheckedChanged += delegate { if (!IncludeTest) chkDocSteps.Checked = false; };
			pnlMain.Controls.Add(pnlSections);
			FlowLayoutPanel pnlButtons = new FlowLayoutPanel { AutoSize = true };
			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			pnlButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });
			pnlMain.Controls.Add(pnlButtons);
			Controls.Add(pnlMain);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// Enables the parts of the sections that are chosen, and only those.
		/// </summary>
		public void SetEnabledCheckBoxes()
		{
			foreach (KeyValuePair<string, CheckBox> kv in m_cParts)
				kv.Value.Enabled = m_cSections[m_cSectionOfPart[kv.Key]].Checked;
		}

		private static string Words(string sName)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in sName)
			{
				if (char.IsUpper(c) && sb.Length > 0)
					sb.Append(' ');
				sb.Append(c);
			}
			return sb.ToString();
		}


		public bool IncludeTopSummaryNone
		{
			get { return m_cTopSummary["None"].Checked; }
			set { m_cTopSummary["None"].Checked = value; }
		}

		public bool IncludeTopSummaryRelay
		{
			get { return m_cTopSummary["Relay"].Checked; }
			set { m_cTopSummary["Relay"].Checked = value; }
		}

		public bool IncludeTopSummaryPlan
		{
			get { return m_cTopSummary["Plan"].Checked; }
			set { m_cTopSummary["Plan"].Checked = value; }
		}

		public bool IncludeTopSummaryRun
		{
			get { return m_cTopSummary["Run"].Checked; }
			set { m_cTopSummary["Run"].Checked = value; }
		}

		public bool IncludeTopSummaryTest
		{
			get { return m_cTopSummary["Test"].Checked; }
			set { m_cTopSummary["Test"].Checked = value; }
		}

		public bool IncludeRelay
		{
			get { return m_cSections["Relay"].Checked; }
			set { m_cSections["Relay"].Checked = value; }
		}

		public bool IncludeRelayPlansSummary
		{
			get { return m_cParts["RelayPlansSummary"].Checked; }
			set { m_cParts["RelayPlansSummary"].Checked = value; }
		}

		public bool IncludeRelayNameplate
		{
			get { return m_cParts["RelayNameplate"].Checked; }
			set { m_cParts["RelayNameplate"].Checked = value; }
		}

		public bool IncludeRelayAssocNameplate
		{
			get { return m_cParts["RelayAssocNameplate"].Checked; }
			set { m_cParts["RelayAssocNameplate"].Checked = value; }
		}

		public bool IncludeRelaySettings
		{
			get { return m_cParts["RelaySettings"].Checked; }
			set { m_cParts["RelaySettings"].Checked = value; }
		}

		public bool IncludeRelayFoundLeftSettings
		{
			get { return m_cParts["RelayFoundLeftSettings"].Checked; }
			set { m_cParts["RelayFoundLeftSettings"].Checked = value; }
		}

		public bool IncludeRelayAllSettings
		{
			get { return m_cParts["RelayAllSettings"].Checked; }
			set { m_cParts["RelayAllSettings"].Checked = value; }
		}

		public bool IncludeRelayWorksheet
		{
			get { return m_cParts["RelayWorksheet"].Checked; }
			set { m_cParts["RelayWorksheet"].Checked = value; }
		}

		public bool IncludeRelayNotes
		{
			get { return m_cParts["RelayNotes"].Checked; }
			set { m_cParts["RelayNotes"].Checked = value; }
		}

		public bool IncludeRelayInstrumentsUsed
		{
			get { return m_cParts["RelayInstrumentsUsed"].Checked; }
			set { m_cParts["RelayInstrumentsUsed"].Checked = value; }
		}

		public bool IncludePlan
		{
			get { return m_cSections["Plan"].Checked; }
			set { m_cSections["Plan"].Checked = value; }
		}

		public bool IncludePlanTestsSummary
		{
			get { return m_cParts["PlanTestsSummary"].Checked; }
			set { m_cParts["PlanTestsSummary"].Checked = value; }
		}

		public bool IncludePlanNotes
		{
			get { return m_cParts["PlanNotes"].Checked; }
			set { m_cParts["PlanNotes"].Checked = value; }
		}

		public bool IncludePlanWorksheet
		{
			get { return m_cParts["PlanWorksheet"].Checked; }
			set { m_cParts["PlanWorksheet"].Checked = value; }
		}

		public bool IncludePlanDocSteps
		{
			get { return m_cParts["PlanDocSteps"].Checked; }
			set { m_cParts["PlanDocSteps"].Checked = value; }
		}

		public bool IncludeTest
		{
			get { return m_cSections["Test"].Checked; }
			set { m_cSections["Test"].Checked = value; }
		}

		public bool IncludeTestRunsSummary
		{
			get { return m_cParts["TestRunsSummary"].Checked; }
			set { m_cParts["TestRunsSummary"].Checked = value; }
		}

		public bool IncludeTestParameters
		{
			get { return m_cParts["TestParameters"].Checked; }
			set { m_cParts["TestParameters"].Checked = value; }
		}

		public bool IncludeTestWorksheet
		{
			get { return m_cParts["TestWorksheet"].Checked; }
			set { m_cParts["TestWorksheet"].Checked = value; }
		}

		public bool IncludeTestSenseSettings
		{
			get { return m_cParts["TestSenseSettings"].Checked; }
			set { m_cParts["TestSenseSettings"].Checked = value; }
		}

		public bool IncludeTestPoints
		{
			get { return m_cParts["TestPoints"].Checked; }
			set { m_cParts["TestPoints"].Checked = value; }
		}

		public bool IncludeTestPlannedPlot
		{
			get { return m_cParts["TestPlannedPlot"].Checked; }
			set { m_cParts["TestPlannedPlot"].Checked = value; }
		}

		public bool IncludeTestAuxTimers
		{
			get { return m_cParts["TestAuxTimers"].Checked; }
			set { m_cParts["TestAuxTimers"].Checked = value; }
		}

		public bool IncludeTestNotes
		{
			get { return m_cParts["TestNotes"].Checked; }
			set { m_cParts["TestNotes"].Checked = value; }
		}

		public bool IncludeTestInstrumentInfo
		{
			get { return m_cParts["TestInstrumentInfo"].Checked; }
			set { m_cParts["TestInstrumentInfo"].Checked = value; }
		}

		public bool IncludeTestSpreadsheet
		{
			get { return m_cParts["TestSpreadsheet"].Checked; }
			set { m_cParts["TestSpreadsheet"].Checked = value; }
		}

		public bool IncludeTestControlPanel
		{
			get { return m_cParts["TestControlPanel"].Checked; }
			set { m_cParts["TestControlPanel"].Checked = value; }
		}

		public bool IncludeHistory
		{
			get { return m_cSections["History"].Checked; }
			set { m_cSections["History"].Checked = value; }
		}

		public bool IncludeHistoryParameters
		{
			get { return m_cParts["HistoryParameters"].Checked; }
			set { m_cParts["HistoryParameters"].Checked = value; }
		}

		public bool IncludeHistorySenseSettings
		{
			get { return m_cParts["HistorySenseSettings"].Checked; }
			set { m_cParts["HistorySenseSettings"].Checked = value; }
		}

		public bool IncludeHistoryPlannedPlot
		{
			get { return m_cParts["HistoryPlannedPlot"].Checked; }
			set { m_cParts["HistoryPlannedPlot"].Checked = value; }
		}

		public bool IncludeHistoryNotes
		{
			get { return m_cParts["HistoryNotes"].Checked; }
			set { m_cParts["HistoryNotes"].Checked = value; }
		}

		public bool IncludeHistoryResults
		{
			get { return m_cParts["HistoryResults"].Checked; }
			set { m_cParts["HistoryResults"].Checked = value; }
		}

		public bool IncludeHistoryResultsPlot
		{
			get { return m_cParts["HistoryResultsPlot"].Checked; }
			set { m_cParts["HistoryResultsPlot"].Checked = value; }
		}

		public bool IncludeHistoryRecordings
		{
			get { return m_cParts["HistoryRecordings"].Checked; }
			set { m_cParts["HistoryRecordings"].Checked = value; }
		}

		public bool IncludeHistoryAuxTimers
		{
			get { return m_cParts["HistoryAuxTimers"].Checked; }
			set { m_cParts["HistoryAuxTimers"].Checked = value; }
		}

		public bool IncludeHistorySpreadsheet
		{
			get { return m_cParts["HistorySpreadsheet"].Checked; }
			set { m_cParts["HistorySpreadsheet"].Checked = value; }
		}

		public bool IncludeHistoryControlPanel
		{
			get { return m_cParts["HistoryControlPanel"].Checked; }
			set { m_cParts["HistoryControlPanel"].Checked = value; }
		}

		public bool IncludeHistoryDataEntry
		{
			get { return m_cParts["HistoryDataEntry"].Checked; }
			set { m_cParts["HistoryDataEntry"].Checked = value; }
		}
	}
}
