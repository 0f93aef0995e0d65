namespace Obsaro.Preferences
{
	public enum EPreferenceHint
	{
		/// <summary>
		/// Values are implicit, so reordering changes their numbers for any code that stores them.
		/// </summary>
		Units,
		General,
		Plot,
		ItemChanged,
		PreferenceSetChanged,
		Session,
		MenuStructure,
		Changed,
		ClassRedifinedViaAdmin,
		None,
		// a change of the grid styles, which the signal generator screen realigns its grids on
		Style,
		// the hints 027's panels raise and listen for
		File,
		F6MetadataNeedsReload,
		// the battery pick lists were changed (027's pick-list admin)
		Battery,
		// the points grid view (trim mode) and the language were changed
		GridView,
		LanguageChanged,
		// the names PSLib uses for the same hints
		Unit = Units,
		Preferences = General,
		ValueChanged = ItemChanged,
		// the names TransWin uses (its units preferences and its window's time units tell each other of a change
		// under one or the other, so they are one value)
		PreferenceChanged = ItemChanged,
		Undefined = ItemChanged,
		// the names 027's panels use
		CommonUnits = Units,
		CommonPreferencesSubItem = General,
		F6 = General,
		F6Preferences = General,
		Global = General,
		GlobalPreferences = General,
		Local = Session,
		PerProject = Session,
		Value = ItemChanged,
		ValueExtended = ItemChanged,
		ModelChanged = Changed,
		NotifyAll = PreferenceSetChanged
	}
}
