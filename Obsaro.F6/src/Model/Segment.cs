using Obsaro.FormulaEngine;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Segment, which is the base class for Line and Arc
	///  Has the enable formula, which determined whether the segment is plotted
	/// </summary>
	//IFormulaOwner must be public because fields in internal class are public, which throws a compiler warning
	public abstract class Segment : IFormulaOwner
	{
		/// <summary>
		/// The setter copies into the existing holder rather than replacing it, so the readonly
		/// instance and its context stay the same after deserialization.
		/// </summary>
		[XmlElement ("enabled")]
		public FormulaHolder<bool> Enabled
		{
			get { return m_oEnabled; }
			set { m_oEnabled.CopyFrom(value) ; }
		}
		readonly private FormulaHolder<bool> m_oEnabled = new FormulaHolder<bool>("Enabled", string.Empty);

		/// <summary>
		/// A new segment starts enabled until a formula or deserialized value says otherwise.
		/// </summary>
		protected Segment ()
		{
			m_oEnabled.CurrentValue = true ;
		}

		/// <summary>
		/// Setter only. Derived classes push the converter into their primary/secondary-aware
		/// members.
		/// </summary>
		public abstract PriSecConverter ImpedanceConverter { set ; }

     /// <summary>
     /// Implements IFormulaOwner.SetContext(). Pass the context down to all FormulaHolders
     /// </summary>
     /// <param name="oContext"></param>
     public virtual void SetContext (FormulaContext oContext)
     {
			 // Only Enabled lives here. Overrides must call this base method so that Enabled still
			 // receives the context.
			 FormulaContextSupport.SetContexts (oContext, m_oEnabled) ;
     }
		public abstract string Description { get; }
		/// <summary>
		/// Built fresh on each get from the current formula values, so callers see a snapshot
		/// rather than a live view.
		/// </summary>
		public abstract BoundarySegment BoundarySegment { get; }
	}

	/// <summary>
	/// LineSegment, inherits from Segment, the coordinate point with its properties, 
	///   and angle are passed to the corresponding classes to perform boundary logic
	/// </summary>
	public class SegmentLine : Segment
   {
		/// <summary>
		/// This stays null after the parameterless constructor until XML or the Point setter
		/// assigns it. Description, BoundarySegment, SetContext and ImpedanceConverter all
		/// dereference it.
		/// </summary>
		private CoordFormula m_oPoint ;

		/// <summary>
		/// The XML element name selects the concrete type, cartesian or polar, when the point is
		/// read back.
		/// </summary>
		[XmlElement ("cartesian-point", typeof (CartesianPointFormula))]
		[XmlElement ("polar-point",     typeof (PolarPointFormula))]
		public CoordFormula Point
		{
			get { return m_oPoint ; }
			set { m_oPoint = value ; }
		}

		[XmlElement ("angle")]
		public FormulaHolder<double> Angle
		{
			get { return m_oAngle ; }
			set { m_oAngle.CopyFrom (value) ; }
		}
		readonly private FormulaHolder<double> m_oAngle = new FormulaHolder<double> (SR.Angle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL);

		public SegmentLine ()
		{
		}
		public SegmentLine (ECoordinateType eType)
		{
			m_oPoint = CoordFormula.MakeVertex (eType) ;
		}
		public override string Description
		{ 
			// Angles are formatted with one or two decimals, for example 45 gives "45.0" and
			// 12.345 gives "12.35".
			get { return SR.ZoneLine_Description (m_oPoint.Description, m_oAngle.CurrentValue.ToString ("0.0#")) ; }
		}
		public override BoundarySegment BoundarySegment
		{
			get { return new BoundaryLine () { Point = m_oPoint.MakeCoordinatePoint (), Angle = m_oAngle.CurrentValue } ; }
		}

    /// <summary>
    /// Pass context down to contained FormulaHolders
    /// </summary>
    /// <param name="oContext"></param>
    public override void SetContext (FormulaContext oContext)
    {
      // The base call must stay so that Enabled gets the context as well as the point and angle.
      base.SetContext (oContext) ; // Sets the Enabled FormulaHolder, in the base class

			FormulaContextSupport.SetContexts (oContext, m_oPoint, m_oAngle) ;
    }

    /// <summary>
    /// Pass the impedance conversion context to contained CoordFormula objects
    /// This setter is only used in the DataClient software
    /// </summary>
    public override PriSecConverter ImpedanceConverter
    {
      set
      {
        // Only the point is converted. The angle does not depend on primary/secondary scaling.
        m_oPoint.ImpedanceConverter = value;
      }
    }
	}

	/// <summary>
	/// ArcSegment, inherits from Segment, the center coordinate point with its properties, 
   ///   radius and the start and end angles are passed to the corresponding classes to
   ///   perform boundary logic
	/// </summary>
	public class SegmentArc : Segment
	{
		private CoordFormula m_oCenter ;

		[XmlElement ("cartesian-center",typeof (CartesianPointFormula))]
		[XmlElement ("polar-center",    typeof (PolarPointFormula))]
		public CoordFormula Center
		{
			get { return m_oCenter ; }
			set { m_oCenter = value ; }
		}

		/// <summary>
		/// Radius FormulaHolder
		/// </summary>
		[XmlElement ("radius")]
      public FormulaHolderPriSec Radius
      { 
      	get { return m_oRadius ; }
      	set { m_oRadius.CopyFrom (value) ; }
      }
      /// <summary>
      /// The radius uses a primary/secondary-aware holder because it is an impedance magnitude that
      /// is converted with the center point.
      /// </summary>
      readonly private FormulaHolderPriSec m_oRadius = new FormulaHolderPriSec () {Name = SR.ZoneParam_Radius} ;

		/// <summary>
		/// StartAngle FormulaHolder
		/// </summary>
		[XmlElement ("start-angle")]
		public FormulaHolder<double> StartAngle
		{
			get { return m_oStartAngle ; }
			set { m_oStartAngle.CopyFrom (value) ; }
		}
		readonly private FormulaHolder<double> m_oStartAngle = new FormulaHolder<double> (SR.ZoneParam_StartAngle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL) ;

		/// <summary>
		/// EndAngle FormulaHolder
		/// </summary>
		[XmlElement ("end-angle")]
		public FormulaHolder<double> EndAngle
		{
			get { return m_oEndAngle ; }
			set { m_oEndAngle.CopyFrom (value) ; }
		}
     readonly private FormulaHolder<double> m_oEndAngle = new FormulaHolder<double> (SR.ZoneParam_EndAngle, CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL) ;

		public SegmentArc ()
		{
		}
		public SegmentArc (ECoordinateType eType)
		{
			m_oCenter = CoordFormula.MakeVertex (eType) ;
		}
		public override string Description
		{
			get
			{
				return SR.ZoneArc_Description (m_oRadius.CurrentValue.ToString ("0.0#"),
														     m_oCenter.Description,
														     m_oStartAngle.CurrentValue.ToString ("0.0#"),
														     m_oEndAngle.CurrentValue.ToString ("0.0#")) ;
			}
		}
      /// <summary>
      /// Pass context down to contained FormulaHolders
      /// </summary>
      /// <param name="oContext"></param>
      public override void SetContext (FormulaContext oContext)
      {
         // The base call must stay so that Enabled gets the context along with center, radius and
         // angles.
         base.SetContext (oContext) ; // Sets the Enabled FormulaHolder, in the base class

			FormulaContextSupport.SetContexts (oContext, m_oCenter, m_oRadius, m_oStartAngle, m_oEndAngle) ;
      }
      /// <summary>
      /// Pass impedance converter to contained CoordFormula and Radius FormulaHolderPriSec
      /// objects
      /// This setter is only used in the DataClient software
      /// </summary>
      public override PriSecConverter ImpedanceConverter
      {
         set
         {
            m_oCenter.ImpedanceConverter = value;
            // The radius needs the same converter as the center, otherwise the circle would be
            // drawn at a different scale from its center.
            m_oRadius.PSConverter = value;
         }
      }
		public override BoundarySegment BoundarySegment
		{
			get
			{
				// A zero radius turns the arc into a line through the center at StartAngle, and
				// EndAngle is ignored. Any nonzero radius, including a negative one, gives a
				// circle.
				return m_oRadius.CurrentValue == 0 ?
							(BoundarySegment) new BoundaryLine () { Point      = m_oCenter.MakeCoordinatePoint (),
									  				    Angle      = m_oStartAngle.CurrentValue
								  				      }:
							new BoundaryCircle () { Center     = m_oCenter.MakeCoordinatePoint (),
													 		    Radius     = m_oRadius.CurrentValue,
								  							    StartAngle = m_oStartAngle.CurrentValue,
															    EndAngle   = m_oEndAngle.CurrentValue
												             } ;
			}
		}
	}
}
