namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// Marks a panel that hosts leaf controls of its own.
	/// </summary>
	public interface ILeafControlHost
	{
	}
}
