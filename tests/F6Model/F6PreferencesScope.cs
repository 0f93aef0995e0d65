using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Obsaro.F6.Model;
using Obsaro.F6.Preferences;

namespace Obsaro.Tests.F6Model
{
    /// <summary>
    /// Fresh F6 session preferences for one test. They keep the metadata they read in the
    /// application's user key in the registry; the values written are removed at the end, and
    /// the key too when it is left empty.
    /// </summary>
    internal sealed class F6PreferencesScope : IDisposable
    {
        private readonly string[] m_asValuesBefore;

        public F6PreferencesScope()
        {
            using (RegistryKey oKey = Application.UserAppDataRegistry)
                m_asValuesBefore = oKey.GetValueNames();
            Preferences = new SessionF6Preferences();
            TestPlanBase.SessionF6Preferences = Preferences;
        }

        public SessionF6Preferences Preferences { get; }

        public void Dispose()
        {
            TestPlanBase.SessionF6Preferences = null;
            using (RegistryKey oKey = Application.UserAppDataRegistry)
            {
                foreach (string sName in oKey.GetValueNames().Except(m_asValuesBefore))
                    oKey.DeleteValue(sName);
                if (oKey.ValueCount > 0 || oKey.SubKeyCount > 0)
                    return;
                Registry.CurrentUser.DeleteSubKeyTree(oKey.Name.Substring(Registry.CurrentUser.Name.Length + 1), false);
            }
        }
    }
}
