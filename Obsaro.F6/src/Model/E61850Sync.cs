namespace Obsaro.F6.Model
{
    public enum E61850Sync
    {
        InternalClock = 0,
        ProcessClock = 1,
        ProcessClockVia8614 = 2,
        MUClockVia1588 = 3,
        SpecifiedLocal = 4,
        Automatic = 5
    }
}
