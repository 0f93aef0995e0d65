/*
 * Handles a request for the ProtectionSuite product. The constructor creates a
 * ProtectionSuiteLicense for the requested version, sets the static NewLicensing.ProductName and
 * records itself as the static instance. ProcessRequest picks the IsLicensed, Deactivate or
 * UpdateLicense path from the task. DetermineEdition turns the enabled feature flags into an
 * edition name for successful checks and updates.
 */
using System;
using System.Linq;
using AlreDor.Common;

namespace Obsaro.Licensing
{
    public class ProtectionSuite : BaseUtils
    {
        #region Pivate Variables

        /// <summary>
        /// Each new instance overwrites this, so SingletonInstance returns the latest one.
        /// </summary>
        private static ProtectionSuite s_oThisInstance;
        private ProtectionSuiteLicense m_oPSLicense;
        private ProductDef m_oProductDef;
        private ProxyTask m_oTask;
        
        #endregion Pivate Variables

        #region Constructor

        public ProtectionSuite(ProductDef oProductDef, ProxyTask oTask)
	    {
            // need a way to access this from other classes for version info
            s_oThisInstance = this;

            m_oProductDef = oProductDef;
            m_oTask = oTask;

            m_oPSLicense = new ProtectionSuiteLicense(oTask.MajorVersion, oTask.MinorVersion);
            // ProductName is static, so this display name applies process-wide.
            NewLicensing.ProductName = oProductDef.DisplayName;
	    }


        #endregion Constructor

        #region Properties

        public static ProtectionSuite SingletonInstance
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
            // The check comes first, because CommonLicensingStatus reads the NewLicensing state it
            // produces.
            bool bIsLicensed = m_oPSLicense.IsApplicationLicensed();
            LicenseStatus oStatus = CommonLicensingStatus(m_oPSLicense);

            if (bIsLicensed)
            {
                oStatus.Edition = DetermineEdition();
            }
            
            return oStatus;
        }

        private BaseStatus DeactivateRequest()
        {
            BaseStatus oStatus = new BaseStatus();

            // Checks run in this order: still valid, then deactivation allowed, then the
            // deactivation call. Each failure returns at once with its own FailureDetail.
            if (!m_oPSLicense.IsLicenseStillValid())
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

            if (m_oPSLicense.DeactivateLicense())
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

            // An invalid license is not updated and yields "NotLicensed" before ApplyLicense is
            // ever called.
            if (!m_oPSLicense.IsLicenseStillValid())
            {
                oStatus = new LicenseStatus();
                oStatus.Status = "0";
                oStatus.FailureDetail = "NotLicensed";
                return oStatus;
            }

            bool bApplied = m_oPSLicense.ApplyLicense(m_oTask.License);

            // The status reflects the state after the apply attempt. Edition is filled in only
            // when the apply succeeded.
            oStatus = CommonLicensingStatus(m_oPSLicense);
            if (bApplied)
            {
                oStatus.Edition = DetermineEdition();
            }
            
            return oStatus;
        }

        /// <summary>
        /// The chain is tested top down, and the first enabled feature names the edition. For
        /// example, Calibration and Basic both set gives "Calibration". Administrator together with
        /// Everything gives "Developer", and no listed feature gives "Control Panel". Enterprise is
        /// checked separately and adds a prefix, so Enterprise plus Administrator gives "Enterprise
        /// Administrator". Enterprise alone gives "Enterprise Control Panel".
        /// </summary>
        private String DetermineEdition()
        {
            String sEdition = String.Empty;

            if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Calibration))
            {
                sEdition = "Calibration";
            }
            else if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Electrician))
            {
                sEdition = "Electrician";
            }
            else if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Inspector))
            {
                sEdition = "Inspector";
            }
            else if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Professional))
            {
                sEdition = "Professional";
            }
            else if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.FieldTest))
            {
                sEdition = "Field Test";
            }
            else if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Supervisor))
            {
                sEdition = "Supervisor";
            }
            else if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Basic))
            {
                sEdition = "Basic";
            }
            else if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Administrator))
            {
                if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Everything))
                {
                    sEdition = "Developer";
                }
                else
                {
                    sEdition = "Administrator";
                }
            }
            else
            {
                sEdition = "Control Panel";
            }

            if (NewLicensing.IsFeatureEnabled((int)ProtectionSuiteLicense.ProtectionSuiteFeatures.Enterprise))
            {
                sEdition = "Enterprise " + sEdition;
            }
            
            return sEdition;
        }
       
        #endregion Private Methods
    }
}
