using System;
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using System.Xml.Serialization;


namespace Obsaro.F6.Services
{
	/// <summary>
	/// This class contains instrument administrative information.
	/// </summary>
	public class FInstrumentAdminInfo : ICloneable
	{
		#region Members

		/// <summary>
		/// This stores the CPU identification.
		/// </summary>
		[XmlAttribute("cpu-id")]
		public int CpuID { get; set; }

		/// <summary>
		/// This stores the instrument's serial number.
		/// </summary>
		[XmlAttribute("instrument-serial-number")]
		public string SerialNumber { get; set; }

		/// <summary>
		/// This stores the calibration date.
		/// </summary>
		[XmlAttribute("instrument-calibration-date")]
		public string CalibrationDate { get; set; }

		/// <summary>
		/// This stores the operator.
		/// </summary>
		[XmlAttribute("operator")]
		public string Operator { get; set; }

		/// <summary>
		/// This stores the model type.
		/// </summary>
		[XmlAttribute("model-type")]
		public string ModelType { get; set; }

		/// <summary>
		/// This stores the firmware marketing description.
		/// </summary>
		[XmlAttribute("firmware-marketing-description")]
		public string FirmwareMarketingDescription { get; set; }

		/// <summary>
		/// This stores the firmware build.
		/// </summary>
		[XmlAttribute("firmware-build")]
		public string FirmwareBuild { get; set; }

		/// <summary>
		/// This stores the instrument options.
		/// </summary>
		[XmlAttribute("instrument-options")]
		public int InstrumentOptions { get; set; }

		/// <summary>
		/// This stores the SV capability.
		/// </summary>
		[XmlAttribute("fpga-capability-code")]
		public int SVCapability { get; set; }

		/// <summary>
		/// This stores the SV capability.
		/// </summary>
		[XmlAttribute("fpga-capability")]
		public string OBS_SVCapability
		{
			// Write-only attribute kept for reading older XML. It always serializes as null, so it
			// is omitted on save.
			get { return null; }
			set
			{
				// "Level1" and "Level2" map to the FPGA member plus 1 or 2. Any other text must be
				// an ESVCapability name, or Enum.Parse throws.
				int iMask = 0;
				switch (value)
				{
					case "Level1":
						iMask = 1;
						value = "FPGA";
						break;
					case "Level2":
						iMask = 2;
						value = "FPGA";
						break;
				}
				SVCapability = (int)Enum.Parse(typeof(ESVCapability), value) + iMask;
			}
		}

		/// <summary>
		/// This stores the boards present.
		/// </summary>
		[XmlAttribute("boards-present")]
		public string Boards { get; set; }
		#endregion

		#region Interface
		/// <summary>
		/// This method clears the instrument information.
		/// </summary>
		public void Clear()
		{
			// Only the serial number and calibration date are reset. All other fields are kept.
			this.SerialNumber = String.Empty;
			this.CalibrationDate = String.Empty;
		}

		#region ICloneable Members

		public object Clone()
		{
			// Shallow copy. Every field is a value type or an immutable string, so the copy is
			// fully independent.
			return this.MemberwiseClone();
		}
		#endregion
		#endregion Interface
	}
}
