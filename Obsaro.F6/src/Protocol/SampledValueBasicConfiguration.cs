/*
 * Sampled-value variant of the basic configuration; it reports its own command number and passes
 * 36 to the base constructor.
 */
namespace Obsaro.F6.Protocol
{
    public class SampledValueBasicConfiguration : ProtestBasicConfiguration
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SampledValueBasicConfiguration; }
        }

        public SampledValueBasicConfiguration() : base(36)
        {}
    }
}
