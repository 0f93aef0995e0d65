namespace Obsaro.F6.Model
{
    public enum EPlotScaling
    {
        Secondary = 0,
        TestScale = 1,
        Primary = 2
    }
}
