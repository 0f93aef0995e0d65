/*
 * Builds the text of a complete request directly from a fixed template, without creating any
 * message objects.
 */
using System.Linq;
using Obsaro.F2K.Driver;
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Messages
{
    /// <summary>
    /// Provides a bunch of helper methods and helps our messages to operate.
    /// </summary>
    internal static class MessageHelper
    {
        #region Constant Members
        /// <summary>
        /// The slots are the sender symbol, the receiver symbol and the hex completion code. The
        /// fixed part supplies length 0008, type SD and command code 1000, so the body matches the
        /// declared eight characters when ToHex yields four digits.
        /// </summary>
        private const string cCompleteRequestTemplate = "{0}{1}0008SD1000{2}";
        #endregion

        #region Methods

        internal static string BuildCompleteRequestString(ELogicalNames from, ELogicalNames to, ushort completionCode)
        {
            return string.Format(cCompleteRequestTemplate, Obsaro.F2K.Driver.Converters.LogicalNamesConverter.ToSymbol(from), Obsaro.F2K.Driver.Converters.LogicalNamesConverter.ToSymbol(to), Obsaro.F2K.Driver.Helpers.HexadecimalHelper.ToHex(completionCode));

        }

        internal static string BuildPartialCompleteRequestString(ushort completionCode)
        {
            // Leaves the routing slots empty, so the result begins at the length field.
            return string.Format(cCompleteRequestTemplate, string.Empty, string.Empty, Obsaro.F2K.Driver.Helpers.HexadecimalHelper.ToHex(completionCode));
        }

        #endregion
    }
}
