/*
 * Defines formula-driven points in two coordinate systems, Cartesian with R and X and polar with Z
 * and Theta, behind one abstract base. MakeVertex picks the subclass for an ECoordinateType.
 * SetContext and ImpedanceConverter pass a context and a converter on to each subclass's holders.
 * MakeCoordinatePoint reads the holders' current values into a new CoordinatePoint. Each instance
 * creates its formula holders once, and the XML setters copy into them, so a holder's identity
 * never changes.
 */
using Obsaro.FormulaEngine;
using CysaRo.LocalizedStrings;
using Obsaro.Units;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	#region CoordFormula
	public abstract class CoordFormula: IFormulaOwner
	{
		/// <summary>
		/// Returns null for any ECoordinateType other than Cartesian and Polar, so callers must
		/// check the result.
		/// </summary>
		public static CoordFormula MakeVertex( ECoordinateType eType)
		{
			switch( eType)
			{
				case ECoordinateType.Cartesian:
				{
					return new CartesianPointFormula();
				}
					
				case ECoordinateType.Polar:
				{
					return new PolarPointFormula();
				}
				default:
					return null;
			}
		}
		
		public abstract CoordinatePoint MakeCoordinatePoint();
		public abstract void SetContext( FormulaContext oContext);
		public abstract PriSecConverter ImpedanceConverter { set;}
		public abstract ECoordinateType CoordinateType { get;}
		public abstract string Description { get;}
	} 
	#endregion

	#region CartesianPointFormula
	public class CartesianPointFormula: CoordFormula
	{
		#region XML
		[XmlElement( "resistance")]
		public FormulaHolderPriSec R
		{
			get {return m_oR;}
			// Copies the deserialized holder's contents into the existing m_oR instead of
			// replacing it, so the getter keeps returning the same object.
			set { m_oR.CopyFrom( value);}
		}

		[XmlElement( "reactance")]
		public FormulaHolderPriSec X
		{
			get {return m_oX;}
			set { m_oX.CopyFrom( value);}
		}
		#endregion

		#region Member Variables
		#region XML
		private FormulaHolderPriSec m_oR = new FormulaHolderPriSec() { Name = "R" };
		private FormulaHolderPriSec m_oX = new FormulaHolderPriSec() { Name = "X" };
		#endregion
		#endregion

		public override ECoordinateType CoordinateType => ECoordinateType.Cartesian;

		public override string Description
		{
			// The 0.0# format shows one or two decimals: 2 shows as 2.0 and 1.234 as 1.23. X is
			// listed before R.
			get { return $"(X={m_oX.CurrentValue:0.0#}, R={m_oR.CurrentValue:0.0#})";}
		}

		public override CoordinatePoint MakeCoordinatePoint()
		{
			// The cast relies on CoordinatePoint.MakePoint returning a CartesianPoint for the
			// Cartesian type. Values are read once here, so later formula changes do not reach the
			// returned point.
			CartesianPoint oPoint = (CartesianPoint) CoordinatePoint.MakePoint( ECoordinateType.Cartesian);
			oPoint.R = m_oR.CurrentValue;
			oPoint.X = m_oX.CurrentValue;
			return oPoint;
		}

		public override void SetContext( FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts( oContext, m_oR, m_oX);
		}

		public override PriSecConverter ImpedanceConverter
		{
			set {m_oR.PSConverter = value; m_oX.PSConverter = value;}
		}
	}
	#endregion

	#region PolarPointFormula
	public class PolarPointFormula: CoordFormula
	{
		#region XML
		[XmlElement( "z")]
		public FormulaHolderPriSec Z
		{
			get {return m_oZ;}
			set { m_oZ.CopyFrom( value);}
		}

		[XmlElement( "theta")]
		public FormulaHolder<double> Theta
		{
			get {return m_oTheta;}
			set { m_oTheta.CopyFrom( value);}
		}
		#endregion

		#region Member Variables
		#region XML
		private FormulaHolderPriSec m_oZ = new FormulaHolderPriSec() { Name = "Z" };
		private FormulaHolder<double> m_oTheta = new FormulaHolder<double>( SR.Theta, SR.EDisplayUnitsRotation_Degrees_SYMBOL);
		#endregion
		#endregion

		public override ECoordinateType CoordinateType => ECoordinateType.Polar;

		public override string Description
		{
			get { return $"(Z={m_oZ.CurrentValue:0.0#}, Theta={m_oTheta.CurrentValue:0.0#})";}
		}

		public override CoordinatePoint MakeCoordinatePoint()
		{
			PolarPoint oPoint = (PolarPoint) CoordinatePoint.MakePoint( ECoordinateType.Polar);
			oPoint.Z = m_oZ.CurrentValue;
			oPoint.Theta = m_oTheta.CurrentValue;
			return oPoint;
		}

		public override void SetContext( FormulaContext oContext)
		{
			FormulaContextSupport.SetContexts( oContext, m_oZ, m_oTheta);
		}

		public override PriSecConverter ImpedanceConverter
		{
			// Only Z is given the converter; Theta is a plain FormulaHolder<double> and is left
			// without one.
			set {m_oZ.PSConverter = value;}
		}
	}
	#endregion
}
