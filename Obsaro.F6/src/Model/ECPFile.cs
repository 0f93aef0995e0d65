namespace Obsaro.F6.Model
{
    public enum ECPFile
    {
        F6x = 0,
        PSCP = 1
    }
}
