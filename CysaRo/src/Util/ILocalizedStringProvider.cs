using System.Resources;

namespace Obsaro.Util
{
	/// <summary>
	/// Useful when string needs to be localized.
	/// </summary>
	public interface ILocalizedStringProvider
	{
		/// <summary>
		/// Gets the localized string if localization exists, else returns param sKey.
		/// Returns sKey if no translation found.
		/// </summary>
		/// <param name="sKey"></param>
		/// <returns></returns>
		string GetString(string sKey);
	}
}
