namespace Obsaro.F6.Model
{
    public enum EPlaybackFile
    {
        Comtrade = 0,
        TransWin = 1,
        Pl4 = 2
    }
}
