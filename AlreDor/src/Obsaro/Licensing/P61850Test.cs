/*
 * Handles a request for the 61850 test product. The constructor creates a P61850TestLicense for
 * the requested version, publishes the display name through the static NewLicensing.ProductName
 * and records itself as the static instance. ProcessRequest sends the task to the IsLicensed,
 * Deactivate or UpdateLicense path. Each path returns a status, mostly through the shared
 * CommonLicensingStatus.
 */
using System.Linq;
using AlreDor.Common;

namespace Obsaro.Licensing
{
    public class P61850Test : BaseUtils
    {
        #region Fields

        /// <summary>
        /// Replaced by each new instance, so SingletonInstance returns the one built most recently.
        /// </summary>
        private static P61850Test s_oThisInstance;
        private P61850TestLicense m_oP61850TestLicense;
        private ProductDef m_oProductDef;
        private ProxyTask m_oTask;

        #endregion Fields

        #region Constructor

        public P61850Test(ProductDef oProductDef, ProxyTask oTask)
        {
            // need a way to access this from other classes for version info
            s_oThisInstance = this;

            m_oProductDef = oProductDef;
            m_oTask = oTask;

            m_oP61850TestLicense = new P61850TestLicense(oTask.MajorVersion, oTask.MinorVersion);
            // This sets static state on NewLicensing, so it applies to every license object in the
            // process.
            NewLicensing.ProductName = oProductDef.DisplayName;

        }

        #endregion Constructor

        #region Properties

        public static P61850Test SingletonInstance
        {
            get { return s_oThisInstance; }
        }
        #endregion Properties

        #region ProcessRequest

        public BaseStatus ProcessRequest()
        {
            BaseStatus oStatus;

            switch (m_oTask.Request)
            {
                case ProxyTask.Task.IsLicensed:
                    return IsLicensedRequest();

                case ProxyTask.Task.Deactivate:
                    return DeactivateRequest();

                case ProxyTask.Task.UpdateLicense:
                    return UpdateLicenseRequest();

                default:
                    // should never get here because determination of request types
                    // is done before instantiation
                    oStatus = new BaseStatus();
                    oStatus.Status = "0";
                    oStatus.FailureDetail = "InvalidRequest";
                    return oStatus;
            }
        }

        #endregion ProcessRequest

        #region Private Methods

        private LicenseStatus IsLicensedRequest()
        {
            // The license check runs before CommonLicensingStatus, because that method reads the
            // static NewLicensing state the check leaves behind.
            bool bIsLicensed = m_oP61850TestLicense.IsApplicationLicensed();
            LicenseStatus oStatus = CommonLicensingStatus(m_oP61850TestLicense);

            if (bIsLicensed)
            {
                
                // Professional wins over Basic. When neither feature is enabled, Edition is left
                // unset even though the license is valid.
                if (NewLicensing.IsFeatureEnabled((int)P61850TestLicense.P61850TestFeatures.Professional))
                {
                    oStatus.Edition = "Professional";
                }
                else if (NewLicensing.IsFeatureEnabled((int)P61850TestLicense.P61850TestFeatures.Basic))
                {
                    oStatus.Edition = "Basic";
                }
            }
            
            return oStatus;
        }

        /// <summary>
        /// The checks run in order: the license must still be valid, then it must allow
        /// deactivation, then the deactivation call must succeed. A failed call is reported as
        /// "LicenseServerNotAvailable".
        /// </summary>
        private BaseStatus DeactivateRequest()
        {
            BaseStatus oStatus = new BaseStatus();

            if (!m_oP61850TestLicense.IsLicenseStillValid())
            {
                oStatus.Status = "0";
                oStatus.FailureDetail = NewLicensing.LicenseStatusEnum;
                return oStatus;
            }

            if (!NewLicensing.CanDeactivateLicense)
            {
                oStatus.Status = "0";
                oStatus.FailureDetail = "LicenseCannotBeDeactivated";
                return oStatus;
            }

            if (m_oP61850TestLicense.DeactivateLicense())
            {
                oStatus.Status = "1";
                return oStatus;
            }

            oStatus.Status = "0";
            oStatus.FailureDetail = "LicenseServerNotAvailable";
            return oStatus;
        }

        private LicenseStatus UpdateLicenseRequest()
        {
            LicenseStatus oStatus = null;

            // Only an already valid license can be updated. Otherwise the result is "NotLicensed"
            // and the new license text is never applied.
            if (!m_oP61850TestLicense.IsLicenseStillValid())
            {
                oStatus = new LicenseStatus();
                oStatus.Status = "0";
                oStatus.FailureDetail = "NotLicensed";
                return oStatus;
            }

            bool bApplied = m_oP61850TestLicense.ApplyLicense(m_oTask.License);

            // The status is built whether or not applying the license worked. The edition is added
            // only when it did.
            oStatus = CommonLicensingStatus(m_oP61850TestLicense);
            if (bApplied)
            {
                if (NewLicensing.IsFeatureEnabled((int)P61850TestLicense.P61850TestFeatures.Professional))
                {
                    oStatus.Edition = "Professional";
                }
                else if (NewLicensing.IsFeatureEnabled((int)P61850TestLicense.P61850TestFeatures.Basic))
                {
                    oStatus.Edition = "Basic";
                }
            }

            return oStatus;
        }

        #endregion Private Methods
    }
}
