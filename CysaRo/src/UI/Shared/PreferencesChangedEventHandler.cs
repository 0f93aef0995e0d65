/*
 * Delegate signature for preference-change handlers, taking a sender and
 * PreferencesChangedEventArgs.
 */
using Obsaro.Preferences;

namespace Obsaro.UI.Shared
{
	public delegate void PreferencesChangedEventHandler(object sender, PreferencesChangedEventArgs e);
}
