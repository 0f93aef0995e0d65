using System;
using System.Linq;
using Obsaro.F6.Model;

namespace Obsaro.F6.Scripting
{
	public class TestProxy : ProxyBase, ITestInterface
	{
		private readonly TestBase m_oTest;

		public TestProxy(TestBase oTest)
		{
			m_oTest = oTest;
		}

		public IRelayFunctionInterface RelayFunction
		{
			// A null test gives a proxy around a null function. ExpOpTime then returns -1.
			get { return new RelayFunctionProxy(m_oTest?.RelayFunction); }
		}

		public double Evaluate(string sFormula)
		{
			// double.Parse uses the current culture and throws when the result isn't numeric. Use
			// EvaluateString to get the raw text.
			return double.Parse(EvaluateString(sFormula));
		}

		public string EvaluateString(string sFormula)
		{
			FormulaEngine.FormulaHolderBase oFormula = new FormulaEngine.FormulaHolderBase();
			// The context is attached only while the value is read, then set back to null so the
			// holder doesn't keep hold of the test's context.
			oFormula.SetContext(m_oTest.FormulaContext);
			oFormula.Formula = sFormula;
			string s = oFormula.CurrentValueString;

			oFormula.SetContext(null);

			return s;
		}

		/// <summary>
		/// Write to the first or last (depending on bAtEnd flag) to the User Notes.
		/// This function doesn't save the changes, you have to do this by calling plan.SavePlan().
		/// </summary>
		/// <param name="bAtEnd"></param>
		/// <param name="sRTF"></param>
		public void WriteUserNotes(bool bAtEnd, string sRTF)
		{
			m_oTest.UserNotes.Binary = UpdateNotes(m_oTest.UserNotes.Binary, bAtEnd, sRTF);
		}

		/// <summary>
		/// Retrieve confirmed fault index for a given test and fault type e.g.: Pickup (Element Type)
		/// Returns -1 if not found.
		/// </summary>
		/// <param name="eFault"></param>
		/// <returns></returns>
		public int SelectedFaultIndex(EFaultType eFault)
		{
			// Tests that aren't F6tTestBase have no element fault info, so they get -1.
			F6tTestBase testBase = m_oTest as F6tTestBase;
			if (testBase == null)
				return -1;

			var oFault = testBase.GetElementFaultInfo(eFault).SelectedFaultBase;


			// Matching is by reference equality. A null or missing selected fault gives -1.
			return testBase.RelayFunction.FaultList
				.Select((fault, index) => new { fault, index })
				.FirstOrDefault(i => i.fault == oFault)?.index ?? -1;
		}
	}
}
