using System.Collections;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Summary description for RadialTestLine.
	/// </summary>
	public class RadialTestLine : TestLines 
	{
		/// <summary>
		/// The origin is a formula owner, so SetContext must pass it the context or its formulas
		/// cannot resolve symbols.
		/// </summary>
		VectorFormulaImpedance		m_oTestLineOrigion		= new VectorFormulaImpedance( "Line" );

		/// <summary>
		/// Untyped list; the XmlElement attribute on RadialLine is what tells the serializer each
		/// item is a RadialLine.
		/// </summary>
		ArrayList					m_cRadialLines			= new ArrayList();

		/// <summary>
		/// Public Constructor for RadialTestLine.
		/// </summary>
		public RadialTestLine()
		{
		}

		/// <summary>
		/// Accessor and Mutator for Test Lines Origin
		/// </summary>
		[XmlElement("test-line-origin")]
		public VectorFormulaImpedance TestLineOrigion
		{
			get { return m_oTestLineOrigion; }
			set { m_oTestLineOrigion = value; }
		}

		/// <summary>
		/// Accessor and Mutator for Radial Lines
		/// </summary>
		[XmlElement( "radial-line", typeof( RadialLine ) )]
		public ArrayList RadialLine
		{
			// Hands out the live list, so callers that add or remove items change this object
			// directly.
			get { return m_cRadialLines;  }
			set { m_cRadialLines = value; }
		}

		/// <summary>
		/// Set the context to be used for the auto compute properties of this relay and this group of faults to the supplied value.
		/// </summary>
		/// <param name="oContext"></param>
		public override void SetContext( FormulaContext oContext )
		{
			base.SetContext( oContext );
			// Runs after the base call; the origin and each radial line get the context here.
			FormulaContextSupport.SetContexts( oContext, new IFormulaOwner[] { m_oTestLineOrigion } );
			foreach ( object oLine in m_cRadialLines )
			{
				IFormulaOwner oOwner = oLine as IFormulaOwner;
				if ( oOwner != null )
					FormulaContextSupport.SetContexts( oContext, new IFormulaOwner[] { oOwner } );
			}
		}
	}
}
