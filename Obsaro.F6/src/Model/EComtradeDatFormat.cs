namespace Obsaro.F6.Model
{
    public enum EComtradeDatFormat
    {
        AsciiFormat = 0
    }
}
