/*
 * Three enumerations with explicitly assigned integer values; any cast to or from int relies on
 * these numbers, so they must stay fixed.
 */
namespace Obsaro.F6.Model.Comtrade
{
    public enum EChannelPS
    {
        Primary = 0,
        Secondary = 1
    }

    public enum ENormalState
    {
        Zero = 0,
        One = 1
    }

    public enum EUnits
    {
        Custom = 0,
        milliV = 1,
        V = 2,
        kV = 3,
        MV = 4,
        milliA = 5,
        A = 6,
        kA = 7,
        MA = 8
    }
}
