// Stand-in for LogicNP CryptoLicensing's CryptoLicense, as Obsaro.Licensing calls it.
// It keeps a licence code in the registry or in a file, but validates no code: without the
// vendor's signing scheme no signature can be verified, so every status it reports is a failure,
// and serial activation through the licence service always fails.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace LogicNP.CryptoLicensing
{
    public class CryptoLicense : IDisposable
    {
        private const string REGISTRY_KEY = @"Software\CryptoLicensing\Licenses";
        private const int SERVICE_TIMEOUT_MS = 5000;

        private string m_sValidationKey = string.Empty;

        public CryptoLicense(LicenseStorageMode eStorageMode, string sValidationKey)
        {
            StorageMode = eStorageMode;
            m_sValidationKey = sValidationKey ?? string.Empty;
        }

        public CryptoLicense(LicenseStorageMode eStorageMode, string sFileStoragePath, string sValidationKey)
            : this(eStorageMode, sValidationKey)
        {
            FileStoragePath = sFileStoragePath;
        }

        public CryptoLicense(string sLicenseCode, string sValidationKey)
            : this(LicenseStorageMode.None, sValidationKey)
        {
            LicenseCode = sLicenseCode;
        }

        public LicenseStorageMode StorageMode { get; set; }
        public string FileStoragePath { get; set; }
        public string LicenseServiceURL { get; set; }
        public string LicenseServiceSettingsFilePath { get; set; }
        public string LicenseCode { get; set; }

        public LicenseStatus Status
        {
            get
            {
                if (string.IsNullOrEmpty(LicenseCode))
                {
                    return LicenseStatus.NotValidated;
                }
                return LicenseStatus.SignatureInvalid;
            }
        }

        // Only a validated licence carries an expiry, usage days or features.
        public bool HasDateExpires
        {
            get { return false; }
        }

        public DateTime DateExpires
        {
            get { return DateTime.MaxValue; }
        }

        public short RemainingUsageDays
        {
            get { return short.MaxValue; }
        }

        public bool IsEvaluationLicense()
        {
            return false;
        }

        public bool IsFeaturePresentEx(int iFeature)
        {
            return false;
        }

        public string GetUserDataFieldValue(string sFieldName, string sSeparator)
        {
            return string.Empty;
        }

        /// <summary>
        /// A serial is two or more dash-separated groups of upper-case letters and digits.
        /// </summary>
        public static bool IsSerial(string sCode)
        {
            return sCode != null && Regex.IsMatch(sCode, "^[A-Z0-9]{4,8}(-[A-Z0-9]{4,8})+$");
        }

        #region Storage

        public bool Load()
        {
            string sCode = null;
            if (StorageMode == LicenseStorageMode.ToRegistry)
            {
                using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY))
                {
                    if (oKey != null)
                    {
                        sCode = oKey.GetValue(StorageName) as string;
                    }
                }
            }
            else if (StorageMode == LicenseStorageMode.ToFile)
            {
                string sPath = StorageFilePath;
                if (File.Exists(sPath))
                {
                    sCode = File.ReadAllText(sPath).Trim();
                }
            }

            if (string.IsNullOrEmpty(sCode))
            {
                return false;
            }
            LicenseCode = sCode;
            return true;
        }

        public void Save()
        {
            if (StorageMode == LicenseStorageMode.ToRegistry)
            {
                using (RegistryKey oKey = Registry.CurrentUser.CreateSubKey(REGISTRY_KEY))
                {
                    oKey.SetValue(StorageName, LicenseCode ?? string.Empty);
                }
            }
            else if (StorageMode == LicenseStorageMode.ToFile)
            {
                string sPath = StorageFilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(sPath));
                File.WriteAllText(sPath, LicenseCode ?? string.Empty);
            }
        }

        public void Remove()
        {
            if (StorageMode == LicenseStorageMode.ToRegistry)
            {
                using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(REGISTRY_KEY, true))
                {
                    if (oKey != null)
                    {
                        oKey.DeleteValue(StorageName, false);
                    }
                }
            }
            else if (StorageMode == LicenseStorageMode.ToFile && File.Exists(StorageFilePath))
            {
                File.Delete(StorageFilePath);
            }
        }

        // No evaluation or deactivation records are kept, as no licence is ever validated.
        public void ResetEvaluationInfo()
        {
        }

        public void DeleteDeactivationRecord()
        {
        }

        /// <summary>
        /// Licences are told apart by a hash of their validation key.
        /// </summary>
        private string StorageName
        {
            get
            {
                using (SHA1 oSha = SHA1.Create())
                {
                    byte[] abHash = oSha.ComputeHash(Encoding.UTF8.GetBytes(m_sValidationKey));
                    return BitConverter.ToString(abHash, 0, 8).Replace("-", string.Empty);
                }
            }
        }

        private string StorageFilePath
        {
            get
            {
                if (!string.IsNullOrEmpty(FileStoragePath))
                {
                    return FileStoragePath;
                }
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    "CryptoLicensing", StorageName + ".lic");
            }
        }

        #endregion

        #region Licence service

        /// <summary>
        /// Returns null when the licence service answers, else the exception that reaching it raised.
        /// </summary>
        public Exception PingLicenseService()
        {
            try
            {
                HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(LicenseServiceURL);
                oRequest.Timeout = SERVICE_TIMEOUT_MS;
                using (oRequest.GetResponse())
                {
                }
                return null;
            }
            catch (WebException oEx)
            {
                // An HTTP error page still means the service is reachable.
                if (oEx.Response != null)
                {
                    oEx.Response.Close();
                    return null;
                }
                return oEx;
            }
            catch (Exception oEx)
            {
                return oEx;
            }
        }

        /// <summary>
        /// A licence code from the service could not be validated here, so activation fails.
        /// </summary>
        public SerialValidationResult GetLicenseFromSerial(string sSerial, string sUserData)
        {
            return SerialValidationResult.Failed;
        }

        /// <summary>
        /// Returns the serial of the deactivated licence; only a valid licence can be deactivated.
        /// </summary>
        public string Deactivate()
        {
            return null;
        }

        #endregion

        #region Machine code and encryption

        public string GetLocalMachineCodeAsString()
        {
            using (SHA1 oSha = SHA1.Create())
            {
                string sMachine = Environment.MachineName + "|" + Environment.OSVersion.Platform;
                return Convert.ToBase64String(oSha.ComputeHash(Encoding.UTF8.GetBytes(sMachine)));
            }
        }

        /// <summary>
        /// Encrypts with AES under a key derived from the validation key; the IV leads the result.
        /// </summary>
        public string EncryptString(string sText)
        {
            using (SHA256 oSha = SHA256.Create())
            using (Aes oAes = Aes.Create())
            {
                oAes.Key = oSha.ComputeHash(Encoding.UTF8.GetBytes(m_sValidationKey));
                oAes.GenerateIV();
                using (ICryptoTransform oEncryptor = oAes.CreateEncryptor())
                {
                    byte[] abPlain = Encoding.UTF8.GetBytes(sText);
                    byte[] abCipher = oEncryptor.TransformFinalBlock(abPlain, 0, abPlain.Length);
                    byte[] abResult = new byte[oAes.IV.Length + abCipher.Length];
                    Buffer.BlockCopy(oAes.IV, 0, abResult, 0, oAes.IV.Length);
                    Buffer.BlockCopy(abCipher, 0, abResult, oAes.IV.Length, abCipher.Length);
                    return Convert.ToBase64String(abResult);
                }
            }
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
