/*
 * Exposes a readable and writable file path string for any holder.
 */
namespace Obsaro.Util
{
	public interface IFilePathHolder
	{
		string FilePath { get; set; }
	}
}
