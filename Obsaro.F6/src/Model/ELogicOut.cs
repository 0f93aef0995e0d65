namespace Obsaro.F6.Model
{
    public enum ELogicOut
    {
        None = 0,
        Open = 1,
        Closed = 2,
        Undefined = 3,
        Off = 4,
        On = 5,
        High = 6,
        Low = 7,
        HIGH = 8,
        LOW = 9,
        lo_off = 10,
        eDropped = 11
    }
}
