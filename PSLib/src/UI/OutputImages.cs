namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// The images of a wired output's state in the outputs grid's image list.
	/// </summary>
	public enum OutputImages
	{
		OUTPUT_LOW = 0,
		OUTPUT_HIGH = 1
	}
}
