/*
 * Encodes an Image in the given format into a byte array through an in-memory stream.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Obsaro.Reporting.Services.Extensions
{
    static internal class ImageExtension
    {
        static internal byte[] ToByteArray(this Image image, ImageFormat format)
        {
            byte[] array;
            using (var ms = new MemoryStream())
            {
                image.Save(ms, format);

                array = new byte[ms.Length];
                // Saving leaves the stream at its end, so it is rewound for Read to copy from the
                // first byte.
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(array, 0, (int)ms.Length);
            }
            return array;
        }
    }
}
