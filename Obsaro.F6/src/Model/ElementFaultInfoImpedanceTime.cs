/*
 * Maps the inherited TestPoints collection of timed impedance test points to the XML element
 * test-points, with each item written as test-point.
 */
using System.Xml.Serialization;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	public class ElementFaultInfoImpedanceTime : ElementFaultInfoImpedance<F6tTestPointImpedanceTime>
	{
		/// <summary>
		/// Collection X/R points for timed impedance 
		/// </summary>
		[XmlArray("test-points"), XmlArrayItem("test-point")]
		public FormulaOwnerCollection<F6tTestPointImpedanceTime> XML_TestPoints
		{
			get { return TestPoints; }
			// Assigning goes through the inherited TestPoints property, so its setter decides how
			// the collection is stored.
			set { TestPoints = value; }
		}
	}
}
