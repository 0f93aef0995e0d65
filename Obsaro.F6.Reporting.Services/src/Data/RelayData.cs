/*
 * Builds the per-relay section of the report. MakeDictionaryItem copies the model relay's old
 * relay and apparatus nameplates, a short header and, for station batteries, a battery
 * configuration into a RelayData, with each one wrapped in a list. It then calls
 * BuildCustomNamepairValues, which reads the session's custom nameplate codes and keeps those
 * whose pick list applies to this kind of relay. It sorts them by name and splits them into two
 * columns. The test plan, instrument and setting lists start empty.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.F6.Reporting.Services.Extensions;

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Captures the fields for the header of the battery report
    /// </summary>
    public class BatteryConfiguration
    {
        public string Manufacturer { get; set; }
        public string ModelNumber { get; set; }

        /// <summary>
        /// Capability flags become "X" when true and an empty string when false.
        /// </summary>
        public string MustMeasureStraps { get; set; }
        public string CountCells { get; set; }
        public string CountCellsPerJar { get; set; }
        public string NominalCellVoltage { get; set; }
        public string CanMeasureCellVoltagesInJar { get; set; }
        public string CanMeasureCellConductance { get; set; }
        public string CanMeasureStrapsInJar { get; set; }
        public string CanMeasureSpecificGravity { get; set; }
    }

    /// <summary>
    /// One custom nameplate entry; BuildCustomNamepairValues sets Column to 1 or 2 to split the
    /// entries across two columns.
    /// </summary>
    public class CustomData
    {
        public int Column { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// Captures the data needed for the entire Relay
    /// </summary>
    public class RelayData {
		/// <summary>
		/// MakeDictionaryItem puts exactly one element in the relay nameplate, apparatus nameplate
		/// and header lists, and one or none in BatteryConfiguration.
		/// </summary>
		public List<RelayNameplateData> RelayNameplate { get; set; }
		public List<ApparatusNameplateData> ApparatusNameplate { get; set; }
        public List<CustomData> CustomNameplateData { get; set; }
        public List<SimpleRelayHeader> HeaderInfo { get; set; }
		public List<TestPlan> TestPlans { get; set; }
		public List<InstrumentInfo> InstrumentInfos { get; set; }
		public List<RelaySetting> Settings { get; set; }
        public List<BatteryConfiguration> BatteryConfiguration { get; set; }

		/// <summary>
		/// Only source is null-checked; oDescriptor and the nameplates are read directly, so
		/// callers must supply them.
		/// </summary>
		internal static RelayData MakeDictionaryItem(Obsaro.F6.Model.Relay source, RelayDescriptor oDescriptor) {
			if(source == null) { throw new ArgumentNullException("source", "Unspecified relay."); }
			// IsStationBattery picks the nameplate type label here and the Apparatus label in the
			// header. AssetTag comes from AssetCode, and RegCategoryCode from the relay's overall
			// regulatory category code.
			var oRelayNameplate = new RelayNameplateData
			{
				Type = source.IsStationBattery ? "Station Battery Nameplate" : "Device Nameplate",
				Name = source.OldNameplates.Relay.Name,
				Manufacturer = source.OldNameplates.Relay.Manufacturer,
				ModelNumber = source.OldNameplates.Relay.ModelNumber,
				Description = source.OldNameplates.Relay.Description,

				//Relay Fields
				Function = source.OldNameplates.Relay.Function,
				Circuit = source.OldNameplates.Relay.Circuit,
				FirmwareVersion = source.OldNameplates.Relay.FirmwareVersion,
				FirmwareDate = source.OldNameplates.Relay.FirmwareDate,
				SerialNumber = source.OldNameplates.Relay.SerialNumber,
				SpecialID = source.OldNameplates.Relay.SpecialID,
				StationName = source.OldNameplates.Relay.StationName,
				Company = source.OldNameplates.Relay.Company,
				Division = source.OldNameplates.Relay.Division,
				Location = source.OldNameplates.Relay.Location,
				AssetTag = source.OldNameplates.Relay.AssetCode,
				InServiceDate_utc = source.OldNameplates.Relay.InServiceDate_utc.ReportDateTime(),
				RegCategoryCode = source.OverallRegulatoryCategoryCode
			};
			// InServiceDate_utc is not copied for the apparatus, so it stays null.
			var oApparatusNameplate = new ApparatusNameplateData
			{
				Name = source.OldNameplates.Apparatus.Name,
				Type = source.OldNameplates.Apparatus.ApparatusType.ToString(),
				Manufacturer = source.OldNameplates.Apparatus.Manufacturer,
				ModelNumber = source.OldNameplates.Apparatus.ModelNumber,
				Description = source.OldNameplates.Apparatus.Description,
				SerialNumber = source.OldNameplates.Apparatus.SerialNumber,
				SpecialID = source.OldNameplates.Apparatus.SpecialID,
				Company = source.OldNameplates.Apparatus.Company,
				Division = source.OldNameplates.Apparatus.Division,
				Location = source.OldNameplates.Apparatus.Location
			};
			// Run dates come from the descriptor, not the relay, and RelayStatus is left unset.
			var oSimpleRelayHeader = new SimpleRelayHeader
			{
				Apparatus = source.IsStationBattery ? "Station Battery" : "Device",
				Name = source.OldNameplates.Relay.Name,
				Description = source.OldNameplates.Relay.Description,
				DateLastRun = oDescriptor.DateLastRun_utc.ReportDateTime(),
				DateNextTestDue = oDescriptor.TestDue_utc.ReportDateTime()
			};
            // Built from source.StationBattery for every relay, but kept only when
            // IsStationBattery is true. A CountCellsPerJar of int.MinValue is treated as unset and
            // shown as "1", and NominalCellVoltage gets one decimal, so 2 becomes "2.0".
            BatteryConfiguration oBatteryConfigData = new BatteryConfiguration
            {

                Manufacturer = source.OldNameplates.Relay.Manufacturer,
                ModelNumber = source.OldNameplates.Relay.ModelNumber,

                MustMeasureStraps = source.StationBattery.MustMeasureStraps ? "X" : string.Empty,
                CountCells = source.StationBattery.CountCells.ToString(),
                CountCellsPerJar = (source.StationBattery.CountCellsPerJar == int.MinValue) ? "1" : source.StationBattery.CountCellsPerJar.ToString(),
                NominalCellVoltage = string.Format("{0:N1}", source.StationBattery.NominalCellVoltage),
                CanMeasureCellVoltagesInJar = source.StationBattery.CanMeasureCellVoltagesInJar ? "X" : string.Empty,
                CanMeasureCellConductance = source.StationBattery.CanMeasureCellConductance ? "X" : string.Empty,
                CanMeasureStrapsInJar = source.StationBattery.CanMeasureStrapsInJar ? "X" : string.Empty,
                CanMeasureSpecificGravity = source.StationBattery.CanMeasureSpecificGravity ? "X" : string.Empty
            };
			// TestPlans, InstrumentInfos and Settings start as empty lists; CustomNameplateData is
			// assigned after construction.
			var oRelayData = new RelayData
			{
				RelayNameplate = new List<RelayNameplateData>() { oRelayNameplate },
				ApparatusNameplate = new List<ApparatusNameplateData>() { oApparatusNameplate },
				HeaderInfo = new List<SimpleRelayHeader>() { oSimpleRelayHeader },
				TestPlans = new List<TestPlan>(),
				InstrumentInfos = new List<InstrumentInfo>(),
				Settings = new List<RelaySetting>(),
				BatteryConfiguration = source.IsStationBattery ? new List<BatteryConfiguration>() { oBatteryConfigData } : new List<BatteryConfiguration>()
			};

            //Generate Custom Data
            oRelayData.CustomNameplateData = BuildCustomNamepairValues(source);

			return oRelayData;
		}

        /// <summary>
        /// Build the custom namepair values.
        /// </summary>
        /// <param name="oRelay">The relay.</param>
        static List<CustomData> BuildCustomNamepairValues(Obsaro.F6.Model.Relay oRelay)
        {
            var retval = new List<CustomData>();
            // Custom codes and pick lists come from the static session preferences, so these must
            // be loaded before this runs.
            var data = TestPlanBase.SessionF6Preferences.F6Metadata;
            var customCodes = data.CustomCodes;
            var codeToNameMap = new Dictionary<string, string>();
            var names = new List<string>();

            foreach (var code in customCodes)
            {
                var picklist = data.PickLists[code];
                // A pick list applies when it is Common, when it is StationBattery for a battery
                // relay, or when it is Relay for any other relay.
                if ((picklist.Apparatus == Metadata.EPicklistApparatus.Common) ||
                    ((picklist.Apparatus == Metadata.EPicklistApparatus.StationBattery) && (oRelay.IsStationBattery)) ||
                    ((picklist.Apparatus == Metadata.EPicklistApparatus.Relay) && (!oRelay.IsStationBattery)))
                {
                    // The map goes from display name back to code, so two applicable pick lists
                    // with the same name make Dictionary.Add throw.
                    codeToNameMap.Add(picklist.Name, code);
                    names.Add(picklist.Name);
                }
            }

            // Sorting happens before column assignment, so the column split follows the sorted
            // order.
            Obsaro.Util.NaturalStringSorter.SortList(names);

            // The first half, rounded up, goes to column 1. Five names give a split of 3, so names
            // 0-2 go to column 1 and names 3-4 to column 2. No names give an empty list.
            int split = (names.Count + 1) / 2;
            for (int i = 0; i < names.Count; i++)
            {
                var code = codeToNameMap[names[i]];
                var displayName = names[i];
                // Each value is read by code from the relay's primary nameplate.
                var value = oRelay.GetNameplate(oRelay.PrimaryNameplateType).GetValue(code);
                var col = (i < split) ? 1 : 2;

                retval.Add(new CustomData()
                {
                    Name = displayName,
                    Value = value,
                    Column = col
                });
            }

            return retval;
        }
    }
}
