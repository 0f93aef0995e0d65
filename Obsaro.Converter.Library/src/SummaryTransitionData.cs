using System;
using System.Data;
using System.Xml;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents a Transient.
	/// </summary>
	public class SummaryTransitionData:TransitionDataBase
	{
		#region private fields
		/// <summary>
		/// Int32.MinValue remains when the row is null.
		/// </summary>
		private int _testResultId=Int32.MinValue;
		#endregion

		#region constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">A Row of data.</param>
		public SummaryTransitionData(DataRow row)
		{
			this.LoadFromDataRow(row);
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oNode">Xml Element.</param>
		public SummaryTransitionData(XmlElement oNode)
		{
			this.LoadFromXml(oNode);
		}
		#endregion

		#region public props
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
		protected override void LoadFromDataRow(DataRow row)
		{
			if (row != null)
			{
				this.Idx = 0;
				// The first column is the test result id; Idx stays at 0 so the base loader
				// continues from there.
				this._testResultId = this.ReadRowInt(row, this.Idx);
				base.LoadFromDataRow (row);
			}
		}
		/// <summary>
		/// Overriden LoadsFromXml.
		/// </summary>
		/// <param name="oNode">Xml Node.</param>
		protected override  void LoadFromXml(XmlElement oNode)
		{
			// The attribute name here is "testResultsId", with an "s", which differs from the
			// other summary classes.
			this._testResultId = this.ReadXmlInt(oNode,"testResultsId");
			base.LoadFromXml (oNode);
		}
		
		#endregion

	}
}
