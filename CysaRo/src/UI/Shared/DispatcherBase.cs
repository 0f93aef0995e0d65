using System;
using System.Windows.Forms;
using Obsaro.UI.LeafPanels;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// The application controller behind a main form: it tells the panels when the model has been
	/// replaced (resync) or changed, and runs what the panels ask of the application.
	/// </summary>
	public abstract class DispatcherBase
	{
		protected MainFormBase m_oMainForm;
		private bool m_bModelChanged;

		/// <summary>
		/// Raised after the panels were told that a preference was changed.
		/// </summary>
		public event PreferencesChangedEventHandler PreferencesChanged;

		protected DispatcherBase(MainFormBase oMainForm)
		{
			m_oMainForm = oMainForm;
			TabPanelBase.s_oDispatcher = this;
		}

		public MainFormBase MainForm
		{
			get { return m_oMainForm; }
		}

		/// <summary>
		/// The name recorded as the author of changes.
		/// </summary>
		public static string UserName
		{
			get { return s_sUserName; }
			set { s_sUserName = value; }
		}
		private static string s_sUserName = Environment.UserName;

		/// <summary>
		/// True when the model has changes not yet saved.
		/// </summary>
		public bool IsModelChanged
		{
			get { return m_bModelChanged; }
			set { m_bModelChanged = value; }
		}

		/// <summary>
		/// The model was replaced or reloaded: the current panel shows it anew when asked to.
		/// </summary>
		public virtual void NotifyModelResync(bool bResyncCurrentPanel)
		{
			if(bResyncCurrentPanel)
				ResyncCurrentLeaf();
		}

		/// <summary>
		/// The model was changed by the user.
		/// </summary>
		public virtual void NotifyModelChanged(bool bResyncCurrentPanel)
		{
			m_bModelChanged = true;
			if(bResyncCurrentPanel)
				ResyncCurrentLeaf();
		}

		private void ResyncCurrentLeaf()
		{
			if(m_oMainForm == null || m_oMainForm.OuterTabPanel == null)
				return;
			LeafPanelBase oLeaf = m_oMainForm.CurrentLeaf as LeafPanelBase;
			if(oLeaf != null)
				oLeaf.Resync();
		}

		/// <summary>
		/// Tells every panel of the main form that a preference was changed.
		/// </summary>
		public virtual void OnPreferencesChanged(Obsaro.Preferences.PreferencesChangedEventArgs e)
		{
			if(m_oMainForm != null)
				NotifyPreferencesChanged(m_oMainForm, e);
			if(PreferencesChanged != null)
				PreferencesChanged(this, e);
		}

		private static void NotifyPreferencesChanged(Control oParent, Obsaro.Preferences.PreferencesChangedEventArgs e)
		{
			foreach(Control oControl in oParent.Controls)
			{
				TabPanelBase oPanel = oControl as TabPanelBase;
				if(oPanel != null)
					oPanel.RaisePreferencesChanged(e);
				Obsaro.UI.LeafPanels.LeafControlBase oLeafControl = oControl as Obsaro.UI.LeafPanels.LeafControlBase;
				if(oLeafControl != null)
					oLeafControl.RaisePreferencesChanged(e);
				NotifyPreferencesChanged(oControl, e);
			}
		}

		/// <summary>
		/// Called once the main form is shown.
		/// </summary>
		public virtual void OnUIStarted()
		{
		}

		/// <summary>
		/// Asks a running test to stop (the progress panel's stop button).
		/// </summary>
		public virtual void StopTest()
		{
		}

		/// <summary>
		/// Called when a license was applied that changes the features; the application's
		/// dispatcher refreshes what depends on them.
		/// </summary>
		public virtual void LicenseUpdated()
		{
		}
	}
}
