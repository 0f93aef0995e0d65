namespace Obsaro.Licensing.LocalizedStrings
{
    /// <summary>
    ///  A class to provide strongly-typed access to resources
    /// </summary>
    public class SR
    {
        public static string Error
        {
            get { return Keys_SR.GetString("Error"); }
        }

        public static string InvalidLicense
        {
            get { return Keys_SR.GetString("InvalidLicense"); }
        }

        public static string LicenseUserForm_CompanyName
        {
            get { return Keys_SR.GetString("LicenseUserForm_CompanyName"); }
        }

        public static string LicenseUserForm_EMailAddress
        {
            get { return Keys_SR.GetString("LicenseUserForm_EMailAddress"); }
        }

        public static string LicenseUserForm_TelephoneNumber
        {
            get { return Keys_SR.GetString("LicenseUserForm_TelephoneNumber"); }
        }

        public static string LicenseUserForm_YourName
        {
            get { return Keys_SR.GetString("LicenseUserForm_YourName"); }
        }

        public static string License_InvalidLicense
        {
            get { return Keys_SR.GetString("License_InvalidLicense"); }
        }

        public static string License_LicenseUpdated
        {
            get { return Keys_SR.GetString("License_LicenseUpdated"); }
        }

        public static string License_MessageBanner
        {
            get { return Keys_SR.GetString("License_MessageBanner"); }
        }

        public static string License_SameLicense
        {
            get { return Keys_SR.GetString("License_SameLicense"); }
        }

        public static string Licensing_ContactingObsaroLicenseServer
        {
            get { return Keys_SR.GetString("Licensing_ContactingObsaroLicenseServer"); }
        }

        public static string Licensing_ContinueOrRenewLeaseLicense
        {
            get { return Keys_SR.GetString("Licensing_ContinueOrRenewLeaseLicense"); }
        }

        public static string Licensing_ErrorMessageBanner
        {
            get { return Keys_SR.GetString("Licensing_ErrorMessageBanner"); }
        }

        public static string Licensing_ExpiringContinueWithExistingLicense
        {
            get { return Keys_SR.GetString("Licensing_ExpiringContinueWithExistingLicense"); }
        }

        public static string Licensing_ExpiringLicenseRemindMe
        {
            get { return Keys_SR.GetString("Licensing_ExpiringLicenseRemindMe"); }
        }

        public static string Licensing_InvalidLicenseKey
        {
            get { return Keys_SR.GetString("Licensing_InvalidLicenseKey"); }
        }

        public static string Licensing_InvalidTemporaryLicenseCode
        {
            get { return Keys_SR.GetString("Licensing_InvalidTemporaryLicenseCode"); }
        }

        public static string Licensing_IsLicensed
        {
            get { return Keys_SR.GetString("Licensing_IsLicensed"); }
        }

        public static string Licensing_IsNotLicensed
        {
            get { return Keys_SR.GetString("Licensing_IsNotLicensed"); }
        }

        public static string Licensing_NoActivationsRemainForThisLicense
        {
            get { return Keys_SR.GetString("Licensing_NoActivationsRemainForThisLicense"); }
        }

        public static string Licensing_ObsaroAddressLine1
        {
            get { return Keys_SR.GetString("Licensing_ObsaroAddressLine1"); }
        }

        public static string Licensing_ObsaroAddressLine2
        {
            get { return Keys_SR.GetString("Licensing_ObsaroAddressLine2"); }
        }

        public static string Licensing_ObsaroAddressLine3
        {
            get { return Keys_SR.GetString("Licensing_ObsaroAddressLine3"); }
        }

        public static string Licensing_ObsaroAddressLine4
        {
            get { return Keys_SR.GetString("Licensing_ObsaroAddressLine4"); }
        }

        public static string Licensing_ObsaroLicensingEmailAddress
        {
            get { return Keys_SR.GetString("Licensing_ObsaroLicensingEmailAddress"); }
        }

        public static string Licensing_RenewLicense
        {
            get { return Keys_SR.GetString("Licensing_RenewLicense"); }
        }

        public static string Licensing_TemporaryLicenseIsInvalidOrExpired
        {
            get { return Keys_SR.GetString("Licensing_TemporaryLicenseIsInvalidOrExpired"); }
        }

        public static string Licensing_TheLicenseWillNotBeAppliedUnlessRegistrationFormCompleted
        {
            get { return Keys_SR.GetString("Licensing_TheLicenseWillNotBeAppliedUnlessRegistrationFormCompleted"); }
        }

        public static string Licensing_ThisLicenseHasBeenDeactivated
        {
            get { return Keys_SR.GetString("Licensing_ThisLicenseHasBeenDeactivated"); }
        }

        public static string Licensing_UnableToSaveManualActivationFile
        {
            get { return Keys_SR.GetString("Licensing_UnableToSaveManualActivationFile"); }
        }

        public static string Licensing_YouMustBeConnectedToInternetToActivate
        {
            get { return Keys_SR.GetString("Licensing_YouMustBeConnectedToInternetToActivate"); }
        }

        public static string Licensing_YouMustBeConnectedToInternetToDeactivate
        {
            get { return Keys_SR.GetString("Licensing_YouMustBeConnectedToInternetToDeactivate"); }
        }

        public static string Licensing_YourEvaluationLIcenseHasExpired
        {
            get { return Keys_SR.GetString("Licensing_YourEvaluationLIcenseHasExpired"); }
        }

        public static string Licensing_YourLIcenseHasExpired
        {
            get { return Keys_SR.GetString("Licensing_YourLIcenseHasExpired"); }
        }

        public static string Evaluation(int iDays)
        {
            return Keys_SR.GetString("Evaluation", iDays);
        }

        public static string Expires(string sDate)
        {
            return Keys_SR.GetString("Expires", sDate);
        }

        public static string LicenseError_InvalidLicenseWithCode(int iCode)
        {
            return Keys_SR.GetString("LicenseError_InvalidLicenseWithCode", iCode);
        }

        public static string Licensing_ExpirationWarning(string sProduct, int iDays)
        {
            return Keys_SR.GetString("Licensing_ExpirationWarning", sProduct, iDays);
        }

        public static string Licensing_ExpiringLicenseReminder(int iDays)
        {
            return Keys_SR.GetString("Licensing_ExpiringLicenseReminder", iDays);
        }

        internal class Keys_SR
        {
            private static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("Obsaro.Licensing.LocalizedStrings.SR.srt", typeof(SR).Assembly);

            public static string GetString(string key)
            {
                return resourceManager.GetString(key);
            }

            public static string GetString(string key, params object[] args)
            {
                return string.Format(resourceManager.GetString(key), args);
            }
        }
    }
}
