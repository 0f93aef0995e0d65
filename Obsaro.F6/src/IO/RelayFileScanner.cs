/*
 * Scans one or more folders on a background thread for .psx files, loads each found file with
 * PackagingHelper.GetCatalog and passes the resulting descriptors to a listener. BeginScanFiles
 * captures the parent control's bounds, stops any scan still running, prepares a progress dialog
 * and starts ScanFileThread. That thread first collects file paths, shows progress if there are
 * enough of them, then builds descriptors and notifies the listener on the UI thread through
 * BeginInvoke. m_bKeepScanning is shared between the dialog's stop button and the worker, which
 * checks it between files and folders. GetFileDescriptor separately builds a single descriptor
 * synchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using Obsaro.UI.Shared;
using Obsaro.IO;

namespace Obsaro.F6.IO
{
	/// <summary>Object to scan and return a list of relay test files in a folder (s).<br/>
	/// Scanning is performed asynchronously.</summary>
	public class RelayFileScanner : IFileScanner
	{
		private delegate void NotifyListenerDelegate();
		/// <summary>
		/// Default count of found files above which the progress dialog appears; ProgressThreshold
		/// can override it per instance.
		/// </summary>
		private static readonly int FILE_COUNT_THRESHHOLD = 35;

		IFileScannerListener m_oListener;
		Thread m_oThread;
		Control m_oParentControl;
		Rectangle m_oParentScreenBounds;
		/// <summary>
		/// Keys are found file paths, so each path is kept once; values are the index into
		/// m_cSelectedTypes under which the file was first found.
		/// </summary>
		Dictionary<string, int> m_cFilesFound = new Dictionary<string,int>();
		List<string> m_cVisitedFolders = new List<string>();
		List<IFileDescriptor> m_cDescriptorsFound = new List<IFileDescriptor>();
		int m_icScannedFiles;
		bool m_bIncludeSubfolders;
		bool m_bIsProgressShowing;
		/// <summary>
		/// Set true at the start of each scan; the stop button clears it from the UI thread and the
		/// worker then unwinds at its next check.
		/// </summary>
		bool m_bKeepScanning;
		int m_icProgressThreshold = FILE_COUNT_THRESHHOLD;
		string[] m_asFolder;
		BrowserProgress m_oProgress;
		List<FileTypeInfo> m_cSelectedTypes;

		public int ProgressThreshold { set { m_icProgressThreshold = value; } }

		#region IFileScanner Members

		/// <summary>Begin file scanning in the specified folder</summary>
		/// <param name="oListener">Object that will receive notifications with results</param>
		/// <param name="sStartingFolder">Folder where scanning starts</param>
		/// <param name="bIncludeSubfolders">Whether subfolders will be included in the scan</param>
		/// <param name="cSelectedTypes">The types used for file scanning.</param>
		/// <param name="oParentControl">A window that will own any dialog that is raised during scanning</param>
		public virtual void BeginScanFiles(IFileScannerListener oListener, string sStartingFolder, bool bIncludeSubfolders, 
			List<FileTypeInfo> cSelectedTypes, Control oParentControl)
		{
			BeginScanFiles(oListener, new string[] {sStartingFolder}, bIncludeSubfolders, cSelectedTypes, oParentControl);
		}

		/// <summary>Begin file scanning in the specified folder</summary>
		/// <param name="oListener">Object that will receive notifications with results</param>
		/// <param name="asFolder">An array of folders where scanning starts</param>
		/// <param name="bIncludeSubfolders">Whether subfolders will be included in the scan</param>
		/// <param name="cSelectedTypes">The types used for file scanning.</param>
		/// <param name="oParentControl">A window that will own any dialog that is raised during scanning</param>
		public virtual void BeginScanFiles(IFileScannerListener oListener, string[] asFolder, bool bIncludeSubfolders,
			List<FileTypeInfo> cSelectedTypes, Control oParentControl)
		{
			m_oListener = oListener;
			m_oParentControl = oParentControl;
			// Bounds are read here on the calling thread so the dialog can be positioned later
			// without touching the control from the worker.
			m_oParentScreenBounds = m_oParentControl.Bounds;
			m_oParentScreenBounds.Location = m_oParentControl.PointToScreen(m_oParentScreenBounds.Location);

			// The old worker is aborted and joined before the shared fields are reassigned, so it
			// cannot keep writing into the lists of the new scan.
			if (m_oThread != null && m_oThread.ThreadState != ThreadState.Stopped)
			{
				m_oThread.Abort();
				m_oThread.Join();
			}

			// CreateProgressDialog only builds a dialog when none exists, so the old one is
			// dropped first to get a fresh dialog at the current parent position.
			if (m_oProgress != null)
			{
				HideProgressDialog();
			}

			CreateProgressDialog();
			m_asFolder = asFolder;
			m_cSelectedTypes = cSelectedTypes;
			m_bIncludeSubfolders = bIncludeSubfolders;
			m_oThread = new Thread(ScanFileThread);
			m_oThread.Priority = ThreadPriority.BelowNormal;
			m_oThread.Name = "FileScanner";
			// A background thread does not keep the process alive if the application exits
			// mid-scan.
			m_oThread.IsBackground = true;
			m_oThread.Start();
		}

		public IFileDescriptor GetFileDescriptor(string sPath, int iFileType, object oQualifier)
		{
			return GetFileDescriptor(sPath, iFileType);
		}

		public IFileDescriptor GetFileDescriptor(string sPath, int iFileType)
		{
			// Any read error is written to the console and turned into a null result, so callers
			// treat unreadable and missing files alike.
			try
			{
				return BasicGetFileDescriptor(sPath, iFileType);
			}
			catch (Exception oError)
			{
				Console.WriteLine("*** FileScanner; Error reading file: {0}\n{1}\n{2}", sPath, oError.Message, oError.StackTrace);
			}

			return null;
		}

		private void stopButton_Click(object sender, EventArgs e)
		{
			m_bKeepScanning = false;
		}

		private void NotifyListener()
		{
			// From the worker this reposts itself to the parent's UI thread without waiting. The
			// second argument is false after a complete scan and true after the user pressed stop.
			if (m_oParentControl.InvokeRequired)
			{
				NotifyListenerDelegate oDelegate = NotifyListener;

				IAsyncResult oResult = m_oParentControl.BeginInvoke(oDelegate);
			}
			else
			{
				m_oListener.DataListChanged(m_cDescriptorsFound.ToArray(), !m_bKeepScanning);
			}
		}

		private void ScanFileThread()
		{
			Thread.Sleep(100);

			m_icScannedFiles = 0;
			m_bKeepScanning = true;
			m_cFilesFound.Clear();
			m_cDescriptorsFound.Clear();
			m_cVisitedFolders.Clear();

			CollectFiles(m_asFolder);

			// With the default threshold of 35, a scan finding 36 files shows the dialog and one
			// finding 35 does not.
			if (m_cFilesFound.Count > m_icProgressThreshold)
			{
				ShowProgressDialog();
				m_oProgress.InitializeProgress(m_cFilesFound.Count);
				ShowProgressDialog();
			}

			CollectDescriptors();

			if (m_bIsProgressShowing)
			{
				m_oProgress.ShowHide(false);
				m_bIsProgressShowing = false;
			}

			NotifyListener();
			// Only the path and folder lists are cleared; the descriptor list is left intact
			// because the posted notification may read it later on the UI thread.
			m_cFilesFound.Clear();
			m_cVisitedFolders.Clear();
		}

		private void CollectFiles(string[] asFolder)
		{
			foreach (string sFolder in asFolder)
			{
				CollectFiles(sFolder);
			}
		}

		private void CollectFiles(string sFolder)
		{
			if (!m_bKeepScanning) return;

			for (int i = 0; i < m_cSelectedTypes.Count; i++)
			{
				foreach (string sTemplate in m_cSelectedTypes[i].Templates)
				{
					CollectFiles(sFolder, sTemplate, i);
				}
			}
	
			if (m_bIncludeSubfolders)
			{
				try
				{
					string[] asSubFolders = Directory.GetDirectories(sFolder);

					foreach (string sSubFolder in asSubFolders)
					{
						CollectFiles(sSubFolder);
					}
				}
				catch { }
			}
		}

		private void CollectFiles(string sFolder, string sTemplate, int iFileType)
		{
			if (!m_bKeepScanning) return;

			// The folder is marked visited on the first type and template reached, so later calls
			// for the same folder return here and each file keeps the first type index.
			if (m_cVisitedFolders.Contains(sFolder))
				return;

			m_cVisitedFolders.Add(sFolder);

			try
			{
				string sFileExt = ".PSX";

				// The search pattern is always *.psx, whatever sTemplate holds.
				string[] asPSXFiles = Directory.GetFiles(sFolder, "*.psx");

				foreach (string sFile in asPSXFiles)
				{
					string sExt = Path.GetExtension(sFile).ToUpper();

					// Windows pattern matching can also return longer extensions such as .psxa for
					// a three-letter pattern; the upper-cased exact comparison keeps only .psx in
					// any letter case.
					if (sExt == sFileExt && !m_cFilesFound.ContainsKey(sFile))
						m_cFilesFound.Add(sFile, iFileType);

					if (!m_bKeepScanning) return;
				}
			}
			catch { }
		}

		private void CollectDescriptors()
		{
			if (!m_bKeepScanning) return;

			m_cDescriptorsFound.Clear();
			// The first selected type decides the mode for every file: FileType 0 adds one relay
			// descriptor per catalog, otherwise every plan descriptor in it is added.
			// m_cSelectedTypes must not be empty.
			bool bIsRelay = m_cSelectedTypes[0].FileType == 0;

			foreach (string sFile in m_cFilesFound.Keys)
			{
				if (m_bIsProgressShowing)
					m_oProgress.AdvanceProgress(sFile);

				RelayFileCatalog oRelayFile = PackagingHelper.GetCatalog(sFile);

				// Files whose catalog comes back null are skipped without a stop check.
				if (oRelayFile != null)
				{
					if (bIsRelay)
					{
						m_cDescriptorsFound.Add(oRelayFile.RelayDescriptor);
					}
					else
					{
						foreach (TestPlanDescriptor oDesc in oRelayFile.PlanDescriptors)
						{
							m_cDescriptorsFound.Add(oDesc);
						}
					}

					if (!m_bKeepScanning) return;
				}
			}
		}

		/// <summary>
		/// Type 0 expects a plain file path. Type 1 expects "file%plan" with exactly one '%', so
		/// "a.psx%Plan1" gives file a.psx and plan Plan1. Any other type, split or missing file
		/// gives null.
		/// </summary>
		IFileDescriptor BasicGetFileDescriptor(string sPath, int iFileType)
		{
			if (iFileType == 0)
			{
				if (File.Exists(sPath))
				{
					return new MRUDescriptor(PackagingHelper.GetRelayDescriptor(sPath));
				}
			}
			else if (iFileType == 1)
			{
				string[] asFilter = sPath.Split('%');

				if (asFilter.Length == 2 && File.Exists(asFilter[0]))
				{
					return new MRUDescriptor(PackagingHelper.GetTestPlanDescriptor(asFilter[0], asFilter[1]));
				}
			}

			return null;
		}

		/// <summary>Create a progress dialog (if it doesn't exist)</summary>
		void CreateProgressDialog()
		{
			if (m_oProgress == null)
			{
				m_oProgress = new BrowserProgress();
				m_oProgress.StopButton.Click += new EventHandler(stopButton_Click);
				m_oProgress.HostControl = m_oParentControl;
				Size oSize = m_oProgress.Size;
				Rectangle oBounds = m_oParentScreenBounds;
				// Centres the dialog over the parent; X is clamped at 0 so it cannot start off the
				// left edge, while Y is not clamped.
				oBounds.X = Math.Max(0, m_oParentScreenBounds.Left + (m_oParentScreenBounds.Width - oSize.Width) / 2);
				oBounds.Y = m_oParentScreenBounds.Top + (m_oParentScreenBounds.Height - oSize.Height) / 2;
				m_oProgress.Location = oBounds.Location;
			}
		}

		void ShowProgressDialog()
		{
			if (m_bIsProgressShowing)
				return;

			m_oProgress.ShowHide(true);
			m_bIsProgressShowing = true;
		}

		void HideProgressDialog()
		{
			if (m_oProgress != null)
			{
				m_oProgress.ShowHide(false);
				// Dropping the instance makes the next CreateProgressDialog build a new dialog.
				m_oProgress = null;
			}

			m_bIsProgressShowing = false;
		}

		void AdvanceScanCount(int icFiles)
		{
			m_icScannedFiles += icFiles;

			// Shows the dialog once the running total passes the threshold, then keeps its scan
			// counter updated.
			if (m_icScannedFiles > m_icProgressThreshold)
				ShowProgressDialog();

			if (m_bIsProgressShowing)
				m_oProgress.AdvanceScanProgress(m_icScannedFiles);
		}
		#endregion
	}
}
