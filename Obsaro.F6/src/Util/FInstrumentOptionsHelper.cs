/*
 * Turns an instrument's hardware option flags into text and shows it in a message box.
 * ShowInstrumentDetails picks one of two flag enums by the runtime type of the options object and
 * calls the matching BuildOptionDescription. That method starts with the CPU ID in long format and
 * then calls AppendOption once for each known flag in a fixed order. AppendOption writes a flag's
 * name and localized text only when that flag is set, uses AppendSeparator to place a newline or
 * comma between entries, and clears the handled bit from the caller's copy of the flags through
 * its ref parameter.
 */
using System.Text;
using System.Windows.Forms;
using Obsaro.F6.Interfaces;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Protocol;

namespace Obsaro.F6.Util
{
	public class FInstrumentOptionsHelper
	{
		public static void ShowInstrumentDetails(IWin32Window oOwner, string sCpuID, object oOptions, int iFPGA, string sBoards)
		{
			// oOptions must be a boxed EF2KHardwareOptions or EHardwareOptions; any other type
			// makes the unboxing cast in the else branch throw InvalidCastException.
			if(oOptions is EF2KHardwareOptions)
			{
				EF2KHardwareOptions eOptions = (EF2KHardwareOptions) oOptions;
				// When no flags are set, no dialog is shown at all, not an empty one.
				if((int) eOptions == 0)
				{
					return;
				}

				// Always long format here; iFPGA and sBoards are not used on this path.
				string sOptionsDescription = BuildOptionDescription(sCpuID, eOptions, true);
				MessageBox.Show(oOwner, sOptionsDescription, SR.InstrumentOptions);
			}
			else
			{
				EHardwareOptions eOptions = (EHardwareOptions) oOptions;
				if((int) eOptions == 0)
				{
					return;
				}

				string sOptionsDescription = BuildOptionDescription(sCpuID, eOptions, true, iFPGA, sBoards);
				MessageBox.Show(oOwner, sOptionsDescription, SR.InstrumentOptions);
			}
		}

		public static string BuildOptionDescription(string sCpuID, EF2KHardwareOptions eOptions, bool bLongFormat)
		{
			StringBuilder oBuf = new StringBuilder();

			if(bLongFormat)
			{
				// The CPU ID line comes first, so in long format every option appended after it
				// starts on a new line.
				oBuf.Append(SR.CPUID + " " + sCpuID);
			}

			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.DCT, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.Dynamic, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.EuropeanReferenceDesignation, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.FaultRotate, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.MultiSourceManipulationMode, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.PhaseInterfaceBoard, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.PrecisionCrystalHardware, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.ProTest, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.SatelliteBoard, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.SecondSlaveBoard, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.SoftwarePhaseInterface, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.STG, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.TWG, bLongFormat);
			AppendOption(oBuf, ref eOptions, EF2KHardwareOptions.TWG1MegDRAM, bLongFormat);
			return oBuf.ToString();
		}

		public static string BuildOptionDescription(string sCpuID, EHardwareOptions eOptions, bool bLongFormat, int iFPGA, string sBoards)
		{
			StringBuilder oBuf = new StringBuilder();

			if(bLongFormat)
			{
				if(string.IsNullOrEmpty(sBoards))
				{
					// For example, with boards "X" the line reads as the CPUID label, the ID, then
					// "(X)"; null or empty boards drops the parentheses.
					oBuf.AppendFormat("{0} {1}", SR.CPUID, sCpuID);
				}
				else
				{
					oBuf.AppendFormat("{0} {1} ({2})", SR.CPUID, sCpuID, sBoards);
				}
			}

			string sFPGASuffix = string.Empty;
			// For example, iFPGA 3 gives " (FPGA v1)" and 4 gives " (FPGA v2)"; any value below 3
			// leaves the suffix empty.
			if(iFPGA >= 3)
			{
				sFPGASuffix = string.Format(" (FPGA v{0})", (iFPGA) - 3 + 1);
			}

			// The output order follows these calls, not the flag values.
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6810, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6885, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6895, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6909, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6910, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6865, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6920, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6800, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6812, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6816, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6020, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6010, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6002, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6001, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6820, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6825, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6875, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6842, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6860, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6841, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6843, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6844, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6845, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6870, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6835, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6005, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6003, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6803, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6011, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6351, bLongFormat);
			AppendOption(oBuf, ref eOptions, EHardwareOptions.F6871, bLongFormat);

			return oBuf.ToString();
		}

		private static void AppendOption(StringBuilder oBuf, ref EHardwareOptions eOptions, EHardwareOptions eOption, bool bLongFormat)
		{
			AppendOption(oBuf, ref eOptions, eOption, bLongFormat, string.Empty);
		}

		private static void AppendOption(StringBuilder oBuf, ref EHardwareOptions eOptions, EHardwareOptions eOption, bool bLongFormat, string sSuffix)
		{
			// A flag is written when any of its bits is set in eOptions.
			if((eOptions & eOption) == 0)
			{
				return;
			}
			// The key is the raw enum member name, while the F2K overload localizes its key.
			string sKey = eOption.ToString();

			var oLocalize = F6Comm.Localizer;
			// The third argument selects the long or short localized text for the flag.
			string sVal = oLocalize.EnumString(typeof(EHardwareOptions), eOption, bLongFormat ? "LONG" : "SHORT");

			AppendSeparator(oBuf, bLongFormat);
			oBuf.Append(string.Format("{0}", sKey));
			// An empty localized text leaves just the key, and the suffix is dropped with it.
			if(sVal.Length > 0)
			{
				oBuf.Append(string.Format(" - {0}{1}", sVal, sSuffix));
			}

			// Clearing the bit through ref means the caller's variable ends up holding only flags
			// that no call handled.
			eOptions = eOptions & ~eOption;
		}

		private static void AppendOption(StringBuilder oBuf, ref EF2KHardwareOptions eOptions, EF2KHardwareOptions eOption, bool bLongFormat)
		{
			if((eOptions & eOption) == 0)
			{
				return;
			}

			// This overload reads its texts from F6Shared.Localizer, while the other reads from
			// F6Comm.Localizer.
			var oLocalize = F6Shared.Localizer;
			string sKey = oLocalize.EnumString(typeof (EF2KHardwareOptions), eOption);
			string sVal = oLocalize.EnumString(typeof(EF2KHardwareOptions), eOption, bLongFormat ? "LONG" : "SHORT");

			AppendSeparator(oBuf, bLongFormat);
			oBuf.Append(string.Format("{0}", sKey));
			if(sVal.Length > 0)
			{
				oBuf.Append(string.Format(" - {0}", sVal));
			}

			eOptions = eOptions & ~eOption;
		}

		private static void AppendSeparator(StringBuilder oBuf, bool bLongFormat)
		{
			// No separator goes before the first entry; for example, short format with two set
			// flags gives "A - a, B - b", with no trailing comma.
			if(oBuf.Length == 0)
			{
				return;
			}

			if(bLongFormat)
			{
				oBuf.Append("\n");
			}
			else
			{
				oBuf.Append(", ");
			}
		}
	}
}
