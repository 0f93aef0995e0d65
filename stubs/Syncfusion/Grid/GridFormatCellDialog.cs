// Stand-in for Syncfusion.Windows.Forms.Grid.GridFormatCellDialog (Essential Grid): the dialog that formats the
// selected cells of a grid (the current cell when nothing is selected). It opens with the current cell's format:
// number format, horizontal and vertical alignment, text wrapping, font name, size, bold, italic and underline,
// text and back colour; OK applies what was changed to the cells (one undo step).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridFormatCellDialog : Form
	{
		private readonly GridControlBase m_oGrid;
		private readonly GridStyleInfo m_oStart = new GridStyleInfo();
		private readonly TextBox m_oFormat = new TextBox();
		private readonly ComboBox m_oHorizontal = new ComboBox();
		private readonly ComboBox m_oVertical = new ComboBox();
		private readonly CheckBox m_oWrap = new CheckBox();
		private readonly ComboBox m_oFace = new ComboBox();
		private readonly NumericUpDown m_oSize = new NumericUpDown();
		private readonly CheckBox m_oBold = new CheckBox();
		private readonly CheckBox m_oItalic = new CheckBox();
		private readonly CheckBox m_oUnderline = new CheckBox();
		private readonly Button m_oTextColor = new Button();
		private readonly Button m_oBackColor = new Button();

		public GridFormatCellDialog(GridControlBase oGrid)
		{
			m_oGrid = oGrid;
			Text = "Format Cells";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(380, 330);

			GridStyleInfo oCell = m_oGrid.Model[Math.Max(0, m_oGrid.CurrentCell.RowIndex), Math.Max(0, m_oGrid.CurrentCell.ColIndex)];
			m_oStart.Format = oCell.Format ?? string.Empty;
			m_oStart.HorizontalAlignment = oCell.HorizontalAlignment;
			m_oStart.VerticalAlignment = oCell.VerticalAlignment;
			m_oStart.WrapText = oCell.WrapText;
			m_oStart.Font.Facename = oCell.Font.Facename;
			m_oStart.Font.Size = oCell.Font.Size;
			m_oStart.Font.Bold = oCell.Font.Bold;
			m_oStart.Font.Italic = oCell.Font.Italic;
			m_oStart.Font.Underline = oCell.Font.Underline;
			m_oStart.TextColor = oCell.TextColor;
			m_oStart.BackColor = oCell.BackColor.IsEmpty ? oCell.Interior.BackColor : oCell.BackColor;

			int y = 12;
			AddRow("Number format:", m_oFormat, ref y);
			m_oFormat.Text = m_oStart.Format;
			m_oHorizontal.DropDownStyle = m_oVertical.DropDownStyle = m_oFace.DropDownStyle = ComboBoxStyle.DropDownList;
			m_oHorizontal.Items.AddRange(new object[] { GridHorizontalAlignment.Left, GridHorizontalAlignment.Center, GridHorizontalAlignment.Right });
			m_oHorizontal.SelectedItem = m_oStart.HorizontalAlignment;
			AddRow("Horizontal:", m_oHorizontal, ref y);
			m_oVertical.Items.AddRange(new object[] { GridVerticalAlignment.Top, GridVerticalAlignment.Middle, GridVerticalAlignment.Bottom });
			m_oVertical.SelectedItem = m_oStart.VerticalAlignment;
			AddRow("Vertical:", m_oVertical, ref y);
			m_oWrap.Text = "Wrap text";
			m_oWrap.Checked = m_oStart.WrapText;
			AddRow(string.Empty, m_oWrap, ref y);
			foreach(FontFamily f in FontFamily.Families)
				m_oFace.Items.Add(f.Name);
			if(!m_oFace.Items.Contains(m_oStart.Font.Facename))
				m_oFace.Items.Insert(0, m_oStart.Font.Facename);
			m_oFace.SelectedItem = m_oStart.Font.Facename;
			AddRow("Font:", m_oFace, ref y);
			m_oSize.DecimalPlaces = 2;
			m_oSize.Minimum = 1;
			m_oSize.Maximum = 400;
			m_oSize.Value = (decimal)Math.Max(1f, Math.Min(400f, m_oStart.Font.Size));
			AddRow("Size:", m_oSize, ref y);
			m_oBold.Text = "Bold";
			m_oItalic.Text = "Italic";
			m_oUnderline.Text = "Underline";
			m_oBold.Checked = m_oStart.Font.Bold;
			m_oItalic.Checked = m_oStart.Font.Italic;
			m_oUnderline.Checked = m_oStart.Font.Underline;
			FlowLayoutPanel oStyles = new FlowLayoutPanel { Height = 26, Width = 250 };
			oStyles.Controls.AddRange(new Control[] { m_oBold, m_oItalic, m_oUnderline });
			foreach(Control c in oStyles.Controls)
				c.Width = 75;
			AddRow(string.Empty, oStyles, ref y);
			SetupColorButton(m_oTextColor, m_oStart.TextColor);
			AddRow("Text colour:", m_oTextColor, ref y);
			SetupColorButton(m_oBackColor, m_oStart.BackColor);
			AddRow("Back colour:", m_oBackColor, ref y);

			Button oOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(ClientSize.Width - 170, ClientSize.Height - 36) };
			Button oCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(ClientSize.Width - 85, ClientSize.Height - 36) };
			oOK.Click += delegate { Apply(); };
			Controls.Add(oOK);
			Controls.Add(oCancel);
			AcceptButton = oOK;
			CancelButton = oCancel;
		}

		private void AddRow(string sLabel, Control oControl, ref int y)
		{
			if(sLabel.Length > 0)
				Controls.Add(new Label { Text = sLabel, Location = new Point(12, y + 3), AutoSize = true });
			oControl.Location = new Point(120, y);
			if(!(oControl is FlowLayoutPanel))
				oControl.Width = 220;
			Controls.Add(oControl);
			y += 28;
		}

		private void SetupColorButton(Button oButton, Color oColor)
		{
			oButton.BackColor = oColor;
			oButton.FlatStyle = FlatStyle.Flat;
			oButton.Click += delegate
			{
				using(ColorDialog oDialog = new ColorDialog { Color = oButton.BackColor })
					if(oDialog.ShowDialog(this) == DialogResult.OK)
						oButton.BackColor = oDialog.Color;
			};
		}

		/// <summary>Puts what differs from the opening format on the selected cells.</summary>
		private void Apply()
		{
			GridStyleInfo oSI = new GridStyleInfo();
			bool bChanged = false;
			if(m_oFormat.Text != m_oStart.Format)
			{
				oSI.Format = m_oFormat.Text;
				bChanged = true;
			}
			if(!Equals(m_oHorizontal.SelectedItem, m_oStart.HorizontalAlignment))
			{
				oSI.HorizontalAlignment = (GridHorizontalAlignment)m_oHorizontal.SelectedItem;
				bChanged = true;
			}
			if(!Equals(m_oVertical.SelectedItem, m_oStart.VerticalAlignment))
			{
				oSI.VerticalAlignment = (GridVerticalAlignment)m_oVertical.SelectedItem;
				bChanged = true;
			}
			if(m_oWrap.Checked != m_oStart.WrapText)
			{
				oSI.WrapText = m_oWrap.Checked;
				bChanged = true;
			}
			if(!Equals(m_oFace.SelectedItem, m_oStart.Font.Facename))
			{
				oSI.Font.Facename = (string)m_oFace.SelectedItem;
				bChanged = true;
			}
			if((float)m_oSize.Value != m_oStart.Font.Size)
			{
				oSI.Font.Size = (float)m_oSize.Value;
				bChanged = true;
			}
			if(m_oBold.Checked != m_oStart.Font.Bold)
			{
				oSI.Font.Bold = m_oBold.Checked;
				bChanged = true;
			}
			if(m_oItalic.Checked != m_oStart.Font.Italic)
			{
				oSI.Font.Italic = m_oItalic.Checked;
				bChanged = true;
			}
			if(m_oUnderline.Checked != m_oStart.Font.Underline)
			{
				oSI.Font.Underline = m_oUnderline.Checked;
				bChanged = true;
			}
			if(m_oTextColor.BackColor != m_oStart.TextColor)
			{
				oSI.TextColor = m_oTextColor.BackColor;
				bChanged = true;
			}
			if(m_oBackColor.BackColor != m_oStart.BackColor)
			{
				oSI.BackColor = m_oBackColor.BackColor;
				bChanged = true;
			}
			if(!bChanged)
				return;
			GridRangeInfoList cRanges;
			if(!m_oGrid.Selections.GetSelectedRanges(out cRanges, true))
				return;
			m_oGrid.BeginUpdate();
			try
			{
				foreach(GridRangeInfo r in cRanges)
					m_oGrid.Model.ChangeCells(r, oSI);
			}
			finally
			{
				m_oGrid.EndUpdate();
			}
		}
	}
}
