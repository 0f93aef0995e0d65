/*
 * Exposes one shared list-control localizer whose key lookups this provider answers by forwarding
 * them to Keys_SR.
 */
using Obsaro.Util;

namespace Obsaro.ProTesTConverter
{
  public class PtConverterLocalizer : ILocalizedStringProvider
  {
    /// <summary>
    /// Created once at type initialization, so every caller of Localizer shares it.
    /// </summary>
    private static Obsaro.Util.ListControlLocalizer s_oLocalizer = new Obsaro.Util.ListControlLocalizer(new PtConverterLocalizer());

    public static Obsaro.Util.ListControlLocalizer Localizer => s_oLocalizer;

    public string GetString(string sKey) => LocalizedStrings.SR.Keys_SR.GetString(sKey);
  }
}
