/*
 * Gives each model object an Id serialized as the "guid" attribute; a new Id is made on
 * construction and again on Clone, so a clone never keeps its source's Id.
 */
using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
	public class BusinessBase : SerializationBaseWithParent
	{
		// Member Variables  /////////////////////////////////////////////////////
		protected Guid _Id = Guid.NewGuid();

		[XmlAttribute("guid")]
		public Guid Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}

		public override object Clone()
		{
			BusinessBase oClone = (BusinessBase)base.Clone();
			// The base clone copies every member, the old Id included, so it is replaced here.
			oClone.Id = Guid.NewGuid();
			return oClone;
		}
	} // End BusinessBase Class
} // End Obsaro.F6.Model namespace
