/*
 * Declares a two-value enumeration, OK or Cancel, for reporting an outcome.
 */
namespace Obsaro.Forms
{
    public enum CmdResult
    {
        OK,
        Cancel
    }
}
