/*
 * The application-level singleton: it sets up shared session preferences, picks the UI language,
 * shows the startup launcher dialog and runs the message loop over the open main forms. Its
 * private constructor gives one SessionF6Preferences object to TabPanelBase, PlotModel and
 * TestPlanBase, so a change made through SessionPreferences reaches all three. Start builds the
 * ApplicationStarter that holds the form list, shows the launcher, and enters Application.Run only
 * on OK. New main forms are created in the launcher's Closed handler according to the chosen file
 * type. Members that read the form list need a full, non-lightweight Start to have run first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Resources;
using System.Reflection;
using Microsoft.Win32;

using Obsaro.Startup;
using Obsaro.UI.Shared;
using Obsaro.IO;
using Obsaro.Plotting.Model;
using Obsaro.Preferences;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.F6.UI;
using Obsaro.TransWin.Shared;
using Obsaro.TransWin.StateSimulation;
using Obsaro.TransWin.Playback;
using Obsaro.TransWin.Recording;
using Obsaro.UI.Grid;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;		

namespace Obsaro.TransWin
{
	public class TransWin : IStartupFormManager
	{
		private TransWinMeatball m_oMeatball = null;
		/// <summary>
		/// Built the first time the type is used, which runs the private constructor. Static
		/// members reach instance state only through this field.
		/// </summary>
		private static TransWin s_oThisInstance = new TransWin();
		private ApplicationStarter m_oStarter;
		/// <summary>
		/// Stays null until DefaultDataFolder is first read, which fills it.
		/// </summary>
		private string m_sDefaultDataFolder;

		/// <summary>
		/// The normal and hover colours and their shades, passed to every launcher dialog that is
		/// created.
		/// </summary>
		private static Color s_oNormalColor = Color.FromArgb(118, 161, 204);
		private static Color s_oNormalShadeColor = Color.FromArgb(200, 216, 240);
		private static Color s_oHoverColor = Color.FromArgb(248, 203, 80);
		private static Color s_oHoverShadeColor = Color.FromArgb(248, 225, 160);
        /// <summary>
        /// Value names under the per-user application registry key. SetValue stores the bool true
        /// as the text "True", which bool.Parse reads back.
        /// </summary>
        public static string SUPPRESS_LANGUAGE_DIALOG_KEY = "SuppressLanguageDialog";
        public static string LANGUAGE_CULTURE_KEY = "LanguageCulture";

		/// <summary>
		/// On the first read this builds the path and creates the folder; later reads return the
		/// cached path without checking that the folder still exists.
		/// </summary>
		public static string DefaultDataFolder
		{
			get
			{
				if (s_oThisInstance.m_sDefaultDataFolder == null)
				{
                    s_oThisInstance.InitDefaultDataFolder();
				}

				return s_oThisInstance.m_sDefaultDataFolder;
			}
		}

        /// <summary>
        /// Returns whatever PlotModel.PlotPreferences holds now; the constructor set it to the
        /// shared object.
        /// </summary>
        public static SessionPreferences SessionPreferences
        {
            get { return PlotModel.PlotPreferences; }
        }

        public static TransWin SingletonInstance
        {
            get
            {
                return s_oThisInstance;
            }
        }

		/// <summary>
		/// Needs Start to have built the starter; before that, m_oStarter is null.
		/// </summary>
		public int FormsCount
		{
			get { return this.m_oStarter.Forms.Count; }
		}

		private TransWin() : base()
		{
            // This one object is placed into three static slots, so they all share the same
            // settings.
            SessionF6Preferences oSessionPrefs = new SessionF6Preferences();
			oSessionPrefs.LineFrequency = Obsaro.Infrastructure.ELineFrequency.Hertz60;
			oSessionPrefs.EnableSignalGenerator = false;
			oSessionPrefs.EnableSwing = false;
			TabPanelBase.SessionPreferences = oSessionPrefs;
			PlotModel.PlotPreferences = oSessionPrefs;
			TestPlanBase.SessionF6Preferences = oSessionPrefs;

			BoundGrid.FormulasEnabled = false;
			// TransWin keeps its tests' notes as RTF (the notes panels read and write them so, and the
			// plan files carry them so); the model's default form is Docx.
			Relay.NotesSerializationMode = ENotesRepresentation.RTF;
			Relay.NotesDeserializationMode = ENotesRepresentation.RTF;
		}

		/// <summary>
		/// Returns false only when the user cancels the language dialog, and then the culture is
		/// left as it was. For example, with a stored suppress flag of true and bForceDialog false,
		/// no dialog is shown and the stored culture (default "en") is applied.
		/// </summary>
		public static bool SetupLocale(bool bForceDialog)
		{
            RegistryKey oLocalMachine = Application.UserAppDataRegistry;
            // bool.Parse accepts only true or false text, in any letter case, so any other stored
            // value throws here.
            string sSuppressDialog = (string)oLocalMachine.GetValue(SUPPRESS_LANGUAGE_DIALOG_KEY, "false");
            bool bSuppressDialog = bool.Parse(sSuppressDialog);
            string sCultureName = (string)oLocalMachine.GetValue(LANGUAGE_CULTURE_KEY, "en");

            if (!bSuppressDialog || bForceDialog)
            {
                PolyglotLanguageSelectionDialog oLanguageDialog =
                    new PolyglotLanguageSelectionDialog(bSuppressDialog, new PolyglotLanguageSelectionDialog.ELanguage[] {
                        PolyglotLanguageSelectionDialog.ELanguage.English, 
                        PolyglotLanguageSelectionDialog.ELanguage.French, 
                        PolyglotLanguageSelectionDialog.ELanguage.Spanish,
                        PolyglotLanguageSelectionDialog.ELanguage.Japanese
                    });

                DialogResult oResult = oLanguageDialog.ShowDialog();
                if (oResult == DialogResult.Cancel)
                {
                    return false;
                }

                sCultureName = oLanguageDialog.SelectedCulture;
                oLocalMachine.SetValue(LANGUAGE_CULTURE_KEY, sCultureName);

                if (oLanguageDialog.SuppressLocaleStartupDialog)
                {
                    // This method never writes false back, so after this only a forced call shows
                    // the dialog again.
                    oLocalMachine.SetValue(SUPPRESS_LANGUAGE_DIALOG_KEY, true);
                }

                oLanguageDialog.Dispose();
            }
            
            // The comparison is an exact match with "en-US", so the default "en" also takes this
            // branch and gets 44-pixel-high buttons.
            if (sCultureName != "en-US")
            {
                // NOTE : We show the other languages in many cases with more than one row of text
                // on a button, which means we need to elongate the size of the ClosePanel.
                HintPanelButton.DefaultButtonSize = new Size(HintPanelButton.DefaultButtonSize.Width, 44);
            }
            // CultureInfo throws for an unknown name. Only the calling thread's UI culture
            // changes, which affects resource lookups but not number or date formatting.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(sCultureName);
            return true;
		}

		/// <summary>
		/// A lightweight start does nothing and leaves m_oStarter null.
		/// </summary>
		public void Start(bool bLightweight)
		{
            if (bLightweight)
            {
                return;
            }

			ResourceManager r = new ResourceManager("Obsaro.TransWin.Transwin", Assembly.GetExecutingAssembly());
			Image oImage = (Image)r.GetObject("SplashBackground");

			m_oStarter = new ApplicationStarter(oImage, this);

			// The launcher is shown while the splash is still up; the splash is closed afterwards
			// whatever the result.
			DialogResult oDialogResult = ShowMeatball(false);

			m_oStarter.CloseSplash();

			try
			{
				// Only OK enters the message loop. An exception that escapes the loop is logged at
				// Debug level with its message only, and Start then returns normally.
				if (oDialogResult == DialogResult.OK)
				{
					Application.Run(m_oStarter);
				}
			}
			catch (Exception oException)
			{
				ILog oLog = LogManager.GetLogger("Obituary");
				oLog.Debug(oException.Message);
			}
		}

		/// <summary>
		/// Returns null for any file type outside the three cases.
		/// </summary>
		public TransWinMainFormBase CreateForm(EFileType eType, bool bInitialLoad)
		{
            TransWinMainFormBase oForm = null;

			switch (eType)
			{
				case EFileType.Playback:
                    oForm = new Obsaro.TransWin.Playback.MainForm(bInitialLoad);
					break;
				case EFileType.StateSimul:
					oForm = new Obsaro.TransWin.StateSimulation.MainForm(bInitialLoad);
					break;
				case EFileType.Recording:
					oForm = new Obsaro.TransWin.Recording.MainForm(bInitialLoad);
					break;
			}

			return oForm;
		}

		public void AddForm(TransWinMainFormBase oForm)
		{
			this.m_oStarter.AddForm(oForm);
		}

		public void RemoveForm(TransWinMainFormBase oForm)
		{
			this.m_oStarter.Forms.Remove(oForm);
		}

		/// <summary>
		/// Scans the forms in list order and returns the first whose dispatcher matches, or null if
		/// none does.
		/// </summary>
		public TransWinMainFormBase FindLoadedFile(DefaultFileDescriptor oFile)
		{
			foreach (TransWinMainFormBase oForm in m_oStarter.Forms)
			{
				if (oForm.TWDispatcher.MatchesFile(oFile))
				{
					return oForm;
				}
			}

			return null;
		}

		/// <summary>
		/// Builds a new list on each read. Forms with no current file are skipped, so the count can
		/// be smaller than FormsCount.
		/// </summary>
		public List<string> CurrentOpenFiles
		{
			get
			{
				List<string> oOpenFiles = new List<string>();

				foreach (TransWinMainFormBase oForm in m_oStarter.Forms)
				{
					IFileDescriptor d = oForm.TWDispatcher.CurrentFileDescriptor;
					if (d != null)
					{
						oOpenFiles.Add(d.FullPath);
					}
				}

				return oOpenFiles;
			}
		}

		/// <summary>
		/// A static method that reaches the starter through the singleton; every open form gets the
		/// same descriptor.
		/// </summary>
		public static void UpdateMRU(DefaultFileDescriptor oFile)
		{
			foreach (TransWinMainFormBase oForm in TransWin.SingletonInstance.m_oStarter.Forms)
			{
				oForm.UpdateMRU(oFile);
			}
		}

		public void SavePreferences()
		{
			TransWin.SessionPreferences.SaveAllRegistrySettings(true);
		}

		private void InitDefaultDataFolder()
		{
			// The path becomes the Personal folder, then the company name, then "TransWin", then
			// the localized folder name. CreateDirectory also creates any missing parent folders.
			string sMyDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			sMyDocumentsPath = Path.Combine(sMyDocumentsPath, Application.CompanyName);
			sMyDocumentsPath = Path.Combine(sMyDocumentsPath, "TransWin");

			m_sDefaultDataFolder = Path.Combine(sMyDocumentsPath, LocalizedStrings.SR.TransWin_DataFolder);
			if (!Directory.Exists(m_sDefaultDataFolder))
			{
				Directory.CreateDirectory(m_sDefaultDataFolder);
			}
		}

		/// <summary>
		/// When called after the last form closes, this returns Cancel without showing anything
		/// unless either preference is on. Any result other than a first Cancel under
		/// AlwaysConfirmExit returns at once. That first Cancel opens ConfirmExit: OK ends with
		/// Cancel, and any other answer shows the launcher again, where a second Cancel returns
		/// without asking again.
		/// </summary>
		public DialogResult ShowMeatball(bool bIsLastFormClosed)
		{
			if (bIsLastFormClosed && !TransWin.SessionPreferences.ShowMeatballOnLastFormClose && !TransWin.SessionPreferences.AlwaysConfirmExit)
			{
				return DialogResult.Cancel;
			}

			bool bFirst = true;
			DialogResult dlgResult;
			do
			{
				// A fresh dialog is built on each pass because the previous one is disposed. Its
				// Closed handler adds the chosen form before ShowDialog returns.
				m_oMeatball = new TransWinMeatball(
					TWLib.Localizer,
					TransWin.s_oNormalColor, TransWin.s_oNormalShadeColor, TransWin.s_oHoverColor, TransWin.s_oHoverShadeColor);
				m_oMeatball.Closed += new EventHandler(meatball_Closed);

				dlgResult = m_oMeatball.ShowDialog();

				m_oMeatball.Dispose();

				if (bIsLastFormClosed && dlgResult == DialogResult.Cancel && TransWin.SessionPreferences.AlwaysConfirmExit)
				{
					if (!bFirst)
					{
						return dlgResult;
					}
					
					bFirst = false;
				}
				else
				{
					return dlgResult;
				}
			} while (DialogResult.OK != this.ConfirmExit());

			return DialogResult.Cancel;
		}

		private DialogResult ConfirmExit()
		{
			ConfirmExitDialog oDialog = new ConfirmExitDialog();
			oDialog.AlwaysConfirmExit = TransWin.SessionPreferences.AlwaysConfirmExit;
			DialogResult oDialogResult = oDialog.ShowDialog(m_oStarter.MainForm);
			// The checkbox state is copied back, so unticking it stops confirmations on later
			// calls.
			TransWin.SessionPreferences.AlwaysConfirmExit = oDialog.AlwaysConfirmExit;
			oDialog.Dispose();

			return oDialogResult;
		}

		public void PerformExitCleanup(Form oLastForm)
		{
			// The last form must be a MainFormBase whose dispatcher is an F6Dispatcher; any other
			// type makes this cast throw.
			F6Dispatcher oF6Dispatcher = (F6Dispatcher)((MainFormBase)oLastForm).Dispatcher;
			
			if (oF6Dispatcher.HasVerifiedInstrument)
			{
				// Shutdown commands are sent only when an instrument was verified and
				// re-initialization succeeds.
				if (oF6Dispatcher.InitializeInstrument(false))
				{
					// This call sets DC bias to 0 volts.  Needed so that when user unplugs from PCPT, unit is
					// back in a safe state since outputs won't otherwise shut off w/o communications.
					oF6Dispatcher.SetBatteryVoltage(0);
					oF6Dispatcher.StopInstrument();
				}
			}
		}

		private void meatball_Closed(object sender, EventArgs e)
		{
			// Reads the result and the selection from the field, which still refers to the closing
			// dialog. This runs inside ShowDialog, before ShowMeatball disposes that dialog.
			if (m_oMeatball.DialogResult == DialogResult.OK)
			{
				// NOTE : For lack of a convenient way to get it passed in an EventHandler method.
				this.AddForm(this.CreateForm(m_oMeatball.Selection, true));
			}
		}
	}
}
