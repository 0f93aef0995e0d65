using System;

namespace Obsaro.Preferences
{
	/// <summary>
	/// Tells listeners what kind of preference changed (Hint), which one (Item) and its new Value.
	/// </summary>
	public class PreferencesChangedEventArgs : EventArgs
	{
		public PreferencesChangedEventArgs(EPreferenceHint eHint, object oItem, object oValue)
		{
			Hint = eHint;
			Item = oItem;
			Value = oValue;
		}

		public EPreferenceHint Hint { get; private set; }

		public object Item { get; private set; }

		public object Value { get; private set; }

		/// <summary>
		/// True when the changed item is oItem (items of several enums share this field).
		/// </summary>
		public bool IsItemEqual(object oItem)
		{
			return Equals(Item, oItem);
		}
	}
}
