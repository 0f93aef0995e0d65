/*
 * Pairs a test plan descriptor with its loaded plan and tracks pending test-condition edits:
 * deleted condition ids, and new conditions keyed by id.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.Model;

namespace Obsaro.F6.IO
{
	public class TestPlanCacheInfo
	{
		public TestPlanDescriptor Descriptor { get; set; }
		public ProtectionSuiteTestPlan Plan { get; set; }
		/// <summary>
		/// The setters are private, so these collections are the ones made in the constructor and
		/// callers change them in place.
		/// </summary>
		public List<Guid> DeletedTestConditions { get; private set; }
		public Dictionary<Guid, TestConditions> NewTestConditions { get; private set; }
		public TestPlanCacheInfo(TestPlanDescriptor oDescriptor, ProtectionSuiteTestPlan oTestPlan)
		{
			Descriptor = oDescriptor;
			Plan = oTestPlan;
			NewTestConditions = new Dictionary<Guid, TestConditions>();
			DeletedTestConditions = new List<Guid>();
		}
	}
}
