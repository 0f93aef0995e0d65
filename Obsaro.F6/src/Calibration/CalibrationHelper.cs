/*
 * Holds the data passed between calibration tests and the form. TestState carries one UI change
 * per progress report, and TestGroup pairs a test with its parameters and cancel state.
 * CalibrationResultItem picks which outcome counts, and the helper maps a temperature unit to its
 * localized symbol.
 */
using CysaRo;
using Obsaro.F6;

using System.Windows.Forms;

using Obsaro.Infrastructure;
using Obsaro.Communications;
using CysaRo.LocalizedStrings;
using Obsaro.F6.Calibration;
using Obsaro.F6.UI;


namespace Obsaro.F6.Calibration
{
	/// <summary>
	/// Members that are not set keep their defaults (false, 0 or null), so a receiver sees only the
	/// field the sender filled.
	/// </summary>
	public class TestState
	{
		public int Step { get; set; }
		public string TestDescription { get; set; }
		public string NotifyUser { get; set; }
		public string Prompt { get; set; }
		public string ImageFileName { get; set; }
		public int CurrentTestMax { get; set; }

		public bool UpdateTestProgress { get; set; }
		public bool ExtendTestProgress { get; set; }
		public bool ClearImage { get; set; }
		public bool SetBeep { get; set; }

		public EButtonState ContinueButtonState { get; set; }
		public EButtonState CancelButtonState { get; set; }
		public EButtonState ViewLogButtonState { get; set; }
		public EButtonState ViewStopButtonState { get; set; }

		public bool IncrementPassedCount { get; set; }
		public bool IncrementFailedCount { get; set; }
	}

	public class TestParams
	{
		public TestParams()
		{
		}
	}

	public class TestGroup
	{
		public CalibrationTest oCalibrationTest { get; set; }
		public TestParams oTestParams { get; set; }

		/// <summary>
		/// GetCancelState asks the user about a cancel request only while this is Continue; any
		/// other value makes it return Abort.
		/// </summary>
		public ECancelState oCancelState { get; set; }
	}

	public class CalibrationResultItem
	{
		public bool IsCalibrated { get; set; }
		public EPassFail AsFound { get; set; } = EPassFail.NA;
		public EPassFail AsCalibrated { get; set; } = EPassFail.NA;
		/// <summary>
		/// Example: IsCalibrated true, AsFound Fail and AsCalibrated Pass gives Pass; with
		/// IsCalibrated false the same item gives Fail.
		/// </summary>
		public EPassFail Result => IsCalibrated ? AsCalibrated : AsFound;
	}

    public class CalibrationHelper
    {
		public static string GetTemperatureUnits(EDisplayUnitsTemperature eUnits)
		{
			string sValue = string.Empty;

			// Any value other than Celsius gives the Fahrenheit symbol.
			if (eUnits == EDisplayUnitsTemperature.Celsius)
				sValue = SR.EDisplayUnitsTemperature_Celsius_SYMB;
			else
				sValue = SR.EDisplayUnitsTemperature_Fahrenheit_SYMB;

			return sValue;
		}
    }
}
