/*
 * Eight node kinds numbered explicitly from 0 to 7, with Bus as 0, the default.
 */
namespace Obsaro.ETAModel
{
    /// <summary>
    /// Node types
    /// </summary>
    public enum ENodeType
    {
        Bus = 0,
        Location = 1,
        Line = 2,
        LineTap = 3,
        Tap = 4,
        Transformer = 5,
        Winding = 6,
        CoupledLine = 7
    }
}
