using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.Preferences;

namespace Obsaro.Tests.Plotting
{
    /// <summary>
    /// Fresh plot preferences for one test. Reading preferences opens the application's user key
    /// in the registry, which creates it; an empty key is removed again at the end.
    /// </summary>
    internal sealed class PlotPreferencesScope : IDisposable
    {
        public PlotPreferencesScope()
        {
            PlotModel.PlotPreferences = new SessionPlotPreferences();
        }

        public void Dispose()
        {
            PlotModel.PlotPreferences = null;
            using (RegistryKey oKey = Application.UserAppDataRegistry)
            {
                if (oKey.ValueCount > 0 || oKey.SubKeyCount > 0)
                    return;
                Registry.CurrentUser.DeleteSubKeyTree(oKey.Name.Substring(Registry.CurrentUser.Name.Length + 1), false);
            }
        }
    }
}
