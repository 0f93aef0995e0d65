/*
 * Holds a serial number, instrument type, and system and calibration date-times as settable
 * properties.
 */
using System;

namespace Obsaro.F6.Calibration
{
	public class F6150CalibrationInfo
	{
		public string SerialNumber { get; set; }
		public string InstrumentType { get; set; }
		public DateTime SysDateTime { get; set; }
		public DateTime CalibDateTime { get; set; }
	}
}
