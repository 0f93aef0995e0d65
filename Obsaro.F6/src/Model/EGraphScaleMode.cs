namespace Obsaro.F6.Model
{
	/// <summary>
	/// Different strategies for scaling and positioning the cartesian tick marks
	/// </summary>
	public enum EGraphScaleMode
	{
		//	No plot at all.
		None = 0,
		//	Both axes use a LOG scale.
		LogLog = 1,
		//	Both axes use a linear scale.
		LinearLinear = 2,
		/// <summary>
		/// X Axis uses linear scale, Y uses LOG.
		/// </summary>
		LinearLog = 3,
		/// <summary>
		/// X Axis uses a LOG scale, Y Axis is linear.
		/// </summary>
		LogLinear = 4
	}
}
