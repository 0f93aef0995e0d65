namespace Obsaro.F6.Protocol {

	/// <summary>
	/// SV Subscription error handling 
	/// </summary>
	public enum ESVSubscriptionErrorHandling {
		/// <summary>
		/// Zero is the default, so an unset field means VFD-only shutdown.
		/// </summary>
		VFDOnly = 0,				// Any error will shutdown VFD only
		VFDAndApplication = 1,      // Any error will shutdown VFD and Server application
	};
}
