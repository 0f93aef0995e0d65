using System.Drawing;
using System.Reflection;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Pdf.UI.shared;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Xunit;

namespace Obsaro.Tests.Pdf
{
    public class PdfFieldsDialogTests
    {
        [Fact]
        public void TextItemsGetNoRowAndEachRowShowsTheRatingOfItsOwnItem()
        {
            PdfStep oStep = new PdfStep();
            oStep.AddItem(new DataEntryItem { Label = "Volts", DataType = EDataEntryData.Double, RatingPrompt = EDataEntryRatingPrompt.Manual });
            oStep.AddItem(new DataEntryItem { Label = "Note", DataType = EDataEntryData.Text });
            oStep.AddItem(new DataEntryItem { Label = "Ok", DataType = EDataEntryData.Checkbox, RatingPrompt = EDataEntryRatingPrompt.Manual });
            ResultInfoPdfStep oResult = new ResultInfoPdfStep { PassFail = EPassFail.Fail };
            foreach (EPassFail eRating in new[] { EPassFail.Pass, EPassFail.Warning, EPassFail.Fail })
                oResult.ResultItems.Add(new DataEntryResultItem { Rating = eRating });
            TestRun oRun = new TestRun();
            oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = oResult });
            oStep.TestRuns.Add(oRun);

            using (PdfFieldsDialog oDialog = new PdfFieldsDialog { PdfStep = oStep, StartPosition = System.Windows.Forms.FormStartPosition.Manual, Location = new Point(0, 0) })
            {
                oDialog.Initalize();
                oDialog.Show();
                UiHost.Shot("pdf-fields-dialog");
                BoundGrid oGrid = (BoundGrid)typeof(PdfFieldsDialog).GetField("gridRuntime", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oDialog);

                // Two field rows, a spacer and the overall rating below the two header rows.
                Assert.Equal(6, oGrid.RowCount);
                Assert.Equal("Volts", oGrid[3, 2].Text);
                Assert.Equal("Ok", oGrid[4, 2].Text);
                Assert.Equal("Pass", oGrid[3, 4].Text);
                Assert.Equal("Fail", oGrid[4, 4].Text);
            }
        }
    }
}
