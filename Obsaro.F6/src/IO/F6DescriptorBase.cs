/*
 * Holds run, compliance and due dates, a regulatory category code, a formula error count and
 * change info for a file descriptor. Each date lives in one field that is exposed both as a
 * DateTime and as an XML attribute string converted through DateHelper. Derived classes also get
 * timestamp formatting helpers and a column builder that merges base grid columns with picklist
 * columns read from the static SessionF6Preferences metadata, which must be assigned before that
 * builder runs.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using Obsaro.F6.Model;
using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.F6.Preferences;
using System.Linq;
using Obsaro.Metadata;
using System.Collections.Generic;
using System.ComponentModel;
using Obsaro.IO;

namespace Obsaro.F6.IO
{
    /// <summary>
    /// Summarizes data for an .rdb (relay database) or .rtp (relay test plan) file.
    /// </summary>
    public class F6DescriptorBase
    {
        #region Variables

        /// <summary>
        /// Starts as an empty ChangeInfo, so callers get a non-null object unless the setter
        /// assigns null.
        /// </summary>
        protected ChangeInfo m_oChangeInfo = new ChangeInfo();

        // Since last version of code that saves an RDB or RTP:
        protected DateTime m_dtDateLastAnyRun_utc;
        protected DateTime m_dtDateLastCompliantRun_utc;
        protected DateTime m_dtLastCompliantSessionDate_utc;
        protected DateTime m_dtTestDue_utc;

        // Number of formula errors
        protected int m_icFormulaErrors = 0;

        #endregion // Variables

        #region Properties

        /// <summary>
        /// Session preferences, which contain custom Nameplate info.
        /// </summary>
        public static SessionF6Preferences SessionF6Preferences
        {
            get;
            set;
        }

        /// <summary>
        /// Whether this is a valid set of info.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each date uses this pairing. XmlSerializer reads and writes the string property as an
        /// attribute, while the matching DateTime property is XmlIgnore so the date is stored once.
        /// Both share one field, so setting either changes the other.
        /// </summary>
        [XmlAttribute("date-last-any-run")]
        public string XML_DateLastRunString
        {
            get { return DateHelper.DateToXMLString(m_dtDateLastAnyRun_utc); }
            set { m_dtDateLastAnyRun_utc = DateHelper.XMLStringToDate(value); }
        }

        [XmlIgnore]
        public DateTime DateLastRun_utc
        {
            get { return m_dtDateLastAnyRun_utc; }
            set { m_dtDateLastAnyRun_utc = value; }
        }

        [XmlAttribute("date-last-compliant-run")]
        public string XML_DateLastCompliantRunString
        {
            get { return DateHelper.DateToXMLString(m_dtDateLastCompliantRun_utc); }
            set { m_dtDateLastCompliantRun_utc = DateHelper.XMLStringToDate(value); }
        }

        [XmlIgnore]
        public DateTime DateLastCompliantRun_utc
        {
            get { return m_dtDateLastCompliantRun_utc; }
            set { m_dtDateLastCompliantRun_utc = value; }
        }

        [XmlAttribute("date-last-compliant-session")]
        public string XML_LastCompliantSessionDateString
        {
            get { return DateHelper.DateToXMLString(m_dtLastCompliantSessionDate_utc); }
            set { m_dtLastCompliantSessionDate_utc = DateHelper.XMLStringToDate(value); }
        }

        [XmlIgnore]
        public DateTime LastCompliantSessionDateUtc
        {
            get { return m_dtLastCompliantSessionDate_utc; }
            set { m_dtLastCompliantSessionDate_utc = value; }
        }


        [XmlAttribute("next-test-due")]
        public string XML_TestDueString
        {
            get { return DateHelper.DateToXMLString(m_dtTestDue_utc); }
            set { m_dtTestDue_utc = DateHelper.XMLStringToDate(value); }
        }

        [XmlIgnore]
        public DateTime TestDue_utc
        {
            get { return m_dtTestDue_utc; }
            set { m_dtTestDue_utc = value; }
        }

        /// <summary>
        /// Regulatory category picklist code
        /// </summary>
        [XmlAttribute("regulatory-category")]
        public string RegulatoryCategoryCode
        {
            get;
            set;
        }

        /// <summary>
        /// Number of formula errors.
        /// </summary>
        [XmlAttribute("formula-error-count")]
        [DefaultValue(0)]
        public int FormulaErrorCount
        {
            // With DefaultValue(0), XmlSerializer omits formula-error-count when the count is
            // zero, and a missing attribute leaves the field at its initial 0.
            get { return m_icFormulaErrors; }
            set { m_icFormulaErrors = value; }
        }

        /// <summary>
        /// Information about who created and modified this descriptor info and when.
        /// </summary>
        [XmlElement("change-info")]
        public ChangeInfo ChangeInfo
        {
            get { return m_oChangeInfo; }
            set { m_oChangeInfo = value; }
        }

        /// <summary>
        /// The getter returns null, so XmlSerializer never writes date-last-run. When a file
        /// carries that attribute, it is parsed into the same field as date-last-any-run.
        /// </summary>
        [XmlAttribute("date-last-run")]
        public string XML_OBS_DateLastRunString
        {
            get { return null; }
            set { m_dtDateLastAnyRun_utc = DateHelper.XMLStringToDate(value); }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// A true bIncludeHHMM selects minutes precision and false selects date-only; the text
        /// itself comes from DateHelper.
        /// </summary>
        protected string GetTimestampString(DateTime oTimestamp, bool bIncludeHHMM)
        {
            return DateHelper.GetTimestampString(oTimestamp, bIncludeHHMM ? ETimestampFormat.DateTimeMinutes : ETimestampFormat.DateOnly);
        }

        /// <summary>
        /// A null timestamp is passed on as DateTime.MinValue, so the result is whatever DateHelper
        /// produces for that value.
        /// </summary>
        protected string GetTimestampString(DateTime? oTimestamp, bool bIncludeHHMM)
        {
            return GetTimestampString(oTimestamp ?? DateTime.MinValue, bIncludeHHMM);
        }

        /// <summary>
        /// Builds the grid column info out of base columns and the custom Nameplate fields in the session metadata.
        /// </summary>
        protected static FileListColumnInfo[] AddCustomNameplateColumns(FileListColumnInfo[] aoBaseColumns)
        {
            // The custom picklists follow the base columns.
            return AddCustomNameplateColumns(aoBaseColumns, -1, true);
        }

        /// <summary>
        /// Builds a new array from the base columns before ixPos, then the qualifying picklist
        /// columns, then the remaining base columns; aoBaseColumns is not modified.
        /// </summary>
        protected static FileListColumnInfo[] AddCustomNameplateColumns(FileListColumnInfo[] aoBaseColumns, int ixPos, bool bCustomOnly)
        {
            List<FileListColumnInfo> colColumns = new List<FileListColumnInfo>();
            // A negative ixPos counts back from the end. With 5 base columns, -1 becomes 5, so
            // picklists follow all of them, and -2 becomes 4, so they go before the last one.
            // After this step ixPos must lie between 0 and the length, or the loops index out of
            // range.
            if (ixPos < 0) ixPos += (aoBaseColumns.Length + 1);
            for (int i = 0; i < ixPos; i++)
            {
                colColumns.Add(aoBaseColumns[i]);
            }

            // Only picklists with a non-empty Container other than ProtectedApparatus, in any
            // letter case, qualify, taken in GridColumn order.
            foreach (var oPicklist in from p in SessionF6Preferences.F6Metadata.PickLists.Values
                                      where !String.IsNullOrEmpty(p.Container) &&
                                            !p.Container.EqualsIgnoreCase("ProtectedApparatus")
                                      orderby p.GridColumn
                                      select p)
            {
                // When bCustomOnly is false, every qualifying picklist is considered, not only
                // custom ones.
                if (!bCustomOnly || oPicklist.IsCustom)
                {
                    // Skip it if a matching column already exists.
                    if (aoBaseColumns.Count(n => n.PicklistCode == oPicklist.Code) == 0 &&
                        aoBaseColumns.Count(n => n.Text == oPicklist.Name) == 0
                    )
                    {
                        // A picklist is skipped if any base column already carries its code or
                        // shows its name. Otherwise it gets a column 100 wide tagged with its
                        // code.
                        colColumns.Add(new FileListColumnInfo(oPicklist.Name, 100, oPicklist.Code));
                    }
                }
            }

            for (int i = ixPos; i < aoBaseColumns.Length; i++)
            {
                colColumns.Add(aoBaseColumns[i]);
            }
            return colColumns.ToArray();
        }

        #endregion // Methods
    }
}
