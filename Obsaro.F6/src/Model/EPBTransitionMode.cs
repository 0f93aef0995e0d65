namespace Obsaro.F6.Model
{
    public enum EPBTransitionMode
    {
        SenseEndLoop = 0,
        EndOfLoop = 1,
        EndLoop = 2
    }
}
