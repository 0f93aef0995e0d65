/*
 * Describes one test plan for listing and for XML persistence: a set of attributes plus per-test
 * descriptors that XmlSerializer reads and writes. FillFromTestPlanModel copies a loaded
 * ProtectionSuiteTestPlan into these fields and rebuilds the test descriptors. The validation and
 * basic-plan properties then summarise across those descriptors. Path and location members are not
 * stored; they are derived from the attached RelayFileCatalog. HasTestInterval is shared state
 * that only the interval setter raises, and MissingDescriptorInfo depends on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Obsaro.F6.Model;
// ReSharper disable RedundantUsingDirective
using Infrastructure = Obsaro.Infrastructure;
// ReSharper restore RedundantUsingDirective


namespace Obsaro.F6.IO
{
	public class TestPlanDescriptor : F6DescriptorBase, Obsaro.IO.IFileDescriptor, ICloneable { 
		#region Static Interface
		#region IO Indexing
		public static Obsaro.IO.FileListColumnInfo[] ColumnsInfo
		{
			get { return null; }
		}
		#endregion
		#endregion

		#region IFileDescriptor
		/// <summary>
		/// PackagePath and FullPath return null while this is unset. Location and Relay read
		/// through it without a check, so they need Catalog assigned first.
		/// </summary>
		private RelayFileCatalog m_oCatalog = null;
		[XmlIgnore]
		public bool HasTestInterval { get; set; }
		[XmlIgnore]
		public Obsaro.IO.FileListColumnInfo[] ListColumns { get { return ColumnsInfo; } }
		[XmlIgnore]
		public RelayFileCatalog Catalog { get { return m_oCatalog; } set { m_oCatalog = value; } }
		[XmlIgnore]
		public string PackagePath { get { if (m_oCatalog != null) { return m_oCatalog.PackagePath; } else { return null; } } }
		/// <summary>
		/// Joins the package path and the inner path with a percent sign, so "C:\pkg" and "plans/a"
		/// give "C:\pkg%plans/a". Assigning it always throws.
		/// </summary>
		[XmlIgnore]
		public string FullPath { get { if (m_oCatalog != null) { return m_oCatalog.PackagePath + "%" + m_sInnerPath; } else { return null; } } set { throw new InvalidOperationException(); } }
		[XmlIgnore]
		public string Location { get { return m_oCatalog.RelayDescriptor.Location; } }
		[XmlIgnore]
		public string Relay { get { return m_oCatalog.RelayDescriptor.Relay; } }
		[XmlIgnore]
		public bool IsFile { get { return false; } }
		[XmlIgnore]
		public int FileType
		{
			get { return 1; }
			set { }
		}
		#endregion

		#region Persisted properties

		private string m_sInnerPath = String.Empty;
		[XmlIgnore]
		public int TestCount { get { return m_cTestDescriptors.Count; } }
		[XmlAttribute("settings-group-index")]
		public int SettingsGroupIndex { get; set; }
		/// <summary>
		/// One-based view of the stored zero-based index: index 0 reads as 1, and setting 3 stores
		/// index 2.
		/// </summary>
		[XmlIgnore]
		public int SettingsGroupNumber { get { return SettingsGroupIndex + 1; } set { SettingsGroupIndex = value - 1; } }
		[XmlAttribute("inner-path")]
		public string InnerPath { get { return m_sInnerPath; } set { m_sInnerPath = value; } }
	  
		private string m_sTestType;
		[XmlAttribute("test-type")]
		public string TestType { get { return m_sTestType; } set { m_sTestType = value; } }

	  private string m_sTestPlanName;

		[XmlAttribute("name")]
		public string Name { get { return m_sTestPlanName; } set { m_sTestPlanName = value; } }
	  
		private Infrastructure.EPassFail m_eTestPlanStatus;
		[XmlAttribute("test-plan-status")]
		public Infrastructure.EPassFail TestPlanStatus { get { return m_eTestPlanStatus; } set { m_eTestPlanStatus = value; } }

		private string m_sTestPlanId;
		[XmlAttribute("test-plan-id")]
		public string TestPlanId { get { return m_sTestPlanId; } set { m_sTestPlanId = value; } }

		private string m_sPsWebVersion;
		[XmlAttribute("ps-web-version")]
		public string PsWebVersion { get { return m_sPsWebVersion; } set { m_sPsWebVersion = value; } }

		private int m_iComplianceTestInterval_mo;
		[XmlAttribute("test-interval")]
		public int ComplianceTestInterval_mo { get { return m_iComplianceTestInterval_mo; } set { m_iComplianceTestInterval_mo = value; HasTestInterval = true; } }

		private bool m_bPlanEnabled = true;
		[XmlAttribute("testplan-enabled")]
		[DefaultValue(true)]
		public bool PlanEnabled { get { return m_bPlanEnabled; } set { m_bPlanEnabled = value; } }

        //This tag has become deprecated as it was not being properly preserved in history.
        //We now have DateLastCompliantRun_utc
        [XmlAttribute("compliance-date")]
		public string OBS_XML_ComplianceDateString
		{
			// Returning null keeps XmlSerializer from writing this attribute, while the setter
			// below still accepts it from older XML.
			get
			{
				//obsolete
				return null;
			}
			set
			{
        // Routes the old compliance-date attribute into the newer last-compliant-run string.
        XML_DateLastCompliantRunString = value;
			}
		}

		private string m_sWorkOrderNumber;
		[XmlAttribute("workorder-number")]
		[DefaultValue("")]
		public string WorkOrderNumber { get { return m_sWorkOrderNumber; } set { m_sWorkOrderNumber = value; } }

		[XmlAttribute("comments")]
		public string Comments { get; set; }

    [XmlAttribute("status-last-compliant-session")]
    public Infrastructure.EPassFail LastCompliantSessionStatus { get; set; }

    [XmlAttribute("compliance-required-test-count")]
    public int ComplianceRequiredTestCount { get; set; }

    private List<TestDescriptor> m_cTestDescriptors = new List<TestDescriptor>();
    [XmlArray("test-descriptors")]
    [XmlArrayItem("test-descriptor")]
    public List<TestDescriptor> TestDescriptors { get { return m_cTestDescriptors; } }
		#endregion // Persisted properties
		#region Construction
		public TestPlanDescriptor()
		{
		}
		public TestPlanDescriptor(ProtectionSuiteTestPlan oTestPlan)
		{
			FillFromTestPlanModel(oTestPlan);
		}
		#endregion // Construction
		#region ICloneable implementation
		public object Clone()
		{
			// The copy is shallow, so it shares the test descriptor list and the catalog with the
			// original.
			return MemberwiseClone();
		}
		#endregion // ICloneable implementation
		#region List View Related
		public ListViewItem MakeListViewItem(bool bIsMru)
		{
			// Passes an empty relative path, so both overloads return the same result.
			return MakeListViewItem(String.Empty, bIsMru);
		}
		public ListViewItem MakeListViewItem(string sPathRelativeTo, bool bIsMru)
		{
			return null;
		}
		public string GetFilterText(int ixColumn)
		{
			return null;
		}
		#endregion

		#region Copy Data In/Out
		public void FillFromTestPlanModel(ProtectionSuiteTestPlan oTestPlan)
		{
			m_sTestPlanName = oTestPlan.Label;
			m_dtTestDue_utc = oTestPlan.TestDue_utc;
			m_dtDateLastAnyRun_utc = oTestPlan.LastRunDate_utc;
			SettingsGroupIndex = oTestPlan.SettingsGroupIndex;
			m_eTestPlanStatus = oTestPlan.TestPlanStatus;
			m_sTestPlanId = oTestPlan.Id.ToString();
			m_sWorkOrderNumber = oTestPlan.WorkOrderNumber;
   
			// Copies the fields one at a time into the existing m_oChangeInfo object instead of
			// replacing it.
			m_oChangeInfo.CreatedBy = oTestPlan.ChangeInfo.CreatedBy;
			m_oChangeInfo.ModifiedBy = oTestPlan.ChangeInfo.ModifiedBy;
			m_oChangeInfo.DateModified_utc = oTestPlan.ChangeInfo.DateModified_utc;
			m_oChangeInfo.DateCreated_utc = oTestPlan.ChangeInfo.DateCreated_utc;

			m_dtDateLastCompliantRun_utc = oTestPlan.ComplianceDate_utc;
			m_dtLastCompliantSessionDate_utc = oTestPlan.LastComplianceSessionDate_utc;
			LastCompliantSessionStatus = oTestPlan.LastComplianceSessionStatus;
			ComplianceRequiredTestCount = oTestPlan.ComplianceRequiredTestCount;

			RegulatoryCategoryCode = oTestPlan.RegulatoryCategoryCode;

			// The error count is copied only when the formula context is connected. Otherwise
			// m_icFormulaErrors keeps whatever it held before.
			if(oTestPlan.FormulaContext.IsConnected){
				m_icFormulaErrors = oTestPlan.FormulaErrorCount;
			}

			// Assigned through the property, so HasTestInterval is set by filling
			// from the model.
			ComplianceTestInterval_mo = oTestPlan.ComplianceTestInterval_mo;
			// The list is cleared first so that filling the same descriptor again does not
			// duplicate tests.
			m_cTestDescriptors.Clear();
			foreach(ProtectionSuiteTestBase oTest in oTestPlan.Tests)
			{
				m_cTestDescriptors.Add(new TestDescriptor(oTest));
			}
			// The plan counts as enabled when there is no proxy or when the proxy's enabled value
			// comes back null.
			m_bPlanEnabled = oTestPlan.GetProxy()?.Enabled.CurrentValue ?? true;
			Comments = oTestPlan.Comments;
		}
		#endregion

		#region Validation

    public int TotalErrorCount
    {
      get {
        // Adds each test's errors to the plan's formula errors: 2 formula errors plus tests with
        // 1, 0 and 3 errors gives 6.
        int ic = FormulaErrorCount;
        foreach (TestDescriptor d in this.m_cTestDescriptors)
        {
          ic += d.ErrorCount;
        }
        return ic;
      }
    }

  	public bool MissingDescriptorInfo
		{
			get
			{
				// An interval that was never assigned counts as missing, even when every test is
				// complete.
				if(!HasTestInterval)
				{
					return true;
				}
				foreach (TestDescriptor oDescriptor in TestDescriptors)
				{
					if (oDescriptor.MissingDescriptorInfo)
						return true;
				}
				// A plan whose interval is set and whose test list is empty is never reported as
				// missing information.
				return false;
			}
		}
		#endregion

		#region Basic Test Plans
		public bool IsBasic
		{
			get
			{
				foreach (TestDescriptor oDescriptor in TestDescriptors)
				{
					if (!oDescriptor.IsBasic)
						return false;
				}
				// This is also reached with no tests, so an empty plan counts as basic.
				return true;
			}
		}
	  #endregion

    #region Self-initializing descriptors

    /// <summary>
    /// Given a collection of operator objects, adds operators to the list in this
    /// object that are not already present.
    /// </summary>
    internal void CollectOperators(List<String> cOperators)
    {
      // Each test descriptor adds its operators in list order to the shared list.
      foreach (TestDescriptor oDescriptor in TestDescriptors)
        oDescriptor.CollectOperators(cOperators);
    }
    #endregion
	}
}
