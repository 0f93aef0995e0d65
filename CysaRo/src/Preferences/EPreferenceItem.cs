namespace Obsaro.Preferences
{
	public enum EPreferenceItem
	{
		/// <summary>
		/// Undefined is first so a default-initialized item is zero and means no preference.
		/// </summary>
		Undefined,
		ReferenceFrequency,
		PhaseNaming,
		TimeUnits,
		LengthUnits,
		VelocityUnits,
		AngVelocityUnits,
		RotationUnits,
		VectorMode,
		TemperatureUnits,
		PriSec,
		UnitsTime,
		PriSecMode,
		Font_Reports,
		FrequencyFormat,
		// the grid styles (with EPreferenceHint.Style)
		Grid,
		// the names 027's panels use
		Application,
		Format,
		Units,
		Reporting,
		Compliance,
		Equipment,
		Testing,
		InstrumentDisplayFormat,
		ShowActiveCondition,
		Timer,
		UnitsPercent,
		// the F6 installation options (with EPreferenceHint.LanguageChanged)
		F6InstallationOptions,
		TimeBase = UnitsTime,
		// the names TransWin uses
		Display_TimeUnits = UnitsTime,
		Test_Frequency = ReferenceFrequency,
		// the names 027's panels use
		UI_TIME_SETTING = UnitsTime
	}
}
