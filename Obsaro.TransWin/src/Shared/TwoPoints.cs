/*
 * Pairs two System.Drawing points in a mutable value type; any unset field is (0,0).
 */
using System.Drawing;

using CysaRo.LocalizedStrings;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.UI.Shared;
using Obsaro.UI;
using Obsaro.UI.OuterTabPanels;

namespace Obsaro.TransWin.Shared
{
    internal struct TwoPoints
    {
        public Point P1;
        public Point P2;
    }
}
