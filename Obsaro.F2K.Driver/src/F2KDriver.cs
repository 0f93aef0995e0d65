/*
 * Connects the test framework to test-set instruments reached over a COM port. It reads and caches
 * the instrument configuration, checks it against a list of supported device numbers, and hands
 * each test to a driver that DriverBase.CreateDriver builds from that configuration. The cached
 * configuration is fetched lazily through CurrentConfiguration. It is discarded whenever the COM
 * port changes or a satellite query runs, so those calls can start fresh instrument traffic. Each
 * public operation follows the same order: validate the configuration, create a driver, do the
 * work, then release the COM port in a finally block. Run(RunnableTestBase) is the general entry
 * point: it picks the typed Run overload and turns unexpected exceptions into an Error status.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F2K.Driver.Sequencers;
using Obsaro.F2K.IO;
using Obsaro.F6.Interfaces;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using F2KInstrument = Obsaro.F2K.IO.F2KInstrument;

namespace Obsaro.F2K.Driver
{
    /// <summary>
    /// The F2K test driver
    /// </summary>
	public class F2KDriver : IInstrumentDriver
	{
        #region Fields

        /// <summary>
        /// The current configuration of the instrument.
        /// </summary>
        private Configuration _currentConfiguration = null;

        /// <summary>
        /// The driver instance.
        /// </summary>
        private DriverBase _driver = null;

        #endregion


        #region Com Port

        /// <summary>
        /// Gets or sets the COM port.
        /// </summary>
        /// <value>Example: "COM2".</value>
        public string ComPort
        {
            // The port setting is held and read through F2KInstrument, not stored in this object.
            get { return F2KInstrument.GetComPort(); }
            set
            {
                // If this is a new com port detail, we need to 
                // reset the configuration.
                if (F2KInstrument.GetComPort() != value)
                {
                    F2KInstrument.SetComPort(value);
                    // Dropping the cached configuration makes the next CurrentConfiguration read
                    // query the instrument on the new port; assigning the same port again keeps
                    // the cache.
                    CurrentConfiguration = null;
                }
            }
        }

        #endregion

        #region Connecting

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected
        {
            // Reading this may contact the instrument, because the CurrentConfiguration getter
            // retries retrieval whenever nothing is cached, and a failed attempt reads as not
            // connected.
            get
            {
                // We determine we are connected to an instrument if 
                // we can retrieve the configuration
                return CurrentConfiguration != null;
            }
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The model e.g. "2253" or empty string if not connected to an instrument</value>
        public string Model
        {
            get
            {
                // Reads the field, not CurrentConfiguration, so asking for the model never starts
                // a retrieval; it reflects only what an earlier call already cached.
                if (_currentConfiguration != null)
                {
                    // The model enum is reported through its short value, and only the first
                    // instrument in the configuration is described.
                    return ((short)_currentConfiguration.Instruments[ 0 ].Model).ToString();
                }

                return string.Empty;
            }
        }


        /// <summary>
        /// Gets the revision.
        /// </summary>
        /// <value>The revision e.g. "4.50" or empty string if not connected to an instrument.</value>
        public string Revision
        {
            get
            {
                if (_currentConfiguration != null)
                {
                    // Like Model, this uses only the cached field and the first instrument, and
                    // never triggers a retrieval.
                    return _currentConfiguration.Instruments[ 0 ].Revision.ToString();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the configuration of the instrument.
        /// </summary>
        /// <value>The configuration of the instrument.</value>
        public string Configuration
        {
            // Uses the field directly, so it returns an empty string if no configuration has been retrieved yet.
            get
            {
                if (_currentConfiguration == null)
                {
                    return string.Empty;
                }

                // Builds one line per instrument: an instrument with sources A and B gives "F2253
                // Rev. 4.50 (A, B) [n]", where n is the numeric hardware options value, and each
                // line ends with a newline character.
                StringBuilder oResult = new StringBuilder();
                foreach (var instrument in _currentConfiguration.Instruments)
                {
                    StringBuilder oSources = new StringBuilder();
                    foreach (string source in instrument.Sources)
                    {
                        // A separator is added only between names, so one source yields just its
                        // name and no sources yield empty parentheses.
                        if (oSources.Length > 0)
                        {
                            oSources.Append(", ");
                        }

                        oSources.Append(source);
                    }
                    
                    oResult.Append(string.Format("F{0} Rev. {1} ({2}) [{3}]\n", (short)instrument.Model, instrument.Revision, oSources,
                                                 ((short)instrument.HardwareOptions)));
                }

                return oResult.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the current configuration of the instrument.
        /// </summary>
        /// <value>The current configuration.</value>
        public Configuration CurrentConfiguration
        {
            get
            {
                // Lazy load: a successful retrieval is cached, while a failure leaves the field
                // null so the next read tries again.
                if (_currentConfiguration == null)
                {
                    try
                    {
                        _currentConfiguration = DriverBase.RetrieveCurrentConfiguration();
                        return _currentConfiguration;
                    }
                    catch (Exception ex)
                    {
                        // Any exception is traced and swallowed; callers see only a null
                        // configuration and never the cause.
                        TraceHelper.Trace("F2KDriver", "Unable to retrieve current configuration: /n{0}", ex);
                        _currentConfiguration = null;
                        return _currentConfiguration;
                    }
                    finally
                    {
                        // The COM port is released after every retrieval attempt, whether it
                        // succeeded or failed; returning an already cached value does not touch
                        // the port.
                        F2KInstrument.ReleaseComPort();
                    }
                }
                else
                {
                    return _currentConfiguration;
                }
            }
            // Private so only this class can replace or clear the cache; assigning null forces the
            // next get to query the instrument.
            private set { _currentConfiguration = value; }
        }

        #endregion

        #region Runnable Tests

        /// <summary>
        /// Runs the specified test.
        /// </summary>
        /// <param name="test">The test to run.</param>
        /// <param name="runner">The runner.</param>
        /// <returns>True if test ran, false otherwise.</returns>
        /// <exception cref="InvalidCastException">'test' is not of type ResponseTest.</exception>
        public bool Run( GenericResponseTest test, TestRunner runner )
        {
            TextWriterTraceListener oListener = null;
            bool bPassed = false;

            try
            {
                // Throws if the configuration cannot be read, lists no instruments or contains an
                // unsupported device; such exceptions reach the catch below when they are
                // F2KDriverException instances.
                ValidateCurrentConfiguration();
                // A new driver is built for every run from the validated configuration and
                // replaces any earlier one in _driver; null means no driver matches this
                // configuration.
                _driver = DriverBase.CreateDriver( CurrentConfiguration );

                // Unsupported instrument.
                if ( _driver == null )
                {
                    runner.NotifyStatus( test, ETestProgress.Failed, "Unsupported instrument configuration.", 0, 0, true );
                }
                else if ( test.ResponseTest is ResponseTestSingle )
                {
                    // Each branch casts to the matched type so the matching typed Run overload is
                    // chosen at compile time; because an is check also matches derived types, the
                    // first matching branch wins, and reordering the checks can change which
                    // overload runs.
                    bPassed = _driver.Run( ( ResponseTestSingle )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestMultiple )
                {
                    bPassed = _driver.Run( ( ResponseTestMultiple )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampDoubleStepped )
                {
                    bPassed = _driver.Run( ( ResponseTestRampDoubleStepped )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampAngle )
                {
                    bPassed = _driver.Run( ( ResponseTestRampAngle )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampIndPickup )
                {
                    bPassed = _driver.Run( ( ResponseTestRampIndPickup )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampStepped )
                {
                    bPassed = _driver.Run( ( ResponseTestRampStepped )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampManual )
                {
                    bPassed = _driver.Run( ( ResponseTestRampManual )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampPulsed )
                {
                    bPassed = _driver.Run( ( ResponseTestRampPulsed )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampTimedSmooth )
                {
                    bPassed = _driver.Run( ( ResponseTestRampTimedSmooth )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampDoubleSmooth )
                {
                    bPassed = _driver.Run( ( ResponseTestRampDoubleSmooth )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestRampSmooth )
                {
                    bPassed = _driver.Run( ( ResponseTestRampSmooth )test.ResponseTest, runner );
                }
                else if ( test.ResponseTest is ResponseTestBinarySearch )
                {
                    bPassed = _driver.Run( ( ResponseTestBinarySearch )test.ResponseTest, runner ); 
                }
                else
                {
                    // Unrecognised response test types fail with a status message instead of an
                    // exception, and the method returns false.
                    runner.NotifyStatus( test, ETestProgress.Failed, "Test not supported for F2253 instrument.", 0, 0, true );
                }
            }
            catch(F2KDriverException ex)
            {
                // Only F2KDriverException is caught here; any other exception propagates once the
                // finally block has released the port.
                runner.NotifyException(test, ex.Message);
                bPassed = false;
            }
            finally
            {
                // Releasing in finally keeps the port free for the next operation even when
                // validation or the test run throws.
                F2KInstrument.ReleaseComPort();

                if ( oListener != null )
                {
                    Trace.Listeners.Remove(oListener);
                    oListener.Close();
                }
            }

            // True only when a typed driver run reported success; every other path leaves false.
            return bPassed;
        }

        #endregion

        #region Simulations

        /// <summary>
        /// Runs the specified test.
        /// </summary>
        /// <param name="test">The test to run.</param>
        /// <param name="runner">The runner.</param>
        /// <returns>True if test ran, false otherwise.</returns>
        /// <exception cref="InvalidCastException">'test' is not of type StateSimulationTest.</exception>
        public bool Run(StateSimulationTest test, TestRunner runner)
        {
            TextWriterTraceListener oListener = null;
            bool bPassed = false;

            try
            {
                // Same validation and driver creation as the response-test overload, but nothing
                // is caught here, so any exception goes to the caller after the port is released.
                ValidateCurrentConfiguration();
                _driver = DriverBase.CreateDriver( CurrentConfiguration );

                // Unsupported instrument.
                if ( _driver == null )
                {
                    runner.NotifyStatus( test, ETestProgress.Failed, "Unsupported instrument configuration.", 0, 0, true );
                    // Returning inside try still runs the finally block, so the port is released
                    // on this path too.
                    return bPassed;
                }
                else if ( test.States.Count > 0)
                {
                    // A simulation needs at least one state; an empty state list is reported as
                    // Failed and returns false.
                    bPassed = _driver.Run(test, runner);
                }
                else
                {
                    runner.NotifyStatus(test, ETestProgress.Failed, "Test not supported for F2253 instrument.", 0, 0, true);
                }
            }
            finally
            {
                F2KInstrument.ReleaseComPort();

                if (oListener != null)
                {
                    Trace.Listeners.Remove(oListener);
                    oListener.Close();
                }
            }

            return bPassed;
        }

        #endregion

        #region Transient Playback Tests

        /// <summary>
        /// Runs the specified test.
        /// </summary>
        /// <param name="test">The test to run.</param>
        /// <param name="runner">The runner.</param>
        /// <returns>True if test ran, false otherwise.</returns>
        /// <exception cref="InvalidCastException">'test' is not of type TransientPlaybackTest.</exception>
        public bool Run( TransientPlaybackTest test, TestRunner runner )
        {
            TextWriterTraceListener oListener = null;
            bool bPassed = false;

            try
            {
                ValidateCurrentConfiguration();
                // Follows the same steps as the simulation overload, including letting exceptions
                // propagate to the caller.
                _driver = DriverBase.CreateDriver( CurrentConfiguration );

                // Unsupported instrument.
                if ( _driver == null )
                {
                    runner.NotifyStatus( test, ETestProgress.Failed, "Unsupported instrument configuration.", 0, 0, true );
                    return bPassed;
                }
                else if(test.States.Count > 0)
                {
                    bPassed = _driver.Run(test, runner);
                }
                else
                {
                    runner.NotifyStatus( test, ETestProgress.Failed, "Test not supported for F2253 instrument.", 0, 0, true );
                }
            }
            finally
            {
                F2KInstrument.ReleaseComPort();

                if ( oListener != null )
                {
                    Trace.Listeners.Remove( oListener );
                    oListener.Close();
                }
            }

            return bPassed;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Ensures a usable configuration is cached before any instrument operation, throwing one
        /// of the static F2KDriverException values otherwise.
        /// </summary>
        private void ValidateCurrentConfiguration()
        {
            try
            {

                short[] supportedInsturments = new short[]
                                                   {
                                                       2251, 2252, 2253
                                                   };

                // A null here means the getter has just tried and failed; this second attempt
                // turns a repeated failure into an exception instead of a null.
                if ( CurrentConfiguration == null )
                {
                    try
                    {
                        CurrentConfiguration = DriverBase.RetrieveCurrentConfiguration();
                    }
                    catch(Exception ex)
                    {
                        TraceHelper.Trace("F2KDriver", "Unable to retrieve current configuration: /n{0}", ex);
                        throw F2KDriverException.UnableToObtainConfigurationInformationFromInstrument;
                    }
                }

                // The count check must come first: Any over an empty list is false, so an empty
                // configuration would otherwise pass the support check below.
                if ( CurrentConfiguration.Instruments.Count == 0 )
                {
                    throw F2KDriverException.NoInstrumentFound;
                }

                // A single instrument with an unlisted device number rejects the whole
                // configuration, even when the others are listed.
                if(CurrentConfiguration.Instruments.Any(x => !supportedInsturments.Contains(x.DeviceNumber)))
                {
                    throw F2KDriverException.InstrumentNotSupported;
                }
            }
            finally
            {
                // Retrieval may have opened the port, so it is released on every exit, including
                // each throw above.
                F2KInstrument.ReleaseComPort();
            }
        }

        #endregion

        #region Open Services
        /// <summary>
        /// Runs the specified test.
        /// </summary>
        /// <param name="test">The test to run.</param>
        /// <param name="runner">The runner.</param>
        /// <returns>True if test ran, false otherwise.</returns>
        public bool Run(RunnableTestBase test, TestRunner runner)
        {
            bool bReturnValue = false;

            // Each supported type is tried with an as cast in turn: GenericResponseTest first,
            // then StateSimulationTest, then TransientPlaybackTest.
            GenericResponseTest ResponseTest = test as GenericResponseTest;


            if (ResponseTest != null)
            {
                try
                {
                    // Ready is reported before the run starts; any exception escaping the typed
                    // Run becomes an Error status and a false return.
                    runner.NotifyStatus(test, ETestProgress.Ready, string.Empty, 0, runner.CurrentState);
                    bReturnValue = Run(ResponseTest, runner);

                    
                }
                catch (Exception)
                {

                    // The exception itself is discarded; only a fixed message reaches the runner.
                    runner.NotifyStatus(test, ETestProgress.Error, "Error during test execution.", 0, runner.CurrentState, true);
                }
            }
            else
            {
                StateSimulationTest StateTest = test as StateSimulationTest;

                if (StateTest != null)
                {
                    try
                    {
                        runner.NotifyStatus(test, ETestProgress.Ready, string.Empty, 0, runner.CurrentState);
                        bReturnValue = Run(StateTest, runner);
                    }
                    catch (Exception)
                    {
                        runner.NotifyStatus(test, ETestProgress.Error, "Error during test execution.", 0, runner.CurrentState, true);

                    }
                }
                else
                {
                    TransientPlaybackTest TransientPlaybackTest = test as TransientPlaybackTest;

                    if (TransientPlaybackTest != null)
                    {
                        try
                        {
                            runner.NotifyStatus(test, ETestProgress.Ready, string.Empty, 0, runner.CurrentState);
                            bReturnValue = Run(TransientPlaybackTest, runner);
                        }
                        catch (Exception)
                        {
                            runner.NotifyStatus(test, ETestProgress.Error, "Error during test execution.", 0, runner.CurrentState, true);
                        }
                    }
                    else
                    {
                        // An unsupported type is both reported to the runner and thrown, so unlike
                        // the other paths this one ends with an ArgumentOutOfRangeException for
                        // the caller.
                        runner.NotifyStatus(test, ETestProgress.Error, "This type of test is not supported by the F2K Driver.", 0, runner.CurrentState, true);
                        throw new ArgumentOutOfRangeException("test", test.GetType(), "The type of 'test' is not supported by the F2K Driver.");
                    }
                }
            }

            return bReturnValue;
        }


        /// <summary>
        /// Turns battery on.
        /// </summary>
        /// <param name="voltage">The battery voltage.</param>
        public void TurnBatteryOn(short voltage)
        {
            // The port is released in finally even when the voltage check throws before the
            // instrument is touched.
            try
            {
                // Validate that the voltage supplied is discrete
                if (!new List<int> {0, 48, 125, 250}.Contains(voltage))
                {
                    // Checking before scaling keeps the multiplication in range: the largest
                    // allowed value, 250, becomes 25000, which fits a short (maximum 32767), and
                    // 48 becomes 4800.
                    throw new ArgumentOutOfRangeException("voltage", voltage, "F2K only supports values 0, 48, 125, 250 for battery voltage.");
                }

                // The voltage is passed in volts but the instrument expects it in hundredths of volts.
                voltage *= 100;

                ValidateCurrentConfiguration();
                _driver = DriverBase.CreateDriver(CurrentConfiguration);

                // If no driver matches the configuration, nothing is sent and the call returns
                // without any error.
                if (_driver != null)
                {
                    // Only the first instrument's current battery state and amplitude are passed
                    // along with the requested voltage.
                    Model.Sequencing.Sequence batterySequencer = BaseSequencer.SetBatteryOn(voltage, CurrentConfiguration.Instruments[0].BatteryIsTurnedOn,
                                                                                CurrentConfiguration.Instruments[0].BatteryAmplitude);

                    batterySequencer.Run();
                }
            }
            finally
            {
                F2KInstrument.ReleaseComPort();
            }
        }

        /// <summary>
        /// Turns battery off.
        /// </summary>
        public void TurnBatteryOff()
        {
            try
            {
                ValidateCurrentConfiguration();
                _driver = DriverBase.CreateDriver(CurrentConfiguration);

                if (_driver != null)
                {
                    // Mirrors TurnBatteryOn without a voltage; nothing is sent when no driver
                    // matches.
                    Model.Sequencing.Sequence batterySequencer = BaseSequencer.SetBatteryOff();
                    batterySequencer.Run();
                }
            }
            finally
            {
                F2KInstrument.ReleaseComPort();
            }
        }

        /// <summary>
        /// Returns the current time from the satellite global clock.
        /// </summary>
        /// <returns>Null if no satellite time available.</returns>
        public DateTime? GetSatelliteTime()
        {
        	// Clearing the cache forces the getter below to query the instrument again, so each
        	// call reads a fresh time; the shared cached configuration is replaced as well, or
        	// left null when the query fails.
        	CurrentConfiguration = null;

            if (CurrentConfiguration != null)
            {
                return CurrentConfiguration.SatelliteTime;
            }


            // Also reached when retrieval fails; a retrieved configuration may still yield a null
            // SatelliteTime above.
            return null;
        }

        public bool HasSatelliteOption
        {
            // Like GetSatelliteTime, each read discards the cached configuration and queries the
            // instrument again.
            get
            {
                // Retrieve the current configuration of the instrument.
            	CurrentConfiguration = null;

                if (CurrentConfiguration != null)
                {
                    if (CurrentConfiguration.HasSatelliteOption != null)
                        return (bool) CurrentConfiguration.HasSatelliteOption;
                }

                // Both a failed retrieval and a null option value read as false.
                return false;
            }
        }
        #endregion
    }
}
