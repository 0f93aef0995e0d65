/*
 * Four file kinds valued 0 to 3, with Undefined last at 3.
 */
namespace Obsaro.TransWin.Shared
{
	public enum EFileType
	{
		Playback,
		StateSimul,
		Recording,
		Undefined
	}
}
