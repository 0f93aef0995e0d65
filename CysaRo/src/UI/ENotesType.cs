namespace Obsaro.UI
{
	/// <summary>
	/// Simple enumeration to control the type of note editor popup.
	/// </summary>
	public enum ENotesType
	{
		/// <summary>
		/// Notes are associated with a test result and the test result summary field (NOTES) is updated to match the summary of the notes (single summary first line).
		///  Use this type to take advantage of the standard report template features for dynamic pagination.
		/// </summary>
		TestResult,

		/// <summary>
		/// TestPlan has no stated effect on the summary field, unlike TestResult and NA.
		/// </summary>
		TestPlan,

		/// <summary>
		/// Notes is unassociated with the report and the test result summary field (NOTES) remains unaltered.
		/// </summary>
		NA
	}
}
