using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Preferences;
using Obsaro.UI.Shared;
using SRShared = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The general preferences of the session: whether exit is always confirmed, whether the
	/// function selector shows when the last window closes, and the language (chosen now, and
	/// whether the choice is offered at start-up).
	/// </summary>
	public class GeneralPreferencesPanel : PSLeafPanelBase
	{
		private CheckBox cbAlwaysConfirmExit;
		private GroupBox grpLastWindow;
		private CheckBox cbShowMeatball;
		private GroupBox grpLanguage;
		private Button btnSelectLanguage;
		private CheckBox chkShowLangDlg;
		private Label lblLanguageFootnote;

		public GeneralPreferencesPanel()
		{
			InitializeComponent();
			InitializeLiterals();

			cbAlwaysConfirmExit.CheckedChanged += new EventHandler(cbAlwaysConfirmExit_CheckedChanged);
			cbShowMeatball.CheckedChanged += new EventHandler(cbShowMeatball_CheckedChanged);
			// Click, not CheckedChanged, so the registry is written only when the user toggles the box.
			chkShowLangDlg.Click += new EventHandler(chkShowLangDlg_Click);
			btnSelectLanguage.Click += new EventHandler(btnSelectLanguage_Click);
		}

		private void InitializeComponent()
		{
			cbAlwaysConfirmExit = new CheckBox { Location = new Point(24, 16), Size = new Size(420, 28) };
			grpLastWindow = new GroupBox { Location = new Point(24, 56), Size = new Size(420, 64), ForeColor = Color.DarkBlue };
			cbShowMeatball = new CheckBox { Location = new Point(16, 26), Size = new Size(390, 24) };
			grpLastWindow.Controls.Add(cbShowMeatball);
			grpLanguage = new GroupBox { Location = new Point(24, 132), Size = new Size(420, 130), ForeColor = Color.DarkBlue };
			btnSelectLanguage = new Button { Location = new Point(16, 26), Size = new Size(180, 30) };
			chkShowLangDlg = new CheckBox { Location = new Point(16, 64), Size = new Size(390, 24) };
			lblLanguageFootnote = new Label { Location = new Point(16, 96), Size = new Size(390, 26), ForeColor = Color.DarkRed };
			grpLanguage.Controls.AddRange(new Control[] { btnSelectLanguage, chkShowLangDlg, lblLanguageFootnote });
			BackColor = Color.AliceBlue;
			ForeColor = Color.DarkBlue;
			Controls.AddRange(new Control[] { cbAlwaysConfirmExit, grpLastWindow, grpLanguage });
			Name = "GeneralPreferencesPanel";
			Size = new Size(480, 280);
		}

		private void InitializeLiterals()
		{
			cbAlwaysConfirmExit.Text = SR.PrefGen_AlwaysConfirmExit;
			grpLastWindow.Text = SR.PrefGen_LastWindow;
			cbShowMeatball.Text = SR.PrefGen_ShowMeatball;
			grpLanguage.Text = SR.PrefGen_Language;
			btnSelectLanguage.Text = SR.PrefGen_SelectLanguage;
			chkShowLangDlg.Text = SRShared.PrefLanguage_ShowDialogStartup;
			lblLanguageFootnote.Text = SR.PrefGen_LanguageFootnote;
		}

		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
			NeedsResync = true;
		}

		protected override void ResyncToModel()
		{
			cbAlwaysConfirmExit.Checked = TabPanelBase.SessionPreferences.AlwaysConfirmExit;
			cbShowMeatball.Checked = TabPanelBase.SessionPreferences.ShowMeatballOnLastFormClose;
			// The registry keeps whether the selector is suppressed, as the text of a bool.
			bool bSuppress = Boolean.Parse((string) Application.UserAppDataRegistry.GetValue(ProtSuite.SUPPRESS_LANGUAGE_DIALOG_KEY, "false"));
			chkShowLangDlg.Checked = !bSuppress;
		}

		private void cbAlwaysConfirmExit_CheckedChanged(object sender, EventArgs e)
		{
			TabPanelBase.SessionPreferences.AlwaysConfirmExit = cbAlwaysConfirmExit.Checked;
		}

		private void cbShowMeatball_CheckedChanged(object sender, EventArgs e)
		{
			TabPanelBase.SessionPreferences.ShowMeatballOnLastFormClose = cbShowMeatball.Checked;
		}

		private void chkShowLangDlg_Click(object sender, EventArgs e)
		{
			Application.UserAppDataRegistry.SetValue(ProtSuite.SUPPRESS_LANGUAGE_DIALOG_KEY, !chkShowLangDlg.Checked);
		}

		private void btnSelectLanguage_Click(object sender, EventArgs e)
		{
			// The new language takes effect at the next start.
			if (ProtSuite.SetupLocale(true))
				MessageBox.Show(TopLevelControl, SR.PrefGen_LanguageFootnote, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			ResyncToModel();
		}
	}
}
