/*
 * Checks that the validator fails an external program step with no exe path, or with a path to a
 * missing file, giving the matching message, and passes a step whose program exists.
 */
using System.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Validation;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class F6ValidatorTests
    {
        [Theory]
        [InlineData(null, "Extern no exe path")]
        [InlineData("/nowhere/tool.exe", "Extern exe path doesnt exist")]
        [InlineData("/bin/sh", null)]
        public void AnExternalProgramStepNeedsAProgramThatExists(string sExePath, string sError)
        {
            ExternStep oStep = new ExternStep { ExePath = sExePath, Configuration = new InstrumentConfiguration() };

            ValidationResult oResult = new F6Validator().Validate(oStep, null);

            Assert.Equal(sError != null, oResult.ValidationFailed);
            if (sError != null)
                Assert.Contains(oResult.Errors, e => e.Message == sError);
        }
    }
}
