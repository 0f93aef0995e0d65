/*
 * Carries out one licensing request for F6Test and returns a status object. The constructor stores
 * the product definition and task, makes the new object the one returned by SingletonInstance,
 * builds an F6TestLicense for the task's version and sets the shared NewLicensing.ProductName.
 * ProcessRequest then sends the request to the check, deactivate or update path. A check or update
 * that succeeds always reports Professional, even though F6TestLicense maps a Basic edition to no
 * feature bit.
 */
namespace Obsaro.Licensing
{
    public class F6Test : BaseUtils
    {
        private F6TestLicense m_oF6TestLicense;
        private AlreDor.Common.ProductDef m_oProductDef = null;
        private AlreDor.Common.ProxyTask m_oTask = null;

        /// <summary>
        /// Set by each constructor call, so SingletonInstance returns the last instance built, or
        /// null before any.
        /// </summary>
        private static F6Test s_oThisInstance = null;

        public static F6Test SingletonInstance
        {
            get { return s_oThisInstance; }
        }

        public F6Test(AlreDor.Common.ProductDef oProductDef, AlreDor.Common.ProxyTask oTask)
        {
            s_oThisInstance = this;
            m_oProductDef = oProductDef;
            m_oTask = oTask;

            // Process F6Test License now.
            //
            m_oF6TestLicense = new F6TestLicense(oTask.MajorVersion, oTask.MinorVersion);
            // ProductName is static on NewLicensing, so it is shared by every licensing object and
            // replaced by the next handler constructed.
            NewLicensing.ProductName = oProductDef.DisplayName;
        }

        public AlreDor.Common.BaseStatus ProcessRequest()
        {
            // Any request other than the three known tasks returns a plain failure status with
            // InvalidRequest.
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

        /// <summary>
        /// Public, unlike the update path, so it can be called without going through
        /// ProcessRequest.
        /// </summary>
        public AlreDor.Common.LicenseStatus IsLicensedRequest()
        {
            // The check runs before the status is built; Edition is set to Professional only when
            // it passed, without looking at the edition feature bits.
            bool bIsLicensed = m_oF6TestLicense.IsApplicationLicensed();
            AlreDor.Common.LicenseStatus oStatus = CommonLicensingStatus(m_oF6TestLicense);
            if (bIsLicensed)
            {
                oStatus.Edition = "Professional";
            }
            return oStatus;
        }

        public AlreDor.Common.BaseStatus DeactivateRequest()
        {
            AlreDor.Common.BaseStatus oStatus = new AlreDor.Common.BaseStatus();
            // An invalid license reports the text of NewLicensing.LicenseStatusEnum as
            // FailureDetail, while the update path reports NotLicensed for the same case.
            if (!m_oF6TestLicense.IsLicenseStillValid())
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = NewLicensing.LicenseStatusEnum;
                return oStatus;
            }

            // A valid license that cannot be deactivated fails here, before DeactivateLicense is
            // called.
            if (!NewLicensing.CanDeactivateLicense)
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_LicenseCannotBeDeactivated;
                return oStatus;
            }

            if (m_oF6TestLicense.DeactivateLicense())
            {
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Success;
                return oStatus;
            }

            // Any false result from DeactivateLicense is reported as LicenseServerNotAvailable.
            oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
            oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_LicenseServerNotAvailable;
            return oStatus;
        }

        private AlreDor.Common.LicenseStatus UpdateLicenseRequest()
        {
            AlreDor.Common.LicenseStatus oStatus = null;
            // Without a valid license the update is refused with NotLicensed, and ApplyLicense is
            // never called.
            if (!m_oF6TestLicense.IsLicenseStillValid())
            {
                oStatus = new AlreDor.Common.LicenseStatus();
                oStatus.Status = AlreDor.Common.BaseStatus.Status_Failure;
                oStatus.FailureDetail = AlreDor.Common.BaseStatus.FailureDetail_NotLicensed;
                return oStatus;
            }

            // The status is built whether or not the license was applied, so a failed update still
            // reports the current license state.
            bool bIsLicensed = m_oF6TestLicense.ApplyLicense(m_oTask.License);

            oStatus = CommonLicensingStatus(m_oF6TestLicense);

            if (bIsLicensed)
            {
                oStatus.Edition = "Professional";
            }
            return oStatus;
        }

    }
}
