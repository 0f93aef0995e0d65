namespace Obsaro.F6.Model
{
	/// <summary>
	/// The voltage connection type.
	/// </summary>
	public enum EVTConnect : int
	{
        /// <summary>
        /// Y.
        /// </summary>
		Wye = 0,
        /// <summary>
        /// Delta
        /// </summary>
        Delta = 1
	} // enum EVTConnect
}
