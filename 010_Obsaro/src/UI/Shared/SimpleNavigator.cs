using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A labelled drop-down of entries with buttons that step to the previous and next entry.
	/// A subclass fills the list and acts on the choice in cmbNavigator_SelectedIndexChanged.
	/// </summary>
	public class SimpleNavigator : UserControl
	{
		protected Label lblNavigator;
		protected ComboBox cmbNavigator;
		protected Button btnPrevious;
		protected Button btnNext;

		public SimpleNavigator()
		{
			lblNavigator = new Label();
			cmbNavigator = new ComboBox();
			btnPrevious = new Button();
			btnNext = new Button();

			lblNavigator.TextAlign = ContentAlignment.MiddleLeft;
			lblNavigator.Location = new Point(4, 0);
			lblNavigator.Size = new Size(43, 24);
			cmbNavigator.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbNavigator.Location = new Point(48, 2);
			cmbNavigator.Size = new Size(216, 21);
			btnPrevious.Text = "<";
			btnPrevious.Location = new Point(266, 1);
			btnPrevious.Size = new Size(22, 23);
			btnNext.Text = ">";
			btnNext.Location = new Point(289, 1);
			btnNext.Size = new Size(22, 23);

			cmbNavigator.SelectedIndexChanged += new EventHandler(cmbNavigator_SelectedIndexChanged);
			btnPrevious.Click += delegate { StepBy(-1); };
			btnNext.Click += delegate { StepBy(1); };
			Controls.AddRange(new Control[] { lblNavigator, cmbNavigator, btnPrevious, btnNext });
			Size = new Size(315, 31);
			SetControlsEnabled();
		}

		/// <summary>
		/// The caption shown before the drop-down.
		/// </summary>
		public override string Text
		{
			get { return lblNavigator.Text; }
			set { lblNavigator.Text = value; }
		}

		protected virtual void cmbNavigator_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetControlsEnabled();
		}

		/// <summary>
		/// The step buttons are enabled only where there is an entry to step to.
		/// </summary>
		protected void SetControlsEnabled()
		{
			btnPrevious.Enabled = cmbNavigator.SelectedIndex > 0;
			btnNext.Enabled = cmbNavigator.SelectedIndex < cmbNavigator.Items.Count - 1;
		}

		private void StepBy(int iStep)
		{
			int ix = cmbNavigator.SelectedIndex + iStep;
			if (ix >= 0 && ix < cmbNavigator.Items.Count)
				cmbNavigator.SelectedIndex = ix;
		}
	}
}
