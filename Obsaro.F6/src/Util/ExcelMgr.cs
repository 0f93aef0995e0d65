using System;
using System.IO;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.XlsIO;

using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;

using AppStartup;

namespace Obsaro.Util
{
	/// <summary>
	/// Exports the report designers' grids, plots and notes into one workbook: a sheet per grid
	/// (its cells as shown), per plot (X and Y of each channel) and per note (its lines).
	/// </summary>
	public class ExcelMgr
	{
		private GridControl[] m_aoGrids;
		private Plot[] m_aoPlots;
		private RtfEditor[] m_aoNotes;

		public ExcelMgr(GridControl[] aoGrids, Plot[] aoPlots, RtfEditor[] aoNotes)
		{
			m_aoGrids = aoGrids ?? new GridControl[0];
			m_aoPlots = aoPlots ?? new Plot[0];
			m_aoNotes = aoNotes ?? new RtfEditor[0];
		}

		/// <summary>Asks where to save, starting from the given name, and writes the workbook there.</summary>
		public void Export(IWin32Window oOwner, string sName)
		{
			string sFileName = string.IsNullOrEmpty(sName) ? "Export" : Path.GetFileNameWithoutExtension(sName);
			using (SaveFileDialog oDialog = new SaveFileDialog())
			{
				oDialog.Filter = "Excel (*.xls)|*.xls";
				oDialog.DefaultExt = "xls";
				oDialog.FileName = sFileName + ".xls";
				if (oDialog.ShowDialog(oOwner) != DialogResult.OK)
					return;
				sFileName = oDialog.FileName;
			}

			try
			{
				Write(sFileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(oOwner, ex.Message, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void Write(string sFileName)
		{
			int icSheets = m_aoGrids.Length + m_aoPlots.Length + m_aoNotes.Length;
			using (ExcelEngine oEngine = new ExcelEngine())
			{
				IWorkbook oBook = oEngine.Excel.Workbooks.Create(icSheets);
				int ixSheet = 0;

				foreach (GridControl oGrid in m_aoGrids)
				{
					IWorksheet oSheet = oBook.Worksheets[ixSheet++];
					oSheet.Name = SheetName(oGrid.Name, "Grid", ixSheet);
					for (int ixRow = 0; ixRow <= oGrid.RowCount; ixRow++)
						for (int ixCol = 0; ixCol <= oGrid.ColCount; ixCol++)
						{
							string sText = oGrid[ixRow, ixCol].FormattedText;
							if (!string.IsNullOrEmpty(sText))
								oSheet[ixRow + 1, ixCol + 1].Text = sText;
						}
				}

				foreach (Plot oPlot in m_aoPlots)
				{
					IWorksheet oSheet = oBook.Worksheets[ixSheet++];
					oSheet.Name = SheetName(oPlot.Name, "Plot", ixSheet);
					int ixCol = 1;
					foreach (PlotChannelBase oChannel in oPlot.Channels)
					{
						oSheet[1, ixCol].Text = oChannel.TitleText + " X";
						oSheet[1, ixCol + 1].Text = oChannel.TitleText + " Y";
						for (int i = 0; i < oChannel.Count; i++)
						{
							PlotDataPoint oPoint = oChannel[i];
							if (oPoint.Empty || oPoint.Null)
								continue;
							oSheet[i + 2, ixCol].Number = oPoint.X;
							oSheet[i + 2, ixCol + 1].Number = oPoint.Y;
						}
						ixCol += 2;
					}
				}

				foreach (RtfEditor oNotes in m_aoNotes)
				{
					IWorksheet oSheet = oBook.Worksheets[ixSheet++];
					oSheet.Name = SheetName(oNotes.Name, "Notes", ixSheet);
					string[] asLines = oNotes.Lines;
					for (int i = 0; i < asLines.Length; i++)
						oSheet[i + 1, 1].Text = asLines[i];
				}

				oBook.SaveAs(sFileName);
				oBook.Close();
			}
		}

		/// <summary>Sheet names must be unique and at most 31 characters long.</summary>
		private static string SheetName(string sName, string sKind, int ixSheet)
		{
			string sResult = (string.IsNullOrEmpty(sName) ? sKind : sName) + " " + ixSheet;
			foreach (char c in new[] { ':', '\\', '/', '?', '*', '[', ']' })
				sResult = sResult.Replace(c, ' ');
			return sResult.Length > 31 ? sResult.Substring(sResult.Length - 31) : sResult;
		}
	}
}
