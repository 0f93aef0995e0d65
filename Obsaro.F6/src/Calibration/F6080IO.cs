/*
 * Drives an F6080 calibration instrument over an RS-232 port at 19200 baud, 8N1, with CRLF lines
 * and a one-second read timeout. Each command is a two-character code, optionally followed
 * directly by its parameters, sent as one line after the input and output buffers are cleared and
 * a one-second pause. Query methods then wait a fixed time and read the reply line by line; a line
 * starting with "***" is treated as an instrument error and stored in LastError and
 * LastErrorString instead of being returned. Numeric, date and frequency replies are parsed from
 * those lines, and failures give defaults rather than exceptions.
 */
using System;
using System.IO.Ports;
using System.Globalization;


namespace Obsaro.F6.Calibration
{
    public class F6080IO
    {
        /// <summary>
        /// Port number passed to the int constructor; Open takes its own port number argument.
        /// </summary>
        private int m_iPort;
        /// <summary>
        /// Shared by all commands; it is null before a successful open or after Close, and then
        /// writes are skipped.
        /// </summary>
        private SerialPort m_oPort;

        /// <summary>
        /// Instrument error number parsed from the last "***" reply; each new command resets it to
        /// 0.
        /// </summary>
        private int m_iLastErrorNo;
        public String LastErrorString
        {
            get { return m_sLastError; }
        }
        public int LastError
        {
            get { return m_iLastErrorNo; }
        }

        /// <summary>
        /// Holds an exception message or the raw "***" error line; each new command clears it.
        /// </summary>
        private string m_sLastError = "";
        private bool m_bPortOpen = false;

        /// <summary>
        /// Leaves the port unset, so commands send nothing until Open succeeds.
        /// </summary>
        public F6080IO()
        {
        }



        /// <summary>
        /// Takes an already configured port on trust as open and sends *CLS to clear the
        /// instrument's error queue straight away.
        /// </summary>
        public F6080IO(SerialPort oPort)
        {
            this.m_oPort = oPort;
            m_bPortOpen = true;
            m_sLastError = "";
            ClearErrorQueue();
        }


        public F6080IO( int iPortNo )
        {
            m_bPortOpen = false;
            m_sLastError = "";
            m_iPort = iPortNo;
            // Opens COM<iPortNo>; if that fails, the message is left in LastErrorString.
            Open(iPortNo);
        }


        public bool Open( int iPortNo )
        {
            // If the port is already opened, don't bother re-establishing it...
            if ( m_oPort != null && m_oPort.IsOpen && m_bPortOpen)
            {
                // Returns early only when the port exists, reports open and was opened through
                // this class.
                return true;
            }



            bool bRet = false;
            string sPort = String.Format("COM{0}", iPortNo);

            // A new SerialPort object is created on every real open.
            m_oPort = new SerialPort(sPort);

            m_oPort.BaudRate = 19200;
            m_oPort.Parity = Parity.None;
            m_oPort.StopBits = StopBits.One;
            m_oPort.DataBits = 8;
            m_oPort.Handshake = Handshake.None;

            // ReadLine and WriteLine use this terminator; ClearErrorQueue changes it for a moment.
            m_oPort.NewLine = "\r\n";
            // Reads that get no line within one second throw, and GetResponse turns that into an
            // empty reply.
            m_oPort.ReadTimeout = 1000;

            m_sLastError = "";

            try
            {
                // On failure, false is returned and the exception message is kept in
                // LastErrorString.
                m_oPort.Open();
                m_bPortOpen = true;
                bRet = true;
            }
            catch( Exception ex )
            {
                m_sLastError = ex.Message;
            }

            return bRet;
        }


        public void Close()
        {
            // Afterwards the port field is null, so later commands send nothing.
            m_oPort.Close();
            m_bPortOpen = false;
            m_oPort = null;
        }


        #region Commands

        /// <summary>
        /// Command codes are two-character hex strings with the parameters appended, for example
        /// range 2 on a high-voltage measurement is sent as "012".
        /// </summary>
        private const String CmdHighVoltageMeasurement = "01";
        private const String CmdHighCurrentMeasurement = "02";
        private const String CmdFrequencyMeasurementV = "03";
        private const String CmdFrequencyMeasurementC = "04";
        private const String CmdLogicInputTimer = "05";
        private const String CmdLogicInputMeasureAV = "06";
        private const String CmdLogicInputMeasureAC = "07";
        private const String CmdLogicInputMeasureBV = "08";
        private const String CmdLogicInputMeasureBC = "09";
        private const String CmdLogicOutputMeasure = "0A";
        private const String CmdDCMeterLowV = "0B";
        private const String CmdDCMeterLowC = "0C";
        private const String CmdLogicInputTimerReset = "0D";

        private const String CmdReadSerialNumbers = "10";
        private const String CmdWriteSerialNumbers = "11";
        private const String CmdDeleteSerialNumbers = "12";

        private const String CmdOscillatorCalibration = "80";

        private const String CmdHighVoltageCalibration1 = "81";
        private const String CmdHighVoltageCalibration2 = "82";
        private const String CmdHighVoltageCalibration3 = "83";

        private const String CmdHighCurrentCalibration1 = "84";
        private const String CmdHighCurrentCalibration2 = "85";
        private const String CmdHighCurrentCalibration3 = "86";

        private const String CmdLowVoltageCalibration1 = "87";
        private const String CmdLowVoltageCalibration2 = "88";
        private const String CmdLowVoltageCalibration3 = "89";

        private const String CmdLowCurrentCalibration1 = "8A";
        private const String CmdLowCurrentCalibration2 = "8B";
        private const String CmdLowCurrentCalibration3 = "8C";


        private const String CmdSetSystemDateTime = "90";
        private const String CmdGetSystemDateTime = "91";
        private const String CmdSetCalibrationDateTime = "92";
        private const String CmdGetCalibrationDateTime = "93";
        /// <summary>
        /// Sent with a bare LF terminator, unlike the other commands.
        /// </summary>
        private const String CmdClearErrorQueue = "*CLS";

        /// <summary>
        /// Appended to the frequency command as its parameter, so the line sent is "033".
        /// </summary>
        private const int FrequencyMeasurementGateTime = 3;
        #endregion


        public void ClearErrorQueue()
        {
            // *CLS goes out with only "\n" as its terminator, and CRLF is restored afterwards so
            // later reads and writes use CRLF again.
            m_oPort.NewLine = "\n";
            SendCommand(CmdClearErrorQueue);
            // Gives the instrument a second to process the clear before the terminator is switched
            // back.
            Delay(1000);
            m_oPort.NewLine = "\r\n";
        }

        /// <summary>
        /// Get a Fx member voltage or current measurement
        /// </summary>
        /// <param name="opt">HV or HC measurement</param>
        /// <param name="iRange">range</param>
        /// <returns></returns>
        public Double GetMeasurement( EMeasureOption opt, int iRange )
        {
            // Defaults to high current, and only HIGH_VOLTAGE_MEASUREMENT selects voltage.
            String cmd = CmdHighCurrentMeasurement;
            if( opt == EMeasureOption.HIGH_VOLTAGE_MEASUREMENT )
                cmd = CmdHighVoltageMeasurement;
            SendCommand(cmd, String.Format("{0}", iRange));
            // Waits 3 seconds, while the dedicated voltage and current methods wait 4.
            Delay(3000);
            return GetDoubleResponse();
        }

        public Double GetHighVoltageMeasurement(int iRange)
        {
            String cmd = CmdHighVoltageMeasurement;
            SendCommand(cmd, String.Format("{0}", iRange));
            Delay(4000);
            return GetDoubleResponse();
        }

        public Double GetHighCurrentMeasurement(int iRange)
        {
            String cmd = CmdHighCurrentMeasurement;
            SendCommand(cmd, String.Format("{0}", iRange));
            Delay(4000);
            return GetDoubleResponse();
        }

        public FrequencyResponse GetFrequencyMeasurementV()
        {
            String cmd = CmdFrequencyMeasurementV;
            // The int overload appends the gate time in decimal, so the line sent is "033".
            SendCommand(cmd, (int)FrequencyMeasurementGateTime);
            Delay(4000);
            // The reply spans four lines, which are read in order into the response fields.
            return GetFrequencyResponse();
        }

        /// <summary>
        /// Wire port B input .032 map .01 prime to F6080 Port B input. Wire port A output .002 map .02 prime to F6080 Port A input
        /// </summary>
        /// <param name="iTime">logic input time in ms</param>
        /// <param name="iTransition1">logic output 1 from .01 prime, this will trigger A</param>
        /// <param name="iTransition2">logic output 2 from .01 prime, this will reset A</param>
        public void LogicInputTimer(int iTime, int iTransition1, int iTransition2)
        {
            String cmd = CmdLogicInputTimer;
            // Three values are joined by commas and sent right after the code, for example
            // "05100,1,0".
            String param = String.Format("{0},{1},{2}", iTime, iTransition1, iTransition2);
            SendCommand(cmd, param);
            // The command has no reply to read, so it only waits.
            Delay(3000);
        }

        /// <summary>
        /// Wire port A input AV map logic output .008@group F3.
        /// </summary>
        /// <returns></returns>
        public Double GetLogicInputMeasurementAVoltage()
        {
            String cmd = CmdLogicInputMeasureAV;
            SendCommand(cmd);
            Delay(3000);
            return GetDoubleResponse();
        }

        /// <summary>
        /// Wire port A input AC map logic output .008@group F4.
        /// </summary>
        /// <returns></returns>
        public Double GetLogicInputMeasurementACurrent()
        {
            String cmd = CmdLogicInputMeasureAC;
            SendCommand(cmd);
            Delay(3000);
            return GetDoubleResponse();
        }

        /// <summary>
        /// Wire port B input BV map logic output .008@group F2.
        /// </summary>
        /// <returns></returns>
        public Double GetLogicInputMeasurementBCurrent()
        {
            String cmd = CmdLogicInputMeasureBC;
            SendCommand(cmd);
            // Waits one second, shorter than the other logic-input measurements.
            Delay(1000);
            return GetDoubleResponse();
        }

        /// <summary>
        /// Wire port A output .002 map .01 prime to port B input.
        /// </summary>
        /// <returns></returns>
        public Double GetLogicOutputMeasurement()
        {
            String cmd = CmdLogicOutputMeasure;
            SendCommand(cmd);
            Delay(3000);
            return GetDoubleResponse();
        }

        /// <summary>
        /// Wire  port D low voltage output .03 DC 1.5 volts map to port A meter input AV.
        /// </summary>
        /// <param name="iRange"></param>
        /// <param name="iDACVoltage"></param>
        /// <param name="iNominalGain"></param>
        /// <returns></returns>
        public Double GetDCMeterLowVoltage(int iRange, int iDACVoltage, int iNominalGain)
        {
            String cmd = CmdDCMeterLowV;
            // Range, DAC value and nominal gain are sent as comma-separated integers after "0B".
            String param = String.Format("{0},{1},{2}", iRange, iDACVoltage, iNominalGain);
            SendCommand(cmd, param);
            Delay(5000);
            return GetDoubleResponse();
        }

        /// <summary>
        /// Wire  port D low voltage output .03 DC 1.1 amps map to port A meter input AC.
        /// </summary>
        /// <param name="iRange"></param>
        /// <param name="iDACAmps"></param>
        /// <param name="iNominalGain"></param>
        /// <returns></returns>
        public Double GetDCMeterLowCurrent(int iRange, int iDACAmps, int iNominalGain)
        {
            String cmd = CmdDCMeterLowC;
            String param = String.Format("{0},{1},{2}", iRange, iDACAmps, iNominalGain);
            SendCommand(cmd, param);
            Delay(5000);
            return GetDoubleResponse();
        }

	    public void LogicInputTimerReset()
        {
            String cmd = CmdLogicInputTimerReset;
            // Sent without any wait or reply read.
            SendCommand(cmd);
        }

        /// <summary>
        /// get serial number for 080B
        /// </summary>
        /// <returns></returns>
        public String GetSerialNumber()
        {
            String cmd = CmdReadSerialNumbers;
            SendCommand(cmd);
            Delay(3000);
            // The reply is returned as the raw line, or as an empty string on timeout or
            // instrument error.
            return this.GetResponse();
        }

        public void SetDateTime(DateTime d)
        {
            String cmd = CmdSetSystemDateTime;
            // The date is sent as two-digit month, day, year, hour and minute joined by commas,
            // and seconds are not sent.
            String param = d.ToString("MM,dd,yy,HH,mm");
            SendCommand(cmd, param);
            Delay(1000);
        }

        /// <summary>
        /// get date time for 080B
        /// </summary>
        /// <returns></returns>
        public DateTime GetDateTime()
        {
            String cmd = CmdGetSystemDateTime;
            SendCommand(cmd);
            Delay(500);
            // The reply is five lines that GetDateTimeResponse parses.
            return GetDateTimeResponse();
        }

        public void SetCalibrationDateTime()
        {
            String cmd = CmdSetCalibrationDateTime;
            // Sent without any wait or reply read.
            SendCommand(cmd);
        }

        public DateTime GetCalibrationDateTime()
        {
            String cmd = CmdGetCalibrationDateTime;
            SendCommand(cmd);
            Delay(500);
            return GetDateTimeResponse();
        }

        public String GetBatteryStatus()
        {
            // Sends no command and only reads the next line waiting on the port.
            return this.GetResponse();
        }

        #region Port functions

        private void SendCommand( String sCmd )
        {
            WriteToPort( sCmd );
        }
        private void SendCommand(String sCmd, int iParam)
        {
            // The parameter is formatted as a plain decimal integer right after the code, with no
            // separator.
            String sData = String.Format("{0}{1:d}", sCmd, iParam);
            WriteToPort(sData);
        }
        private void SendCommand(String sCmd, String sParam)
        {
            String sData = String.Format("{0}{1}", sCmd, sParam);
            WriteToPort(sData);
        }

        private void WriteToPort(string sData)
        {
            m_iLastErrorNo = 0;
            m_sLastError = "";
            // Nothing is sent, and no error is recorded, when the port is null or closed.
            if (null != this.m_oPort && m_oPort.IsOpen)
            {
                // Clearing both buffers stops a stale earlier reply from being read as the answer
                // to this command.
                m_oPort.DiscardInBuffer();
                m_oPort.DiscardOutBuffer();

                // Waits one second before writing, which adds to every command's total time.
                this.Delay(1000);
                m_oPort.WriteLine(sData);
            }
        }

        private Double GetDoubleResponse()
        {
            Double dRetVal = 0.0;

            String sResponse = GetResponse();

            // An empty reply, whether from a timeout or an instrument error, gives 0.0, as does
            // text that does not parse.
            if (!String.IsNullOrEmpty(sResponse))
            {
                try
                {
                    // Parsed with the invariant culture, so the decimal separator is always a dot
                    // whatever the PC's locale.
                    dRetVal = Double.Parse(sResponse, NumberFormatInfo.InvariantInfo);
                }
                catch
                {
                }
            }

            return dRetVal;

        }

        private DateTime GetDateTimeResponse()
        {
            try
            {
                // Reads five lines in order: month, day, two-digit year, hour and minute.
                int mo = int.Parse(this.GetResponse());
                int day = int.Parse(this.GetResponse());
                int yr = int.Parse(this.GetResponse());
                int hr = int.Parse(this.GetResponse());
                int min = int.Parse(this.GetResponse());

                // The year is taken as 2000 plus the two digits, and seconds are always 0.
                DateTime dt = new DateTime(yr + 2000, mo, day, hr, min, 0);
                return dt;
            }
            catch
            {
                // Any parse failure, including an empty line from an error or timeout, gives
                // default(DateTime).
                return default(DateTime);
            }
        }

        private FrequencyResponse GetFrequencyResponse()
        {
            FrequencyResponse obj = new FrequencyResponse();

            try
            {
                // Fields are filled in order, so a failure keeps the values already parsed and
                // leaves the rest at their defaults, with the message in LastErrorString.
                obj.FreqCount = int.Parse(this.GetResponse());
                obj.GateCount = int.Parse(this.GetResponse());
                obj.DribCount = int.Parse(this.GetResponse());
                obj.OscFreq = int.Parse(this.GetResponse());
            }
            catch (Exception ex)
            {
                this.m_sLastError = ex.Message;
            }

            return obj;
        }

        private String GetResponse()
        {
            String sResponse = "";

            try
            {
                // A timeout or other read error leaves the reply empty and records the message.
                sResponse = m_oPort.ReadLine();
            }
            catch( Exception ex )
            {
                m_sLastError = ex.Message;
            }

            // Error lines start with "***"; they are cleared from the reply so that callers see an
            // empty string.
            if( sResponse.StartsWith( "***" ) )
            {
                // Takes the single character after the first space as the error number, so "*** 3
                // ..." gives 3.
                m_iLastErrorNo = int.Parse( sResponse.Substring( sResponse.IndexOf( " " ) + 1, 1 ) );
                m_sLastError = sResponse;
                sResponse = "";
            }


            return sResponse;
        }


        /// <summary>
        /// Sleeps in 250 ms steps, which rounds the wait up to a multiple of 250; 1100 ms sleeps
        /// five times, 1250 ms in all, and zero or a negative value does not sleep.
        /// </summary>
        public void Delay(int iMs)
        {
            for (; iMs > 0; iMs -= 250)
            {
                System.Threading.Thread.Sleep(250);
            }
        }
        #endregion

    }

}
