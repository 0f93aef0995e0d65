/*
 * Names two range choices: AC has value 0 and DC has value 1.
 */
namespace Obsaro.F6.Protocol
{
    public enum EPtRangeAcDc
    {
        AC,
        DC
    }
}
