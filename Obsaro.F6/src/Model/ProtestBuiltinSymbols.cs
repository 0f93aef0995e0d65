using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Case-insensitive set of symbol names that formulas provide themselves.
	/// </summary>
	public class ProtestBuiltinSymbols
	{
		private static HashSet<string> s_cSymbols;

		static ProtestBuiltinSymbols()
		{
			// Names are stored upper-cased, so entries differing only by case count once.
			string[] aSymbols = new string[] {
                "A", //SM_ALTERNATIVE_CURRENT_MAGNITUDE, SAAW 1000 R
				"ActionPhaseCompensationAngle", //INT_D_65
				"Angle1",
				"Angle2",
				"Angle3",
				"Angle4",
				"AngToLimit", //SM_ANGLE_TO_LIMIT, INT_D_132
				"AngZC", //INT_D_96
				"B",
				"b12", //SM_ZONE_ANGLE_OFFSET =TS1000MC ,SM_ALPHA1_ANGLE
				"b23", //SM_ALPHA2_ANGLE
				"b34", //SM_ALPHA3_ANGLE
				"b41", //SM_ALPHA4_ANGLE
				"BaseFrequency", //INT_D_31, The Frequency that the tests will be applied at (Not the PU Magnitude Conversion Frequency)
				"BatteryAmpl", //SM_AMPLITUDE_DC (50-250)
				"BetweenPulses",
				"C",
				"Characteristic", //INT_D_11, INT_GC_CHARACTERISTIC_ANGLE. Indexed strings
				"CharName", //Powerdium WindowsDev Dec path
				"CT_Ratio",
				"Curve", //Characteristic
				"D",
				"DeltaA",
				"DeltaB",
				"DeltaC",
				"DeltaD",
				"E",
				"FaultAngle", //INT_ASYM_TEST_FAULT_ANGLE TS1000MC
				"FaultCurrent",
				"FaultEquation", //SM_SETTING_STRING_TRIP_TIME
				"FaultType", //SM_PHASE_SELECTION
				"FaultVoltage",
				"FReach", //INT_D_57
				"FromAngleA", //INT_ASYM_TEST_FROM_A (0)
				"FromAngleB", //INT_ASYM_TEST_FROM_B (120)
				"FromAngleC", //INT_ASYM_TEST_FROM_C (240)
				"FromAngleD", //INT_ASYM_TEST_FROM_AB (330)
				"K",
				"KFactor",
				"Limit1",  //SM_ANGLE_1
				"Limit2",
				"m12", //SM_IMPEDANCE_MAGNITUDE_RATIO_1 - 4
				"m23",
				"m34",
				"m41",
				"MagZC", //INT_D_98
				"MaxCurrent",
				"MaxVoltage",
				"MTA", //SM_MAXIMUM_TORQUE_ANGLE
				"P",
				"PT_Connect",
				"PT_Ratio",
				"R",
				"RatedVoltage",
				"Reach1", //SM_DISTANCE_1
				"Reach2",
				"Reach3",
				"Reach4",
				"React1", //INT_D_7, SM_REACTANCE_1
				"React2",
				"React3",
				"React4",
				"Res1",
				"Res2",
				"Res3",
				"Res4",
				"RMho", //INT_D_6
				"RMTA", //SM_RELAY_MAXIMUM_TORQUE_ANGLE
				"RReach", //INT_D_35
				"S",
				"SenseContact", //INT_SENSE_ON_CONTACT
				"SenseDelay", //INT_SENSE_DELAY
				"SenseDuration", //INT_SENSE_ON_VOLTAGE_DURATION (INT_SENSE_OFF_TIME)
				"SenseSignal", //INT_SENSE_SIGNAL, The Sense Signal Source
				"SenseSource", //INT_D_88 
				"SrcSelection",
				"SystemFrequency", //SM_SYSTEM_FREQUENCY
				"SystemRotation", //OVERVIEW_SYSTEM_ROTATION
				"TapValue", //SM_PLUG_SETTING
				"TERM_1", //The currently applied, or entered terminal value (Voltage, or Current). TERM_2-6 are in Amps, and only used in Auto-Tap Tests with the TTA / TSAV
				"TERM_2", 
				"TERM_3", 
				"TERM_4", 
				"TERM_5", 
				"TERM_6", 
				"TestPointN", //When the TestPoint Selected is discrete, the PT_N character is used to provide discrete naming (A - Z)
				"TestUnits", //SM_UNITS
				"Time",
				"TimeDelay", //INT_D_4
				"TimeDial", //SM_TIME_DIAL
				"TimeUnits", //SM_TIME_UNITS
				"ToAngleA", //INT_ASYM_TEST_TO_A (120)
				"ToAngleB", //INT_ASYM_TEST_TO_B (240)
				"ToAngleC", //INT_ASYM_TEST_TO_C (330)
				"ToAngleD", //INT_ASYM_TEST_TO_AB (150)
				"V",
				"VoltOrientation", //SM_VOLTAGE_CHANGE
				"Z1x",
				"Z1y",
				"Z2x",
				"Z2y",
				"ZeroCrossing" //SWITCH_VALUE1/2/3
			};

			s_cSymbols = new HashSet<string>();
			foreach (string s in aSymbols)
				s_cSymbols.Add(s.ToUpper());
		}

		public static bool Contains(string s)
		{
			// Throws on a null name.
			return s_cSymbols.Contains(s.ToUpper());
		}
	}
}
