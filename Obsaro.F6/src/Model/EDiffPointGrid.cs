namespace Obsaro.F6.Model
{
    public enum EDiffPointGrid
    {
        Undefined = 0,
        Upper = 1,
        Lower = 2,
        Unpartitioned = 3,
        Partitioned = 4,
        Idiff = 5,
        Ip = 6
    }
}
