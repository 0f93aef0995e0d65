/*
 * Sends the basic configuration using ProtestBasicConfiguration's inherited request and response
 * layout, with room for 36 source names instead of that class's default 12.
 */
namespace Obsaro.F6.Protocol
{
	public class SampledValueBasicConfiguration : ProtestBasicConfiguration
	{
	    protected override EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.SampledValueBasicConfiguration;
			}
		}

        #region Constructors

        /// <summary>
        /// Default Constructor for the basic config.
        /// </summary>
        public SampledValueBasicConfiguration()
            : base(36)
        {
        }

        #endregion
    }
}
