/*
 * A relay converter variant that passes every constructor argument unchanged to ObsaroRelay and
 * turns the advanced nameplate step into a no-op.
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
    public class F6tObsaroRelay : ObsaroRelay
    {
        public F6tObsaroRelay(BackgroundWorker worker, OdbcDb odbcDb, string xmlPath, int dbVersion, double baseFrequency, string transientPath,
                ETestOrWorksheetType enumTestOrWorksheetType, string dbName, string origDbName, ELegacyDb eLegacyDb, ObsaroInf.ERotation ePhaseRotation)
            :
            base(worker, odbcDb, xmlPath, dbVersion, baseFrequency, transientPath, enumTestOrWorksheetType, dbName, origDbName, eLegacyDb, ePhaseRotation)
        {
        }

        /// <summary>
        /// This override is empty, so whatever the arguments, no advanced nameplate settings are
        /// applied to the relay and the deepest-location list is not read.
        /// </summary>
        public override void SetAdvancedNameplateSettings(DataObj.Relay protSuiteRelay, String sLocation, AdvancedNameplateConversionOptions oAdvancedNameplateConversionOptions,
                                        List<ParentPath> oDeepestLocationList, String relayName, String relayAssetCode, String relayFunction)
        {
        }
    }
}
