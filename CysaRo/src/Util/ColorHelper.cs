/*
 * Holds two fixed color palettes that the rest of the program reads through static properties.
 */
using System.Drawing;

namespace Obsaro.Util
{
  public static class ColorHelper
  {
    /// <summary>
    /// There are 29 entries, and Orange sits at two positions, so one color can map to more than
    /// one index.
    /// </summary>
    private static Color[] s_CUSTOM_COLORS = {
      Color.Lime,
      Color.Sienna,
      Color.Goldenrod,
      Color.SpringGreen,
      Color.Coral,
      Color.DarkTurquoise,
      Color.Gold,
      Color.LightSalmon,
      Color.Yellow,
      Color.GreenYellow,
      Color.YellowGreen,
      Color.CornflowerBlue,
      Color.Crimson,
      Color.Orchid,
      Color.LightSkyBlue,
      Color.HotPink,
      Color.Teal,
      Color.LawnGreen,
      Color.DarkSeaGreen,
      Color.Olive,
      Color.Orange,
      Color.DarkBlue,
      Color.Magenta,
      Color.Cyan,
      Color.DarkRed,
      Color.Purple,
      Color.Orange,
      Color.Brown,
      Color.Plum,
    };

    /// <summary>
    /// Returns the shared array itself, so a caller that writes into it changes the palette for
    /// every other reader.
    /// </summary>
    public static Color[] DefaultCustomColors
    {
      get { return s_CUSTOM_COLORS; }
    }

    /// <summary>
    /// Holds the same sequence as the custom palette without Lime, SpringGreen, Yellow and
    /// LightSkyBlue, which leaves 25 entries in the same relative order.
    /// </summary>
    private static Color[] s_CUSTOM_HOT_COLORS = {
      Color.Sienna,
      Color.Goldenrod,
      Color.Coral,
      Color.DarkTurquoise,
      Color.Gold,
      Color.LightSalmon,
      Color.GreenYellow,
      Color.YellowGreen,
      Color.CornflowerBlue,
      Color.Crimson,
      Color.Orchid,
      Color.HotPink,
      Color.Teal,
      Color.LawnGreen,
      Color.DarkSeaGreen,
      Color.Olive,
      Color.Orange,
      Color.DarkBlue,
      Color.Magenta,
      Color.Cyan,
      Color.DarkRed,
      Color.Purple,
      Color.Orange,
      Color.Brown,
      Color.Plum,
    };

    public static Color[] DefaultHotColors
    {
      get { return s_CUSTOM_HOT_COLORS; }
    }
  }
}
