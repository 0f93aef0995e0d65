/*
 * Draws a StyledGrid into a new bitmap at its exact size and returns the image for the caller to
 * own.
 */
using System.Drawing;

using Obsaro.UI.Grid;

namespace Obsaro.Util
{
    public class GridImageHelper
    {
        public static Image GetGridImage(StyledGrid oGrid)
        {
            int height = oGrid.ExactHeight;
            int width = oGrid.ExactWidth;
            
            // The bitmap is created outside the using block, so disposing the Graphics leaves the
            // returned image intact.
            Bitmap bitmap = new Bitmap(width, height);
            
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Rectangle oBounds = oGrid.GridBounds;
                // Moves the grid's bounds to the origin so that drawing lands inside the bitmap,
                // then puts the original bounds back.
                oGrid.GridBounds = new Rectangle(0, 0, width, height);
                oGrid.DrawGrid(graphics);
                oGrid.GridBounds = oBounds;
                return bitmap;
            }
        }
    }
}
