using System;
using System.IO;
using System.Linq;
using ComEngineLib;
using SELTXT_IFM;
using Xunit;

namespace Obsaro.Tests.SettingsPlugin
{
    /// <summary>
    /// The settings-file plug-in as the settings engine drives it, on a copy of
    /// Data/SettingsPlugin/Settings (sets Set1 and Set2 of model SEL-351-5, Other of SEL-421).
    /// </summary>
    public class SettingsPluginTests : IDisposable
    {
        private const string Model = "SEL-351-5";
        private readonly string m_sRoot;
        private readonly IComEnginePlugin m_oPlugin = new IFMAPI();
        private readonly StorageDescriptor m_oStorage = new StorageDescriptor { NamingPatters = new[] { "*.TXT" } };
        private readonly FileHandle m_oFile;
        private readonly SettingsHandle m_oSettings;

        public SettingsPluginTests()
        {
            m_sRoot = Path.Combine(Path.GetTempPath(), "SettingsPlugin" + Guid.NewGuid().ToString("N"));
            string sSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "SettingsPlugin", "Settings");
            foreach (string sDir in Directory.GetDirectories(sSource))
            {
                string sTarget = Path.Combine(m_sRoot, Path.GetFileName(sDir));
                Directory.CreateDirectory(sTarget);
                foreach (string sFile in Directory.GetFiles(sDir))
                {
                    File.Copy(sFile, Path.Combine(sTarget, Path.GetFileName(sFile)));
                }
            }
            m_oFile = new FileHandle { Path = m_sRoot, Format = m_oStorage };
            m_oSettings = new SettingsHandle { Path = m_sRoot, FileHandle = m_oFile };
        }

        public void Dispose()
        {
            Directory.Delete(m_sRoot, true);
        }

        private RCE_ERRCODE OpenFile(string sModel, out string[] asSets)
        {
            return m_oPlugin.OpenFile(new RelayModel { Model = sModel }, m_oStorage, m_sRoot, out asSets);
        }

        [Theory]
        [InlineData(Model, "Set1,Set2", RCE_ERRCODE.RCE_SUCCESS)]
        [InlineData("SEL-421", "Other", RCE_ERRCODE.RCE_SUCCESS)]
        [InlineData("SEL-311", "", RCE_ERRCODE.RCE_NO_MATCHING_FILE_FOUND)]
        public void OpenFile_ListsTheSetsWhoseFidModelMatches(string sModel, string sSets, RCE_ERRCODE eExpected)
        {
            string[] asSets;
            Assert.Equal(eExpected, OpenFile(sModel, out asSets));
            Assert.Equal(sSets, string.Join(",", asSets.OrderBy(s => s)));
        }

        [Theory]
        [InlineData("Set1", RCE_ERRCODE.RCE_SUCCESS)]
        [InlineData("Other", RCE_ERRCODE.RCE_INVALID_SET)]
        [InlineData("Missing", RCE_ERRCODE.RCE_INVALID_OPERATION)]
        public void OpenSet_RefusesASetWithoutFilesOfTheOpenedModel(string sSet, RCE_ERRCODE eExpected)
        {
            string[] asSets;
            OpenFile(Model, out asSets);
            Assert.Equal(eExpected, m_oPlugin.OpenSet(m_oFile, sSet));
        }

        [Fact]
        public void Calls_BeforeOpenFile_AreRefused()
        {
            Assert.Equal(RCE_ERRCODE.RCE_INVALID_ENGINE_STATE, m_oPlugin.OpenSet(m_oFile, "Set1"));
            Assert.Equal(RCE_ERRCODE.RCE_INVALID_ENGINE_STATE, m_oPlugin.ReadSettings(m_oSettings, "Set1", new SettingParam[0]));
        }

        [Fact]
        public void ReadSettings_ByCategory_FillsTheSectionAndItsSubsections()
        {
            SettingParam oRid = new SettingParam { Name = "RID" };
            SettingParam oCtr = new SettingParam { Name = "CTR" };
            SettingParam o50P1P = new SettingParam { Name = "50P1P" };
            SettingCategory oGroup = new SettingCategory { IFM_Identifier = "G1", SettingParams = new[] { o50P1P } };
            SettingCategory oGlobal = new SettingCategory { IFM_Identifier = "1", SettingParams = new[] { oRid, oCtr }, SettingCategories = new[] { oGroup } };
            string[] asSets;
            OpenFile(Model, out asSets);

            Assert.Equal(RCE_ERRCODE.RCE_SUCCESS, m_oPlugin.ReadSettings(m_oSettings, "Set2", new[] { oGlobal }));

            Assert.Equal("FEEDER 2", oRid.Value);
            Assert.Equal("240", oCtr.Value);
            Assert.Equal("15.00", o50P1P.Value);
            Assert.True(oRid.IFMOperationStatus && o50P1P.IFMOperationStatus);
        }

        [Theory]
        [InlineData("G1", "51PP", RCE_ERRCODE.RCE_SUCCESS, "2.40")]
        [InlineData("1", "TID", RCE_ERRCODE.RCE_SUCCESS, "STATION A")]
        [InlineData("G9", "51PP", RCE_ERRCODE.RCE_PARAMETER_NOT_AVAILABLE, null)]
        public void ReadSettings_ByParameter_ReadsFromTheNamedSection(string sSection, string sName, RCE_ERRCODE eExpected, string sValue)
        {
            SettingParam oParam = new SettingParam { Name = sName, IFMIdentifier = sSection };
            string[] asSets;
            OpenFile(Model, out asSets);

            Assert.Equal(eExpected, m_oPlugin.ReadSettings(m_oSettings, "Set1", new[] { oParam }));
            Assert.Equal(sValue, oParam.Value);
        }

        [Fact]
        public void WriteSettings_ByParameter_RewritesOnlyThatValueInPlace()
        {
            string sFile = Path.Combine(m_sRoot, "Set1", "SET_1.TXT");
            string[] asBefore = File.ReadAllLines(sFile);
            string[] asSets;
            OpenFile(Model, out asSets);

            SettingParam oParam = new SettingParam { Name = "50P1P", IFMIdentifier = "G1", Value = "12.50" };
            Assert.Equal(RCE_ERRCODE.RCE_SUCCESS, m_oPlugin.WriteSettings(m_oSettings, "Set1", new[] { oParam }));

            string[] asAfter = File.ReadAllLines(sFile);
            Assert.Equal(asBefore.Select(s => s.StartsWith("50P1P,") ? "50P1P,\"12.50\"" : s), asAfter);
            SettingParam oRead = new SettingParam { Name = "50P1P", IFMIdentifier = "G1" };
            m_oPlugin.ReadSettings(m_oSettings, "Set1", new[] { oRead });
            Assert.Equal("12.50", oRead.Value);
        }

        [Fact]
        public void WriteSettings_ByParameter_LeavesTheSameNameInALaterSection()
        {
            File.AppendAllText(Path.Combine(m_sRoot, "Set1", "SET_1.TXT"), "[G2]\r\n50P1P,\"20.00\"\r\n");
            string[] asSets;
            OpenFile(Model, out asSets);

            SettingParam oParam = new SettingParam { Name = "50P1P", IFMIdentifier = "G1", Value = "12.50" };
            Assert.Equal(RCE_ERRCODE.RCE_SUCCESS, m_oPlugin.WriteSettings(m_oSettings, "Set1", new[] { oParam }));

            SettingParam oG1 = new SettingParam { Name = "50P1P", IFMIdentifier = "G1" };
            SettingParam oG2 = new SettingParam { Name = "50P1P", IFMIdentifier = "G2" };
            Assert.Equal(RCE_ERRCODE.RCE_SUCCESS, m_oPlugin.ReadSettings(m_oSettings, "Set1", new[] { oG1, oG2 }));
            Assert.Equal("12.50", oG1.Value);
            Assert.Equal("20.00", oG2.Value);
        }

        [Fact]
        public void CreateSet_CopiesTheSetUnderANewName_AndCloseEndsTheSession()
        {
            string[] asSets;
            OpenFile(Model, out asSets);

            Assert.Equal(RCE_ERRCODE.RCE_SUCCESS, m_oPlugin.CreateSet(m_oFile, "Set1", "Set3", m_sRoot));

            Assert.Equal(File.ReadAllText(Path.Combine(m_sRoot, "Set1", "SET_1.TXT")), File.ReadAllText(Path.Combine(m_sRoot, "Set3", "SET_1.TXT")));
            OpenFile(Model, out asSets);
            Assert.Contains("Set3", asSets);
            Assert.Equal(RCE_ERRCODE.RCE_SUCCESS, m_oPlugin.CloseSet(m_oSettings));
            Assert.Equal(RCE_ERRCODE.RCE_SUCCESS, m_oPlugin.CloseFile(m_oFile));
        }
    }
}
