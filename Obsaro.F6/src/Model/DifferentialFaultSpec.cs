/*
 * Keeps the differential elements of a fault spec in one XML array that also serves as Elements.
 * The constructor places that collection under the spec's formula context, and AddContexts reports
 * only that context.
 */
using Obsaro.FormulaEngine;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class DifferentialFaultSpec : FaultSpec<DifferentialCharacteristicElement>
	{
		public override IEnumerable<DifferentialCharacteristicElement> Elements
		{
			get { return DifferentialElements; }
		}

		[XmlIgnore]
		public DifferentialCharacteristicElement IdGElement
		{
			// First element of any type other than None, Unknown included; null when the list is
			// empty or every element is None.
			get { return DifferentialElements.FirstOrDefault(e => e.ElementType != EDiffElement.None); }
		}

		[XmlIgnore]
		public DifferentialCharacteristicElement IdGGElement
		{
			get { return DifferentialElements.FirstOrDefault(e => e.ElementType == EDiffElement.None); }
		}

		[XmlArray("fault-elements"), XmlArrayItem(("fault-element"))]
		public FormulaOwnerCollection<DifferentialCharacteristicElement> DifferentialElements { get; } = new FormulaOwnerCollection<DifferentialCharacteristicElement>();

		public DifferentialFaultSpec()
		{
			FormulaContextSupport.SetContexts(FormulaContext, DifferentialElements);
		}

		internal override void AddContexts(List<FormulaContext> cContexts)
		{
			cContexts.Add(FormulaContext);
		}
	}
}
