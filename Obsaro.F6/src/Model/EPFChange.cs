namespace Obsaro.F6.Model
{
    public enum EPFChange
    {
        PF = 0,
        Angle = 1,
        LL = 2
    }
}
