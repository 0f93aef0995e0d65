/*
 * Holds an instrument's serial number, calibration date and firmware version as strings.
 */
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Data {
	public class InstrumentInfo {
		public string SerialNumber { get; set; }
		public string CalibrationDate { get; set; }
		public string FirmwareVersion { get; set; }
	}
}
