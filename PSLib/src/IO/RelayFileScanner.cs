/*
 * Scans one or more folders on a background thread for files of the selected types, builds a relay
 * descriptor for each, and passes the list to a listener on the UI thread. BeginScanFiles stores
 * the inputs and starts ScanFileThread. That thread collects paths first, shows a progress dialog
 * only when more files than the threshold are found, then builds descriptors. The stop button on
 * the UI thread and the worker share m_bKeepScanning, and every loop checks it, so a stop ends the
 * scan early but the listener is still notified.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.IO;
using Obsaro.PSLib.UI;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.IO
{
public class RelayFileScanner : IFileScanner
	{
public RelayFileScanner()
		{
		}

/// <summary>
/// Write-only. A scan shows progress only when the collected file count is above this value, which
/// defaults to 35.
/// </summary>
public int ProgressThreshold
		{
			set
			{
				this.m_icProgressThreshold = value;
			}
		}

		/// <summary>
		/// When called from the worker thread, it posts itself to the parent control's UI thread
		/// with BeginInvoke and returns. The listener then gets a snapshot array and a flag that is
		/// true when the scan was stopped.
		/// </summary>
		private void NotifyListener()
		{
			if (this.m_oParentControl.InvokeRequired)
			{
				this.m_oParentControl.BeginInvoke(new RelayFileScanner.NotifyListenerDelegate(this.NotifyListener));
				return;
			}
			this.m_oListener.DataListChanged(this.m_cDescriptorsFound.ToArray(), !this.m_bKeepScanning);
		}

		public virtual void BeginScanFiles(IFileScannerListener oListener, string sStartingFolder, bool bIncludeSubfolders, List<FileTypeInfo> cSelectedTypes, Control oParentControl)
		{
			this.BeginScanFiles(oListener, new string[]
			{
				sStartingFolder
			}, bIncludeSubfolders, cSelectedTypes, oParentControl);
		}

		/// <summary>
		/// The parent's bounds are converted to screen coordinates so the progress dialog can be
		/// centered on it. An earlier scan that is still running is aborted and joined before the
		/// shared collections are reused. A visible dialog is hidden and discarded, so a new one is
		/// placed for the new parent.
		/// </summary>
		public virtual void BeginScanFiles(IFileScannerListener oListener, string[] asFolder, bool bIncludeSubfolders, List<FileTypeInfo> cSelectedTypes, Control oParentControl)
		{
			this.m_oListener = oListener;
			this.m_oParentControl = oParentControl;
			this.m_oParentScreenBounds = this.m_oParentControl.Bounds;
			this.m_oParentScreenBounds.Location = this.m_oParentControl.PointToScreen(this.m_oParentScreenBounds.Location);
			if (this.m_oThread != null && this.m_oThread.ThreadState != ThreadState.Stopped)
			{
				this.m_oThread.Abort();
				this.m_oThread.Join();
			}
			if (this.m_oProgress != null && this.m_oProgress.Visible)
			{
				this.HideProgressDialog();
			}
			this.CreateProgressDialog();
			this.m_asFolder = asFolder;
			this.m_cSelectedTypes = cSelectedTypes;
			this.m_bIncludeSubfolders = bIncludeSubfolders;
			this.m_oThread = new Thread(new ThreadStart(this.ScanFileThread));
			this.m_oThread.Priority = ThreadPriority.BelowNormal;
			this.m_oThread.Name = "FileScanner";
			this.m_oThread.IsBackground = true;
			// The worker thread takes the caller's UI culture, so localized text it produces
			// matches the UI.
			this.m_oThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
			this.m_oThread.Start();
		}

		/// <summary>
		/// The qualifier is ignored.
		/// </summary>
		public IFileDescriptor GetFileDescriptor(string sPath, int iFileType, object oQualifier)
		{
			return this.GetFileDescriptor(sPath, iFileType);
		}

		/// <summary>
		/// Any exception while reading is written to the console and turned into null, so one bad
		/// file does not stop the caller.
		/// </summary>
		public IFileDescriptor GetFileDescriptor(string sPath, int iFileType)
		{
			IFileDescriptor result;
			try
			{
				result = this.BasicGetFileDescriptor(sPath, iFileType);
			}
			catch (Exception ex)
			{
				Console.Out.WriteLine("*** FileScanner; Error reading file: {0}\n{1}\n{2}", new object[]
				{
					sPath,
					ex.Message,
					ex.StackTrace
				});
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Runs on the UI thread; the worker sees the cleared flag at its next check.
		/// </summary>
		private void stopButton_Click(object sender, EventArgs e)
		{
			this.m_bKeepScanning = false;
		}

		/// <summary>
		/// Counters and collections live on the instance, so they are reset before each scan. The
		/// guard in ShowProgressDialog makes its second call a no-op.
		/// </summary>
		private void ScanFileThread()
		{
			Thread.Sleep(100);
			this.m_icScannedFiles = 0;
			this.m_bKeepScanning = true;
			this.m_cFilesFound.Clear();
			this.m_cDescriptorsFound.Clear();
			this.m_cVisitedFolders.Clear();
			this.CollectFiles(this.m_asFolder);
			if (this.m_cFilesFound.Count > this.m_icProgressThreshold)
			{
				this.ShowProgressDialog();
				this.m_oProgress.InitializeProgress(this.m_cFilesFound.Count);
				this.ShowProgressDialog();
			}
			this.CollectDescriptors();
			if (this.m_bIsProgressShowing)
			{
				this.m_oProgress.ShowHide(false);
				this.m_bIsProgressShowing = false;
			}
			this.NotifyListener();
			this.m_cFilesFound.Clear();
			this.m_cVisitedFolders.Clear();
		}

		private void CollectFiles(string[] asFolder)
		{
			foreach (string sFolder in asFolder)
			{
				this.CollectFiles(sFolder);
			}
		}

		/// <summary>
		/// Each folder is visited at most once, compared by exact string, so a folder listed twice
		/// or reached again through recursion is skipped. Errors while listing subfolders are
		/// swallowed, and that branch is left unscanned.
		/// </summary>
		private void CollectFiles(string sFolder)
		{
			if (!this.m_bKeepScanning)
			{
				return;
			}
			if (this.m_cVisitedFolders.Contains(sFolder))
			{
				return;
			}
			this.m_cVisitedFolders.Add(sFolder);
			foreach (FileTypeInfo fileTypeInfo in this.m_cSelectedTypes)
			{
				foreach (string sTemplate in fileTypeInfo.Templates)
				{
					this.CollectFiles(sFolder, sTemplate, fileTypeInfo.FileType);
				}
			}
			if (this.m_bIncludeSubfolders)
			{
				try
				{
					foreach (string sSubfolder in Directory.GetDirectories(sFolder))
					{
						this.CollectFiles(sSubfolder);
					}
				}
				catch
				{
				}
			}
		}

		private void CollectFiles(string sFolder, string sTemplate, int iFileType)
		{
			if (!this.m_bKeepScanning)
			{
				return;
			}
			try
			{
				// The template without its first character is the expected extension; for example,
				// "*.rly" gives ".RLY". Comparing it with each file's actual extension drops files
				// that the search pattern also matches with a longer extension, such as ".rlyx".
				string sExtension = sTemplate.Substring(1).ToUpper();
				foreach (string sFile in Directory.GetFiles(sFolder, sTemplate))
				{
					// The dictionary keeps one entry per path, with the file type of the first
					// template that found it.
					if (Path.GetExtension(sFile).ToUpper() == sExtension && !this.m_cFilesFound.ContainsKey(sFile))
					{
						this.m_cFilesFound.Add(sFile, iFileType);
					}
					if (!this.m_bKeepScanning)
					{
						return;
					}
				}
			}
			catch
			{
			}
		}

		protected virtual void CollectDescriptors()
		{
			if (!this.m_bKeepScanning)
			{
				return;
			}
			this.m_cDescriptorsFound.Clear();
			foreach (string sPath in this.m_cFilesFound.Keys)
			{
				if (this.m_bIsProgressShowing)
				{
					this.m_oProgress.AdvanceProgress(sPath);
				}
				// A file that cannot be read as a relay still gets an invalid descriptor, so it
				// appears in the result.
				RelayDescriptor relayDescriptor = PackagingHelper.GetRelayDescriptor(sPath);
				if (relayDescriptor == null)
				{
					relayDescriptor = RelayFileCatalog.MakeInvalidRelayDescriptor(sPath);
				}
				// With neither product flag set, every descriptor is kept. The electrician product
				// keeps only batteries, and the field test product keeps only descriptors that are
				// not batteries.
				bool flag3 = !ProtSuite.IsBelravelElectricianProduct && !ProtSuite.IsBelravelFieldTestProduct;
				if (flag3)
				{
					this.m_cDescriptorsFound.Add(relayDescriptor);
				}
				else
				{
					flag3 = ((ProtSuite.IsBelravelElectricianProduct && relayDescriptor.IsBattery) || (ProtSuite.IsBelravelFieldTestProduct && !relayDescriptor.IsBattery));
					if (flag3)
					{
						this.m_cDescriptorsFound.Add(relayDescriptor);
					}
				}
				if (!this.m_bKeepScanning)
				{
					return;
				}
			}
		}

		protected virtual IFileDescriptor BasicGetFileDescriptor(string sPath, int iFileType)
		{
			IFileDescriptor result;
			// Only file type 0 for an existing file gets a descriptor; other types and missing
			// files yield null.
			if (iFileType == 0 && File.Exists(sPath))
			{
				result = new MRUDescriptor(PackagingHelper.GetRelayDescriptor(sPath));
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Created once and reused until HideProgressDialog drops it. The dialog is centered on the
		/// parent's screen bounds. For example, Left 100, Width 800 and a dialog 400 wide give X =
		/// 100 + 200 = 300. X is kept at 0 or more, but Y is not clamped.
		/// </summary>
		private void CreateProgressDialog()
		{
			if (this.m_oProgress == null)
			{
				this.m_oProgress = new BrowserProgress();
				this.m_oProgress.StopButton.Click += this.stopButton_Click;
				this.m_oProgress.HostControl = this.m_oParentControl;
				Size size = this.m_oProgress.Size;
				Rectangle bounds = this.m_oParentScreenBounds;
				bounds.X = Math.Max(0, this.m_oParentScreenBounds.Left + (this.m_oParentScreenBounds.Width - size.Width) / 2);
				bounds.Y = this.m_oParentScreenBounds.Top + (this.m_oParentScreenBounds.Height - size.Height) / 2;
				this.m_oProgress.Location = bounds.Location;
			}
		}

		private void ShowProgressDialog()
		{
			if (!this.m_bIsProgressShowing)
			{
				this.m_oProgress.ShowHide(true);
				this.m_bIsProgressShowing = true;
			}
		}

		private void HideProgressDialog()
		{
			if (this.m_oProgress != null)
			{
				this.m_oProgress.ShowHide(false);
				this.m_oProgress = null;
			}
			this.m_bIsProgressShowing = false;
		}

		private void AdvanceScanCount(int icFiles)
		{
			this.m_icScannedFiles += icFiles;
			if (this.m_icScannedFiles > this.m_icProgressThreshold)
			{
				this.ShowProgressDialog();
			}
			if (this.m_bIsProgressShowing)
			{
				this.m_oProgress.AdvanceScanProgress(this.m_icScannedFiles);
			}
		}

		private IFileScannerListener m_oListener;

		private Thread m_oThread;

		private Control m_oParentControl;

		private Rectangle m_oParentScreenBounds;

		protected int m_icScannedFiles;

		protected bool m_bIncludeSubfolders;

		protected bool m_bIsProgressShowing;

		protected bool m_bKeepScanning;

		protected int m_icProgressThreshold = RelayFileScanner.FILE_COUNT_THRESHHOLD;

		protected Dictionary<string, int> m_cFilesFound = new Dictionary<string, int>();

		protected List<string> m_cVisitedFolders = new List<string>();

		protected List<IFileDescriptor> m_cDescriptorsFound = new List<IFileDescriptor>();

		private string[] m_asFolder;

		protected BrowserProgress m_oProgress;

		protected List<FileTypeInfo> m_cSelectedTypes;

		private static readonly int FILE_COUNT_THRESHHOLD = 35;

		private delegate void NotifyListenerDelegate();

	}
}
