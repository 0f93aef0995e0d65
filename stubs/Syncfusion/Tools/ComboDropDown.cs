// Stand-in for Syncfusion.Windows.Forms.Tools.ComboDropDown (Essential Tools): a text field with a drop-down arrow
// that opens its PopupControl in the PopupContainer below it. The container's BeforePopup may cancel the opening,
// so a caller can show its own menu instead.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class ComboDropDown : UserControl
	{
		private readonly TextBox m_oText = new TextBox();
		private readonly Button m_btnArrow = new Button();
		private readonly PopupControlContainer m_oPopupContainer = new PopupControlContainer();
		private Control m_oPopupControl;
		private ComboBoxStyle m_eDropDownStyle = ComboBoxStyle.DropDown;

		public ComboDropDown()
		{
			m_btnArrow.Text = "\u25bc";
			m_btnArrow.Dock = DockStyle.Right;
			m_btnArrow.Width = 18;
			m_btnArrow.FlatStyle = FlatStyle.Flat;
			m_btnArrow.Click += delegate { ShowPopup(); };
			m_oText.Dock = DockStyle.Fill;
			m_oText.BorderStyle = BorderStyle.None;
			m_oText.MouseDown += delegate { if (m_eDropDownStyle == ComboBoxStyle.DropDownList) ShowPopup(); };
			Controls.Add(m_oText);
			Controls.Add(m_btnArrow);
			BorderStyle = BorderStyle.FixedSingle;
			m_oPopupContainer.ParentControl = this;
		}

		public ComboBoxStyle DropDownStyle
		{
			get { return m_eDropDownStyle; }
			set { m_eDropDownStyle = value; m_oText.ReadOnly = (value == ComboBoxStyle.DropDownList); }
		}

		public bool IgnoreThemeBackground { get; set; }

		public override string Text
		{
			get { return m_oText.Text; }
			set { m_oText.Text = value; }
		}

		public PopupControlContainer PopupContainer
		{
			get { return m_oPopupContainer; }
		}

		/// <summary>The control shown in the popup; it is placed in the PopupContainer.</summary>
		public Control PopupControl
		{
			get { return m_oPopupControl; }
			set
			{
				if (m_oPopupControl != null)
					m_oPopupContainer.Controls.Remove(m_oPopupControl);
				m_oPopupControl = value;
				if (value != null)
				{
					value.Dock = DockStyle.Fill;
					m_oPopupContainer.Controls.Add(value);
				}
			}
		}

		protected virtual void ShowPopup()
		{
			m_oPopupContainer.Size = new Size(Width, Math.Max(60, m_oPopupContainer.Height));
			m_oPopupContainer.ShowPopup(PointToScreen(new Point(0, Height)));
		}
	}
}
