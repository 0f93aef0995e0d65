using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;


namespace Obsaro.Util
{
  public class ImageHelper
  {
    public static byte[] ToByteArray(System.Drawing.Image image,
               System.Drawing.Imaging.ImageFormat format)
    {
      byte[] byteArrayOut;
      using (MemoryStream oStream = new System.IO.MemoryStream())
      {
        image.Save(oStream, format);

        byteArrayOut = new byte[oStream.Length];
        oStream.Seek(0, System.IO.SeekOrigin.Begin);
        oStream.Read(byteArrayOut, 0, (int)oStream.Length);
      }
      return byteArrayOut;
    }

    /// <summary>
    /// Draws the plot as it shows into a new bitmap for a report; null when the plot has no size.
    /// iParts holds the PlotSummaryStyle parts the report wants, which the plot shows.
    /// </summary>
    public static Image GetPlotImageForReport(System.Windows.Forms.Control oPlot, int iParts)
    {
      if (oPlot == null || oPlot.Width <= 0 || oPlot.Height <= 0)
        return null;
      Bitmap oImage = new Bitmap(oPlot.Width, oPlot.Height);
      oPlot.DrawToBitmap(oImage, new Rectangle(0, 0, oPlot.Width, oPlot.Height));
      return oImage;
    }

    /// <summary>
    /// The whole plot for a report, as a bitmap whatever the format asked for.
    /// </summary>
    public static Image GetPlotImageForReport(System.Windows.Forms.Control oPlot, ImageFormat eFormat)
    {
      return GetPlotImageForReport(oPlot, (int)(PlotSummaryStyle.PlotArea | PlotSummaryStyle.Legend));
    }

    /// <summary>
    /// Resizes an image
    /// </summary>
    public static Bitmap ResizeImage(System.Drawing.Image image, int width, int height)
    {
      Rectangle rect = new Rectangle(0, 0, width, height);
      Bitmap oDest = new Bitmap(width, height);
      oDest.SetResolution(image.HorizontalResolution, image.VerticalResolution);
      using (Graphics graphics = Graphics.FromImage(oDest))
      {
        graphics.CompositingMode = CompositingMode.SourceCopy;
        graphics.CompositingQuality = CompositingQuality.HighQuality;
        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;


        using (ImageAttributes imageAttributes = new ImageAttributes())
        {
          imageAttributes.SetWrapMode(WrapMode.TileFlipXY);
          graphics.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel,
                                  imageAttributes);
        }
      }
      return oDest;
    }
    
    private static ImageCodecInfo GetEncoderInfo(String mimeType)
    {
      int iIndex;
      ImageCodecInfo[] encoders;
      encoders = ImageCodecInfo.GetImageEncoders();
      for (iIndex = 0; iIndex < encoders.Length; iIndex++)
      {
        if (encoders[iIndex].MimeType == mimeType)
          return encoders[iIndex];
      }
      return null;
    }
  }
}
