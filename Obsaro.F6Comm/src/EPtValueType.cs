namespace Obsaro.F6.Protocol
{
	public enum EPtValueType
	{
		/// <summary>
		/// Inherit is 0, so an unset value defaults to Inherit.
		/// </summary>
		Inherit = 0,		// Value came from another state
		Set = 1,			// Value was set explicitly
		Action = 2,			// Value was set by a Test Action
	}
}
