using System;
using System.Xml.Serialization;
using Obsaro.Units;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class SVSource.
    /// </summary>
	public class SVSource : Source
	{
        /// <summary>
        /// Gets or sets the SV source set.
        /// </summary>
        /// <value>The SV source set.</value>
		[XmlIgnore]
		public SVSourceSet SVSourceSet { get; set; }

        /// <summary>
        /// Gets or sets the SV channel config id.
        /// </summary>
        /// <value>The SV channel config id.</value>
		[XmlAttribute("sv-channel-config-guid")]
		public Guid SVChannelConfigId
		{
            // The id is read from the linked set, whereas the setter only stores it for
            // HookupToRelay.
            get { return GetID(this.SVSourceSet); }
            set { this.m_oSVSourceConfigId = value; }
		}

        /// <summary>
        /// Gets or sets the index of the source.
        /// </summary>
        /// <value>The index of the source.</value>
		[XmlAttribute("source-index")]
		public Int32 SourceIndex { get; set; }

        /// <summary>
        /// Gets or sets the channel ID.
        /// </summary>
        /// <value>The channel ID.</value>
		[XmlAttribute("channel-id")]
		public override string ChannelID
		{
			get
			{
                if (this.SVSourceSet != null)
                {
                    // SourceIndex must be in range for SourceInfos.
                    return this.SVSourceSet.SourceInfos[SourceIndex].SourceId + "_" + this.SVSourceSet.Suffix;
                }
                else
                {
                    return string.Empty;
                }

			}
			set
			{
			}
		}

        /// <summary>
        /// Gets a value indicating whether this instance is SV source.
        /// </summary>
        /// <value><c>true</c> if this instance is SV source; otherwise, <c>false</c>.</value>
        [XmlIgnore]
        public override bool IsSVSource
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the PS converter.
        /// </summary>
        /// <value>The PS converter.</value>
        [XmlIgnore]
        public override PriSecConverter PSConverter
        {
            get
            {
                if (this.SVSourceSet != null)
                {
                    // Current sources use the CT converter and all others use the VT converter.
                    if(!this.IsAnyCurrentSource)
                        return this.SVSourceSet.VTConverter;
                    else
                        return this.SVSourceSet.CTConverter;
                }
                else
                    return base.PSConverter;
            }
        }

		internal override void HookupToRelay(Relay oRelay)
		{
			base.HookupToRelay(oRelay);
            this.SVSourceSet = oRelay.FindSVChannel(m_oSVSourceConfigId);
			// The stored id is cleared once it has been resolved, so later reads rely on the
			// linked set.
			this.m_oSVSourceConfigId = Guid.Empty;
		}

        /// <summary>
        /// Gets the maximum SV range.
        /// </summary>
        /// <value>The maximum SV range.</value>
        public override double MaxSVRange
        {
            get
            {
                // Without a linked set the range is 0.
                if( this.SVSourceSet == null ) return  0;

                    double maxPWS = 1.51843e9;

                    //Max Primary Amp or Volt is 1.51843e9.
                    //Based on this calculation, maxPWS, Ratio, IsVoltageSource will determine RelativeMax.
                    double RelativeMax = this.IsVoltageSource ? (maxPWS/100)/this.SVSourceSet.VTRatio.RatioValue : (maxPWS/1000)/this.SVSourceSet.CTRatio.RatioValue;
              if (this.ForceDCSource) 
                    RelativeMax *= Math.Sqrt(2);          //For DC sources respectively, Max is 1.41 times Max AC.
                    return Math.Floor(RelativeMax);
            }
        }

        private Guid m_oSVSourceConfigId = Guid.Empty;
	}
}
