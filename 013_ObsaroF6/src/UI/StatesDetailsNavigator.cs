using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// Strip above a state-details panel: the previous and next buttons step through the states of
    /// a test, the label names the shown one, and the summary link goes back to the states summary.
    /// Each step tells the StateNavigationListener through ChangeState.
    /// </summary>
    public class StatesDetailsNavigator : UserControl
    {
        private Button m_btnPrev;
        private Button m_btnNext;
        private Label m_lblState;
        private LinkLabel m_lnkSummary;
        private TestBase m_oTest;
        private int m_ixCurrentState;

        public StatesDetailsNavigator()
        {
            m_btnPrev = new Button();
            m_btnNext = new Button();
            m_lblState = new Label();
            m_lnkSummary = new LinkLabel();

            m_btnPrev.Text = SR.EditHarmonics_PrevState_TT;
            m_btnPrev.SetBounds(4, 14, 100, 26);
            m_btnPrev.Click += new EventHandler(btnPrev_Click);
            m_lblState.TextAlign = ContentAlignment.MiddleCenter;
            m_lblState.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            m_lblState.SetBounds(110, 14, 400, 26);
            m_btnNext.Text = SR.EditHarmonics_NextState_TT;
            m_btnNext.SetBounds(516, 14, 100, 26);
            m_btnNext.Click += new EventHandler(btnNext_Click);
            m_lnkSummary.Text = SR.StatesNavigator_Summary;
            m_lnkSummary.SetBounds(630, 18, 200, 22);
            m_lnkSummary.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkSummary_LinkClicked);

            Controls.AddRange(new Control[] { m_btnPrev, m_lblState, m_btnNext, m_lnkSummary });
            Size = new Size(1024, 56);
            ShowState();
        }

        public IStateNavigationListener StateNavigationListener { get; set; }

        /// <summary>
        /// Index of the shown state; setting it shows that state without telling the listener.
        /// </summary>
        public int CurrentState
        {
            get { return m_ixCurrentState; }
            set
            {
                m_ixCurrentState = value;
                ShowState();
            }
        }

        /// <summary>
        /// Takes the states of oTest; the current index is kept within them.
        /// </summary>
        public void SetStates(TestBase oTest)
        {
            m_oTest = oTest;
            if (m_oTest != null && m_ixCurrentState >= m_oTest.States.Count)
                m_ixCurrentState = Math.Max(0, m_oTest.States.Count - 1);
            ShowState();
        }

        private int StateCount
        {
            get { return (m_oTest == null) ? 0 : m_oTest.States.Count; }
        }

        private void ShowState()
        {
            int cStates = StateCount;
            if (cStates == 0)
            {
                m_lblState.Text = string.Empty;
            }
            else
            {
                State oState = m_oTest.States[m_ixCurrentState];
                m_lblState.Text = string.Format("{0} / {1}: {2}", m_ixCurrentState + 1, cStates, oState.Label);
            }
            m_btnPrev.Enabled = m_ixCurrentState > 0;
            m_btnNext.Enabled = m_ixCurrentState < cStates - 1;
        }

        private void MoveTo(int ixState)
        {
            if (ixState < 0 || ixState >= StateCount) return;
            CurrentState = ixState;
            if (StateNavigationListener != null)
                StateNavigationListener.ChangeState(ixState);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            MoveTo(m_ixCurrentState - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            MoveTo(m_ixCurrentState + 1);
        }

        private void lnkSummary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (StateNavigationListener != null)
                StateNavigationListener.GotoSummary(m_ixCurrentState);
        }
    }
}
