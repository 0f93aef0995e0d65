/*
 * One segment of a header's sample-rate table, serialized as XML attributes. EndSample is the
 * cumulative last sample number covered, Rate is in samples per second, as ComtradeHeader divides
 * sample counts by it to get seconds, and ParentHeader casts the base-class parent to the owning
 * header.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Comtrade
{
    public class ComtradeSampleRate : BusinessBase
    {
        private int _EndSample;
        private double _Rate;
        private int _RateMultiplier;

        [XmlAttribute("end-sample")]
        public int EndSample
        {
            get { return this._EndSample; }
            set { this._EndSample = value; }
        }

        [XmlAttribute("rate")]
        public double Rate
        {
            get { return this._Rate; }
            set { this._Rate = value; }
        }

        [XmlAttribute("rate-multiplier")]
        public int RateMultiplier
        {
            get { return this._RateMultiplier; }
            set { this._RateMultiplier = value; }
        }

        [XmlIgnore]
        public ComtradeHeader ParentHeader
        {
            get { return (ComtradeHeader)this._Parent; }
            set { this._Parent = value; }
        }
    }
}
