/*
 * Reuses ProtestDetailedConfiguration's request serialization and response parsing unchanged; only
 * the overridden command number differs, so both commands share one field layout.
 */
namespace Obsaro.F6.Protocol
{
	public class SampledValueDetailedConfiguration : ProtestDetailedConfiguration
	{
		#region Properties
		
		protected override EF6CommandNumber CommandNumber 
		{
			get
			{
				return EF6CommandNumber.SampledValueDetailedConfiguration;
			}
		}

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SampledValueDetailedConfiguration()
		{
		}

        #endregion
    }
}
