using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.ProTesTConverter;
using Obsaro.Tests.F6Model;
using Xunit;

namespace Obsaro.Tests.ProTesTConverter
{
    /// <summary>
    /// The ProTesT converter panel on a machine without the legacy database driver.
    /// </summary>
    public class ProTesTConverterPanelTests
    {
        private static T Field<T>(object oPanel, string sName)
        {
            return (T)typeof(ProTesTConverterPanel).GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPanel);
        }

        [Fact]
        public void WithoutTheDriverThePanelSaysSoAndConversionIsOff()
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
                using (var oScope = new F6PreferencesScope())
                using (var oForm = new Form())
                {
                    var oPanel = new ProTesTConverterPanel(oScope.Preferences, false, false);
                    oForm.Controls.Add(oPanel);
                    oForm.Show();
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
