using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;

namespace Obsaro.F6.UI
{
	/// <summary>
	/// The state bar above a state's details: a list of the test's states with buttons that step to
	/// the previous and next one, and a button back to the summary of all states. The listener is
	/// told of each move the user makes; setting CurrentState from code tells nobody.
	/// </summary>
	public class StatesDetailsNavigator : UserControl
	{
		private readonly Label lblState = new Label();
		private readonly ComboBox cmbStates = new ComboBox();
		private readonly Button btnPrevState = new Button();
		private readonly Button btnNextState = new Button();
		private readonly Button btnSummary = new Button();
		private readonly ToolTip m_oToolTip = new ToolTip();
		private int m_ixCurrentState;
		private bool m_bIgnoreEvents;

		public StatesDetailsNavigator()
		{
			lblState.Text = SR.EditHarmonics_State;
			lblState.TextAlign = ContentAlignment.MiddleRight;
			lblState.SetBounds(4, 8, 50, 22);
			cmbStates.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbStates.SetBounds(58, 8, 260, 22);
			btnPrevState.Text = "<";
			btnPrevState.SetBounds(324, 7, 28, 24);
			btnNextState.Text = ">";
			btnNextState.SetBounds(356, 7, 28, 24);
			btnSummary.Text = "...";
			btnSummary.SetBounds(392, 7, 36, 24);
			m_oToolTip.SetToolTip(btnPrevState, SR.EditHarmonics_PrevState_TT);
			m_oToolTip.SetToolTip(btnNextState, SR.EditHarmonics_NextState_TT);
			Controls.AddRange(new Control[] { lblState, cmbStates, btnPrevState, btnNextState, btnSummary });

			cmbStates.SelectedIndexChanged += delegate
			{
				if (!m_bIgnoreEvents && cmbStates.SelectedIndex >= 0)
					MoveTo(cmbStates.SelectedIndex);
			};
			btnPrevState.Click += delegate { MoveTo(m_ixCurrentState - 1); };
			btnNextState.Click += delegate { MoveTo(m_ixCurrentState + 1); };
			btnSummary.Click += delegate
			{
				if (StateNavigationListener != null)
					StateNavigationListener.GotoSummary(m_ixCurrentState);
			};
		}

		public IStateNavigationListener StateNavigationListener { get; set; }

		public int CurrentState
		{
			get { return m_ixCurrentState; }
			set
			{
				m_ixCurrentState = value;
				ShowCurrentState();
			}
		}

		/// <summary>
		/// Lists the states of oTest; the current state is kept when the test still has it, else the
		/// last state becomes current.
		/// </summary>
		public void SetStates(IStateSimulationTest oTest)
		{
			m_bIgnoreEvents = true;
			cmbStates.Items.Clear();
			int cStates = oTest == null ? 0 : oTest.States.Count;
			for (int ix = 0; ix < cStates; ix++)
				cmbStates.Items.Add((ix + 1).ToString() + ". " + oTest.States[ix].Label);
			m_bIgnoreEvents = false;
			if (m_ixCurrentState >= cStates)
				m_ixCurrentState = Math.Max(0, cStates - 1);
			ShowCurrentState();
		}

		private void MoveTo(int ixState)
		{
			if (ixState < 0 || ixState >= cmbStates.Items.Count || ixState == m_ixCurrentState)
			{
				ShowCurrentState();
				return;
			}
			m_ixCurrentState = ixState;
			ShowCurrentState();
			if (StateNavigationListener != null)
				StateNavigationListener.ChangeState(ixState);
		}

		private void ShowCurrentState()
		{
			m_bIgnoreEvents = true;
			cmbStates.SelectedIndex = m_ixCurrentState < cmbStates.Items.Count ? m_ixCurrentState : -1;
			m_bIgnoreEvents = false;
			btnPrevState.Enabled = m_ixCurrentState > 0;
			btnNextState.Enabled = m_ixCurrentState < cmbStates.Items.Count - 1;
		}
	}
}
