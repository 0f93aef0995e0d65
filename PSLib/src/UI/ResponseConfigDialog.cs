using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Picks the kind of a response test: one of the predefined test macros (test mode, ramp,
	/// action quantity and timer together). The test is changed only by ApplyToTest, after OK.
	/// </summary>
	public class ResponseConfigDialog : Form
	{
		private Label lblMacro;
		private ListBox lstMacros;
		private Button btnOK;
		private Button btnCancel;

		public ResponseConfigDialog(GenericResponseTest oTest)
		{
			this.lblMacro = new Label();
			this.lstMacros = new ListBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.lblMacro.Location = new Point(12, 12);
			this.lblMacro.Size = new Size(376, 20);

			this.lstMacros.Location = new Point(12, 36);
			this.lstMacros.Size = new Size(376, 264);
			this.lstMacros.SelectedIndexChanged += new EventHandler(lstMacros_SelectedIndexChanged);
			this.lstMacros.DoubleClick += new EventHandler(lstMacros_DoubleClick);

			// NONE (no test) and CUSTOM (the test as edited) are not kinds to choose.
			foreach (EProtestGRT eMacro in Enum.GetValues(typeof(EProtestGRT)))
			{
				if (eMacro != EProtestGRT.NONE && eMacro != EProtestGRT.CUSTOM)
					this.lstMacros.Items.Add(new MacroItem(eMacro));
			}

			this.btnOK.Text = SR.BtnOK;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(232, 312);
			this.btnCancel.Text = SR.BtnCancel;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(313, 312);

			this.Controls.AddRange(new Control[] { lblMacro, lstMacros, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new Size(400, 346);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			// The callers place the dialog over their panel.
			this.StartPosition = FormStartPosition.Manual;
			this.Text = F6Shared.Localizer.EnumString(typeof(EPSTestStepType), oTest.TestType);

			// The test's present kind is selected; a custom test starts with none selected.
			EProtestGRT eCurrent = oTest.ProtestMacro;
			for (int ix = 0; ix < lstMacros.Items.Count; ix++)
			{
				if (((MacroItem)lstMacros.Items[ix]).Macro == eCurrent)
					lstMacros.SelectedIndex = ix;
			}
			UpdateControls();
		}

		/// <summary>
		/// The chosen kind; CUSTOM while none is chosen.
		/// </summary>
		public EProtestGRT SelectedMacro
		{
			get { return lstMacros.SelectedItem == null ? EProtestGRT.CUSTOM : ((MacroItem)lstMacros.SelectedItem).Macro; }
		}

		/// <summary>
		/// Sets the test up as the chosen kind (the model ignores a choice equal to the test's
		/// present kind).
		/// </summary>
		public void ApplyToTest(GenericResponseTest oTest)
		{
			oTest.ProtestMacro = SelectedMacro;
		}

		private void lstMacros_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void lstMacros_DoubleClick(object sender, EventArgs e)
		{
			if (lstMacros.SelectedItem != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void UpdateControls()
		{
			btnOK.Enabled = lstMacros.SelectedItem != null;
			lblMacro.Text = SR.ResponseOverview_ProtestEquiv(lstMacros.SelectedItem == null ? string.Empty : lstMacros.SelectedItem.ToString());
		}

		private class MacroItem
		{
			public MacroItem(EProtestGRT eMacro)
			{
				Macro = eMacro;
			}

			public EProtestGRT Macro { get; private set; }

			public override string ToString()
			{
				return F6Shared.Localizer.EnumString(typeof(EProtestGRT), Macro);
			}
		}
	}
}
