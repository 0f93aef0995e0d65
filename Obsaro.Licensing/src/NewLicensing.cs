/*
 * Decides whether the application may run by loading a stored CryptoLicense, checking it, and,
 * when that fails, driving a loop that shows the license dialog or acts on a key passed in by the
 * caller. Serial codes are activated through a license-server dialog or, failing that, through an
 * encrypted manual activation file, while temporary keys are checked locally. Results go into
 * static properties and a static feature table, so all instances share one licensing state and
 * callers read it after IsApplicationLicensed, ApplyLicense or IsLicenseStillValid returns.
 * Validation adds a local end-of-day expiry rule on top of the library status, and a reminder step
 * offers renewal as the expiry date nears. Registration fields and the activation, temporary and
 * reminder values are kept through LicensingRegistry, keyed by validation key and product name.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Management;
using System.Collections.Generic;
using System.IO;
using LogicNP.CryptoLicensing;
using Obsaro.Licensing.Util;
using Obsaro.Licensing;

namespace Obsaro.Licensing
{
    /// <summary>
    /// The constructor is protected, so a subclass must be created; virtual hooks let it supply the
    /// machine code, the registration prefill and prompt, and the feature sets for temporary
    /// licenses.
    /// </summary>
    public class NewLicensing
    {
        /// <summary>
        /// The feature table holds MAX_LICENSE_FEATURES + 1 entries, so feature numbers 0 to 2040
        /// inclusive are valid indices; IsFeatureEnabled and ExtractLicensingInfo both rely on that
        /// bound.
        /// </summary>
        public const int MAX_LICENSE_FEATURES = 2040;
        /// <summary>
        /// Static and shared by every instance. It starts as None, and LoadLicense only loads for
        /// ToFile or ToRegistry, so until SelectRegistryBasedLicensing is called no stored license
        /// is found and the dialog path is taken. It is also passed to each new CryptoLicense.
        /// </summary>
        private static LicenseStorageMode m_eLicenseStorageMode = LicenseStorageMode.None;
        /// <summary>
        /// Passed to every CryptoLicense and LicensingRegistry, so it scopes both license
        /// validation and the registry values; it is also written into the manual activation data.
        /// </summary>
        protected static string m_sValidationKey = string.Empty;
        protected static string m_sLicenseFilePath = string.Empty;
        /// <summary>
        /// Default service address; the constructor replaces it when the client config file names
        /// an alternate, and NewCryptoLicense copies it into each license object.
        /// </summary>
        private static string m_sLicenseServiceURL = "https://license-service.example/LicenseMgr/Service.asmx";
        /// <summary>
        /// Besides configuring CryptoLicense, this path is parsed for product and version when
        /// building the TemporaryLicense, and its file name is the base of the manual activation
        /// file name.
        /// </summary>
        protected static string m_sLicenseServiceFilePath = string.Empty;
        /// <summary>
        /// One flag per feature number. ResetLicenseProperties clears it, ExtractLicensingInfo
        /// fills it from a valid license, and UpdateFeatures fills it from a temporary license's
        /// feature set.
        /// </summary>
        private static bool[] m_bFeatures = new bool[MAX_LICENSE_FEATURES + 1];
        /// <summary>
        /// Registration fields handed to the registration dialog and later serialized. Although
        /// static, each constructor rebuilds the list, so values held from an earlier instance are
        /// dropped.
        /// </summary>
        protected static List<LicenseUserData> m_cUserDataList = null;
        /// <summary>
        /// Last status from ValidateLicense; IsApplicationLicensed sets it back to NotValidated on
        /// each pass, so a pass that skips validation leaves NotValidated here.
        /// </summary>
        protected static LicenseStatus m_oLicenseStatus = LicenseStatus.NotValidated;

        /// <summary>
        /// Set by the two-argument overload and kept on the instance for later calls; when true, a
        /// stored license and a stored temporary key may be removed before licensing starts.
        /// </summary>
        private bool m_bOfferLicenseRemoval = false;
        /// <summary>
        /// When true, ActivateCryptoShortCode never contacts the server and goes straight to
        /// writing the manual activation file.
        /// </summary>
        private bool m_bDoNotActivateViaLicenseServer = false;
        /// <summary>
        /// Set once the user supplies or activates a key; ValidateLicense uses it to clear a
        /// Deactivated status one time and then resets it.
        /// </summary>
        private bool m_bUserHasActivated = false;
        /// <summary>
        /// True only while ApplyLicense runs; it forces the key step even when a stored license
        /// loaded, and skips the renewal reminder.
        /// </summary>
        private bool m_bActivateAlways = false;


        /// <summary>
        /// Non-empty only during ApplyLicense; while set, the first pass of the licensing loop
        /// classifies this key instead of showing the license dialog.
        /// </summary>
        protected string m_sUserProvidedKey = string.Empty;
        /// <summary>
        /// Bit flags tested with "&amp; flag &gt; 0". None (65535) has every low bit set, so every
        /// prompt is shown; SuppressAll (0) clears them all.
        /// </summary>
        protected UISuppressionFlags m_UISuppressionFlags = UISuppressionFlags.None;

        /// <summary>
        /// Folder that receives the manual activation file; the constructor sets it to the user's
        /// Personal folder.
        /// </summary>
        protected string m_sManualActivationFolder = string.Empty;
        /// <summary>
        /// When not blank, GetMachineData reports this as the computer name instead of the name
        /// from WMI.
        /// </summary>
        protected string m_sHostnameOverride = string.Empty;

        /// <summary>
        /// Outcome of ActivateCryptoShortCode and GetLicensingUserData. NotConnected comes only
        /// from the server dialog and is handled inside ActivateCryptoShortCode, which never
        /// returns it.
        /// </summary>
        public enum ActivateSerialCodeStatus
        {
            Successful,
            Failed,
            ManualActivation,
            Quit,
            NotConnected
        };

        /// <summary>
        /// Positions in the list built by GetMachineData; the order must match the order of the
        /// entries created there or values land in the wrong field. InstalledUICulture is the entry
        /// whose field name is "WindowsUICulture".
        /// </summary>
        protected enum DataIndices
        {
            MACAddress,
            ComputerName,
            UserLoginName,
            ComputerMfg,
            ComputerModel,
            OperatingSystem,
            InstalledUICulture,
            ApplicationUICulture
        }

        /// <summary>
        /// Each nonzero bit allows one prompt: the debug removal question, the manual activation
        /// dialog, or the final licensed message.
        /// </summary>
        protected enum UISuppressionFlags
        {
            SuppressAll = 0,
            LicenseRemoval = 1,
            ManualActivation = 2,
            LicenseValidated = 4,
            None = 65535
        }

        /// <summary>
        /// Compared, in upper case, with the license's LicenseType user-data field; a PERMANENT
        /// license cannot be deactivated, and a missing field also blocks deactivation.
        /// </summary>
        protected const string PERMANENT_LICENSE = "PERMANENT";
        protected const string LEASE_LICENSE = "LEASE";
        protected const string USERDATA_LICENSETYPE = "LicenseType";

        public const short MAX_ACTIVATION_SEATS = 30000;

        #region properties

        /// <summary>
        /// Static, so changing it affects every CryptoLicense created afterwards by any instance.
        /// </summary>
        public static string LicenseServiceURL
        {
            get { return m_sLicenseServiceURL; }
            set { m_sLicenseServiceURL = value; }
        }

        /// <summary>
        /// Localized contact strings are read once, when the type is initialized, so a culture
        /// change afterwards does not update them.
        /// </summary>
        private static string m_sObsaroLicensingEmailAddress = Obsaro.Licensing.LocalizedStrings.SR.Licensing_ObsaroLicensingEmailAddress;
        public static string ObsaroLicensingEmailAddress
        {
            get { return m_sObsaroLicensingEmailAddress; }
        }

        private static string m_sObsaroLicensingMailAddress1 = Obsaro.Licensing.LocalizedStrings.SR.Licensing_ObsaroAddressLine1;
        public static string ObsaroLicensingMailAddress1
        {
            get { return m_sObsaroLicensingMailAddress1; }
        }

        private static string m_sObsaroLicensingMailAddress2 = Obsaro.Licensing.LocalizedStrings.SR.Licensing_ObsaroAddressLine2;
        public static string ObsaroLicensingMailAddress2
        {
            get { return m_sObsaroLicensingMailAddress2; }
        }

        private static string m_sObsaroLicensingMailAddress3 = Obsaro.Licensing.LocalizedStrings.SR.Licensing_ObsaroAddressLine3;
        public static string ObsaroLicensingMailAddress3
        {
            get { return m_sObsaroLicensingMailAddress3; }
        }

        private static string m_sObsaroLicensingMailAddress4 = Obsaro.Licensing.LocalizedStrings.SR.Licensing_ObsaroAddressLine4;
        public static string ObsaroLicensingMailAddress4
        {
            get { return m_sObsaroLicensingMailAddress4; }
        }

        /// <summary>
        /// Used as dialog and message title and as the registry scope in LicensingRegistry, and as
        /// the manual activation file name when the service path has no "_SETTINGS" part; it should
        /// be set before licensing starts.
        /// </summary>
        public static string ProductName { get; set; }

        public static string ExpirationText { get; private set; }
        /// <summary>
        /// -1 after a reset, int.MaxValue for a license without an expiry, and remaining temporary
        /// days minus one for a temporary license.
        /// </summary>
        public static int DaysLeft { get; private set; }
        public static bool IsEval { get; private set; }
        public static bool IsTemporaryLicense { get; private set; }
        public static DateTime ExpirationDate { get; private set; }

        /// <summary>
        /// Only ExtractLicensingInfo sets this true, on a Valid full license; accepting a temporary
        /// license makes IsApplicationLicensed return true while this stays false, so
        /// IsTemporaryLicense must be checked for that case.
        /// </summary>
        public static bool LicenseIsValid { get; private set; }

        public static string LicenseCode { get; private set; }
        public static string ActivationKey { get; private set; }

        public static bool CanDeactivateLicense { get; private set; }

        /// <summary>
        /// Set when activation ended by writing the manual activation file; the license is then not
        /// yet valid.
        /// </summary>
        public static bool ManualActivationRequired { get; private set; }
        public static bool UserAbortedLicensing { get; private set; }

        public static string LicenseStatusEnum
        {
            get
            {
                return m_oLicenseStatus.ToString();
            }
        }

        private bool HasUserProvidedKey
        {
            get
            {
                return !String.IsNullOrEmpty(this.m_sUserProvidedKey);
            }
        }

        #endregion

        /// <summary>
        /// Runs only for a subclass. It picks the default manual folder, rebuilds the registration
        /// fields, and applies the optional config file next to the executable.
        /// </summary>
        protected NewLicensing()
        {
            m_sManualActivationFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            m_cUserDataList = CreateUserDataList();

            // Deal with any config file settings
            LMConfiguration config = new LMConfiguration();
            string sConfigFilePath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Obsaro.LM.Client.config");

            if (File.Exists(sConfigFilePath))
            {
                // A config file that cannot be read is ignored and the freshly built configuration
                // object is kept, so licensing still starts with the default server.
                try
                {
                    config = config.Deserialize(sConfigFilePath);
                }
                catch
                {
                }

                // Change the server url if specified in the config file
                if (!config.AlternateServerURL.Equals(String.Empty))
                {
                    m_sLicenseServiceURL = config.AlternateServerURL;
                }
            }
        }

        /// <summary>
        /// Must be called before IsApplicationLicensed or IsLicenseStillValid; otherwise the
        /// storage mode stays None and no stored license loads.
        /// </summary>
        protected void SelectRegistryBasedLicensing()
        {
            m_eLicenseStorageMode = LicenseStorageMode.ToRegistry;
        }

        #region InitLicensing
        /// <summary>
        /// Reads the shared table filled by the last licensing call. Numbers outside 0 to 2040
        /// return false rather than throwing; for example 2040 reads the last entry and 2041
        /// returns false.
        /// </summary>
        public static bool IsFeatureEnabled(int iFeatureNumber)
        {
            if (iFeatureNumber < 0 || iFeatureNumber > MAX_LICENSE_FEATURES)
            {
                return false;
            }

            bool bFeatureIsEnabled = m_bFeatures[iFeatureNumber];
            return bFeatureIsEnabled;
        }

        /// <summary>
        /// The two flags stay set on the instance, so a later call to the parameterless overload
        /// keeps using them.
        /// </summary>
        public bool IsApplicationLicensed(bool bOfferLicenseRemoval, bool bDoNotActivateViaLicenseServer)
        {
            m_bOfferLicenseRemoval = bOfferLicenseRemoval;
            m_bDoNotActivateViaLicenseServer = bDoNotActivateViaLicenseServer;

            bool bLicensed = IsApplicationLicensed();
            return bLicensed;
        }
        #endregion

        #region IsApplicationLicensed

        /// <summary>
        /// Used to determine if the license is currently valid.
        /// </summary>
        /// <see cref="LogicNP.CryptoLicensing.LicenseStatus"/>
        /// <returns>True if status is LicenseOK, else false.</returns>
        public bool IsApplicationLicensed()
        {
            // Clears all published properties and features first, so any early exit leaves the
            // class reporting "not licensed".
            ResetLicenseProperties();

            CryptoLicense oCryptoLicense = NewCryptoLicense();

            bool bOperationComplete = false;
            bool bLicenseApplied = false;
            bool bLicenseWasValidated = false;
            bool bLicenseIsValid = false;

            // A loaded license counts as applied until a validation rejects it; the stored
            // activation key is read so the dialog and renewal can show and reuse it.
            if (LoadLicense(oCryptoLicense))
            {
                bool bRemoveLicense = false;
                bLicenseApplied = true;

                ActivationKey = GetActivationCodeFromRegistry();

                // Debug option to remove license
                if (m_bOfferLicenseRemoval)
                {
                    bRemoveLicense = true;

                    if ((m_UISuppressionFlags & UISuppressionFlags.LicenseRemoval) > 0)
                    {
                        DialogResult eDlgResult = System.Windows.Forms.MessageBox.Show("Remove existing license?", "DEBUGGING", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        bRemoveLicense = (DialogResult.Yes == eDlgResult);
                    }
                }

                // Removing clears the stored license, its evaluation data and the saved activation
                // key, so the loop below starts as if nothing were licensed.
                if (bRemoveLicense)
                {
                    oCryptoLicense.Remove();
                    oCryptoLicense.ResetEvaluationInfo();
                    bLicenseApplied = false;
                    oCryptoLicense.LicenseCode = null;
                    ActivationKey = string.Empty;
                    SaveActivationCodeToRegistry( string.Empty );
                }
            }

            // A key passed to ApplyLicense overrides the stored activation key for this call.
            if (this.HasUserProvidedKey)
            {
                ActivationKey = this.m_sUserProvidedKey;
            }

            TemporaryLicense.Product eProductDef = TemporaryLicense.Product.Unknown;
            int iMajorVer = -1;
            int iMinorVer = -1;
            // On failure the outputs are reset because the parser can return false after filling
            // some of them, for example a major version parsed before the minor one failed.
            if (!ParseProjectDefinitionFromLicenseServiceFilePath(m_sLicenseServiceFilePath, out eProductDef, out iMajorVer, out iMinorVer))
            {
                eProductDef = TemporaryLicense.Product.Unknown;
                iMajorVer = -1;
                iMinorVer = -1;
            }

            TemporaryLicense oTempLicense = new TemporaryLicense(eProductDef, iMajorVer, iMinorVer);

            // The stored temporary key is only consulted when no full license was applied.
            if (!bLicenseApplied)
            {
                oTempLicense.TemporaryLicenseKey = GetTemporaryLicenseCodeFromRegistry();
            }

            if (m_bOfferLicenseRemoval)
            {
                bool bDeleteTempLicense = false;
                // Only a stored temporary key of exactly five characters is offered for removal;
                // as with the license, it is removed without asking when the LicenseRemoval bit is
                // clear.
                if (oTempLicense.TemporaryLicenseKey.Length == 5)
                {
                    if ((m_UISuppressionFlags & UISuppressionFlags.LicenseRemoval) > 0)
                    {
                        bDeleteTempLicense = (DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Remove temporary license?", "DEBUGGING", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));
                    }
                    else
                    {
                        bDeleteTempLicense = true;
                    }
                }
                if (bDeleteTempLicense)
                {
                    oTempLicense.TemporaryLicenseKey = string.Empty;
                    SaveTemporaryLicenseCodeToRegistry(string.Empty);
                }
            }

            // One dialog is built and reused on every pass; it gets the stored activation key and
            // the temporary license's remaining days.
            LicenseDialog licenseDlg = new LicenseDialog(ProductName, oCryptoLicense, ActivationKey, oTempLicense.NumDaysRemaining);

            bool bShowIsLicensedDialog = false;
            try
            {
                // Each pass either classifies the caller's key or shows the dialog, acts on the
                // result, then validates unless that action turned validation off. The loop ends
                // only when a flag marks completion (valid license, temporary license accepted,
                // manual activation, or quit) or an exception occurs; a failed activation or a
                // rejected license goes round again.
                while (!bOperationComplete)
                {
                    bLicenseIsValid = false;
                    bool bValidateLicense = true;
                    bShowIsLicensedDialog = false;

                    // The key step is skipped only on a first pass with a stored license, no
                    // temporary days and no ApplyLicense, so that license is validated directly.
                    // For example, if that validation fails, bLicenseWasValidated turns true and
                    // the next pass shows the dialog.
                    if (!bLicenseApplied || bLicenseWasValidated || oTempLicense.NumDaysRemaining > 0 || m_bActivateAlways)
                    {
                        DialogResult eResult;

                        // On the first pass with a caller's key no dialog is shown: a serial is
                        // treated like the activate button (Retry), a temporary key like Ignore,
                        // and anything else as a full license code (Yes). After a rejected
                        // validation the dialog is shown instead.
                        if (HasUserProvidedKey && !bLicenseWasValidated)
                        {
                            if (CryptoLicense.IsSerial(ActivationKey.ToUpper()))
                            {
                                eResult = DialogResult.Retry;
                            }
                            else
                            {
                                if (LicenseDialog.IsTemporaryLicenseKey(ActivationKey.ToUpper()))
                                {
                                    eResult = DialogResult.Ignore;
                                }
                                else
                                {
                                    eResult = DialogResult.Yes;
                                    oCryptoLicense.LicenseCode = ActivationKey;

                                    bShowIsLicensedDialog = true;
                                }
                            }
                        }
                        else
                        {
                            eResult = licenseDlg.ShowDialog();
                        }

                        switch (eResult)
                        {
                            // Yes means a license code to validate. When the code came from the
                            // caller's key the dialog was never shown and its key is empty, so the
                            // code set during classification is kept.
                            case DialogResult.Yes:
                                m_bUserHasActivated = true;
                                if (HasUserProvidedKey && string.IsNullOrEmpty(licenseDlg.LicenseKey))
                                {
                                    break;
                                }
                                oCryptoLicense.LicenseCode = licenseDlg.LicenseKey;
                                bShowIsLicensedDialog = true;
                                ActivationKey = GetActivationCodeFromRegistry();
                                break;
                            // Retry activates a serial code. Successful saves the key and falls
                            // through to validation; Failed skips validation and loops;
                            // ManualActivation saves the key and ends without validating; Quit
                            // ends the call as aborted.
                            case DialogResult.Retry:
                                string sActivationKey = (HasUserProvidedKey ? ActivationKey : licenseDlg.LicenseKey.Trim().ToUpper(CultureInfo.InvariantCulture));
                                switch (ActivateCryptoShortCode(oCryptoLicense, sActivationKey, m_bDoNotActivateViaLicenseServer))
                                {
                                    case ActivateSerialCodeStatus.Successful:
                                        m_bUserHasActivated = true;

                                        bShowIsLicensedDialog = true;
                                        ActivationKey = sActivationKey;
                                        SaveActivationCodeToRegistry( sActivationKey );
                                        break;
                                    case ActivateSerialCodeStatus.Failed:
                                        sActivationKey = string.Empty;
                                        bValidateLicense = false;
                                        break;
                                    case ActivateSerialCodeStatus.ManualActivation:
                                        ActivationKey = sActivationKey;
                                        SaveActivationCodeToRegistry( sActivationKey );

                                        ManualActivationRequired = true;
                                        bValidateLicense = false;
                                        bOperationComplete = true;
                                        break;
                                    case ActivateSerialCodeStatus.Quit:
                                        UserAbortedLicensing = true;
                                        sActivationKey = string.Empty;
                                        bOperationComplete = true;
                                        bValidateLicense = false;
                                        break;
                                }
                                break;
                            // OK accepts the temporary license the dialog already knows about,
                            // without library validation. Features come from the subclass hook,
                            // and DaysLeft is one less than the remaining days; for example 5
                            // remaining gives 4.
                            case DialogResult.OK:
                                UpdateFeatures(GetTemporaryLicenseProductDefinitionFeatures(oTempLicense.TemporaryLicenseProductDefinition));
                                DaysLeft = oTempLicense.NumDaysRemaining - 1;
                                bValidateLicense = false;
                                IsTemporaryLicense = true;
                                bLicenseIsValid = true;
                                bOperationComplete = true;
                                break;
                            // Ignore means a new temporary key. A bad format shows an error and
                            // loops; a well-formed key with days left is saved and accepted; an
                            // expired or invalid one shows an error, clears the key and loops back
                            // to the dialog.
                            case DialogResult.Ignore:
                                bValidateLicense = false;
                                string sTemporaryLicenseKey = (HasUserProvidedKey ? ActivationKey : licenseDlg.LicenseKey.Trim().ToUpper(CultureInfo.InvariantCulture));
                                oTempLicense.TemporaryLicenseKey = sTemporaryLicenseKey;
                                if (!oTempLicense.IsValidTemporaryLicenseKeyFormat())
                                {
                                    System.Windows.Forms.MessageBox.Show(LocalizedStrings.SR.Licensing_InvalidTemporaryLicenseCode, LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    oTempLicense.TemporaryLicenseKey = string.Empty;
                                    break;
                                }
                                if (oTempLicense.NumDaysRemaining > 0)
                                {
                                    UpdateFeatures(GetTemporaryLicenseProductDefinitionFeatures(oTempLicense.TemporaryLicenseProductDefinition));

                                    SaveTemporaryLicenseCodeToRegistry(sTemporaryLicenseKey);
                                    IsTemporaryLicense = true;
                                    DaysLeft = oTempLicense.NumDaysRemaining - 1;
                                    bLicenseIsValid = true;
                                    bShowIsLicensedDialog = true;
                                    bOperationComplete = true;
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(LocalizedStrings.SR.Licensing_TemporaryLicenseIsInvalidOrExpired, LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    oTempLicense.TemporaryLicenseKey = string.Empty;

                                    IsTemporaryLicense = false;
                                    DaysLeft = 0;
                                }
                                break;
                            // Cancel or No ends the loop as aborted; bLicenseIsValid was reset at
                            // the top of the pass, so the call returns false.
                            case DialogResult.Cancel:
                            case DialogResult.No:
                                {
                                    UserAbortedLicensing = true;
                                    bOperationComplete = true;
                                    bValidateLicense = false;
                                }
                                break;
                        }
                    }

                    m_oLicenseStatus = LicenseStatus.NotValidated;

                    if (bValidateLicense)
                    {
                        // ValidateLicense has already shown any error message. A non-Valid result
                        // marks the license as not applied and forces the dialog on the next pass.
                        m_oLicenseStatus = ValidateLicense(oCryptoLicense);
                        switch (m_oLicenseStatus)
                        {
                            case LicenseStatus.Valid:
                                bLicenseIsValid = true;
                                bOperationComplete = true;

                                break;
                            default:
                                bLicenseApplied = false;
                                bLicenseWasValidated = true;
                                break;
                        }
                    }
                }

                // Renewal is offered only when the license loaded from storage is the one that
                // validated and ApplyLicense is not running; a license activated during the loop
                // left bLicenseApplied false and skips this step.
                if (bLicenseApplied && bLicenseIsValid)
                {
                    // RemindAndRenewExpiringLicense reads DaysLeft, which the successful
                    // ValidateLicense has just set; it returns true only after a renewal
                    // activation, which is then validated again.
                    if (!m_bActivateAlways && RemindAndRenewExpiringLicense(oCryptoLicense, m_bDoNotActivateViaLicenseServer, out bShowIsLicensedDialog))
                    {
                        m_oLicenseStatus = ValidateLicense(oCryptoLicense);
                        switch (m_oLicenseStatus)
                        {
                            case LicenseStatus.Valid:
                                bLicenseIsValid = true;
                                bOperationComplete = true;

                                break;
                            default:
                                bLicenseApplied = false;
                                break;
                        }
                    }
                }
            }

            catch
            {
            }
            finally
            {
                licenseDlg.Dispose();
                oCryptoLicense.Dispose();
            }

            // When the license is not valid, the LicenseValidated bit is cleared before the check,
            // so the not-licensed message is not shown here, and the bit stays cleared for later
            // calls on this instance.
            if (bShowIsLicensedDialog)
            {
                string sLicensingStatusMessage = string.Empty;
                if (bLicenseIsValid)
                {
                    sLicensingStatusMessage = LocalizedStrings.SR.Licensing_IsLicensed;
                }
                else
                {
                    m_UISuppressionFlags &= ~(UISuppressionFlags.LicenseValidated);
                    sLicensingStatusMessage = LocalizedStrings.SR.Licensing_IsNotLicensed;
                }

                if ((m_UISuppressionFlags & UISuppressionFlags.LicenseValidated) > 0)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} {1}.", ProductName, sLicensingStatusMessage));
                }
            }

            return bLicenseIsValid;
        }

        /// <summary>
        /// Remind the user that the license will expire and provide an option for renewing the license
        /// </summary>
        /// <param name="oCryptoLicense">The license to inspect</param>
        /// <param name="bDoNotActivateViaLicenseServer">Do not attempt to activate via the license server</param>
        /// <param name="bShowIsLicensedDialog">Out parameter specifying whether a license has been activated</param>
        private bool RemindAndRenewExpiringLicense(CryptoLicense oCryptoLicense, bool bDoNotActivateViaLicenseServer, out bool bShowIsLicensedDialog)
        {
            bool bIsLicensed = false;
            bShowIsLicensedDialog = false;

            if (!oCryptoLicense.HasDateExpires)
            {
                return bIsLicensed;
            }

            DateTime dtLastReminder = GetLastExpirationDateReminderFromRegistry();

            // DateTime.MaxValue is stored when the user declines a reminder on the expiry day, and
            // once read back it stops every later reminder.
            if (dtLastReminder == DateTime.MaxValue)
            {
                return bIsLicensed;
            }

            int iNotifyWithinDays = 7;   // Don't notify unless expiration is soon
            if (DaysLeft > 60)
            {
                iNotifyWithinDays = -1;
            }
            else if (DaysLeft <= 60 && DaysLeft > 7)
            {
                iNotifyWithinDays = 7;
                // A reminder newer than the window suppresses this one. For example, with 30 days
                // left, a reminder 3 days ago is newer than now minus 7 and suppresses it, while
                // one 10 days ago lets it show.
                if (dtLastReminder > DateTime.Now.AddDays(-iNotifyWithinDays))
                {
                    iNotifyWithinDays = -1;
                }
            }
            else if (DaysLeft <= 7 && DaysLeft > 0)
            {
                iNotifyWithinDays = 1;
                if (dtLastReminder > DateTime.Now.AddDays(-iNotifyWithinDays))
                {
                    iNotifyWithinDays = -1;
                }
            }
            else if (DaysLeft >= 0) // Expires today
            {
                iNotifyWithinDays = 0;
            }

            if (DaysLeft >= 0 && iNotifyWithinDays != -1)
            {
                if (CanChangeLicenseExpiration(oCryptoLicense))
                {
                    using (RenewLicenseDialog renewLicenseDlg = new RenewLicenseDialog(ProductName, oCryptoLicense, ActivationKey, DaysLeft, iNotifyWithinDays))
                    {
                        DialogResult dlgr = renewLicenseDlg.ShowDialog();
                        // RemindUser restarts the interval from now. Otherwise the stored date is
                        // the expiration minus the window, which makes the last reminder look
                        // recent and postpones the next one until about that many days before
                        // expiry.
                        if (renewLicenseDlg.RemindUser)
                        {
                            SaveLastExpirationDateReminderToRegistry(DateTime.Now);
                        }
                        else
                        {
                            // We'll remind the user when the expiration date is within the specified number of days
                            if (iNotifyWithinDays == 0)   // Don't want to remind here because an issue with setting notification to a future date was detected earlier
                            {
                                SaveLastExpirationDateReminderToRegistry(DateTime.MaxValue);
                            }
                            else
                            {
                                DateTime expirationDate = ConvertToObsaroExpirationDate(oCryptoLicense.DateExpires);
                                SaveLastExpirationDateReminderToRegistry(expirationDate.AddDays(iNotifyWithinDays*-1));
                            }
                        }

                        switch (dlgr)
                        {
                            // A renewal request first resets the reminder to MinValue, which is
                            // older than any window, so a failed or manual renewal is offered
                            // again on the next check; it then reactivates with the stored
                            // activation key.
                            case DialogResult.Retry:
                                {
                                    SaveLastExpirationDateReminderToRegistry(DateTime.MinValue);
                                    switch (ActivateCryptoShortCode(oCryptoLicense, ActivationKey, bDoNotActivateViaLicenseServer))
                                    {
                                        case ActivateSerialCodeStatus.Successful:
                                            bShowIsLicensedDialog = true;
                                            bIsLicensed = true;
                                            break;
                                        case ActivateSerialCodeStatus.Failed:
                                            bShowIsLicensedDialog = false;
                                            break;
                                        case ActivateSerialCodeStatus.ManualActivation:
                                            ManualActivationRequired = true;
                                            bShowIsLicensedDialog = false;
                                            break;
                                    }
                                }
                                break;
                            case DialogResult.Cancel:
                                break;
                        }
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(LocalizedStrings.SR.Licensing_ExpirationWarning(ProductName, DaysLeft), ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                }

            }

            return bIsLicensed;
        }

        /// <summary>
        /// Runs one licensing pass for the given key with the dialog step forced and the reminder
        /// skipped, then clears both settings so later calls behave normally again.
        /// </summary>
        public bool ApplyLicense(string sKey)
        {
            m_bActivateAlways = true;
            this.m_sUserProvidedKey = sKey;

            bool isApplicationLicensed = this.IsApplicationLicensed();

            this.m_sUserProvidedKey = string.Empty;
            m_bActivateAlways = false;

            return isApplicationLicensed;
        }

        /// <summary>
        /// Used to deactivate a license.  Will fail if there is no internet connection or if the license cannot be deactivated.
        /// </summary>
        /// <see cref="LicenseIsValid"/>
        /// <see cref="CanDeactivateLicense"/>
        /// <returns>True if the license is deactivated. else false.</returns>
        public bool DeactivateLicense()
        {
            CryptoLicense oCryptoLicense = NewCryptoLicense();
            oCryptoLicense.LicenseCode = LicenseCode;

            if (oCryptoLicense.PingLicenseService() != null)
            {
                DisplayLicensingError(LocalizedStrings.SR.Licensing_YouMustBeConnectedToInternetToDeactivate);
                return false;  // there was an error.  probably no connection.
            }

            string serialKey = oCryptoLicense.Deactivate();
            bool bDeactivated = false;

            // A non-empty serial from Deactivate counts as success; the stored license is then
            // removed and the published properties are cleared, while the feature table and
            // DaysLeft keep their values.
            if (serialKey != null && serialKey.Length > 0)
            {
                oCryptoLicense.Remove();

                LicenseIsValid = false;
                ExpirationText = string.Empty;
                LicenseCode = string.Empty;
                CanDeactivateLicense = false;

                bDeactivated = true;
            }

            oCryptoLicense.Dispose();

            return bDeactivated;
        }
        #endregion

        /// <summary>
        /// Reloads and revalidates without the licensing loop; the only UI is the error message
        /// ValidateLicense shows for a non-valid status. A failed load returns false with every
        /// property left reset.
        /// </summary>
        public bool IsLicenseStillValid()
        {
            ResetLicenseProperties();

            CryptoLicense oCryptoLicense = NewCryptoLicense();

            if (!LoadLicense(oCryptoLicense))
            {
                return false;
            }

            m_oLicenseStatus = LicenseStatus.NotValidated;
            m_oLicenseStatus = ValidateLicense(oCryptoLicense);
            oCryptoLicense.Dispose();

            return (m_oLicenseStatus == LicenseStatus.Valid);
        }

        /// <summary>
        /// Called only for a Valid license; it publishes deactivation ability, every feature flag,
        /// expiry values and the code, and is the only place that sets LicenseIsValid true.
        /// </summary>
        private void ExtractLicensingInfo(CryptoLicense oCryptoLicense)
        {
            string licenseType = oCryptoLicense.GetUserDataFieldValue(USERDATA_LICENSETYPE, "#");
            CanDeactivateLicense = (!String.IsNullOrEmpty(licenseType) && licenseType.ToUpper() != PERMANENT_LICENSE);

            // IsFeaturePresentEx is asked for every index from 0 to MAX_LICENSE_FEATURES, so
            // features outside that range are never recorded.
            for (int i = 0; i < m_bFeatures.Length; i++)
            {
                m_bFeatures[i] = oCryptoLicense.IsFeaturePresentEx(i);
            }

            int iDaysLeft = -1;
            string sExpirationText = string.Empty;
            DetermineExpirationAndDaysLeft(oCryptoLicense, out iDaysLeft, out sExpirationText);

            DaysLeft = iDaysLeft;
            ExpirationText = sExpirationText;

            LicenseCode = oCryptoLicense.LicenseCode;
            IsEval = oCryptoLicense.IsEvaluationLicense();
            ExpirationDate = ConvertToObsaroExpirationDate(oCryptoLicense.DateExpires);
            LicenseIsValid = true;
        }

        /// <summary>
        /// Clears every flag, then copies the given array from index 0; the array must not be
        /// longer than MAX_LICENSE_FEATURES + 1 or the copy throws IndexOutOfRangeException. An
        /// empty array leaves all features off.
        /// </summary>
        private void UpdateFeatures(bool[] cFeatures)
        {
            for (int i = 0; i < m_bFeatures.Length; i++)
            {
                m_bFeatures[i] = false;
            }

            for (int i = 0; i < cFeatures.Length; i++)
            {
                m_bFeatures[i] = cFeatures[i];
            }
        }
        #region LicenseValidation

        /// <summary>
        /// Integrity, machine and usage failures show the generic text followed by the numeric
        /// status code; activation failure, expiry-type statuses (worded differently for evaluation
        /// licenses) and deactivation get their own texts, and any other status shows the generic
        /// text alone.
        /// </summary>
        private void InformUserOfLicensingProblem(LicenseStatus oLicenseStatus, bool bIsEval)
        {
            string sTextDisplay = Obsaro.Licensing.LocalizedStrings.SR.InvalidLicense;

            switch (oLicenseStatus)
            {
                case LicenseStatus.NotValidated:
                case LicenseStatus.SerialCodeInvalid:
                case LicenseStatus.SignatureInvalid:
                case LicenseStatus.MachineCodeInvalid:
                case LicenseStatus.UsageModeInvalid:
                case LicenseStatus.EvaluationlTampered:
                case LicenseStatus.GenericFailure:
                case LicenseStatus.InstancesExceeded:
                case LicenseStatus.RunTimeExceeded:
                case LicenseStatus.CumulativeRunTimeExceeded:
                case LicenseStatus.ServiceNotificationFailed:
                case LicenseStatus.HostAssemblyDifferent:
                case LicenseStatus.StrongNameVerificationFailed:
                case LicenseStatus.DebuggerDetected:
                case LicenseStatus.DomainInvalid:
                case LicenseStatus.DateRollbackDetected:
                case LicenseStatus.LocalTimeInvalid:
                case LicenseStatus.RemoteTimeInvalid:
                case LicenseStatus.LicenseServerMachineCodeInvalid:
                case LicenseStatus.ContextInvalid:
                case LicenseStatus.InValid:
                    sTextDisplay = string.Format("{0}\n\n{1}", sTextDisplay, Obsaro.Licensing.LocalizedStrings.SR.LicenseError_InvalidLicenseWithCode((int)oLicenseStatus));
                    break;
                case LicenseStatus.ActivationFailed:
                    sTextDisplay = Obsaro.Licensing.LocalizedStrings.SR.Licensing_NoActivationsRemainForThisLicense;
                    break;
                case LicenseStatus.Expired:
                case LicenseStatus.UsageDaysExceeded:
                case LicenseStatus.UniqueUsageDaysExceeded:
                case LicenseStatus.ExecutionsExceeded:
                case LicenseStatus.EvaluationExpired:
                    if (bIsEval)
                    {
                        sTextDisplay = Obsaro.Licensing.LocalizedStrings.SR.Licensing_YourEvaluationLIcenseHasExpired;
                    }
                    else
                    {
                        sTextDisplay = Obsaro.Licensing.LocalizedStrings.SR.Licensing_YourLIcenseHasExpired;
                    }
                    break;
                case LicenseStatus.Deactivated:
                    sTextDisplay = Obsaro.Licensing.LocalizedStrings.SR.Licensing_ThisLicenseHasBeenDeactivated;
                    break;
            }
            String sMessageBanner = String.Format(Obsaro.Licensing.LocalizedStrings.SR.Licensing_ErrorMessageBanner, ProductName);
            System.Windows.Forms.MessageBox.Show(sTextDisplay, sMessageBanner, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void DisplayLicensingError(string sMessage)
        {
            System.Windows.Forms.MessageBox.Show(sMessage, Obsaro.Licensing.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Storage mode None, or any mode other than ToFile and ToRegistry, returns false so the
        /// caller treats the license as absent.
        /// </summary>
        private bool LoadLicense(CryptoLicense oCryptoLicense)
        {
            switch (m_eLicenseStorageMode)
            {
                case LicenseStorageMode.ToFile:
                    return LoadLicenseFromFile(oCryptoLicense);
                case LicenseStorageMode.ToRegistry:
                    return LoadLicenseFromRegistry(oCryptoLicense);
            }
            return false;
        }

        private bool LoadLicenseFromRegistry(CryptoLicense oCryptoLicense)
        {
            oCryptoLicense.StorageMode = LicenseStorageMode.ToRegistry;
            bool bLicenseLoaded = oCryptoLicense.Load();

            if (bLicenseLoaded)
            {
                LicenseCode = oCryptoLicense.LicenseCode;
            }

            return bLicenseLoaded;
        }

        /// <summary>
        /// A missing file returns false without touching the license. If loading from the path
        /// fails, one more load runs with FileStoragePath cleared, and the path is restored
        /// afterwards so the later Save writes to the configured file.
        /// </summary>
        private bool LoadLicenseFromFile(CryptoLicense oCryptoLicense)
        {

            if (!File.Exists(m_sLicenseFilePath))
            {
                return false;
            }

            oCryptoLicense.StorageMode = LicenseStorageMode.ToFile;
            oCryptoLicense.FileStoragePath = m_sLicenseFilePath;

            bool bLicenseLoaded = oCryptoLicense.Load();
            if (!bLicenseLoaded)
            {
                oCryptoLicense.FileStoragePath = null;
                bLicenseLoaded = oCryptoLicense.Load();
                oCryptoLicense.FileStoragePath = m_sLicenseFilePath;
            }

            if (bLicenseLoaded)
            {
                LicenseCode = oCryptoLicense.LicenseCode;
            }

            return bLicenseLoaded;
        }

        /// <summary>
        /// Checks the serial format and service reachability, collects registration data, then asks
        /// the library for a license with the registration and machine fields as XML; each failure
        /// shows an error and returns false.
        /// </summary>
        private bool GetLicenseKeyFromSerial(CryptoLicense oCryptoLicense, string sSerialKey)
        {
            {
                if (!CryptoLicense.IsSerial(sSerialKey))
                {
                    DisplayLicensingError(LocalizedStrings.SR.Licensing_InvalidLicenseKey);
                    return false;
                }

                if (oCryptoLicense.PingLicenseService() != null)
                {
                    DisplayLicensingError(LocalizedStrings.SR.Licensing_YouMustBeConnectedToInternetToActivate);
                    return false;
                }

                using (LicensingUserDataDialog oUserDataDlg = new LicensingUserDataDialog(ProductName, m_cUserDataList))
                {
                    if (DialogResult.OK == oUserDataDlg.ShowDialog())
                    {
                        List<LicenseUserData> cMachineData = GetMachineData();
                        string sUserData = CreateXMLString(m_cUserDataList, cMachineData);
                        SerialValidationResult eResult = oCryptoLicense.GetLicenseFromSerial(sSerialKey, sUserData);
                        if (eResult != SerialValidationResult.Success)
                        {
                            DisplayLicensingError(LocalizedStrings.SR.Licensing_InvalidLicenseKey);
                        }
                        return SerialValidationResult.Success == eResult;
                    }
                    else
                    {
                        DisplayLicensingError(Obsaro.Licensing.LocalizedStrings.SR.Licensing_TheLicenseWillNotBeAppliedUnlessRegistrationFormCompleted);
                    }
                }
            }
            return false;
        }

        // return true if license code was obtained, false otherwise.
        private ActivateSerialCodeStatus ActivateCryptoShortCode(CryptoLicense oCryptoLicense, string sActivationKey, bool bDoNotActivateViaLicenseServer)
        {
            // The key is trimmed and upper-cased with the invariant culture before the format
            // check and the server call, so case and surrounding spaces do not matter.
            string sKey = sActivationKey.Trim().ToUpper(CultureInfo.InvariantCulture);
            if (!CryptoLicense.IsSerial(sKey))
            {
                DisplayLicensingError(LocalizedStrings.SR.Licensing_InvalidLicenseKey);
                return ActivateSerialCodeStatus.Failed;
            }

            // Registration must finish before anything is sent; Failed or Quit here returns at
            // once, leaving the server untouched and no file written.
            ActivateSerialCodeStatus eActivateSerialCodeStatus = GetLicensingUserData();
            if (eActivateSerialCodeStatus == ActivateSerialCodeStatus.Quit || eActivateSerialCodeStatus == ActivateSerialCodeStatus.Failed)
            {
                return eActivateSerialCodeStatus;
            }

            // build up the users machine data
            List<LicenseUserData> cMachineData = GetMachineData();

            if (!bDoNotActivateViaLicenseServer)
            {
                bool bContinue = true;
                string sUserData = CreateXMLString(m_cUserDataList, cMachineData);
                // Each pass shows the server dialog, which gets the XML user data, the license and
                // the key. Cancel returns Quit, and any result other than NotConnected is
                // returned, with Failed also showing an error. NotConnected asks the user:
                // TryAgain loops, Manual leaves the loop for the file path below, and Quit returns
                // Quit.
                while (bContinue)
                {
                    ActivateSerialCodeStatus eActivationStatus = ActivateSerialCodeStatus.Failed;
                    using (ContactingLicenseServerDialog oConnectingToLicenseServerDlg = new ContactingLicenseServerDialog())
                    {
                        oConnectingToLicenseServerDlg.UserDataAsXml = sUserData;
                        oConnectingToLicenseServerDlg.License = oCryptoLicense;
                        oConnectingToLicenseServerDlg.ActivationKey = sKey;
                        if (DialogResult.Cancel == oConnectingToLicenseServerDlg.ShowDialog(null))
                        {
                            return ActivateSerialCodeStatus.Quit;
                        }
                        eActivationStatus = oConnectingToLicenseServerDlg.ActivationStatus;
                    }

                    if (eActivationStatus != ActivateSerialCodeStatus.NotConnected)
                    {
                        if (eActivationStatus == ActivateSerialCodeStatus.Failed)
                        {
                            DisplayLicensingError(Obsaro.Licensing.LocalizedStrings.SR.License_InvalidLicense);
                        }

                        return eActivationStatus;
                    }

                    if (eActivationStatus == ActivateSerialCodeStatus.NotConnected)
                    {
                        LicenseActivationUnavailableDialog licenseActivationUnavailableDialog = new LicenseActivationUnavailableDialog();
                        licenseActivationUnavailableDialog.ShowDialog();

                        switch (licenseActivationUnavailableDialog.ButtonChoice)
                        {
                            case LicenseActivationUnavailableDialog.EButtonChoice.TryAgain:
                                {
                                    // Nothing to do,  the while loop will take care of this
                                }
                                break;
                            case LicenseActivationUnavailableDialog.EButtonChoice.Manual:
                                {
                                    bContinue = false;
                                    //Allow the code to fall through to manual activation logic below
                                }
                                break;
                            case LicenseActivationUnavailableDialog.EButtonChoice.Quit:
                                {
                                    return ActivateSerialCodeStatus.Quit;
                                }
                        }
                    }
                }
            }

            //
            // write user data to a file, read it back, and then obtain the license code;
            //

            ManualActivationData activateData = new ManualActivationData();

            foreach (LicenseUserData data in m_cUserDataList)
            {
                activateData.UserData.DataFields.Add(new DataFields(data.FieldLabel, data.FieldValue));
            }

            foreach (LicenseUserData data in cMachineData)
            {
                activateData.UserData.DataFields.Add(new DataFields(data.FieldLabel, data.FieldValue));
            }

            activateData.LicenseServiceFilePath = m_sLicenseServiceFilePath;
            activateData.ActivationKey = sActivationKey;
            activateData.ValidationKey = m_sValidationKey;
            activateData.MachineCode = GetLocalMachineCodeAsString(oCryptoLicense);

            // Compact XML with no declaration, no line breaks and an empty default namespace, so
            // the encrypted payload contains only the data elements.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = false;
            settings.OmitXmlDeclaration = true;
            settings.NewLineChars = "";
            settings.NewLineHandling = NewLineHandling.None;

            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);

            StringWriter stringWriter = new StringWriter();
            XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings);
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ManualActivationData));

            xmlSerializer.Serialize(xmlWriter, activateData, namespaces);
            string sXml = stringWriter.ToString();

            string sFolderPath = m_sManualActivationFolder;

            // The base name is the service file name up to "_SETTINGS", matched without regard to
            // case; for example "Foo_Settings" gives "Foo". With no match, or a match at position
            // 0, ProductName is used instead.
            string sFileName = Path.GetFileNameWithoutExtension(m_sLicenseServiceFilePath);
            int i = sFileName.ToUpper().IndexOf("_SETTINGS");
            if (i > 0)
            {
                sFileName = sFileName.Substring(0, i);
            }
            else
            {
                sFileName = ProductName;
            }

            // Gives names such as "Foo_Activation_Company_Acme_Computer_PC1.lmdat"; characters
            // invalid in file names, for instance from the company value, are replaced with '_'.
            sFileName = string.Format("{0}_Activation{1}.lmdat", sFileName, GetMachineIdentifiers(activateData.UserData));
            if (sFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    sFileName = sFileName.Replace(c, '_');
                }
            }

            string sFilePath = Path.Combine(sFolderPath, sFileName);

            FileStream fileStream = null;
            StreamWriter streamWriter = null;

            try
            {
                fileStream = new FileStream(sFilePath, FileMode.Create, FileAccess.Write);
                streamWriter = new StreamWriter(fileStream);
                // The file holds the XML encrypted by the license's EncryptString; an existing
                // file with the same name is overwritten. The finally block closes the streams
                // again in case writing threw.
                streamWriter.Write(oCryptoLicense.EncryptString(sXml));
                streamWriter.Close();
                fileStream.Close();

                // The dialog naming the file appears only when the ManualActivation bit is set,
                // but ManualActivation is returned either way.
                if ((m_UISuppressionFlags & UISuppressionFlags.ManualActivation) > 0)
                {
                    ManualActivationDialog oLicensingResultDlg = new ManualActivationDialog(sFilePath);
                    oLicensingResultDlg.ShowDialog();
                }

                return ActivateSerialCodeStatus.ManualActivation;

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("{0} {1}.\r\n\r\n{2}", Obsaro.Licensing.LocalizedStrings.SR.Licensing_UnableToSaveManualActivationFile, sFolderPath, e.Message), Obsaro.Licensing.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                eActivateSerialCodeStatus = ActivateSerialCodeStatus.Failed;
                if (HasUserProvidedKey)
                {
                    eActivateSerialCodeStatus = ActivateSerialCodeStatus.Quit;
                }
                return eActivateSerialCodeStatus;
            }
            finally
            {
                if (null != streamWriter)
                {
                    streamWriter.Close();
                }
                if (null != fileStream)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Virtual so a subclass can change which machine code goes into the manual activation
        /// data.
        /// </summary>
        protected virtual string GetLocalMachineCodeAsString(CryptoLicense oCryptoLicense)
        {
            return oCryptoLicense.GetLocalMachineCodeAsString();
        }

        /// <summary>
        /// Copies saved registration values into the current fields, matching each saved field name
        /// against an entry's FieldLabel, the same value CreateXMLString writes as the name.
        /// Entries with an empty label are skipped, the first match wins, and entries with no match
        /// keep their value.
        /// </summary>
        protected virtual bool PrefillUserData()
        {
            string sRegistrationXml = GetRegistrationFromRegistry();

            if (string.IsNullOrEmpty(sRegistrationXml))
            {
                // No stored data to prefill
                return false;
            }

            UserData oUserData = UserDataHelper.FromXMLString(sRegistrationXml);

            foreach (LicenseUserData oLUD in m_cUserDataList)
            {
                string sFieldLabel = oLUD.FieldLabel;
                if (string.IsNullOrEmpty(sFieldLabel))
                {
                    continue;
                }

                foreach (DataFields oDF in oUserData.DataFields)
                {
                    if (oDF.FieldName == sFieldLabel)
                    {
                        oLUD.FieldValue = oDF.FieldValue;
                        break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Saves only the registration fields; machine data is passed as an empty list so it is not
        /// stored.
        /// </summary>
        protected void PersistUserData()
        {
            List<LicenseUserData> cMachineData = new List<LicenseUserData>();
            string sXml = CreateXMLString(m_cUserDataList, cMachineData);

            SaveRegistrationToRegistry(sXml);
        }

        /// <summary>
        /// Prefills from the registry, shows the registration dialog, and saves the fields only
        /// after OK. Cancel returns Quit when a caller's key is active, so ApplyLicense stops, and
        /// Failed otherwise, so the dialog loop continues.
        /// </summary>
        protected virtual ActivateSerialCodeStatus GetLicensingUserData()
        {
            PrefillUserData();

            using (LicensingUserDataDialog oUserDataDlg = new LicensingUserDataDialog(ProductName, m_cUserDataList))
            {
                if (DialogResult.OK != oUserDataDlg.ShowDialog())
                {
                    DisplayLicensingError(Obsaro.Licensing.LocalizedStrings.SR.Licensing_TheLicenseWillNotBeAppliedUnlessRegistrationFormCompleted);
                    return (this.HasUserProvidedKey ? ActivateSerialCodeStatus.Quit : ActivateSerialCodeStatus.Failed);
                }
            }

            PersistUserData();

            return ActivateSerialCodeStatus.Successful;
        }

        /// <summary>
        /// Each row pairs a field name to look up with the label written before its value.
        /// GetUpperBound(0) is 1, so both rows run and the result is
        /// "_Company_&lt;value&gt;_Computer_&lt;value&gt;", with an empty value when a field is
        /// missing.
        /// </summary>
        private string GetMachineIdentifiers(UserData oUserData)
        {
            string[,] sMachineIdentifiers = 
            {
                {"CompanyName", "Company"},
                {"ComputerName", "Computer"}
            };

            string sIdentifiers = string.Empty;

            for (int i = 0; i <= sMachineIdentifiers.GetUpperBound(0); i++)
            {
                sIdentifiers += string.Format("_{0}_{1}", sMachineIdentifiers[i, 1], GetFieldValue(oUserData, sMachineIdentifiers[i, 0]));
            }

            return sIdentifiers;
        }

        /// <summary>
        /// Case-insensitive match on field name; the first match wins and a missing field gives an
        /// empty string.
        /// </summary>
        private string GetFieldValue(UserData oUserData, string sFieldName)
        {
            string sFieldValue = string.Empty;

            foreach (DataFields oDataField in oUserData.DataFields)
            {
                if (oDataField.FieldName.Equals(sFieldName, StringComparison.OrdinalIgnoreCase))
                {
                    sFieldValue = oDataField.FieldValue;
                    break;
                }
            }

            return sFieldValue;
        }
        #endregion

        /// <summary>
        /// Four registration fields; Telephone is the one built with false, and Email also carries
        /// the EMail validation type.
        /// </summary>
        private List<LicenseUserData> CreateUserDataList()
        {
            List<LicenseUserData> dataList = new List<LicenseUserData>()
                                          {
                                              new LicenseUserData(Obsaro.Licensing.LocalizedStrings.SR.LicenseUserForm_CompanyName, "CompanyName", true),
                                              new LicenseUserData(Obsaro.Licensing.LocalizedStrings.SR.LicenseUserForm_YourName, "UserName", true),
                                              new LicenseUserData(Obsaro.Licensing.LocalizedStrings.SR.LicenseUserForm_TelephoneNumber, "Telephone", false),
                                              new LicenseUserData(Obsaro.Licensing.LocalizedStrings.SR.LicenseUserForm_EMailAddress, "Email", true,LicenseUserData.ValidationType.EMail)
                                          };

            return dataList;
        }

        #region Utility Methods

        /// <summary>
        /// Copies the shared storage mode, validation key, service URL, settings path and file path
        /// into a fresh license; the caller owns the object and disposes it.
        /// </summary>
        protected virtual CryptoLicense NewCryptoLicense()
        {
            CryptoLicense cryptoLicense = new CryptoLicense(m_eLicenseStorageMode, m_sValidationKey);
            cryptoLicense.LicenseServiceURL = m_sLicenseServiceURL;
            cryptoLicense.LicenseServiceSettingsFilePath = m_sLicenseServiceFilePath;
            cryptoLicense.FileStoragePath = m_sLicenseFilePath;

            return cryptoLicense;
        }

        /// <summary>
        /// Clears LicenseIsValid first. An empty code returns InValid without any message.
        /// Otherwise the library status can be downgraded to Expired by the local end-of-day rule,
        /// and Deactivated is retried once after a fresh activation. A Valid result is saved and
        /// published; any other status shows a message.
        /// </summary>
        private LicenseStatus ValidateLicense(CryptoLicense oCryptoLicense)
        {
            LicenseIsValid = false;

            if (oCryptoLicense.LicenseCode == null || oCryptoLicense.LicenseCode.Length == 0)
            {
                return LicenseStatus.InValid;  // There is no license code
            }

            LicenseStatus eLicenseStatus = oCryptoLicense.Status;

            if (eLicenseStatus == LicenseStatus.Valid)   // Crypto license claims OK, now check the Obsaro expiration
            {
                if (HasExpiredObsaroRules(oCryptoLicense))
                {
                    eLicenseStatus = LicenseStatus.Expired;
                }
            }

            if (m_bUserHasActivated && eLicenseStatus == LicenseStatus.Deactivated)
            {
                m_bUserHasActivated = false;
                eLicenseStatus = ValidateAndClearDeactivationStatus(oCryptoLicense);
            }

            if (eLicenseStatus == LicenseStatus.Valid)
            {
                oCryptoLicense.Save();
                ExtractLicensingInfo(oCryptoLicense);
            }
            else
            {
                InformUserOfLicensingProblem(eLicenseStatus, oCryptoLicense.IsEvaluationLicense());
            }
            return eLicenseStatus;
        }

        /// <summary>
        /// Evaluation licenses return their status unchanged. For other licenses the deactivation
        /// record is deleted before the status is read again, and the result may still be something
        /// other than Valid.
        /// </summary>
        private LicenseStatus ValidateAndClearDeactivationStatus(CryptoLicense oCryptoLicense)
        {
            if (oCryptoLicense.IsEvaluationLicense())
            {
                // DeactivationRecord isn't stored in registry for anything but non-eval licenses
                return oCryptoLicense.Status;
            }

            oCryptoLicense.DeleteDeactivationRecord();

            string sLicenseCode = oCryptoLicense.LicenseCode;

            oCryptoLicense.LicenseCode = null; // remove license
            oCryptoLicense.LicenseCode = sLicenseCode; // restore license

            return oCryptoLicense.Status;
        }

        /// <summary>
        /// A license with no expiry never expires here. Otherwise it expires once the local time
        /// passes the converted date; for example a converted date of the 10th at 23:59:59 expires
        /// from the 11th at midnight local time.
        /// </summary>
        private bool HasExpiredObsaroRules( CryptoLicense oCryptoLicense)
        {
            if (!oCryptoLicense.HasDateExpires)
            {
                return false;
            }

            DateTime oCurrentDate = DateTime.Now;

            DateTime oLocalExpirationDate = ConvertToObsaroExpirationDate(oCryptoLicense.DateExpires);

            if (oCurrentDate > oLocalExpirationDate)
            {
                return true;
            }
          
            return false;
        }

        public static DateTime GenerateObsaroExpirationDate(DateTime oExpDate)
        {
            // MinValue and MaxValue pass through unchanged; adding a day to MaxValue, or taking
            // one from MinValue in the conversion below, would throw ArgumentOutOfRangeException.
            if (oExpDate == DateTime.MinValue || oExpDate == DateTime.MaxValue)
            {
                return oExpDate;
            }

            // Stores end of the expiry day plus one day. ConvertToObsaroExpirationDate takes that
            // day off again, so the two calls must stay paired.
            return oExpDate.EndOfDay(DateTimeKind.Utc).AddDays(1);
        }

        /// <summary>
        /// Validation, days-left, display and reminder scheduling all call this conversion, so they
        /// compare against the same local date.
        /// </summary>
        public static DateTime ConvertToObsaroExpirationDate(DateTime oExpDate)
        {
            if (oExpDate == DateTime.MinValue || oExpDate == DateTime.MaxValue)
            {
                return oExpDate;
            }

            // Reverses GenerateObsaroExpirationDate: the stored date is end of day plus one day,
            // so one day is taken off again. The result keeps the UTC ticks but is relabelled
            // Local, so the wall-clock value stays the same across time zones. For example, a
            // stored value of the 11th at 23:59:59 UTC becomes the 10th at 23:59:59 Local.
            DateTime oConvExpDate = oExpDate.ToUniversalTime().AddDays(-1);
            oConvExpDate = new DateTime(oConvExpDate.Ticks, DateTimeKind.Local);

            return oConvExpDate;
        }

        /// <summary>
        /// Each WMI query runs in its own try block; a failure is written to trace output and
        /// leaves its fields empty. Environment values then fill a blank computer name and OS, and
        /// the results are placed by DataIndices into a list whose order must match that enum.
        /// </summary>
        public List<LicenseUserData> GetMachineData()
        {
            ManagementObjectCollection.ManagementObjectEnumerator manObjEnum;

            string sMACAddress = string.Empty;
            try
            {
                // The MAC address comes from the first IP-enabled adapter the query returns.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT MACAddress FROM Win32_NetworkAdapterConfiguration where IPEnabled=true");
                manObjEnum = searcher.Get().GetEnumerator();

                // from win32_networkadapter should select where NetConnectionStatus = 2 but that failed.
                if (manObjEnum.MoveNext())
                {
                    sMACAddress = ProcessWMIResult(manObjEnum.Current["MACAddress"]);
                }
            }
            catch (Exception ex)
            {
                LogExceptionString(string.Format("GetMachineData(SELECT MACAddress FROM Win32_NetworkAdapterConfiguration where IPEnabled=true) threw an exception. Message:{0}", ex.Message));
            }

            string sComputerName = m_sHostnameOverride;
            string sComputerMfg = string.Empty;
            string sComputerModel = string.Empty;
            string sUserLoginName = string.Empty;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name, UserName, Manufacturer, Model FROM Win32_ComputerSystem");
                manObjEnum = searcher.Get().GetEnumerator();
                if (manObjEnum.MoveNext())
                {
                    // A non-blank hostname override takes precedence over the WMI computer name.
                    if (sComputerName.IsNullOrWhiteSpace())
                    {
                        sComputerName = ProcessWMIResult(manObjEnum.Current["Name"]);
                    }
                    sComputerMfg = ProcessWMIResult(manObjEnum.Current["Manufacturer"]);
                    sComputerModel = ProcessWMIResult(manObjEnum.Current["Model"]);
                }
                sUserLoginName = ProcessWMIResult(manObjEnum.Current["UserName"]);
            }
            catch (Exception ex)
            {
                LogExceptionString(string.Format("GetMachineData(SELECT Name, UserName, Manufacturer, Model FROM Win32_ComputerSystem) threw an exception. Message:{0}", ex.Message));
            }

            try
            {
                if (sComputerName.IsNullOrWhiteSpace())
                {
                    sComputerName = System.Environment.MachineName;
                }
                if (!System.Environment.UserDomainName.IsNullOrWhiteSpace() && !System.Environment.UserName.IsNullOrWhiteSpace())
                {
                    sUserLoginName = string.Format("{0}\\{1}", System.Environment.UserDomainName, System.Environment.UserName);
                }
                else if (!System.Environment.UserName.IsNullOrWhiteSpace())
                {
                    sUserLoginName = System.Environment.UserName;
                }
            }
            catch { }

            string sOperatingSystem = string.Empty;

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption, Version FROM Win32_OperatingSystem");
                manObjEnum = searcher.Get().GetEnumerator();
                if (manObjEnum.MoveNext())
                {
                    sOperatingSystem = string.Format("{0} {1}", ProcessWMIResult(manObjEnum.Current["Caption"]), ProcessWMIResult(manObjEnum.Current["Version"]));
                }
            }
            catch (Exception ex)
            {
                LogExceptionString(string.Format("GetMachineData(SELECT Caption, Version FROM Win32_OperatingSystem) threw an exception. Message:{0}", ex.Message));
            }
            try
            {
                // With no WMI result the OS falls back to the platform and version from
                // Environment.OSVersion.
                if (sOperatingSystem.IsNullOrWhiteSpace())
                {
                    sOperatingSystem = string.Format("{0} {1}", Environment.OSVersion.Platform, Environment.OSVersion.Version);
                }
            }
            catch { }

            List<LicenseUserData> cMachineData = new List<LicenseUserData>{new LicenseUserData("",  "MACAddress",true),
                                                                           new LicenseUserData("",  "ComputerName",true),
                                                                           new LicenseUserData("",  "UserLoginName",true),
                                                                           new LicenseUserData("",  "ComputerMfg",true),
                                                                           new LicenseUserData("",  "ComputerModel",true),
                                                                           new LicenseUserData("",  "OperatingSystem",true),
                                                                           new LicenseUserData("",  "WindowsUICulture",true),
                                                                           new LicenseUserData("",  "ApplicationUICulture",true)
                                                                          };

            cMachineData[(int)DataIndices.InstalledUICulture].FieldValue = CultureInfo.InstalledUICulture.Name;
            cMachineData[(int)DataIndices.ApplicationUICulture].FieldValue = CultureInfo.CurrentUICulture.Name;
            cMachineData[(int)DataIndices.MACAddress].FieldValue = sMACAddress;
            cMachineData[(int)DataIndices.ComputerName].FieldValue = sComputerName;
            cMachineData[(int)DataIndices.ComputerMfg].FieldValue = sComputerMfg;
            cMachineData[(int)DataIndices.ComputerModel].FieldValue = sComputerModel;
            cMachineData[(int)DataIndices.UserLoginName].FieldValue = sUserLoginName;
            cMachineData[(int)DataIndices.OperatingSystem].FieldValue = sOperatingSystem;

            return cMachineData;
        }

        private static void LogExceptionString(string sErrMsg)
        {
            System.Diagnostics.Trace.WriteLine(sErrMsg);
        }

        /// <summary>
        /// A missing WMI property becomes an empty string, so the machine data never holds null
        /// values.
        /// </summary>
        private string ProcessWMIResult(object oWMIObject)
        {
            if (oWMIObject == null)
            {
                return string.Empty;
            }

            return oWMIObject.ToString();

        }

        /// <summary>
        /// Run at the start of each licensing call so values from an earlier call never carry over,
        /// whatever path the call takes.
        /// </summary>
        private void ResetLicenseProperties()
        {
            DaysLeft = -1;
            LicenseCode = string.Empty;
            IsEval = false;
            ExpirationDate = DateTime.MaxValue;
            LicenseIsValid = false;
            IsTemporaryLicense = false;
            IsEval = false;
            CanDeactivateLicense = false;
            ManualActivationRequired = false;
            UserAbortedLicensing = false;

            for (int i = 0; i < m_bFeatures.Length; i++)
            {
                m_bFeatures[i] = false;
            }
        }

        /// <summary>
        /// Registration fields come first, then machine fields, each written under its FieldLabel;
        /// UserDataHelper serializes the result, and PrefillUserData reads the same format back.
        /// </summary>
        public static string CreateXMLString(List<LicenseUserData> cUserDataList, List<LicenseUserData> cMachineData)
        {
            UserData userData = new UserData();

            foreach (LicenseUserData data in cUserDataList)
            {
                userData.DataFields.Add(new DataFields(data.FieldLabel, data.FieldValue));
            }

            foreach (LicenseUserData data in cMachineData)
            {
                userData.DataFields.Add(new DataFields(data.FieldLabel, data.FieldValue));
            }

            return UserDataHelper.ToXMLString(userData);
        }

        #endregion

        #region Persistence methods

        /// <summary>
        /// Each accessor builds a new LicensingRegistry scoped by validation key and product name,
        /// so changes to either value select a different stored set.
        /// </summary>
        private string GetTemporaryLicenseCodeFromRegistry()
        {
            LicensingRegistry registry = new LicensingRegistry(m_sValidationKey, ProductName);
            return registry.TemporaryKey;
        }

        /// <summary>
        /// Saving a temporary key also resets the last reminder to MinValue, which is older than
        /// any window, so the next reminder check is not suppressed.
        /// </summary>
        private void SaveTemporaryLicenseCodeToRegistry(string sTemporaryLicenseCode)
        {
            LicensingRegistry registry = new LicensingRegistry(m_sValidationKey, ProductName);

            registry.TemporaryKey = sTemporaryLicenseCode;
            registry.LastNotification = DateTime.MinValue;

            registry.SaveLicensingRegistrySettings();
        }

        /// <summary>
        /// Read the activation key from the registry
        /// </summary>
        /// <returns>The activation key string</returns>
        private string GetActivationCodeFromRegistry()
        {
            LicensingRegistry registry = new LicensingRegistry(m_sValidationKey, ProductName);
            return registry.ActivationKey;
        }

        /// <summary>
        /// Save the activation key to the regitry
        /// </summary>
        /// <param name="sActivationCode">The activation key</param>
        private void SaveActivationCodeToRegistry(string sActivationCode)
        {
            LicensingRegistry registry = new LicensingRegistry(m_sValidationKey, ProductName);

            registry.ActivationKey = sActivationCode;
            registry.LastNotification = DateTime.MinValue;

            registry.SaveLicensingRegistrySettings();
        }

        private DateTime GetLastExpirationDateReminderFromRegistry()
        {
            LicensingRegistry registry = new LicensingRegistry(m_sValidationKey, ProductName);
            return registry.LastNotification;
        }

        /// <summary>
        /// Besides real times, two sentinels are stored here: MinValue to allow the next reminder
        /// and MaxValue to stop all reminders.
        /// </summary>
        private void SaveLastExpirationDateReminderToRegistry(DateTime oDateTime)
        {
            LicensingRegistry registry = new LicensingRegistry(m_sValidationKey, ProductName);

            registry.LastNotification = oDateTime;

            registry.SaveLicensingRegistrySettings();
        }

        private string GetRegistrationFromRegistry()
        {
            LicensingRegistry registry = new LicensingRegistry(m_sValidationKey, ProductName);
            return registry.RegistrationXml;
        }

        private void SaveRegistrationToRegistry(string sRegistrationXml)
        {
            LicensingRegistry registry = new LicensingRegistry(m_sValidationKey, ProductName);

            registry.RegistrationXml = sRegistrationXml;

            registry.SaveLicensingRegistrySettings();
        }

        #endregion

        /// <summary>
        /// The file name must end in "_Settings.xml" (case-sensitive) and follow the last
        /// backslash; the rest must split on '_' into exactly two parts, the second starting with
        /// 'V', the first being one of five known products in any case, and the version exactly two
        /// integers. For example "V2.1.5" has three version parts and returns false.
        /// </summary>
        public static bool ParseProjectDefinitionFromLicenseServiceFilePath(string sLicenseServicePath, out TemporaryLicense.Product eProduct, out int iMajorVer, out int iMinorVer)
        {
            bool bSuccessfulParse = false;
            eProduct = TemporaryLicense.Product.Unknown;
            iMajorVer = -1;
            iMinorVer = -1;

            string sProduct = string.Empty;
            string sVersion = string.Empty;

            // Expects a path like "...\EVROVIA_V2.1_Settings.xml": product "EVROVIA", major 2, minor 1.
            // Any other shape returns false, with the outputs left at Unknown and -1.
            int iSubStrEndIndex = sLicenseServicePath.LastIndexOf("_Settings.xml");

            // Strip off the "_Settings.xml"
            if (iSubStrEndIndex < 0) return false;
            string sTemp = sLicenseServicePath.Remove(iSubStrEndIndex);

            // Strip out everything up to and including the last "\"
            iSubStrEndIndex = sTemp.LastIndexOf('\\');
            if (iSubStrEndIndex < 0) return false;
            sTemp = sTemp.Substring(iSubStrEndIndex + 1);

            string[] arrTemp = sTemp.Split('_');
            if (arrTemp.Length == 2)
            {
                sProduct = arrTemp[0];
                if (arrTemp[1][0] == 'V') // 'V' for version
                {
                    sVersion = arrTemp[1].Remove(0, 1);
                }
            }

            if (sProduct.Length > 0 && sVersion.Length > 0)
            {
                switch (sProduct.ToUpper())
                {
                    case "61850TEST":
                        eProduct = TemporaryLicense.Product.P61850Test;
                        break;
                    case "EVROVIA":
                        eProduct = TemporaryLicense.Product.EVROVIA;
                        break;
                    case "F6MULTIAMPCONFIG":
                        eProduct = TemporaryLicense.Product.F6MultiAmpConfig;
                        break;
                    case "F6TEST":
                        eProduct = TemporaryLicense.Product.F6Test;
                        break;
                    case "PROTECTIONSUITE":
                        eProduct = TemporaryLicense.Product.ProtectionSuite;
                        break;
                    default:
                        return false;
                }

                string[] arrVersions = sVersion.Split('.');
                if (arrVersions.Length == 2)
                {
                    // Verify that it is an int.
                    if (!Int32.TryParse(arrVersions[0], out iMajorVer))
                    {
                        return false;
                    }
                    if (!Int32.TryParse(arrVersions[1], out iMinorVer))
                    {
                        return false;
                    }
                    bSuccessfulParse = true;
                }
            }
            return bSuccessfulParse;
        }

        protected virtual List<int> GetTemporaryLicenseProductCodeDefinitions()
        {
            return new List<int>(); // Base class has no temporary license definitions
        }

        /// <summary>
        /// The base class has no per-product features, so a temporary license leaves every feature
        /// flag off unless a subclass overrides this.
        /// </summary>
        protected virtual bool[] GetTemporaryLicenseProductDefinitionFeatures(int iTemporaryLicenseProductDefinition)
        {
            return new bool[0];//No features except base
        }

        #region Expiration and DaysLeft

        /// <summary>
        /// The out parameters share names with the static properties, so inside this method
        /// DaysLeft and ExpirationText mean the parameters. It starts from the remaining usage
        /// days; with an expiry date it uses whole days from today's midnight to the converted date
        /// (the smaller of both for evaluations). For example, an expiry on the 10th at 23:59:59
        /// seen on the 8th gives 2.99, truncated to 2.
        /// </summary>
        protected void DetermineExpirationAndDaysLeft(CryptoLicense oCryptoLicense, out int DaysLeft, out String ExpirationText)
        {
            bool isEval = oCryptoLicense.IsEvaluationLicense();

            DaysLeft = oCryptoLicense.RemainingUsageDays;
            if (oCryptoLicense.HasDateExpires || isEval)
            {
                DateTime expDate = ConvertToObsaroExpirationDate(oCryptoLicense.DateExpires);
                if (oCryptoLicense.HasDateExpires)
                {
                    TimeSpan timeSpan = expDate - DateTime.Now.Date;
                    if (isEval)
                    {
                        DaysLeft = Math.Min(DaysLeft, (int)timeSpan.TotalDays);
                    }
                    else
                    {
                        DaysLeft = (int)timeSpan.TotalDays;
                    }
                }

                if (isEval)
                {
                    ExpirationText = Obsaro.Licensing.LocalizedStrings.SR.Evaluation(DaysLeft);
                }
                else
                {
                    // Full licenses show the converted expiry date in the shared date-only format;
                    // evaluation licenses show the day count instead.
                    ExpirationText = Obsaro.Licensing.LocalizedStrings.SR.Expires(expDate.ToString(DateHelper.GetDateFormat(ETimestampFormat.DateOnly)));
                }
            }
            else
            {
                // Neither an expiry date nor an evaluation means no end: empty text and
                // int.MaxValue days, which keeps the renewal reminder from ever appearing.
                ExpirationText = string.Empty;
                DaysLeft = int.MaxValue;
            }
        }

        /// <summary>
        /// Static and based only on HasDateExpires, so any license with an expiry date is offered
        /// the renewal dialog.
        /// </summary>
        public static bool CanChangeLicenseExpiration(CryptoLicense oLic)
        {
            return oLic.HasDateExpires;
        }
        #endregion
    }

}
