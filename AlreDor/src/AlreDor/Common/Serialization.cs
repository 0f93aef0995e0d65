/*
 * Defines the label/value pair that every reported field is built from, and the base status that
 * all responses share. BaseStatus holds a Status pair, which starts as "0" (the same text as
 * Status_Failure), and a FailureDetail pair, which starts empty. The string constants give the
 * status codes and the standard failure details that the request handlers assign. Derived statuses
 * such as LicenseStatus add more pairs in the same way and expose each pair through a value
 * property and a _Label property.
 */
using System.Xml.Serialization;

namespace AlreDor.Common
{
    public class StatusPairs
    {
        //
        // Private member variables.
        //
        string m_sStatusLabel = string.Empty;
        string m_sStatusValue = string.Empty;

        #region Status

        public string Label
        {
            get { return m_sStatusLabel; }
            set { m_sStatusLabel = value; }
        }

        public string Value
        {
            get { return m_sStatusValue; }
            set { m_sStatusValue = value; }
        }

        #endregion

        /// <summary>
        /// Both strings are stored as given and replace the empty-string field initializers, so
        /// passing null leaves a null label or value.
        /// </summary>
        public StatusPairs(string sLabel, string sValue)
        {
            Label = sLabel;
            Value = sValue;
        }
    }

    public class BaseStatus
    {
        #region Base Status

        /// <summary>
        /// Status codes are strings, so callers compare text ("0" or "1"), not numbers.
        /// </summary>
        public const string Status_Failure = "0";
        public const string Status_Success = "1";

        public const string FailureDetail_InvalidRequest = "InvalidRequest";
        public const string FailureDetail_InvalidParameters = "InvalidParameters";
        public const string FailureDetail_UnknownProduct = "UnknownProduct";
        public const string FailureDetail_ManualActivation = "ManualActivation";
        public const string FailureDetail_UserAbortedLicensing = "UserAbortedLicensing";
        public const string FailureDetail_NotLicensed = "NotLicensed";
        public const string FailureDetail_LicenseCannotBeDeactivated = "LicenseCannotBeDeactivated";
        public const string FailureDetail_LicenseServerNotAvailable = "LicenseServerNotAvailable";

        /// <summary>
        /// Starting at "0" means that a response which is never marked successful reports failure.
        /// </summary>
        StatusPairs m_oStatus = new StatusPairs("Status", "0");
        public string Status_Label 
        {
            get { return m_oStatus.Label; }
            set { m_oStatus.Label = value; }
        }

        /// <summary>
        /// FailureDetail stays empty on success; the handlers fill it only on failure paths.
        /// </summary>
        StatusPairs m_oFailureDetail = new StatusPairs("FailureDetail", string.Empty);
        public string FailureDetail_Label 
        {
            get { return m_oFailureDetail.Label; }
            set { m_oFailureDetail.Label = value; }
        }

        public string Status
        {
            get { return m_oStatus.Value; }
            set { m_oStatus.Value = value; }
        }

        public string FailureDetail
        {
            get { return m_oFailureDetail.Value; }
            set { m_oFailureDetail.Value = value; }
        }

        #endregion

    }

}
