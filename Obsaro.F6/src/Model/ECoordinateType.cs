namespace Obsaro.F6.Model
{
    public enum ECoordinateType
    {
        Cartesian = 0,
        Polar = 1,
        CARTESIAN = 2,
        POLAR = 3
    }
}
