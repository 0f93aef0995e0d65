using System;

namespace Obsaro.PSLib.UI
{
    // An enumeration to control how we display binary input values
    public enum EDecimalHex
    {
        /// <summary>
        /// Decimal is the zero value and so the default display.
        /// </summary>
        Decimal,
        Hex
    }
}
