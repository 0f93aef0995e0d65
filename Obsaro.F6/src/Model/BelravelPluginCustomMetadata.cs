/*
 * Builds the list of customer picklist fields by taking the base plugin's list and, when a licence
 * feature bit or a command-line switch is present, appending ten general, eight relay and eighteen
 * station-battery entries. Every entry comes from CreateNewItem with a key, a label, an entry type
 * and an apparatus scope, and the appended entries follow the base entries in call order.
 */
using System;
using System.Collections.Generic;

using Obsaro.Metadata;
using Obsaro.F6.Util;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Adds customer-specific picklist fields for general equipment, relay tests and station
    /// battery tests on top of the base plugin's lists.
    /// </summary>
    public class BelravelPluginCustomMetadata : ProTesTPluginCustomMetadata
    {
        /// <summary>
        /// The extra block runs when the bit with value 8 is set in F6LicenseHelper.Features or the
        /// command line contains " -BELRAVEL" in any letter case. For example, Features 12 passes
        /// the bit test and 4 fails it. The switch needs the leading space, so "app.exe -belravel"
        /// matches.
        /// </summary>
        public override List<Picklist> GetPluginCustomPicklists()
        {
            // The base result is extended in place and returned, so the base entries keep their
            // positions ahead of the added ones. Keys here are not compared with keys already in
            // that list.
            List<Picklist> cPicklists = base.GetPluginCustomPicklists();

            // for sub menu
            if ((F6LicenseHelper.Features & 8) > 0 || Environment.CommandLine.Contains(" -BELRAVEL", StringComparison.OrdinalIgnoreCase))
            {
                // general parameters
                cPicklists.Add(CreateNewItem("EquipmentStatus", "Equipment Status", EPicklistListType.SingleChoice, EPicklistApparatus.None));
                // The first argument is the key, the second the label shown to the user, then the
                // entry type and the apparatus scope. The keys are what get stored, so renaming
                // one orphans any data saved under the old key.
                cPicklists.Add(CreateNewItem("LatestWorkorder", "Latest Workorder", EPicklistListType.FreeText, EPicklistApparatus.None));
                // SingleChoice entries take one value from a list, while FreeText entries such as
                // LatestWorkorder above take typed text.
                cPicklists.Add(CreateNewItem("SystemVoltage", "System Voltage", EPicklistListType.SingleChoice, EPicklistApparatus.None));
                cPicklists.Add(CreateNewItem("ObjectType", "Object Type", EPicklistListType.SingleChoice, EPicklistApparatus.None));
                // The key and the label need not match. The key stays "Position" while the user
                // sees "Line Name Position".
                cPicklists.Add(CreateNewItem("Position", "Line Name Position", EPicklistListType.FreeText, EPicklistApparatus.None));
                // Date entries hold a date rather than text, like InspectionDate below and
                // ChargerInServiceDate in the battery group.
                cPicklists.Add(CreateNewItem("ManufactureDate", "Manufacture Date", EPicklistListType.Date, EPicklistApparatus.None));
                // The label here has no space, unlike the others.
                cPicklists.Add(CreateNewItem("InspectionDate", "InspectionDate", EPicklistListType.Date, EPicklistApparatus.None));
                // ReportedBy is free text, so any name can be typed in.
                cPicklists.Add(CreateNewItem("ReportedBy", "Reported By", EPicklistListType.FreeText, EPicklistApparatus.None));
                cPicklists.Add(CreateNewItem("MainWorkCenter", "Main Work Center", EPicklistListType.SingleChoice, EPicklistApparatus.None));
                // Comments is the only TextArea entry in this method. It closes the group of ten
                // general fields, all scoped to EPicklistApparatus.None.
                cPicklists.Add(CreateNewItem("Comments", "Comments", EPicklistListType.TextArea, EPicklistApparatus.None));

                //For Relay Test Level
                cPicklists.Add(CreateNewItem("OD43ID", "OD43 Number", EPicklistListType.FreeText, EPicklistApparatus.Relay));
                // The relay entries are tied to EPicklistApparatus.Relay, unlike the general ones
                // above, which use None.
                cPicklists.Add(CreateNewItem("OD43Revision", "OD43 Revision Number", EPicklistListType.FreeText, EPicklistApparatus.Relay));
                cPicklists.Add(CreateNewItem("RelayPhase", "Relay Phase", EPicklistListType.SingleChoice, EPicklistApparatus.Relay));
                cPicklists.Add(CreateNewItem("AutomationType", "Automation Type", EPicklistListType.SingleChoice, EPicklistApparatus.Relay));
                cPicklists.Add(CreateNewItem("RelayCommunication", "Relay Communication", EPicklistListType.SingleChoice, EPicklistApparatus.Relay));
                // RAS ID is a single-choice field even though its key ends in "ID", whereas OD43ID
                // above is free text.
                cPicklists.Add(CreateNewItem("RASID", "RAS ID", EPicklistListType.SingleChoice, EPicklistApparatus.Relay));
                // The IP address is free text, so no address format is enforced by this entry
                // type.
                cPicklists.Add(CreateNewItem("IPAddress", "IP Address", EPicklistListType.FreeText, EPicklistApparatus.Relay));
                cPicklists.Add(CreateNewItem("RelayRackNumber", "Relay Rack Number", EPicklistListType.FreeText, EPicklistApparatus.Relay));

                //For Station Battery Test Type
                cPicklists.Add(CreateNewItem("BuildingType", "Building Type", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                // Breaker size is chosen from a list, while breaker type on the next line is typed
                // in.
                cPicklists.Add(CreateNewItem("BreakerSize", "Breaker Size", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("BreakerType", "Breaker Type", EPicklistListType.FreeText, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("BatteryVoltage", "Battery Voltage", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("BatteryType", "Battery Type", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                // Ampere hour is free text rather than a list choice, so any rating can be
                // entered.
                cPicklists.Add(CreateNewItem("AmpereHour", "Ampere Hour", EPicklistListType.FreeText, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("PanelType", "Panel Type", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("DCStationLoad", "DC Station Load", EPicklistListType.FreeText, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("DCWireSize", "DC Wire Size", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                // The key "NumberOfCharger" and the label "Charger Number" differ in wording, and
                // any saved data is filed under the key.
                cPicklists.Add(CreateNewItem("NumberOfCharger", "Charger Number", EPicklistListType.FreeText, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("InputVAC", "Input VAC", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                // Input VAC is a list choice, but the phase count is typed in as free text.
                cPicklists.Add(CreateNewItem("InputVACPhases", "Input VAC Phases", EPicklistListType.FreeText, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("ACWireSize", "AC Wire Size", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("BatteryRackType", "Battery Rack Type", EPicklistListType.FreeText, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("ChargerMfr", "Charger Manufacturer", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                cPicklists.Add(CreateNewItem("ChargerModel", "Charger Model", EPicklistListType.SingleChoice, EPicklistApparatus.StationBattery));
                // The only Date entry among the eighteen station-battery fields.
                cPicklists.Add(CreateNewItem("ChargerInServiceDate", "Charger InService Date", EPicklistListType.Date, EPicklistApparatus.StationBattery));
                // The last battery entry, after which the method returns the combined list.
                cPicklists.Add(CreateNewItem("ChargerEquipNumber", "Charger Equipment Number", EPicklistListType.FreeText, EPicklistApparatus.StationBattery));
            }
            // Without the licence or the switch, the base list is returned unchanged.
            return cPicklists;
        }
    }
}
