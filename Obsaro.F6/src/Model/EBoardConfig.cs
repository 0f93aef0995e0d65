namespace Obsaro.F6.Model
{
    public enum EBoardConfig
    {
        _0V0I = 0,
        _1V1I = 1,
        _2V2I = 2,
        _3V3I = 3,
        Invalid = 4
    }
}
