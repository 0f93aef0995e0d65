namespace Obsaro.F6.Protocol
{
    /// <summary>
    /// Request for defining the configuration of MU test set. This assumes every single query has been done since this
    /// protocol only changes the detailed aspects of a bushing SV test, assuming the user has defined the bushings
    /// on the instrument by manually setting the IDs of the bushings to the desired names. See the SV test guide manual
    /// for a manner of doing this.
    /// </summary>
    public class SampledValueFrontPanelConfiguration : FrontPanelConfiguration
    {
		#region Properties

		/// <summary>
		/// The same layout as FrontPanelConfiguration, sent with 36 slots under the sampled-value
		/// command number.
		/// </summary>
		protected override EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.SampledValueFrontPanelConfiguration;
			}
        }

        #endregion

        #region Constructors


        /// <summary>
        /// Initializes an instance of the <see cref="SampledValueFrontPanelConfiguration"/> class.
        /// </summary>
        public SampledValueFrontPanelConfiguration()
            : base(36)
        {
        }

        #endregion
}
}
