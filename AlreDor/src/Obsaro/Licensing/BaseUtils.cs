/*
 * Turns the static state of NewLicensing into a LicenseStatus that every product handler shares.
 * CommonLicensingStatus reads only the static NewLicensing members, so callers run their license
 * check or license update first and build the status after it.
 */
using System;
using AlreDor.Common;

namespace Obsaro.Licensing
{
    public class BaseUtils
    {
        public LicenseStatus CommonLicensingStatus(NewLicensing oLicense)
        {
            LicenseStatus oStatus = new LicenseStatus();

            // Success needs either a valid license or a temporary one with at least one day left.
            // For example, a temporary license with DaysLeft 0 falls to the failure branch.
            if (NewLicensing.LicenseIsValid || ((NewLicensing.IsTemporaryLicense) && (NewLicensing.DaysLeft > 0)))
            {
                oStatus.Status = "1";

                oStatus.IsTemporaryLicense = NewLicensing.IsTemporaryLicense ? "1" : "0";
                oStatus.IsEvalLicense = NewLicensing.IsEval ? "1" : "0";
                // int.MaxValue stands for an unlimited count, so DaysLeft is left unset in that
                // case.
                if (NewLicensing.DaysLeft != int.MaxValue)
                {
                    oStatus.DaysLeft = NewLicensing.DaysLeft.ToString();
                }
                oStatus.ActivationKey = NewLicensing.ActivationKey;
                oStatus.LicenseCode = NewLicensing.LicenseCode;
                oStatus.CanDeactivateLicense = NewLicensing.CanDeactivateLicense ? "1" : "0";
                // DateTime.MaxValue means the license never expires, so both the flag and the date
                // are set only for a real date, converted to local time.
                oStatus.HasExpirationDate = (NewLicensing.ExpirationDate != DateTime.MaxValue) ? "1" : "0";
                if (oStatus.HasExpirationDate == "1")
                {
                    oStatus.ExpirationDate = NewLicensing.ExpirationDate.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            else
            {
                oStatus.Status = "0";
                // Failure reasons are checked in order: manual activation, then user abort, then
                // the library's own status text.
                if (NewLicensing.ManualActivationRequired)
                {
                    oStatus.FailureDetail = "ManualActivation";
                }
                else if (NewLicensing.UserAbortedLicensing)
                {
                    oStatus.FailureDetail = "UserAbortedLicensing";
                }
                else
                {
                    oStatus.FailureDetail = NewLicensing.LicenseStatusEnum;
                }
            }

            return oStatus;
        }

    }
}
