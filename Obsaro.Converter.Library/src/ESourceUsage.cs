/*
 * Two source usages: Conventional, the zero default, and SampledValue, valued 1.
 */
namespace Obsaro.Converter.Library
{
    public enum ESourceUsage
    {
        Conventional,
        SampledValue
    }
}
