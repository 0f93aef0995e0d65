/*
 * Finds files of the selected types under one or more folders on a background thread and hands
 * descriptors for them to a listener on the UI thread. BeginScanFiles stops any earlier scan,
 * prepares a progress dialog and starts ScanFilesThread. That thread gathers matching paths with
 * CollectFiles, builds descriptors with ReadFiles, then reports through NotifyListener. The thread
 * and the UI share m_bKillScanner, which the dialog's stop button sets and which is polled between
 * files and folders, as well as the found-file and descriptor collections that each new scan
 * clears before use.
 */
namespace Obsaro.IO
{
    using Obsaro.FormulaEngine;
    using CysaRo.LocalizedStrings;
    using Obsaro.UI.Shared;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Design;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;

    public class DefaultFileScanner : IFileScanner
    {
        /// <summary>
        /// Default for m_icProgressThreshold: a scan shows its progress dialog only when it has
        /// found more files than this (0x23).
        /// </summary>
        private static readonly int FILE_COUNT_THRESHHOLD = 0x23;
        private IFileScannerListener m_oListener;
        /// <summary>
        /// Maps each full path to the first FileTypeInfo whose template matched it; a path matched
        /// again by a later type keeps its first entry.
        /// </summary>
        protected Dictionary<string, FileTypeInfo> m_cFilesFound = new Dictionary<string, FileTypeInfo>();
        private Thread m_oThread;
        private Control m_oParentControl;
        private Rectangle m_oParentScreenBounds;
        private string[] m_asFolder;
        protected List<FileTypeInfo> m_cSelectedTypeInfos;
        /// <summary>
        /// Folder and template pairs already searched, as judged by VisitedFolder equality, so
        /// overlapping roots do not search the same folder twice for one template.
        /// </summary>
        protected List<VisitedFolder> m_cVisitedFolders = new List<VisitedFolder>();
        protected bool m_bIncludeSubfolders;
        private bool m_bIsProgressShowing;
        protected bool m_bKillScanner;
        private BrowserProgress m_oProgress;
        private List<IFileDescriptor> m_cDescriptorsFound = new List<IFileDescriptor>();
        /// <summary>
        /// Set through ProgressThreshold and read once per scan, after collection finishes.
        /// </summary>
        private int m_icProgressThreshold = FILE_COUNT_THRESHHOLD;

        private delegate void NotifyListenerDelegate();

        public virtual void BeginScanFiles(IFileScannerListener oListener, string sFolder, bool bIncludeSubfolders, List<FileTypeInfo> cSelectedTypes, Control oParentControl)
        {
            this.BeginScanFiles(oListener, new string[] { sFolder }, bIncludeSubfolders, cSelectedTypes, oParentControl);
        }

        /// <summary>
        /// oParentControl must be non-null, since its Bounds, PointToScreen, InvokeRequired and
        /// BeginInvoke are all used. Its bounds are turned into screen coordinates before
        /// CreateProgressDialog reads them to centre the dialog.
        /// </summary>
        public virtual void BeginScanFiles(IFileScannerListener oListener, string[] asFolder, bool bIncludeSubfolders, List<FileTypeInfo> cSelectedTypes, Control oParentControl)
        {
            this.m_oListener = oListener;
            this.m_oParentControl = oParentControl;
            this.m_oParentScreenBounds = this.m_oParentControl.Bounds;
            this.m_oParentScreenBounds.Location = this.m_oParentControl.PointToScreen(this.m_oParentScreenBounds.Location);
            // A running scan is aborted and joined before its progress dialog is dropped and the
            // shared collections are reused, so it never reads a dropped dialog and two threads
            // never fill the collections at once.
            if ((this.m_oThread != null) && (this.m_oThread.ThreadState != System.Threading.ThreadState.Stopped))
            {
                this.m_oThread.Abort();
                this.m_oThread.Join();
            }
            if ((this.m_oProgress != null) && this.m_oProgress.Visible)
            {
                this.HideProgressDialog();
            }
            // A dialog is built only when none is held. One hidden by HideProgressDialog was
            // dropped, so a new one is created, but a dialog that was never shown is reused at its
            // old position.
            this.CreateProgressDialog();
            this.m_asFolder = asFolder;
            this.m_cSelectedTypeInfos = cSelectedTypes;
            this.m_bIncludeSubfolders = bIncludeSubfolders;
            // The flag is reset before the thread starts, so a stop pressed during the previous
            // scan does not end this one at once.
            this.m_bKillScanner = false;
            this.m_oThread = new Thread(new ThreadStart(this.ScanFilesThread));
            this.m_oThread.Priority = ThreadPriority.BelowNormal;
            this.m_oThread.Name = "FileBrowserScanner";
            // The thread runs in the background so an unfinished scan does not keep the process
            // alive, and it copies the UI culture so that localized text built on it matches the
            // UI.
            this.m_oThread.IsBackground = true;
            this.m_oThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
            this.m_oThread.Start();
        }

        /// <summary>
        /// Searches one folder with every template of every selected type, then, when subfolders
        /// are included, recurses depth-first into each child; a folder that cannot be listed is
        /// skipped by the empty catch.
        /// </summary>
        protected void CollectFiles(string sFolder)
        {
            if (!this.m_bKillScanner)
            {
                for (int i = 0; i < this.m_cSelectedTypeInfos.Count; i++)
                {
                    foreach (string sTemplate in this.m_cSelectedTypeInfos[i].Templates)
                    {
                        this.CollectFiles(sFolder, sTemplate, this.m_cSelectedTypeInfos[i]);
                        if (this.m_bKillScanner)
                        {
                            return;
                        }
                    }
                }
                if (this.m_bIncludeSubfolders && !this.m_bKillScanner)
                {
                    try
                    {
                        foreach (string sSubfolder in System.IO.Directory.GetDirectories(sFolder))
                        {
                            this.CollectFiles(sSubfolder);
                            if (this.m_bKillScanner)
                            {
                                return;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void CollectFiles(string[] asFolder)
        {
            foreach (string sFolder in asFolder)
            {
                this.CollectFiles(sFolder);
            }
        }

        protected void CollectFiles(string sFolder, string sTemplate, FileTypeInfo oFileInfo)
        {
            if (!this.m_bKillScanner)
            {
                VisitedFolder item = new VisitedFolder(sFolder, sTemplate);
                if (!this.m_cVisitedFolders.Contains(item))
                {
                    this.m_cVisitedFolders.Add(item);
                    try
                    {
                        // Template "*.xml" gives ".XML"; Directory.GetFiles with a three-letter
                        // extension pattern also returns names such as "a.xmlx", and the suffix
                        // test below drops them. An empty template makes Substring throw, and the
                        // catch absorbs that.
                        string sUpperExtension = sTemplate.Substring(1).ToUpper();
                        foreach (string sFile in System.IO.Directory.GetFiles(sFolder, sTemplate))
                        {
                            if (sFile.ToUpper().EndsWith(sUpperExtension) && !this.m_cFilesFound.ContainsKey(sFile))
                            {
                                this.m_cFilesFound.Add(sFile, oFileInfo);
                            }
                            if (this.m_bKillScanner)
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void CreateProgressDialog()
        {
            if (this.m_oProgress == null)
            {
                this.m_oProgress = new BrowserProgress();
                this.m_oProgress.StopButton.Click += new EventHandler(this.stopButton_Click);
                this.m_oProgress.HostControl = this.m_oParentControl;
                Size size = this.m_oProgress.Size;
                Rectangle rectangle = this.m_oParentScreenBounds;
                // Centres the dialog on the parent's screen bounds: a parent at (100, 50) sized
                // 400×300 and a dialog of 200×100 give (200, 150). Only X is clamped at 0, so Y
                // can come out negative.
                rectangle.X = Math.Max(0, this.m_oParentScreenBounds.Left + ((this.m_oParentScreenBounds.Width - size.Width) / 2));
                rectangle.Y = this.m_oParentScreenBounds.Top + ((this.m_oParentScreenBounds.Height - size.Height) / 2);
                this.m_oProgress.Location = rectangle.Location;
            }
        }

        /// <summary>
        /// Returns null when the file no longer exists or BasicGetFileDescriptor throws; the error
        /// goes only to the console, so the file drops out of the results.
        /// </summary>
        public IFileDescriptor GetFileDescriptor(string sPath, int iTemplateFileType)
        {
            IFileDescriptor descriptor = null;
            if (System.IO.File.Exists(sPath))
            {
                try
                {
                    descriptor = this.BasicGetFileDescriptor(sPath, iTemplateFileType);
                }
                catch (Exception exception)
                {
                    Console.WriteLine("**** FileBrowserScanner; Error reading file: " + sPath + "  " + exception.Message);
                    Console.WriteLine(exception.StackTrace);
                }
            }
            return descriptor;
        }

        /// <summary>
        /// The qualifier is ignored, so both overloads give the same result.
        /// </summary>
        public IFileDescriptor GetFileDescriptor(string sPath, int iTemplateFileType, object oQualifier)
        {
            return this.GetFileDescriptor(sPath, iTemplateFileType);
        }

        /// <summary>
        /// Drops the reference as well as hiding the dialog, so the next scan builds a new one.
        /// </summary>
        private void HideProgressDialog()
        {
            if (this.m_oProgress != null)
            {
                this.m_oProgress.ShowHide(false);
                this.m_oProgress = null;
            }
            this.m_bIsProgressShowing = false;
        }

        /// <summary>
        /// From the scan thread it re-queues itself on the parent's UI thread with BeginInvoke, so
        /// the listener always runs on the UI thread and the scan thread does not wait. The
        /// listener gets an array copy of the descriptors and the stop flag, and only then is the
        /// shared list cleared.
        /// </summary>
        private void NotifyListener()
        {
            if (this.m_oParentControl.InvokeRequired)
            {
                this.m_oParentControl.BeginInvoke(new NotifyListenerDelegate(this.NotifyListener));
            }
            else
            {
                this.m_oListener.DataListChanged(this.m_cDescriptorsFound.ToArray(), this.m_bKillScanner);
                this.m_cDescriptorsFound.Clear();
            }
        }

        /// <summary>
        /// A descriptor is kept only if its FileType is among the selected types, so an override of
        /// BasicGetFileDescriptor can reject a file by returning another type or null. Progress
        /// advances per file only while the dialog is showing.
        /// </summary>
        private void ReadFiles()
        {
            if (!this.m_bKillScanner)
            {
                List<int> cSelectedFileTypes = new List<int>();
                foreach (FileTypeInfo info in this.m_cSelectedTypeInfos)
                {
                    cSelectedFileTypes.Add(info.FileType);
                }
                foreach (string sFile in this.m_cFilesFound.Keys)
                {
                    if (this.m_bIsProgressShowing)
                    {
                        this.m_oProgress.AdvanceProgress(sFile);
                    }
                    int fileType = this.m_cFilesFound[sFile].FileType;
                    IFileDescriptor fileDescriptor = this.GetFileDescriptor(sFile, fileType);
                    if ((fileDescriptor != null) && cSelectedFileTypes.Contains(fileDescriptor.FileType))
                    {
                        this.m_cDescriptorsFound.Add(fileDescriptor);
                    }
                    if (this.m_bKillScanner)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// These clears run on the scan thread at start, after BeginScanFiles has joined any
        /// earlier thread.
        /// </summary>
        private void ScanFilesThread()
        {
            Thread.Sleep(0);
            this.m_cDescriptorsFound.Clear();
            this.m_cVisitedFolders.Clear();
            this.m_cFilesFound.Clear();
            this.CollectFiles(this.m_asFolder);
            // A stopped scan skips reading but still notifies the listener below, with the stop
            // flag set and a list that is empty if collection was cut short or partial if reading
            // was.
            if (!this.m_bKillScanner)
            {
                if (this.m_cFilesFound.Count > this.m_icProgressThreshold)
                {
                    this.ShowProgressDialog();
                    this.m_oProgress.InitializeProgress(this.m_cFilesFound.Count);
                    this.ShowProgressDialog();
                }
                this.ReadFiles();
            }
            if (this.m_bIsProgressShowing)
            {
                this.HideProgressDialog();
            }
            this.NotifyListener();
            // Only the intermediate collections are cleared here; m_cDescriptorsFound is cleared
            // by NotifyListener after the UI thread has taken its copy.
            this.m_cVisitedFolders.Clear();
            this.m_cFilesFound.Clear();
        }

        private void ShowProgressDialog()
        {
            if (!this.m_bIsProgressShowing)
            {
                this.m_oProgress.ShowHide(true);
                this.m_bIsProgressShowing = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread; the scan sees the flag only at its checks between files and
        /// folders, so it ends at the next check rather than at once.
        /// </summary>
        private void stopButton_Click(object sender, EventArgs e)
        {
            this.m_bKillScanner = true;
        }

        /// <summary>
        /// Override point for reading a file; the default builds a descriptor from the path and
        /// template type without opening the file.
        /// </summary>
        protected virtual IFileDescriptor BasicGetFileDescriptor(string sFilePath, int iTemplateFileType)
        {
            return new DefaultFileDescriptor { FileType = iTemplateFileType, FullPath = sFilePath };
        }

        // Properties
        public int ProgressThreshold
        {
            // Takes effect when the next scan compares its file count against the threshold.
            set
            {
                this.m_icProgressThreshold = value;
            }
        }
    }
}
