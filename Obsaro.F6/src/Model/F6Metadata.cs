using Obsaro.IO;
namespace Obsaro.F6.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using Obsaro.F6.Model;
    using Obsaro.Metadata;
    using CysaRo;
    using Obsaro.Util;
    using Obsaro.F6.LocalizedStrings;
    using System.Xml.Serialization;
    
    /// <summary>
    /// F6 Metadata
    /// </summary>
    public class F6Metadata : EnumMetadata<EBuiltInPicklist>
    {
        /// <summary>
        /// Its member names become the WorkorderReason default item codes. Undefined is skipped by
        /// AddEnumPicklistItems.
        /// </summary>
        private enum EBuiltInWorkorderReason
        {
            Undefined,
            Unspecified,
            Scheduled,
            Preventive,
            Complaint,
            Event
        }

        /// <summary>
        /// List of plugin custom metadata instances.
        /// </summary>
        private static List<IPluginCustomMetadata> s_cIPluginCustomMetadata = null;

        /// <summary>
        /// Get list of plugin custom metadata instances.
        /// </summary>
        public static List<IPluginCustomMetadata> PluginCustomMetadata
        {
            get
            {
                // The list is created lazily and is not guarded, so concurrent first calls may
                // build it twice.
                if (s_cIPluginCustomMetadata == null)
                {
                    s_cIPluginCustomMetadata = new List<IPluginCustomMetadata>();
                    s_cIPluginCustomMetadata.Add(new Obsaro.F6.Model.BelravelPluginCustomMetadata());
                }

                return s_cIPluginCustomMetadata;
            }
        }

        #region Serializer

        /// <summary>
        /// object serializer
        /// </summary>
        public static XMLModelSerializer<F6Metadata> Serializer = new XMLModelSerializer<F6Metadata>();

        #endregion

        #region Picklist codes

        private static string Relay_PicklistCodeName = "Name";
        private static string Relay_PicklistCodeSerialNumber = "SerialNumber";
        private static string Relay_PicklistCodeDeviceMfr = "DeviceMfr";
        private static string Relay_PicklistCodeSpecialID = "SpecialID";
        private static string Relay_PicklistCodeDeviceModel = "DeviceModel";
        private static string Relay_PicklistCodeAssetCode = "AssetCode";
        private static string Relay_PicklistCodeDescription = "Description";
        private static string Relay_PicklistCodeInServiceDate = "InServiceDate";
        private static string Relay_PicklistCodeDeviceFunction = "DeviceFunction";
        private static string Relay_PicklistCodeStation = "StationName";
        private static string Relay_PicklistCodeCircuit = "Circuit";
        private static string Relay_PicklistCodeLocation = "Location";
        private static string Relay_PicklistCodeFirmwareVersion = "FirmwareVersion";
        private static string Relay_PicklistCodeCompany = "Company";
        private static string Relay_PicklistCodeFirmwareDate = "FirmwareDate";
        private static string Relay_PicklistCodeDivision = "Division";
        private static string Relay_PicklistCodeOverallRegulatoryCode = "OverallRegulatoryCode";

        /// <summary>
        /// Codes of the built-in relay picklists.
        /// </summary>
        private static readonly IList<string> RelayBuiltInPicklistCodes = new ReadOnlyCollection<string>(new List<string>
        {
            Relay_PicklistCodeName,
            Relay_PicklistCodeSerialNumber,
            Relay_PicklistCodeDeviceMfr,
            Relay_PicklistCodeSpecialID,
            Relay_PicklistCodeDeviceModel,
            Relay_PicklistCodeAssetCode,
            Relay_PicklistCodeDescription,
            Relay_PicklistCodeInServiceDate,
            Relay_PicklistCodeDeviceFunction,
            Relay_PicklistCodeStation,
            Relay_PicklistCodeCircuit,
            Relay_PicklistCodeLocation,
            Relay_PicklistCodeFirmwareVersion,
            Relay_PicklistCodeCompany,
            Relay_PicklistCodeFirmwareDate,
            Relay_PicklistCodeDivision,
            Relay_PicklistCodeOverallRegulatoryCode
        });

        /// <summary>
        /// Maximum length of a regulatory category name.
        /// </summary>
        public static int MAX_CATEGORY_NAME = 40;

        /// <summary>
        /// Maximum regulatory category interval in months.
        /// </summary>
        public static int MAX_CATEGORY_MONTHS = 600;

        #endregion

        #region Properties

        /// <summary>
        /// Out of view firmware constraints list.
        /// </summary>
        [XmlElement("firmware-contraint-list")]
        public FirmwareConstraintList FirmwareConstraintList
        {
            get;
            set;
        }

        /// <summary>
        /// Battery Types
        /// </summary>
        [XmlArray("battery-infos")]
        [XmlArrayItem("battery-info")]
        public List<BatteryInfo> BatteryInfos
        {
            get { return m_cBatteryInfos; }
        }
        private List<BatteryInfo> m_cBatteryInfos = new List<BatteryInfo>();
        #endregion

        /// <summary>
        /// ctor
        /// </summary>
        public F6Metadata()
            : base()
        {
            FirmwareConstraintList = new FirmwareConstraintList();
        }

        /// <summary>
        /// Creates F6Metadata from xml, first deserializing and then reconciling with classic code
        /// </summary>
        /// <param name="sXml">Deserializable Xml string</param>
        /// <param name="bLocal">Are we creating the TB or the Admin metadata</param>
        /// <returns></returns>
        public static F6Metadata Create(string sXml, bool bLocal)
        {
            F6Metadata oMetadata = null;

            try
            {
                if (!string.IsNullOrEmpty(sXml))
                {
                    oMetadata = F6Metadata.Serializer.DeserializeFromString(sXml);
                }

                if (oMetadata != null)
                {
                    // This runs before the defaults are rebuilt so that a Date-typed InServiceDate
                    // is stored as Text. Any exception thrown here is swallowed and a fresh
                    // instance is used.
                    ReconcileInServiceDate(oMetadata);
                }

            }
            catch
            {
                // ignored
            }

            // Null, empty or undeserializable XML all end up as a new default instance. The later
            // steps therefore always have an object to work on.
            if (oMetadata == null)
            {
                //  Something got corrupted or this is the first time we are trying a deserialize.
                oMetadata = new F6Metadata();
            }

            // An empty or missing constraint list is refilled with the initial constraints. A
            // non-empty list is kept as loaded.
            if (oMetadata.FirmwareConstraintList.Constraints == null || oMetadata.FirmwareConstraintList.Constraints.Count < 1)
            {
                oMetadata.FirmwareConstraintList.Initialize();
            }

            // The defaults are built from the loaded picklists so that user list items for
            // List-type fields carry over into the new definitions.
            List<Picklist> lPicklists = CreateDefaultPicklists(oMetadata.PickLists);

            // ConvertPicklists replaces the whole dictionary only for old-format data. In that
            // case it has to run before Reconcile, which adds any built-in picklists that are
            // still missing.
            ConvertPicklists(oMetadata.PickLists, lPicklists);


            // bLocal marks the default items that Reconcile adds as locally added. These items
            // then survive a later MergeFromAdmin.
            oMetadata.Reconcile(bLocal);

            return oMetadata;
        }

        #region Legacy reconciliation
        /// <summary>
        /// ProMetric 5 rev v5.04.18 has a bug that allows InSerivceDate to get saved in the metadata.xml as a string. 
        /// ShowMe3.5 stores it as a date. The bug is fixed in ProMetric 5.0.4.23.  We need to reconcile our metadata
        /// type to treat certain types as dates in case F6 did not get a chance to correct it. Scenario
        /// is user imports a tes file using a corrupted pm 5 metadata then later opens the project in F6 before
        /// running the test set the import into on F6.  The test set and project get corrupted. 
        /// 
        /// This function address that bug for F6.
        /// </summary>
        /// <param name="oMetadata">Metadata object</param>
        private static void ReconcileInServiceDate(F6Metadata oMetadata)
        {
            Picklist oPickList = oMetadata.GetPicklist(Relay_PicklistCodeInServiceDate);

            //
            //  Account for deserialization  creating a picklist if not there.
            if (oPickList == null)
            {
                return;
            }

            // The getter's picklist is switched to Text, and the loop below fixes the same code in
            // XML_PickLists. Without both, the serialized copy would keep the Date type.
            if (oPickList.Type == EPicklistListType.Date)
            {
                oPickList.Type = EPicklistListType.Text;
            }

            //
            //  Process imported in the parsing implementation.
            foreach (Picklist oTemp in oMetadata.XML_PickLists)
            {
                //
                //  Action on the first one found
                if (oTemp.Code == Relay_PicklistCodeInServiceDate)
                {
                    //
                    //  Have first but it is not the correct type.
                    if (oTemp.Type != EPicklistListType.Date)
                    {
                        break;
                    }

                    //
                    // Found incorrect type, reconcile and break.
                    oTemp.Type = EPicklistListType.Text;
                    break;
                }
            }
        }
        #endregion


        #region Public functions

        /// <summary>
        /// creates and returns an xml string that represents the instance
        /// </summary>
        /// <returns>xml string</returns>
        public string SerializeToString()
        {
            return F6Metadata.Serializer.SerializeToRawString(this);
        }

        /// <summary>
        /// Gets a list of RetestIntervals, optionally excluding the inherit category.
        /// </summary>
        /// <returns></returns>
        public List<RetestIntervals> GetRetestIntervalsList(bool bExcludeInherit)
        {
            return GetRetestIntervalsList(bExcludeInherit, false);
        }

        /// <summary>
        /// Gets a list of RetestIntervals, optionally excluding the inherit and N/A categories.
        /// </summary>
        /// <returns></returns>
        public List<RetestIntervals> GetRetestIntervalsList(bool bExcludeInherit, bool bExcludeNA)
        {
            // The values are copied into a new list, so removing entries never changes
            // RetestIntervals itself. lKeys is copied so the dictionary is not touched during the
            // loop.
            List<RetestIntervals> lRI = new List<RetestIntervals>(this.RetestIntervals.Values);
            List<string> lKeys = new List<string>(this.RetestIntervals.Keys);

            if (bExcludeInherit || bExcludeNA)
            {
                foreach (string sKey in lKeys)
                {
                    if ((bExcludeInherit && this.IsInherit(sKey)) 
                        || (bExcludeNA && this.IsNA(sKey))) 
                    {
                        lRI.Remove(this.RetestIntervals[sKey]);
                    }
                }
            }
            return lRI;
        }
        #endregion

        #region protected functions

        /// <summary>
        /// Ensures certain values exist and that all strings are set using the resource file.
        /// </summary>
        protected void Reconcile(bool bLocal)
        {
            //
            //  Create any missing built-in picklists. If it is created, it will be missing its default 
            //  values. Those are added as a trailing entry in the loop.
            foreach (Obsaro.F6.Model.EBuiltInPicklist eBuiltIn in System.Enum.GetValues(typeof(Obsaro.F6.Model.EBuiltInPicklist)))
            {
                //  ignore undefined
                if (eBuiltIn == 0) continue;
                
                string sPicklistCode = eBuiltIn.ToString();

                //  Ensure that the picklist is created
                Picklist oPicklist = this.EnsurePicklist(sPicklistCode);
                //
                //  Set the display
                oPicklist.Name = F6Shared.Localizer.EnumString(typeof(Obsaro.F6.Model.EBuiltInPicklist), eBuiltIn);

                //  All the picklists that are created within EnsureStandardPicklists are created with 
                //  0 items.  If this is not the case, then the item is defined and will not get the 
                //  default list.
               
                if (oPicklist.Items.Count == 0)
                {
                    AddDefaultPicklistItems(eBuiltIn, oPicklist, bLocal);
                }
            }

            //  First, ensure that all plugin custom metadata Picklist instances exist within the 
            //  default metadata.
            ReconcilePluginCustomMetadata();
            // This runs after the plugin pass. It adds only the categories that are missing, so
            // intervals edited in saved data are kept.
            ReconcileTqmMetadata();
        }

        /// <summary>
        /// Convert Original Picklists 
        /// </summary>
        /// <param name="picklists"></param>
        /// <param name="defaultPicklists"></param>
        protected static void ConvertPicklists(Dictionary<string, Picklist> picklists, List<Picklist> defaultPicklists)
        {
            //  Container properties for picklists were added in v5.06.

            //  If any one picklist has a valid Container property we'll assume they all do.                
            int nCount = picklists.Values.Count(x => x.Container != null);
            // Max runs only when at least one Container is set, because Max on an empty dictionary
            // would throw.
            int nMax = (nCount == 0) ? 0 : picklists.Values.Max(x => x.ContainerIndex);

            //  If we have picklists without the Container property we need to promote all custom codes into the default metadata file.
            if ((nCount == 0) || (nMax < 1))
            {
                // This snapshot must be taken before Clear. PA_ codes and codes that match a
                // default are left out, so the Add calls below cannot hit a duplicate key.
                List<Picklist> lCustom = picklists.Values.Where(x => x.IsCustom && !x.Code.StartsWith("PA_") && !defaultPicklists.Any(y => y.Code == x.Code)).ToList();
                picklists.Clear();

                //  add all default types first
                foreach (Picklist oPicklist in defaultPicklists)
                {
                    picklists.Add(oPicklist.Code, oPicklist);
                }

                //  Add all custom types         
                int nRow = 1;
                int nColumn = 1;
                foreach (Picklist oPicklist in lCustom)
                {
                    oPicklist.Container = "Custom";
                    oPicklist.ContainerIndex = (int)Obsaro.Metadata.EBuiltInPicklistContainer.Custom;
                    oPicklist.IsCustom = true;
                    oPicklist.Required = false;
                    // A custom list with items becomes an editable drop-down, and one without
                    // items becomes plain text entry.
                    oPicklist.EditOption = (oPicklist.Items.Count > 0) ? DropDownEdit.Yes : DropDownEdit.No;
                    oPicklist.Row = nRow;
                    oPicklist.Column = nColumn;
                    // Custom fields are laid out two per row: (1,1), (1,2), (2,1), (2,2), and so
                    // on.
                    if (nColumn == 2)
                    {
                        nRow++;
                        nColumn = 1;
                    }
                    else
                    {
                        nColumn++;
                    }
                    picklists.Add(oPicklist.Code, oPicklist);
                }
            }

            //  Convert any Protected Apparatus types
            foreach (Picklist oPicklist in picklists.Values)
            {
                //  Protected Apparatus
                if (oPicklist.Container == "ProtectedApparatus")
                {
  
                    oPicklist.ContainerIndex = (int)EBuiltInPicklistContainer.ProtectedApparatus;
                }

                //  Custom
                else if (oPicklist.IsCustom)
                {
                    oPicklist.Container = "Custom";
                    oPicklist.ContainerIndex = (int)EBuiltInPicklistContainer.Custom;
                }
            }
        }

        /// <summary>
        /// Determines whether code referrs to built in picklist
        /// </summary>
        /// <param name="picklistCode"></param>
        /// <returns></returns>
        public static bool IsBuiltInPicklistCode(string picklistCode)
        {
            bool bIsBuiltIn = false;
            if (!string.IsNullOrEmpty(picklistCode))
            {
                bIsBuiltIn = RelayBuiltInPicklistCodes.Contains(picklistCode);
            }
            return bIsBuiltIn;
        }

        /// <summary>
        /// Create default picklist metadata
        /// </summary>
        /// <param name="picklists"></param>
        /// <returns></returns>
        protected static List<Picklist> CreateDefaultPicklists(Dictionary<string, Picklist> origPicklists)
        {
            int row, column;
            string code, name;

            List<Picklist> picklists = new List<Picklist>();

            //  *** relay *** - 16 types
            string container = "Relay";
            int index = (int)EBuiltInPicklistContainer.Relay;
            row = 1; column = 1;
            code = Relay_PicklistCodeName;
            name = "Name";
            Picklist picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 1; column = 2;
            code = Relay_PicklistCodeSerialNumber;
            name = "Serial Number";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 2; column = 1;
            code = Relay_PicklistCodeDeviceMfr;
            name = "Manufacturer";
            // Only List-type fields take over the loaded items. Text fields start empty. The item
            // objects are shared with the original picklist, not cloned.
            List<PicklistItem> pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 2; column = 2;
            code = Relay_PicklistCodeSpecialID;
            name = "Special ID";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 3; column = 1;
            code = Relay_PicklistCodeDeviceModel;
            name = "Device Model";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 3; column = 2;
            code = Relay_PicklistCodeAssetCode;
            name = "Asset Tag";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 4; column = 1;
            code = Relay_PicklistCodeDescription;
            name = "Description";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 4; column = 2;
            code = Relay_PicklistCodeInServiceDate;
            name = "InService Date";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 5; column = 1;
            code = Relay_PicklistCodeDeviceFunction;
            name = "Device Function";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 5; column = 2;
            code = Relay_PicklistCodeStation;
            name = "Station";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 6; column = 1;
            code = Relay_PicklistCodeCircuit;
            name = "Circuit";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 6; column = 2;
            code = Relay_PicklistCodeLocation;
            name = "Location";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 7; column = 1;
            code = Relay_PicklistCodeFirmwareVersion;
            name = "Firmware Version";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 7; column = 2;
            code = Relay_PicklistCodeCompany;
            name = "Company";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 8; column = 1;
            code = Relay_PicklistCodeFirmwareDate;
            name = "Firmware Date";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 8; column = 2;
            code = Relay_PicklistCodeDivision;
            name = "Division";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);


            //  *** protected apparatus *** - 10 picklists
            container = "ProtectedApparatus";
            index = (int)EBuiltInPicklistContainer.ProtectedApparatus;

            row = 1; column = 1;
            code = "PA_Name";
            name = "Name";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 1; column = 2;
            code = "PA_SerialNumber";
            name = "Serial Number";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 2; column = 1;
            code = "PA_ApparatusType";
            name = "Apparatus Type";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            // The apparatus types are appended after any items that were carried over. A list
            // loaded with these codes will therefore contain them twice.
            AddEnumPicklistItems(CysaRo.Localizer, picklist, typeof(Obsaro.IO.EApparatus), false, true);
            picklists.Add(picklist);

            row = 2; column = 2;
            code = "PA_SpecialID";
            name = "Special ID";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 3; column = 1;
            code = "PA_DeviceMfr";
            name = "Manufacturer";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 3; column = 2;
            code = "PA_Location";
            name = "Location";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 4; column = 1;
            code = "PA_DeviceModel";
            name = "Device Model";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 4; column = 2;
            code = "PA_Company";
            name = "Company";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            row = 5; column = 1;
            code = "PA_Description";
            name = "Description";
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.Text, DropDownEdit.No, row, column, null);
            picklists.Add(picklist);

            row = 5; column = 2;
            code = "PA_Division";
            name = "Division";
            pl = (origPicklists.ContainsKey(code)) ? origPicklists[code].Items : null;
            picklist = CreatePicklist(container, index, code, name, EPicklistListType.List, DropDownEdit.Yes, row, column, pl);
            picklists.Add(picklist);

            return picklists;
        }

        /// <summary>
        /// Create picklist
        /// </summary>
        /// <param name="container"></param>
        /// <param name="containerIndex"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="editOption"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        protected static Picklist CreatePicklist(string container, int containerIndex, string code, string name, EPicklistListType type, DropDownEdit editOption, int row, int column, List<PicklistItem> items)
        {
            Picklist picklist = new Picklist();

            picklist.Container = container;
            picklist.ContainerIndex = containerIndex;
            picklist.Code = code;
            picklist.Name = name;
            picklist.IsCustom = false;
            picklist.Type = type;
            picklist.EditOption = editOption;
            picklist.Required = false;
            picklist.Row = row;
            picklist.Column = column;
            if (items != null)
            {
                picklist.Items.AddRange(items);
            }

            return picklist;
        }

        /// <summary>
        /// Ensures each metadata class that implements IPluginCustomMetadata have a corresponding picklist
        /// definition in this metadata instance.
        /// </summary>
        private void ReconcilePluginCustomMetadata()
        {
            List<string> codes = new List<string>();
            List<string> deletedCodes = new List<string>();

            //  First pass - ensure that the target framework has all of the plugin framework
            //  custom metadata Picklist instances loaded or add them.
            foreach (IPluginCustomMetadata meta in PluginCustomMetadata)
            {
                foreach (Picklist pl in meta.GetPluginCustomPicklists())
                {
                    this.EnsurePicklist(pl);
                    codes.Add(pl.Code);
                }
            }

            //  Second pass - remove unsaved custom picklists from this instance
            //  if the plugin(s) do not exist.
            foreach (Picklist pl in this.PickLists.Values)
            {
                // Only locked custom picklists that no plugin supplied are removed. Unlocked user
                // custom picklists are kept.
                if (pl.IsCustom && pl.IsLocked && !codes.Contains(pl.Code))
                {
                    //  While mutable in the second pass, it is best not to change the
                    //  collection in the first pass.
                    deletedCodes.Add(pl.Code);
                }
            }

            foreach (string code in deletedCodes)
            {
                this.PickLists.Remove(code);
            }
        }

        /// <summary>
        /// Ensures that the know Built-in TQM categories have default values.
        /// </summary>
        private void ReconcileTqmMetadata()
        {
            foreach (EBuiltinTBMCategory eBuiltIn in System.Enum.GetValues(typeof(EBuiltinTBMCategory)))
            {
                string sKey = eBuiltIn.ToString();
                if (!this.RetestIntervals.ContainsKey(sKey))
                {
                    RetestIntervals oTqm = new RetestIntervals();
                    oTqm.RegulatoryCategoryCode = sKey;

                    //
                    //  Set the display
                    oTqm.Name = F6Shared.Localizer.EnumString(typeof(Obsaro.F6.Model.EBuiltinTBMCategory), eBuiltIn);

                    //  Account for the known built-in test interval defaults for the 
                    //  target region. These will fall back to the US/CDN intervals,
                    //  but can/should be changed to the correct defaults based on the
                    //  localizer.
                    switch (eBuiltIn)
                    {
                        case EBuiltinTBMCategory.PtCt:
                            oTqm.PlanningIntervalMonths = 12;
                            oTqm.WarningIntervalMonths = 18;
                            oTqm.ComplianceIntervalMonths = 24;
                            break;
                        case EBuiltinTBMCategory.Battery:
                            oTqm.PlanningIntervalMonths = 2;
                            oTqm.WarningIntervalMonths = 3;
                            oTqm.ComplianceIntervalMonths = 4;
                            break;
                        case EBuiltinTBMCategory.Functional:
                            oTqm.PlanningIntervalMonths = 36;
                            oTqm.WarningIntervalMonths = 48;
                            oTqm.ComplianceIntervalMonths = 72;
                            break;
                        case EBuiltinTBMCategory.Calibration:
                            oTqm.PlanningIntervalMonths = 36;
                            oTqm.WarningIntervalMonths = 48;
                            oTqm.ComplianceIntervalMonths = 72;
                            break;
                        case EBuiltinTBMCategory.Communications:
                            oTqm.PlanningIntervalMonths = 36;
                            oTqm.WarningIntervalMonths = 48;
                            oTqm.ComplianceIntervalMonths = 72;
                            break;
                        case EBuiltinTBMCategory.Manual:
                        case EBuiltinTBMCategory.Inherit:
                            // Manual and Inherit carry no fixed interval, so all three months are
                            // set to int.MinValue. Heal later clamps these to 1 and reports the
                            // category as changed.
                            oTqm.WarningIntervalMonths = oTqm.ComplianceIntervalMonths = oTqm.PlanningIntervalMonths = int.MinValue;
                            break;
                    }
                    this.RetestIntervals[sKey] = oTqm;
                }
            }
        }
        #endregion


        /// <summary>
        /// manipulate picklist stuff
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="sName"></param>
        /// <param name="sContainer"></param>
        /// <param name="editOption"></param>
        /// <param name="bIncludeItems"></param>
        public void AddCustomPickList(String sCode, String sName, Boolean bIncludeItems)
        {
            // A list of no container, whose entries may be edited.
            AddCustomPickList(sCode, sName, null, DropDownEdit.Yes, bIncludeItems);
        }

        public void AddCustomPickList(String sCode, String sName, String sContainer, DropDownEdit editOption, Boolean bIncludeItems)
        {
            Picklist picklist = CreateNewCustomPicklist(sCode, sName, sContainer, editOption);

            if (bIncludeItems)
            {
                AddSamplePicklistItems(picklist, false);
            }

            // Dictionary.Add throws if sCode is already present. GetNewCustomCodeName gives a free
            // numeric code.
            PickLists.Add(sCode, picklist);
        }

        /// <summary>
        /// Get a comma-separated string
        /// </summary>
        /// <param name="oPicklist"></param>
        /// <returns></returns>
        public string GetCommaSeparatedString(Picklist oPicklist)
        {
            if (oPicklist == null)
            {
                return string.Empty;
            }

            StringBuilder buf = new StringBuilder(oPicklist.Name);
            foreach (PicklistItem item in oPicklist.Items)
            {
                // The result has the picklist name first, then each item name, all joined by
                // commas. Names are not escaped, so a comma inside a name splits it.
                buf.Append("," + item.Name);
            }
            return buf.ToString();
        }

        /// <summary>
        /// Get a new custom code name
        /// </summary>
        /// <returns></returns>
        public String GetNewCustomCodeName()
        {
            int nCount = 1;
            // This returns the lowest free positive integer code. For example, with "1" and "3" in
            // use it returns "2".
            while (this.PickLists.ContainsKey(nCount.ToString()))
            {
                nCount++;
            }
            return nCount.ToString();
        }

        /// <summary>
        /// Remove a picklist with the given code
        /// </summary>
        /// <param name="sCode"></param>
        public void RemovePickList(string sCode)
        {
            // Built-in picklists are never removed here. An unknown code does nothing.
            if (PickLists.ContainsKey(sCode) && PickLists[sCode].IsCustom)
            {
                PickLists.Remove(sCode);
            }
        }

        /// <summary>
        /// Create a new picklist
        /// </summary>
        /// <param name="sCode"></param>
        /// <param name="sName"></param>
        /// <param name="sContainer"></param>
        /// <param name="editOption"></param>
        /// <returns></returns>
        private Picklist CreateNewCustomPicklist(String sCode, String sName, String sContainer, DropDownEdit editOption)
        {
            Picklist picklist = new Picklist();
            picklist.Code = sCode;
            picklist.Name = sName;
            picklist.Container = sContainer;
            picklist.IsCustom = true;
            picklist.EditOption = editOption;
            return picklist;
        }

        /// <summary>
        /// Add default picklist items
        /// </summary>
        /// <param name="ePicklist"></param>
        /// <param name="oPicklist"></param>
        /// <param name="bLocal"></param>
        private void AddDefaultPicklistItems(EBuiltInPicklist ePicklist, Picklist oPicklist, bool bLocal)
        {
            //
            //  enum type whose values fill the picklist
            Type type = null;

            //
            //  If true, permanent - meaning that the value cannot be removed from the toolkit.
            bool bPermanent = false;

            //
            //  Switch on the picklist
            switch (ePicklist)
            {
                //
                //  built in enum mappings
                case EBuiltInPicklist.SettingSnapshotType:
                    type = typeof(ESettingsSnapshot);
                    bPermanent = true;
                    break;
                case EBuiltInPicklist.WorkorderReason:
                    type = typeof(EBuiltInWorkorderReason);
                    break;
            }

            //
            //  Add the enum values when the picklist maps to an enum type.
            if (type != null)
            {
                AddEnumPicklistItems(oPicklist, type, bLocal, bPermanent);
            }
        }

        /// <summary>
        /// Add enumerator picklist items
        /// </summary>
        /// <param name="oPicklist"></param>
        /// <param name="oType"></param>
        /// <param name="bLocal"></param>
        static private void AddEnumPicklistItems(Picklist oPicklist, Type oType, bool bLocal, bool bPermanent)
        {
            //
            //  F6 Toolkit
            AddEnumPicklistItems(F6Shared.Localizer, oPicklist, oType, bLocal, bPermanent);
        }

        /// <summary>
        /// Add enumerator picklist items with a custom localizer
        /// </summary>
        /// <param name="localizedStringProvider"></param>
        /// <param name="oPicklist"></param>
        /// <param name="oType"></param>
        /// <param name="bLocal"></param>
        /// <param name="bPermanent"></param>
        static private void AddEnumPicklistItems(ListControlLocalizer localizedStringProvider, Picklist oPicklist, Type oType, bool bLocal, bool bPermanent)
        {
            //
            //  Add each defined enum value except the undefined/unknown placeholders
            foreach (Enum iOption in Enum.GetValues(oType))
            {
                // Items are filtered by name rather than by value, so any enum member named
                // Undefined or Unknown is skipped whatever its number.
                if (iOption.ToString() != "Undefined" && iOption.ToString() != "Unknown")
                {
                    PicklistItem item = new PicklistItem();
                    item.Code = iOption.ToString();

                    item.Name = localizedStringProvider.EnumString(oType, iOption);
                    item.LocallyAdded = bLocal;
                    item.Permanent = bPermanent;
                    oPicklist.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Add sample picklist items
        /// </summary>
        /// <param name="oPicklist"></param>
        /// <param name="bLocal"></param>
        private void AddSamplePicklistItems(Picklist oPicklist, bool bLocal)
        {
            //
            //  don't have access to MetaData.XML so we're faking it
            for (int i = 1; i < 4; i++)
            {
                oPicklist.Items.Add(new PicklistItem(oPicklist.Name + "-" + i, bLocal));
            }
        }

        /// <summary>
        /// Add picklist items
        /// </summary>
        /// <param name="oPicklist"></param>
        /// <param name="items"></param>
        /// <param name="bLocal"></param>
        private void AddPicklistItems(Picklist oPicklist, string[] items, bool bLocal)
        {
            int nSize = items.Length;
            for (int j = 0; j < nSize; j++)
            {
                oPicklist.Items.Add(new PicklistItem(items[j], bLocal));
            }
        }

        #region Public
        /// <summary>
        /// Gets whether the picklist dictionary has custom Picklists
        /// </summary>
        [XmlIgnore]
        public bool HasCustomCodes
        {
            get
            {
                foreach (Picklist picklist in PickLists.Values)
                {
                    if (picklist.IsCustom)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the codes of all custom picklists.
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<String> CustomCodes
        {
            get
            {
                List<String> keys = new List<String>();
                foreach (Picklist picklist in PickLists.Values)
                {
                    if (picklist.IsCustom)
                    {
                        keys.Add(picklist.Code);
                    }
                }
                return keys;
            }
        }

        /// <summary>
        /// Get a picklist name
        /// </summary>
        /// <param name="sCode"></param>
        /// <returns></returns>
        public String GetPickListName(string sCode)
        {
            if (PickLists.ContainsKey(sCode))
            {
                return PickLists[sCode].Name;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get a custom picklist as csv
        /// </summary>
        /// <returns></returns>
        public List<String> GetCustomPicklistAsCsv()
        {
            List<String> lists = new List<String>();
            foreach (Picklist picklist in PickLists.Values)
            {
                if (picklist.IsCustom)
                {
                    lists.Add(GetCommaSeparatedString(picklist));
                }
            }
            return lists;
        }

        /// <summary>
        /// Adds a new blank Regulatory Category. Once it has a unique name the data should be serialized.
        /// </summary>
        /// <returns></returns>
        public Obsaro.Metadata.RetestIntervals AddNewCategory()
        {
            int nCount = 1;
            string sKey;
            do
            {
                // Numbered names are tried until one is not yet a key. The generated name is used
                // as both code and display name.
                sKey = SR.NewCategory(nCount++);
            } while (IsKeyUsed(sKey));

            RetestIntervals oTqm = new RetestIntervals();
            oTqm.Name = oTqm.RegulatoryCategoryCode = sKey;

            this.RetestIntervals.Add(sKey, oTqm);
            return oTqm;
        }

        /// <summary>
        /// If this is a keyword that is recognized for manual values. This is 
        /// not to be confused with IsNa which applies a "N/A" style flag.
        /// </summary>
        /// <param name="sRegulatoryCategoryCode">Regulatory category code.</param>
        /// <returns>True if the code is a recognized manual code. Otherwise, false.</returns>
        public bool IsManualRetestInterval(string sRegulatoryCategoryCode)
        {
            return (sRegulatoryCategoryCode == EBuiltinTBMCategory.Manual.ToString());
        }

        /// <summary>
        /// Checks whether the code is the inherit category.
        /// </summary>
        /// <param name="sRegulatoryCategoryCode">Regulatory category code.</param>
        /// <returns>True if the code is a recognized retest metadata inherit code. Otherwise, false.</returns>
        public bool IsInherit(string sRegulatoryCategoryCode)
        {
            return (sRegulatoryCategoryCode == EBuiltinTBMCategory.Inherit.ToString());
        }

        /// <summary>
        /// Checks whether the code is the N/A category.
        /// </summary>
        /// <param name="sRegulatoryCategoryCode">Regulatory category code.</param>
        /// <returns>True if the code is a recognized retest metadata N/A code. Otherwise, false.</returns>
        public bool IsNA(string sRegulatoryCategoryCode)
        {
            // Compares against the Manual code, the same value IsManualRetestInterval tests, so a
            // Manual category counts as N/A and is dropped from the list when bExcludeNA is true.
            return (sRegulatoryCategoryCode == EBuiltinTBMCategory.Manual.ToString());
        }

        /// <summary>
        /// Check if the provided key is already used in the dictionary.
        /// </summary>
        /// <param name="sTestKey">Unique key naming a particular regulatory category.</param>
        /// <returns>True if the key is already used, otherwise false.</returns>
        public bool IsKeyUsed(string sTestKey)
        {
            return this.RetestIntervals.ContainsKey(sTestKey);
        }

        #endregion

        #region Private
        /// <summary>
        /// Lookup the compliance test interval for the provided regulatory category.
        /// </summary>
        /// <param name="sRegulatoryCategoryCode">Regulatory category code.</param>
        /// <returns>The compliance interval in months. Acceptable ranges are 1 to 600, however this
        /// metadata class may include out of range values. If the key is not found 
        /// nothing/zero is returned.</returns>
        private int LookupComplianceRetestInterval(string sRegulatoryCategoryCode)
        {
            if (!string.IsNullOrEmpty(sRegulatoryCategoryCode) && this.RetestIntervals.ContainsKey(sRegulatoryCategoryCode))
            {
                return this.RetestIntervals[sRegulatoryCategoryCode].ComplianceIntervalMonths;
            }

            return 0;
        }
        #endregion

        #region Compliance Retest Interval Calcualtions
        /// <summary>
        /// Determine the valid end regulatory category code based on the combination of the plan and relay.
        /// </summary>
        /// <param name="sRelayRegulatoryCategoryCode">Relay regulatory category code.</param>
        /// <param name="sPlanRegulatoryCategoryCode">Plan regulatory category code.</param>
        /// <returns>A valid non inherit regulatory category code.</returns>
        public string GetEffectiveRegulatoryCategoryCode(string sRelayRegulatoryCategoryCode, string sPlanRegulatoryCategoryCode)
        {
            //
            //  If the plan value is not an inherit, then we use that.
            if (!IsInherit(sPlanRegulatoryCategoryCode))
            {
                // Any plan code other than Inherit wins over the relay code, including null or an
                // unknown code.
                return sPlanRegulatoryCategoryCode;
            }

            //
            //  The relay value is the end result, so return that instead.
            return sRelayRegulatoryCategoryCode;
        }

        /// <summary>
        /// Get the compliance retest interval of the provided regulatory category.
        /// </summary>
        /// <param name="sRegulatoryCategoryCode">Regulatory category code.</param>
        /// <returns>The compliance interval in months. Acceptable ranges are 1 to 600, however this
        /// metadata class may include out of range values. If the key is not found 
        /// nothing/zero is returned.</returns>
        /// <remarks>If this is analizing the interval for the N/A or inherit category it should 
        /// be guarded against user interface input, but a result of nothing/zero will be
        /// returned.</remarks>
        public int GetComplianceRetestInterval(string sRegulatoryCategoryCode, int iUserTestInterval_mo)
        {
            if (this.IsManualRetestInterval(sRegulatoryCategoryCode))
            {
                // For the Manual category the interval comes from the caller and is not looked up,
                // because Manual stores only int.MinValue.
                return iUserTestInterval_mo;
            }

            // Unknown, null or empty codes return 0, which GetNextTestDate treats as not
            // applicable.
            return this.LookupComplianceRetestInterval(sRegulatoryCategoryCode);
        }

        /// <summary>
        /// Get the metadata dependency for the compliance retest interval of the provided regulatory category.
        /// </summary>
        /// <param name="sRegulatoryCategoryCode">Regulatory category code.</param>
        /// <returns>The human readable format of the category.</returns>
        /// <remarks>If this is analizing the interval for the N/A or inherit category it should 
        /// be guarded against user interface input, string.Empty will be
        /// returned.</remarks>
        public string GetComplianceCategoryName(string sRegulatoryCategoryCode)
        {
            if ((sRegulatoryCategoryCode != null) && (this.RetestIntervals.ContainsKey(sRegulatoryCategoryCode)))
            {
                return this.RetestIntervals[sRegulatoryCategoryCode].Name;
            }

            return string.Empty;
        }
        #endregion

        #region Admin Specific
        /// <summary>
        /// Merge the altered False Code picklist items from the Admin Tool.
        /// </summary>
        /// <param name="oAdminMetadata">Metadata instance from the admin tool.</param>
        public void MergeFromAdmin(F6Metadata oAdminMetadata)
        {
            Picklist oPicklist;

            //
            // a.) Add/Alter based on the Admin metadata.
            foreach (Obsaro.Metadata.Picklist oAdminPicklist in oAdminMetadata.PickLists.Values)
            {
                string sKey = oAdminPicklist.Code;
                if (!this.PickLists.ContainsKey(sKey))
                {
                    this.PickLists[sKey] = new Obsaro.Metadata.Picklist { Code = sKey };
                }

                oPicklist = this.PickLists[sKey];

                //
                //  Copy over the picklist definition from the Admin metadata.
                oPicklist.Name = oAdminPicklist.Name;
                oPicklist.Container = oAdminPicklist.Container;
                oPicklist.ContainerIndex = oAdminPicklist.ContainerIndex;
                oPicklist.Column = oAdminPicklist.Column;
                oPicklist.Row = oAdminPicklist.Row;
                oPicklist.GridColumn = oAdminPicklist.GridColumn;
                oPicklist.IsCustom = oAdminPicklist.IsCustom;
                oPicklist.Type = oAdminPicklist.Type;
                oPicklist.SourceField = oAdminPicklist.SourceField;

                oPicklist.IsLocked = oAdminPicklist.IsLocked;
                oPicklist.ReadOnly = oAdminPicklist.ReadOnly;
                oPicklist.EditOption = oAdminPicklist.EditOption;
                oPicklist.Required = oAdminPicklist.Required;
                oPicklist.Apparatus = oAdminPicklist.Apparatus;

                //
                //  Store a copy of the Toolkit visible items so they can be merged
                List<PicklistItem> lOrig = new List<PicklistItem>(oPicklist.Items);

                //
                //  Transact the work on the picklist, this should update or remove existing
                //  key-values respectively.               
                oPicklist.Items.Clear();
                oPicklist.Items.AddRange(oAdminPicklist.Items);

                //
                //  Re-add the changes made by the end user. These need to persist over whatever
                //  the Admin had configuration set.
                foreach (Obsaro.Metadata.PicklistItem oItem in lOrig)
                {
                    // A user item is kept only if the Admin list has no item with the same name.
                    // It is re-added as a new locally added item with no code.
                    if (oItem.LocallyAdded && !oPicklist.Names.Contains(oItem.Name))
                    {
                        oPicklist.Items.Add(new Obsaro.Metadata.PicklistItem(oItem.Name, true));
                    }
                }
            }

            //
            //  b.) Remove any not found in the metadata.xml.
            foreach (Obsaro.Metadata.Picklist checkPicklist in (new List<Picklist>(this.PickLists.Values)))
            {
                if (!oAdminMetadata.PickLists.ContainsKey(checkPicklist.Code))
                {
                    this.PickLists.Remove(checkPicklist.Code);
                }
            }

            //
            //  Testing Quality Metadata c.) Side load data.
            this.RetestIntervals = oAdminMetadata.RetestIntervals;
            this.FirmwareConstraintList = oAdminMetadata.FirmwareConstraintList;
            this.m_cBatteryInfos = oAdminMetadata.BatteryInfos;
        }

        /// <summary>
        /// Heals key-values that can cause the file to be rejected.
        /// </summary>
        /// <returns>True if any regulatory category was corrected.</returns>
        public bool Heal()
        {
            bool bRVal = false;
            foreach (Obsaro.Metadata.RetestIntervals oData in this.RetestIntervals.Values)
            {
                string sOrigName = oData.Name;
                int nOrigComplianceInterval = oData.ComplianceIntervalMonths;
                int nOrigWarningInterval = oData.WarningIntervalMonths;
                int nOrigPlanningInterval = oData.PlanningIntervalMonths;

                // Names longer than MAX_CATEGORY_NAME (40) are cut to their first 40 characters.
                if (oData.Name.Length > MAX_CATEGORY_NAME)
                {
                    oData.Name = oData.Name.Substring(0, MAX_CATEGORY_NAME);
                }
                // Each interval is clamped to 1..MAX_CATEGORY_MONTHS. For example, 0 becomes 1,
                // 700 becomes 600 and int.MinValue becomes 1. Zero and negative values never
                // survive a heal.
                oData.ComplianceIntervalMonths = Math.Max(1, Math.Min(oData.ComplianceIntervalMonths, MAX_CATEGORY_MONTHS));
                oData.WarningIntervalMonths = Math.Max(1, Math.Min(oData.WarningIntervalMonths, MAX_CATEGORY_MONTHS));
                oData.PlanningIntervalMonths = Math.Max(1, Math.Min(oData.PlanningIntervalMonths, MAX_CATEGORY_MONTHS));

                // Reports a change only when a name or interval actually differed, so a category
                // already in range keeps the result false.
                if (sOrigName != oData.Name
                    || nOrigComplianceInterval != oData.ComplianceIntervalMonths
                    || nOrigWarningInterval != oData.WarningIntervalMonths
                    || nOrigPlanningInterval != oData.PlanningIntervalMonths)
                {
                    bRVal = true;
                }
            }

            if (this.PickLists.ContainsKey(Obsaro.F6.Model.EBuiltInPicklist.SettingSnapshotType.ToString()))
            {
                ESettingsSnapshot eTestingType;
                foreach (PicklistItem oPicklistItem in this.PickLists[Obsaro.F6.Model.EBuiltInPicklist.SettingSnapshotType.ToString()].Items)
                {
                    // An item is Permanent exactly when its code parses as an ESettingsSnapshot
                    // name. Items added by users lose the flag, and built-in ones regain it.
                    oPicklistItem.Permanent = Enum.TryParse(oPicklistItem.Code, out eTestingType);
                }
            }

            return (bRVal);
        }
        #endregion

        #region Job Product Specific
        /// <summary>
        /// Get the next test date for a relay with the provided values
        /// </summary>
        /// <param name="dComplianceDate_utc">Compliance test retest date</param>
        /// <param name="iComplianceTestInterval_mo">Compliance test retest interval</param>
        /// <returns>The next recommeneded test date.</returns>
        public DateTime GetNextTestDate(DateTime dComplianceDate_utc, int iComplianceTestInterval_mo)
        {
            DateTime dValue = dComplianceDate_utc;
            // An unset compliance date is passed through unchanged, so callers see MinValue rather
            // than a date computed from year 1.
            if (dValue == DateTime.MinValue)
            {
                return dValue;
            }

            int nValue = iComplianceTestInterval_mo;

            // A zero interval or a compliance date of MaxValue means not applicable.
            if ((nValue == 0) || (dValue.Date == DateTime.MaxValue.Date))
            {
                return DateTime.MaxValue;
            }

            // AddMonths keeps the day where possible and clamps to the month's end. For example,
            // Jan 31 plus 1 month gives Feb 28 (or 29), and Mar 15 plus 24 gives Mar 15 two years
            // on. A negative interval moves the date backwards.
            return dValue.AddMonths(nValue);
        }
        #endregion
    
    }
}
