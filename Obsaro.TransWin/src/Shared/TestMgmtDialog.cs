using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.TransWin.LocalizedStrings;

namespace Obsaro.TransWin.Shared
{
    /// <summary>
    /// Dialog used to add, delete and rename the tests of a state simulation test plan.
    /// </summary>
    public partial class TestMgmtDialog : Form
    {
        private TransWinDispatcherBase m_oDispatcher;

        /// <summary>
        /// Primary constructor for this type
        /// </summary>
        public TestMgmtDialog(TransWinDispatcherBase oDispatcher)
            : this()
        {
            // Set before the list is filled because the test plan is read through the dispatcher.
            m_oDispatcher = oDispatcher;

            foreach(TestBase oTest in m_oDispatcher.TestPlan.Tests)
            {
                listView1.Items.Add(AsListViewItem(oTest));
            }

            // Assumes the plan holds at least one test; with an empty plan there is no item 0 and
            // this throws before the dialog is shown.
            listView1.Items[0].Selected = true;
            // Delete stays enabled only while more than one test is listed, so the last remaining
            // test can never be removed from the dialog.
            btnDelete.Enabled = listView1.Items.Count > 1;
            grpRename.Visible = false;
            pnlControls.Enabled = true;
        }

        /// <summary>
        /// Constructs with default values
        /// </summary>
        public TestMgmtDialog()
        {
            InitializeComponent();
            InitializeLiterals();
        }

        /// <summary>
        /// The user has clicked on the Add button, so a new test is created in the plan.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Only state simulation plans can create tests; for any other plan type Add does
            // nothing and the model is not marked dirty.
            StateSimulationTestPlan oPlan = m_oDispatcher.TestPlan as StateSimulationTestPlan;

            if (oPlan != null)
            {
                // The list row is added only after the plan has created the test, so every row's
                // tag refers to a test that exists in the plan.
                TwStateSimulationTest oTest = StateSimulationTestPlan.CreateNewTest(oPlan);

                listView1.Items.Add(AsListViewItem(oTest));
                btnDelete.Enabled = listView1.Items.Count > 1;
                m_oDispatcher.IsModelChanged = true;
            }
        }

        /// <summary>
        /// The user has clicked on the Delete button, so we'll attempt to delete the test from the project.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                return;
            }

            TestBase oTest = listView1.SelectedItems[0].Tag as TestBase;

            if (oTest != null)
            {
                m_oDispatcher.TestPlan.Tests.Remove(oTest);
                // The list is single-select, so index 0 of the selected indices is the same row
                // whose tag was removed from the plan above.
                listView1.Items.RemoveAt(listView1.SelectedIndices[0]);
                btnDelete.Enabled = listView1.Items.Count > 1;
                m_oDispatcher.IsModelChanged = true;
            }
        }

        /// <summary>
        /// The user has clicked on the Rename button.
        /// </summary>
        private void btnRename_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                return;
            }

            TestBase oTest = listView1.SelectedItems[0].Tag as TestBase;

            txtRename.Text = oTest.Label;
            grpRename.Visible = true;
            // Disabling the list panel freezes the selection while the rename box is open, so OK
            // renames the same test whose label was loaded here.
            pnlControls.Enabled = false;
        }

        /// <summary>
        /// The user has clicked on the OK button to rename the selected test.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
            {
                return;
            }

            TestBase oTest = listView1.SelectedItems[0].Tag as TestBase;

            // The typed text is stored as-is; an empty or duplicate name is not rejected.
            oTest.Label = txtRename.Text;
            m_oDispatcher.IsModelChanged = true;
            listView1.SelectedItems[0].Text = txtRename.Text;
            grpRename.Visible = false;
            pnlControls.Enabled = true;
        }

        /// <summary>
        /// Returns a ListViewItem for the specified test.
        /// </summary>
        private ListViewItem AsListViewItem(TestBase oTest)
        {
            // Source and state counts are captured once; later changes to a test are not reflected
            // until the dialog is reopened.
            ListViewItem oItem = new ListViewItem(new string[] { oTest.Label, oTest.Sources.Count.ToString(), oTest.States.Count.ToString() });
            oItem.Tag = oTest;
            return oItem;
        }

        /// <summary>
        /// Sets the internationalized labels
        /// </summary>
        private void InitializeLiterals()
        {
            grpRename.Text = SR.TstMgr_NewName;
            lblList.Text = SR.TstMgr_SSimTests;
            colName.Text = SR.TstMgr_Name;
            colSources.Text = SR.TstMgr_Sources;
            colStates.Text = SR.TstMgr_States;
            this.Text = SR.TstMgr_ManageTests;
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnClose.Text = CysaRo.LocalizedStrings.SR.BtnClose;
            btnDelete.Text = CysaRo.LocalizedStrings.SR.BtnDelete;
            btnAdd.Text = CysaRo.LocalizedStrings.SR.BtnAdd;
            btnRename.Text = CysaRo.LocalizedStrings.SR.BtnRename;
        }
    }
}
