using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A labelled drop-down list with previous/next buttons that step its selection. Subclasses
	/// fill the list and act on the selection in cmbNavigator_SelectedIndexChanged.
	/// </summary>
	public class SimpleNavigator : UserControl
	{
		protected Label lblNavigator;
		protected ComboBox cmbNavigator;
		protected Button btnPrev;
		protected Button btnNext;

		private bool m_bPrevEnabled = true;
		private bool m_bNextEnabled = true;

		public SimpleNavigator()
		{
			this.lblNavigator = new Label();
			this.cmbNavigator = new ComboBox();
			this.btnPrev = new Button();
			this.btnNext = new Button();
			this.SuspendLayout();

			this.lblNavigator.Location = new Point(4, 0);
			this.lblNavigator.Size = new Size(43, 24);
			this.lblNavigator.TextAlign = ContentAlignment.MiddleRight;
			this.lblNavigator.Name = "lblNavigator";

			this.cmbNavigator.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbNavigator.Location = new Point(48, 2);
			this.cmbNavigator.Size = new Size(216, 21);
			this.cmbNavigator.Name = "cmbNavigator";
			this.cmbNavigator.SelectedIndexChanged += new EventHandler(cmbNavigator_SelectedIndexChanged);

			this.btnPrev.Text = "<";
			this.btnPrev.Location = new Point(268, 1);
			this.btnPrev.Size = new Size(22, 24);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Click += new EventHandler(btnPrev_Click);

			this.btnNext.Text = ">";
			this.btnNext.Location = new Point(291, 1);
			this.btnNext.Size = new Size(22, 24);
			this.btnNext.Name = "btnNext";
			this.btnNext.Click += new EventHandler(btnNext_Click);

			this.Controls.Add(this.lblNavigator);
			this.Controls.Add(this.cmbNavigator);
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.btnNext);
			this.Size = new Size(315, 31);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The caption shown in front of the list.
		/// </summary>
		public override string Text
		{
			get { return lblNavigator.Text; }
			set { lblNavigator.Text = value; }
		}

		public bool PrevEnabled
		{
			get { return m_bPrevEnabled; }
			set { m_bPrevEnabled = value; SetControlsEnabled(); }
		}

		public bool NextEnabled
		{
			get { return m_bNextEnabled; }
			set { m_bNextEnabled = value; SetControlsEnabled(); }
		}

		/// <summary>
		/// The step buttons are enabled only where there is an entry to step to.
		/// </summary>
		protected void SetControlsEnabled()
		{
			int ix = cmbNavigator.SelectedIndex;
			btnPrev.Enabled = m_bPrevEnabled && ix > 0;
			btnNext.Enabled = m_bNextEnabled && ix < cmbNavigator.Items.Count - 1;
		}

		protected virtual void cmbNavigator_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetControlsEnabled();
		}

		private void btnPrev_Click(object sender, EventArgs e)
		{
			if (cmbNavigator.SelectedIndex > 0)
				cmbNavigator.SelectedIndex--;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (cmbNavigator.SelectedIndex < cmbNavigator.Items.Count - 1)
				cmbNavigator.SelectedIndex++;
		}
	}
}
