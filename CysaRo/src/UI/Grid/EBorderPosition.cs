using System;

namespace Obsaro.UI.Grid
{
	/// <summary>
	/// Border position of borders to be drawn around a grid cell.
	/// </summary>
	[Flags]
	public enum EBorderPosition
	{
		/// <summary>
		/// Flags use distinct bits so positions combine, for example Top | Bottom is 0x5 and all
		/// four sides is 0xF.
		/// </summary>
		Top = 0x1,
		Left = 0x2,
		Bottom = 0x4,
		Right = 0x8,
		// the names 027's panels use
		BottomOnly = Bottom
	}
}
