/*
 * Instrument for the 2253 model that hands its work to an external driver loaded by reflection
 * from Obsaro.F2K.Driver.dll in this assembly's folder; the driver is created on first use of
 * Driver and then reused. Connect turns the driver's numeric revision string into FWVersion and
 * MktgId, and the base time, heartbeat, battery and IP members either throw NotSupportedException
 * or return fixed values, so callers must keep to the members this model actually supports.
 */
using Obsaro.F6.Interfaces;
using System;
using System.IO;
using System.Reflection;

namespace Obsaro.F6.Services
{
    public class FInstrument2253 : FInstrument
    {
        public string ComPort { get; private set; }

        public FInstrument2253(string comPort)
        {
            ComPort = comPort;
        }

        private IInstrumentDriver GetF2KDriver()
        {
            // Load our assembly quietly
            var libAssemblyLocation = Path.Combine(Path.GetDirectoryName(this.GetType().Assembly.Location), "Obsaro.F2K.Driver.dll");
            // LoadFrom throws if the file is missing; if the type name is not found GetType
            // returns null and CreateInstance throws ArgumentNullException.
            Assembly lib = Assembly.LoadFrom(libAssemblyLocation);
            // Find our driver
            Type driverType = lib.GetType("Obsaro.F2K.Driver.F2KDriver");
            // Create an instance of it
            var driverObj = System.Activator.CreateInstance(driverType);
            // Cast it to our expected type
            IInstrumentDriver driver = driverObj as IInstrumentDriver;
            if (driver != null)
            {
                // Set the com port since we are now the external code
                driver.ComPort = ComPort;
                return driver;
            }
            // Reached when the created object does not implement IInstrumentDriver.
            throw new Exception("Unable to create instance of Obsaro.F2K.Driver.F2KDriver.");
        }

        private IInstrumentDriver _driver;
        public IInstrumentDriver Driver
        {
            get
            {
                if (_driver == null)
                {
                    // The first access pays the reflection cost, and any failure of GetF2KDriver
                    // surfaces here as an exception from the property.
                    _driver = GetF2KDriver();
                }
                return _driver;
            }
        }

        public override TimeSpan InstrumentTime
        {
            get
            {
                if (Driver.HasSatelliteOption)
                {
                    DateTime? dt = Driver.GetSatelliteTime();
                    if (dt != null)
                    {
                        // Only the time of day is kept; the date part of the satellite time is
                        // dropped.
                        return new TimeSpan(dt.Value.Hour, dt.Value.Minute, dt.Value.Second);
                    }
                }
                // Zero is returned when there is no satellite option or when the driver returns no
                // time.
                return TimeSpan.Zero;
            }
        }

        public bool Connect()
        {
            if (Driver.IsConnected)
            {
                int revision;
                if (int.TryParse(Driver.Revision, out revision))
                {
                    var iMinor = 0;
                    var iBuild = 0;
                    // Splits the revision two digits at a time from the right: 40213 gives build
                    // 13, then 402 gives minor 2 and major 4, so 4.2.13; 402 gives 4.2; 7 gives
                    // 7.0.
                    if (revision >= 10000)
                    {
                        iBuild = revision % 100;
                        revision = revision / 100;
                    }
                    if (revision >= 100)
                    {
                        iMinor = revision % 100;
                        revision = revision / 100;
                    }
                    // A build of zero yields a two-part version, so 40200 becomes 4.2 and not
                    // 4.2.0.
                    FWVersion = (iBuild == 0) ? new System.Version(revision, iMinor) : new System.Version(revision, iMinor, iBuild);
                }
                else
                {
                    // A revision that is not an integer is reported as 0.0.0; with no connection,
                    // false is returned and FWVersion and MktgId stay unchanged.
                    FWVersion = new System.Version(0, 0, 0);
                }
                // MktgId is the version text here, e.g. "4.2.13".
                this._MktgId = FWVersion.ToString();
                return true;
            }
            return false;
        }

        public override void Heartbeat()
        {
            throw new NotSupportedException();
        }

        public override void BatteryOff()
        {
            throw new NotSupportedException();
        }

        public override void BatteryOn(int voltage)
        {
            throw new NotSupportedException();
        }

        public override void SetIP(string sIP, string sMask, string sGateway)
        {
            // The 2253 does not support setting the IP address
            throw new NotSupportedException();
        }

        public override void GetIP(ref string sIP, ref string sMask, ref string sGateway)
        {
            throw new NotSupportedException();
        }

        public override Boolean Clear()
        {
            // There is nothing to clear on this model, so Clear always reports success.
            return true;
        }

        public override void AbortTest()
        {
            throw new NotSupportedException();
        }

        public override Obsaro.F6.Protocol.ReadHardwarePresent GetHardwareConfiguration(bool bCheckSlave)
        {
            // Only the model id is filled in; the slave-check flag is ignored.
            var hw = new Obsaro.F6.Protocol.ReadHardwarePresent();
            hw.ModelID = Protocol.EModelId.F2253;
            return hw;
        }

        public override string GetHardwareMarketingIdentifier(out System.Version oFWVersion)
        {
            // Reports 0.0.0 and an empty identifier; Connect is where the real version is set.
            oFWVersion = new System.Version(0, 0, 0);
            return String.Empty;
        }

        public override Boolean IsVariableBatteryPresent()
        {
            return false;
        }

        public override bool HasRecordingOption
        {
            get { return false; }
        }

        public override string[] GetValidBatteryVoltages()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This is the equivalent function to what G6 and 360 keeps. It's a cache variable
        /// that says if the master has been able to reach the slave connected over the
        /// network.
        /// </summary>
        public override Boolean IsGatewayAvailable()
        {
            // Always false for this model.
            return false;
        }
    }
}
