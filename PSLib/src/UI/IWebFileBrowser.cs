namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Marks a file browser whose files are held by a web service.
	/// </summary>
	public interface IWebFileBrowser
	{
	}
}
