/*
 * Describes one instrument as reported during configuration: model number, revision, source
 * symbols and a hardware option bit field, plus battery readings set after construction. Create is
 * the entry point and picks a model-specific subclass by device number, and ValidAmplitude is the
 * hook those subclasses override. The derived properties only read the stored values: battery
 * presence and the master role come from the source symbols, and board presence comes from single
 * bits of the options.
 */
using System;
using Obsaro.F2K.Driver.Collections;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F6.Interfaces;
using System.Linq;
namespace Obsaro.F2K.Driver.Model.Instrument
{
    public class F2KInstrument
    {
        #region DB Collected Information
        public short Revision { get; private set; }
        public short DeviceNumber { get; private set; }
        /// <summary>
        /// Device number 0 is rejected; any other number is cast straight to EInstruments, and the
        /// cast does not check that it is a defined member.
        /// </summary>
        public EInstruments Model
        {
            get
            {
                if (DeviceNumber == 0)
                {
                    throw F2KDriverException.InstrumentNotSupported;
                }

                return (EInstruments)DeviceNumber;
            }
        }
        public TwoCharacterCollection Sources { get; private set; }
        public EF2KHardwareOptions HardwareOptions { get; private set; }
        public short BatteryAmplitude { get; set; }
        public string BatteryState { get; set; }
        /// <summary>
        /// True only for the exact, case-sensitive text "ON"; null or any other value gives false.
        /// </summary>
        public bool BatteryIsTurnedOn
        {
            get
            {
                if (BatteryState == "ON")
                {
                    return true;
                }
                return false;
            }
        }
        public bool BatteryPresent
        {
            get
            {
                string s = LogicalNamesConverter.ToSymbol(ELogicalNames.Battery);
                return Sources.Contains(s);
            }
        }
        /// <summary>
        /// Each board check tests one bit of the options: 8192 is bit 13 and 2048 is bit 11, so
        /// options of 10240 report both boards.
        /// </summary>
        public bool SatelliteBoardPresent
        {
            get
            {
                return ((int)HardwareOptions & 8192) == 8192;
            }
        }
        public bool WaveformBoardPresent
        {
            get
            {
                return ((int)HardwareOptions & 2048) == 2048;
            }
        }
        #endregion

        public bool IsMaster
        {
            get
            {
                return Sources.Contains("MA");
            }
        }

        /// <summary>
        /// Numbers 2251, 2252 and 2253 get their own subclass; every other number, including 0,
        /// gets the base class.
        /// </summary>
        public static F2KInstrument Create(Int16 deviceNumber, Int16 revision, TwoCharacterCollection sources, Int16 options)
        {
            if (deviceNumber == 2253)
            {
                return new F2253Instrument(deviceNumber, revision, sources, options);
            }
            else if (deviceNumber == 2252)
            {
                return new F2252Instrument(deviceNumber, revision, sources, options);
            }
            else if (deviceNumber == 2251)
            {
                return new F2251Instrument(deviceNumber, revision, sources, options);
            }
            else
            {
                return new F2KInstrument(deviceNumber, revision, sources, options);
            }
        }

        internal F2KInstrument(short deviceNumber, short revision, TwoCharacterCollection sources, short options)
        {
            DeviceNumber = deviceNumber;
            Revision = revision;
            Sources = sources;
            HardwareOptions = (EF2KHardwareOptions) options;
        }

        internal virtual bool ValidAmplitude(Test test, Source source)
        {
            return true;
        }
    }
}
