namespace Obsaro.F6.Protocol
{
	/// <summary>
	/// Request to define the basic configuration of the SV bushings
	/// </summary>
	public class SampledValueExtendedBasicConfiguration : ProtestExtendedBasicConfiguration
	{
		#region Properties

		/// <summary>
		/// This constructor sizes the array for 36 source names; the slave mask is still appended
		/// after the base fields.
		/// </summary>
		protected override EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.SampledValueExtendedBasicConfiguration;
			}
		}

		#endregion

        #region Constructors

        /// <summary>
        /// Default Constructor for the extended basic config.
        /// </summary>
        public SampledValueExtendedBasicConfiguration()
            : base(36)
        {
        }

        #endregion
    }
}
