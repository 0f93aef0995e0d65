using System;
using System.Collections.Generic;

namespace Obsaro.Metadata
{
	/// <summary>
	/// Explicit values are serialized; each kind carries its own required-field rule, so a new kind
	/// should document its required fields likewise.
	/// </summary>
	[Serializable]
	public enum EPicklistListType
	{
		/// <summary>
		/// Document specific editable list of values.
		/// Must have ai_description, is_active and ai_order fields.
		/// </summary>
		List = 0,

		/// <summary>
		/// Document specific non-editable, single selection list of values.
		/// Must have ai_description, is_auto_generated fields.
		/// </summary>
		ExclusiveList = 1,

		/// <summary>
		/// Document or Record specific editable string field.
		/// Must have fi_length field.
		/// </summary>
		StringField = 2,

		/// <summary>
		/// DateTime field.
		/// </summary>
		DateTimeField = 3,

		/// <summary>
		/// Date and Time field.
		/// </summary>
		DateAndTime = 4,

		/// <summary>
		/// Unlimited length Long text field.
		/// </summary>
		LongTextField = 5,

		/// <summary>
		/// Editable text field.
		/// </summary>
		Text = 6,

		/// <summary>
		/// Date field.
		/// </summary>
		Date = 7,

		/// <summary>
		/// Single selection from a list of values.
		/// </summary>
		SingleChoice = 8,

		/// <summary>
		/// Free text entry.
		/// </summary>
		FreeText = 9,

		/// <summary>
		/// Multi-line text entry.
		/// </summary>
		TextArea = 10
	}
}
