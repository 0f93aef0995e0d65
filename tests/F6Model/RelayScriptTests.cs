/*
 * Adds a C# script to a new relay, compiles it with CompileScripts and checks the outcome. In one
 * test the script's entry point copies a setting through F6Script.Relay. In the other the script
 * fails to compile and the error names its line. Preferences are scoped to each test as well.
 */
using System;
using System.IO;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine.Compiler;
using Obsaro.Util;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    /// <summary>
    /// The formula engine writes its solution folders under %TMP%; each test points TMP at a folder
    /// of its own and removes it afterwards. Compiling makes the referenced assemblies folder in the
    /// personal folder, which is removed too when the test made it.
    /// </summary>
    public class RelayScriptTests : IDisposable
    {
        /// <summary>
        /// The entry point reads setting sFrom at index 0, writes it to sTo with "0" appended, and
        /// returns the value read. So TAP = 5 returns 5 and sets TAP2 to 50.
        /// </summary>
        private const string cCode = @"
using Obsaro.F6.Scripting;
using Obsaro.FormulaEngine.Code;
public class RelayScript
{
    [EntryPoint]
    public string CopySetting(string sFrom, string sTo)
    {
        string sValue = F6Script.Relay.GetSettingValue(sFrom, 0);
        F6Script.Relay.UpdateSetting(sTo, 0, sValue + ""0"");
        return sValue;
    }
}";

        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        private readonly string m_sOldTmp;
        private readonly string m_sTmp;
        /// <summary>
        /// Checked when the field is initialized, before any compile runs, so Dispose deletes the
        /// folder only if this test created it.
        /// </summary>
        private readonly bool m_bPersonalFolderExisted = Directory.Exists(FileHelper.DefaultPersonalFolder);

        public RelayScriptTests()
        {
            // If TMP was unset this is null, and passing null back in Dispose removes the variable
            // again.
            m_sOldTmp = Environment.GetEnvironmentVariable("TMP");
            m_sTmp = Path.Combine(Path.GetTempPath(), "RelayScriptTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sTmp);
            Environment.SetEnvironmentVariable("TMP", m_sTmp);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TMP", m_sOldTmp);
            Directory.Delete(m_sTmp, true);
            m_oPreferences.Dispose();
            if (!m_bPersonalFolderExisted)
                Directory.Delete(FileHelper.DefaultPersonalFolder, true);
        }

        [Fact]
        public void CompiledScriptReachesTheRelayThroughF6Script()
        {
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.UpdateSetting("TAP", 0, "5", "TAP", false);
            ScriptInfo oScript = new ScriptInfo("Copy", cCode);
            oRelay.Scripts.Add(oScript);

            // A null return means no error text; on failure the message is returned, as the next
            // test shows.
            Assert.Null(oRelay.CompileScripts(null, null));

            Assert.Equal(EScriptStatus.OK, oScript.Status);
            // The compiled entry point is invoked by name, and it reaches the relay whose scripts
            // were compiled.
            Assert.Equal("5", DynamicCodeConnector.InvokeEntryPoint("CopySetting", new object[] { "TAP", "TAP2" }));
            Assert.Equal("50", oRelay.GetSettingValue("TAP2", 0));
        }

        [Fact]
        public void ScriptThatDoesNotCompileFailsWithItsErrorLine()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ScriptInfo oScript = new ScriptInfo("Broken", "public class Broken\n{\n    int x = ;\n}");
            oRelay.Scripts.Add(oScript);

            string sError = oRelay.CompileScripts(null, null);

            Assert.Equal(EScriptStatus.Fail, oScript.Status);
            // The bad initializer sits on the script's third line, and the message starts with
            // that number.
            Assert.StartsWith("Error in line 3: ", sError);
        }
    }
}
