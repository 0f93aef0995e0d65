using System;
using System.Globalization;
using System.Windows.Forms;
using Obsaro.F6.Model.Wizard;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Edits an element's local tolerance: minus, plus and absolute minimum of the measurement
	/// and of the time. The values are written back only on OK, and only when all of them read
	/// as numbers.
	/// </summary>
	public class TolerancesDialog : Form
	{
		private WizToleranceInfo m_oInfo;
		private TextBox[] m_oBoxes = new TextBox[6];

		public TolerancesDialog(WizToleranceInfo oInfo)
		{
			m_oInfo = oInfo;

			Text = "Tolerances";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			TableLayoutPanel oTable = new TableLayoutPanel();
			oTable.ColumnCount = 3;
			oTable.RowCount = 5;
			oTable.Dock = DockStyle.Fill;
			oTable.AutoSize = true;
			oTable.Controls.Add(new Label { Text = "", AutoSize = true }, 0, 0);
			oTable.Controls.Add(new Label { Text = "Measurement (" + (oInfo.MeasurementTolerance == null ? "" : oInfo.MeasurementTolerance.Units) + ")", AutoSize = true }, 1, 0);
			oTable.Controls.Add(new Label { Text = "Time (s)", AutoSize = true }, 2, 0);
			string[] sRows = { "Minus Tolerance (%)", "Plus Tolerance (%)", "Absolute Minimum" };
			for (int ixRow = 0; ixRow < 3; ixRow++)
			{
				oTable.Controls.Add(new Label { Text = sRows[ixRow], AutoSize = true, Anchor = AnchorStyles.Left }, 0, ixRow + 1);
				for (int ixCol = 0; ixCol < 2; ixCol++)
				{
					TextBox oBox = new TextBox { Width = 80 };
					WizPropertyBase oProp = GetProperty(ixCol == 0 ? oInfo.MeasurementTolerance : oInfo.TimeTolerance, ixRow);
					oBox.Text = oProp == null ? "" : oProp.Value.ToString(CultureInfo.CurrentCulture);
					oBox.Enabled = oProp != null;
					m_oBoxes[ixCol * 3 + ixRow] = oBox;
					oTable.Controls.Add(oBox, ixCol + 1, ixRow + 1);
				}
			}

			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.None };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnOK.Click += new EventHandler(btnOK_Click);
			FlowLayoutPanel oButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			oButtons.Controls.Add(btnCancel);
			oButtons.Controls.Add(btnOK);
			oTable.Controls.Add(oButtons, 0, 4);
			oTable.SetColumnSpan(oButtons, 3);

			Controls.Add(oTable);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		private static WizPropertyBase GetProperty(WizToleranceElement oElement, int ixRow)
		{
			if (oElement == null)
			{
				return null;
			}
			switch (ixRow)
			{
				case 0:
					return oElement.NegPercent;
				case 1:
					return oElement.PosPercent;
				default:
					return oElement.AbsoluteMin;
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			double[] dfValues = new double[6];
			for (int i = 0; i < 6; i++)
			{
				if (m_oBoxes[i].Enabled && !double.TryParse(m_oBoxes[i].Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dfValues[i]))
				{
					MessageBox.Show(this, "'" + m_oBoxes[i].Text + "' is not a number.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					m_oBoxes[i].Focus();
					return;
				}
			}
			for (int i = 0; i < 6; i++)
			{
				WizPropertyBase oProp = GetProperty(i < 3 ? m_oInfo.MeasurementTolerance : m_oInfo.TimeTolerance, i % 3);
				if (oProp != null)
				{
					oProp.Value = dfValues[i];
				}
			}
			DialogResult = DialogResult.OK;
		}
	}
}
