/*
 * Holds one static feature integer that any caller can read or set.
 */
namespace Obsaro.F6.Util
{
	public class F6LicenseHelper
	{
		public static int Features
		{ get; set; }
	}
}
