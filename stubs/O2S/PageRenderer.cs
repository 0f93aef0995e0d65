// Part of the O2S PDFView4NET stand-in: draws the pages of a PDF file into bitmaps through PDFium
// (Docnet.Core), without their annotations (the page view draws the form fields itself).
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Docnet.Core.Readers;

namespace O2S.Components.PDFView4NET
{
    internal static class PageRenderer
    {
        /// <summary>The page at dScale pixels per point, on a transparent background.</summary>
        public static Bitmap Render(byte[] aFile, int iPage, double dScale)
        {
            using (IDocReader oReader = DocLib.Instance.GetDocReader(aFile, new PageDimensions(dScale)))
            using (IPageReader oPage = oReader.GetPageReader(iPage))
            {
                int iWidth = oPage.GetPageWidth(), iHeight = oPage.GetPageHeight();
                byte[] aPixels = oPage.GetImage();
                Bitmap oBitmap = new Bitmap(iWidth, iHeight, PixelFormat.Format32bppArgb);
                BitmapData oData = oBitmap.LockBits(new Rectangle(0, 0, iWidth, iHeight), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < iHeight; y++)
                    Marshal.Copy(aPixels, y * iWidth * 4, oData.Scan0 + y * oData.Stride, iWidth * 4);
                oBitmap.UnlockBits(oData);
                return oBitmap;
            }
        }
    }
}
