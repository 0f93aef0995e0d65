using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Xunit;

namespace Obsaro.Tests.Core
{
    public class PreferencesTests
    {
        [Fact]
        public void PreferencesAreSavedToTheRegistryAndReadBack()
        {
            // The preferences live in the application's key of the current user (under Mono in
            // files in the home folder); the test removes the outermost key on its path that it
            // created.
            HashSet<string> cKeysBefore = AppKeys();
            Dictionary<string, object> cValuesBefore = AppValues();
            try
            {
                SessionPreferences oPreferences = new SessionPreferences();
                oPreferences.UnitsTime = EDisplayUnitsTime.Cycles;
                oPreferences.LineFrequency = ELineFrequency.Custom;
                oPreferences.CustomLineFrequency = 16.7m;
                oPreferences.PhaseSymbol_A = "r";
                oPreferences.ConfirmRowDelete = false;
                oPreferences.WebEncryptedPW = new byte[] { 1, 2, 3 };
                oPreferences.SaveAllRegistrySettings(true);

                SessionPreferences oRead = new SessionPreferences();
                Assert.Equal(EDisplayUnitsTime.Cycles, oRead.UnitsTime);
                Assert.Equal(16.7, oRead.CyclesReferenceFrequency, 9);
                Assert.Equal("R", oRead.PhaseSymbol_A);
                Assert.False(oRead.ConfirmRowDelete);
                Assert.Equal(new byte[] { 1, 2, 3 }, oRead.WebEncryptedPW);
            }
            finally
            {
                RestoreAppValues(cValuesBefore);
                RemoveAppKeys(cKeysBefore);
            }
        }

        /// <summary>The values in the application's key (which opening it creates).</summary>
        internal static Dictionary<string, object> AppValues()
        {
            using (RegistryKey oKey = Application.UserAppDataRegistry)
                return oKey.GetValueNames().ToDictionary(s => s, s => oKey.GetValue(s));
        }

        /// <summary>Puts the application key's values back as they were, for a key another test made.</summary>
        internal static void RestoreAppValues(Dictionary<string, object> cValuesBefore)
        {
            using (RegistryKey oKey = Application.UserAppDataRegistry)
            {
                foreach (string sName in oKey.GetValueNames().Where(s => !cValuesBefore.ContainsKey(s)))
                    oKey.DeleteValue(sName);
                foreach (KeyValuePair<string, object> oValue in cValuesBefore)
                    oKey.SetValue(oValue.Key, oValue.Value);
            }
        }

        /// <summary>The keys that stand where the application's key goes, before a test makes it.</summary>
        internal static HashSet<string> AppKeys()
        {
            return KeysUnder("Software", 3);
        }

        /// <summary>Removes the outermost key on the application key's path that was not there before.</summary>
        internal static void RemoveAppKeys(HashSet<string> cKeysBefore)
        {
            string sKey = Application.UserAppDataRegistry.Name.Substring(Registry.CurrentUser.Name.Length + 1);
            string[] asParts = sKey.Split('\\');
            for (int i = 2; i <= asParts.Length; i++)
            {
                string sPrefix = string.Join("\\", asParts, 0, i);
                if (!cKeysBefore.Contains(sPrefix.ToLowerInvariant()))
                {
                    Registry.CurrentUser.DeleteSubKeyTree(sPrefix, false);
                    break;
                }
            }
        }

        private static HashSet<string> KeysUnder(string sKey, int iDepth)
        {
            HashSet<string> cKeys = new HashSet<string>();
            using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(sKey))
            {
                if (oKey != null && iDepth > 0)
                {
                    foreach (string sName in oKey.GetSubKeyNames())
                    {
                        string sPath = sKey + "\\" + sName;
                        cKeys.Add(sPath.ToLowerInvariant());
                        cKeys.UnionWith(KeysUnder(sPath, iDepth - 1));
                    }
                }
            }
            return cKeys;
        }
    }
}
