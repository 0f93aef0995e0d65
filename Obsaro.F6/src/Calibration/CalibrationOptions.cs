/*
 * Holds the settings for one calibration run as get/set properties: report header text, unit
 * identification strings, which evaluate-and-calibrate groups to run, and which amplifiers, logic
 * channels, DC ranges and AIM ranges and channels those groups cover. The class has no logic
 * beyond its constructor, so no rule linking one setting to another, such as a channel flag to its
 * group flag, is enforced here.
 */
using CysaRo;
using Obsaro.F6;
using Obsaro.F6.Calibration;
using Obsaro.Communications;
using System.Windows.Forms;
using Obsaro.Infrastructure;
using Obsaro.F6.UI;

namespace Obsaro.F6.Calibration
{
	/// <summary>
	/// Settings that the user picks for one calibration run. The constructor sets strings to empty
	/// and flags to false, so a new instance has no tests selected.
	/// </summary>
	public class CalibrationOptions
	{
		public string sCustomer { get; set; }
		public string sTestedBy { get; set; }
		public string sResultsFile { get; set; }
		/// <summary>
		/// iFrequency has no range check here and is 0 after construction.
		/// </summary>
		public int iFrequency { get; set; }

		/// <summary>
		/// The F6150AssetNumber, logo, address, temperature, humidity, remarks and F6080SerialNo
		/// strings are not set in the constructor and stay null until assigned.
		/// </summary>
		public string sF6080BatteryStatus { get; set; }
		public string sF6080UnitDateTime { get; set; }
		/// <summary>
		/// sF6080AssetNumber is not assigned in the constructor either, so it also stays null,
		/// unlike the F6080 strings just before it.
		/// </summary>
		public string sF6080AssetNumber { get; set; }
		public string sSerialNumber { get; set; }
		public string sLastCalibrated { get; set; }
		/// <summary>
		/// This flag and sSerialNumber are separate properties; setting one does not update the
		/// other.
		/// </summary>
		public bool bSerialNumberMatchesCase { get; set; }

		public string sF6150AssetNumber { get; set; }

		public EDisplayUnitsTemperature TemperatureUnits { get; set; }

		public bool bEvalAndCalAmps { get; set; }
        /// <summary>
        /// Each evaluate-and-calibrate flag has a matching out-of-spec flag, and the two are set
        /// independently.
        /// </summary>
        public bool bCalAmpsOutOfSpec { get; set; }
		public bool EvalAndCalDCMeter { get; set; }
        public bool bCalDCMeterOutOfSpec { get; set; }
		public bool bEvalAndCalAIM { get; set; }
        public bool bCalAIMOutOfSpec { get; set; }
		public bool bEvalAndCalFrequency { get; set; }
        public bool bCalFrequencyOutOfSpec { get; set; }
        public bool bVerifyPerformance { get; set; }
		public bool bIntroduceError { get; set; }

		public bool bVIAmp1 { get; set; }
		public bool bVIAmp2 { get; set; }
		public bool bVIAmp3 { get; set; }
		public bool bIAmp1 { get; set; }
		public bool bIAmp2 { get; set; }
		public bool bIAmp3 { get; set; }

		public bool bLogicInputVI { get; set; }
		public bool bLogicOutputResistance { get; set; }
		public bool bLogicTiming { get; set; }
		public bool bBatteryVoltage { get; set; }

		/// <summary>
		/// iLogicTimer has no bounds here; the constructor sets it to 0.
		/// </summary>
		public int iLogicTimer { get; set; }

		/// <summary>
		/// The eight logic inputs, eight logic outputs and eight AIM channels are separate
		/// properties rather than arrays, so code that handles one channel must name that property
		/// directly.
		/// </summary>
		public bool bLogicIn1 { get; set; }
		public bool bLogicIn2 { get; set; }
		public bool bLogicIn3 { get; set; }
		public bool bLogicIn4 { get; set; }
		public bool bLogicIn5 { get; set; }
		public bool bLogicIn6 { get; set; }
		public bool bLogicIn7 { get; set; }
		public bool bLogicIn8 { get; set; }

		public bool bLogicOut1 { get; set; }
		public bool bLogicOut2 { get; set; }
		public bool bLogicOut3 { get; set; }
		public bool bLogicOut4 { get; set; }
		public bool bLogicOut5 { get; set; }
		public bool bLogicOut6 { get; set; }
		public bool bLogicOut7 { get; set; }
		public bool bLogicOut8 { get; set; }

		public bool bDC12p5Volts { get; set; }
		public bool bDC5Volts { get; set; }
		public bool bDCp5Volts { get; set; }

		public bool bDC25ma { get; set; }
		public bool bDC10ma { get; set; }
		public bool bDC1ma { get; set; }

		public bool bAIMp25Range { get; set; }
		public bool bAIM2p5Range { get; set; }
		public bool bAIM25Range { get; set; }
		public bool bAIM250Range { get; set; }

		public bool bAIMChannel1 { get; set; }
		public bool bAIMChannel2 { get; set; }
		public bool bAIMChannel3 { get; set; }
		public bool bAIMChannel4 { get; set; }
		public bool bAIMChannel5 { get; set; }
		public bool bAIMChannel6 { get; set; }
		public bool bAIMChannel7 { get; set; }
		public bool bAIMChannel8 { get; set; }

		public string sLogoFile { get; set; }
		public string sAddressLine1 { get; set; }
		public string sAddressLine2 { get; set; }
		public string sAddressLine3 { get; set; }

		public string sTemperature { get; set; }
		public string sHumidity { get; set; }

		public string sPreRemarks { get; set; }

		public string sF6080SerialNo { get; set; }
		public ECalibrationF6150DueDate F6150CalibrationDueDate { get; set; }

		/// <summary>
		/// TemperatureUnits and F6150CalibrationDueDate keep their enum defaults, which is the
		/// value 0.
		/// </summary>
		public CalibrationOptions()
		{
			// A chained assignment runs right to left, so both properties end up as the empty
			// string.
			sTestedBy = sResultsFile = string.Empty;
			sCustomer = string.Empty;
			iFrequency = 0;

			sF6080UnitDateTime = sF6080BatteryStatus = sLastCalibrated = string.Empty;

			// These string assignments are what keep the listed properties from starting as null;
			// the bool and int assignments below repeat the language defaults of false and 0.
			sSerialNumber = string.Empty;
			bSerialNumberMatchesCase = false;

			bVerifyPerformance = bIntroduceError = false;

			bCalFrequencyOutOfSpec = bEvalAndCalFrequency = false;
			bCalAIMOutOfSpec = bEvalAndCalAIM = false;
			bCalDCMeterOutOfSpec = EvalAndCalDCMeter = false;
			bCalAmpsOutOfSpec = bEvalAndCalAmps = false;

			bIAmp3 = bIAmp2 = bIAmp1 = false;
			bVIAmp3 = bVIAmp2 = bVIAmp1 = false;

			bBatteryVoltage = bLogicTiming = bLogicOutputResistance = bLogicInputVI = false;

			iLogicTimer = 0;

			bLogicIn8 = bLogicIn7 = bLogicIn6 = bLogicIn5 = bLogicIn4 = bLogicIn3 = bLogicIn2 = bLogicIn1 = false;
			bLogicOut8 = bLogicOut7 = bLogicOut6 = bLogicOut5 = bLogicOut4 = bLogicOut3 = bLogicOut2 = bLogicOut1 = false;

			bDC1ma = bDC10ma = bDC25ma = bDCp5Volts = bDC5Volts = bDC12p5Volts = false;
			// This one statement clears the four AIM range flags and the eight AIM channel flags;
			// a flag added to the class later still starts false even if it is not added here.
			bAIMp25Range = bAIM2p5Range = bAIM25Range = bAIM250Range = bAIMChannel1 = bAIMChannel2 = bAIMChannel3 = bAIMChannel4 = bAIMChannel5 = bAIMChannel6 = bAIMChannel7 = bAIMChannel8 = false;

		}
	}



}
