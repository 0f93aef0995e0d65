using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.PSLib.UI;
using Obsaro.ProTesTConverter;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The suite's Tools tab and its ProTesT converter.
    /// </summary>
    public class ConverterToolsTests
    {
        private static T Field<T>(object oPanel, string sName)
        {
            return (T)typeof(ProTesTConverterPanel).GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPanel);
        }

        [Fact]
        public void WithoutTheDriverTheProTesTConverterSaysSoAndConversionIsOff()
        {
            // unixODBC finds the SQL Anywhere 12 driver registered, but its library can't be
            // opened ("Can't open lib"); the 5.0 driver is not registered at all.
            // unixODBC keeps the first ODBCSYSINI it reads for the rest of the process, so the folder stays.
            string sIniFolder = Path.Combine(Path.GetTempPath(), "obsaro-tests-odbc");
            Directory.CreateDirectory(sIniFolder);
            // The machine's other drivers stay registered for the tests that run after this one.
            string sSystemDrivers = File.Exists("/etc/odbcinst.ini") ? File.ReadAllText("/etc/odbcinst.ini") + "\n" : string.Empty;
            File.WriteAllText(Path.Combine(sIniFolder, "odbcinst.ini"), sSystemDrivers + "[SQL Anywhere 12]\nDriver=" + Path.Combine(sIniFolder, "libdbodbc12.so") + "\n");
            File.WriteAllText(Path.Combine(sIniFolder, "odbc.ini"), "");
            string sIniBefore = Environment.GetEnvironmentVariable("ODBCSYSINI");
            Environment.SetEnvironmentVariable("ODBCSYSINI", sIniFolder);
            try
            {
                // As a start before this one left it: the characteristics library is known (no question).
                ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = Path.GetFileName(Obsaro.F6.UI.F6Dispatcher.DefaultCharacteristicsPath);
                using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
                {
                    oMainForm.Show();
                    Application.DoEvents();
                    var oPanel = (ProTesTConverterPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Tools, EToolsTabs.ProtestConverter, true, true);
                    Application.DoEvents();

                    Label oLabel = Field<Label>(oPanel, "lblNoDbEngine");
                    Assert.True(oLabel.Visible);
                    Assert.Equal(Obsaro.ProTesTConverter.LocalizedStrings.SR.Protest_SybaseNotInstalledLabel, oLabel.Text);
                    Assert.False(Field<Control>(oPanel, "btnConvertDB").Enabled);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("ODBCSYSINI", sIniBefore);
            }
        }
    }
}
