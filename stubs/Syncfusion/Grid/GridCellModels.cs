// Stand-in for Syncfusion.Windows.Forms.Grid (Essential Grid): cell types. A cell model is registered under a cell type
// name; its renderer draws the cell, hit-tests its buttons and, for editable cells, supplies the edit control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridCellModelCollection
	{
		private readonly Dictionary<string, GridCellModelBase> m_cModels = new Dictionary<string, GridCellModelBase>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Registers a model under a cell type name, replacing one of the same name.</summary>
		public void Add(string sName, GridCellModelBase oModel)
		{
			m_cModels[sName] = oModel;
		}

		public bool ContainsKey(string sName) { return sName != null && m_cModels.ContainsKey(sName); }

		public GridCellModelBase this[string sName]
		{
			get
			{
				GridCellModelBase o;
				return sName != null && m_cModels.TryGetValue(sName, out o) ? o : null;
			}
		}
	}

	[Serializable]
	public class GridCellModelBase
	{
		[NonSerialized]
		private GridModel m_oModel;
		[NonSerialized]
		private Dictionary<GridControlBase, GridCellRendererBase> m_cRenderers;

		public GridCellModelBase(GridModel grid)
		{
			m_oModel = grid;
		}

		protected GridCellModelBase(SerializationInfo info, StreamingContext context) { }

		public GridModel Model { get { return m_oModel; } }

		public virtual GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new GridStaticCellRenderer(control, this);
		}

		internal GridCellRendererBase GetRenderer(GridControlBase oGrid)
		{
			if(m_cRenderers == null)
				m_cRenderers = new Dictionary<GridControlBase, GridCellRendererBase>();
			GridCellRendererBase oR;
			if(!m_cRenderers.TryGetValue(oGrid, out oR))
			{
				oR = CreateRenderer(oGrid);
				m_cRenderers[oGrid] = oR;
			}
			return oR;
		}
	}

	public class GridStaticCellModel : GridCellModelBase
	{
		public GridStaticCellModel(GridModel grid) : base(grid) { }
		protected GridStaticCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public class GridHeaderCellModel : GridStaticCellModel
	{
		public GridHeaderCellModel(GridModel grid) : base(grid) { }
		public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridHeaderCellRenderer(control, this); }
	}

	public class GridSortColumnHeaderCellModel : GridHeaderCellModel
	{
		public GridSortColumnHeaderCellModel(GridModel grid) : base(grid) { }
	}

	public class GridTextBoxCellModel : GridCellModelBase
	{
		public GridTextBoxCellModel(GridModel grid) : base(grid) { }
		public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridTextBoxCellRenderer(control, this); }
	}

	public class GridNumericUpDownCellModel : GridTextBoxCellModel
	{
		public GridNumericUpDownCellModel(GridModel grid) : base(grid) { }
		public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridNumericUpDownCellRenderer(control, this); }
	}

	public class GridComboBoxCellModel : GridCellModelBase
	{
		public GridComboBoxCellModel(GridModel grid) : base(grid) { }
		public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridComboBoxCellRenderer(control, this); }
	}

	public class GridCheckBoxCellModel : GridCellModelBase
	{
		public GridCheckBoxCellModel(GridModel grid) : base(grid) { }
		public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridCheckBoxCellRenderer(control, this); }
	}

	public class GridPushButtonCellModel : GridCellModelBase
	{
		public GridPushButtonCellModel(GridModel grid) : base(grid) { }
		public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridPushButtonCellRenderer(control, this); }
	}

	public class GridImageCellModel : GridStaticCellModel
	{
		public GridImageCellModel(GridModel grid) : base(grid) { }
		public override GridCellRendererBase CreateRenderer(GridControlBase control) { return new GridImageCellRenderer(control, this); }
	}

	public class GridCellRendererBase
	{
		private readonly GridControlBase m_oGrid;
		private readonly GridCellModelBase m_oModel;
		protected int m_ixRow = -1, m_ixCol = -1;

		public GridCellRendererBase(GridControlBase grid, GridCellModelBase cellModel)
		{
			m_oGrid = grid;
			m_oModel = cellModel;
		}

		public GridControlBase Grid { get { return m_oGrid; } }
		public GridCellModelBase Model { get { return m_oModel; } }
		public GridCurrentCell CurrentCell { get { return m_oGrid.CurrentCell; } }
		public int RowIndex { get { return m_ixRow; } }
		public int ColIndex { get { return m_ixCol; } }

		protected GridStyleInfo Style { get { return m_oGrid.Model[m_ixRow, m_ixCol]; } }

		/// <summary>The edit control while the cell is the current cell (null for cells that do not edit).</summary>
		public virtual Control Control { get { return null; } }

		public virtual bool HasControlText { get { return Control != null; } }
		public virtual string ControlText
		{
			get { return Control != null ? Control.Text : (m_ixRow >= 0 ? Style.Text : string.Empty); }
			set { if(Control != null) Control.Text = value; }
		}

		public virtual bool HasControlValue { get { return m_ixRow >= 0; } }
		public virtual object ControlValue
		{
			get { return Control != null ? (object)Control.Text : (m_ixRow >= 0 ? Style.CellValue : null); }
			set { if(Control != null) Control.Text = GridStyleInfo.ValueToText(value, null); }
		}

		public virtual object GetCellValue() { return ControlValue; }

		public bool IsReadOnly()
		{
			return m_ixRow < 0 || Style.ReadOnly || !Style.Enabled || m_oGrid.Model.ReadOnly;
		}

		internal void Initialize(int ixRow, int ixCol)
		{
			m_ixRow = ixRow;
			m_ixCol = ixCol;
			OnInitialize(ixRow, ixCol);
		}

		internal void Deinitialize()
		{
			m_ixRow = m_ixCol = -1;
		}

		protected virtual void OnInitialize(int rowIndex, int colIndex) { }

		/// <summary>Whether the cell edits in a control when it becomes the current cell.</summary>
		protected internal virtual bool CanEdit { get { return false; } }

		protected internal virtual void ShowControl(Rectangle rBounds) { }
		protected internal virtual void HideControl() { }

		/// <summary>
		/// Writes the edited text back into the cell's style; false when the text is not a value of the cell's type. A
		/// numeric cell refuses text that is no number (letters, or none) and keeps its value, as the grid's numeric
		/// cells do.
		/// </summary>
		protected virtual bool OnSaveChanges()
		{
			if(Control == null)
				return true;
			Type oType = Style.CellValueType;
			double dNumber;
			if(oType != null && (oType.IsPrimitive || oType == typeof(decimal)) && oType != typeof(bool) && oType != typeof(char)
				&& !double.TryParse(Control.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out dNumber))
			{
				Control.Text = Style.Text;
				return true;
			}
			try
			{
				Style.Text = Control.Text;
				return true;
			}
			catch(Exception ex)
			{
				if(ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
				{
					CurrentCell.ErrorMessage = ex.Message;
					return false;
				}
				throw;
			}
		}

		internal bool SaveChanges() { return Style.RefusesUserEdit || OnSaveChanges(); }

		public virtual bool ValidateString(string sText) { return true; }

		protected virtual void OnKeyPress(KeyPressEventArgs e) { }
		internal void RaiseKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }

		/// <summary>Number of buttons drawn at the right of the cell.</summary>
		protected virtual int ButtonCount { get { return 0; } }
		protected virtual int ButtonWidth { get { return 16; } }

		protected Rectangle GetButtonBounds(Rectangle rCell, int ixButton)
		{
			int iWidth = Math.Min(ButtonWidth, rCell.Width / Math.Max(1, ButtonCount));
			return new Rectangle(rCell.Right - (ButtonCount - ixButton) * iWidth, rCell.Top, iWidth, rCell.Height);
		}

		internal int HitTestButton(Rectangle rCell, Point pt)
		{
			for(int i = 0; i < ButtonCount; i++)
				if(GetButtonBounds(rCell, i).Contains(pt))
					return i;
			return -1;
		}

		protected virtual void OnButtonClicked(int rowIndex, int colIndex, int button)
		{
			m_oGrid.RaiseCellButtonClicked(rowIndex, colIndex, button);
		}

		internal void RaiseButtonClicked(int rowIndex, int colIndex, int button) { OnButtonClicked(rowIndex, colIndex, button); }

		/// <summary>Draws the cell: background, image, text and buttons.</summary>
		protected internal virtual void OnDraw(Graphics g, Rectangle r, int rowIndex, int colIndex, GridStyleInfo style)
		{
			Rectangle rText = r;
			if(ButtonCount > 0)
				rText.Width = Math.Max(0, r.Width - ButtonCount * Math.Min(ButtonWidth, r.Width / ButtonCount));
			DrawText(g, rText, style, DisplayText(style));
			for(int i = 0; i < ButtonCount; i++)
				OnDrawButton(g, GetButtonBounds(r, i), i, style);
		}

		protected virtual void OnDrawButton(Graphics g, Rectangle r, int ixButton, GridStyleInfo style)
		{
			ControlPaint.DrawButton(g, r, style.Enabled ? ButtonState.Normal : ButtonState.Inactive);
		}

		internal virtual string DisplayText(GridStyleInfo style)
		{
			return style.FormattedText;
		}

		internal void DrawText(Graphics g, Rectangle r, GridStyleInfo style, string sText)
		{
			if(string.IsNullOrEmpty(sText))
				return;
			GridMarginsInfo oM = style.ResolveMargins();
			Rectangle rT = new Rectangle(r.Left + oM.Left, r.Top + oM.Top, Math.Max(0, r.Width - oM.Left - oM.Right), Math.Max(0, r.Height - oM.Top - oM.Bottom));
			// no room left (a cell all button): nothing shows (an empty layout box would not clip the text)
			if(rT.Width <= 0 || rT.Height <= 0)
				return;
			using(StringFormat sf = new StringFormat())
			{
				GridHorizontalAlignment eH = style.HorizontalAlignment;
				GridVerticalAlignment eV = style.VerticalAlignment;
				sf.Alignment = eH == GridHorizontalAlignment.Left ? StringAlignment.Near : eH == GridHorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Far;
				sf.LineAlignment = eV == GridVerticalAlignment.Top ? StringAlignment.Near : eV == GridVerticalAlignment.Middle ? StringAlignment.Center : StringAlignment.Far;
				sf.Trimming = style.Trimming;
				if(!style.WrapText)
					sf.FormatFlags |= StringFormatFlags.NoWrap;
				using(Font f = style.ResolveFont(m_oGrid.Font))
				using(SolidBrush b = new SolidBrush(style.Enabled || style.ReadOnly ? style.TextColor : SystemColors.GrayText))
					g.DrawString(sText, f, b, rT, sf);
			}
		}
	}

	public class GridStaticCellRenderer : GridCellRendererBase
	{
		public GridStaticCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
	}

	public class GridHeaderCellRenderer : GridStaticCellRenderer
	{
		public GridHeaderCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }
	}

	public class GridImageCellRenderer : GridStaticCellRenderer
	{
		public GridImageCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

		protected internal override void OnDraw(Graphics g, Rectangle r, int rowIndex, int colIndex, GridStyleInfo style)
		{
			ImageList oList = style.ImageList;
			int ix = style.ImageIndex;
			if(oList != null && ix >= 0 && ix < oList.Images.Count)
			{
				Image oImg = oList.Images[ix];
				g.DrawImage(oImg, r.Left + (r.Width - oImg.Width) / 2, r.Top + (r.Height - oImg.Height) / 2, oImg.Width, oImg.Height);
			}
			else
				base.OnDraw(g, r, rowIndex, colIndex, style);
		}
	}

	public class GridTextBoxControl : TextBox
	{
	}

	public class GridOriginalTextBoxControl : TextBox
	{
	}

	public partial class GridTextBoxCellRenderer : GridCellRendererBase
	{
		private GridTextBoxControl m_oTextBox;
		private string m_sLastValid;
		private bool m_bReverting;

		public GridTextBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

		public override Control Control { get { return m_oTextBox != null && m_oTextBox.Visible ? m_oTextBox : null; } }

		public string TextBoxText
		{
			get { return m_oTextBox != null ? m_oTextBox.Text : ControlText; }
			set
			{
				if(m_oTextBox != null)
				{
					m_oTextBox.Text = value;
					m_oTextBox.SelectionStart = m_oTextBox.TextLength;
				}
			}
		}

		protected internal override bool CanEdit { get { return true; } }

		protected internal override void ShowControl(Rectangle rBounds)
		{
			if(m_oTextBox == null)
			{
				m_oTextBox = new GridTextBoxControl();
				m_oTextBox.BorderStyle = BorderStyle.None;
				m_oTextBox.Visible = false;
				m_oTextBox.TextChanged += new EventHandler(textBox_TextChanged);
				m_oTextBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
				m_oTextBox.KeyPress += new KeyPressEventHandler(textBox_KeyPress);
				m_oTextBox.GotFocus += delegate { Grid.RaiseCurrentCellControlGotFocus(m_oTextBox); };
				m_oTextBox.LostFocus += delegate { Grid.RaiseCurrentCellControlLostFocus(m_oTextBox); };
				Grid.Controls.Add(m_oTextBox);
			}
			GridStyleInfo oSI = Style;
			m_bReverting = true;
			m_oTextBox.Text = oSI.Text;
			m_bReverting = false;
			m_sLastValid = m_oTextBox.Text;
			m_oTextBox.MaxLength = oSI.MaxLength > 0 ? oSI.MaxLength : 32767;
			m_oTextBox.ReadOnly = IsReadOnly();
			m_oTextBox.TextAlign = oSI.HorizontalAlignment == GridHorizontalAlignment.Right ? HorizontalAlignment.Right
				: oSI.HorizontalAlignment == GridHorizontalAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			ApplyTextBoxOptions(m_oTextBox, oSI);
			m_oTextBox.Font = oSI.ResolveFont(Grid.Font);
			m_oTextBox.BackColor = oSI.BackColor.IsEmpty ? SystemColors.Window : oSI.BackColor;
			Rectangle rEdit = rBounds;
			if(ButtonCount > 0)
				rEdit.Width = Math.Max(0, rBounds.Width - ButtonCount * Math.Min(ButtonWidth, rBounds.Width / ButtonCount));
			rEdit.Inflate(-2, -2);
			m_oTextBox.Bounds = new Rectangle(rEdit.Left, rEdit.Top + Math.Max(0, (rEdit.Height - m_oTextBox.PreferredHeight) / 2), rEdit.Width, Math.Min(rEdit.Height, m_oTextBox.PreferredHeight));
			m_oTextBox.Visible = true;
			m_oTextBox.BringToFront();
			m_oTextBox.Focus();
			m_oTextBox.SelectAll();
		}

		protected internal override void HideControl()
		{
			if(m_oTextBox != null && m_oTextBox.Visible)
			{
				bool bFocused = m_oTextBox.Focused;
				m_oTextBox.Visible = false;
				if(bFocused)
					Grid.Focus();
			}
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			if(m_bReverting)
				return;
			// A text the cell or its handlers refuse is taken back, so only valid text can be typed.
			if(!ValidateString(m_oTextBox.Text) || !Grid.RaiseCurrentCellValidateString(m_oTextBox.Text))
			{
				int iCaret = Math.Max(0, m_oTextBox.SelectionStart - (m_oTextBox.TextLength - m_sLastValid.Length));
				m_bReverting = true;
				m_oTextBox.Text = m_sLastValid;
				m_oTextBox.SelectionStart = Math.Min(iCaret, m_oTextBox.TextLength);
				m_bReverting = false;
				return;
			}
			m_sLastValid = m_oTextBox.Text;
			CurrentCell.IsModified = true;
			Grid.RaiseCurrentCellChanged();
		}

		private void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			Grid.OnCurrentCellKeyDown(e);
			if(e.Handled)
				return;
			if(e.KeyCode == Keys.Escape)
			{
				CurrentCell.Deactivate(true);
				e.Handled = true;
			}
			else if(e.KeyCode == Keys.Tab || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				Grid.MoveCurrentCellBy(e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Down ? 1 : 0, e.KeyCode == Keys.Tab ? (e.Shift ? -1 : 1) : 0);
				e.Handled = true;
			}
		}

		private void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			Grid.OnCurrentCellKeyPress(e);
			if(e.KeyChar == '\r' || e.KeyChar == '\t' || e.KeyChar == (char)27)
				e.Handled = true;
		}
	}

	public class GridNumericUpDownCellRenderer : GridTextBoxCellRenderer
	{
		public GridNumericUpDownCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

		protected override int ButtonCount { get { return 2; } }

		protected override void OnDrawButton(Graphics g, Rectangle r, int ixButton, GridStyleInfo style)
		{
			ControlPaint.DrawScrollButton(g, r, ixButton == 0 ? ScrollButton.Up : ScrollButton.Down, style.Enabled ? ButtonState.Normal : ButtonState.Inactive);
		}

		protected override void OnButtonClicked(int rowIndex, int colIndex, int button)
		{
			if(IsReadOnly())
				return;
			GridStyleInfo oSI = Grid.Model[rowIndex, colIndex];
			GridNumericUpDownCellInfo oInfo = oSI.NumericUpDown ?? new GridNumericUpDownCellInfo();
			int iValue;
			if(!int.TryParse(TextBoxText, out iValue))
				iValue = oInfo.StartValue;
			else
				iValue += button == 0 ? oInfo.Step : -oInfo.Step;
			if(iValue > oInfo.Maximum)
				iValue = oInfo.WrapValue ? oInfo.Minimum : oInfo.Maximum;
			if(iValue < oInfo.Minimum)
				iValue = oInfo.WrapValue ? oInfo.Maximum : oInfo.Minimum;
			TextBoxText = iValue.ToString();
		}
	}

	public class GridComboBoxListBoxPart : ListBox
	{
		public int DropDownRows { get; set; }
	}

	public class GridComboBoxCellRenderer : GridCellRendererBase
	{
		private ComboBox m_oCombo;
		private GridComboBoxListBoxPart m_oListBoxPart = new GridComboBoxListBoxPart();
		private bool m_bFilling;

		public GridComboBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

		public ListBox ListBoxPart { get { return m_oListBoxPart; } }
		public override Control Control { get { return m_oCombo != null && m_oCombo.Visible ? m_oCombo : null; } }
		protected internal override bool CanEdit { get { return true; } }
		protected override int ButtonCount { get { return 1; } }

		protected override void OnDrawButton(Graphics g, Rectangle r, int ixButton, GridStyleInfo style)
		{
			ControlPaint.DrawComboButton(g, r, style.Enabled ? ButtonState.Normal : ButtonState.Inactive);
		}

		/// <summary>The items offered: the choice list, or the data source's items.</summary>
		internal static IList Items(GridStyleInfo oSI)
		{
			if(oSI.DataSource is IList)
				return (IList)oSI.DataSource;
			if(oSI.DataSource is IListSource)
				return ((IListSource)oSI.DataSource).GetList();
			if(oSI.ChoiceList != null)
			{
				ArrayList a = new ArrayList();
				foreach(string s in oSI.ChoiceList)
					a.Add(s);
				return a;
			}
			return new ArrayList();
		}

		internal static object Member(object oItem, string sMember)
		{
			if(oItem == null || string.IsNullOrEmpty(sMember))
				return oItem;
			PropertyDescriptor oPD = TypeDescriptor.GetProperties(oItem).Find(sMember, true);
			if(oPD != null)
				return oPD.GetValue(oItem);
			FieldInfo oFI = oItem.GetType().GetField(sMember);
			return oFI != null ? oFI.GetValue(oItem) : oItem;
		}

		internal override string DisplayText(GridStyleInfo style)
		{
			if(style.DataSource != null && style.ValueMember != null)
			{
				foreach(object o in Items(style))
					if(Equals(Member(o, style.ValueMember), style.CellValue))
						return Convert.ToString(Member(o, style.DisplayMember));
			}
			return base.DisplayText(style);
		}

		protected internal override void ShowControl(Rectangle rBounds)
		{
			GridStyleInfo oSI = Style;
			if(m_oCombo == null)
			{
				m_oCombo = new ComboBox();
				m_oCombo.Visible = false;
				m_oCombo.DropDown += new EventHandler(combo_DropDown);
				m_oCombo.SelectionChangeCommitted += new EventHandler(combo_SelectionChangeCommitted);
				m_oCombo.TextChanged += new EventHandler(combo_TextChanged);
				m_oCombo.SelectedIndexChanged += new EventHandler(combo_TextChanged);
				m_oCombo.KeyPress += delegate(object s, KeyPressEventArgs e) { Grid.OnCurrentCellKeyPress(e); };
				m_oCombo.KeyDown += delegate(object s, KeyEventArgs e)
				{
					Grid.OnCurrentCellKeyDown(e);
					if(!e.Handled && e.KeyCode == Keys.Escape)
						CurrentCell.Deactivate(true);
				};
				Grid.Controls.Add(m_oCombo);
			}
			m_bFilling = true;
			m_oCombo.Items.Clear();
			foreach(object o in Items(oSI))
				m_oCombo.Items.Add(new ComboItem(o, oSI.DisplayMember));
			m_oCombo.DropDownStyle = oSI.DropDownStyle == GridDropDownStyle.Editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			m_oCombo.MaxDropDownItems = m_oListBoxPart.DropDownRows > 0 ? m_oListBoxPart.DropDownRows : 8;
			m_oCombo.Font = oSI.ResolveFont(Grid.Font);
			m_oCombo.SelectedIndex = IndexOfValue(oSI, oSI.CellValue);
			if(m_oCombo.SelectedIndex < 0 && m_oCombo.DropDownStyle == ComboBoxStyle.DropDown)
				m_oCombo.Text = DisplayText(oSI);
			m_oCombo.Enabled = !IsReadOnly();
			m_oCombo.Bounds = new Rectangle(rBounds.Left, rBounds.Top, rBounds.Width, rBounds.Height);
			m_bFilling = false;
			m_oCombo.Visible = true;
			m_oCombo.BringToFront();
			m_oCombo.Focus();
		}

		private int IndexOfValue(GridStyleInfo oSI, object oValue)
		{
			for(int i = 0; i < m_oCombo.Items.Count; i++)
			{
				object oItemValue = Member(((ComboItem)m_oCombo.Items[i]).Item, oSI.ValueMember);
				if(Equals(oItemValue, oValue) || (oValue != null && oSI.ValueMember == null && Convert.ToString(oItemValue) == Convert.ToString(oValue)))
					return i;
			}
			return -1;
		}

		protected internal override void HideControl()
		{
			if(m_oCombo != null && m_oCombo.Visible)
			{
				bool bFocused = m_oCombo.Focused;
				m_oCombo.Visible = false;
				if(bFocused)
					Grid.Focus();
			}
		}

		public override object ControlValue
		{
			get { return GetCellValue(); }
			set
			{
				if(m_oCombo == null)
					return;
				int ix = IndexOfValue(Style, value);
				if(ix >= 0)
					m_oCombo.SelectedIndex = ix;
				else
					m_oCombo.Text = GridStyleInfo.ValueToText(value, null);
			}
		}

		public override object GetCellValue()
		{
			if(m_oCombo == null)
				return m_ixRow >= 0 ? Style.CellValue : null;
			ComboItem oItem = m_oCombo.SelectedItem as ComboItem;
			if(oItem != null && oItem.ToString() == m_oCombo.Text)
				return Member(oItem.Item, Style.ValueMember);
			return m_oCombo.Text;
		}

		protected override bool OnSaveChanges()
		{
			if(m_oCombo == null)
				return true;
			object oValue = GetCellValue();
			if(oValue is string && Style.CellValueType != null && Style.CellValueType != typeof(string))
				return base.OnSaveChanges();
			Style.CellValue = oValue;
			return true;
		}

		private void combo_DropDown(object sender, EventArgs e)
		{
			GridCurrentCellShowingDropDownEventArgs oArgs = new GridCurrentCellShowingDropDownEventArgs(new Size(m_oCombo.Width, m_oCombo.DropDownHeight));
			Grid.RaiseCurrentCellShowingDropDown(oArgs);
			if(oArgs.Cancel)
				Grid.BeginInvoke(new MethodInvoker(delegate { m_oCombo.DroppedDown = false; }));
		}

		private void combo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if(m_bFilling)
				return;
			CurrentCell.IsModified = true;
			Grid.RaiseCurrentCellCloseDropDown(PopupCloseType.Selected);
		}

		private void combo_TextChanged(object sender, EventArgs e)
		{
			if(m_bFilling)
				return;
			CurrentCell.IsModified = true;
			Grid.RaiseCurrentCellChanged();
		}

		private class ComboItem
		{
			public readonly object Item;
			private readonly string m_sDisplay;

			public ComboItem(object oItem, string sDisplayMember)
			{
				Item = oItem;
				m_sDisplay = Convert.ToString(Member(oItem, sDisplayMember));
			}

			public override string ToString() { return m_sDisplay; }
		}
	}

	public class GridCheckBoxCellRenderer : GridCellRendererBase
	{
		public GridCheckBoxCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

		internal static CheckState StateOf(GridStyleInfo oSI)
		{
			object oValue = oSI.CellValue;
			GridCheckBoxCellInfo oCB = oSI.CheckBoxOptions;
			if(oValue is bool)
				return (bool)oValue ? CheckState.Checked : CheckState.Unchecked;
			string s = Convert.ToString(oValue);
			if(oCB.CheckedValue != null && string.Equals(s, oCB.CheckedValue, StringComparison.OrdinalIgnoreCase))
				return CheckState.Checked;
			if(oSI.TriState && oCB.IndetermValue != null && s == oCB.IndetermValue)
				return CheckState.Indeterminate;
			return CheckState.Unchecked;
		}

		protected internal override void OnDraw(Graphics g, Rectangle r, int rowIndex, int colIndex, GridStyleInfo style)
		{
			int iSize = Math.Min(13, Math.Min(r.Width, r.Height) - 2);
			if(iSize <= 0)
				return;
			Rectangle rBox = new Rectangle(r.Left + (r.Width - iSize) / 2, r.Top + (r.Height - iSize) / 2, iSize, iSize);
			CheckState eState = StateOf(style);
			ButtonState eBS = eState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
			if(!style.Enabled)
				eBS |= ButtonState.Inactive;
			ControlPaint.DrawCheckBox(g, rBox, eBS | ButtonState.Flat);
			if(eState == CheckState.Indeterminate)
			{
				Rectangle rFill = rBox;
				rFill.Inflate(-3, -3);
				g.FillRectangle(SystemBrushes.ControlDark, rFill);
			}
		}

		/// <summary>The value the cell takes when clicked: checked becomes unchecked and anything else checked.</summary>
		internal static object Toggled(GridStyleInfo oSI)
		{
			bool bNew = StateOf(oSI) != CheckState.Checked;
			if(oSI.CellValueType == typeof(bool) || oSI.CellValue is bool)
				return bNew;
			GridCheckBoxCellInfo oCB = oSI.CheckBoxOptions;
			return bNew ? (oCB.CheckedValue ?? "1") : (oCB.UncheckedValue ?? "0");
		}
	}

	public class GridPushButtonCellRenderer : GridCellRendererBase
	{
		public GridPushButtonCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

		protected internal override void OnDraw(Graphics g, Rectangle r, int rowIndex, int colIndex, GridStyleInfo style)
		{
			Rectangle rB = r;
			rB.Inflate(-1, -1);
			ControlPaint.DrawButton(g, rB, style.Enabled ? ButtonState.Normal : ButtonState.Inactive);
			DrawText(g, rB, style, string.IsNullOrEmpty(style.Description) ? style.Text : style.Description);
		}

		protected override int ButtonCount { get { return 1; } }
		protected override int ButtonWidth { get { return int.MaxValue / 4; } }
	}
}
