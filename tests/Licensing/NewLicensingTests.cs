/*
 * Tests the licence check of F6TestLicense. DialogDriver plays the user's part in the licence,
 * registration, activation and message-box dialogs. Each test queues the dialogs it expects in
 * order, runs the check, and then reads the NewLicensing state, the registry and the
 * manual-activation folder. Dispose removes the product's registry key and the stored licence,
 * prunes parent keys only when they are empty, and deletes the folder. The check never succeeds in
 * these tests.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LogicNP.CryptoLicensing;
using Microsoft.Win32;
using Obsaro.Licensing;
using Xunit;

namespace Obsaro.Tests.Licensing
{
    /// <summary>
    /// The licence check of 016 with AlreDor's F6TestLicense, its dialogs answered by DialogDriver.
    /// The check is never passed: no code or key can be validated.
    /// </summary>
    public class NewLicensingTests : IDisposable
    {
        /// <summary>
        /// The product name is also the registry subkey that Dispose deletes, and it appears in the
        /// licensing-error caption.
        /// </summary>
        private const string PRODUCT = "ObsaroTests F6TesT";
        private const string VALIDATION_KEY = "<F6TEST_VALIDATION_KEY>";
        private const string SERIAL = "ABCD-EFGH-IJKL-MNOP";
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "ObsaroTests.Licensing." + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Writes manual activation requests to a test folder instead of My Documents.
        /// </summary>
        private class TestF6License : F6TestLicense
        {
            /// <summary>
            /// Version 4.0 is the "V4.0" that appears in the manual-activation file name.
            /// </summary>
            public TestF6License(string sFolder) : base(4, 0)
            {
                m_sManualActivationFolder = sFolder;
            }
        }

        public NewLicensingTests()
        {
            Directory.CreateDirectory(m_sFolder);
            // ProductName is static, so each test sets it again in its constructor.
            NewLicensing.ProductName = PRODUCT;
        }

        public void Dispose()
        {
            // The false argument keeps a missing key from throwing.
            Registry.CurrentUser.DeleteSubKeyTree(LicensingRegistry.REGISTRY_ROOT + "\\" + PRODUCT, false);
            new CryptoLicense(LicenseStorageMode.ToRegistry, VALIDATION_KEY).Remove();
            // The keys go from deepest to shallowest, so removing a child can leave its parent
            // empty for the next check. Keys that still hold values or subkeys stay.
            foreach (string sKey in new string[] { @"Software\CryptoLicensing\Licenses", @"Software\CryptoLicensing", LicensingRegistry.REGISTRY_ROOT, @"Software\Obsaro" })
            {
                DeleteIfEmpty(sKey);
            }
            Directory.Delete(m_sFolder, true);
        }

        private static void DeleteIfEmpty(string sKey)
        {
            // The key is closed before it is deleted.
            using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(sKey))
            {
                if (oKey == null || oKey.ValueCount > 0 || oKey.SubKeyCount > 0)
                    return;
            }
            Registry.CurrentUser.DeleteSubKey(sKey, false);
        }

        private static Action<Form> Enter(string sKey)
        {
            return f => { DialogDriver.SetText(f, "txtLicense", sKey); DialogDriver.Click(f, "btnApply"); };
        }

        private static Action<Form> Register()
        {
            return f =>
            {
                DialogDriver.SetText(f, "txtCompanyName", "Acme");
                DialogDriver.SetText(f, "txtUserName", "Ann");
                DialogDriver.SetText(f, "txtEmail", "ann@acme.example");
                DialogDriver.Click(f, "btnOK");
            };
        }

        [Fact]
        public void PastedLicenceCodeIsRefusedAndCancelAborts()
        {
            // The pasted code is refused with an error box, the licence dialog opens again, and
            // cancelling it ends the check with UserAbortedLicensing set.
            DialogDriver oDriver = new DialogDriver()
                .On("LicenseDialog", Enter("AMAAMAB3Tk9UQV9SRUFMX0xJQ0VOU0VfQ09ERQ=="))
                .On("MessageBoxForm", DialogDriver.Close)
                .On("LicenseDialog", f => DialogDriver.Click(f, "btnCancel"));

            Assert.False(oDriver.Run(() => new TestF6License(m_sFolder).IsApplicationLicensed()));
            // Seen[1] is the message box, recorded with its caption.
            Assert.Equal("MessageBoxForm:" + PRODUCT + " licensing error", oDriver.Seen[1]);
            Assert.True(NewLicensing.UserAbortedLicensing);
            Assert.False(NewLicensing.LicenseIsValid);
        }

        [Fact]
        public void StoredCodeIsValidatedBeforeTheDialog()
        {
            // A code saved to the registry before the run makes the error box come before the
            // licence dialog does.
            CryptoLicense oStored = new CryptoLicense(LicenseStorageMode.ToRegistry, VALIDATION_KEY);
            oStored.LicenseCode = "AMAAMAB3Tk9UQV9SRUFMX0xJQ0VOU0VfQ09ERQ==";
            oStored.Save();

            DialogDriver oDriver = new DialogDriver()
                .On("MessageBoxForm", DialogDriver.Close)
                .On("LicenseDialog", f => DialogDriver.Click(f, "btnCancel"));

            Assert.False(oDriver.Run(() => new TestF6License(m_sFolder).IsApplicationLicensed()));
            // The stored code is loaded into NewLicensing even though it fails.
            Assert.Equal(oStored.LicenseCode, NewLicensing.LicenseCode);
        }

        [Fact]
        public void SerialWithServerUnreachableWritesManualActivationRequest()
        {
            // Try Again brings the same dialog back. Manual then writes a request file into the
            // test folder, and the serial is kept as the activation key.
            DialogDriver oDriver = new DialogDriver()
                .On("LicenseDialog", Enter(SERIAL))
                .On("LicensingUserDataDialog", Register())
                .On("LicenseActivationUnavailableDialog", f => DialogDriver.Click(f, "btnTryAgain"))
                .On("LicenseActivationUnavailableDialog", f => DialogDriver.Click(f, "btnManual"))
                .On("ManualActivationDialog", f => DialogDriver.Click(f, "btnOK"));

            Assert.False(oDriver.Run(() => new TestF6License(m_sFolder).IsApplicationLicensed()));
            Assert.True(NewLicensing.ManualActivationRequired);
            // The file name carries the version, the company entered in Register and the computer.
            // The test also checks that the company name does not appear in the file's text.
            string[] asFiles = Directory.GetFiles(m_sFolder, "F6Test_V4.0_Activation_Company_Acme_Computer_*.lmdat");
            Assert.Single(asFiles);
            Assert.DoesNotContain("Acme", File.ReadAllText(asFiles[0]));
            Assert.Equal(SERIAL, new LicensingRegistry(VALIDATION_KEY, PRODUCT).ActivationKey);
        }

        [Fact]
        public void SerialWithRegistrationCancelledOrQuitIsNotActivated()
        {
            // Cancelling registration leads to an error box and the licence dialog again. The
            // second attempt is registered but then quit, so no request file is written.
            DialogDriver oDriver = new DialogDriver()
                .On("LicenseDialog", Enter(SERIAL))
                .On("LicensingUserDataDialog", f => DialogDriver.Click(f, "btnCancel"))
                .On("MessageBoxForm", DialogDriver.Close)
                .On("LicenseDialog", Enter(SERIAL))
                .On("LicensingUserDataDialog", Register())
                .On("LicenseActivationUnavailableDialog", f => DialogDriver.Click(f, "btnQuit"));

            Assert.False(oDriver.Run(() => new TestF6License(m_sFolder).IsApplicationLicensed()));
            Assert.True(NewLicensing.UserAbortedLicensing);
            Assert.False(NewLicensing.ManualActivationRequired);
            Assert.Empty(Directory.GetFiles(m_sFolder));
        }

        [Fact]
        public void WrongTemporaryKeyIsRefused()
        {
            // The short key is refused with an "Error" box, and no temporary key is stored.
            DialogDriver oDriver = new DialogDriver()
                .On("LicenseDialog", Enter("ab12c"))
                .On("MessageBoxForm", DialogDriver.Close)
                .On("LicenseDialog", f => DialogDriver.Click(f, "btnCancel"));

            Assert.False(oDriver.Run(() => new TestF6License(m_sFolder).IsApplicationLicensed()));
            Assert.Equal("MessageBoxForm:Error", oDriver.Seen[1]);
            Assert.False(NewLicensing.IsTemporaryLicense);
            Assert.Equal(string.Empty, new LicensingRegistry(VALIDATION_KEY, PRODUCT).TemporaryKey);
        }

        [Fact]
        public void WithoutLicenceStillValidDeactivateAndApplyAreRefused()
        {
            TestF6License oLicense = new TestF6License(m_sFolder);
            // A fresh licence with nothing stored is not still valid.
            Assert.False(oLicense.IsLicenseStillValid());

            DialogDriver oDriver = new DialogDriver()
                .On("MessageBoxForm", DialogDriver.Close)
                .On("MessageBoxForm", DialogDriver.Close)
                .On("LicenseDialog", f => DialogDriver.Click(f, "btnCancel"));

            // ApplyLicense runs only because DeactivateLicense returns false. Deactivation shows
            // the "Error" box, and applying the code shows the licensing-error box.
            Assert.False(oDriver.Run(() => oLicense.DeactivateLicense() || oLicense.ApplyLicense("NOT-A-LICENCE-CODE-")));
            Assert.Equal("MessageBoxForm:Error", oDriver.Seen[0]);
            Assert.Equal("MessageBoxForm:" + PRODUCT + " licensing error", oDriver.Seen[1]);
        }
    }
}
