namespace Obsaro.F6.Model
{
    public enum EFirmwareType
    {
        F2 = 0,
        F6150Cpu3 = 1,
        F6150Cpu2 = 2,
        F6150Cpu1 = 3
    }
}
