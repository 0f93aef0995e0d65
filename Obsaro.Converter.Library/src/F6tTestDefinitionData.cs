using System;
using System.Data;

using Obsaro.Util;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;


namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents a F6t Test.
	/// </summary>
	public class F6tTestDefinitionData : TestDataBase
	{
		#region constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">A row of data from a ADODB Recordset.</param>
		public F6tTestDefinitionData(DataRow row, OdbcDb odbcDb,bool bIsF6TesTVer4)
		{
			this.LoadFromDataRow(row, odbcDb, bIsF6TesTVer4);
		}
		#endregion

		#region properities
		/// <summary>
		/// Gets/Sets the TestId.
		/// </summary>
		public int TestId
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the F6TestDefinitionId.
		/// </summary>
		public int TestDefinitionId
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the FunctionId.
		/// </summary>
		public int RelayFuntionId
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets HardwareId.
		/// </summary>
		public int HardwareId
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the F6 Options.
		/// </summary>
		public int F6Options
		{
			get;set;
		}

		/// <summary>
		/// Gets/Sets the F6 CPUID.
		/// </summary>
		public int F6CPUID
		{
			get;set;
		}

		/// <summary>
		/// Gets/Sets the number of conventional sources.
		/// </summary>
		public int NoOfConvetionalSources
		{
			get;set;
		}

		/// <summary>
		/// Gets/Sets the number or SV sets.
		/// </summary>
		public int NoOfSVSets
		{
			get;set;
		}

		/// <summary>
		/// Gets/Sets the TestName.
		/// </summary>
		public string TestDefName
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the Description.
		/// </summary>
		public string Description
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the CreatedBY.
		/// </summary>
		public string CreatedBY
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the TestedBY.
		/// </summary>
		public string TestedBY
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the EditedBY.
		/// </summary>
		public string EditedBy
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the F6FirmwareVer.
		/// </summary>
		public string F6FirmwareVer
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the F6ModelNo.
		/// </summary>
		public string F6ModelNo
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the FunctionName.
		/// </summary>
		public string FunctionName
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the Timestamp.
		/// </summary>
		public DateTime TimeStamp
		{
			get;set;
		}

		/// <summary>
		/// Gets/Sets the LastTested.
		/// </summary>
		public DateTime LastTested
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets LastEdited.
		/// </summary>
		public DateTime LastEdited
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets Status.
		/// </summary>
		public bool Status
		{
			get;set;
		}

		/// <summary>
		/// Gets/Sets DisplayValuesInPrimary.
		/// </summary>
		public bool DisplyValuesInPrimary
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets ForceTransient.
		/// </summary>
		public bool ForceTransient
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the Voltage Transformer Ratio.
		/// </summary>
		public double VTR
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the Current Transformer Ratio.
		/// </summary>
		public double CTR
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets effective Voltage Transformer Ratio.
		/// </summary>
		public double EffectiveVTR
		{
			get;set;
		} = 1.0;

		/// <summary>
		/// Gets/Sets effective Current Transformer Ratio.
		/// </summary>
		public double EffectiveCTR
		{
			get;set;
		} = 1.0;

		/// <summary>
		/// Gets/Sets effective Transformer Ratio.
		/// </summary>
		public double EffectiveTR
		{
			get;set;
		} = 1.0;
		/// <summary>
		/// Gets/Sets The Relay Function VT Primary.
		/// </summary>
		public double VTPrimary
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets The Relay Function VT Secondary.
		/// </summary>
		public double VTSecondary
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets The Relay Function CT Primary.
		/// </summary>
		public double CTPrimary
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets The Relay Function Ct Secondary.
		/// </summary>
		public double CTSecondary
		{
			get;set;
		}
		
		
		/// <summary>
		/// Gets/Sets the FunctionType.
		/// </summary>
		public EFunctionType FunctionType
		{
			get;set;
		}
		/// <summary>
		/// Gets/sets the ErrorType.
		/// </summary>
		public ETolerance ErrorType
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the RelayType.
		/// </summary>
		public EPhases RelayType
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the Instrument Bank Size.
		/// </summary>
		public int InstrumentBankSize
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the Instrument is 6300.
		/// </summary>
		public bool InstrumentIs6300
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets whether the current is a SV Source.
		/// </summary>
		public bool IsSVSource
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets whether the current is used by a SV Source.
		/// </summary>
		public bool IsSVSourceUsed
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets error message.
		/// </summary>
		public bool NoError
		{
			get;set;
		}
		/// <summary>
		/// GDets/Sets evaluation message.
		/// </summary>
		public bool NoEval
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets whether the report is including
		/// the users comments.
		/// </summary>
		public bool IncludeOrgComment
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets whether the report is including
		/// the oprogramm/original comments.
		/// </summary>
		public bool IncludeUserComment
		{
			get;set;
		}

		/// <summary>
		/// Gets/Sets the Differnetial
		/// Secondary Winding Current.
		/// </summary>
		public double DiffSecWindingCurrent
		{
			get;set;
		}
		/// <summary>
		/// Gets/Sets the Differential
		/// Primary Winding Current.
		/// </summary>
		public double DiffPriWindingCurrent
		{
			get;set;
		}
		#endregion
		#region public methods
		/// <summary>
		/// Loads the object from the recordset.
		/// </summary>
		/// <param name="row">A DataRow from a Recordset.</param>
		public void LoadFromDataRow(DataRow row, OdbcDb odbcDb, bool bIsF6TesTVer4)
		{
			if(row!=null)
			{
				// Columns are read by fixed position and not in order; 8, 9, 12, 16, 17 and 23 to
				// 26 are skipped.
				this.TestDefinitionId = this.ReadRowInt(row, 0);
				this.TestId = this.ReadRowInt(row, 1);
				this.RelayFuntionId = this.ReadRowInt(row,2);
				this.TestDefName = this.ReadRowString(row, 3);
				this.Description = this.ReadRowString(row, 4);
				this.TimeStamp = this.ReadRowDateTime(row, 5);
				this.Status = this.ReadRowBoolean(row, 6);
				this.HardwareId = this.ReadRowInt(row, 7);
				this.NoError = this.ReadRowBoolean(row, 10);
				this.NoEval = this.ReadRowBoolean(row, 14);
				this.DisplyValuesInPrimary = this.ReadRowBoolean(row, 13);
				this.ForceTransient = this.ReadRowBoolean(row, 15);
				this.TestedBY = this.ReadRowString(row, 18);
				this.LastEdited = F6tHelper.ConvertStringDateTimeToDateTime(this.ReadRowString(row, 20));
				this.EditedBy = this.ReadRowString(row, 21);
				this.CreatedBY = this.ReadRowString(row, 22);
				// Only a stored 1 means absolute tolerance; every other value, including 0, falls
				// back to percent.
				this.ErrorType = (this.ReadRowByte(row, 11)==1) ? ETolerance.Absolute : ETolerance.Percent;
				// An empty last-tested column falls back to the Test table, so LastTested keeps
				// its default if that lookup finds no row.
				if (this.ReadRowString(row, 19) == String.Empty)
				{
					this.GetLastTestedDate(this.TestId,odbcDb);
				}
				else
				{
					this.LastTested = F6tHelper.ConvertStringDateTimeToDateTime(this.ReadRowString(row, 19));
				}
				// Column 27 holds single-character flags: the first sets IncludeOrgComment, the
				// optional second sets IncludeUserComment, and each is true only when its digit
				// parses to 1.
				if(this.ReadRowString(row,27) != String.Empty)
				{
					this.IncludeOrgComment = RelayTemplateManager.ToInt(this.ReadRowString(row,27).Substring(0,1)) == 1;
					if(this.ReadRowString(row,27).Length > 1)
					{
						this.IncludeUserComment = RelayTemplateManager.ToInt(this.ReadRowString(row,27).Substring(1,1)) == 1;
					}
				}
				// Function type and the VT/CT primary and secondary values must be loaded before
				// the effective ratios below are computed.
				this.GetFunctionNameAndType(this.RelayFuntionId, odbcDb,bIsF6TesTVer4);
				this.GetWindingCurrent(this.RelayFuntionId, odbcDb);
				this.LoadHardwareFromDb(this.HardwareId, odbcDb);
				// The effective ratios stay at their 1.0 defaults unless values are shown in
				// primary.
				if(this.DisplyValuesInPrimary)
				{
					// bPriSec is true when the function type is NOT PriSec; then ratios come from
					// the relay function's primary/secondary values, otherwise from VTR and CTR.
					bool bPriSec = this.FunctionType != EFunctionType.PriSec;
					// Example: VTPrimary 110000 and VTSecondary 110 give an effective VTR of 1000.
					// A zero secondary gives infinity or NaN rather than an exception.
					this.EffectiveVTR = bPriSec ? (this.VTPrimary/this.VTSecondary) : this.VTR;
					this.EffectiveCTR = bPriSec ? (this.CTPrimary/this.CTSecondary) : this.CTR;
					// Combined ratio is VT ratio over CT ratio. Example: VT 1000 with CT 600/5 =
					// 120 gives 1000/120 ≈ 8.33.
					this.EffectiveTR = bPriSec ? ((this.VTPrimary*this.CTSecondary)/(this.VTSecondary*this.CTPrimary)) : (this.VTR/this.CTR);
				}
			}
		}
		#endregion

		#region private methods
		/// <summary>
		/// Loads the F6 Hardware from the database.
		/// </summary>
		/// <param name="hardwareId">Hardware Id.</param>
		/// <param name="odbcDb">db connection</param>
		private void LoadHardwareFromDb(int hardwareId, OdbcDb odbcDb)
		{
			DataSet testSet = null;
			try
			{
				string testSql = ConverterHelper.BuildFormattedString("SELECT * FROM F6XHardware WHERE F6XHardware_Id = {0}", hardwareId);
				testSet = odbcDb.ExecuteDataSet(testSql);
			}
			catch (ObsaroException dbEx)
			{
				throw (dbEx);
			}

			// A missing table or an empty result leaves the hardware properties unchanged, with no
			// error.
			if (testSet != null)
			{
				DataTable testTable = testSet.Tables[0];
				if (testTable != null && testTable.Rows.Count> 0)
				{
					ReadHardwareFromDataRow(testTable.Rows[0]);
				}
			}
		}

		/// <summary>
		/// Reads the hardware data from a data row.
		/// </summary>
		/// <param name="row"></param>
		private void ReadHardwareFromDataRow(DataRow row)
		{
			this.F6FirmwareVer = this.ReadRowString(row, 1);
			this.F6Options = this.ReadRowInt(row, 2);
			this.F6CPUID = this.ReadRowInt(row, 3);
			this.F6ModelNo = this.ReadRowString(row, 4);
			// An empty model number and "F6300" are both stored as "F6150".
			if (F6ModelNo == string.Empty || F6ModelNo == "F6300")
			{
				F6ModelNo = "F6150";
			}
			else if (StringHelper.IsInvariantNumeric(F6ModelNo))
			{
				// Some databases keep the model as a number; only these two values are mapped, and
				// any other numeric value is kept as text.
				if (System.Convert.ToInt32(F6ModelNo) == 1175979520)
				{
					F6ModelNo = "F6150";
				}
				else if (System.Convert.ToInt32(F6ModelNo) == 1175979598)
				{
					F6ModelNo = "F6150A";
				}
			}
		}
		/// <summary>
		/// Retreives the Function name and type for the relay function.
		/// </summary>
		/// <param name="funtionId">Function Id.</param>
		private void GetFunctionNameAndType(int funtionId, OdbcDb odbcDb,bool bIsF6TesTVer4)
		{
			DataSet testSet = null;
			string testSql = string.Empty;

			try
			{
				// Older databases have no VT/CT columns, so only three columns are selected and
				// the transformer values default to 1.0.
				if (bIsF6TesTVer4)
				{
					testSql = ConverterHelper.BuildFormattedString("SELECT Function_Name,Function_Type,Relay_Type,VT_Primary,VT_Secondary,CT_Primary,CT_Secondary FROM Relay_Functions WHERE Relay_Fn_ID = {0}", funtionId);
				}
				else
				{
					testSql = ConverterHelper.BuildFormattedString("SELECT Function_Name,Function_Type,Relay_Type FROM Relay_Functions WHERE Relay_Fn_ID = {0}", funtionId);
				}
				testSet = odbcDb.ExecuteDataSet(testSql);
			}
			catch (ObsaroException dbEx)
			{
				throw (dbEx);
			}
			if (testSet != null)
			{
				DataTable testTable = testSet.Tables[0];
				if (testTable != null && testTable.Rows.Count > 0)
				{
					this.FunctionName = this.ReadRowString(testTable.Rows[0], 0);
					this.FunctionType = F6tHelper.GetRelayFunctionType(this.ReadRowByte(testTable.Rows[0], 1));
					// A stored relay type of 0 means wye; any other value is treated as delta.
					this.RelayType = (this.ReadRowByte(testTable.Rows[0], 2) == 0) ? EPhases.ThreePhaseWye : EPhases.ThreePhaseDelta;
					this.VTPrimary = bIsF6TesTVer4 ? this.ReadRowDouble(testTable.Rows[0], 3) : 1.0;
					this.VTSecondary = bIsF6TesTVer4 ? this.ReadRowDouble(testTable.Rows[0], 4) : 1.0;
					this.CTPrimary = bIsF6TesTVer4 ? this.ReadRowDouble(testTable.Rows[0], 5) : 1.0;
					this.CTSecondary = bIsF6TesTVer4 ? this.ReadRowDouble(testTable.Rows[0], 6) : 1.0;
				}
			}
		}
		/// <summary>
		/// Retreives the winding currents for the test.
		/// </summary>
		/// <param name="funtionId">The test function id.</param>
		private void GetWindingCurrent(int funtionId, OdbcDb odbcDb)
		{
			DataSet testSet = null;
			try
			{
				string testSql = ConverterHelper.BuildFormattedString("SELECT NomCurrent,CTCurrentPrimary FROM RelayCompSetting WHERE Relay_Fn_ID = {0}", funtionId);
				testSet = odbcDb.ExecuteDataSet(testSql);
			}
			catch (ObsaroException dbEx)
			{
				throw (dbEx);
			}
			if (testSet != null)
			{
				DataTable testTable = testSet.Tables[0];
				if (testTable != null && testTable.Rows.Count > 0)
				{
					// Only the first matching RelayCompSetting row is used; NomCurrent becomes the
					// secondary and CTCurrentPrimary the primary winding current.
					DiffSecWindingCurrent = ReadRowDouble(testTable.Rows[0], 0);
					DiffPriWindingCurrent = ReadRowDouble(testTable.Rows[0], 1);
				}
			}
		}
		/// <summary>
		/// Retreives the last tested date from the test table.
		/// </summary>
		/// <param name="iTestId">The test id.</param>
		/// <param name="odbcDb">db connection</param>
		private void GetLastTestedDate(int iTestId, OdbcDb odbcDb)
		{
			DataSet testSet = null;
			try
			{
				string testSql = ConverterHelper.BuildFormattedString("SELECT Last_Tested FROM Test WHERE Test_Id = {0}", iTestId);
				testSet = odbcDb.ExecuteDataSet(testSql);
			}
			catch (ObsaroException dbEx)
			{
				throw (dbEx);
			}
			if (testSet != null)
			{
				DataTable testTable = testSet.Tables[0];
				if (testTable != null && testTable.Rows.Count > 0)
				{
					this.LastTested = F6tHelper.ConvertStringDateTimeToDateTime(this.ReadRowString(testTable.Rows[0], 0));
				}
			}
		}
		#endregion
	}
}
