namespace Obsaro.F6.Model
{
    public enum EOperatingMode
    {
        Tripping = 0,
        InputBinary = 1,
        OutputContact = 2,
        Relay_HIZ = 3,
        Trip_Close = 4
    }
}
