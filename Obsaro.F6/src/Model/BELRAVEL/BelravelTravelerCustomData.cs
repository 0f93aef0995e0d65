/*
 * Defines the XML form of a traveler's work-order data. BelravelTravelerCustomData is the
 * serialized object: it nests a work-order descriptor, one asset descriptor whose element name
 * picks its subtype, and lists of nameplate changes and test-plan items, and it carries scalar
 * fields as XML attributes. Each date is held as a DateTime that the serializer skips and is
 * exposed through a string property that converts it with DateHelper in both directions. A legacy
 * boolean attribute is only read and is turned into ScopeOfWork.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

using Obsaro.Util;

namespace Obsaro.F6.Model.BELRAVEL
{
  /// <summary>
  /// Plain property bag written as the workorder-descriptor element. Its properties carry no XML
  /// attributes, so XmlSerializer names their elements after the properties; DisplayName and
  /// Category only group and label them when shown in a property grid.
  /// </summary>
  public class BelravelWorkOrderDescriptor
  {
    [DisplayName( "Process Indicator" ), Category( "Header" )]
    public string ProcessIndicator { get; set; }

    [DisplayName( "Action" ), Category( "Header" )]
    public string Action { get; set; }

    [DisplayName( "Asset Type" ), Category( "Header" )]
    public string AssetType { get; set; }

    [DisplayName( "Test Result Indicator" ), Category( "Header" )]
    public string TestResultIndicator { get; set; }

    [DisplayName( "Workorder Number" ), Category( "Details" )]
    public string WorkorderNumber { get; set; }

    [DisplayName( "Description" ), Category( "Details" )]
    public string WorkorderDescription { get; set; }

    [DisplayName( "Status" ), Category( "Details" )]
    public string WorkorderStatus { get; set; }

    [DisplayName( "Asset ID" ), Category( "Details" )]
    public string AssetID { get; set; }

    [DisplayName( "Start Date" ), Category( "Details" )]
    public string WorkorderStartDate { get; set; }

    [DisplayName( "Due Date" ), Category( "Details" )]
    public string WorkorderDueDate { get; set; }

    [DisplayName( "Substation" ), Category( "Details" )]
    public string WorkorderSubstation { get; set; }

    [DisplayName( "Workorder Type" ), Category( "Details" )]
    public string WorkorderType { get; set; }

    /// <summary>
    /// Unlike the string start and due dates, this is a DateTime. It defaults to DateTime.MinValue
    /// rather than null and is written in XmlSerializer's own DateTime format.
    /// </summary>
    [DisplayName( "Inspection Date, Time" ), Category( "Disposition" )]
    public DateTime InspectionDateTime { get; set; }

    [DisplayName( "InspectedBy" ), Category( "Disposition" )]
    public string InspectedBy { get; set; }

    [DisplayName( "ReportedBy" ), Category( "Disposition" )]
    public string ReportedBy { get; set; }

    [DisplayName( "Main Work Center" ), Category( "New Install" )]
    public string MainWorkCenter { get; set; }

    [DisplayName( "New Install Indicator" ), Category( "New Install" )]
    public string NewInstallIndicator { get; set; }

    /// <summary>
    /// These notification fields are repeated as attributes on BelravelTravelerCustomData, and
    /// nothing here copies values between the two sets.
    /// </summary>
    [DisplayName( "Long Text" ), Category( "Notification" )]
    public string Comments { get; set; }

    [DisplayName( "Problem Statement" ), Category( "Notification" )]
    public string ProblemStatement { get; set; }

    [DisplayName( "Elevation Code Group" ), Category( "Notification" )]
    public string CodeGroup { get; set; }

    [DisplayName( "Elevation Coding" ), Category( "Notification" )]
    public string Coding { get; set; }

    [DisplayName( "Object Part" ), Category( "Notification" )]
    public string ObjectPart { get; set; }

    [DisplayName( "Object code" ), Category( "Notification" )]
    public string ObjectCode { get; set; }

    [DisplayName( "Damage" ), Category( "Notification" )]
    public string Damage { get; set; }

    [DisplayName( "Damage Code" ), Category( "Notification" )]
    public string DamageCode { get; set; }

    [DisplayName( "Task Code Group" ), Category( "Notification" )]
    public string TaskCodeGroup { get; set; }

    [DisplayName( "Task Code" ), Category( "Notification" )]
    public string TaskCode { get; set; }

    [DisplayName( "Petrol Activity Code Group" ), Category( "Notification" )]
    public string ActivityCodeGroup { get; set; }

    [DisplayName( "Activity Code" ), Category( "Notification" )]
    public string ActivityCode { get; set; }

    [DisplayName( "Previous Asset ID" ), Category( "Miscelaneous" )]
    public string PrevAssetID { get; set; }

    [DisplayName( "OD43 ID" ), Category( "Miscelaneous" )]
    public string AspenID { get; set; }
  }

  public class BelravelTravelerCustomData
  {
    [XmlElement( "workorder-descriptor" )]
    public BelravelWorkOrderDescriptor WorkorderDescriptor { get; set; }

    /// <summary>
    /// On write, the runtime type of the value picks the element name; for example, a
    /// RelayAssetDescriptor instance is written as belravel-asset-descriptor-relay. On read, the
    /// element name picks which class is created. A new subclass needs its own line here, or
    /// XmlSerializer rejects it as an unknown type.
    /// </summary>
    [XmlElement("belravel-asset-descriptor-base", typeof(BelravelAssetDescriptorBase))]
    [XmlElement("belravel-asset-descriptor-relay", typeof(RelayAssetDescriptor))]
    [XmlElement("belravel-asset-descriptor-battery", typeof(BatteryAssetDescriptor))]
    [XmlElement("belravel-asset-descriptor-charger", typeof(ChargerAssetDescriptor))]
    public BelravelAssetDescriptorBase BelravelAssetDescriptor { get; set; }

    [XmlArray("nameplate-changes")]
    [XmlArrayItem("nameplate-item-change")]
    public List<NameplateDiscrepancy> NameplateDiscrepancies { get; set; }

    /// <summary>
    /// The getter always returns false, which matches DefaultValue(false), so this attribute is
    /// never written. When a document that has it is read, true sets ScopeOfWork to Routine and
    /// false sets it to General. A document that also has scope-of-work sets ScopeOfWork twice.
    /// </summary>
    [XmlAttribute( "is-routine-not-repair" ), DefaultValue( false )]
    public bool IsRoutineNoRepair_OBS
    {
      get { return false; }
      set { ScopeOfWork = ( value ? EScopeOfWork.Routine : EScopeOfWork.General ); }
    }

    [XmlAttribute( "scope-of-work" )]
    public EScopeOfWork ScopeOfWork { get; set; }

    [XmlAttribute( "scope other-reason" )]
    public string ScopeOtherReason { get; set; }    

    [XmlAttribute("workorder-status")]
    public EWorkorderStatus WorkorderStatus { get; set; }

    /// <summary>
    /// Kept out of the XML; XML_WorkorderUpdatedDate carries it instead, so the text format and
    /// round trip depend on the DateHelper conversion pair.
    /// </summary>
    [XmlIgnore]
    public DateTime WorkorderUpdatedDate_utc { get; set; }

    /// <summary>
    /// The setter runs during deserialization, so when the attribute is present it replaces the
    /// MinValue set in the constructor; when it is absent, MinValue stays.
    /// </summary>
    [XmlAttribute( "workorder-updated-date" )]
    public string XML_WorkorderUpdatedDate
    {
      get
      {
        return DateHelper.DateToXMLString( WorkorderUpdatedDate_utc );
      }
      set
      {
        WorkorderUpdatedDate_utc = DateHelper.XMLStringToDate( value );
      }
    }
	  
    [XmlIgnore]
    public DateTime BelravelComplianceDate_utc { get; set; }

    [XmlAttribute( "BELRAVEL-compliance-test-date" )]
    public string XML_BelravelComplianceDate
    {
      get
      {
        return DateHelper.DateToXMLString( BelravelComplianceDate_utc );
      }
      set
      {
        BelravelComplianceDate_utc = DateHelper.XMLStringToDate( value );
      }
    }

    [XmlIgnore]
    public DateTime DateTravelerUpdated_utc { get; set; }

    /// <summary>
    /// The property name differs from both its attribute name and its backing DateTime. Only the
    /// XmlAttribute name decides what is read and written, so renaming the property leaves the XML
    /// unchanged.
    /// </summary>
    [XmlAttribute( "traveler-updated-date" )]
    public string XML_DateReported
    {
      get
      {
        return DateHelper.DateToXMLString( DateTravelerUpdated_utc );
      }
      set
      {
        DateTravelerUpdated_utc = DateHelper.XMLStringToDate( value );
      }
    }

    [XmlAttribute( "comments" )]
    public string Comments { get; set; }

    [XmlAttribute( "problem-statement" )]
    public string ProblemStatement { get; set; }

    [XmlAttribute("coding-group")]
    public string CodeGroup { get; set; }

    [XmlAttribute("coding-code")]
    public string Coding { get; set; }

    /// <summary>
    /// The attribute names here do not always follow the property names: ObjectPart is written as
    /// object-group and Damage as damage-group.
    /// </summary>
    [XmlAttribute("object-group")]
    public string ObjectPart { get; set; }

    [XmlAttribute("object-code")]
    public string ObjectCode { get; set; }

    [XmlAttribute( "damage-group" )]
    public string Damage { get; set; }

    [XmlAttribute( "damage-code" )]
    public string DamageCode { get; set; }

    [XmlAttribute("task-group")]
    public string TaskCodeGroup { get; set; }

    [XmlAttribute("task-code")]
    public string TaskCode { get; set; }

    [XmlAttribute( "activity-group" )]
    public string ActivityCodeGroup { get; set; }

    [XmlAttribute("activity-code")]
    public string ActivityCode { get; set; }

    [XmlAttribute( "vfloc" )]
    public string VFloc { get; set; }

    /// <summary>
    /// Each string[] becomes one testplan-item element, with its strings written as child elements.
    /// </summary>
    [XmlArray( "testplan-items" )]
    [XmlArrayItem( "testplan-item" )]
    public List<string[]> TestPlanListItems { get; set; }

    /// <summary>
    /// Sets the three dates to DateTime.MinValue and ScopeOtherReason to empty. Every other string,
    /// the descriptors and both lists stay null, so callers must create NameplateDiscrepancies or
    /// TestPlanListItems before adding to them.
    /// </summary>
    public BelravelTravelerCustomData()
    {
      DateTime kMinDate = DateTime.MinValue;
      DateTravelerUpdated_utc = kMinDate;
      BelravelComplianceDate_utc = kMinDate;
      WorkorderUpdatedDate_utc = kMinDate;
      ScopeOtherReason = string.Empty;
    }  
  }

  public class NameplateDiscrepancy
  {
    public string Name { get; set; }
    public string OldValue { get; set; }
    public string NewValue { get; set; }

    /// <summary>
    /// XmlSerializer needs this parameterless constructor to create list entries while reading.
    /// </summary>
    public NameplateDiscrepancy()
    {
    }

    /// <summary>
    /// Stores the arguments exactly as given, with no trimming or null checks.
    /// </summary>
    public NameplateDiscrepancy( string sName, string sOldValue, string sNewValue )
    {
      Name = sName;
      OldValue = sOldValue;
      NewValue = sNewValue;
    }
  }
}
