/*
 * Keeps a WinForms message loop running while any tracked form is open, and can show a splash
 * image that fades in. Forms passed to AddForm go into one list; when a form other than the splash
 * closes and the list is empty, the optional manager is consulted and the loop ends. The
 * constructor also creates a license file next to the executable if there is none, and static
 * helpers copy a directory tree.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Obsaro.Startup
{
	public class ApplicationStarter : ApplicationContext
	{
		/// <summary>
		/// Null when no image was given or after CloseSplash.
		/// </summary>
		protected SplashForm m_oSplashForm;
		protected IStartupFormManager m_oStartupMgr;
		protected Timer m_oTimer;
		/// <summary>
		/// Holds the open forms registered through AddForm; childForm_Closed removes each one as it
		/// closes.
		/// </summary>
		protected ArrayList m_cForms = new ArrayList();

		public ArrayList Forms
		{
			get { return m_cForms; }
		}


		public ApplicationStarter(Image oSplashImage) : this(oSplashImage, null) { }


		public ApplicationStarter(Image oSplashImage, IStartupFormManager oStartupMgr)
		{
			m_oStartupMgr = oStartupMgr;

			if (oSplashImage != null)
			{
				m_oSplashForm = new SplashForm(oSplashImage);
				// The splash is tracked like any other form, but its own closing never ends the
				// loop.
				AddForm(m_oSplashForm);

				m_oTimer = new Timer();
				m_oTimer.Tick += new EventHandler(fadeInTimer_Tick);
				// Opacity starts at 0 in SplashForm and rises by 0.1 per tick, so full opacity
				// takes roughly ten ticks.
				m_oTimer.Start();
			}

			//  Make sure that this file exists so that DLLs can call
			//  the license manager without error.

			string sLicensePath = Path.Combine(Application.StartupPath, "licensecontext.slf");
			string sLicenseText = "LICENSE_KEY_PLACEHOLDER";

			// An existing file is left untouched.
			if (!File.Exists(sLicensePath))
			{
				try
				{
					using (StreamWriter oWriter = new StreamWriter(sLicensePath))
					{
						oWriter.WriteLine(sLicenseText);
					}
				}
				catch
				{
					// If there are errors, just ignore them and keep going.
				}
			}			
		}

		
		public void AddForm(Form oForm)
		{
			//Prevent brief form flash
			oForm.Visible = false;
			
			m_cForms.Add(oForm);

			oForm.Closed += new EventHandler(childForm_Closed);
			oForm.Visible = true;
		}



		public void RefreshSplash()
		{
			if (m_oSplashForm != null)
			{
				m_oSplashForm.Refresh();
			}
		}


		public void CloseSplash()
		{
			if (m_oSplashForm != null)
			{
				// Stops and disposes the fade timer before the form goes away, so no tick reaches
				// a disposed splash.
				StopTimer();

				m_oSplashForm.Close();
				m_oSplashForm.Dispose();
				m_oSplashForm = null;
			}
		}

		private void fadeInTimer_Tick(object sender, EventArgs e)
		{
			if (m_oSplashForm.Opacity < 1)
			{
				m_oSplashForm.Opacity += 0.1;
			}
			else
			{
				StopTimer();
			}
		}


		private void StopTimer()
		{
			m_oTimer.Stop();
			m_oTimer.Tick -= new EventHandler(fadeInTimer_Tick);
			m_oTimer.Dispose();
		}


		private void childForm_Closed(object oSender, EventArgs e)
		{
			m_cForms.Remove(oSender);
			((Form)oSender).Hide();

			if (oSender != m_oSplashForm && m_cForms.Count == 0)
			{
				if (m_oStartupMgr != null)
				{
					// Any result other than Cancel keeps the application running with no tracked
					// forms; only Cancel goes on to cleanup and exit.
					if (DialogResult.Cancel != m_oStartupMgr.ShowMeatball(true))
					{
						return;
					}
				}

				if (m_oStartupMgr != null)
				{
					m_oStartupMgr.PerformExitCleanup((Form)oSender);
				}
				// Ends this context's message loop, so Application.Run returns.
				ExitThread();
			}
		}
		
		
		public static void CopyFiles(string sSourcePath, string sDestinationPath)
		{
			// Existing destination files are kept.
			CopyFiles(sSourcePath, sDestinationPath, false);
		}
		
		public static void CopyFiles(string sSourcePath, string sDestinationPath, bool bOverwriteIfSourceNewer)
		{
			// Copy all the files in a directory tree to another directory.

			int nBaseDirLength = sSourcePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length + 1;
			foreach (string srcSubFile in Directory.GetFiles(sSourcePath, "*", SearchOption.AllDirectories))
			{
				string destPath = Path.Combine(sDestinationPath, srcSubFile.Substring(nBaseDirLength));
				string destDir = Path.GetDirectoryName(destPath);

				FileInfo destFInfo = new FileInfo(destPath);
				FileInfo srcFInfo = new FileInfo(srcSubFile);

				if (!Directory.Exists(destDir))
				{
					Directory.CreateDirectory(destDir);
				}
				// A missing file is always copied; an existing one is replaced only when
				// overwriting is requested and the source has a later UTC write time.
				if (!File.Exists(destPath) || (bOverwriteIfSourceNewer && (srcFInfo.LastWriteTimeUtc > destFInfo.LastWriteTimeUtc)))
				{
					File.Copy(srcSubFile, destPath, true);
				}
			}
		}
	}
}
