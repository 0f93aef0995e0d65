/*
 * Two states: Pre at 0, the default, and Fault at 1.
 */
namespace Obsaro.F6.Model
{
    public enum EPSPostState
    {
        Pre = 0,
        Fault = 1
    }
}
