namespace Obsaro.F6.Model
{
    public enum ECharacteristicLimit
    {
        TimeDialMin = 0,
        TimeDialMax = 1
    }
}
