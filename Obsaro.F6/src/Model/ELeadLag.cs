namespace Obsaro.F6.Model
{
    public enum ELeadLag
    {
        Lag = 0,
        Lead = 1,
        Unity = 2
    }
}
