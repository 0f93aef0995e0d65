namespace Obsaro.F6.Model
{
    public enum EPolarizingQty
    {
        Ipol = 0,
        Vpol = 1,
        Phase = 2,
        Polarizing = 3,
        SINGLE = 4,
        DOUBLE = 5
    }
}
