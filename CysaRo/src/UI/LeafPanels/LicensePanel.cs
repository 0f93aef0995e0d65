using System;
using System.Drawing;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// Help-tab panel that shows the current license and takes a new one. What applying or
	/// deactivating a license does is up to the subclass.
	/// </summary>
	public class LicensePanel : LeafPanelBase
	{
		private readonly Label m_lblCurrent = new Label();
		private readonly TextBox m_txtCurrent = new TextBox();
		private readonly Label m_lblExpiration = new Label();
		private readonly Label m_lblNew = new Label();
		private readonly TextBox m_txtNew = new TextBox();
		private readonly Button m_btnApply = new Button();
		private readonly Button m_btnDeactivate = new Button();

		public LicensePanel()
		{
			m_lblCurrent.Text = SR.License_CurrentLicense;
			m_lblCurrent.SetBounds(12, 12, 400, 18);
			m_txtCurrent.ReadOnly = true;
			m_txtCurrent.SetBounds(12, 32, 500, 22);
			m_lblExpiration.SetBounds(12, 58, 500, 18);
			m_lblNew.Text = SR.License_NewLicense;
			m_lblNew.SetBounds(12, 88, 400, 18);
			m_txtNew.SetBounds(12, 108, 500, 22);
			m_btnApply.Text = SR.License_Apply;
			m_btnDeactivate.Text = SR.License_Deactivate;
			int x = 12;
			foreach (Button btn in new Button[] { m_btnApply, m_btnDeactivate })
			{
				btn.SetBounds(x, 140, 110, 26);
				x += 118;
			}
			m_btnApply.Click += delegate { OnApplyLicense(); };
			m_btnDeactivate.Click += delegate
			{
				if (OnDeactivateLicense())
					FillForm();
			};
			Controls.AddRange(new Control[] { m_lblCurrent, m_txtCurrent, m_lblExpiration, m_lblNew, m_txtNew,
				m_btnApply, m_btnDeactivate });
			BackColor = Color.White;
		}

		public bool CanDeactivate
		{
			get { return m_btnDeactivate.Visible; }
			set { m_btnDeactivate.Visible = value; }
		}

		public string CurrentLicenseText
		{
			get { return m_txtCurrent.Text; }
			set { m_txtCurrent.Text = value; }
		}

		public string NewLicenseText
		{
			get { return m_txtNew.Text.Trim(); }
			set { m_txtNew.Text = value; }
		}

		public string ExpirationText
		{
			get { return m_lblExpiration.Text; }
			set { m_lblExpiration.Text = value; }
		}

		/// <summary>
		/// Shows the license in use; the subclass fills the fields in FillFormParams.
		/// </summary>
		public void FillForm()
		{
			FillFormParams();
		}

		protected virtual void FillFormParams()
		{
		}

		protected virtual void OnApplyLicense()
		{
		}

		/// <summary>
		/// True when the license was given up.
		/// </summary>
		protected virtual bool OnDeactivateLicense()
		{
			return false;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			FillForm();
		}
	}
}
