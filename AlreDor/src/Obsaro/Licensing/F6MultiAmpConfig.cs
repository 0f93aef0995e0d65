/*
 * Carries out one licensing request for F6MultiAmpConfig and returns a status object. The
 * constructor stores the product definition and task, makes the new object the one returned by
 * SingletonInstance, creates an F6MultiAmpConfigLicense for the task's version and sets the shared
 * NewLicensing.ProductName. ProcessRequest then sends the request to the check, deactivate or
 * update path. Feature bits are never read, so a check or update that succeeds always reports the
 * edition as Professional.
 */
using System.Diagnostics;

namespace Obsaro.Licensing
{
    public class F6MultiAmpConfig : BaseUtils
    {
        private F6MultiAmpConfigLicense m_oF6MultiAmpConfigLicense;
        private AlreDor.Common.ProductDef m_oProductDef = null;
        private AlreDor.Common.ProxyTask m_oTask = null;

        // Singleton Pattern Class
        private static F6MultiAmpConfig s_oThisInstance = null;

        /// <summary>
        /// Returns the most recently constructed instance, or null if none has been built yet.
        /// </summary>
        public static F6MultiAmpConfig SingletonInstance
        {
            get { return s_oThisInstance; }
        }

        public F6MultiAmpConfig(AlreDor.Common.ProductDef oProductDef, AlreDor.Common.ProxyTask oTask)
        {
            s_oThisInstance = this;
            m_oProductDef = oProductDef;
            m_oTask = oTask;

            // Process F6MultiAmpConfig License now.
            //
            m_oF6MultiAmpConfigLicense = new F6MultiAmpConfigLicense(oTask.MajorVersion, oTask.MinorVersion);
            // ProductName is static, so building another product's handler later overwrites this
            // value.
            NewLicensing.ProductName = oProductDef.DisplayName;
        }

        public AlreDor.Common.BaseStatus ProcessRequest()
        {
            // Unknown requests, Undefined included, return a plain BaseStatus marked as failure
            // with InvalidRequest.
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
            bool bIsLicensed = m_oF6MultiAmpConfigLicense.IsApplicationLicensed();
            // The status is built after the licensing check, and Edition is set only when that
            // check passed.
            AlreDor.Common.LicenseStatus oStatus = CommonLicensingStatus(m_oF6MultiAmpConfigLicense);
            if (bIsLicensed)
            {
                //
                // F6MultiAmpConfig does not have multiple editions.
                //
                oStatus.Edition = "Professional";
            }
            return oStatus;
        }

        private AlreDor.Common.BaseStatus DeactivateRequest()
        {
            AlreDor.Common.BaseStatus oStatus = new AlreDor.Common.BaseStatus();
            // Unlike the update path, an invalid license here reports the text of
            // NewLicensing.LicenseStatusEnum as FailureDetail, not NotLicensed.
            if (!m_oF6MultiAmpConfigLicense.IsLicenseStillValid())
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = NewLicensing.LicenseStatusEnum;
                return oStatus;
            }

            // A valid license that NewLicensing reports as not deactivatable fails with
            // LicenseCannotBeDeactivated before any deactivation is tried.
            if (!NewLicensing.CanDeactivateLicense)
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_LicenseCannotBeDeactivated;
                return oStatus;
            }

            if (m_oF6MultiAmpConfigLicense.DeactivateLicense())
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Success;
                return oStatus;
            }

            // Any failed deactivation is reported as LicenseServerNotAvailable, whatever its
            // cause.
            oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
            oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_LicenseServerNotAvailable;
            return oStatus;
        }

        private AlreDor.Common.LicenseStatus UpdateLicenseRequest()
        {
            AlreDor.Common.LicenseStatus oStatus = null;
            // An update with no currently valid license is refused with NotLicensed, and
            // ApplyLicense is never called.
            if (!m_oF6MultiAmpConfigLicense.IsLicenseStillValid())
            {
                oStatus = new AlreDor.Common.LicenseStatus();
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_NotLicensed;
                return oStatus;
            }

            // The status is built whether or not the license was applied, so a failed update still
            // describes the current license.
            bool bIsLicensed = m_oF6MultiAmpConfigLicense.ApplyLicense(m_oTask.License);

            oStatus = CommonLicensingStatus(m_oF6MultiAmpConfigLicense);

            if (bIsLicensed)
            {
                //
                // F6MultiAmpConfig does not have multiple editions.
                //
                oStatus.Edition = "Professional";
            }
            return oStatus;
        }

    }
}
