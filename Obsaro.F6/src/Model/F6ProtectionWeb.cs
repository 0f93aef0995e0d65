using System;
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class used for a history item's traveler file contents
    /// </summary>
    public class PsxTraveler
    {
        #region Properties

        /// <summary>
        /// The ID Guid this traveler is for
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("id")]
		public Guid WorkorderID { get; set; }

        /// <summary>
        /// The number for the workorder
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("workorder-number")]
		public string WorkorderNumber { get; set; }

        /// <summary>
        /// The user description of the workorder
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("workorder-description")]
		public string Description { get; set; }

        /// <summary>
        /// The person who made or is executing this workorder
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("created-by")]
		public string CreatedBy { get; set; }

        /// <summary>
        /// The reason why this workorder was created
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("reason")]
		public string Reason { get; set; }

        /// <summary>
        /// The status of this workorder
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("status")]
		public EWorkOrderStatus Status { get; set; }

        /// <summary>
        /// The current user comments for the workorder
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("comment")]
		public string Comments { get; set; }

        /// <summary>
        /// Custom data for integrators
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("custom-data")]
		public string CustomDataXml { get; set; }

		/// <summary>
		/// Marks whether the client side has handled this workorder.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("workorder-processed-by-client")]
		public bool PSHandledWorkorder { get; set; }

		/// <summary>
		/// Marks whether the web side has handled this workorder.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("workorder-processed-by-pweb")]
		public bool PWebHandledWorkorder { get; set; }

        /// <summary>
        /// The creation date for this workorder as a string: ISO-8601
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("workorder-created-date")]
		public string XML_DateCreatedString
        {
            get
            {
                // An unset creation date serializes from DateTime.MinValue.
                return Obsaro.Util.DateHelper.DateToXMLString(this.m_dtCreateDate_utc);
            }
            set
            {
                this.m_dtCreateDate_utc = Obsaro.Util.DateHelper.XMLStringToDate(value);
            }
        }
        
		/// <summary>
		/// This is the typed view of the same field that the string attribute serializes.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public DateTime Created_utc
        {
            get
            {
                return this.m_dtCreateDate_utc;
            }
            set
            {
                this.m_dtCreateDate_utc = value;
            }
        }

        /// <summary>
        /// The due date for this workorder as a string: ISO-8601
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("workorder-due-date")]
		public string XML_DateDueString
        {
            get
            {
                // An unset due date serializes from DateTime.MinValue, like the creation date.
                return Obsaro.Util.DateHelper.DateToXMLString(this.m_dtDueDate_utc);
            }
            set
            {
                this.m_dtDueDate_utc = Obsaro.Util.DateHelper.XMLStringToDate(value);
            }
        }
        
		/// <summary>
		/// The due date is held as UTC by convention of the field name; no conversion is done here.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public DateTime Due_utc
        {
            get
            {
                return this.m_dtDueDate_utc;
            }
            set
            {
                this.m_dtDueDate_utc = value;
            }
        }

        /// <summary>
        /// List of all items incl. their test status
        /// </summary>
		[System.Xml.Serialization.XmlArray("item-infos")]
		[System.Xml.Serialization.XmlArrayItem("item-info")]
		public List<WorkorderItemInfo> Items
        {
            // There is no setter, so XmlSerializer fills the list in place when reading; callers
            // add to it and never replace it.
            get
            {
                return this.m_cItemInfos;
            }
        }

        #endregion // Properties

        #region private fields

        DateTime m_dtCreateDate_utc = DateTime.MinValue; 
        DateTime m_dtDueDate_utc = DateTime.MinValue;

        /// <summary>
        /// Created on construction so that Items is never null.
        /// </summary>
        List<WorkorderItemInfo> m_cItemInfos = new List<WorkorderItemInfo>();

        #endregion // private fields
    }

    /// <summary>
    /// Class to hold the details of 1 item in a traveler
    /// </summary>
    public class WorkorderItemInfo
    {
        #region Properties

		/// <summary>
		/// This identifies the item inside the traveler.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("id")]
		public Guid ItemID { get; set; }

		/// <summary>
		/// This links the item to the test plan it runs.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("testplan-id")]
		public Guid TestPlanID { get; set; }

        /// <summary>
        /// The status of this test
        /// </summary>
		[System.Xml.Serialization.XmlAttribute("item-status")]
		public EWorkOrderItemStatus Status { get; set; }

		/// <summary>
		/// This comment is per item, separate from the workorder's own comments.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("comment")]
		public string Comments { get; set; }

		[System.Xml.Serialization.XmlAttribute("date-tested")]
		public string XML_TestedString
        {
            get
            {
                // Round-trips through the same date helper as the traveler dates; an unset date is
                // DateTime.MinValue.
                return Obsaro.Util.DateHelper.DateToXMLString(this.m_dtTestedDate_utc);
            }
            set
            {
                this.m_dtTestedDate_utc = Obsaro.Util.DateHelper.XMLStringToDate(value);
            }
        }

		/// <summary>
		/// The typed counterpart of the date-tested attribute.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public DateTime Tested_utc
        {
            get
            {
                return this.m_dtTestedDate_utc;
            }
            set
            {
                this.m_dtTestedDate_utc = value;
            }
        }

        #endregion // Properties

        #region private fields

        DateTime m_dtTestedDate_utc = DateTime.MinValue;

        #endregion // private fields
    }
}
