/*
 * Starts the suite as a program with no licence features and answers each dialog in turn through a
 * DialogDriver: a pasted code is applied and refused with a message, and the licence dialog is
 * then cancelled. The checks expect exactly those three forms, an aborted licensing, no features
 * and no extra open form.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Obsaro.F6.Util;
using Obsaro.Licensing;
using Obsaro.PSLib.UI;
using Obsaro.Tests.Licensing;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The suite started plainly, with no licence: its licence dialog refuses a pasted code, and
    /// Cancel ends the start before any window or edition is set up.
    /// </summary>
    public class SuiteStartTests
    {
        [Fact]
        public void WithoutALicenceAPastedCodeIsRefusedAndCancelEndsTheStart()
        {
            SuiteHost.AsProgram();
            // Features is cleared before the start, so the final check that it is still 0 shows
            // the refused code granted nothing.
            F6LicenseHelper.Features = 0;
            int cFormsBefore = Application.OpenForms.Count;
            DialogDriver oDriver = new DialogDriver()
                .On("LicenseDialog", f => { DialogDriver.SetText(f, "txtLicense", "AMAAMAB3Tk9UQV9SRUFMX0xJQ0VOU0VfQ09ERQ=="); DialogDriver.Click(f, "btnApply"); })
                .On("MessageBoxForm", DialogDriver.Close)
                .On("LicenseDialog", f => DialogDriver.Click(f, "btnCancel"));
            try
            {
                oDriver.Run(() => { ProtSuite.SingletonInstance.Start(); return true; });

                Assert.Equal(3, oDriver.Seen.Count);
                Assert.StartsWith("MessageBoxForm:", oDriver.Seen[1]);
                Assert.True(NewLicensing.UserAbortedLicensing);
                Assert.Equal(0, F6LicenseHelper.Features);
                Assert.Equal(cFormsBefore, Application.OpenForms.Count);
            }
            finally
            {
                // The licensing key under the product name is deleted in finally, and false makes
                // a missing key throw nothing.
                Registry.CurrentUser.DeleteSubKeyTree(LicensingRegistry.REGISTRY_ROOT + "\\" + NewLicensing.ProductName, false);
            }
        }
    }
}
