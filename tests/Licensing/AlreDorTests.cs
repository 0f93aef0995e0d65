/*
 * Tests AlreDor's request handling. Each request is fed through Console.In and the answer is
 * captured from Console.Out. A subclass raises the form's activation, which starts the handling,
 * and DialogDriver runs this on its own UI thread, answering any dialogs. A driver with no steps
 * cancels any modal form that appears and fails the run, so the theory cases show that the request
 * is refused without a dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Obsaro.Tests.Licensing
{
    /// <summary>
    /// AlreDor's request handling: a request on standard input, the answer on standard output.
    /// </summary>
    public class AlreDorTests
    {
        /// <summary>
        /// Lets the test activate the hidden form, as the window system does when it starts.
        /// </summary>
        private class ActivatedAlreDor : global::AlreDor.AlreDor
        {
            public void ActivateNow()
            {
                // The handling starts on activation, and this raises it directly.
                OnActivated(EventArgs.Empty);
            }
        }

        private static string Answer(string sRequest, DialogDriver oDriver)
        {
            // The real console streams are kept and restored in finally, so an assertion failure
            // or exception cannot leave later tests reading the request or writing into the
            // captured answer.
            TextReader oIn = Console.In;
            TextWriter oOut = Console.Out;
            StringWriter oAnswer = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(sRequest));
                Console.SetOut(oAnswer);
                oDriver.Run(() => { using (ActivatedAlreDor oForm = new ActivatedAlreDor()) oForm.ActivateNow(); return 0; });
            }
            finally
            {
                Console.SetIn(oIn);
                Console.SetOut(oOut);
            }
            // Carriage returns are removed so the expected strings can use bare \n.
            return oAnswer.ToString().Replace("\r", string.Empty);
        }

        [Theory]
        [InlineData("request=islicensed\nproduct=PROTECTIONSUITE\nmajorversion=4\nminorversion=2\n\nnot a parameter\n", "UnknownProduct")]
        [InlineData("request=islicensed\nproduct=EVROVIA\nmajorversion=7\nminorversion=4\n", "InvalidRequest")]
        [InlineData("request=islicensed\nproduct=F6TEST\nminorversion=0\n!!!EOF!!!\n", "InvalidRequest")]
        [InlineData("request=updatelicense\nproduct=F6MULTIAMPCONFIG\nmajorversion=5\nminorversion=0\nlicense=\n", "InvalidRequest")]
        [InlineData("request=islicensed\nproduct=F6TEST\nproduct=F6TEST\nmajorversion=4\nminorversion=0\n", "InvalidRequest")]
        [InlineData("request=islicensed\nproduct F6TEST\n", "InvalidParameters")]
        [InlineData("request=deactivate\nproduct=F6TEST\nmajorversion=4\nminorversion=0\n", "NotValidated")]
        public void RequestRefusedWithoutDialog(string sRequest, string sFailureDetail)
        {
            // A refused request answers only Status=0 and its FailureDetail. Examples: an unknown
            // product gives UnknownProduct; a missing majorversion or a repeated product line
            // gives InvalidRequest; a line without "=" gives InvalidParameters.
            Assert.Equal("Status=0\nFailureDetail=" + sFailureDetail + "\n", Answer(sRequest, new DialogDriver()));
        }

        [Fact]
        public void UpdateLicenseWithoutValidLicenceIsNotLicensed()
        {
            string sAnswer = Answer("request=updatelicense\nproduct=61850TEST\nmajorversion=1\nminorversion=1\nlicense=ABCD-EFGH-IJKL-MNOP\nlocale=fr-FR\n\n", new DialogDriver());
            // A NotLicensed answer still lists every licence field, each one empty.
            Assert.Equal("Status=0\nFailureDetail=NotLicensed\nEdition=\nIsEvalLicense=\nIsTemporaryLicense=\nHasExpirationDate=\n"
                + "DaysLeft=\nExpirationDate=\nActivationKey=\nLicenseCode=\nCanDeactivateLicense=\n", sAnswer);
        }

        [Fact]
        public void IsLicensedOpensLicenceDialogAndCancelAborts()
        {
            DialogDriver oDriver = new DialogDriver()
                .On("LicenseDialog", f => DialogDriver.Click(f, "btnCancel"));
            // The product here is lower case and still leads to the licence dialog, where
            // cancelling gives UserAbortedLicensing.
            string sAnswer = Answer("request=islicensed\nproduct=f6test\nmajorversion=4\nminorversion=0\nlocale=en-us\n\n", oDriver);
            Assert.StartsWith("Status=0\nFailureDetail=UserAbortedLicensing\nEdition=\n", sAnswer);
        }
    }
}
