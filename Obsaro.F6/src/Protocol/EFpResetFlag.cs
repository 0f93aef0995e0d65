/*
 * Reset options valued 0 to 3, with None at 2 rather than 0.
 */
namespace Obsaro.F6.Protocol
{
    public enum EFpResetFlag
    {
        All = 0,
        LogicSettings = 1,
        None = 2,
        ResetTest = 3
    }
}
