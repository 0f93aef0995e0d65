/*
 * Bundles a test plan and its descriptor in one object; the constructor stores both, as given, in
 * public fields.
 */
using Obsaro.F6.IO;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.UI
{
	public class TestPlanInfo
	{
		public ProtectionSuiteTestPlan TestPlan;
		public TestPlanDescriptor TestPlanDescriptor;

		public TestPlanInfo(ProtectionSuiteTestPlan oTestPlan, TestPlanDescriptor oTestPlanDescriptor)
		{
			TestPlan = oTestPlan;
			TestPlanDescriptor = oTestPlanDescriptor;
		}
	}
}
