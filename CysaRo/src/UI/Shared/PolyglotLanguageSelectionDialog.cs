using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Start-up choice of the user interface language, one radio button per offered language, each
	/// named in its own language. OK keeps the choice in SelectedCulture.
	/// </summary>
	public class PolyglotLanguageSelectionDialog : Form
	{
		public enum ELanguage
		{
			English,
			French,
			Spanish,
			Japanese,
			Italian,
			Portuguese,
			Portuguese_Brazil,
			English_US = English
		}

		private static readonly string[] s_asCultures = { "en-US", "fr-FR", "es-ES", "ja-JP", "it-IT", "pt-PT", "pt-BR" };
		private static readonly string[] s_asNames = { "English", "Fran\u00e7ais", "Espa\u00f1ol", "\u65e5\u672c\u8a9e", "Italiano", "Portugu\u00eas", "Portugu\u00eas (Brasil)" };

		private readonly ELanguage[] m_aeLanguages;
		private readonly RadioButton[] m_aoRadios;
		private readonly CheckBox m_chkShowDialog = new CheckBox();
		private readonly Button m_btnOK = new Button();
		private readonly Button m_btnCancel = new Button();

		public PolyglotLanguageSelectionDialog(bool bSuppressDialog, ELanguage[] aeLanguages)
		{
			m_aeLanguages = aeLanguages;
			Text = CysaRo.LocalizedStrings.SR.PrefLanguage_SelectLanguage;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;

			GroupBox grpLanguage = new GroupBox();
			grpLanguage.Text = CysaRo.LocalizedStrings.SR.PrefLanguage_Language;
			grpLanguage.SetBounds(12, 12, 276, 30 + 26 * aeLanguages.Length);
			m_aoRadios = new RadioButton[aeLanguages.Length];
			for (int i = 0; i < aeLanguages.Length; i++)
			{
				m_aoRadios[i] = new RadioButton();
				m_aoRadios[i].Text = s_asNames[(int)aeLanguages[i]];
				m_aoRadios[i].SetBounds(16, 22 + 26 * i, 240, 22);
				m_aoRadios[i].Checked = (i == 0);
				grpLanguage.Controls.Add(m_aoRadios[i]);
			}

			int iTop = grpLanguage.Bottom + 8;
			m_chkShowDialog.Text = CysaRo.LocalizedStrings.SR.PrefLanguage_ShowDialogStartup;
			m_chkShowDialog.Checked = !bSuppressDialog;
			m_chkShowDialog.SetBounds(12, iTop, 276, 22);

			m_btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
			m_btnOK.DialogResult = DialogResult.OK;
			m_btnOK.SetBounds(132, iTop + 32, 75, 25);
			m_btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
			m_btnCancel.DialogResult = DialogResult.Cancel;
			m_btnCancel.SetBounds(213, iTop + 32, 75, 25);

			ClientSize = new Size(300, iTop + 68);
			Controls.AddRange(new Control[] { grpLanguage, m_chkShowDialog, m_btnOK, m_btnCancel });
			AcceptButton = m_btnOK;
			CancelButton = m_btnCancel;
		}

		/// <summary>
		/// Culture name of the checked language, such as "fr-FR".
		/// </summary>
		public string SelectedCulture
		{
			get
			{
				for (int i = 0; i < m_aoRadios.Length; i++)
				{
					if (m_aoRadios[i].Checked)
						return s_asCultures[(int)m_aeLanguages[i]];
				}
				return s_asCultures[(int)m_aeLanguages[0]];
			}
		}

		/// <summary>
		/// True when the user unticked "show this dialog at start-up".
		/// </summary>
		public bool SuppressLocaleStartupDialog
		{
			get { return !m_chkShowDialog.Checked; }
		}
	}
}
