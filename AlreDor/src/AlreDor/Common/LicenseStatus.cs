/*
 * Extends the shared status with nine label/value pairs that describe a license: edition,
 * evaluation and temporary flags, whether it expires, days left, expiration date, activation key,
 * license code and whether it can be deactivated. Each pair starts with its own field name as
 * label and an empty value. For each field, a value property and a matching _Label property read
 * and write the same pair object, so the name a value is reported under can change without
 * touching the value. Every value is a string, so flags, dates and counts travel as text and
 * whoever sets them chooses the format.
 */
using System.Xml.Serialization;

namespace AlreDor.Common
{
    public class LicenseStatus : BaseStatus
    {
        #region License Status

        /// <summary>
        /// Each pair is created once per status object and never replaced, so the value property
        /// and the _Label property of a field always reach the same instance.
        /// </summary>
        StatusPairs m_oEdition = new StatusPairs("Edition", string.Empty);
        StatusPairs m_oIsEvalLicense = new StatusPairs("IsEvalLicense", string.Empty);
        StatusPairs m_oIsTemporaryLicense = new StatusPairs("IsTemporaryLicense", string.Empty);
        StatusPairs m_oHasExpirationDate = new StatusPairs("HasExpirationDate", string.Empty);
        /// <summary>
        /// DaysLeft is text, not a number; it stays empty until set, and any formatting of the
        /// count is left to the code that assigns it.
        /// </summary>
        StatusPairs m_oDaysLeft = new StatusPairs("DaysLeft", string.Empty);
        StatusPairs m_oExpirationDate = new StatusPairs("ExpirationDate", string.Empty);
        StatusPairs m_oActivationKey = new StatusPairs("ActivationKey", string.Empty);
        StatusPairs m_oLicenseCode = new StatusPairs("LicenseCode", string.Empty);
        StatusPairs m_oCanDeactivateLicense = new StatusPairs("CanDeactivateLicense", string.Empty);

        /// <summary>
        /// Value getters return the pair's current text, so a new status returns an empty string
        /// here rather than null until a value is assigned.
        /// </summary>
        public string Edition
        {
            get { return m_oEdition.Value; }
            set { m_oEdition.Value = value; }
        }

        public string IsEvalLicense
        {
            get { return m_oIsEvalLicense.Value; }
            set { m_oIsEvalLicense.Value = value; }
        }

        public string IsTemporaryLicense
        {
            get { return m_oIsTemporaryLicense.Value; }
            set { m_oIsTemporaryLicense.Value = value; }
        }

        public string HasExpirationDate
        {
            get { return m_oHasExpirationDate.Value; }
            set { m_oHasExpirationDate.Value = value; }
        }

        public string DaysLeft
        {
            get { return m_oDaysLeft.Value; }
            set { m_oDaysLeft.Value = value; }
        }

        public string ExpirationDate
        {
            get { return m_oExpirationDate.Value; }
            set { m_oExpirationDate.Value = value; }
        }

        public string ActivationKey
        {
            get { return m_oActivationKey.Value; }
            set { m_oActivationKey.Value = value; }
        }


        public string LicenseCode
        {
            get { return m_oLicenseCode.Value; }
            set { m_oLicenseCode.Value = value; }
        }

        /// <summary>
        /// CanDeactivateLicense is also text; deactivation requests in this code test
        /// NewLicensing.CanDeactivateLicense directly, not this field.
        /// </summary>
        public string CanDeactivateLicense
        {
            get { return m_oCanDeactivateLicense.Value; }
            set { m_oCanDeactivateLicense.Value = value; }
        }

        /// <summary>
        /// Label properties change only the name a field is reported under; for example, setting
        /// Edition_Label to "Edition:" leaves Edition unchanged and rewrites only m_oEdition.Label.
        /// </summary>
        public string Edition_Label
        {
            get { return m_oEdition.Label; }
            set { m_oEdition.Label = value; }
        }

        public string IsEvalLicense_Label
        {
            get { return m_oIsEvalLicense.Label; }
            set { m_oIsEvalLicense.Label = value; }
        }

        public string IsTemporaryLicense_Label
        {
            get { return m_oIsTemporaryLicense.Label; }
            set { m_oIsTemporaryLicense.Label = value; }
        }

        public string HasExpirationDate_Label
        {
            get { return m_oHasExpirationDate.Label; }
            set { m_oHasExpirationDate.Label = value; }
        }

        public string DaysLeft_Label
        {
            get { return m_oDaysLeft.Label; }
            set { m_oDaysLeft.Label = value; }
        }

        public string ExpirationDate_Label
        {
            get { return m_oExpirationDate.Label; }
            set { m_oExpirationDate.Label = value; }
        }

        public string ActivationKey_Label
        {
            get { return m_oActivationKey.Label; }
            set { m_oActivationKey.Label = value; }
        }

        public string LicenseCode_Label
        {
            get { return m_oLicenseCode.Label; }
            set { m_oLicenseCode.Label = value; }
        }

        /// <summary>
        /// This is the last of the nine label properties, each paired one-to-one with a value
        /// property above.
        /// </summary>
        public string CanDeactivateLicense_Label
        {
            get { return m_oCanDeactivateLicense.Label; }
            set { m_oCanDeactivateLicense.Label = value; }
        }

        #endregion
    }

}
