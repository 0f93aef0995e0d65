/*
 * Lets the user pick a macro-enabled Excel workbook and reads battery make and model rows from its
 * first worksheet into BatteryInfo objects. It returns them sorted by manufacturer, then by model.
 * It returns null when the dialog is cancelled. It returns an empty list when opening throws an
 * IOException or the sheet has no used rows. Sorting goes through the private comparer nested
 * below.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syncfusion.XlsIO;

using Obsaro.F6.Model;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.BELRAVEL
{
	public class BatteryMakeModelConfigImportHelper
	{
		public static List<BatteryInfo> ReadBatteryInfoFromExcelFile()
		{
			List<BatteryInfo> oBattList = new List<BatteryInfo>();

			string strFileName = null;
			using (OpenFileDialog oDlg = new OpenFileDialog())
			{
                oDlg.Title = "$Select Battery Configuration File";
				oDlg.Filter = "Excel files (*.xlsm)|*.xlsm";
				oDlg.AddExtension = true;
				oDlg.RestoreDirectory = true;
				oDlg.CheckFileExists = true;
				oDlg.Multiselect = false;

				if (System.Windows.Forms.DialogResult.OK != oDlg.ShowDialog())
				{
                    return null;
				}

				// The name is copied out before the dialog is disposed, so the workbook can be
				// opened after the using block ends.
				strFileName = oDlg.FileName;
			}

			using (ExcelEngine eng = new ExcelEngine())
			{
				IWorkbook oWkb = null;
				try
				{
					oWkb = eng.Excel.Workbooks.Open(strFileName, ExcelOpenType.Automatic);
				}
				catch (System.IO.IOException ex)
				{
					MessageBox.Show(ex.ToString(), "$Battery Configuration file reader", MessageBoxButtons.OK, MessageBoxIcon.Information);
					eng.Dispose();
					// Only IOException is caught here. The user sees the exception text, and the
					// caller gets an empty list rather than null.
					return oBattList;
				}

				IWorksheet oWks = oWkb.Worksheets[0];
                int nLastRow = oWks.UsedRange.LastRow;

                if (nLastRow < 1)
                {
                    MessageBox.Show("tbd: $no battery config data found", "$Battery Configuration file reader", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return oBattList;
                }

                // Reading starts at row 2, so row 1 is never read. A row is kept only when both
                // column 1 and column 2 hold text.
                for (int ndx = 2; ndx <= nLastRow; ndx++)
                {
                    if ((oWks.Range[ndx, 1].HasString) && (oWks.Range[ndx, 2].HasString))
                    {
                        string strManufacturer = oWks.Range[ndx, 1].Text;
                        string strModel = oWks.Range[ndx, 2].Text;
                        // Cells without a number fall back to defaults: 2.0 per-cell voltage, 1
                        // cell per jar, 2.13 minimum, 2.35 maximum and 1 strap per cell.
                        double dPerCellVoltage = (oWks.Range[ndx, 3].HasNumber) ? oWks.Range[ndx, 3].Number : 2.0;
                        // The cast truncates, so 2.7 in the cell gives 2 cells per jar.
                        int nCellsPerJar = (oWks.Range[ndx, 4].HasNumber) ? (int)oWks.Range[ndx, 4].Number : 1;
                        // This is true unless column 5 reads COMBINED, ignoring case and
                        // surrounding spaces. For example, " combined " gives false, and an empty
                        // cell gives true.
                        bool bCellVoltage = (!(oWks.Range[ndx, 5].HasString) || !(oWks.Range[ndx, 5].Text.Trim().ToUpper().Equals("COMBINED")));
                        // Sealed and internal straps are set only when columns 6 and 7 hold X,
                        // ignoring case and spaces.
                        bool bSealed = (oWks.Range[ndx, 6].HasString) && (oWks.Range[ndx, 6].Text.Trim().ToUpper().Equals("X"));
                        bool bStraps = (oWks.Range[ndx, 7].HasString) && (oWks.Range[ndx, 7].Text.Trim().ToUpper().Equals("X"));
                        double dVMin = (oWks.Range[ndx, 8].HasNumber) ? oWks.Range[ndx, 8].Number : 2.13;
                        double dVMax = (oWks.Range[ndx, 9].HasNumber) ? oWks.Range[ndx, 9].Number : 2.35;
                        string strTechType = oWks.Range[ndx, 10].Text;
                        // The strap count comes from column 12, and column 11 is never read.
                        int nStrapsPerCell = (oWks.Range[ndx, 12].HasNumber) ? (int)oWks.Range[ndx, 12].Number : 1;

                        oBattList.Add(new BatteryInfo() { Manufacturer = strManufacturer, Model = strModel, PerCellVoltage = dPerCellVoltage, 
                            CellsPerJar = nCellsPerJar, CellVolts = bCellVoltage, Sealed = bSealed, InternalStraps = bStraps, 
                            MinVoltage = dVMin, MaxVoltage = dVMax, Technology = strTechType, StrapsPerCell = nStrapsPerCell});
                    }
                }
			}

            oBattList.Sort(new BatteryInfoSorter());
            return oBattList;
		}

        private class BatteryInfoSorter : IComparer<BatteryInfo>
        {
            #region IComparer<BatteryInfo> Members

            /// <summary>
            /// Manufacturer decides the order, and model breaks ties. Both use
            /// NaturalStringSorter.Compare.
            /// </summary>
            public int Compare(BatteryInfo o1, BatteryInfo o2)
            {
                int nRetVal = NaturalStringSorter.Compare(o1.Manufacturer, o2.Manufacturer);
                if (nRetVal != 0)
                    return nRetVal;

                return NaturalStringSorter.Compare(o1.Model, o2.Model);
            }
            #endregion
        }
	}
}
