using System;
using System.Data;
using System.Xml;
using Obsaro.Util;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents the Summary Source value.
	/// </summary>
	public class SummarySourceValueData: SourceValueDataBase
	{
		#region private fields
		private int _testResultId;
		#endregion 

		#region constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">A row of data.</param>
		public SummarySourceValueData(DataRow row)
		{
			this.LoadFromDataRow(row);
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oNode">Xml doc element.</param>
		public SummarySourceValueData(XmlElement oNode)
		{
			this.LoadFromXml(oNode);
		}
		#endregion

		#region public props
		/// <summary>
		/// Gets/Sets the SourceValue Id.
		/// </summary>
		public int SourceValueId
		{
			get
			{
				return _testResultId;
			}
			set
			{
				_testResultId = value;
			}
		}
		#endregion
		#region overridden methods
		/// <summary>
		/// Overridden LoadFromDataRow - Loads the object from the recordeset.
		/// </summary>
		/// <param name="row">A Row from a Recordset.</param>
		protected override void LoadFromDataRow(DataRow row)
		{
			if (row != null)
			{
				this.Idx = 0;
				// The first column is stored in the field behind SourceValueId; Idx stays at 0 for
				// the base loader.
				_testResultId = this.ReadRowInt(row, this.Idx);
				base.LoadFromDataRow (row);
			}
		}
		/// <summary>
		/// Loads from the Xml element node.
		/// </summary>
		/// <param name="oNode">Xml Element.</param>
		protected override void LoadFromXml(XmlElement oNode)
		{
			// Reads the "testResultId" attribute into the field exposed as SourceValueId.
			_testResultId = this.ReadXmlInt(oNode,"testResultId");
			base.LoadFromXml (oNode);
		}
		#endregion
	}
}
