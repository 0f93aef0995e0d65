// Stand-in for Syncfusion.Windows.Forms.Tools.ComboDropDown (Essential Tools): a text box with a drop-down button
// that shows, below itself, either the control given as PopupControl or the list of its Items (a click picks one).
// The popup's BeforePopup may cancel the drop-down, as when the caller shows a menu of its own.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class ComboDropDown : UserControl, ISupportInitialize
	{
		private readonly TextBox m_txtText = new TextBox();
		private readonly Button m_btnDrop = new Button();
		private readonly PopupControlContainer m_oPopupContainer = new PopupControlContainer();
		private readonly ListBox m_lstItems = new ListBox();
		private Control m_oPopupControl;
		private ComboBoxStyle m_eDropDownStyle = ComboBoxStyle.DropDown;

		public event EventHandler DropDown;
		public event EventHandler SelectedIndexChanged;

		public ComboDropDown()
		{
			m_btnDrop.Text = "v";
			m_btnDrop.Dock = DockStyle.Right;
			m_btnDrop.Width = 18;
			m_btnDrop.Click += delegate { ShowPopup(); };
			m_txtText.Dock = DockStyle.Fill;
			m_txtText.BorderStyle = BorderStyle.None;
			m_txtText.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
			m_txtText.Click += delegate
			{
				OnClick(EventArgs.Empty);
				if(m_eDropDownStyle == ComboBoxStyle.DropDownList)
					ShowPopup();
			};
			Controls.Add(m_txtText);
			Controls.Add(m_btnDrop);
			BorderStyle = BorderStyle.FixedSingle;
			Height = m_txtText.PreferredHeight + 2;

			m_lstItems.Dock = DockStyle.Fill;
			m_lstItems.IntegralHeight = false;
			m_lstItems.Click += delegate
			{
				if(m_lstItems.SelectedIndex >= 0)
					SelectedIndex = m_lstItems.SelectedIndex;
				m_oPopupContainer.HidePopup();
			};
			m_oPopupContainer.ParentControl = this;
			MaxDropDownItems = 8;
		}

		protected void OnDropDown(EventArgs e)
		{
			if(DropDown != null)
				DropDown(this, e);
		}

		public TextBox TextBox { get { return m_txtText; } }
		public PopupControlContainer PopupContainer { get { return m_oPopupContainer; } }

		/// <summary>
		/// Shown in the popup in place of the item list, also when its form hid it (027's query control hides
		/// its database tree); until the first drop-down it stays where its form put it (027's upload panel adds
		/// its database tree beside its controls).
		/// </summary>
		public Control PopupControl
		{
			get { return m_oPopupControl; }
			set { m_oPopupControl = value; }
		}

		public ListBox.ObjectCollection Items { get { return m_lstItems.Items; } }

		public int SelectedIndex
		{
			get { return m_lstItems.SelectedIndex; }
			set
			{
				if(value == m_lstItems.SelectedIndex)
					return;
				m_lstItems.SelectedIndex = value;
				m_txtText.Text = value >= 0 ? m_lstItems.GetItemText(m_lstItems.Items[value]) : string.Empty;
				if(SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		[Browsable(true)]
		public override string Text
		{
			get { return m_txtText.Text; }
			set { m_txtText.Text = value; }
		}

		public ComboBoxStyle DropDownStyle
		{
			get { return m_eDropDownStyle; }
			set
			{
				m_eDropDownStyle = value;
				m_txtText.ReadOnly = value == ComboBoxStyle.DropDownList;
			}
		}

		public int DropDownWidth { get; set; }
		public bool IgnoreThemeBackground { get; set; }
		public int MaxDropDownItems { get; set; }
		public bool FormattingEnabled { get; set; }
		public Color MetroColor { get; set; }
		public Office2007Theme Office2007ColorTheme { get; set; }
		public VisualStyle Style { get; set; }
		public bool UseBackColor { get; set; }
		public bool UseMetroColorsInActiveMode { get; set; }
		public bool UseOffice2007ColorsInActiveMode { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// The popup control takes its window with the combo's, as in a popup container set up with the combo, so
		/// what it raises on taking it (027's hidden database tree the selection it was given) comes before the
		/// first drop-down, not as a pick in the popup.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if(m_oPopupControl != null)
				CreateHandles(m_oPopupControl);
		}

		private static void CreateHandles(Control oControl)
		{
			IntPtr hWnd = oControl.Handle;
			foreach(Control c in oControl.Controls)
				CreateHandles(c);
		}

		protected virtual void ShowPopup()
		{
			OnDropDown(EventArgs.Empty);
			Control oContent = m_oPopupControl ?? m_lstItems;
			// a popup control already filling the popup is as high as its client area, inside the popup's border
			int iHeight = m_oPopupControl != null ? Math.Max(oContent.Parent == m_oPopupContainer ? m_oPopupContainer.Height : m_oPopupControl.Height, 120)
				: Math.Max(1, Math.Min(m_lstItems.Items.Count, MaxDropDownItems)) * m_lstItems.ItemHeight + 4;
			if(oContent.Parent != m_oPopupContainer)
			{
				m_oPopupContainer.Controls.Clear();
				m_oPopupContainer.Controls.Add(oContent);
			}
			m_oPopupContainer.Size = new Size(Math.Max(Width, DropDownWidth), iHeight);
			oContent.Dock = DockStyle.Fill;
			oContent.Visible = true;
			m_oPopupContainer.ShowPopup(PointToScreen(new Point(0, Height)));
		}
	}
}
