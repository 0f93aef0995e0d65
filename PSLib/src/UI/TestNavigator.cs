/*
 * Shows the dispatcher's current test plan as a combo box that lists only the enabled tests, and
 * passes the user's choice back to the dispatcher. m_cEnabledTests maps each combo position to its
 * test, and the code converts between that position and the test's index in the full plan.
 * m_bIgnoreEvent is raised while code changes the list or the selection, so those changes are not
 * sent back to the dispatcher. The Update(PSDispatcher) overload must run before the others,
 * because it sets the dispatcher and plan fields they read.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Obsaro.F6.Model;

#endregion

namespace Obsaro.PSLib.UI
{
    public class TestNavigator : Obsaro.UI.Shared.SimpleNavigator
    {
        private ProtectionSuiteTestPlan m_oCurrentPlan = null;
        private List<TestBase> m_cEnabledTests = new List<TestBase>();
        PSDispatcher m_oDispatcher = null;
        private bool m_bIgnoreEvent = false;

        public TestNavigator()
        {
            InitializeLiterals();
        }

        public void Update(PSDispatcher oDispatcher)
        {
            m_oDispatcher = oDispatcher;
            m_oCurrentPlan = oDispatcher.TestPlan;
            // Raised before the list is cleared and refilled, so the selection changes this causes
            // do not reach SelectTestAt.
            m_bIgnoreEvent = true;

            this.cmbNavigator.Items.Clear();
            this.Enabled = m_oCurrentPlan != null;

            if (m_oCurrentPlan != null)
            {
                int cTests = m_oCurrentPlan.Tests.Count;
                m_cEnabledTests.Clear();
                cmbNavigator.SelectedIndex = -1;

                for (int ix = 0; ix < cTests; ix++)
                {
                    TestBase test = m_oCurrentPlan.Tests[ix];

                    if (test.Enabled.CurrentValue)
                    {
                        m_cEnabledTests.Add(test);
                        // The number is the test's place in the full plan, so disabled tests leave
                        // gaps: if only tests 1 and 3 are enabled, the entries read "1." and "3.".
                        cmbNavigator.Items.Add(GetEntryText(ix + 1, test));
                    }
                }

                if (m_oCurrentPlan.SelectedTestIndex >= 0 && 
                    m_oCurrentPlan.SelectedTestIndex < cTests)
                {
                    // IndexOf gives -1 when the selected test is disabled, which leaves the combo
                    // with no selection.
                    cmbNavigator.SelectedIndex = m_cEnabledTests.IndexOf(m_oCurrentPlan.Test);
                }
            }

            m_bIgnoreEvent = false;
            this.SetControlsEnabled();
        }

        public void Update(int ixIndex)
        {
            m_bIgnoreEvent = true;
            cmbNavigator.SelectedIndex = GetEnabledTestIndex(ixIndex);
            m_bIgnoreEvent = false;
            this.SetControlsEnabled();
        }

        public void Update(TestBase oTest)
        {
            int ix = cmbNavigator.SelectedIndex;
            // With nothing selected there is no entry to relabel.
            if (ix < 0)
            {
                return;
            }
            m_bIgnoreEvent = true;
            cmbNavigator.Items[ix] = GetEntryText(ix + 1, oTest);
            m_bIgnoreEvent = false;
        }

        protected override void cmbNavigator_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bIgnoreEvent == false)
            {
                int ix = cmbNavigator.SelectedIndex;

                if (ix >= 0)
                {
                    TestBase test = m_cEnabledTests[ix];
                    // Turns the combo position into the test's full-plan index; -1, for no
                    // selection, is passed on unchanged.
                    ix = m_oCurrentPlan.Tests.IndexOf(test);
                } 
                m_oDispatcher.SelectTestAt(ix, true);
                this.SetControlsEnabled();
            }
        }

        private string GetEntryText(int iEntry, TestBase oTest)
        {
            return
                iEntry.ToString() + ". " +
                    oTest.Label + " (" +
                    ProtectionSuiteTestPlan.GetLocalizedTestType(oTest) + ")";
        }

        private int GetEnabledTestIndex(int ixInAllTests)
        {
            m_oCurrentPlan = m_oDispatcher.TestPlan;

            if (ixInAllTests >= 0 && ixInAllTests < m_oCurrentPlan.Tests.Count)
            {
                int ix = m_cEnabledTests.IndexOf(m_oCurrentPlan.Tests[ixInAllTests]);

                if (ix >= 0 && ix < m_cEnabledTests.Count)
                {
                    return ix;
                }
            }

            // A -1 here clears the combo selection when the index is out of range or its test is
            // not enabled.
            return -1;
        }
        private void InitializeLiterals()
        {
            this.Text = LocalizedStrings.SR.TestNavigator_Text;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.cmbNavigator.Location = new System.Drawing.Point(48, 2);
            this.cmbNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.cmbNavigator.Size = new System.Drawing.Size(216, 21);
            this.lblNavigator.Location = new System.Drawing.Point(4, 0);
            this.lblNavigator.Size = new System.Drawing.Size(43, 24);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "TestNavigator";
            this.Size = new System.Drawing.Size(315, 31);
            this.ResumeLayout(false);

        }
    }
}
