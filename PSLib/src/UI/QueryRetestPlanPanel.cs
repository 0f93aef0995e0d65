using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.UI.OuterTabPanels;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The retest planner: the test plans of the devices in a ProtectionWeb database (and its
	/// subdatabases) that fall due for a retest from today to the end of the planning window,
	/// each with its device, station, last compliant run and due date.
	/// </summary>
	public class QueryRetestPlanPanel : PWebLeafPanelBase, IPWebTreeListener
	{
		private DbTreeControl m_oTreeControl;
		private NumericUpDown numMonths;
		private CheckBox chkIncludeSubdatabases;
		private Button btnGo;
		private Label lblCount;
		private ListView lvPlans;

		public QueryRetestPlanPanel(OuterTabPanelBase oOuterPanel)
			: base(oOuterPanel, false)
		{
			InitializeComponent();
			btnGo.Click += new EventHandler(btnGo_Click);
		}

		private void InitializeComponent()
		{
			m_oTreeControl = new DbTreeControl(WebServicesHelper, ESyncDbSelection.None, this, ERequiredPrivilegeMask.Query);
			m_oTreeControl.ComboVisible = false;
			m_oTreeControl.MenusEnabled = false;
			m_oTreeControl.Dock = DockStyle.Left;
			m_oTreeControl.Width = 220;

			Panel pnlTop = new Panel { Dock = DockStyle.Top, Height = 40 };
			Label lblWindow = new Label { Text = SR.RetestPlanning_PlanningWindow, Location = new Point(8, 12), AutoSize = true };
			numMonths = new NumericUpDown { Location = new Point(170, 9), Width = 60, Minimum = 0, Maximum = 120, Value = 12 };
			Label lblMonths = new Label { Text = SR.RetestPlanning_Months, Location = new Point(236, 12), AutoSize = true };
			chkIncludeSubdatabases = new CheckBox { Text = SR.AddWOItems_Include, Location = new Point(320, 10), AutoSize = true, Checked = true };
			btnGo = new Button { Text = SR.RetestPlanning_Go, Location = new Point(520, 7), Width = 75, Enabled = false };
			lblCount = new Label { Location = new Point(610, 12), AutoSize = true };
			pnlTop.Controls.AddRange(new Control[] { lblWindow, numMonths, lblMonths, chkIncludeSubdatabases, btnGo, lblCount });

			lvPlans = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, Dock = DockStyle.Fill };
			lvPlans.Columns.Add(SR.RetestPlanning_RelayName, 160);
			lvPlans.Columns.Add(SR.RetestPlanning_TestplanName, 160);
			lvPlans.Columns.Add(Obsaro.F6.LocalizedStrings.SR.FileBrowserColumn_Station, 120);
			lvPlans.Columns.Add(Obsaro.F6.LocalizedStrings.SR.FileBrowserColumn_LastCompliantRun, 120);
			lvPlans.Columns.Add(Obsaro.F6.LocalizedStrings.SR.FileBrowserColumn_Due, 120);

			BackColor = Color.AliceBlue;
			Controls.Add(lvPlans);
			Controls.Add(new Splitter { Dock = DockStyle.Left });
			Controls.Add(pnlTop);
			Controls.Add(m_oTreeControl);
			Name = "QueryRetestPlanPanel";
			Size = new Size(960, 600);
		}

		private DatabaseInfo SelectedDatabase
		{
			get { return m_oTreeControl.SelectedNode == null ? null : m_oTreeControl.SelectedNode.Tag as DatabaseInfo; }
		}

		public void HandleFolderSelectionChange(object oDbInfo, EDbTreeControlAction eAction)
		{
			btnGo.Enabled = SelectedDatabase != null;
		}

		protected override void BasicResyncToServer()
		{
			if (WebServicesHelper.IsConnected)
			{
				m_oTreeControl.Rebuild();
			}
			else
			{
				m_oTreeControl.Clear();
				lvPlans.Items.Clear();
				lblCount.Text = string.Empty;
			}
		}

		private void btnGo_Click(object sender, EventArgs e)
		{
			DatabaseInfo oDb = SelectedDatabase;
			if (oDb == null || (!WebServicesHelper.IsSessionAlive && !WebServicesHelper.Login()))
				return;

			Cursor = Cursors.WaitCursor;
			try
			{
				QueryRetestPlanResponse oResponse = WebServicesHelper.QueryRetestPlan(oDb, null, -1, -1,
					DateTime.Today, DateTime.Today.AddMonths((int) numMonths.Value), chkIncludeSubdatabases.Checked);
				lvPlans.BeginUpdate();
				lvPlans.Items.Clear();
				if (oResponse == null || !oResponse.Success || oResponse.Records == null)
				{
					lblCount.Text = SR.PWebQuery_NoRecords;
				}
				else
				{
					foreach (RetestPlanInfo oPlan in oResponse.Records)
					{
						ListViewItem oItem = new ListViewItem(new string[] { oPlan.DeviceName ?? string.Empty, oPlan.PlanName ?? string.Empty,
							oPlan.Station ?? string.Empty, DateString(oPlan.LastCompliant), DateString(oPlan.TestDue) });
						oItem.Tag = oPlan;
						lvPlans.Items.Add(oItem);
					}
					lblCount.Text = string.Format(SR.PWebQuery_RecordCount, oResponse.Records.Length);
				}
				lvPlans.EndUpdate();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private static string DateString(DateTime dt)
		{
			// A date never set shows blank.
			return dt == DateTime.MinValue ? SR.RetestPlanning_Never : dt.ToShortDateString();
		}
	}
}
