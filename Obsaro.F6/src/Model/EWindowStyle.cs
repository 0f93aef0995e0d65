namespace Obsaro.F6.Model
{
	/// <summary>
	/// State of a document window.
	/// </summary>
	public enum EWindowStyle
	{
		///<summary>
		/// Normal.
		///</summary>
		Normal,
		///<summary>
		/// Maximized.
		///</summary>
		Maximized,
		///<summary>
		/// Minimized.
		///</summary>
		Minimized,
		///<summary>
		/// Not part of a MDI.
		///</summary>
		None
	}
}
