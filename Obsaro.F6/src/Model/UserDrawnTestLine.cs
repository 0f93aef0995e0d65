using System.Collections;
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Summary description for UserDrawnTestLine.
	/// </summary>
	public class UserDrawnTestLine : TestLines 
	{
		/// <summary>
		/// Untyped list; the XmlElement attribute on UserDrawnLines makes the serializer read and
		/// write each item as a UserDrawnLine.
		/// </summary>
		ArrayList		m_cUserDrawnLine	= new ArrayList();

		/// <summary>
		/// Public Constructor for UserDrawnTestLine.
		/// </summary>
		public UserDrawnTestLine()
		{
		}

		/// <summary>
		/// Accessor and Mutator for User Drawn Lines
		/// </summary>
		[XmlElement( "user-drawn-line", typeof( UserDrawnLine ) )]
		public ArrayList UserDrawnLines
		{
			get { return m_cUserDrawnLine;  }
			set { m_cUserDrawnLine = value; }
		}

		/// <summary>
		/// Set the context to be used for the auto compute properties of this relay and this group of faults to the supplied value.
		/// </summary>
		/// <param name="oContext"></param>
		public override void SetContext( FormulaContext oContext )
		{
			// The base and each user drawn line receive the context.
			base.SetContext( oContext );
			foreach ( UserDrawnLine oLine in m_cUserDrawnLine )
			{
				oLine.SetContext( oContext );
			}
		}
	}
}
