using System;
using System.Globalization;
using Microsoft.Win32;

namespace Obsaro.Licensing
{
    /// <summary>
    /// The licensing values kept per product under HKEY_CURRENT_USER\Software\Obsaro\Licensing.
    /// </summary>
    public class LicensingRegistry
    {
        public const string REGISTRY_ROOT = @"Software\Obsaro\Licensing";

        private string m_sKeyPath;

        public LicensingRegistry(string sValidationKey, string sProductName)
        {
            m_sKeyPath = REGISTRY_ROOT + "\\" + sProductName;

            ActivationKey = string.Empty;
            TemporaryKey = string.Empty;
            RegistrationXml = string.Empty;
            LastNotification = DateTime.MinValue;

            using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(m_sKeyPath))
            {
                if (oKey != null)
                {
                    ActivationKey = (string)oKey.GetValue("ActivationKey", string.Empty);
                    TemporaryKey = (string)oKey.GetValue("TemporaryKey", string.Empty);
                    RegistrationXml = (string)oKey.GetValue("RegistrationXml", string.Empty);
                    long lTicks;
                    if (long.TryParse((string)oKey.GetValue("LastNotification", string.Empty), NumberStyles.Integer, CultureInfo.InvariantCulture, out lTicks))
                    {
                        LastNotification = new DateTime(lTicks);
                    }
                }
            }
        }

        public string ActivationKey { get; set; }
        public string TemporaryKey { get; set; }
        public string RegistrationXml { get; set; }
        public DateTime LastNotification { get; set; }

        public void SaveLicensingRegistrySettings()
        {
            using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(m_sKeyPath))
            {
                oKey.SetValue("ActivationKey", ActivationKey ?? string.Empty);
                oKey.SetValue("TemporaryKey", TemporaryKey ?? string.Empty);
                oKey.SetValue("RegistrationXml", RegistrationXml ?? string.Empty);
                oKey.SetValue("LastNotification", LastNotification.Ticks.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
