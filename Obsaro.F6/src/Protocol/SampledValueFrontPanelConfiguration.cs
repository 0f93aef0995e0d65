/*
 * Sampled-value variant of the front-panel configuration; it reports its own command number and
 * passes 36 to the base constructor.
 */
namespace Obsaro.F6.Protocol
{
    public class SampledValueFrontPanelConfiguration : FrontPanelConfiguration
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.SampledValueFrontPanelConfiguration; }
        }

        public SampledValueFrontPanelConfiguration() : base(36)
        {}
    }
}
