/*
 * Builds one test record from a data row by reading columns in a fixed order, with the shared
 * index Idx stepping forward one column per field. When the row uses the version 4 layout, four
 * more columns for auto-run and enabled settings are read; otherwise fixed defaults fill those
 * fields. After loading, both formulas are cut down to begin at their first "=" sign, and the raw
 * type byte is turned into a test-type enum by GetTestType.
 */
using System;
using System.Data;
using Obsaro.Util;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
	/// <summary>
	/// Represents the f6 test data from the F6T-F6T/F6 version 5 database.
	/// </summary>
	public class F6tTestData : TestData
	{
		/// <summary>
		/// Decides how many columns LoadFromDataRow consumes; the row constructor sets it before
		/// loading.
		/// </summary>
		private bool m_bIsF6TesTVer4 = true;

		#region constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public F6tTestData()
		{
			this.SetLegacyDBType(Obsaro.ProTesT.Common.ELegacyDb.F6T);
			this.IsResultData = false;
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="row">A Row of data from a Recordset.</param>
		public F6tTestData(DataRow row,bool bIsF6TesTVer4):
			this()
		{
			// Must be assigned before LoadFromDataRow, because the load reads this flag to choose
			// the column layout.
			m_bIsF6TesTVer4 = bIsF6TesTVer4;
			this.LoadFromDataRow(row);
		}
		#endregion

		#region overrides
		/// <summary>
		/// Overriden LoadFromDataRow - Loads the object from the recordeset.
		/// </summary>
		/// <param name="row">A Row from a Recordset.</param>
		public override void LoadFromDataRow(DataRow row)
		{
			if (row!=null)
			{
				int comma=-1;
				this.Idx = 0;
				// Field order here must match the column order of the source row; adding or moving
				// a read shifts every later column by one.
				this.TestId = this.ReadRowInt(row,this.Idx);
				this.TestPlanId = this.ReadRowInt(row,++this.Idx);
				this.OrderNumber = this.ReadRowDouble(row,++this.Idx);
				this.Name = this.ReadRowString(row, ++this.Idx);
				this.TestType = this.GetTestType(this.ReadRowByte(row, ++this.Idx));
				this.Comments = this.ReadRowString(row, ++this.Idx);
				this.TimeStamp = this.ReadRowDateTime(row, ++this.Idx);
				this.Eval = this.ReadRowString(row, ++this.Idx);
				this.LastTested = F6tHelper.ConvertStringDateTimeToDateTime(this.ReadRowString(row, ++this.Idx));
				this.LastTestPoint = F6tHelper.ConvertStringDateTimeToDateTime(this.ReadRowString(row, ++this.Idx));
				this.UserName = this.ReadOrReplaceRowString(row, ++this.Idx, DefaultUserName, true);
				this.EditedBy = this.ReadRowString(row, ++this.Idx);
				// When the flag is false no columns are consumed, and the defaults become AutoRun
				// 0, Enabled 1 and empty formulas.
				AutoRun = m_bIsF6TesTVer4 ? ReadRowInt(row, ++this.Idx) : 0;
				AutoRunFormula = m_bIsF6TesTVer4 ? ReadRowString(row, ++this.Idx) : string.Empty;
				Enabled = m_bIsF6TesTVer4 ? ReadRowInt(row, ++this.Idx) : 1;
				EnabledFormula = m_bIsF6TesTVer4 ? ReadRowString(row, ++this.Idx) : string.Empty;
				if (AutoRunFormula != "")
				{
					// The "=" is kept in the result: for example "X=5" gives index 1, so the
					// formula becomes "=5". A formula without "=" becomes empty.
					comma = AutoRunFormula.IndexOf("=");
					this.AutoRunFormula = comma==-1 ? string.Empty : AutoRunFormula.Substring(comma);
				}
				comma = -1;
				if (EnabledFormula != "")
				{
					comma = EnabledFormula.IndexOf("=");
					this.EnabledFormula = comma==-1 ? string.Empty : EnabledFormula.Substring(comma);
				}
			}
		}
		#endregion

		#region private methods
		/// <summary>
		/// Gets the test type.
		/// </summary>
		/// <param name="testType">Type of test by number - F6T</param>
		/// <returns>Test type by enum.</returns>
		private EF6tTestType GetTestType(byte testType)
		{
		
			// Codes 3, 4 and 13 all map to VFChar; any code not listed yields None rather than an
			// error.
			switch(testType)
			{
				case 0:
					return EF6tTestType.ZTime;
				case 1:
					return EF6tTestType.ZChar;
				case 2:
					return EF6tTestType.IChar;
				case 5:
					return EF6tTestType.DiffChar;
				case 6:
					return EF6tTestType.ZMTA;
				case 7:
					return EF6tTestType.Ramp;
				case 8:
					return EF6tTestType.Directional;
				case 9:
					return EF6tTestType.Ssimul;
				case 10:
					return EF6tTestType.Notebook;
				case 11:
					return EF6tTestType.VpHzRamp;
				case 12:
					return EF6tTestType.Extern;
				case 3:
				case 4:
				case 13:
					return EF6tTestType.VFChar;
				case 14:
					return EF6tTestType.Synch;
				case 15:
					return EF6tTestType.Wavesim;
				case 16:
					return EF6tTestType.DiffTime;
				default:
					return EF6tTestType.None;
			}
		}
		#endregion
	}
}
