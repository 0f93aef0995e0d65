// Stand-in for Syncfusion.Windows.Forms (Essential Studio): a panel shown as a popup window at a screen point. It
// closes on HidePopup or when its window loses focus, and tells how through CloseUp.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	public class PopupControlContainer : Panel
	{
		private Form m_oPopupForm;
		private Form m_oOwner;
		private bool m_bClosing;

		public PopupControlContainer()
		{
			BorderStyle = BorderStyle.FixedSingle;
			Visible = false;
		}

		public PopupControlContainer(IContainer oContainer)
			: this()
		{
			if (oContainer != null)
				oContainer.Add(this);
		}

		public event PopupClosedEventHandler CloseUp;
		public event CancelEventHandler BeforePopup;

		public bool IsShowing
		{
			get { return m_oPopupForm != null && m_oPopupForm.Visible; }
		}

		/// <summary>The control the popup belongs to; its form owns the popup window.</summary>
		public Control ParentControl { get; set; }

		public void ShowPopup(Point oScreenLocation)
		{
			CancelEventArgs e = new CancelEventArgs();
			if(BeforePopup != null)
				BeforePopup(this, e);
			if(e.Cancel)
				return;
			if(m_oPopupForm == null)
			{
				m_oPopupForm = new Form();
				m_oPopupForm.FormBorderStyle = FormBorderStyle.None;
				m_oPopupForm.ShowInTaskbar = false;
				m_oPopupForm.StartPosition = FormStartPosition.Manual;
				m_oPopupForm.KeyPreview = true;
				m_oPopupForm.Deactivate += delegate { HidePopup(PopupCloseType.Deactivated); };
			}
			if(Parent != m_oPopupForm)
			{
				if(Parent != null)
					Parent.Controls.Remove(this);
				m_oPopupForm.Controls.Add(this);
			}
			Location = Point.Empty;
			m_oPopupForm.ClientSize = Size;
			m_oPopupForm.Location = oScreenLocation;
			Form oOwner = ParentControl == null ? Form.ActiveForm : ParentControl.FindForm();
			if(oOwner != null && oOwner != m_oPopupForm)
			{
				m_oPopupForm.Owner = oOwner;
				WatchOwner(oOwner);
			}
			Visible = true;
			m_oPopupForm.Show();
			m_oPopupForm.Activate();
		}

		public void HidePopup(PopupCloseType eType)
		{
			if(m_bClosing || m_oPopupForm == null || !m_oPopupForm.Visible)
				return;
			m_bClosing = true;
			try
			{
				m_oPopupForm.Hide();
				if(CloseUp != null)
					CloseUp(this, new PopupClosedEventArgs(eType));
			}
			finally
			{
				m_bClosing = false;
			}
		}

		public void HidePopup()
		{
			HidePopup(PopupCloseType.Done);
		}

		private void WatchOwner(Form oOwner)
		{
			if(oOwner == m_oOwner)
				return;
			if(m_oOwner != null)
				m_oOwner.HandleDestroyed -= Owner_HandleDestroyed;
			m_oOwner = oOwner;
			if(m_oOwner != null)
				m_oOwner.HandleDestroyed += Owner_HandleDestroyed;
		}

		/// <summary>
		/// The popup window goes with its owner's window, as an owned window does: a dialog shown again (a window of
		/// its own each time) gets a popup window of its own, above it.
		/// </summary>
		private void Owner_HandleDestroyed(object sender, EventArgs e)
		{
			WatchOwner(null);
			if(m_oPopupForm == null)
				return;
			HidePopup(PopupCloseType.Deactivated);
			m_oPopupForm.Controls.Remove(this);
			m_oPopupForm.Dispose();
			m_oPopupForm = null;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				WatchOwner(null);
			if(disposing && m_oPopupForm != null)
			{
				m_oPopupForm.Controls.Remove(this);
				m_oPopupForm.Dispose();
				m_oPopupForm = null;
			}
			base.Dispose(disposing);
		}
	}
}
