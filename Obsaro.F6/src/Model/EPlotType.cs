namespace Obsaro.F6.Model
{
	/// <summary>
	/// The type of the plot.
	/// </summary>
	public enum EPlotType
	{
        /// <summary>
        /// Lower data.
        /// </summary>
        Lower = 0,
        /// <summary>
        /// Upper data.
        /// </summary>
        Upper = 1
	}
}
