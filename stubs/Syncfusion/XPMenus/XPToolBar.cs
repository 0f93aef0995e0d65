// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus (Essential Tools): a tool bar control and its bar, shown as a
// Windows Forms tool strip, with the bar items it holds: buttons, drop-downs, static labels, text boxes and combo
// boxes (their value typed or chosen, their events raised) and drop-down items that show a popup container.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>The items of a tool bar, in order, with the indexes a separator is drawn before.</summary>
	public class Bar
	{
		private readonly BarItems m_cItems = new BarItems();
		private readonly List<int> m_cSeparators = new List<int>();

		public string BarName { get; set; }
		public BarItems Items { get { return m_cItems; } }
		public List<int> SeparatorIndices { get { return m_cSeparators; } }
		/// <summary>Kept; the stand-in's bars belong to no manager.</summary>
		public object Manager { get; set; }
	}

	public class XPToolBar : Control
	{
		private readonly Bar m_oBar = new Bar();
		private readonly List<int> m_cSeparators = new List<int>();
		private readonly ToolStrip m_oStrip = new ToolStrip();

		public XPToolBar()
		{
			m_oStrip.Dock = DockStyle.Fill;
			m_oStrip.GripStyle = ToolStripGripStyle.Hidden;
			m_oStrip.CanOverflow = true;
			Controls.Add(m_oStrip);
		}

		public Bar Bar { get { return m_oBar; } }
		public List<int> SeparatorIndices { get { return m_cSeparators; } }
		/// <summary>Kept; the stand-in draws every style alike.</summary>
		public VisualStyle Style { get; set; }
		/// <summary>The strip the items show on.</summary>
		public ToolStrip ToolStrip { get { return m_oStrip; } }

		/// <summary>Shows the bar's items anew.</summary>
		public void RefreshItems()
		{
			m_oStrip.SuspendLayout();
			m_oStrip.Items.Clear();
			for(int i = 0; i < m_oBar.Items.Count; i++)
			{
				BarItem oItem = m_oBar.Items[i];
				if(!oItem.Visible)
					continue;
				if((m_oBar.SeparatorIndices.Contains(i) || m_cSeparators.Contains(i)) && m_oStrip.Items.Count > 0)
					m_oStrip.Items.Add(new ToolStripSeparator());
				ToolStripItem t = oItem.CreateToolBarItem();
				// Mono's finalizer of a hosted control's item (a bar not disposed with its window)
				// disposes the control on the finalizer thread, where it throws; .NET's leaves it.
				if(t is ToolStripControlHost)
					GC.SuppressFinalize(t);
				t.Enabled = oItem.Enabled;
				oItem.ApplyLook(t, false);
				oItem.m_oShownOn = this;
				m_oStrip.Items.Add(t);
			}
			m_oStrip.ResumeLayout();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			RefreshItems();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_oStrip.Font = Font;
		}
	}

	public partial class BarItem
	{
		/// <summary>The tool bar the item shows on, if any.</summary>
		internal XPToolBar m_oShownOn;

		/// <summary>The tool-strip item that shows the item on a tool bar: a button with its image (its text
		/// when it has none) that clicks the item.</summary>
		internal virtual ToolStripItem CreateToolBarItem()
		{
			ToolStripButton oButton = new ToolStripButton();
			Image oImage = ShownImage;
			if(oImage != null)
			{
				oButton.Image = oImage;
				oButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			}
			else
				oButton.Text = Text;
			oButton.Checked = Checked;
			oButton.Click += delegate { PerformClick(); oButton.Checked = Checked; };
			return oButton;
		}
	}

	/// <summary>A label on a tool bar.</summary>
	public class StaticBarItem : BarItem
	{
		internal override ToolStripItem CreateToolBarItem()
		{
			return new ToolStripLabel(Text);
		}
	}

	public class TextBoxItemBoundEventArgs : EventArgs
	{
		public TextBoxItemBoundEventArgs(TextBox oTextBox) { TextBox = oTextBox; }
		/// <summary>The text box that shows the item.</summary>
		public TextBox TextBox { get; private set; }
	}

	public delegate void TextBoxItemBoundEventHandler(object sender, TextBoxItemBoundEventArgs args);

	/// <summary>A text box on a tool bar; TextBoxValue is its text, typed or set.</summary>
	public class TextBoxBarItem : BarItem
	{
		private string m_sValue;
		private ToolStripTextBox m_oShown;

		public int MinWidth { get; set; } = 60;
		/// <summary>The value the item was given in the designer.</summary>
		public object Value { get; set; }

		public string TextBoxValue
		{
			get { return m_oShown != null ? m_oShown.Text : m_sValue; }
			set
			{
				m_sValue = value;
				if(m_oShown != null)
					m_oShown.Text = value ?? string.Empty;
			}
		}

		/// <summary>Raised when a text box is made to show the item, so handlers can hook its events.</summary>
		public event TextBoxItemBoundEventHandler TextBoxItemBound;

		internal override ToolStripItem CreateToolBarItem()
		{
			ToolStripTextBox oBox = new ToolStripTextBox();
			oBox.AutoSize = false;
			oBox.Width = MinWidth;
			oBox.Text = m_sValue ?? string.Empty;
			oBox.TextChanged += delegate { m_sValue = oBox.Text; };
			m_oShown = oBox;
			if(TextBoxItemBound != null)
				TextBoxItemBound(this, new TextBoxItemBoundEventArgs(oBox.TextBox));
			return oBox;
		}
	}

	/// <summary>A combo box on a tool bar: its choices, and DownClosed when one was chosen from the list.
	/// The designer brackets its setup in BeginInit/EndInit, which need do nothing here.</summary>
	public class ComboBoxBarItem : TextBoxBarItem, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }

		private readonly StringCollection m_cChoices = new StringCollection();
		private ToolStripComboBox m_oShownCombo;

		public StringCollection ChoiceList { get { return m_cChoices; } }

		public new string TextBoxValue
		{
			get { return m_oShownCombo != null ? m_oShownCombo.Text : base.TextBoxValue; }
			set
			{
				base.TextBoxValue = value;
				if(m_oShownCombo != null)
					m_oShownCombo.Text = value ?? string.Empty;
			}
		}

		public event EventHandler DownClosed;

		internal override ToolStripItem CreateToolBarItem()
		{
			ToolStripComboBox oCombo = new ToolStripComboBox();
			oCombo.AutoSize = false;
			oCombo.Width = MinWidth;
			foreach(string s in m_cChoices)
				oCombo.Items.Add(s);
			oCombo.Text = base.TextBoxValue ?? string.Empty;
			oCombo.TextChanged += delegate { base.TextBoxValue = oCombo.Text; };
			oCombo.DropDownClosed += delegate
			{
				if(oCombo.SelectedItem != null)
					oCombo.Text = (string)oCombo.SelectedItem;
				base.TextBoxValue = oCombo.Text;
				if(DownClosed != null)
					DownClosed(this, EventArgs.Empty);
			};
			m_oShownCombo = oCombo;
			return oCombo;
		}
	}

	/// <summary>A button whose click shows a popup container under it (a colour picker, say).</summary>
	public class DropDownBarItem : BarItem
	{
		public PopupControlContainer PopupControlContainer { get; set; }

		internal override ToolStripItem CreateToolBarItem()
		{
			ToolStripItem oButton = base.CreateToolBarItem();
			oButton.Click += delegate
			{
				if(PopupControlContainer == null || oButton.Owner == null)
					return;
				Rectangle r = oButton.Bounds;
				PopupControlContainer.ShowPopup(oButton.Owner.PointToScreen(new Point(r.Left, r.Bottom)));
			};
			return oButton;
		}
	}
}
