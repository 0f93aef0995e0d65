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

        /// <summary>An output file named without a folder, and no working directory: reported as not writable.</summary>
        [Fact]
        public void AnOutputFileWithoutAFolderOrAWorkingDirectoryIsReported()
        {
            ExternStep oStep = new ExternStep { ExePath = "/bin/sh", Configuration = new InstrumentConfiguration() };
            oStep.Output.Enabled = true;
            oStep.Output.IOHandling = EIOHandling.Text;
            oStep.Output.Path = "out.txt";

            ValidationResult oResult = new F6Validator().Validate(oStep, null);

            Assert.Contains(oResult.Errors, e => e.Message == "Extern output file cannot write");
        }
    }
}
