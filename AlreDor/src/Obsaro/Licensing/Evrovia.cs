/*
 * Carries out one licensing request for EVROVIA and turns the outcome into a status object. The
 * constructor stores the product definition and task, makes the new object the one returned by
 * SingletonInstance, builds an EVROVIALicense for the task's version and sets the display name in
 * the static NewLicensing.ProductName. ProcessRequest then sends the request to the check,
 * deactivate or update path. The check and update paths fill a LicenseStatus through
 * CommonLicensingStatus and, when the license holds, add the edition read back from the feature
 * bits.
 */
using System.Diagnostics;

namespace Obsaro.Licensing
{
    /// <summary>
    /// Runs one ProxyTask for EVROVIA; it differs from the other products by reading the edition from
    /// the feature bits.
    /// </summary>
    public class Evrovia : BaseUtils
    {
        private EVROVIALicense m_oEVROVIALicense;
        private AlreDor.Common.ProductDef m_oProductDef = null;
        private AlreDor.Common.ProxyTask m_oTask = null;

        /// <summary>
        /// Set by each constructor call, so SingletonInstance returns the most recently built
        /// instance, or null before any is built.
        /// </summary>
        private static Evrovia s_oThisInstance = null;

        public static Evrovia SingletonInstance
        {
            get { return s_oThisInstance; }
        }

        public Evrovia(AlreDor.Common.ProductDef oProductDef, AlreDor.Common.ProxyTask oTask)
            : base()
        {
            s_oThisInstance = this;
            m_oProductDef = oProductDef;
            m_oTask = oTask;

            // Process EVROVIA License now.
            //
            m_oEVROVIALicense = new EVROVIALicense(oTask.MajorVersion, oTask.MinorVersion);
            // ProductName is static on NewLicensing, so this value is shared by every licensing
            // object in the process and is overwritten by the next handler built.
            NewLicensing.ProductName = oProductDef.DisplayName;
        }

        public AlreDor.Common.BaseStatus ProcessRequest()
        {
            // Any request other than the three known tasks, Undefined included, returns a plain
            // BaseStatus marked as failure with InvalidRequest.
            switch (m_oTask.Request)
            {
                case AlreDor.Common.ProxyTask.Task.IsLicensed:
                    {
                        return IsLicensedRequest();
                    }

                case AlreDor.Common.ProxyTask.Task.Deactivate:
                    {
                        return DeactivateRequest();
                    }

                case AlreDor.Common.ProxyTask.Task.UpdateLicense:
                    {
                        return UpdateLicenseRequest();
                    }

                default:
                    {
                        AlreDor.Common.BaseStatus oStatus = new AlreDor.Common.BaseStatus();
                        oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                        oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_InvalidRequest;
                        return oStatus;
                    }
            }
        }

        private AlreDor.Common.LicenseStatus IsLicensedRequest()
        {
            // The licensing check runs first and the status is built after it; the edition is
            // added only when the check passed, otherwise Edition keeps whatever
            // CommonLicensingStatus set.
            bool bIsLicensed = m_oEVROVIALicense.IsApplicationLicensed();
            AlreDor.Common.LicenseStatus oStatus = CommonLicensingStatus(m_oEVROVIALicense);
            if (bIsLicensed)
            {
                oStatus.Edition = DetermineEdition();
            }
            return oStatus;
        }

        private AlreDor.Common.BaseStatus DeactivateRequest()
        {
            AlreDor.Common.BaseStatus oStatus = new AlreDor.Common.BaseStatus();
            // Checks run in a fixed order: a license that is not valid fails with NotLicensed, a
            // valid one that cannot be deactivated fails with LicenseCannotBeDeactivated, and only
            // then is deactivation tried.
            if (!m_oEVROVIALicense.IsLicenseStillValid())
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_NotLicensed;
                return oStatus;
            }
            if (!NewLicensing.CanDeactivateLicense)
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_LicenseCannotBeDeactivated;
                return oStatus;
            }

            if (m_oEVROVIALicense.DeactivateLicense())
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Success;
                return oStatus;
            }

            // Any false result from DeactivateLicense is reported as LicenseServerNotAvailable,
            // whatever its cause.
            oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
            oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_LicenseServerNotAvailable;
            return oStatus;
        }

        private AlreDor.Common.LicenseStatus UpdateLicenseRequest()
        {
            AlreDor.Common.LicenseStatus oStatus = null;
            // With no valid license the update is refused before ApplyLicense runs, and
            // FailureDetail takes the text of NewLicensing.LicenseStatusEnum rather than one of
            // the BaseStatus constants.
            if (!m_oEVROVIALicense.IsLicenseStillValid())
            {
                oStatus = new AlreDor.Common.LicenseStatus();
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = NewLicensing.LicenseStatusEnum;
                return oStatus;
            }

            // The task's license string is applied, and the status is built whether or not that
            // succeeded, so a failed update still describes the current license.
            bool bIsLicensed = m_oEVROVIALicense.ApplyLicense(m_oTask.License);

            oStatus = CommonLicensingStatus(m_oEVROVIALicense);

            if (bIsLicensed)
            {
                oStatus.Edition = DetermineEdition();
            }
            return oStatus;
        }

        private string DetermineEdition()
        {
            string sEdition = string.Empty;
            // Professional is tested first, so a license with both feature bits reports
            // Professional; with neither bit the result stays empty.
            if (NewLicensing.IsFeatureEnabled((int)EVROVIALicense.EVROVIAFeatures.Professional))
            {
                sEdition = "Professional";
            }
            else if (NewLicensing.IsFeatureEnabled((int)EVROVIALicense.EVROVIAFeatures.Basic))
            {
                sEdition = "Basic";
            }

            return sEdition;
        }

    }
}
