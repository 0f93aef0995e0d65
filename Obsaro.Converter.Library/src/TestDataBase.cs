using System;
using System.Data;
using Obsaro.ProTesT.Common;
using System.Xml;


namespace Obsaro.Converter.Library
{
	/// <summary>
	/// TestDataBase class is a base class of all the converted tests/parameters.
	/// </summary>
	public abstract class TestDataBase : CommonBaseData
	{
		/// <summary>
		/// This xml element present in the TestData contains the data to be
		/// saved into the md_measurement_data xml database field.
		/// </summary>
		public XmlElement XML { get; set; }
		/// <summary>
		/// False for test and parameter definitions; set by derived types when the record holds
		/// results.
		/// </summary>
		public bool IsResultData { get; set; }

		public string Name { get; set; }
		public string MacroType { get; set; }
		public string Comments { get; set; }

		public char ZeroCrossing { get; set; }
		public string BatteryVoltage { get; set; }
		public int SenseDelay { get; set; }
		public int SenseDuration { get; set; }
		public string AlternateSourceName { get; set; }
		public char AlternateClockDriver { get; set; }
		public char MainClockDriver { get; set; }
		public int ExecType { get; set; }
		public string Sense { get; set; }
		public string Jumpers { get; set; }
		public string SrcFaultType { get; set; }
		public string MeasurementName { get; set; }

		public int Idx { get; set; }

		/// <summary>
		/// Default constructor
		/// </summary>
		public TestDataBase()
		{
		}

		/// <summary>
		/// Constructor to initialize from the service info xml element.
		/// </summary>
		/// <param name="oTestDataBaseElement"></param>
		public TestDataBase(XmlElement oTestDataBaseElement)
		{
			XML = oTestDataBaseElement;
			LoadFromXmlNode(oTestDataBaseElement);
		}

		/// <summary>
		/// Method to load from a data row
		/// </summary>
		public virtual void LoadFromDataRow(DataRow row)
		{
			// Columns are read in a fixed order starting after the current Idx, so a subclass must
			// have moved Idx past its own leading columns before calling this. Changing this order
			// shifts every later column.
			if (row != null)
			{
				// The pre-increment means the first column read here is at Idx + 1, not at Idx.
				ZeroCrossing = ReadRowChar(row, ++Idx);
				BatteryVoltage = ReadRowString(row, ++Idx);
				SenseDelay = ReadRowInt(row, ++Idx);
				SenseDuration = ReadRowInt(row, ++Idx);
				AlternateSourceName = ReadRowString(row, ++Idx);
				AlternateClockDriver = ReadRowChar(row, ++Idx);
				MainClockDriver = ReadRowChar(row, ++Idx);
				ExecType = ReadRowInt(row, ++Idx);
				Sense = ReadRowString(row, ++Idx);
				Jumpers = ReadRowString(row, ++Idx);
				SrcFaultType = ReadRowString(row, ++Idx);
				MeasurementName = ReadRowString(row, ++Idx);
			}
		}

		/// <summary>
		/// Method to deserialize from xml
		/// </summary>
		public virtual void LoadFromXmlNode(XmlElement oElement)
		{
			// XML element names are independent of column order but must match the names used when
			// the element was written.
			ZeroCrossing = ReadXmlChar(oElement, "zeroCrossing");
			BatteryVoltage = ReadXmlString(oElement, "batteryVoltage");
			SenseDelay = ReadXmlInt(oElement, "senseDelay");
			SenseDuration = ReadXmlInt(oElement, "senseDuration");
			AlternateSourceName = ReadXmlString(oElement, "alternateSourceName");
			AlternateClockDriver = ReadXmlChar(oElement, "alternateClockDriver");
			MainClockDriver = ReadXmlChar(oElement, "mainClockDriver");
			ExecType = ReadXmlInt(oElement, "execType");
			Sense = ReadXmlString(oElement, "senseConnection");
			Jumpers = ReadXmlString(oElement, "senseJumpers");
			SrcFaultType = ReadXmlString(oElement, "srcFaultType");
			MeasurementName = ReadXmlString(oElement, "measurementName");
		}
	}
}
