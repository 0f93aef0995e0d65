/*
 * Converts a legacy power (battery) test into a BatteryStep. When the battery amplitude is an
 * invariant-culture number, it copies the voltage and the HI/LO connections from the test macro.
 * It then carries the jumpers over onto whatever step is set. The action condition and test
 * condition items are left empty for this test type.
 */
using System;
using System.Globalization;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Power (battery) test.
	/// </summary>
	internal class DobPowerTest : SteadyStateBase
	{
		public DobPowerTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
			: base(testData, dbVersion, baseFreq, eLegacyDb)
		{
		}

		/// <summary>
		/// Empty override, so this test type sets no action condition.
		/// </summary>
		protected override void SetActionCondition()
		{
		}

		// Write Protection Suite test
		protected override void WriteProtectionSuiteTest()
		{
			if (Test != null)
			{
				if (TestMacro != null)
				{
					ProtectionSuiteTestBase = new BatteryStep();
					BatteryStep batteryStep = (BatteryStep)ProtectionSuiteTestBase;
					SetProtectionSuiteTestMacro();

					// A non-numeric amplitude also skips the HI/LO connections, so the step keeps
					// its defaults for all three.
					if (StringHelper.IsInvariantNumeric(TestMacro.BatteryAmplitude))
					{
						batteryStep.BatteryVoltage.CurrentValue = Convert.ToDouble(TestMacro.BatteryAmplitude, CultureInfo.InvariantCulture);
						batteryStep.BatteryConnectionsHI.CurrentValue = TestMacro.BatteryHigh;
						batteryStep.BatteryConnectionsLO.CurrentValue = TestMacro.BatteryLow;
					}
				}

				// The step is only created above when TestMacro exists; otherwise this property
				// keeps its earlier value, which may be null.
				if (ProtectionSuiteTestBase != null)
				{
					ProtectionSuiteTestBase.Jumpers.CurrentValue = Test.Jumpers;
				}
			}
		}

		protected override void WriteTestConditionItems()
		{
		}
	}
}
