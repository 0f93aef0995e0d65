/*
 * Describes one file for a file list: its full path, a numeric type, an attached model object, and
 * three columns for name, folder and last-write time. GetFilterText and MakeListViewItem produce
 * those columns in the same order as the static column table, and ListColumns returns that table,
 * which subclasses can replace.
 */
namespace Obsaro.IO
{
    using CysaRo.LocalizedStrings;
    using Obsaro.Util;
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class DefaultFileDescriptor : IFileDescriptor
    {
        /// <summary>
        /// One static array is shared by every instance and returned as-is by ColumnInfo and
        /// ListColumns, so changing an element affects every list that uses it.
        /// </summary>
        protected static FileListColumnInfo[] s_aFileListColumnInfo = new FileListColumnInfo[] { new FileListColumnInfo(SR.BrowserColumn_File, 200, false), new FileListColumnInfo(SR.BrowserColumn_Path, 350, false), new FileListColumnInfo(SR.BrowserColumn_Modified, 200, true) };
        protected string m_sFullPath = string.Empty;
        protected int m_iFileType;
        protected object m_oModel;

        /// <summary>
        /// Indexes follow the column table: 0 is the file name, 1 the folder and 2 the last-write
        /// time; any other index gives null.
        /// </summary>
        public virtual string GetFilterText(int ixColumn)
        {
            switch (ixColumn)
            {
                case 0:
                    return Path.GetFileName(this.m_sFullPath);

                case 1:
                    return Path.GetDirectoryName(this.m_sFullPath);

                case 2:
                    return File.GetLastWriteTime(this.FullPath).ToString();
            }
            return null;
        }

        public virtual ListViewItem MakeListViewItem(bool bIsMru)
        {
            return this.MakeListViewItem(string.Empty, bIsMru);
        }

        /// <summary>
        /// Name and folder are each passed through IOUtils.SubtractPath with sPathRelativeTo, which
        /// is the empty string when called from the other overload. Tag holds this descriptor so a
        /// selected row leads back to it, and the tooltip keeps the untrimmed full path.
        /// </summary>
        public virtual ListViewItem MakeListViewItem(string sPathRelativeTo, bool bIsMru)
        {
            string sValue = Path.GetFileName(this.m_sFullPath);
            string path = Path.GetDirectoryName(this.m_sFullPath);
            sValue = IOUtils.SubtractPath(sValue, sPathRelativeTo);
            path = IOUtils.SubtractPath(path, sPathRelativeTo);
            DateTime lastWriteTime = File.GetLastWriteTime(this.FullPath);
            return new ListViewItem(new string[] { sValue, path, lastWriteTime.ToString() }) { Tag = this, ToolTipText = this.m_sFullPath };
        }

        // Properties
        public static FileListColumnInfo[] ColumnInfo
        {
            get
            {
                return s_aFileListColumnInfo;
            }
        }

        public int FileType
        {
            get
            {
                return this.m_iFileType;
            }
            set
            {
                this.m_iFileType = value;
            }
        }

        public string FullPath
        {
            get
            {
                return this.m_sFullPath;
            }
            set
            {
                this.m_sFullPath = value;
            }
        }

        /// <summary>
        /// IsFile and IsValid are fixed at true here and are virtual so that subclasses can decide
        /// per file.
        /// </summary>
        public virtual bool IsFile
        {
            get
            {
                return true;
            }
        }

        public virtual bool IsValid
        {
            get
            {
                return true;
            }
        }

        public virtual FileListColumnInfo[] ListColumns
        {
            get
            {
                return s_aFileListColumnInfo;
            }
        }

        public object Model
        {
            get
            {
                return this.m_oModel;
            }
            set
            {
                this.m_oModel = value;
            }
        }
    }
}
