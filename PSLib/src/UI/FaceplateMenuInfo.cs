using Obsaro.F6.Model;
using Obsaro.PSLib.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Menu item info for a faceplate containing the pin and template information for a menu padlock being acted on.
	/// </summary>
	struct FaceplateMenuInfo
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oConfig">Parent SourceConfig</param>
		/// <param name="ixPin">Pin for the relay</param>
		internal FaceplateMenuInfo(SourceConfig oConfig, int ixPin)
		{
			// Both fields must be assigned before the constructor returns, since this is a struct
			// constructor; a default instance has a null SourceConfig and pin 0.
			SourceConfig = oConfig;
			Pin = ixPin;
		}

		/// <summary>
		/// Menu item's parent SourceConfig.
		/// </summary>
		/// <remarks>
		/// SourceConfig as opposed to SourceConfigVm to avoid null reference exceptions since TemplateController and
		/// ProtectionInterfaceController can't rely on the main screen being open.
		/// </remarks>
		public SourceConfig SourceConfig;

		/// <summary>
		/// Menu item's pin number
		/// </summary>
		public int Pin;
	}
}
