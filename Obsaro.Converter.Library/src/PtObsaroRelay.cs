/*
 * Fills the old relay and apparatus nameplate fields of a converted relay from the user's advanced
 * nameplate conversion options. PtObsaroRelay passes construction unchanged to ObsaroRelay and
 * overrides only SetAdvancedNameplateSettings, which sets each nameplate field to the result of
 * GetAdvancedNameplateString. Every call passes a seed value, that field's option, the deepest
 * location list and the relay name, so a field's outcome depends on these inputs alone. Seeds come
 * from three sources: String.Empty, the relayFunction and relayAssetCode arguments, or the field's
 * own current value. The method changes fields on protSuiteRelay in place and returns nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Obsaro.ProTesT.Common;
using ObsaroInf = Obsaro.Infrastructure;
using Obsaro.Util;
using DataObj = Obsaro.F6.Model;


namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Relay converter for the ProtestWorks-style test databases; it maps the legacy location
    /// hierarchy onto the old nameplate fields using the user's advanced nameplate options.
    /// </summary>
    public class PtObsaroRelay : ObsaroRelay
    {
        /// <summary>
        /// Adds no state of its own; all eleven arguments go to ObsaroRelay in the same order,
        /// matching the F6tObsaroRelay constructor, so both converters can be created with the same
        /// argument list.
        /// </summary>
        public PtObsaroRelay(BackgroundWorker worker, OdbcDb odbcDb, string xmlPath, int dbVersion, double baseFrequency, string transientPath,
                ETestOrWorksheetType enumTestOrWorksheetType, string dbName, string origDbName, ELegacyDb eLegacyDb, ObsaroInf.ERotation ePhaseRotation)
            :
            base(worker, odbcDb, xmlPath, dbVersion, baseFrequency, transientPath, enumTestOrWorksheetType, dbName, origDbName, eLegacyDb, ePhaseRotation)
        {
        }

        /// <summary>
        /// The options argument is always cast to PtAdvancedNameplateConversionOptions, so passing
        /// any other options type throws InvalidCastException on the first assignment.
        /// </summary>
        public override void SetAdvancedNameplateSettings(DataObj.Relay protSuiteRelay, String sLocation, AdvancedNameplateConversionOptions oAdvancedNameplateConversionOptions,
                                        List<ParentPath> oDeepestLocationList, String relayName, String relayAssetCode, String relayFunction)
        {
            // Fields with no value in the legacy relay record pass String.Empty as their current
            // value, so only the configured option can fill them.
            protSuiteRelay.OldNameplates.Relay.Location = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateLocation, oDeepestLocationList, relayName);
            // Every call in this method gets the same oDeepestLocationList and relayName, so only
            // the option value and the seed differ between fields; for example, two fields with
            // the same option that are both seeded with String.Empty are computed from identical
            // inputs.
            protSuiteRelay.OldNameplates.Relay.StationName = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateStationName, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Relay.Circuit = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateCircuit, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Relay.Company = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateCompany, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Relay.Division = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateDivision, oDeepestLocationList, relayName);
            // The apparatus nameplate is built from the same location list and relay name as the
            // relay nameplate, so one relay record feeds both nameplates; only the ProtApp options
            // tell the apparatus fields apart.
            protSuiteRelay.OldNameplates.Apparatus.Location = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateLocation, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Apparatus.Company = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateCompany, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Apparatus.Division = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateDivision, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Apparatus.Description = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateDescription, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Apparatus.Name = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateName, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Apparatus.Manufacturer = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateManufacturer, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Apparatus.ModelNumber = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateModel, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Apparatus.SerialNumber = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateSerialNumber, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Apparatus.SpecialID = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).ProtAppNameplateSpecialId, oDeepestLocationList, relayName);
            // Relay.ModelNumber sits among the empty-seeded fields, so any model value it held
            // before this line is not passed to the helper and is replaced by the returned string.
            protSuiteRelay.OldNameplates.Relay.ModelNumber = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateRelayModel, oDeepestLocationList, relayName);
            // Function and asset code are seeded from the values read for the relay, so the option
            // decides whether they are kept or replaced.
            protSuiteRelay.OldNameplates.Relay.Function = GetAdvancedNameplateString(relayFunction, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateRelayDevFunc, oDeepestLocationList, relayName);
            // The asset code is seeded from the relayAssetCode argument rather than from the field
            // itself, so any value already on Relay.AssetCode is not used.
            protSuiteRelay.OldNameplates.Relay.AssetCode = GetAdvancedNameplateString(relayAssetCode, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateRelayAssetC, oDeepestLocationList, relayName);
            // Description and SpecialID go back to empty seeds, so for these two fields only the
            // option, the location list and the relay name decide the result.
            protSuiteRelay.OldNameplates.Relay.Description = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateDescription, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Relay.SpecialID = GetAdvancedNameplateString(String.Empty, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateSpecialID, oDeepestLocationList, relayName);
            // These last fields pass their own current value in, so they must already hold the
            // data loaded from the legacy relay before this method runs.
            protSuiteRelay.OldNameplates.Relay.Name = GetAdvancedNameplateString(protSuiteRelay.OldNameplates.Relay.Name, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateName, oDeepestLocationList, relayName);
            // Each of these lines reads and writes the same field in one statement, so the seed is
            // that field's value just before its own line. Reordering these five lines does not
            // change the results, because none of them reads another line's field.
            protSuiteRelay.OldNameplates.Relay.Manufacturer = GetAdvancedNameplateString(protSuiteRelay.OldNameplates.Relay.Manufacturer, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateManufacturer, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Relay.SerialNumber = GetAdvancedNameplateString(protSuiteRelay.OldNameplates.Relay.SerialNumber, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateSerialNumber, oDeepestLocationList, relayName);
            protSuiteRelay.OldNameplates.Relay.FirmwareVersion = GetAdvancedNameplateString(protSuiteRelay.OldNameplates.Relay.FirmwareVersion, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateFirmwareVersion, oDeepestLocationList, relayName);
            // FirmwareDate is carried as a string like every other field here; this method does no
            // date parsing or formatting of it.
            protSuiteRelay.OldNameplates.Relay.FirmwareDate = GetAdvancedNameplateString(protSuiteRelay.OldNameplates.Relay.FirmwareDate, ((PtAdvancedNameplateConversionOptions)oAdvancedNameplateConversionOptions).RelayNameplateFirmwareDate, oDeepestLocationList, relayName);
        }
    }
}
