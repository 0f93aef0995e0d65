namespace Obsaro.F6.Model
{
    public enum EFaultInceptionAngle
    {
        Minimum = 0,
        Maximum = 1,
        Fixed = 2,
        Random = 3,
        SOURCE_Z = 4,
        APPLIED_Z = 5,
        USER_APPLIED = 6,
        CURRENT = 7,
        Off_The_Characteristic = 8,
        Incremental_Steps = 9,
        FaultInceptionAngle = 10,
        ScanAngles = 11
    }
}
