using System;
using System.Data;
using System.Xml;

using Obsaro.Util;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents a LogicOut data.
	/// </summary>
	public class SummaryLogicOutData : LogicOutDataBase
	{
		/// <summary>
		/// Int32.MinValue remains when no row is given.
		/// </summary>
		private int _testResultId = Int32.MinValue;

		#region constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public SummaryLogicOutData(DataRow row)
		{
			this.LoadFromDataRow(row);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oNode">Xml Element Node.</param>
		public SummaryLogicOutData(XmlElement oNode)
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
		/// Overriden LoadFromDataRow.
		/// </summary>
		/// <param name="row">Row of Data.</param>
		protected override void LoadFromDataRow(DataRow row)
		{
			if (row != null)
			{
				this.Idx = 0;
				// The base loader continues from Idx 0, which is the result id column.
				this._testResultId = this.ReadRowInt(row, this.Idx);
				
				base.LoadFromDataRow (row);
			}
		}
		/// <summary>
		/// Loads from Xml.
		/// </summary>
		/// <param name="oNode">Xml Element Node.</param>
		protected override void LoadFromXml(XmlElement oNode)
		{
			// Reads "testResultsId", the same attribute name that transitions use.
			this._testResultId = this.ReadXmlInt(oNode,"testResultsId");

			base.LoadFromXml (oNode);
		}
		#endregion
	}
}
