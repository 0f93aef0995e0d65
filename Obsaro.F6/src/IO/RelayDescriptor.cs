/*
 * Describes one relay or battery file for a file browser, and decides whether the running build
 * may open it. Static edition flags and session preferences control validity and which columns
 * show, and a fixed built-in column array fixes the order of list cells. A descriptor is paired
 * with a RelayFileCatalog, which holds its plan descriptors; fill it with FillFromRelayModel and
 * FillFromCatalog before building list rows. MakeListViewItem, GetFilterText and ApplyValueToModel
 * each walk the same 28 built-in columns in the same order, followed by custom nameplate columns.
 * Nameplate data is read from the current "nameplate" element, or converted from the older
 * "relay-nameplate" element when it is deserialized.
 */
using System;
using System.Collections.Generic;
using SD = System.Drawing;
using Obsaro.F6.Model;
using Obsaro.Metadata;
using System.Xml.Serialization;

namespace Obsaro.F6.IO
{
  public class RelayDescriptor : 
    F6DescriptorBase,
    Obsaro.IO.IFileDescriptor
  {
    #region Class methods

    #region Properties on class, for controlling column visibility, picklist construction

    /// <summary>
    /// Whether to include TestDue dates and comparisons. This is
    /// always true unless there's a global preference to ignore
    /// test due intervals.
    /// </summary>
    protected static bool IncludeTestDue
    {
      get
      {
        // Also true when no session preferences have been loaded, so test due data shows by
        // default.
        return SessionF6Preferences == null || !SessionF6Preferences.SuppressTestDueInfo;
      }
    }

    public static bool IsElectricianEdition { get; set; }
    public static bool IsInspectorEdition { get; set; }

    /// <summary>
    /// When set, IsValid rejects files that contain any non-basic plan, unless the file is a
    /// battery and the build is an Electrician edition; MakeListViewItem then shows the restricted
    /// tooltip that names ProductEdition.
    /// </summary>
    public static bool IsRestrictedFileBehavior { get; set; }

    #endregion Properties on class, for controlling column visibility, picklist construction

    // NOTE: The purpose of this class is to help the GUI determine
    // what files it can open. For example, a Fundamental build cannot
    // open files created with a Professional build. Ditto Professional builds
    // with Masters files, and Masters-with-InTouch-Support with Masters-Without-InTouch-Support
    public static string ProductEdition { get; set; }

    #endregion Class methods

    /// <summary>
    /// A file is openable only if it was built as valid and at least one of these holds: every plan
    /// is basic, restriction is off, or it is a battery in an Electrician edition build. Example:
    /// restricted behavior on, one non-basic plan, a relay file gives false.
    /// </summary>
    public override bool IsValid
    {
      get
      {
        return m_bIsValid &&
                  (
                      IsBasic ||
                      // battery files stay openable within an Electrician edition build
                      !IsRestrictedFileBehavior ||
                      (IsBattery &&  IsElectricianEdition)
                  );
      }
    }

    /// <summary>
    /// True when the relay descriptor's primary nameplate is a station battery.
    /// </summary>
    public bool IsBattery { get; set; }
    public string PrimaryNameplateType
    {
      get
      {
        // assumes that we'll never have anything other then Battery or Relay
        if (IsBattery) return "Battery";
        return "Relay";
      }
    }

    #region Database ID
    public object DatabaseID { get; set; }
    #endregion

    public object RelayID { get; set; }

    #region IFileDescriptor Members

    /// <summary>
    /// Back reference to the owning catalog; the catalog sets it in MakeInvalidRelayDescriptor and
    /// PostProcessDeserialization. Members that read PlanDescriptors through it need it to be set.
    /// </summary>
    private RelayFileCatalog m_oCatalog = null;

    /// <summary>
    /// Filled from either database-id attribute; it stays Guid.Empty when neither is present.
    /// </summary>
    private Guid m_oPsWebDatabaseID = Guid.Empty;

    /// <summary>
    /// Fixed at construction; IsValid combines it with the edition checks.
    /// </summary>
    private bool m_bIsValid;

    /// <summary>
    /// Descriptors built this way are valid; RelayFileCatalog.MakeInvalidRelayDescriptor uses the
    /// false overload instead.
    /// </summary>
    public RelayDescriptor()
      : this(true) { }

    /// <summary>
    /// Replaced by the OBS_Nameplate setter, the Nameplate setter or FillFromRelayModel.
    /// </summary>
    private Nameplate m_oNameplate = new Nameplate( ); // cosmetic: eliminate null references that it's easier not to account for

    public RelayDescriptor(bool bIsValid)
    {
      m_bIsValid = bIsValid;
    }

    /// <summary>
    /// The hairball of columns to display in the browser. Not all columns are selected
    /// by default
    /// </summary>
    /// <remarks>The hairball gets sculpted forward from here when SessionF6Preferences reports
    /// custom nameplates</remarks>
    static Obsaro.IO.FileListColumnInfo[] s_aFileListColumnInfo
      = new Obsaro.IO.FileListColumnInfo[]
        {
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_File, 175, false, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Device, 100, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Apparatus, 50, false, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Company, 100, EBuiltInPicklist.Company.ToString()),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Division, 100, EBuiltInPicklist.Division.ToString()),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Location, 100, EBuiltInPicklist.Location.ToString()),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Station, 100, EBuiltInPicklist.Station.ToString()),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Manufacturer, 100, EBuiltInPicklist.DeviceMfr.ToString()),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Model, 80, EBuiltInPicklist.DeviceModel.ToString()),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_SerialNumber, 100, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Asset, 80, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_SpecID, 80, false),

          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Function, 110, EBuiltInPicklist.DeviceFunction.ToString()),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Circuit, 100, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Description, 100, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_FwVer, 100, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_FwDate, 100, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_InSrvc, 100, true),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_RegCat, 100, EBuiltInPicklist.RegulatoryCategory.ToString(), false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_PlanCount, 90, false, false){IsNumber=true},
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Mod, 100, true, false),

          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_LastAnyRun, 100, true, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_LastCompliantRun, 100, true, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Due, 100, true, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Created, 150, true, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_CreatedBy, 75, false, false),
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_FormulaErrs, 100, false, false){IsNumber=true},
          new Obsaro.IO.FileListColumnInfo(LocalizedStrings.SR.FileBrowserColumn_Path, 200, false, false)
        };

    /// <summary>
    /// Each read passes the built-in columns to the inherited AddCustomNameplateColumns, so the
    /// result is the 28 built-in columns first, then any custom columns that function adds.
    /// </summary>
    public static Obsaro.IO.FileListColumnInfo[] ColumnsInfo
    {
      get
      {
        return AddCustomNameplateColumns(s_aFileListColumnInfo, -1, true);
      }
    }

    /// <summary>
    /// Index of the test due column among the built-in columns, or -1 if there is none.
    /// </summary>
    public static int TestDueColumnIndex
    {
      get
      {
        // Matches on localized header text, not on position. With the current array the Due column
        // is found at index 23.
        for (int ii = 0; ii < s_aFileListColumnInfo.Length; ii++)
        {
          if (s_aFileListColumnInfo[ii].Text == LocalizedStrings.SR.FileBrowserColumn_Due)
            return ii;
        }
        return -1;
      }
    }

    [XmlIgnore]
    public Obsaro.IO.FileListColumnInfo[] ListColumns
    {
      get
      {
        // An instance wrapper over the static column list, so every descriptor reports the same
        // columns.
        return RelayDescriptor.ColumnsInfo;
      }
    }

    [XmlIgnore]
    public RelayFileCatalog Catalog
    {
      // MakeListViewItem reads Catalog.RelayDescriptor.ListColumns, so the catalog's own
      // descriptor must be set before rows are built.
      get { return m_oCatalog; }
      set { m_oCatalog = value; }
    }


    [XmlIgnore]
    public string FullPath
    {
      get
      {
        // Returns null when there is no catalog; the setter writes straight through to the
        // catalog's PackagePath.
        return m_oCatalog == null ? null : m_oCatalog.PackagePath;
      }
      set
      {
        m_oCatalog.PackagePath = value;
      }
    }

    [XmlIgnore]
    public int PlanCount
    {
      // Needs a catalog; MakeListViewItem and GetFilterText instead show "~" when it is missing.
      get { return m_oCatalog.PlanDescriptors.Count; }
    }

    [XmlIgnore]
    public bool IsFile
    {
      get { return true; }
    }

    [XmlIgnore]
    public int FileType
    {
      // Always reports type 0; the setter discards assigned values.
      get { return 0; }
      set { ; }
    }

    #endregion

    #region EntityDescriptor Members (pulled from nameplate)

    [XmlElement("relay-nameplate")]
    public OBS_RelayNameplate OBS_Nameplate
    {
      get
      {
        // Serializes only a fixed placeholder nameplate with Relay apparatus. Reading the element
        // converts the old format into a fresh Nameplate, which replaces m_oNameplate. Whichever
        // of this setter and the Nameplate setter runs last decides the nameplate.
        return new OBS_RelayNameplate()
        {
          Name = "<PS 4.2 File>",
          Manufacturer = null,
          ModelNumber = null,
          Description = null,
          SerialNumber = null,
          SpecialID = null,
          Location = null,
          Company = null,
          Division = null,
          StationName = null,
          Function = null,
          AssetCode = null,
          FirmwareVersion = null,
          FirmwareDate = null,
          ApparatusType = Obsaro.IO.EApparatus.Relay,
          CustomItems = null
        };
      }
      // converts a 4.2-format nameplate into the current nameplate
      set { RelayNameplateAdapter.ConvertOldNameplateToNew(value, m_oNameplate = new Nameplate()); }
    }



    /// <summary>
    /// This is the way new Team editions will serialize nameplate data that would
    /// have been serialized by the 4.2 format.
    /// </summary>
    [XmlElement("nameplate")]
    public Nameplate Nameplate
    {
      get { return m_oNameplate; }
      set { m_oNameplate = value; }
    }

    [XmlIgnore]
    public string Relay
    {
      // Returns an empty string when there is no nameplate; the valid-file tooltip uses it.
      get { return (m_oNameplate == null ? string.Empty : m_oNameplate.GetValue("Name")); }
    }

    [XmlIgnore]
    public string Location
    {
      get { return (m_oNameplate == null ? string.Empty : m_oNameplate.GetValue("Location")); }
    }

    [XmlAttribute("ps-web-database_id")]
    public string OBS_PsWebDatabaseID
    {
      get { return null; }
      // The getter returns null, so XmlSerializer never writes this underscore-named attribute; it
      // is only read. new Guid throws FormatException on a malformed value.
      set { m_oPsWebDatabaseID = new Guid(value); }
    }

    [XmlAttribute("ps-web-database-id")]
    public Guid PsWebDatabaseID
    {
      // The hyphen-named attribute, both read and written, shares m_oPsWebDatabaseID with
      // OBS_PsWebDatabaseID.
      get { return m_oPsWebDatabaseID; }
      set { m_oPsWebDatabaseID = value; }
    }

    [XmlAttribute("version")]
    public int XML_Version { get; set; }

    #endregion

    public System.Windows.Forms.ListViewItem MakeListViewItem( bool bIsMru )
    {
      // Delegates to the two-argument overload with an empty relative-to path.
      return MakeListViewItem( string.Empty, bIsMru );
    }

	  /// <summary>
	  /// Builds one browser row. Its cells fill the 28 built-in columns in array order, then the
	  /// custom columns. The Due cell is colored by urgency, the tooltip depends on IsValid, and
	  /// Tag holds this descriptor. CalculateTestDue iterates the catalog's plans, so a catalog is
	  /// required here.
	  /// </summary>
	  public System.Windows.Forms.ListViewItem MakeListViewItem( string sPathRelativeTo, bool bIsMru )
    {
      string sFileName = System.IO.Path.GetFileName( FullPath );
      // The directory becomes the last built-in cell, the Path column.
      string sRelativePath = System.IO.Path.GetDirectoryName( FullPath );

      // Add a Test Due column
      DateTime dtTestDue = CalculateTestDue();

      List<string> acNameplateValues = GetCustomNameplateValues();
      // Sized for the built-in columns plus one slot per custom picklist; the custom values
      // themselves are used here only for this count.
      var asValues = new String[ s_aFileListColumnInfo.Length + acNameplateValues.Count ];
      int jj = 0;

      // work with bridged nameplate information
      RelayNameplateAdapter oSubItemReference_2012_01_31 = new RelayNameplateAdapter( m_oNameplate );

      // Cell order must match s_aFileListColumnInfo exactly, index for index, as must
      // GetFilterText and ApplyValueToModel.
      asValues[jj++] = sFileName;

      // These values come from the nameplate

      asValues[jj++] = oSubItemReference_2012_01_31.Name; // for right now we're just treating everything as a nameplate

      // NOTE: Changes to column arrangement have to be matched here!
      asValues[jj++] = IsBattery ? LocalizedStrings.SR.FileBrowserApparatus_Battery : LocalizedStrings.SR.FileBrowserApparatus_Relay;
      asValues[jj++] = oSubItemReference_2012_01_31.Company;
      asValues[jj++] = oSubItemReference_2012_01_31.Division;
      asValues[jj++] = oSubItemReference_2012_01_31.Location;
      asValues[jj++] = oSubItemReference_2012_01_31.StationName;
      asValues[jj++] = oSubItemReference_2012_01_31.Manufacturer;
      asValues[jj++] = oSubItemReference_2012_01_31.ModelNumber;
      asValues[jj++] = oSubItemReference_2012_01_31.SerialNumber;
      asValues[jj++] = oSubItemReference_2012_01_31.AssetCode;
      asValues[jj++] = oSubItemReference_2012_01_31.SpecialID;
      asValues[jj++] = oSubItemReference_2012_01_31.Function;
      asValues[jj++] = oSubItemReference_2012_01_31.Circuit;
      asValues[jj++] = oSubItemReference_2012_01_31.Description;
      asValues[jj++] = oSubItemReference_2012_01_31.FirmwareVersion;
      asValues[jj++] = oSubItemReference_2012_01_31.FirmwareDate;
      asValues[jj++] = oSubItemReference_2012_01_31.InServiceDate_string;
      // Shows the compliance category name from metadata, while GetFilterText returns the raw code
      // for the same column.
      asValues[jj++] = SessionF6Preferences.F6Metadata.GetComplianceCategoryName(         this.RegulatoryCategoryCode );
      // "~" marks a missing catalog, for the plan count here and the formula error count below.
      asValues[jj++] = m_oCatalog == null ? "~" : m_oCatalog.PlanDescriptors.Count.ToString();

      asValues[jj++] = GetTimestampString( m_oChangeInfo.DateModified_utc, false );
      asValues[jj++] = GetTimestampString( m_dtDateLastAnyRun_utc, false );
      asValues[jj++] = GetTimestampString( m_dtDateLastCompliantRun_utc, false );
      // Remembers the Due cell's index for coloring below; with the current columns it is 23.
      int dueDateColumn = jj;
      // This cell uses the date freshly computed by CalculateTestDue, while GetFilterText and the
      // tooltip use m_dtTestDue_utc from FillFromCatalog.
      asValues[jj++] = GetTimestampString( dtTestDue, false );
      asValues[jj++] = GetTimestampString( m_oChangeInfo.DateCreated_utc, false );
      asValues[jj++] = m_oChangeInfo.CreatedBy;
	  asValues[jj++] = m_oCatalog == null ? "~" : TotalErrorCount.ToString();
      asValues[jj++] = sRelativePath;

      Obsaro.IO.FileListColumnInfo[] aoAdditionalColumns = Catalog.RelayDescriptor.ListColumns;
      // Fills the cells from index 28 onward, looking up each column's PicklistCode in the
      // nameplate. Example: one custom column, so ListColumns has 29 entries and cell 28 is
      // filled.
      while ( jj < aoAdditionalColumns.Length )
      {
        asValues[jj] = m_oNameplate.GetValue( aoAdditionalColumns[jj].PicklistCode );
        jj++;
      }

      System.Windows.Forms.ListViewItem oItem = new System.Windows.Forms.ListViewItem( asValues );
      // WinForms ignores sub-item colors unless this is false, so the Due cell coloring below
      // depends on it.
      oItem.UseItemStyleForSubItems = false;
      var now = DateTime.UtcNow.Date;
      var testDue = dtTestDue.Date;
      var lastCompliant = m_dtDateLastCompliantRun_utc;
      // only color the due date when a test due date is actually set
      if ( testDue < DateTime.MaxValue.AddYears(-1) )
      {
        // The outer test leaves out the DateTime.MaxValue that CalculateTestDue returns when no
        // enabled plan gives a date, so such rows stay uncolored.
        bool isDue = testDue < now;
        bool isNotSet = testDue > DateTime.MaxValue.AddDays(-1) && lastCompliant > DateTime.MinValue && lastCompliant < now.AddMonths(6);
        // Red marks a due date before today, yellow one within the next six months, and pale green
        // anything later. Example: today is the 1st and the due date falls three months ahead,
        // giving yellow.
        oItem.SubItems[dueDateColumn].BackColor = isDue || isNotSet
                                                  ? SD.Color.Red
                                                  : testDue < now.AddMonths(6)
                                                    ? SD.Color.Yellow
                                                    : SD.Color.PaleGreen;
        // White text keeps an overdue cell's date readable on red.
        oItem.SubItems[dueDateColumn].ForeColor = isDue
                                                  ? SD.Color.White
                                                  : SD.Color.Black;
      }
      if ( IsValid )
      {
        oItem.ToolTipText = LocalizedStrings.SR.FileBrowserRelay_TT( Relay, Location, FullPath );
        // Appends the due date only when preferences allow test due info and the stored date is
        // later than DateTime.MinValue.
        if ( IncludeTestDue && m_dtTestDue_utc > DateTime.MinValue )
          oItem.ToolTipText += Obsaro.F6.LocalizedStrings.SR.FileBrowser_TT_Due( m_dtTestDue_utc.ToShortDateString() );
      }
      else
      {
        // Invalid rows are grayed out. The tooltip names the product edition when restriction is
        // on, and otherwise gives the generic invalid-file message.
        oItem.ToolTipText = IsRestrictedFileBehavior
                              ? Obsaro.F6.LocalizedStrings.SR.FileBrowser_Restricted_TT( ProductEdition )
                              : CysaRo.LocalizedStrings.SR.BrowserFileInvalid;
        oItem.ForeColor = SD.Color.Gray;
      }
      // Lets list handlers get back to this descriptor from the selected row.
      oItem.Tag = this;

      return oItem;
    }

    /// <summary>
    /// Returns the earliest next-test date over the enabled plans, or DateTime.MaxValue when there
    /// are none. For each plan, metadata gives an effective category from the relay's and the
    /// plan's codes, then a retest interval from that category and the plan's interval in months.
    /// The next date is then counted from the plan's last compliant run.
    /// </summary>
    private DateTime CalculateTestDue()
    {
      DateTime dtTestDue = DateTime.MaxValue;
      F6Metadata oMetadata = RelayDescriptor.SessionF6Preferences.F6Metadata;
      foreach ( TestPlanDescriptor oPlan in m_oCatalog.PlanDescriptors )
      {
        if ( oPlan.PlanEnabled )
        {
          string sComplianceCategoryCode = oMetadata.GetEffectiveRegulatoryCategoryCode( m_oCatalog.RelayDescriptor.RegulatoryCategoryCode, oPlan.RegulatoryCategoryCode );
          int iRetestInterval = oMetadata.GetComplianceRetestInterval( sComplianceCategoryCode, oPlan.ComplianceTestInterval_mo );
          DateTime dtDue = oMetadata.GetNextTestDate( oPlan.DateLastCompliantRun_utc, iRetestInterval );
          if ( dtDue < dtTestDue ) dtTestDue = dtDue;
        }
      }
      return dtTestDue;
    }

    private List<string> GetCustomNameplateValues()
    {
      List<string> acValues = new List<string>();
      // Walks the session metadata's picklists and keeps only the custom ones, giving an empty
      // string for each when there is no nameplate; the count must agree with the custom columns
      // in ColumnsInfo.
      foreach ( Picklist oPickList in ((Obsaro.Metadata.Metadata)RelayDescriptor.SessionF6Preferences.F6Metadata).PickLists.Values )
      {
        if ( oPickList.IsCustom )
          acValues.Add( m_oNameplate == null ? string.Empty : m_oNameplate.GetValue( oPickList.Code ) );
      }
      return acValues;
    }

    public string GetFilterText( int ixColumn )
    {
      // Returns the text a column filter compares for one cell, or null for a negative index or
      // one past the custom values.
      if ( ixColumn < 0 ) return null;

      bool bIsValid = IsValid;
      bool bIsConnected = bIsValid && m_oCatalog != null;

      RelayNameplateAdapter oSubItemReference_2012_01_31 = new RelayNameplateAdapter( m_oNameplate );

      // Each test compares before decrementing, so the nth test matches column n. Example: 2 fails
      // the first two tests, becoming 1 and then 0, and the third test returns the apparatus text.
      if ( ixColumn-- == 0 )
        return System.IO.Path.GetFileName( FullPath ); // file

      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.Name;

      if ( ixColumn-- == 0 )
      {
        if ( !IsBattery )
          return LocalizedStrings.SR.FileBrowserApparatus_Relay;
        else
          return LocalizedStrings.SR.FileBrowserApparatus_Battery;
      }
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.Company;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.Division;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.Location;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.StationName;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.Manufacturer;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.ModelNumber;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.SerialNumber;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.AssetCode;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.SpecialID;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.Function;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.Circuit;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.Description;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.FirmwareVersion;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.FirmwareDate;
      if ( ixColumn-- == 0 )
        return oSubItemReference_2012_01_31.InServiceDate_string;
      if ( ixColumn-- == 0 )
        return this.RegulatoryCategoryCode;
      if ( ixColumn-- == 0 )
      {
        // "~" when the file is invalid or has no catalog, for plan count and formula errors alike.
        if ( !bIsConnected ) return "~";
        return m_oCatalog.PlanDescriptors.Count.ToString();
      }
      if ( ixColumn-- == 0 )
        return GetTimestampString( m_oChangeInfo.DateModified_utc, false );
      if ( ixColumn-- == 0 )
        return GetTimestampString( m_dtDateLastAnyRun_utc, false );
      if ( ixColumn-- == 0 )
        return GetTimestampString( m_dtDateLastCompliantRun_utc, false );
      if ( ixColumn-- == 0 )
        return GetTimestampString( m_dtTestDue_utc, false );
      if ( ixColumn-- == 0 )
        return GetTimestampString( m_oChangeInfo.DateCreated_utc, false );
      if ( ixColumn-- == 0 )
        return m_oChangeInfo.CreatedBy;
      if ( ixColumn-- == 0 )
      {
        if ( !bIsConnected ) return "~";
        return TotalErrorCount.ToString();  // FormulaErrors           
      }
      if ( ixColumn-- == 0 )
        return System.IO.Path.GetDirectoryName( FullPath );

      // trailing array of nameplate information
      List<string> acNameplateValues = GetCustomNameplateValues();
      // After the 28 built-in tests ixColumn has dropped by 28, so it indexes the custom values
      // directly. Example: column 30 returns custom value 2.
      return ixColumn < acNameplateValues.Count
        ? acNameplateValues[ixColumn]
        : null;
    }

    /// <summary>
    /// Writes an edited cell back into a Relay model, using the same column order as the list.
    /// Read-only columns (file, apparatus, plan count, dates except in-service, formula errors,
    /// path) return without change. Built-in nameplate fields go to OldNameplates.Relay.
    /// </summary>
    public void ApplyValueToModel( Relay oModel, int ixColumn, string sValue )
    {
      int ix = ixColumn;
      // Same compare-then-decrement chain as GetFilterText; the else branches make sure at most
      // one field is written.
      if ( ix-- == 0 ) return; // file
      if ( ix-- == 0 )
        oModel.OldNameplates.Relay.Name = sValue;
      else if ( ix-- == 0 ) return;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.Company = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.Division = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.Location = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.StationName = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.Manufacturer = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.ModelNumber = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.SerialNumber = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.AssetCode = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.SpecialID = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.Function = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.Circuit = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.Description = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.FirmwareVersion = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.FirmwareDate = sValue;
      else if ( ix-- == 0 )
        oModel.OldNameplates.Relay.InServiceDate_utc = ParsedDate( sValue, oModel.OldNameplates.Relay.InServiceDate_utc );
      else if ( ix-- == 0 ) // regulatory cat
        oModel.OverallRegulatoryCategoryCode = sValue;
      else if ( ix-- == 0 ) // count of records
        return;
      else if ( ix-- == 0 ) // date modified
        return;
      else if ( ix-- == 0 ) // last any run
        return;
      else if ( ix-- == 0 ) // last ok run
        return;
      else if ( ix-- == 0 ) // test due
        return;
      else if ( ix-- == 0 ) // date created
        return;
      else if ( ix-- == 0 ) // created by
        oModel.ChangeInfo.CreatedBy = sValue;
      else if ( ix-- == 0 )
        return;
      else if ( ix-- == 0 )
        return;
      else
      {
        // Custom columns are looked up in the full column list by the original ixColumn, so index
        // 28 is the first custom column, just as in MakeListViewItem.
        Obsaro.IO.FileListColumnInfo[] aoAdditionalColumns = RelayDescriptor.ColumnsInfo;
        if ( ix < aoAdditionalColumns.Length )
        {
          Obsaro.IO.FileListColumnInfo oColumn = aoAdditionalColumns[ixColumn];
          oModel.PrimaryNameplate.SetValue( oColumn.PicklistCode, sValue, null );
        }
      }
    }

    /// <summary>
    /// Copies identity, change info, database id, battery flag and regulatory category from a
    /// loaded model. Plan-derived dates are left for FillFromCatalog.
    /// </summary>
    public void FillFromRelayModel( Relay oRelay )
    {
      // copy nameplate information already established
      XML_Version = oRelay.Version;
      // Takes the model's own Nameplate object, so later edits to the model's primary nameplate
      // show through this descriptor.
      m_oNameplate = oRelay.PrimaryNameplate;
      m_oChangeInfo.DateCreated_utc = oRelay.ChangeInfo.DateCreated_utc;
      m_oChangeInfo.DateModified_utc = oRelay.ChangeInfo.DateModified_utc;
      m_oChangeInfo.CreatedBy = oRelay.ChangeInfo.CreatedBy;
      m_oChangeInfo.ModifiedBy = oRelay.ChangeInfo.ModifiedBy;
      m_oPsWebDatabaseID = oRelay.PsWebDatabaseID;
      IsBattery = oRelay.IsStationBattery;

      // feed formula errors and stuff
      if ( oRelay.FormulaContext.IsConnected )
        m_icFormulaErrors = oRelay.FormulaErrorCount;

      RegulatoryCategoryCode = oRelay.OverallRegulatoryCategoryCode;
    }

    /// <summary>
    /// Recomputes run and due dates over enabled plans only. With no enabled plans, last-any-run
    /// stays DateTime.MinValue, and last-compliant-run and test due stay DateTime.MaxValue.
    /// </summary>
    public void FillFromCatalog()
    {
      m_dtDateLastAnyRun_utc = DateTime.MinValue;
      m_dtDateLastCompliantRun_utc = DateTime.MaxValue;
      m_dtTestDue_utc = DateTime.MaxValue;

      // Reads the battery flag from the catalog's descriptor, so a catalog is required here.
      IsBattery = m_oCatalog.RelayDescriptor.IsBattery;

      if ( m_oCatalog != null && m_oCatalog.PlanDescriptors != null )
      {
        foreach ( TestPlanDescriptor oPlan in m_oCatalog.PlanDescriptors )
        {
          if ( oPlan.PlanEnabled )
          {
            if ( oPlan.DateLastRun_utc > m_dtDateLastAnyRun_utc )
              m_dtDateLastAnyRun_utc = oPlan.DateLastRun_utc;
            // Keeps the earliest compliant run, meaning the plan that has gone longest since a
            // compliant result, not the most recent one.
            if ( oPlan.DateLastCompliantRun_utc < m_dtDateLastCompliantRun_utc )
              m_dtDateLastCompliantRun_utc = oPlan.DateLastCompliantRun_utc;
            if ( oPlan.TestDue_utc < m_dtTestDue_utc )
              m_dtTestDue_utc = oPlan.TestDue_utc;
          }
        }
      }
    }

    public bool IsBasic
    {
      get
      {
        // False as soon as any plan is not basic. It is true when there is no catalog or no plan
        // list, which lets IsValid accept such files.
        if ( m_oCatalog != null && m_oCatalog.PlanDescriptors != null )
        {
          foreach ( TestPlanDescriptor oPlan in m_oCatalog.PlanDescriptors )
            if ( !oPlan.IsBasic )
              return false;
        }
        return true; // assume that if the descriptors are empty we're safe to deal with this file
      }
    }

    public int TotalErrorCount
    {
      get
      {
        // Starts from the formula error count that FillFromRelayModel may set and adds every
        // plan's own count. It needs a catalog.
        int iCount = FormulaErrorCount;
        foreach ( TestPlanDescriptor oPlan in m_oCatalog.PlanDescriptors )
          iCount += oPlan.TotalErrorCount;
        return iCount;
      }
    }

    public bool MissingDescriptorInfo
    {
      get
      {
        // True only when there is no nameplate; RelayFileCatalog.NeedsHealing checks this first.
        if ( Nameplate == null ) return true;
        return false;
      }
    }

    /// <summary>
    /// Parses sValue as a date, or returns dtValue unchanged when parsing fails, so an unreadable
    /// in-service date edit keeps the old value.
    /// </summary>
    private DateTime ParsedDate( string sValue, DateTime dtValue )
    {
      // Saved first because TryParse overwrites dtValue through out, even on failure.
      DateTime dtReturnValue = dtValue;
      if ( DateTime.TryParse( sValue, out dtValue ) )
        return dtValue;

      return dtReturnValue;
    }
  } // class RelayDescriptor : F6DescriptorBase, Obsaro.IO.IFileDescriptor
}
