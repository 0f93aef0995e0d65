/*
 * Three notebook converters share one write path. DobNotebookTest builds a DocumentsStep, writes
 * the notebook and applies the test macro. PtNotebookTest checks that Test is not null before
 * handing over to that path. F6tNotebookTest stores its test definition and then uses the same
 * path unchanged.
 */
using System;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Notebook test.
	/// </summary>
	internal class DobNotebookTest : ObsaroTestBase
	{
		public DobNotebookTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
			: base(testData, dbVersion, baseFreq, eLegacyDb)
		{
		}

		// Write Protection Suite test
		protected override void WriteProtectionSuiteTest()
		{
			// && binds tighter than ||, so this reads IsF6TesTDatabase || (ProTesT && Test !=
			// null); with the F6T flag set, the step is written even when Test is null.
			if (IsF6TesTDatabase || m_eLegacyDb == ELegacyDb.ProTesT && Test != null)
			{
				// Replaces whatever step was assigned before.
				ProtectionSuiteTestBase = new DocumentsStep();
				WriteNotebook();
				SetProtectionSuiteTestMacro();
			}
		}
	}

	/// <summary>
	/// ProTesT notebook test.
	/// </summary>
	internal class PtNotebookTest : DobNotebookTest
	{
		public PtNotebookTest(TestData testData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
			: base(testData, dbVersion, baseFreq, eLegacyDb)
		{
		}

		// Write Protection Suite test
		protected override void WriteProtectionSuiteTest()
		{
			// For a ProTesT test, a null Test now stops the write even when IsF6TesTDatabase is
			// true.
			if (Test != null)
			{
				base.WriteProtectionSuiteTest();
			}
		}
	}

	/// <summary>
	/// F6T notebook test.
	/// </summary>
	internal class F6tNotebookTest : DobNotebookTest
	{
		public F6tNotebookTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion, double baseFreq, ELegacyDb eLegacyDb)
			: base(testData, dbVersion, baseFreq, eLegacyDb)
		{
			// Set after the base constructor has run.
			TestDefinition = testDefData;
		}

		// Write Protection Suite test
		protected override void WriteProtectionSuiteTest()
		{
			base.WriteProtectionSuiteTest();
		}
	}
}
