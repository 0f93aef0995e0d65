using Obsaro.F6.Model;
using Obsaro.TransWin.Shared;

namespace Obsaro.TransWin.Shared
{
	/// <summary>
	/// Stores information about boundaries assigned to menus (so we can find them when they're clicked).
	/// </summary>
	internal struct FaceplateMenuInfo
	{
		/// <summary>
		/// Value type, so each copy carries its own Source reference and Pin; changing a copy
		/// leaves the stored entry unchanged.
		/// </summary>
		internal FaceplateMenuInfo(Source oSrc, int ixPin)
		{
			this.Source = oSrc;
			this.Pin = ixPin;
		}

		public Source Source;
		public int Pin;
	}
}
