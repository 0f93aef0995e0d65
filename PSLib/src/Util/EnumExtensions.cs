using System;

namespace Obsaro.PSLib.Util
{
    /// <summary>
    /// The number behind an enum value, used as an index.
    /// </summary>
    public static class EnumExtensions
    {
        public static int ToInt(this Enum eValue)
        {
            return Convert.ToInt32(eValue);
        }
    }
}
