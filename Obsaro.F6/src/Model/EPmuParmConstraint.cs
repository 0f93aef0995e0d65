namespace Obsaro.F6.Model
{
    public enum EPmuParmConstraint
    {
        Custom = 0,
        C37dot118 = 1,
        FIXED = 2
    }
}
