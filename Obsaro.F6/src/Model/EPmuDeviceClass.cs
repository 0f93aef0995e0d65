namespace Obsaro.F6.Model
{
    public enum EPmuDeviceClass
    {
        M = 0,
        P = 1
    }
}
