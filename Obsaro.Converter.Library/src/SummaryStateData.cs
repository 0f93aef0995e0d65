using System;
using System.Data;
using System.Xml;

using Obsaro.Util;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents a state.
	/// </summary>
	public class SummaryStateData: StateDataBase
	{
		/// <summary>
		/// Stays Int32.MinValue when no row is given.
		/// </summary>
		private int _testResultId = Int32.MinValue;

		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="row">A row of data.</param>
		public SummaryStateData(DataRow row, int testResultId, OdbcDb odbcDb)
		{
			this.LoadFromDataRow(row,testResultId,odbcDb);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oNode"></param>
		public SummaryStateData(XmlElement oNode)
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
		
		#region private
		/// <summary>
		/// Loads the object from a row of data.
		/// </summary>
		/// <param name="row">Row of date.</param>
		private void LoadFromDataRow(DataRow row, int testResultId, OdbcDb odbcDb)
		{
			if (row != null)
			{
				this._testResultId = this.ReadRowInt(row, 0);
				this.StateId = this.ReadRowInt(row,1);
				// A null or missing length reads as 0.
				this.FileNameLength = this.ReadRowIntSetZero(row,2);
			}
			// A length above 200 selects the chunked query with (length/200)+1 chunks;
			// every other length uses the single-row query.
			if (this.FileNameLength > 200)
			{
				this.FileNameCount = (this.FileNameLength /200)+1;
			}
			else
			{
				this.FileNameCount = 1;
			}
			// Runs even when the row is null; StateId then keeps its previous value.
			this.SetSqlStatement();

			if (this.SqlStatement.Length >0)
			{
				DataSet testSet = null;
				// The testResultId argument, not the one read from the row, fills {0} in the
				// query.
				string testSql = ConverterHelper.BuildFormattedString(this.SqlStatement, testResultId,this.StateId);
				testSet = odbcDb.ExecuteDataSet(testSql);

				if (testSet != null)
				{
					DataTable testTable = testSet.Tables[0];
					if (testTable != null && testTable.Rows.Count> 0)
					{
						// The re-read row replaces the ids taken from the first row and fills in
						// the full state.
						this.ReadFromDataRow(testTable.Rows[0]);
					}
				}
			}
		}
		/// <summary>
		/// Builds the object from an Xml Node.
		/// </summary>
		/// <param name="oNode">Xml Node.</param>
		private void LoadFromXml(XmlElement oNode)
		{
			this._testResultId = this.ReadXmlInt(oNode,"testResultId");
			this.StateId = this.ReadXmlInt(oNode,"stateId");
			this.ReadFromXml(oNode);
		}

		/// <summary>
		/// Sets the Sql String for the state summary query.
		/// </summary>
		private void SetSqlStatement()
		{
            if (FileNameCount == 1)
            {
                this.SqlStatement = "select * from ProTesT.State_Summary where test_Result_id = {0} and state_id = {1}";
            }
            else
            {
                SqlStatement =  "select test_result_id, state_id, order_number, label, ";
                string subFileNameExpression = string.Empty;

                // The file name is selected in FileNameCount substring pieces, because this path
                // is taken only for long names.
                subFileNameExpression = ConverterHelper.GetSubStringExpression(this.FileNameCount, "Filename");
                this.SqlStatement += subFileNameExpression;
                this.SqlStatement += "alternate_frequency, system_frequency, ";

                SqlStatement += "sense_operation, sense_source, time_constant ";
                SqlStatement += "from ProTesT.State_Summary ";
                SqlStatement += "where test_result_id = {0} and state_id = {1} order by order_number";
            }
		}
		#endregion

		#region overridden methods
		/// <summary>
		/// Overridden Base Method - Reads the object from a DataRow.
		/// </summary>
		/// <param name="row">DataRow.</param>
		protected override void ReadFromDataRow(DataRow row)
		{
			if (row != null)
			{
				this.Idx=0;
				this._testResultId = this.ReadRowInt(row,this.Idx);
				this.StateId = this.ReadRowInt(row,++this.Idx);
				base.ReadFromDataRow (row);
			}
		}
		/// <summary>
		/// Overriden Base Method - Loads the object from an Xml Element Node.
		/// </summary>
		/// <param name="oNode">Xml Element Node.</param>
		protected override void ReadFromXml(XmlElement oNode)
		{
			this._testResultId = this.ReadXmlInt(oNode,"testResultId");
			this.StateId = this.ReadXmlInt(oNode,"stateId");
			base.ReadFromXml (oNode);
		}
		#endregion
	}
}
