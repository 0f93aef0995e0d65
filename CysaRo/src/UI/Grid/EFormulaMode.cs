namespace Obsaro.UI.Grid
{
	/// <summary>
	/// Formula is zero, so a default-initialized grid is in formula mode.
	/// </summary>
	public enum EFormulaMode
	{
		/// <summary>
		/// Grids with formulas support can only be resolved in live edit mode (ala excel style).
		/// </summary>
		Formula,


		/// <summary>
		/// Allow regular datatype directly edit on grid (ala bogg / result grid style).
		/// </summary>
		Live,


		/// <summary>
		/// Disconnected mode relating to 2 grids #1 interface single axis and #2 FRA (no in place editing).
		/// </summary>
		Disconnected
	}
}
