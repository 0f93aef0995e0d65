/*
 * Describes one entry in a file list as eight text fields plus an object test ID, and turns it
 * into a Windows Forms list view row. MakeListViewItem lays the eight fields out as subitems in
 * the same order as the static column table, tags the row with the descriptor itself and builds a
 * tooltip. MatchesFilter picks a field by that same column index and tests it for a substring. The
 * column table, the subitem array and the filter switch therefore have to stay in one order, or
 * filtering a column will test a different field than the one shown.
 */
using System;
using System.Windows.Forms;

using CysaRo.LocalizedStrings;

namespace Obsaro.IO
{
    public class EVROVIAWebFileDescriptor : IFileDescriptor
    {
        /// <summary>
        /// Starts at 2 for every instance; only the FileType setter or a derived class changes it.
        /// </summary>
        protected int    m_iFileType       = 2;
        protected string m_sFullPath       = string.Empty;
        protected string m_sFileDesc       = string.Empty;
        /// <summary>
        /// Held only for callers; neither the list row nor the filter reads it.
        /// </summary>
        private   object m_oTestID         = null;
        private   string m_sLocation       = string.Empty;
        private   string m_sType           = string.Empty;
        private   string m_sManufacturer   = string.Empty;
        private   string m_sModelNumber    = string.Empty;
        private   string m_sSerialNumber   = string.Empty;
        private   string m_sSpecialID      = string.Empty;
        private   string m_sTestType       = string.Empty;
        private   string m_sTimestamp      = string.Empty;

        public bool IsFile
        {
            get { return true; }
        }
        public int FileType
        {
            get { return m_iFileType; }
            set { m_iFileType = value; }
        }
        public string FullPath
        {
            get { return m_sFullPath; }
            set { m_sFullPath = value; }
        }
        public string FileDescrition
        {
            get { return m_sFileDesc; }
            set { m_sFileDesc = value; }
        }
        public object TestID
        {
            get { return m_oTestID; }
            set { m_oTestID = value; }
        }
        public string Location
        {
            get { return m_sLocation; }
            set { m_sLocation = value; }
        }
        public string Type
        {
            get { return m_sType; }
            set { m_sType = value; }
        }
        public string Manufacturer
        {
            get { return m_sManufacturer; }
            set { m_sManufacturer = value; }
        }
        public string ModelNumber
        {
            get { return m_sModelNumber; }
            set { m_sModelNumber = value; }
        }
        public string SerialNumber
        {
            get { return m_sSerialNumber; }
            set { m_sSerialNumber = value; }
        }
        public string SpecialID
        {
            get { return m_sSpecialID; }
            set { m_sSpecialID = value; }
        }
        public string TestType
        {
            get { return m_sTestType; }
            set { m_sTestType = value; }
        }
        public string Timestamp
        {
            get { return m_sTimestamp; }
            set { m_sTimestamp = value; }
        }
        /// <summary>
        /// Returns the one static array that AllColumns also returns, so every instance shares it
        /// and changing an element changes it for all.
        /// </summary>
        public FileListColumnInfo[] ListColumns
        {
            get { return s_aFileListColumnInfo; }
        }
        public static FileListColumnInfo[] AllColumns
        {
            get { return s_aFileListColumnInfo; }
        }
        /// <summary>
        /// Hands off to the one-argument overload, so the result is the same whatever path is
        /// given.
        /// </summary>
        public virtual ListViewItem MakeListViewItem(string sPathRelativeTo, bool bIsMru)
        {
            return MakeListViewItem(bIsMru);
        }
        public virtual ListViewItem MakeListViewItem(bool bIsMru)
        {
            // Index 0 becomes the row's main text and the rest its subitems, in column-table
            // order: Location, SpecialID, Type, Manufacturer, Model, Serial, Test, Timestamp.
            ListViewItem oItem = new ListViewItem(new string[] {
                    m_sLocation,
                    m_sSpecialID,
                    m_sType,
                    m_sManufacturer,
                    m_sModelNumber, 
                    m_sSerialNumber,
                    m_sTestType,
                    m_sTimestamp });
            // The tag lets code that holds a selected row get back to its descriptor.
            oItem.Tag = this;
            // Fields are joined by single spaces, e.g. manufacturer "ABC", serial "123", special
            // ID "S1" give "ABC 123 S1"; an empty field leaves two spaces together.
            oItem.ToolTipText = string.Format("{0} {1} {2}",
                new object[] { m_sManufacturer, m_sSerialNumber, m_sSpecialID });
            return oItem;
        }

        public EVROVIAWebFileDescriptor()
        {
        }

        /// <summary>
        /// An index outside 0 to 7 leaves the field value empty, so it then matches only an empty
        /// search text. An empty search text matches any field, because every string contains the
        /// empty string. A null search text throws.
        /// </summary>
        public bool MatchesFilter(int ixColumn, string sMatchValue, bool bMatchCase)
        {
            string sColVal = string.Empty;

            switch (ixColumn)
            {
                case 0:     sColVal = m_sLocation;      break;
                case 1:     sColVal = m_sSpecialID;     break;
                case 2:     sColVal = m_sType;          break;
                case 3:     sColVal = m_sManufacturer;  break;
                case 4:     sColVal = m_sModelNumber;   break;
                case 5:     sColVal = m_sSerialNumber;  break;
                case 6:     sColVal = m_sTestType;      break;
                case 7:     sColVal = m_sTimestamp;     break;
            }

            string sTarget = sColVal;
            string sSearch = sMatchValue;
            // Both sides are upper-cased with the current culture, so "ser" matches "Serial":
            // "SER" is found in "SERIAL".
            if (!bMatchCase)
            {
                sTarget = sTarget.ToUpper();
                sSearch = sSearch.ToUpper();
            }

            // Equal text returns at once; otherwise any occurrence of the search text inside the
            // field counts as a match.
            if (sTarget == sSearch)
                return true;

            return sTarget.Contains(sSearch);
        }


        /// <summary>
        /// The position of each entry here is the column index that MakeListViewItem and
        /// MatchesFilter use; only the Timestamp entry passes true as the third argument.
        /// </summary>
        protected static FileListColumnInfo[] s_aFileListColumnInfo = new FileListColumnInfo[]
            {
                new FileListColumnInfo(SR.EvroviaWebColumn_Location, 180, false),
                new FileListColumnInfo(SR.EvroviaWebColumn_SpecID,   180, false),
                new FileListColumnInfo(SR.EvroviaWebColumn_Type,     180, false),
                new FileListColumnInfo(SR.EvroviaWebColumn_Manufacturer, 110, false),
                new FileListColumnInfo(SR.EvroviaWebColumn_Model,    100, false),
                new FileListColumnInfo(SR.EvroviaWebColumn_Serial,   180, false),
                new FileListColumnInfo(SR.EvroviaWebColumn_Test,     100, false),
                new FileListColumnInfo(SR.EvroviaWebColumn_Timestamp,150, true ),
            };
   
    }
}
