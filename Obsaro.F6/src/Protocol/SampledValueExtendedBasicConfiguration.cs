/*
 * Sampled-value variant of the extended basic configuration; it reports its own command number and
 * passes 36 to the base constructor.
 */
namespace Obsaro.F6.Protocol
{
    public class SampledValueExtendedBasicConfiguration : ProtestExtendedBasicConfiguration
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SampledValueExtendedBasicConfiguration; }
        }

        public SampledValueExtendedBasicConfiguration() : base(36)
        {}
    }
}
