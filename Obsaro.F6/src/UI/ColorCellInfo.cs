/*
 * Bundles a grid with a row index and a column index, identifying one cell.
 */
using Obsaro.UI.Grid;

namespace Obsaro.F6.UI
{
    internal class ColorCellInfo
    {
        internal int ixRow;
        internal int ixCol;
        internal BoundGrid oGrid;
    }
}
