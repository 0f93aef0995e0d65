using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Represents a line send by the user to this class to either be
	/// set in the zone point grid or to be drawn by itself.
	/// </summary>
	public class UserDrawnLine : IFormulaOwner
	{
		/// <summary>
		/// Gets or sets the user drawn line start point.
		/// </summary>
		[XmlElement("start-point")]
		public VectorFormulaImpedance StartPoint { get; set; } = new VectorFormulaImpedance("Line");
		
		/// <summary>
		/// Gets or sets the user drawn line end point.
		/// </summary>
		[XmlElement("end-point")]
		public VectorFormulaImpedance EndPoint { get; set; } = new VectorFormulaImpedance("Line");

		/// <summary>
		/// Sets the impedance converter for the start and end points.
		/// </summary>
		public PriSecConverter ImpedanceConverter
		{
			// Both ends take the same converter so the line stays consistent when shown in primary
			// or in secondary units.
			set
			{
				((VectorFormula)StartPoint).PSConverter = value;
				((VectorFormula)EndPoint).PSConverter = value;
			}
		}

		/// <summary>
		/// Sets the vector formula context for this user drawn line.
		/// </summary>
		public void SetContext(FormulaContext oContext)
		{
			// Each end is a vector formula and needs the context to evaluate.
			FormulaContextSupport.SetContexts(
				oContext, StartPoint, EndPoint);
		}
	}
}
