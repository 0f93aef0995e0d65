using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsaro.Converter.Library;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.IO;
using Obsaro.PSLib.UI;
using Obsaro.Tests.F6UI;
using Obsaro.Tests.Licensing;
using Obsaro.Tests.PSLib;
using Obsaro.Tests.UI;
using Obsaro.ProTesT.Common;
using Obsaro.ProTesTConverter;
using Xunit;

namespace Obsaro.Tests.ProTesTConverter
{
    /// <summary>
    /// An F6Test database (a SQLite file with the tables and columns the converter's SQL reads,
    /// opened through the Access driver stand-in) converted in the suite's Tools tab into a relay file.
    /// </summary>
    public class F6TestConversionTests
    {
        private static readonly string[] s_asDatabase =
        {
            "create table Version_Master (Version_No text)",
            "insert into Version_Master values ('3.12.82')",
            "create table Location (Location_Id integer, Parent_Location_Id integer, Level integer, Order_Number real, Name text, Asset_Number text)",
            "insert into Location values (1, 0, 0, 1, 'Substation', 'S1')",
            "create table Relay (Relay_ID integer, Location_ID integer, Order_No integer, Serial_No text, Time_Stamp text, Originator text, Label text, Model_ID integer, Nom_Freq real, Nom_Volt real, Nom_Curr real, Max_Test_Volt real, Max_Test_Curr real, Phase_Rotate text, Debounce real, Deglitch real, Station text, Prot_Object text, Prot_Object_Param text, Manufacturer_ID integer, VT_Primary real, VT_Secondary real, CT_Primary real, CT_Secondary real, Asset_Code text, User_Name text, Latest_Time text, Last_Tested text, Test_Interval integer, Maintenance_Status integer)",
            "insert into Relay values (1, 1, 1, 'SN1', '2020-01-01', 'me', 'Feeder 1', 0, 50, 110, 1, 300, 30, 'A-B-C-N', 0, 0, '', '', '', 0, 11000, 110, 400, 1, 'A1', 'me', '', '', 0, 0)",
            "create table Test_Plan (Test_Plan_Id integer, Description text, Relay_Id integer, Order_number real, Time_Stamp text, Originator text, User_Name text, Latest_Time text, Last_Tested text)",
            "insert into Test_Plan values (1, 'Commissioning', 1, 1, '2020-01-01', 'me', 'me', '', '')",
            "create table Notebook (Notebook_Id integer, R_T_Id integer, R_T_Type integer, Time_Stamp text, Originator_Notes text, User_Notes text, User_Name text, Eval text)",
            "create table NoteBook_File (Notebook_ID integer, File_Name text, File_Data blob)",
            "create table SV_Output_Parameters (Relay_ID integer)",
            "create table Relay_Firmware (Relay_Firmware_ID integer, Relay_ID integer, Firmware_No text, Firmware_Changed text)",
            "create table Manufacturer (Mfcr_Id integer, Manufacturer_Name text)",
            "create table Model (Model_ID integer, Model_Number text)",
            "create table Apparatus_Type (Apparatus_Id integer, Apparatus_Name text)",
            "create table Station_Names (Station_Id integer, Station_Name text)",
            "create table Test_Defaults (Parameter_Name text, Parameter_Value text)",
            "create table Generic_Functions (Generic_Id integer, Relay_ID integer, Relay_Fn_ID integer)",
            "create table RelayCompSetting (Relay_Fn_ID integer, Wdg_No integer, NomCurrent real, CTCurrentPrimary real)",
            "create table Wavesim_Test_Config (Test_Definition_ID integer, Type_Of_Simulation integer)",
            "create table Relay_Functions (Relay_Fn_ID integer, Relay_ID integer, Order_Number integer, Function_Name text, Function_Type integer, Relay_Type integer)",
            "create table Test (Test_Id integer, Test_Plan_Id integer, Order_number real, Name text, Test_Type integer, Comments text, Time_Stamp text, Eval text, Last_Tested text, Last_Test_Point text, User_Name text, Edited_By text)",
            "insert into Test values (1, 1, 1, 'Trip sequence', 9, '', '2020-01-01', '', '', '', 'me', 'me')",
            "create table Test_Definition_Main (Test_Definition_ID integer, Test_ID integer, Relay_Fn_ID integer, Name text, Description text, Time_Stamp text, Test_Definition_Status integer, F6XHardware_Id integer, c8 text, c9 text, No_Error integer, Error_Type integer, c12 text, Primary_Values integer, No_Eval integer, Force_Transient integer, c16 text, c17 text, Tested_By text, Last_Tested text, Last_Edited text, Edited_By text, Created_By text, c23 text, c24 text, c25 text, c26 text, Comment_Flags text)",
            "insert into Test_Definition_Main values (1, 1, 0, 'Trip sequence', '', '2020-01-01', -1, 1, '', '', 0, 1, '', 0, 0, 0, '', '', 'me', '', '', 'me', 'me', '', '', '', '', '')",
            "create table F6XHardware (F6XHardware_Id integer, Firmware text, Options integer, CPU_ID integer, Model_No text)",
            "insert into F6XHardware values (1, '4.0', 0, 7, 'F6150')",
            "create table Test_Elements (Test_Definition_ID integer, Relay_Fn_ID integer, Element_Id integer, Fault_Type integer)",
            "create table Worksheet (Worksheet_Id integer, Test_Definition_ID integer, Label text, Value text, Formula text, Remarks text, Time_Unit integer, Type text, Ws_Level integer, c9 text, c10 integer, Selected integer)",
            "create table Logic_Output (Test_Definition_ID integer, Fault_Type integer, LO_Name text, Signal_Name text, State_No integer, Logic_Out integer)",
            "create table Ssimul_Main (SSimul_ID integer, Test_Definition_ID integer, Time_Unit integer, Instrument_Code integer, Same_Freq_All_States integer, Run_Mode integer, CT_Star_Point integer, Model_No text)",
            "insert into Ssimul_Main values (1, 1, 0, 20, 0, 0, 0, 'F6150')",
            "create table Ssimul_Detail (SSimul_State_ID integer, SSimul_ID integer, State_No integer, Name text, Sense_Condition text, Transition_Trg text, LO_Name text, Max_Duration real, c8 text, Trigger_Name text, LR_Constant real, Max_Duration_Formula text, LR_Constant_Formula text)",
            "insert into Ssimul_Detail values (1, 1, 0, 'Prefault', '', '', '', 1.0, '', '', 0, '', '')",
            "insert into Ssimul_Detail values (2, 1, 1, 'Fault', '', '', '', 0.5, '', '', 0, '', '')",
            "create table Ssimul_Detail_Source (SSimul_State_ID integer, Source_Id integer, Source_Name text, Amplitude real, Phase real, Frequency real, Source_Index integer, Ampl_Formula text, Phase_Formula text, Freq_Formula text)",
            "insert into Ssimul_Detail_Source values (1, 1, 'VA', 63.5, 0, 50, 0, '', '', '')",
            "insert into Ssimul_Detail_Source values (1, 2, 'IA', 1, -30, 50, 3, '', '', '')",
            "insert into Ssimul_Detail_Source values (2, 1, 'VA', 20, 0, 50, 0, '', '', '')",
            "insert into Ssimul_Detail_Source values (2, 2, 'IA', 10, -80, 50, 3, '', '', '')",
            "create table Ssimul_Measurement_View (Timer_ID integer, Test_Definition_ID integer, Timer_Name text, c3 text, Start_State text, Stop text, Expected real, Minus_Tol real, Plus_Tol real, Actual real, Error real, Eval text, Sense integer, Expected_Formula text, Minus_Formula text, Plus_Formula text, Trigger_Name text, Test_Status integer)",
            "create table Test_Merging_Unit (Test_Definition_ID integer, SV_Channel_No integer)",
        };

        private static readonly string[] s_asCharacteristics =
        {
            "insert into Manufacturer values (5, 'Bench Relays')",
            "create table Equation (Equation_ID integer, Function_Type integer, Equation_Name text, Equation text, Editable integer)",
            "insert into Equation values (3, 6, 'Bench equation', 'T*(A/(M^P-1))', 0)",
            "create table Characteristics (Char_ID integer, Mfcr_Id integer, Function_Type integer, Char_Name text, Char_des text, Equation_ID integer, Def_Min_Time real, TD_Min real, TD_Max real, TD_Default real, c10 text, Char_Type integer)",
            "insert into Characteristics values (1, 5, 6, 'Bench inverse', 'Bench curve', 3, 0, 0.5, 10, 1, '', 0)",
            "create table Constants (Constant_ID integer, Char_Id integer, Constant_Name text, Constant_Value real)",
            "insert into Constants values (1, 1, 'A', 0.14)",
            "insert into Constants values (2, 1, 'P', 0.02)",
        };

        private static void MakeDatabase(string sDb, IEnumerable<string> asSql)
        {
            OdbcDb oDb = new OdbcDb("Driver={SQLite3};Database=" + sDb);
            oDb.OpenDbConnection();
            foreach (string sSql in asSql)
                oDb.ExecuteScalar(sSql);
            oDb.CloseDbConnection();
        }

        /// <summary>
        /// Converted with "Convert characteristic data" ticked, the database's characteristic goes
        /// to a library at the path given, which the suite then uses ("make active") and lists in
        /// Tools > Edit characteristics; its relay is converted as before.
        /// </summary>
        [Fact]
        public void ItsCharacteristicConvertedWithTheBoxTickedMakesTheActiveLibrary()
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "f6char-" + Guid.NewGuid().ToString("N"));
            string sDest = Path.Combine(sRoot, "out");
            string sLibrary = Path.Combine(sRoot, "bench.pscx");
            Directory.CreateDirectory(sDest);
            string sDb = Path.Combine(sRoot, "f6.mdb");
            MakeDatabase(sDb, s_asDatabase.Concat(s_asCharacteristics));
            string sOldPath = ProtSuite.SessionF6Preferences.CharacteristicsPath;
            try
            {
                ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = Path.GetFileName(Obsaro.F6.UI.F6Dispatcher.DefaultCharacteristicsPath);
                ProtSuite.SessionF6Preferences.ConverterDBPath = sDb;
                ProtSuite.SessionF6Preferences.ConverterF6tRelayOutFolder = sDest;
                // no message box (a library missing at the path) comes up
                new DialogDriver().Run(() =>
                {
                    using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
                    {
                        oMainForm.Show();
                        var oPanel = (F6TestConverterPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.F6testConverter, true, true);
                        UiHost.Pump(100);
                        F6PanelHost.Field<CheckBox>(oPanel, "chkCharacteristicDb").Checked = true;
                        F6PanelHost.Field<TextBox>(oPanel, "txtCharDestXmlPath").Text = sLibrary;
                        ProTesTConversionTests.ConvertInPanel(oPanel, typeof(F6TestConverterPanel));
                        SuiteHost.WindowWorkEnded(oMainForm);

                        Assert.Single(Directory.GetFiles(sDest, "*.psx", SearchOption.AllDirectories));
                        Assert.Equal(sLibrary, ProtSuite.SessionF6Preferences.CharacteristicsPath);
                        FormulaTimeCharacteristic oChar = DeviceFunctionBase.CharacteristicsLibrary.FindCharacteristicByName<FormulaTimeCharacteristic>(ECharacteristic.TOC_Type, "Bench inverse", "Bench Relays");
                        Assert.Equal("Bench equation", oChar.EquationName);
                        Control oEditor = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.CharacteristicsEditor, true, true);
                        Assert.Contains("Bench Relays", F6PanelHost.Field<TreeView>(oEditor, "m_oTree").Nodes.Cast<TreeNode>().Select(n => n.Text));
                    }
                    return true;
                });
            }
            finally
            {
                ProtSuite.SessionF6Preferences.CharacteristicsPath = sOldPath;
                Obsaro.F6.UI.F6Dispatcher.BasicOpenCharacteristics(null, sOldPath);
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// A characteristic whose equation has no row for its function type is left out of the
        /// library, and the characteristics after it are converted.
        /// </summary>
        [Fact]
        public void ACharacteristicWithoutItsEquationIsLeftOutAndTheNextConverted()
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "f6noeqn-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sRoot);
            string sDb = Path.Combine(sRoot, "f6.mdb");
            string sLibrary = Path.Combine(sRoot, "bench.pscx");
            MakeDatabase(sDb, s_asDatabase.Concat(s_asCharacteristics).Concat(new[] { "insert into Characteristics values (0, 5, 6, 'Lost inverse', 'Lost curve', 4, 0, 0.5, 10, 1, '', 0)" }));
            OdbcDb oDb = new OdbcDb("Driver={SQLite3};Database=" + sDb);
            oDb.OpenDbConnection();
            try
            {
                Characteristics oConverter = new Characteristics(oDb);
                foreach (System.Data.DataRow oRow in oDb.ExecuteDataSet(F6TestDbConstants.CHARACTERISTICS_SQL).Tables[0].Rows)
                    oConverter.ConvertCharacteristic(new F6tCharacteristicData(oRow, oDb));
                oConverter.SerializeCharacteristicLibrary(sLibrary);
                string sText = File.ReadAllText(sLibrary);
                Assert.Contains("Bench inverse", sText);
                Assert.DoesNotContain("Lost inverse", sText);
            }
            finally
            {
                oDb.CloseDbConnection();
                Directory.Delete(sRoot, true);
            }
        }

        /// <summary>
        /// A current characteristic test whose common characteristic points can't be read (the
        /// database has no IVF_Common_Char table) stops the conversion with the database's error,
        /// as a failed read of its other tables does, in place of a relay whose test has no points.
        /// </summary>
        [Fact]
        public void ACurrentCharacteristicTestWhosePointsCantBeReadStopsTheConversionWithTheError()
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "f6ivf-" + Guid.NewGuid().ToString("N"));
            string sDest = Path.Combine(sRoot, "out");
            Directory.CreateDirectory(sDest);
            string sDb = Path.Combine(sRoot, "f6.mdb");
            MakeDatabase(sDb, s_asDatabase.Concat(new[]
            {
                "insert into Test values (2, 1, 2, 'Pickup', 2, '', '2020-01-01', '', '', '', 'me', 'me')",
                "insert into Test_Definition_Main values (2, 2, 0, 'Pickup', '', '2020-01-01', -1, 1, '', '', 0, 1, '', 0, 0, 0, '', '', 'me', '', '', 'me', 'me', '', '', '', '', '')",
                "create table Test_Common_Char (Test_Definition_ID integer)",
                "create table GraphScale (Test_Definition_ID integer)",
                "create table Test_Definition_Tested_Faults (Test_Definition_Id integer)",
                "create table IVF_Elements (Test_Definition_ID integer, Elements_Diff_ID integer)",
                "create table Elements (Element_ID integer, Relay_Fn_ID integer, Fault_Type integer, Element_Type integer)",
                "create table IChar (Test_Definition_ID integer)",
                "create table Sources (Test_Definition_ID integer)",
            }));
            try
            {
                ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = Path.GetFileName(Obsaro.F6.UI.F6Dispatcher.DefaultCharacteristicsPath);
                ProtSuite.SessionF6Preferences.ConverterDBPath = sDb;
                ProtSuite.SessionF6Preferences.ConverterF6tRelayOutFolder = sDest;
                using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    oMainForm.Show();
                    var oPanel = (F6TestConverterPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.F6testConverter, true, true);
                    UiHost.Pump(100);
                    // Convert pressed, as ConvertInPanel does, up to the worker's end.
                    F6PanelHost.Field<Button>(oPanel, "btnConvertDB").PerformClick();
                    var oWorker = F6PanelHost.Field<System.ComponentModel.BackgroundWorker>(oPanel, "thrDbConversion");
                    Assert.True(UiHost.PumpUntil(() => !oWorker.IsBusy, 120000));
                    UiHost.Pump(100);
                    SuiteHost.WindowWorkEnded(oMainForm);
                    Assert.Contains("IVF_Common_Char", F6PanelHost.Field<RichTextBox>(oPanel, "rtxtProgress").Text);
                }
            }
            finally
            {
                Directory.Delete(sRoot, true);
            }
        }

        [Fact]
        public void AnF6TestDatabaseWithAStateSimulationTestBecomesARelayFile()
        {
            LegacyOdbcDrivers.Register();
            string sRoot = Path.Combine(Path.GetTempPath(), "f6t-" + Guid.NewGuid().ToString("N"));
            string sDest = Path.Combine(sRoot, "out");
            Directory.CreateDirectory(sDest);
            string sDb = Path.Combine(sRoot, "f6.mdb");
            MakeDatabase(sDb, s_asDatabase);
            try
            {
                // The suite's main window, its preferences those the converter reads; as a start
                // before this one left them, the characteristics library is known (no question),
                // and the database last chosen in a converter and the F6Test destination.
                ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = Path.GetFileName(Obsaro.F6.UI.F6Dispatcher.DefaultCharacteristicsPath);
                ProtSuite.SessionF6Preferences.ConverterDBPath = sDb;
                ProtSuite.SessionF6Preferences.ConverterF6tRelayOutFolder = sDest;
                using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    oMainForm.Show();
                    var oPanel = (F6TestConverterPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.F6testConverter, true, true);
                    UiHost.Pump(100);
                    ProTesTConversionTests.ConvertInPanel(oPanel, typeof(F6TestConverterPanel));
                    SuiteHost.WindowWorkEnded(oMainForm);

                    string sFile = Directory.GetFiles(sDest, "*.psx", SearchOption.AllDirectories).Single();
                    // Opened in the suite, as its file browser opens a chosen relay file.
                    oMainForm.PSDispatcher.OpenFiles(new IFileDescriptor[] { PackagingHelper.GetRelayDescriptor(sFile) }, EFileOpenType.UseDefault, true);
                    Relay oRelay = oMainForm.PSDispatcher.Relay;
                    Assert.Equal(sFile, oRelay.IOHelper.PackagePath);
                    Assert.Equal(50, oRelay.NominalFrequency.CurrentValue);
                    TestPlanBase oPlan = oRelay.IOHelper.OpenTestPlanAt(0);
                    Assert.Equal("Commissioning", oPlan.Label);
                    StateSimulationTest oTest = (StateSimulationTest)oPlan.Tests.Single();
                    Assert.Equal(new[] { "Prefault", "Fault" }, oTest.States.Select(o => o.Label).ToArray());
                    Assert.Equal(2, oTest.Sources.Count);
                    var oFault = (StateSimulationState)oTest.States[1];
                    Assert.Equal(10.0, oFault.SourceStateInfos[1].Amplitude.CurrentValue, 6);
                    Assert.Equal(-80.0, oFault.SourceStateInfos[1].Phase.CurrentValue, 6);
                    Assert.Equal(0.5, oFault.MaxDurationTime.CurrentValueInSeconds, 6);
                }
            }
            finally
            {
                Directory.Delete(sRoot, true);
            }
        }
    }
}
