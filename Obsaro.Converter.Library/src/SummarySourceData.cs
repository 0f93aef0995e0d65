using System;
using System.Data;
using System.Xml;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents State data.
	/// </summary>
	public class SummarySourceData:SourceDataBase
	{
		/// <summary>
		/// Int32.MinValue marks an id that has not been loaded, for example when the row is null.
		/// </summary>
		private int _testResultId = Int32.MinValue;

		#region constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">Row of data.</param>
		public SummarySourceData(DataRow row)
		{
			this.LoadFromDataRow(row);
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oNode">Xml Node.</param>
		public SummarySourceData(XmlElement oNode)
		{
			this.LoadFromXml(oNode);
		}
		#endregion

		#region public
		/// <summary>
		/// Gets/Sets Test Result Id.
		/// </summary>
		public int TestResultId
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
		protected override  void LoadFromDataRow(DataRow row)
		{
			if (row != null)
			{
				this.Idx = 0;
				this._testResultId = this.ReadRowInt(row, this.Idx);
				// Idx is left at the source id column so the base loader continues from the next
				// column.
				this.SourceId = this.ReadRowInt(row,++this.Idx);
				base.LoadFromDataRow (row);
			}
		}
		/// <summary>
		/// Loads the object from an Xml Node.
		/// </summary>
		/// <param name="oNode">Xml Node.</param>
		protected override void LoadFromXml(XmlElement oNode)
		{
			// Uses the attribute name "testResultId"; the transition and logic-out classes read
			// "testResultsId" instead.
			this._testResultId = ReadXmlInt(oNode,"testResultId");
			this.SourceId = this.ReadXmlInt(oNode,"sourceId");
			base.LoadFromXml (oNode);
		}
		#endregion
	}
}
