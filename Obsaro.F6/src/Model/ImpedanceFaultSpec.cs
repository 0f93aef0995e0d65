/*
 * Describes a fault specification whose elements are impedance zones, serialized as a "zones" XML
 * array in which the item element name picks one of thirteen zone shape types. The constructor
 * attaches the spec's own formula context to the zone collection and to the
 * separate-arc-resistance flag. AddContexts gathers each zone's context before the spec's own, and
 * the lookups scan the zones in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	public class ImpedanceFaultSpec : FaultSpec<ZoneElementBase>
	{
		readonly FormulaHolder<bool> m_oUseSepArcResistance = new FormulaHolder<bool>();

		[XmlArray("zones")]
		[XmlArrayItem("zone-mho", typeof(ZoneElementMho))]
		[XmlArrayItem("zone-omho", typeof(ZoneElementOMho))]
		[XmlArrayItem("zone-quad", typeof(ZoneElementQuad))]
		[XmlArrayItem("zone-quad1", typeof(ZoneElementQuad1))]
		[XmlArrayItem("zone-quad2", typeof(ZoneElementQuad2))]
		[XmlArrayItem("zone-pent", typeof(ZoneElementPent))]
		[XmlArrayItem("zone-poly", typeof(ZoneElementPoly))]
		[XmlArrayItem("zone-triangle", typeof(ZoneElementTriangle))]
		[XmlArrayItem("zone-bullet", typeof(ZoneElementBullet))]
		[XmlArrayItem("zone-lenstomato-width", typeof(ZoneElementLensTomatoWidth))]
		[XmlArrayItem("zone-lenstomato-ratio", typeof(ZoneElementLensTomatoRatio))]
		[XmlArrayItem("zone-general", typeof(ZoneElementGeneral))]
		[XmlArrayItem("zone-compound", typeof(ZoneElementCompound))]
		public FormulaOwnerCollection<ZoneElementBase> Zones { get; } = new FormulaOwnerCollection<ZoneElementBase>();

		public ImpedanceFaultSpec()
		{
			FormulaContextSupport.SetContexts(
				FormulaContext,
				new IFormulaOwner[] { Zones, m_oUseSepArcResistance });
		}

		public override IEnumerable<ZoneElementBase> Elements => Zones;

		[XmlElement("use-separate-arc-resistance")]
		public FormulaHolder<bool> UseSepArcResistance
		{
			get { return m_oUseSepArcResistance; }
			set { m_oUseSepArcResistance.CopyFrom(value); }
		}

		public void AddNewZone(ZoneElementBase oZone)
		{
			// Adding through this method, rather than to Zones directly, is what links the zone
			// back to this spec via ParentSpec.
			Zones.Add(oZone);
			oZone.ParentSpec = this;
		}

		internal override void AddContexts(List<FormulaContext> cContexts)
		{
			foreach(var oZone in Zones)
				cContexts.Add(oZone.FormulaContext);
			// The spec's own context is added after all zone contexts, so it always comes last in
			// the list.
			cContexts.Add(FormulaContext);
		}

		internal ZoneElementBase FindZone(string sLabel)
		{
			// With duplicate labels the first zone in collection order wins; with no match the
			// result is null.
			return Zones.FirstOrDefault(z => z.Label == sLabel);
		}

		internal ZoneElementBase FindZoneById(Guid oId)
		{
			return Zones.FirstOrDefault(z => z.Id == oId);
		}
	}
}
