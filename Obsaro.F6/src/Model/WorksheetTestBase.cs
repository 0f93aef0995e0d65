using System.Collections.Generic;
using System.Xml.Serialization;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Base for the runnable tests that carry their own worksheet: user formulas evaluated in the
	/// test's formula context, next to those of the relay and the test plan.
	/// </summary>
	public abstract class WorksheetTestBase : RunnableTestBase
	{
		private readonly Worksheet m_oWorksheet = new Worksheet();

		/// <summary>
		/// Getter only; XML deserialization fills the existing collection in place.
		/// </summary>
		[XmlArray("worksheet")]
		[XmlArrayItem("entry")]
		public Worksheet Worksheet
		{
			get { return m_oWorksheet; }
		}

		protected override void SetContext(FormulaContext oContext)
		{
			base.SetContext(oContext);
			FormulaContextSupport.SetContexts(oContext, m_oWorksheet);
		}

		/// <summary>
		/// Sorts the points in place by their current values; with bIsAngle the values are angles
		/// and negative ones sort as their positive equivalent (-90 as 270).
		/// </summary>
		public void SortTestPoints<T>(FormulaOwnerCollection<T> cPoints, bool bIsAngle) where T : TestPoint
		{
			List<T> cSorted = new List<T>(cPoints);
			cSorted.Sort(new TestPointsComparer<T>(bIsAngle));

			for (int ix = 0; ix < cSorted.Count; ix++)
			{
				cPoints[ix] = cSorted[ix];
			}
		}
	}
}
