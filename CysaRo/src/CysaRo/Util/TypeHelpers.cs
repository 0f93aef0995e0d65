/*
 * Exchanges the values of two variables of any type through a temporary copy.
 */
namespace CysaRo.Util
{
    public class TypeHelpers
    {
        public static void Swap<T>(ref T x, ref T y)
        {
            T local = y;
            y = x;
            x = local;
        }
    }
}
