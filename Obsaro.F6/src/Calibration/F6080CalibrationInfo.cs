/*
 * Holds a system date-time and a calibration date-time as settable properties.
 */
using System;
using CysaRo;
using Obsaro.F6.Calibration;
using Obsaro.F6.LocalizedStrings;


namespace Obsaro.F6.Calibration
{
	public class F6080CalibrationInfo
	{
		public DateTime SysDateTime { get; set; }
		public DateTime CalibDateTime { get; set; }
	}
}
