using System;
using System.Data;
using System.Xml;

using Obsaro.Util;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents a ProTesT Summary Table Test.
	/// </summary>
	public class SummaryTestData : TestDataBase
	{
		private int _testResultId;
		private string _testPlanDescription = String.Empty;
		private string _testPlanOriginator = String.Empty;
		private string _testPlanRevision = String.Empty;

		#region constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">A row of data result from a SQLExecute on the Database.</param>
		public SummaryTestData(DataRow row)
		{
			this.IsResultData = true;
			this.LoadFromDataRow(row);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="oTestDataElement">Xml Node TestData or Result Node.</param>
		public SummaryTestData(XmlElement oTestDataElement)
		{
			this.XML = oTestDataElement;
			this.IsResultData = true;
			this.LoadFromXmlNode(oTestDataElement);
		}
		#endregion

		#region props
		/// <summary>
		/// Gets/Sets the Test_Result_id PK.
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

		/// <summary>
		/// Gets/Sets TestPlanDescription.
		/// </summary>
		public string TestPlanDescription
		{
			get 
			{
				return _testPlanDescription;
			}
			set 
			{
				_testPlanDescription = value;
			}
		}
	
		/// <summary>
		/// Gets/Sets TestPlanOriginator.
		/// </summary>
		public string TestPlanOriginator
		{
			get 
			{
				return _testPlanOriginator;
			}
			set 
			{
				_testPlanOriginator = value;
			}
		}
		
		/// <summary>
		/// Gets/Sets TestPlanRevision.
		/// </summary>
		public string TestPlanRevision
		{
			get 
			{
				return _testPlanRevision;
			}
			set 
			{
				_testPlanRevision = value;
			}
		}

		#endregion

		#region overriden methods
		/// <summary>
		/// Overridden LoadFromDataRow - Loads the object from the recordeset.
		/// </summary>
		/// <param name="row">A Row from a Recordset.</param>
		public override void LoadFromDataRow(DataRow row)
		{
			if (row != null)
			{
				this.Idx = 0;
				// The first seven columns are read here by position; Idx then points at the last
				// of them, and base.LoadFromDataRow continues from there.
				this._testResultId = this.ReadRowInt(row, this.Idx);
				this._testPlanDescription = this.ReadRowString(row, ++this.Idx);
				this._testPlanOriginator = this.ReadRowString(row, ++this.Idx);
				this._testPlanRevision = this.ReadRowString(row, ++this.Idx);
				this.Name = this.ReadRowString(row, ++this.Idx);
				this.MacroType = this.ReadRowString(row, ++this.Idx);
				this.Comments = this.ReadRowString(row, ++this.Idx);

				// Must run after the fields above, because the base reads from the shared Idx
				// position.
				base.LoadFromDataRow(row);
			}
		}
		
		/// <summary>
		/// Overriden LoadFromXmlNode.
		/// </summary>
		/// <param name="oElement">An Xml Element.</param>
		public override void LoadFromXmlNode(XmlElement oElement)
		{
			// Only the result id and comments come from here; all other fields are read by the
			// base loader.
			this._testResultId = this.ReadXmlInt(oElement,"testResultId");
			this.Comments = this.ReadXmlString(oElement,"resultComments");
			base.LoadFromXmlNode (oElement);
		}
		#endregion
	}
}
