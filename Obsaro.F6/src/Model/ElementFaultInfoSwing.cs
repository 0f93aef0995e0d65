/*
 * Declares a swing fault-info type that adds nothing to ElementFaultInfoAdv over ZoneElementBase.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model
{
	public class ElementFaultInfoSwing : ElementFaultInfoAdv<ZoneElementBase>
	{
	}
}
