/*
 * Shows and edits general session options: exit confirmation, what happens when the last window
 * closes, what happens to the previous window when a new one opens, and language selection. The
 * designer lays out controls with placeholder text, and InitializeLiterals then replaces that text
 * with localized strings. OnLoad fills the controls from session preferences and the registry, and
 * only after that hooks the change handlers, so loading writes nothing back. Each handler writes
 * its change at once; there is no apply or cancel step. HandlePreferencesChanged only sets
 * NeedsResync, and ResyncToModel later refreshes part of the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Obsaro.Preferences;
using Obsaro.TransWin.LocalizedStrings;
using Obsaro.UI.Shared;

namespace Obsaro.TransWin.Shared
{
	/// <summary>
	/// TransWin-specific preferences panel.
	/// </summary>
	public class GeneralPreferencesPanel : TransWinLeafPanelBase
	{
		public GeneralPreferencesPanel()
		{
			// InitializeLiterals must come second because the controls it sets are created in
			// InitializeComponent.
			InitializeComponent();
			InitializeLiterals();
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container holds btnSelectLanguage, which was created with it, so
			// disposing the container disposes that button.
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cbAlwaysConfirmExit = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbExitNoMeatball = new System.Windows.Forms.RadioButton();
			this.rbMeatballNoExit = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbKeepPreviousWindowOpen = new System.Windows.Forms.RadioButton();
			this.rbClosePreviousWindowOnOpen = new System.Windows.Forms.RadioButton();
			this.grpLanguage = new System.Windows.Forms.GroupBox();
			this.lblLanguageFootnote = new System.Windows.Forms.Label();
			this.btnSelectLanguage = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.chkShowLangDlg = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.grpLanguage.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbAlwaysConfirmExit
			// 
			this.cbAlwaysConfirmExit.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbAlwaysConfirmExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbAlwaysConfirmExit.Location = new System.Drawing.Point(32, 245);
			this.cbAlwaysConfirmExit.Name = "cbAlwaysConfirmExit";
			this.cbAlwaysConfirmExit.Size = new System.Drawing.Size(296, 32);
			this.cbAlwaysConfirmExit.TabIndex = 11;
			this.cbAlwaysConfirmExit.Text = " $Always Confirm Exit";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbExitNoMeatball);
			this.groupBox1.Controls.Add(this.rbMeatballNoExit);
			this.groupBox1.Location = new System.Drawing.Point(3, 124);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(543, 115);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "$When last window closes";
			// 
			// rbExitNoMeatball
			// 
			this.rbExitNoMeatball.AutoSize = true;
			this.rbExitNoMeatball.Location = new System.Drawing.Point(29, 71);
			this.rbExitNoMeatball.Name = "rbExitNoMeatball";
			this.rbExitNoMeatball.Size = new System.Drawing.Size(109, 27);
			this.rbExitNoMeatball.TabIndex = 1;
			this.rbExitNoMeatball.TabStop = true;
			this.rbExitNoMeatball.Text = "$Just exit";
			this.rbExitNoMeatball.UseVisualStyleBackColor = true;
			// 
			// rbMeatballNoExit
			// 
			this.rbMeatballNoExit.AutoSize = true;
			this.rbMeatballNoExit.Location = new System.Drawing.Point(29, 36);
			this.rbMeatballNoExit.Name = "rbMeatballNoExit";
			this.rbMeatballNoExit.Size = new System.Drawing.Size(237, 27);
			this.rbMeatballNoExit.TabIndex = 0;
			this.rbMeatballNoExit.TabStop = true;
			this.rbMeatballNoExit.Text = "$Show function selector ";
			this.rbMeatballNoExit.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbKeepPreviousWindowOpen);
			this.groupBox2.Controls.Add(this.rbClosePreviousWindowOnOpen);
			this.groupBox2.Location = new System.Drawing.Point(3, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(543, 115);
			this.groupBox2.TabIndex = 13;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "$When opening a new test plan window -";
			// 
			// rbKeepPreviousWindowOpen
			// 
			this.rbKeepPreviousWindowOpen.AutoSize = true;
			this.rbKeepPreviousWindowOpen.Location = new System.Drawing.Point(29, 71);
			this.rbKeepPreviousWindowOpen.Name = "rbKeepPreviousWindowOpen";
			this.rbKeepPreviousWindowOpen.Size = new System.Drawing.Size(310, 27);
			this.rbKeepPreviousWindowOpen.TabIndex = 1;
			this.rbKeepPreviousWindowOpen.TabStop = true;
			this.rbKeepPreviousWindowOpen.Text = "$Keep the previous window open";
			this.rbKeepPreviousWindowOpen.UseVisualStyleBackColor = true;
			// 
			// rbClosePreviousWindowOnOpen
			// 
			this.rbClosePreviousWindowOnOpen.AutoSize = true;
			this.rbClosePreviousWindowOnOpen.Location = new System.Drawing.Point(29, 36);
			this.rbClosePreviousWindowOnOpen.Name = "rbClosePreviousWindowOnOpen";
			this.rbClosePreviousWindowOnOpen.Size = new System.Drawing.Size(269, 27);
			this.rbClosePreviousWindowOnOpen.TabIndex = 0;
			this.rbClosePreviousWindowOnOpen.TabStop = true;
			this.rbClosePreviousWindowOnOpen.Text = "$Close the previous window ";
			this.rbClosePreviousWindowOnOpen.UseVisualStyleBackColor = true;
			// 
			// grpLanguage
			// 
			this.grpLanguage.Controls.Add(this.lblLanguageFootnote);
			this.grpLanguage.Controls.Add(this.btnSelectLanguage);
			this.grpLanguage.Controls.Add(this.chkShowLangDlg);
			this.grpLanguage.ForeColor = System.Drawing.Color.DarkBlue;
			this.grpLanguage.Location = new System.Drawing.Point(3, 279);
			this.grpLanguage.Name = "grpLanguage";
			this.grpLanguage.Size = new System.Drawing.Size(543, 173);
			this.grpLanguage.TabIndex = 15;
			this.grpLanguage.TabStop = false;
			this.grpLanguage.Text = "$Language";
			// 
			// lblLanguageFootnote
			// 
			this.lblLanguageFootnote.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLanguageFootnote.ForeColor = System.Drawing.Color.DarkRed;
			this.lblLanguageFootnote.Location = new System.Drawing.Point(11, 120);
			this.lblLanguageFootnote.Name = "lblLanguageFootnote";
			this.lblLanguageFootnote.Size = new System.Drawing.Size(396, 42);
			this.lblLanguageFootnote.TabIndex = 15;
			this.lblLanguageFootnote.Text = "*You must restart T-Obsaro for language change to take effect.";
			this.lblLanguageFootnote.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// btnSelectLanguage
			// 
			this.btnSelectLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnSelectLanguage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSelectLanguage.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnSelectLanguage.Location = new System.Drawing.Point(153, 29);
			this.btnSelectLanguage.Name = "btnSelectLanguage";
			this.btnSelectLanguage.Size = new System.Drawing.Size(216, 30);
			this.btnSelectLanguage.TabIndex = 14;
			this.btnSelectLanguage.Text = "$Select Langage*";
			this.btnSelectLanguage.UseVisualStyleBackColor = true;
			// 
			// chkShowLangDlg
			// 
			this.chkShowLangDlg.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkShowLangDlg.Location = new System.Drawing.Point(14, 65);
			this.chkShowLangDlg.Name = "chkShowLangDlg";
			this.chkShowLangDlg.Size = new System.Drawing.Size(508, 57);
			this.chkShowLangDlg.TabIndex = 12;
			this.chkShowLangDlg.Text = " $Show Language Selector at Startup";
			// 
			// GeneralPreferencesPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.grpLanguage);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cbAlwaysConfirmExit);
			this.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.DarkBlue;
			this.Name = "GeneralPreferencesPanel";
			this.Size = new System.Drawing.Size(880, 544);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.grpLanguage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Preferences changed

		/// <summary>
		/// Handle the preferences changed message by indicating that we need
		/// to resync our state to the current model state the next time
		/// we get control.
		/// </summary>
		protected override void HandlePreferencesChanged(
			PreferencesChangedEventArgs e )
		{
			// Reload up our state from the preferences...
			NeedsResync = true;
		}

		#endregion

		#region Initialization...

		/// <summary>
		/// Load events handled here.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// Base load handling runs before the controls are filled.
			base.OnLoad( e );

			// Load up values...
			this.cbAlwaysConfirmExit.Checked = 
				TabPanelBase.SessionPreferences.AlwaysConfirmExit;
			// Only one radio button of each pair is set explicitly; checking it unchecks its
			// partner in the same group box.
			if ( TabPanelBase.SessionPreferences.ShowMeatballOnLastFormClose )
			{
				this.rbMeatballNoExit.Checked = true;
			}
			else
			{
				this.rbExitNoMeatball.Checked = true;
			}

			if ( TabPanelBase.SessionPreferences.ClosePreviousWindowOnOpen )
			{
				this.rbClosePreviousWindowOnOpen.Checked = true;
			}
			else
			{
				this.rbKeepPreviousWindowOpen.Checked = true;
			}

            // The registry value is stored under the suppress key and defaults to "false" when
            // absent. Boolean.Parse throws FormatException for anything other than true or false,
            // in any case.
            string sValue = (string)Application.UserAppDataRegistry.GetValue(
				TransWin.SUPPRESS_LANGUAGE_DIALOG_KEY, "false" );
			// bShowDlg holds the suppression flag, so the checkbox gets its inverse: a stored
			// "True" leaves the checkbox unchecked.
			bool bShowDlg = Boolean.Parse( sValue );

			this.chkShowLangDlg.Checked = !bShowDlg;

			// Hook up events now that we're loaded up...
			cbAlwaysConfirmExit.CheckedChanged += 
				new EventHandler(cbAlwaysConfirmExit_CheckedChanged);
			// Hooking here, after the values are set, keeps those assignments from firing the
			// handlers. Only one button of each radio pair gets a handler, because choosing the
			// partner unchecks it and fires its CheckedChanged anyway.
			rbMeatballNoExit.CheckedChanged += 
				new EventHandler(rbMeatballNoExit_CheckedChanged);
			rbClosePreviousWindowOnOpen.CheckedChanged += 
				new EventHandler(rbClosePreviousWindowOnOpen_CheckedChanged);
			// Click is used for this checkbox, and the handler reads the state after the click has
			// toggled it.
			chkShowLangDlg.Click += 
				new EventHandler(this.chkShowLangDlg_Click);
			btnSelectLanguage.Click += 
				new EventHandler(this.btnSelectLanguage_Click);

		}

		#endregion

		#region Control events

		// Session-specific preference event handlers...

		private void cbAlwaysConfirmExit_CheckedChanged(
			object sender, EventArgs e )
		{
			// Written straight into the live session preferences as soon as the box changes.
			TabPanelBase.SessionPreferences.AlwaysConfirmExit = 
				cbAlwaysConfirmExit.Checked;
		}

		private void rbMeatballNoExit_CheckedChanged( 
			object sender, EventArgs e )
		{
			TabPanelBase.SessionPreferences.ShowMeatballOnLastFormClose = 
				rbMeatballNoExit.Checked;
		}

		private void rbClosePreviousWindowOnOpen_CheckedChanged( 
			object sender, EventArgs e )
		{
			TabPanelBase.SessionPreferences.ClosePreviousWindowOnOpen = 
				rbClosePreviousWindowOnOpen.Checked;
		}

		/// <summary>
		/// Stores the inverse of the checkbox: checked, which means show the selector, writes false
		/// for the suppress key.
		/// </summary>
		private void chkShowLangDlg_Click( object sender, EventArgs e )
		{
			Application.UserAppDataRegistry.SetValue(
				TransWin.SUPPRESS_LANGUAGE_DIALOG_KEY, !chkShowLangDlg.Checked );
		}

		private void btnSelectLanguage_Click( object sender, EventArgs e )
		{
			// The footnote reuses the string shown in lblLanguageFootnote, minus its first
			// character.
			TransWin.SetupLocale( true );
			MessageBox.Show( this.TopLevelControl, 
				CysaRo.LocalizedStrings.SR.PrefLanguage_Footnote.Substring( 1 ),
				"TransWin", MessageBoxButtons.OK, 
				MessageBoxIcon.Information );
		}
		
		#endregion

		#region Model <-> UI synchronization

		/// <summary>
		/// Refresh the UI controls from the TransWin's Session Preferences
		/// model.
		/// </summary>
		protected override void ResyncToModel()
		{
			// Only exit confirmation and the last-window choice are refreshed; the window-open
			// choice and the language checkbox keep their values. Once OnLoad has hooked the
			// handlers, these assignments fire them and write the same values back.
			cbAlwaysConfirmExit.Checked = 
				TabPanelBase.SessionPreferences.AlwaysConfirmExit;
			if ( TabPanelBase.SessionPreferences.ShowMeatballOnLastFormClose )
			{
				this.rbMeatballNoExit.Checked = true;
			}
			else
			{
				this.rbExitNoMeatball.Checked = true;
			}
		}

		/// <summary>
		/// Replaces the designer's placeholder text; the leading space on the confirm-exit text
		/// matches the spacing in the designer text.
		/// </summary>
		private void InitializeLiterals()
		{
		
			cbAlwaysConfirmExit.Text = " " + SR.PrefGen_AlwaysConfirmExit;
			this.groupBox1.Text = SR.PrefGen_WhenLastWindowCloses;
			this.rbExitNoMeatball.Text = SR.PrefGen_JustExit;
			this.rbMeatballNoExit.Text = SR.PrefGen_ShowMeatball;

			this.groupBox2.Text = SR.PrefGen_WhenOpeningNewWindow;
			this.rbKeepPreviousWindowOpen.Text = SR.PrefGen_KeepPrevious;
			this.rbClosePreviousWindowOnOpen.Text = SR.PrefGen_ClosePrevious;

			this.grpLanguage.Text = CysaRo.LocalizedStrings.SR.PrefLanguage_Language;
			this.btnSelectLanguage.Text = CysaRo.LocalizedStrings.SR.PrefLanguage_SelectLanguage;
			this.chkShowLangDlg.Text = CysaRo.LocalizedStrings.SR.PrefLanguage_ShowDialogStartup;
			this.lblLanguageFootnote.Text = CysaRo.LocalizedStrings.SR.PrefLanguage_Footnote;
		}

		#endregion
		
		#region Private members...

		private System.Windows.Forms.CheckBox cbAlwaysConfirmExit;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbExitNoMeatball;
		private System.Windows.Forms.RadioButton rbMeatballNoExit;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbKeepPreviousWindowOpen;
		private System.Windows.Forms.RadioButton rbClosePreviousWindowOnOpen;
		private System.Windows.Forms.GroupBox grpLanguage;
		private System.Windows.Forms.Label lblLanguageFootnote;
		/// <summary>
		/// Created with the components container, unlike the other controls here.
		/// </summary>
		private HintPanelButton btnSelectLanguage;
		private System.Windows.Forms.CheckBox chkShowLangDlg;
		private System.ComponentModel.IContainer components;
		
		#endregion

	}
}
