/*
 * A preferences panel with one text box for a web address, inside a group box whose caption comes
 * from a localized string. The constructor builds the controls, fills the box with the trimmed
 * session URL, then subscribes to the box's Validated event. Each time the box validates outside
 * that load, its text is written to both PWebURL and WebServiceURL of the session preferences.
 */
namespace Obsaro.PSLib.UI
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Obsaro.UI.OuterTabPanels;
	using Obsaro.Preferences;

	
	/// <summary>
	/// Summary description for PWebPreferencesPanel.
	/// </summary>
	public class PWebPreferencesPanel : PWebLeafPanelBase
	{
		private bool m_bIgnoreChangeEvents = false;

		private System.Windows.Forms.GroupBox grpPWeb;
		private System.Windows.Forms.TextBox txtURL;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected override bool AddConnectCueToParent
		{
			get
			{return false;}
		}
		
		public PWebPreferencesPanel(OuterTabPanelBase oOuterPanel)
			: base(oOuterPanel, false)
		{
			InitializeComponent();			
			InitializeLiterals();

			// The flag brackets the initial load, and the handler is attached only after the text
			// is set.
			m_bIgnoreChangeEvents = true;
            txtURL.Text = ProtSuite.SessionF6Preferences.PWebURL.Trim();
            txtURL.Validated += new EventHandler( txtURL_Validated);
			m_bIgnoreChangeEvents = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpPWeb = new System.Windows.Forms.GroupBox();
			this.txtURL = new System.Windows.Forms.TextBox();
			this.grpPWeb.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpPWeb
			// 
			this.grpPWeb.Controls.Add(this.txtURL);
			this.grpPWeb.ForeColor = System.Drawing.Color.DarkBlue;
			this.grpPWeb.Location = new System.Drawing.Point(28, 36);
			this.grpPWeb.Name = "grpPWeb";
			this.grpPWeb.Size = new System.Drawing.Size(364, 65);
			this.grpPWeb.TabIndex = 14;
			this.grpPWeb.TabStop = false;
			this.grpPWeb.Text = "$Protection Web URL";
			// 
			// txtURL
			// 
			this.txtURL.Location = new System.Drawing.Point(11, 26);
			this.txtURL.Name = "txtURL";
			this.txtURL.Size = new System.Drawing.Size(346, 20);
			this.txtURL.TabIndex = 0;
			// 
			// PWebPreferencesPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.grpPWeb);
			this.ForeColor = System.Drawing.Color.DarkBlue;
			this.Name = "PWebPreferencesPanel";
			this.Size = new System.Drawing.Size(1016, 728);
			this.grpPWeb.ResumeLayout(false);
			this.grpPWeb.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void txtURL_Validated(object sender, EventArgs e)
		{
			if (!m_bIgnoreChangeEvents)
                ProtSuite.SessionF6Preferences.PWebURL = ((SessionPreferences)ProtSuite.SessionF6Preferences).WebServiceURL = txtURL.Text;
		}

		public override void OnDeactivated()
		{
		}

		protected override void ResyncToModel()
		{
		}


        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged( e);
        }


		private void InitializeLiterals()
		{
			// This replaces the designer's placeholder caption, so it must run after
			// InitializeComponent.
			grpPWeb.Text = LocalizedStrings.SR.PrefGen_URL;
		}
	}
}
