/*
 * Carries a test, an optional test run and the PNG bytes of its plot for a report. FillImageData
 * picks the renderer by the test's runtime type. Spreadsheet steps are drawn from an off-screen
 * grid. Transducer, harmonics and some generic response tests use the test's own result plot
 * enlarged threefold, and all other tests go through SignalPlotModelHelper. Each private renderer
 * catches any exception and returns null, so a failed render leaves Data empty instead of aborting
 * the report.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using Obsaro.Util;

namespace Obsaro.F6.Reporting.Services.Data
{
    public class ReportPlotInfo : TestDataBase
    {
        public int TestId { get; set; }
        public TestBase Test { get; set; }
        public Model.TestRun TestRun { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }

        public Byte[] Data { get; set; }

        public bool ShowRecordedResults { get; set; }

        /// <summary>
        /// Does nothing once Data is set, so bytes supplied by the caller or by an earlier render
        /// are kept. Because a failure leaves Data null, a later call tries again. The type checks
        /// run in order, so a test that matches an earlier branch never reaches a later one.
        /// </summary>
        public void FillImageData()
        {
            if (Data == null)
            {
                if (this.Test is SpreadsheetStep)
                {
                    Data = GetSpreadsheetPlot((SpreadsheetStep)this.Test, this.TestRun);
                }
                else if (Test is TransducerTestBase)
                {
                    Data = GetResultsPlot((WorksheetTestBase) this.Test, this.TestRun);
                }
                else if (this.Test is HarmonicsTest)
                {
                    Data = GetResultsPlot((HarmonicsTest)Test, TestRun);
                }
                else
                {
                    // A generic response test uses its result plot only when recorded results are
                    // not requested. With ShowRecordedResults true it falls through to the signal
                    // plot.
                    if (ShowRecordedResults == false && Test is GenericResponseTest)
                    {
                        Data = GetResultsPlot((WorksheetTestBase)this.Test, this.TestRun);
                    }
                    else
                    {       //SignalPlotModelHelper will take care of choosing if sense sources/results should be used depending on the data sources themselves
                        Data = SignalPlotModelHelper.GetPlotImageAsBytes(this.Test, this.TestRun, ShowRecordedResults);
                    }

                }
            }
        }   
     
        /// <summary>
        /// Returns null when the test has no result plot or anything throws. The using blocks
        /// dispose both the source image and the resized image after encoding.
        /// </summary>
        private byte[] GetResultsPlot(WorksheetTestBase oOuterTest, Model.TestRun oTestRun)
        {
            try
            {
                using (Image image = oOuterTest.GetResultPlot(oTestRun))
                {
                    if (image != null)
                    {
                        // scale the image up so it looks better
                        int factor = 3;
                        // With factor 3, a 200 by 150 plot becomes 600 by 450 before PNG encoding.
                        using (Image sizedImage = ImageHelper.ResizeImage(image, image.Width*factor, image.Height*factor))
                        return ImageHelper.ToByteArray(sizedImage, ImageFormat.Png);
                    }
                }
                return null;
            }
            catch (Exception)
            {                
                return null;
            }
        }


        /// <summary>
        /// Applies the same threefold resize and PNG encoding as the worksheet overload, for
        /// harmonics tests.
        /// </summary>
        private byte[] GetResultsPlot(HarmonicsTest oOuterTest, Model.TestRun oTestRun)
        {
            try
            {
                using (Image image = oOuterTest.GetResultPlot(oTestRun))
                {
                    if (image != null)
                    {
                        // scale the image up so it looks better
                        int factor = 3;
                        using (Image sizedImage = ImageHelper.ResizeImage(image, image.Width * factor, image.Height * factor))
                            return ImageHelper.ToByteArray(sizedImage, ImageFormat.Png);
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }



        private byte[] GetSpreadsheetPlot(SpreadsheetStep Test, Model.TestRun oTestRun)
        { 
            try
            {
                // REF:
                // http://www.syncfusion.com/kb/5997/How_can_i_archive_GridGroupingControl_to_image_without_Showing_it_to_user_in_windows_forms
                // Adopted from GlobalLoadDirectorView.GetImage
                using (StyledGrid grid = new StyledGrid())
                {
                    // Without a test run the grid shows the step's own data. With one it shows the
                    // first test point's recorded spreadsheet result.
                    if (oTestRun == null)
                    {
                        grid.Model.Data = Test.GridData;
                    }
                    else
                    {
                        // An empty TestPointResults list, or a primary result of another type,
                        // throws here, and the catch turns that into a null return.
                        var result = (ResultInfoSpreadsheetStep) oTestRun.TestPointResults[0].PrimaryResult;
                        grid.Model.Data = result.GridData;
                    }

                    using (Image image = GridImageHelper.GetGridImage(grid))
                    {
                        if (image != null)
                            return ImageHelper.ToByteArray(image, ImageFormat.Png);
                    }
                }
                return null;
            }
            catch (Exception)
            {               
                return null;
            }
        }
    }
}
