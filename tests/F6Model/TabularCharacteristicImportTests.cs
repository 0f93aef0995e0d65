using System.IO;
using Obsaro.F6.Model;
using Syncfusion.XlsIO;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class TabularCharacteristicImportTests
    {
        [Fact]
        public void ATableOfTimesReadsTimeDialsAcrossAndTapsDown()
        {
            string sPath = WriteSheet(new[,] { { "", "1", "2" }, { "1", "1.1", "2.1" }, { "3", "1.3", "2.3" } });
            TableTimeCharacteristic oChar = new TableTimeCharacteristic();
            TabularCharacteristicExcelImportHelper.EError eError;
            string sError;

            Assert.True(TabularCharacteristicExcelImportHelper.ImportExcelFile(sPath, oChar, out eError, out sError));
            Assert.Equal(new[] { 1.0, 2.0 }, oChar.TimeDialValues);
            Assert.Equal(new[] { 1.0, 3.0 }, new[] { oChar.Rows[0].TapValue, oChar.Rows[1].TapValue });
            Assert.Equal(new[] { 1.3, 2.3 }, oChar.Rows[1].Values);
        }

        [Fact]
        public void ATableWithTextInACellIsRefusedAndTheCharacteristicKept()
        {
            string sPath = WriteSheet(new[,] { { "", "1", "2" }, { "1", "1.1", "slow" } });
            TableTimeCharacteristic oChar = new TableTimeCharacteristic();
            oChar.TimeDialValues.Add(5);
            TabularCharacteristicExcelImportHelper.EError eError;
            string sError;

            Assert.False(TabularCharacteristicExcelImportHelper.ImportExcelFile(sPath, oChar, out eError, out sError));
            Assert.Equal(TabularCharacteristicExcelImportHelper.EError.ExcelFormat, eError);
            Assert.Contains("slow", sError);
            Assert.Equal(new[] { 5.0 }, oChar.TimeDialValues);
        }

        [Fact]
        public void ARowAddedWithAZeroKeepsEachLaterTimeUnderItsOwnTimeDial()
        {
            TableTimeCharacteristic oChar = new TableTimeCharacteristic();
            oChar.TimeDialValues.AddRange(new[] { 1.0, 2.0, 3.0 });

            oChar.AddRow(2, 0.5, 0, 0.3);

            Assert.Equal(0.3, oChar.TimeValue(3, 2, null));
        }

        /// <summary>An .xls whose first sheet holds the cells (numbers as numbers, "" left empty).</summary>
        private static string WriteSheet(string[,] asCells)
        {
            string sPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            ExcelEngine oEngine = new ExcelEngine();
            IWorkbook oBook = oEngine.Excel.Workbooks.Create(1);
            for (int r = 0; r < asCells.GetLength(0); r++)
                for (int c = 0; c < asCells.GetLength(1); c++)
                {
                    double d;
                    if (double.TryParse(asCells[r, c], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                        oBook.Worksheets[0][r + 1, c + 1].Number = d;
                    else if (asCells[r, c].Length > 0)
                        oBook.Worksheets[0][r + 1, c + 1].Text = asCells[r, c];
                }
            oBook.SaveAs(sPath);
            return sPath;
        }
    }
}
