namespace Obsaro.F6.Model
{
	/// <summary>
	/// Summary description for ENotesDeserializationMode.
	/// </summary>
	public enum ENotesDeserializationMode
	{
		///<summary>
		/// RichTextFormat format.
		///</summary>
		RTF,
		///<summary>
		/// PDF format.
		///</summary>
		PDF,
		///<summary>
		/// Discard the format info.
		///</summary>
		Discard
	}
}
