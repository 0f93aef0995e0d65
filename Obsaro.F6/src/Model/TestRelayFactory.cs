/*
 * Builds filled-in Relay objects for tests, each starting from Relay.CreateNewRelay and then
 * changed in place before being returned. MakeTestRelay fills in nameplate and change info,
 * settings in two settings groups, electrical defaults, worksheet entries, three protection
 * functions, two scripts, a settings-button binding and four sampled-value source sets.
 * MakeTestBattery builds a smaller station-battery record with one setting and no functions. Two
 * of the three functions come from TestRelayFunctionFactory, and the third is built inline. The
 * order of settings inserts and SetActiveSettingsGroup calls decides which values are entered
 * while each group is active.
 */
using System;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.FormulaEngine.Code;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Factory class for creating a test relay.
    /// </summary>
    public class TestRelayFactory
    {
        /// <summary>
        /// Creates a test relay for testing purposes.
        /// </summary>
        public static Relay MakeTestRelay(string sName)
        {
            var oRelay = Relay.CreateNewRelay();
            oRelay.OldNameplates.Relay.Location = "Sampletown, Oak Avenue";
            oRelay.OldNameplates.Relay.Name = sName;
            oRelay.OldNameplates.Relay.Manufacturer = "ABB";
            oRelay.OldNameplates.Relay.SerialNumber = "123A";
            oRelay.OldNameplates.Relay.Function = "testing";
            oRelay.OldNameplates.Relay.AssetCode = "ABC";

            oRelay.ChangeInfo.Owner = "OBSARO";
            oRelay.ChangeInfo.ModifiedBy = "OBSARO";
            // Both timestamps come from DateTime.UtcNow at call time, so tests cannot expect fixed
            // dates, and the two values may differ by a few ticks.
            oRelay.ChangeInfo.DateModified_utc = DateTime.UtcNow;

            //Will be treated as party who did the setting allocation.
            oRelay.ChangeInfo.CreatedBy = "~test~";
            oRelay.ChangeInfo.DateCreated_utc = DateTime.UtcNow;

            // The setting "x" is the only one inserted with a first argument of true; its value
            // "5" matches the worksheet entry below, whose expected result "25" is 5 squared.
            Setting oSet = oRelay.InsertSetting(true, 0, "x", "x"); 
            oSet.Comment = "Test";
            oSet.Value = "5";

            // These "Group" and "xx" inserts run while group 0 is active and carry the values
            // "Group 1" and "1".
            var oSetGroup = oRelay.InsertSetting(false, 0, "Group", "Group" );
            oSetGroup.Comment = "Group Test";
            oSetGroup.Value = "Group 1";

            oRelay.InsertSetting(false, 1, "xx", "xx").Value = "1";

            // The switch to group 1 must come before the second pair of inserts, which reuse the
            // names "Group" and "xx" but carry "Group 2" and "2".
            oRelay.SetActiveSettingsGroup(1);

            var oSetGroup2 = oRelay.InsertSetting(false, 0, "Group", "Group");
            oSetGroup2.Comment = "Group Test";
            oSetGroup2.Value = "Group 2";

            oRelay.InsertSetting(false, 1, "xx", "xx").Value = "2";

            // Group 0 is made active again, so the returned relay has the first group selected.
            oRelay.SetActiveSettingsGroup(0);

            oRelay.DefaultBatteryVoltage.CurrentValue = 77;
            oRelay.NominalFrequency.CurrentValue = 60.0;
            oRelay.NominalVoltage.CurrentValue = 120.0;
            oRelay.NominalCurrent.CurrentValue = 5.0;
            oRelay.VoltOrientation = EVoltOrientation.LineNeutral;
            // The limits are derived from the nominal values just set: 10 × 120 = 1200 and 20 × 5
            // = 100, so these lines must follow the nominal assignments.
            oRelay.MaxTestVoltage.CurrentValue = 10.0 * oRelay.NominalVoltage.CurrentValue;
            oRelay.MaxTestCurrent.CurrentValue = 20.0 * oRelay.NominalCurrent.CurrentValue;

            // Only the primary sides of the default ratios are set; the secondaries keep whatever
            // CreateNewRelay gives them.
            oRelay.DefaultCTRatio.Primary.CurrentValue = 5000.0;
            oRelay.DefaultVTRatio.Primary.CurrentValue = 20000.0;

            oRelay.DefaultWorksheet.AppendInvariantEntry("y", "x^2", "25", "Square");
            // This entry has a null formula and the literal value "COM1"; the settings-button
            // binding below refers to it by the name COM_PORT.
            oRelay.DefaultWorksheet.AppendInvariantEntry("COM_PORT", null, "COM1", null);
            
            // Functions go in at indices 0, 1 and 2 in that order; the third, built inline, has
            // one phase-to-neutral fault with a single mho zone of reach 4.3 at 90 degrees.
            oRelay.InsertFunction(0, TestRelayFunctionFactory.MakeImpedanceFunction() );
            oRelay.InsertFunction(1, TestRelayFunctionFactory.MakeTimeFunction());
            oRelay.HasTransducerCapability = true;
            AddPMUDeviceParms(oRelay);

            var oFuncImp = RelayFunctionImpedance.Create("KDTest");
            oFuncImp.Enabled.CurrentValue = true;
            var oZone = new ZoneElementMho();
            oZone.Label = "Mho";
            oZone.Angle.CurrentValue = 90;
            oZone.Reach.CurrentValue = 4.3;
            var oFault = new ImpedanceFaultSpec();
            oFault.Label = "Test";
            oFault.FaultType = EFaultType.PhaseToNeutral;
            oFault.AddNewZone(oZone);
            oFuncImp.AddNewFault(oFault);
            oRelay.InsertFunction(2, oFuncImp);

            // The first script uses the constructor's default language, and the second names
            // Visual Basic explicitly.
            oRelay.Scripts.Add(new ScriptInfo("SEL Communications", SampleScriptCode.SEL321_CODE));
            oRelay.Scripts.Add(new ScriptInfo("VB Sample Code", SampleScriptCode.VBSample_CODE, EProjectLanguage.VisualBasic));

            // The binding's function text passes the COM_PORT worksheet name and the literal 19200
            // as arguments.
            oRelay.OnUserSettingsButtonBinding.Function = "SEL321GetSettings(COM_PORT, 19200)";
            oRelay.OnUserSettingsButtonBinding.Label = "Get Settings";
            oRelay.OnUserSettingsButtonBinding.Enabled = true;

            // Four source sets are created with indices 0 to 3, and the VLAN assignments below
            // index SVSourceSets directly, so they need these four entries to exist.
            SVSourceSet.CreateSVSourceSet(oRelay, 0);
            SVSourceSet.CreateSVSourceSet(oRelay, 1);
            SVSourceSet.CreateSVSourceSet(oRelay, 2);
            SVSourceSet.CreateSVSourceSet(oRelay, 3);

            oRelay.SVSourceSets[0].VLANID = 9;
            oRelay.SVSourceSets[1].VLANID = 10;
            oRelay.SVSourceSets[2].VLANID = 11;
            oRelay.SVSourceSets[3].VLANID = 12;

            return oRelay;
        }

        /// <summary>
        /// Creates a test battery for testing purposes.
        /// </summary>
        public static Relay MakeTestBattery(string sName)
        {
            // The nameplate matches MakeTestRelay's except for the manufacturer, a model number in
            // place of the function text, and the name passed in.
            var oRelay = Relay.CreateNewRelay();
            oRelay.OldNameplates.Relay.Location = "Sampletown, Oak Avenue";
            oRelay.OldNameplates.Relay.Name = sName;
            oRelay.OldNameplates.Relay.Manufacturer = "C&D";
            oRelay.OldNameplates.Relay.ModelNumber = "KCR-13";
            oRelay.OldNameplates.Relay.SerialNumber = "123A";
            oRelay.OldNameplates.Relay.AssetCode = "ABC";

            oRelay.ChangeInfo.Owner = "OBSARO";
            oRelay.ChangeInfo.ModifiedBy = "OBSARO";
            oRelay.ChangeInfo.DateModified_utc = DateTime.UtcNow;

            //Will be treated as party who did the setting allocation.
            oRelay.ChangeInfo.CreatedBy = "~test~";
            oRelay.ChangeInfo.DateCreated_utc = DateTime.UtcNow;

            oRelay.IsStationBattery = true;
            // The category code is stored as the enum member's name string, not as its numeric
            // value.
            oRelay.OverallRegulatoryCategoryCode = EBuiltinTBMCategory.Battery.ToString();

            Setting oSet = oRelay.InsertSetting(true, 0, "x", "x");
            oSet.Comment = "Test";
            oSet.Value = "5";

            // Only group 0 is used here, and no second group, functions, scripts or source sets
            // are added.
            oRelay.SetActiveSettingsGroup(0);
            
            oRelay.DefaultBatteryVoltage.CurrentValue = 77;
            oRelay.NominalFrequency.CurrentValue = 60.0;
            oRelay.NominalVoltage.CurrentValue = 120.0;
            oRelay.NominalCurrent.CurrentValue = 5.0;
            oRelay.VoltOrientation = EVoltOrientation.LineNeutral;

            oRelay.DefaultCTRatio.Primary.CurrentValue = 5000.0;
            oRelay.DefaultVTRatio.Primary.CurrentValue = 20000.0;
                        
            return oRelay;
        }

        /// <summary>
        /// Turns on PMU capability and sets the default response time to 0.4; only MakeTestRelay
        /// calls it.
        /// </summary>
        private static void AddPMUDeviceParms( Relay oRelay)
        {
            oRelay.HasPmuCapability = true;
            oRelay.PMUInfo.DefaultResponseTime.CurrentValue = 0.4;
        }
    }
}
