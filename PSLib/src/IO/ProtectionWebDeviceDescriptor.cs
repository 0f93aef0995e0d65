/*
 * Describes one device record from a remote database so it can be listed, filtered and bulk-edited
 * in the file browser. The descriptor wraps a DeviceInfo and reads its nameplate values through
 * DeviceInfoAdapter. The fixed column table, MakeListViewItem's cell order, GetFilterText's index
 * chain and GetColumnPicklist's index chain all use the same column positions, with custom
 * nameplate columns appended after the fixed ones. MakeQueryColumnSet and MakePicklistsSet map
 * column header text to query field names and to the regulatory category pick list. DbInfoComparer
 * orders DatabaseInfo objects by level and then by name.
 */
namespace Obsaro.PSLib.IO
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Drawing;
	using System.Windows.Forms;
	using Obsaro.F6.IO;
	using Obsaro.F6.LocalizedStrings;
	using Obsaro.F6.Model;
	using Obsaro.IO;
	using Obsaro.Metadata;
	using Obsaro.PSLib.ProtectionWeb.Navigation;
	using Obsaro.PSLib.UI;
	using PickList = Obsaro.Metadata.Picklist;

	public class ProtectionWebDeviceDescriptor : F6DescriptorBase, IFileDescriptor
	{
		/// <summary>
		/// True when there are no session preferences, or when the preferences do not ask to
		/// suppress test-due information.
		/// </summary>
		protected static bool IncludeTestDue
		{
			get { return SessionF6Preferences == null || !SessionF6Preferences.SuppressTestDueInfo; }
		}

		public DeviceInfo DeviceInfo { get; set; }

		/// <summary>
		/// Both IDs read straight from DeviceInfo, so they throw NullReferenceException if
		/// DeviceInfo is null.
		/// </summary>
		public Guid DatabaseID { get { return DeviceInfo.DatabaseId; } }
		public Guid DeviceID { get { return DeviceInfo.DeviceId; } }
		
		/// <summary>
		/// Returns the value of the nameplate entry whose code is exactly "Name", or an empty
		/// string if there is no such entry.
		/// </summary>
		public string Name
		{ 
			get 
			{
				NameplateDetailInfo oName = DeviceInfo.NameplateDetails.FirstOrDefault(n => n.Code == "Name");

				if (oName != null)
				{
					return oName.Value;
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Cached position of the Due column in s_aFileListColumnInfo1; -1 means it has not been
		/// found yet.
		/// </summary>
		static int s_ixColumnTestDue = -1;

		/// <summary>
		/// Fixed columns, 25 entries. Their order defines column indexes 0 to 24 for
		/// MakeListViewItem, GetFilterText and GetColumnPicklist, so adding, removing or reordering
		/// an entry means changing all three in step.
		/// </summary>
		static FileListColumnInfo[] s_aFileListColumnInfo1 =
		{
			new FileListColumnInfo(SR.FileBrowserColumn_Device, 100, false, true),
			new FileListColumnInfo(SR.FileBrowserColumn_Apparatus, 50, false, false),
			new FileListColumnInfo(SR.FileBrowserColumn_Company, 100, EBuiltInPicklist.Enumpwcompany.ToString()),
			new FileListColumnInfo(SR.FileBrowserColumn_Division, 100, EBuiltInPicklist.Enumpwdivision.ToString()),
			new FileListColumnInfo(SR.FileBrowserColumn_Location, 100, EBuiltInPicklist.Enumpwlocation.ToString()),
			new FileListColumnInfo(SR.FileBrowserColumn_Station, 100, EBuiltInPicklist.Enumpwstation.ToString()),
			new FileListColumnInfo(SR.FileBrowserColumn_Manufacturer, 100, EBuiltInPicklist.Enumpwdevicemfr.ToString()),
			new FileListColumnInfo(SR.FileBrowserColumn_Model, 80, EBuiltInPicklist.Enumpwdevicemodel.ToString()),
			new FileListColumnInfo(SR.FileBrowserColumn_SerialNumber, 100, false, true),
			new FileListColumnInfo(SR.FileBrowserColumn_Asset, 80, false, true),
			new FileListColumnInfo(SR.FileBrowserColumn_SpecID, 80, false, true),
			new FileListColumnInfo(SR.FileBrowserColumn_Function, 100, EBuiltInPicklist.Enumpwdevicefunction.ToString()),
			new FileListColumnInfo(SR.FileBrowserColumn_Circuit, 100, false, true),
			new FileListColumnInfo(SR.FileBrowserColumn_Description, 100, false, true),
			new FileListColumnInfo(SR.FileBrowserColumn_RegCat, 100, EBuiltInPicklist.Enumpwregcat.ToString()),
			new FileListColumnInfo(SR.FileBrowserColumn_PlanCount, 90, false, true, false, null),
			new FileListColumnInfo(SR.FileBrowserColumn_Mod, 100, true, false),
			new FileListColumnInfo(SR.FileBrowserColumn_LastAnyRun, 100, true, false),
			new FileListColumnInfo(SR.FileBrowserColumn_LastCompliantRun, 100, true, false),
			new FileListColumnInfo(SR.FileBrowserColumn_Due, 100, true, false),
			new FileListColumnInfo(SR.FileBrowserColumn_Created, 150, true, false),
			new FileListColumnInfo(SR.FileBrowserColumn_CreatedBy, 75, false, true),
			new FileListColumnInfo(SR.FileBrowserColumn_FormulaErrs, 100, false, true, false, null),
			new FileListColumnInfo(SR.FileBrowserColumn_Uploaded, 150, true, false),
			new FileListColumnInfo(SR.FileBrowserColumn_InSrvc, 100, true, false),
		};
		
		/// <summary>
		/// Built again on every access by passing the fixed table through AddCustomNameplateColumns
		/// from the base class.
		/// </summary>
		public static FileListColumnInfo[] ColumnsInfo
		{
			get { return AddCustomNameplateColumns(s_aFileListColumnInfo1); }
		}

		/// <summary>
		/// Finds the Due column by comparing header text. The loop does not break, so the last
		/// match wins. The result is cached only once a match is found; until then every call scans
		/// again and returns -1.
		/// </summary>
		public static int TestDueColumnIndex
		{
			get
			{
				if (s_ixColumnTestDue < 0)
				{
					for (int i = 0; i < s_aFileListColumnInfo1.Length; i++)
					{
						if (s_aFileListColumnInfo1[i].Text == SR.FileBrowserColumn_Due)
						{
							s_ixColumnTestDue = i;
						}
					}
				}

				return s_ixColumnTestDue;
			}
		}

		/// <summary>
		/// These IFileDescriptor members return fixed values and ignore assignments, since a device
		/// has no path or file type of its own.
		/// </summary>
		public int FileType { get { return 0; } set { /* do nothing */ } }
		public string FullPath { get { return string.Empty; } set { /* do nothing */ } }

		public bool IsFile { get { return true; } set { /* do nothing */ } }

		public FileListColumnInfo[] ListColumns { get { return ColumnsInfo; } }

		public ProtectionWebDeviceDescriptor(DeviceInfo oDeviceInfo)
		{
			this.DeviceInfo = oDeviceInfo;
		}

		public ListViewItem MakeListViewItem(bool bIsMru)
		{
			return MakeListViewItem(string.Empty, bIsMru);
		}

		/// <summary>
		/// Builds one row: 25 fixed cells in column-table order, then one cell per custom pick
		/// list. The custom cells follow the enumeration order of the metadata PickLists, so they
		/// line up with custom columns only if those are built in the same order.
		/// </summary>
		public ListViewItem MakeListViewItem(string sPathRelativeTo, bool bIsMru)
		{
			List<string> oCustomNPs = GetCustomNameplateValues(this.DeviceInfo.NameplateDetails);
            // Sized for exactly the fixed cells plus the custom cells. Adding a cell without
            // adding a column entry would overflow the array.
            string[] asMaster = new string[s_aFileListColumnInfo1.Length + oCustomNPs.Count];

			DeviceInfoAdapter info = new DeviceInfoAdapter(this.DeviceInfo);

			int ixColumn = 0;
			asMaster[ixColumn++] = info.Name;
			asMaster[ixColumn++] = info.IsBattery ? SR.FileBrowserApparatus_Battery : SR.FileBrowserApparatus_Relay;
			asMaster[ixColumn++] = info.Company;
			asMaster[ixColumn++] = info.Division;
			asMaster[ixColumn++] = info.Location;
			asMaster[ixColumn++] = info.Station;
			asMaster[ixColumn++] = info.DeviceMfr;
			asMaster[ixColumn++] = info.DeviceModel;
			asMaster[ixColumn++] = info.SerialNumber;
			asMaster[ixColumn++] = info.AssetCode;
			asMaster[ixColumn++] = info.SpecialId;
			asMaster[ixColumn++] = info.DeviceFunction;
			asMaster[ixColumn++] = info.Circuit;
			asMaster[ixColumn++] = info.Description;
			// Shows the category display name from metadata. GetFilterText returns the raw
			// category code instead.
			asMaster[ixColumn++] = SessionF6Preferences.F6Metadata.GetComplianceCategoryName(info.RegulatoryCategoryCode);
			asMaster[ixColumn++] = info.PlanCount.ToString();
			asMaster[ixColumn++] = GetTimestampString(info.LastModified_utc, false);
			asMaster[ixColumn++] = GetTimestampString(info.LastAnyRun_utc, false);
			asMaster[ixColumn++] = GetTimestampString(info.LastCompliantRun_utc, false);
			// Records the Due cell index, 19 with the current table, so its background can be
			// colored below.
			int ixDue = ixColumn;
			asMaster[ixColumn++] = GetTimestampString(info.NextTestDue_utc, false);
			asMaster[ixColumn++] = GetTimestampString(info.Created_utc, false);
			asMaster[ixColumn++] = info.CreatedBy;
			asMaster[ixColumn++] = info.NumberOfFormulaErrors.ToString();
			asMaster[ixColumn++] = GetTimestampString(info.LastUploaded_utc, false);
			asMaster[ixColumn++] = GetTimestampString(info.InServiceDate_utc, false);

			foreach (string sLocalizedCustomNPValue in oCustomNPs)
			{
				asMaster[ixColumn++] = sLocalizedCustomNPValue;
			}

			ListViewItem oItem = new ListViewItem(asMaster);
			// Without this, WinForms would draw every sub-item with the item's own style and
			// ignore the per-cell BackColor set below.
			oItem.UseItemStyleForSubItems = false;

			DateTime dtNow = DateTime.UtcNow;
			// A missing due date becomes DateTime.MinValue, which is earlier than now, so it is
			// shown as overdue.
			DateTime dtTestDue_utc = info.NextTestDue_utc ?? DateTime.MinValue;
			DateTime dtSixMonthsFromNow = dtNow.AddMonths(6);

			// Overdue is Tomato, due within six months is Yellow, and later is PaleGreen. For
			// example, a date three months ahead is not earlier than now but is earlier than now
			// plus six months, so it gets Yellow.
			oItem.SubItems[ixDue].BackColor = dtTestDue_utc < dtNow ? Color.Tomato :
				dtTestDue_utc < dtSixMonthsFromNow ? Color.Yellow : Color.PaleGreen;

			// Stores the descriptor on the item so list handlers can get back to the device.
			oItem.Tag = this;
			oItem.ToolTipText = SR.WebBrowserRelay_TT(info.Name, info.Location, string.Empty);
			if (this.m_dtTestDue_utc > DateTime.MinValue)
			{
				oItem.ToolTipText += SR.FileBrowser_TT_Due(this.m_dtTestDue_utc.ToShortDateString());
			}
			return oItem;
		}

		/// <summary>
		/// Returns one string per custom pick list, in PickLists order. Each string is the
		/// nameplate value with a matching code, or empty when the device has none. A null array
		/// gives an empty list, which adds no custom cells.
		/// </summary>
		private List<string> GetCustomNameplateValues(NameplateDetailInfo[] aoValues)
		{
			List<string> mi = new List<string>();

			if (aoValues == null)
			{
				return mi;
			}

			foreach (var customList in SessionF6Preferences.F6Metadata.PickLists.Values)
			{
				if (customList.IsCustom)
				{
					string value = string.Empty;
					foreach (NameplateDetailInfo nameplateValue in aoValues)
					{
						// Takes the first nameplate entry whose code equals the pick list code,
						// using ordinal, case-sensitive equality.
						if (nameplateValue.Code == customList.Code)
						{
							value = nameplateValue.Value;
							break;
						}
					}
					mi.Add(value);
				}
			}

			return mi;
		}

		/// <summary>
		/// Walks down the column index one step per fixed column, so the branch taken matches the
		/// cell order in MakeListViewItem. A negative index gives null. Indexes past the fixed
		/// columns fall through to the custom values. For example, 26 reaches the end as 1 and
		/// returns the second custom value. Indexes past the last custom value give null.
		/// </summary>
		public string GetFilterText(int ixColumn)
		{
			if (ixColumn < 0)
			{
				return null;
			}

			DeviceInfoAdapter oDevInfo = new DeviceInfoAdapter(this.DeviceInfo);

			if (ixColumn-- == 0) { return oDevInfo.Name; }
			if (ixColumn-- == 0) { return oDevInfo.IsBattery ? SR.FileBrowserApparatus_Battery : SR.FileBrowserApparatus_Relay; }
			
			if (ixColumn-- == 0) { return oDevInfo.Company; }
			if (ixColumn-- == 0) { return oDevInfo.Division; }
			if (ixColumn-- == 0) { return oDevInfo.Location; }
			if (ixColumn-- == 0) { return oDevInfo.Station; }
			if (ixColumn-- == 0) { return oDevInfo.DeviceMfr; }
			if (ixColumn-- == 0) { return oDevInfo.DeviceModel; }
			if (ixColumn-- == 0) { return oDevInfo.SerialNumber; }
			if (ixColumn-- == 0) { return oDevInfo.AssetCode; }
			if (ixColumn-- == 0) { return oDevInfo.SpecialId; }
			if (ixColumn-- == 0) { return oDevInfo.DeviceFunction; }
			if (ixColumn-- == 0) { return oDevInfo.Circuit; }
			if (ixColumn-- == 0) { return oDevInfo.Description; }
			// Returns the category code itself, not the localized name shown in the list cell.
			if (ixColumn-- == 0)
			{
				return oDevInfo.RegulatoryCategoryCode;
			}
			
			if (ixColumn-- == 0) { return this.DeviceInfo.PlanCount.ToString(); }
			if (ixColumn-- == 0) { return GetTimestampString(this.DeviceInfo.LastModified_utc, false); }
			if (ixColumn-- == 0) { return GetTimestampString(this.DeviceInfo.LastAnyRun_utc, false); }
			if (ixColumn-- == 0) { return GetTimestampString(this.DeviceInfo.LastCompliantRun_utc, false); }
			if (ixColumn-- == 0) { return GetTimestampString(this.DeviceInfo.NextTestDue_utc, false); }
			if (ixColumn-- == 0) { return GetTimestampString(this.DeviceInfo.Created_utc, false); }
			if (ixColumn-- == 0) { return this.DeviceInfo.CreatedBy; }

			if (ixColumn-- == 0) { return this.DeviceInfo.NumberOfFormulaErrors.ToString(); }
			if (ixColumn-- == 0) { return GetTimestampString(this.DeviceInfo.LastUploaded_utc, false); }
			// A missing or unparsable in-service date formats as DateTime.MinValue from the
			// adapter.
			if (ixColumn-- == 0) { return GetTimestampString(oDevInfo.InServiceDate_utc, false); }

			List<string> lstCustomNPValues = GetCustomNameplateValues(this.DeviceInfo.NameplateDetails);
			if (ixColumn < lstCustomNPValues.Count)
			{
				return lstCustomNPValues[ixColumn];
			}

			// Column not found or not supported
			return null;
		}

		/// <summary>
		/// Maps a column index to the field name used for bulk changes, with the same index walk as
		/// GetFilterText. It throws for a negative index and for columns that cannot be
		/// bulk-changed: Apparatus, PlanCount through Created, and FormulaErrs through InSrvc.
		/// Index 25 and above, which includes the custom columns, gives null.
		/// </summary>
		public static string GetColumnPicklist(int ixColumn)
		{
			if (ixColumn < 0)
			{
				throw new Exception("Invalid PWeb bulk change column");
			}

			// The strings returned here are used as they stand and do not always equal the
			// nameplate codes the adapter reads; for example, this returns "AssetTag" where the
			// adapter reads "AssetCode".
			if (ixColumn-- == 0) { return "DeviceName"; }
			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { return "Company"; }
			if (ixColumn-- == 0) { return "Division"; }
			if (ixColumn-- == 0) { return "Location"; }
			if (ixColumn-- == 0) { return "Station"; }
			if (ixColumn-- == 0) { return "DeviceMfr"; }
			if (ixColumn-- == 0) { return "DeviceModel"; }
			if (ixColumn-- == 0) { return "SerialNumber"; }
			if (ixColumn-- == 0) { return "AssetTag"; }
			if (ixColumn-- == 0) { return "SpecialId"; }
			if (ixColumn-- == 0) { return "DeviceFunction"; }
			if (ixColumn-- == 0) { return "Circuit"; }
			if (ixColumn-- == 0) { return "Description"; }
			if (ixColumn-- == 0) { return "RegulatoryCode"; }

			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { return "CreatedBy"; }

			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }
			if (ixColumn-- == 0) { throw new Exception("Invalid PWeb bulk change column"); }

			// Column not found or not supported
			return null;
		}

		/// <summary>
		/// Maps column header text to query field names. Apparatus and RegCat have no entry here;
		/// RegCat is served by MakePicklistsSet. Two headers that localize to the same text would
		/// make the initializer throw ArgumentException.
		/// </summary>
		public static Dictionary<string, string> MakeQueryColumnSet()
		{
			Dictionary<string, string> odColumnSet = new Dictionary<string, string>
			{
				{ SR.FileBrowserColumn_Device, "Name" },
				{ SR.FileBrowserColumn_Company, "Company" },
				{ SR.FileBrowserColumn_Division, "Division" },
				{ SR.FileBrowserColumn_Location, "Location" },
				{ SR.FileBrowserColumn_Station, "Station" },
				{ SR.FileBrowserColumn_Manufacturer, "DeviceMfr" },
				{ SR.FileBrowserColumn_Model, "DeviceModel" },
				{ SR.FileBrowserColumn_SerialNumber, "SerialNumber" },
				{ SR.FileBrowserColumn_Asset, "AssetCode" },
				{ SR.FileBrowserColumn_SpecID, "SpecialId" },
				{ SR.FileBrowserColumn_Function, "DeviceFunction" },
				{ SR.FileBrowserColumn_Circuit, "Circuit" },
				{ SR.FileBrowserColumn_Description, "Description" },
				{ SR.FileBrowserColumn_PlanCount, "PlanCount" },
				{ SR.FileBrowserColumn_Mod, "LastModified_utc" },
				{ SR.FileBrowserColumn_LastAnyRun, "LastAnyRun_utc" },
				{ SR.FileBrowserColumn_LastCompliantRun, "LastCompliantRun_utc" },
				{ SR.FileBrowserColumn_Due, "NextTestDue_utc" },
				{ SR.FileBrowserColumn_Created, "Created_utc" },
				{ SR.FileBrowserColumn_CreatedBy, "CreatedBy" },
				{ SR.FileBrowserColumn_FormulaErrs, "NumberOfFormulaErrors" },
				{ SR.FileBrowserColumn_Uploaded, "LastUploaded_utc" },
				{ SR.FileBrowserColumn_InSrvc, "InServiceDate_utc" },
			};

			return odColumnSet;
		}

		/// <summary>
		/// Builds the regulatory category pick list from the retest interval keys. Each kept entry
		/// shows the interval's Name and stores its key as the value. Keys that metadata marks as
		/// inherit or NA are skipped. The list is keyed by the RegCat header text.
		/// </summary>
		public static Dictionary<string, PickList> MakePicklistsSet()
		{
			PickList oRegCat = new PickList("RegulatoryCategoryCode");

			F6Metadata oMetadata = SessionF6Preferences.F6Metadata;
			Dictionary<string, RetestIntervals> omapRetestIntervals = oMetadata.RetestIntervals;

			foreach (string sKey in omapRetestIntervals.Keys)
			{
				if (!oMetadata.IsInherit(sKey) && !oMetadata.IsNA(sKey))
				{
					oRegCat.AddValue(omapRetestIntervals[sKey].Name, sKey);
				}
			}

			var odPickLists = new Dictionary<string, PickList>
			{
				{ SR.FileBrowserColumn_RegCat, oRegCat },
			};

			return odPickLists;
		}
	}
	
	
	/// <summary>
	/// Read-only view over a DeviceInfo. String fields come from nameplate entries looked up by
	/// code, and counts and timestamps are passed straight through.
	/// </summary>
	public class DeviceInfoAdapter
	{
		private readonly DeviceInfo m_oDeviceInfo;

		public DeviceInfoAdapter(DeviceInfo oDeviceInfo)
		{
			m_oDeviceInfo = oDeviceInfo;
		}

		public string Name { get { return GetValue("Name"); } }
		/// <summary>
		/// True only when DeviceType is exactly "Battery"; any other type, including null, counts
		/// as a relay in the Apparatus column.
		/// </summary>
		public bool IsBattery { get { return m_oDeviceInfo.DeviceType == "Battery"; } }
		public string Company { get { return GetValue("Company"); } }
		public string Division { get { return GetValue("Division"); } }
		public string Location { get { return GetValue("Location"); } }
		/// <summary>
		/// Some property names differ from the codes they read ("StationName", "SpecialID"). Codes
		/// are compared exactly, including case.
		/// </summary>
		public string Station { get { return GetValue("StationName"); } }
		public string DeviceMfr { get { return GetValue("DeviceMfr"); } }
		public string DeviceModel { get { return GetValue("DeviceModel"); } }
		public string SerialNumber { get { return GetValue("SerialNumber"); } }
		public string AssetCode { get { return GetValue("AssetCode"); } }
		public string SpecialId { get { return GetValue("SpecialID"); } }
		public string DeviceFunction { get { return GetValue("DeviceFunction"); } }
		public string Circuit { get { return GetValue("Circuit"); } }
		public string Description { get { return GetValue("Description"); } }
		public string RegulatoryCategoryCode { get { return GetValue("RegulatoryCategoryCode"); } }
		public int PlanCount { get { return m_oDeviceInfo.PlanCount; } }
		public int NumberOfFormulaErrors { get { return m_oDeviceInfo.NumberOfFormulaErrors; } }
		public DateTime? NextTestDue_utc { get { return m_oDeviceInfo.NextTestDue_utc; } }
		public DateTime? LastUploaded_utc { get { return m_oDeviceInfo.LastUploaded_utc; } }
		public DateTime? LastModified_utc { get { return m_oDeviceInfo.LastModified_utc; } }
		public DateTime? LastCompliantRun_utc { get { return m_oDeviceInfo.LastCompliantRun_utc; } }
		public DateTime? LastAnyRun_utc { get { return m_oDeviceInfo.LastAnyRun_utc; } }
		public DateTime? Created_utc { get { return m_oDeviceInfo.Created_utc; } }
		public string CreatedBy { get { return m_oDeviceInfo.CreatedBy; } }

		/// <summary>
		/// DateTime.TryParse uses the current culture and leaves DateTime.MinValue when the text is
		/// empty or cannot be parsed, so callers cannot tell "absent" from "unparsable".
		/// </summary>
		public DateTime InServiceDate_utc
		{
			get
			{
				DateTime dtInService;
				DateTime.TryParse(GetValue("InServiceDate"), out dtInService);
				return dtInService;
			}
		}

		/// <summary>
		/// Returns an empty string when there is no DeviceInfo or no nameplate entry with the code.
		/// Otherwise it returns the first matching entry's value.
		/// </summary>
		private string GetValue(string sCode)
		{
			if (m_oDeviceInfo == null)
			{
				return string.Empty;
			}

			NameplateDetailInfo oName = m_oDeviceInfo.NameplateDetails.FirstOrDefault(n => n.Code == sCode);

			return oName == null ? string.Empty : oName.Value;
		}
	}
	
	/// <summary>
	/// Orders DatabaseInfo objects for non-generic sorts. Lower Level sorts first, and names are
	/// compared ordinally, which is case-sensitive and culture-independent. Passing any other type
	/// fails the casts with InvalidCastException.
	/// </summary>
	internal class DbInfoComparer : IComparer
	{
		public int Compare(object o1, object o2)
		{
			// If at different levels, always sort by level
			DatabaseInfo dbInfo1 = (DatabaseInfo)o1;
			DatabaseInfo dbInfo2 = (DatabaseInfo)o2;

			if (dbInfo1.Level != dbInfo2.Level)
			{
				return dbInfo1.Level.CompareTo(dbInfo2.Level);
			}

			return string.Compare(dbInfo1.Name, dbInfo2.Name, StringComparison.Ordinal);
		}
	}
}
