using Obsaro.F6.Model;
using Obsaro.Util;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class TestPlanXmlTests
    {
        [Fact]
        public void PlanStepsComeBackFromTheirXml()
        {
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Tests.Add(new ExternStep { ExePath = "/bin/echo", Arguments = "done", OnCompletion = ECompletion.ExitCode });
            oPlan.Tests.Add(new PdfStep());
            oPlan.Tests.Add(new F6tImpedanceTimeTest());

            ProtectionSuiteTestPlan oRead = ProtectionSuiteTestPlan.DeserializeFromString(XmlSerializerHelper.SerializeToString(oPlan));

            Assert.Equal(3, oRead.Tests.Count);
            ExternStep oExtern = Assert.IsType<ExternStep>(oRead.Tests[0]);
            Assert.Equal("/bin/echo", oExtern.ExePath);
            Assert.Equal(ECompletion.ExitCode, oExtern.OnCompletion);
            Assert.IsType<PdfStep>(oRead.Tests[1]);
            Assert.IsType<F6tImpedanceTimeTest>(oRead.Tests[2]);
        }
    }
}
