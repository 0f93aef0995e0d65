/*
 * Sampled-value variant of the detailed configuration; it differs from its base only in the
 * command number it reports.
 */
namespace Obsaro.F6.Protocol
{
    public class SampledValueDetailedConfiguration : ProtestDetailedConfiguration
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SampledValueDetailedConfiguration; }
        }
    }
}
