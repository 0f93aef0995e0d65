/*
 * Wraps another file descriptor so it can appear in a most-recently-used list. Path, validity and
 * file type are read straight from the wrapped descriptor. When asked for an MRU row,
 * MakeListViewItem pulls names, counts and dates from a relay or test plan descriptor into six
 * cells in the same order as the shared column array. Otherwise it lets the wrapped descriptor
 * build its own row. Code that receives a list item's Tag can call GetInnerFileDescriptor to reach
 * the wrapped descriptor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Obsaro.F6.IO;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Obsaro.IO;

namespace Obsaro.F6.IO
{
    /// <summary>
    /// Encapsulates one Most Recently Used file - essentially a decoration of the
    /// other info.
    /// </summary>
    public class MRUDescriptor : IFileDescriptor
    {
        #region Member variables

        /// <summary>
        /// Every delegating member dereferences this, so the wrapper needs a non-null inner
        /// descriptor.
        /// </summary>
        private IFileDescriptor m_oInnerDescriptor;

        #region FileListColumnInfo

        /// <summary>
        /// The column order matches the six cells MakeListViewItem fills: name, file, location,
        /// count, last modified, last run. ColumnsInfo and ListColumns both return this single
        /// shared array.
        /// </summary>
        private static FileListColumnInfo[] s_aFileListColumnInfo = new FileListColumnInfo[] {

            new FileListColumnInfo (
                SR.MRUBrowserColumn_Name, 175, false),
            new FileListColumnInfo (
                SR.MRUBrowserColumn_File, 175, false),
            new FileListColumnInfo (
                SR.MRUBrowserColumn_RelayLocation, 250, false),
            new FileListColumnInfo (
                SR.MRUBrowserColumn_Count, 100, false),
            new FileListColumnInfo (
                SR.MRUBrowserColumn_Mod, 150, true),
            new FileListColumnInfo(
                SR.MRUBrowserColumn_LastRun, 150, true)
        };

        #endregion // FileListColumnInfo

        #endregion //Member variables

        #region Properties

        /// <summary>
        /// Special handling to support different column info for list items.
        /// </summary>
        public static FileListColumnInfo[] ColumnsInfo
        {
            get
            {
                return s_aFileListColumnInfo;
            }
        }

        public IFileDescriptor InnerDescriptor
        {
            get { return m_oInnerDescriptor; }
        }

        /// <summary>
        /// Special handling to support different column info for list items.
        /// </summary>
        public FileListColumnInfo[] ListColumns
        {
            get
            {
                return s_aFileListColumnInfo;
            }
        }

        #endregion // Properties

        #region Construction

        /// <summary>
        /// Ctor
        /// </summary>
        private MRUDescriptor()
        {
        }

        public string FullPath 
        {
            get 
            { 
                return m_oInnerDescriptor.FullPath; 
            }
            set
            {
                // The path always comes from the inner descriptor, so assigning one is rejected.
                throw new NotSupportedException();
            }
        }

        public bool IsValid 
        { 
            get 
            { 
                return m_oInnerDescriptor.IsValid; 
            } 
        }
        

        public bool IsFile 
        { 
            get 
            { 
                return m_oInnerDescriptor.IsFile; 
            } 
        }
        

        public int FileType 
        {
            get
            {
                return m_oInnerDescriptor.FileType;
            }
            // Assigned values are discarded; the getter keeps reporting the inner file type.
            set
            {
            }
        }

        #endregion // Construction





        #region Methods

        /// <summary>
        /// Ctor
        /// </summary>
        public MRUDescriptor(IFileDescriptor oDescriptor)
        {
            m_oInnerDescriptor = oDescriptor;
        }

        public ListViewItem MakeListViewItem(bool bIsMru)
        {
            return MakeListViewItem(string.Empty, bIsMru);
        }



        public ListViewItem MakeListViewItem(string sPathRelativeTo, bool bIsMru)
        {
            // Outside the MRU list the wrapper adds nothing, and the inner descriptor builds its
            // own item with the same relative path.
            if (!bIsMru)
            {
                return m_oInnerDescriptor.MakeListViewItem(sPathRelativeTo, false);
            }

            #region Fill display info

            string sName, sFile, sRelay, sLocation, sToolTipText;
            int icTestOrPlanCount;
            DateTime dtLastMod, dtLastRun;

            // For a relay file, the name cell shows the relay, the file cell shows the file name
            // taken from FullPath, and the count cell shows its plan count.
            if (m_oInnerDescriptor is RelayDescriptor)
            {
                RelayDescriptor oInnerDescriptor = (RelayDescriptor)m_oInnerDescriptor;

                sName = oInnerDescriptor.Relay;
                sFile = Path.GetFileName(oInnerDescriptor.FullPath);
                sRelay = oInnerDescriptor.Relay;
                sLocation = oInnerDescriptor.Location;
                icTestOrPlanCount = oInnerDescriptor.PlanCount;
                sToolTipText = oInnerDescriptor.FullPath;
                dtLastMod = oInnerDescriptor.ChangeInfo.DateModified_utc;
                dtLastRun = oInnerDescriptor.DateLastRun_utc;
            }
            else if (m_oInnerDescriptor is TestPlanDescriptor)
            {
                // A test plan uses PackagePath for both the file cell and the tooltip, and fills
                // the count cell with its test count.
                TestPlanDescriptor oInnerDescriptor = (TestPlanDescriptor)m_oInnerDescriptor;

                sName = oInnerDescriptor.Name;
                sFile = Path.GetFileName(oInnerDescriptor.PackagePath);
                sRelay = oInnerDescriptor.Relay;
                sLocation = oInnerDescriptor.Location;
                icTestOrPlanCount = oInnerDescriptor.TestCount;
                sToolTipText = oInnerDescriptor.PackagePath;
                dtLastMod = oInnerDescriptor.ChangeInfo.DateModified_utc;
                dtLastRun = oInnerDescriptor.DateLastRun_utc;
            }
            else
            {
                // Any other inner type yields a placeholder item with one text, no further cells
                // and no Tag.
                return new ListViewItem("??");
            }

            #endregion // Fill display info
            // Both dates are formatted down to seconds, finer than the base class's minute option.
            var sLastMod = DateHelper.GetTimestampString(dtLastMod, ETimestampFormat.DateTimeSeconds);
            var sLastRun = DateHelper.GetTimestampString(dtLastRun, ETimestampFormat.DateTimeSeconds);

            ListViewItem oListViewItem = new ListViewItem ( new string[] { 
                sName, 
                sFile,
                sLocation, 
                icTestOrPlanCount.ToString(),
                sLastMod,
                sLastRun
            } );
            // The Tag holds the wrapper, not the inner descriptor; GetInnerFileDescriptor recovers
            // the inner one.
            oListViewItem.Tag = this;

            // Validity comes from the inner descriptor. Invalid entries are greyed and get a
            // generic tooltip in place of the relay, location and path text, which is the only
            // place sRelay is used.
            if (IsValid)
                oListViewItem.ToolTipText = SR.FileBrowserRelay_TT(sRelay, sLocation,sToolTipText);
            else 
            {
                oListViewItem.ToolTipText = CysaRo.LocalizedStrings.SR.BrowserFileInvalid;
                oListViewItem.ForeColor   = Color.Gray;
            }

            return oListViewItem;
        }

        public string GetFilterText(int ixColumn)
        {
            // No column supplies filter text for MRU entries.
            return null;
        }

        /// <summary>
        /// Returns the decorated descriptor if the given one is an MRU descriptor, otherwise the given one.
        /// </summary>
        public static IFileDescriptor GetInnerFileDescriptor(IFileDescriptor oFileDescriptor)
        {
            // Only one level is unwrapped, so an MRU descriptor that wraps another MRU descriptor
            // returns that inner wrapper.
            if (oFileDescriptor is MRUDescriptor)
            {
                oFileDescriptor = ((MRUDescriptor)oFileDescriptor).InnerDescriptor;
            }
            return oFileDescriptor;
        }

        #endregion // Methods
    }
}
