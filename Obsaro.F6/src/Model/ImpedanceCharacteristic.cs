/*
 * Declares an impedance Characteristic that adds no members beyond an empty constructor.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Infrastructure;
using System.Xml.Schema;

namespace Obsaro.F6.Model
{
	public class ImpedanceCharacteristic : Characteristic
	{
		public ImpedanceCharacteristic()
		{
		}
	}
}
