using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.Preferences;
using Xunit;

namespace Obsaro.Tests.Plotting
{
    public class SessionPlotPreferencesTests
    {
        [Fact]
        public void SavedPlotSettingsAreReadBackFromTheRegistry()
        {
            // The preferences live in the application's user key; put back what was there.
            RegistryKey oKey = Application.UserAppDataRegistry;
            string sPath = oKey.Name.Substring(Registry.CurrentUser.Name.Length + 1);
            bool bKeyWasEmpty = oKey.ValueCount == 0 && oKey.SubKeyCount == 0;
            Dictionary<string, object> cBefore = oKey.GetValueNames().ToDictionary(s => s, s => oKey.GetValue(s));
            try
            {
                SessionPlotPreferences oSaved = new SessionPlotPreferences();
                oSaved.PlotLineThickness = 5;
                oSaved.NumberOfCursors = 3;
                oSaved.ForceYAxisZero = false;
                oSaved.YOriginDrawPolicy = EDrawYOrigin.Always;
                oSaved.PlotColorScheme = EPlotColorScheme.Default;
                oSaved.PlotBackColor = Color.FromArgb(255, 10, 20, 30);
                oSaved.SaveAllRegistrySettings(true);

                SessionPlotPreferences oRead = new SessionPlotPreferences();
                Assert.Equal(5, oRead.PlotLineThickness);
                Assert.Equal(3, oRead.NumberOfCursors);
                Assert.False(oRead.ForceYAxisZero);
                Assert.Equal(EDrawYOrigin.Always, oRead.YOriginDrawPolicy);
                Assert.False(oRead.UseCustomChannelColors);
                Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), oRead.PlotBackColor.ToArgb());
                // Values never saved keep their defaults.
                Assert.Equal(SessionPlotPreferences.Default_PlotGridColor.ToArgb(), oRead.PlotGridColor.ToArgb());
            }
            finally
            {
                oKey = Application.UserAppDataRegistry;
                foreach (string sName in oKey.GetValueNames())
                {
                    if (!cBefore.ContainsKey(sName))
                        oKey.DeleteValue(sName);
                }
                foreach (KeyValuePair<string, object> oValue in cBefore)
                    oKey.SetValue(oValue.Key, oValue.Value);
                oKey.Close();
                if (bKeyWasEmpty)
                    Registry.CurrentUser.DeleteSubKeyTree(sPath);
            }
        }
    }
}
