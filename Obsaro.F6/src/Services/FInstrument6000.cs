/*
 * Drives one instrument model by building protocol command objects and executing each over
 * Channel, turning results into settings, strings or flags. Firmware-version thresholds and
 * hardware capability bits decide which features are reported as supported, and which protocol
 * variant is used, such as gateway-aware IP commands. GetHardwareConfiguration resets and refills
 * SlaveHardware, which the slave-related checks read afterwards. Battery methods map a requested
 * voltage either to hundredths of a volt or to one of three fixed steps. Static helpers reboot the
 * instrument, poll until it answers, and turn a system error bitmask into localized text.
 */
using System;
using System.Linq;
using System.Text;
using Obsaro.Communications;
using Obsaro.F6.Protocol;
using System.Net;
using System.Threading;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;
using log4net;
using Obsaro.Util;
using System.Xml.Serialization;



namespace Obsaro.F6.Services
{
	public class FInstrument6000 : FInstrument, IDisposable
	{
		/// <summary>
		/// Lock object, taken only by Heartbeat in this class, so heartbeats on one instance never
		/// overlap.
		/// </summary>
		private readonly object thisCode = new object();
		
		/// <summary>
		/// Firmware thresholds compared with FWVersion directly or passed in pairs to HasFirmware
		/// by the Supports properties below; Version compares component by component, so 4.31.4 is
		/// above 4.31.0 and below 4.32.0.
		/// </summary>
		private static readonly Version FW_VERSION_53 = new Version("5.3.0");
		private static readonly Version FW_VERSION_54 = new Version("5.4.0");
		private static readonly Version FW_VERSION_55 = new Version("5.5.0");
		private static readonly Version FW_VERSION_56 = new Version("5.6.0");
		private static readonly Version FW_VERSION_57 = new Version("5.7.0");
		private static readonly Version FW_VERSION_58 = new Version("5.8.0");
		private static readonly Version FW_VERSION_431 = new Version("4.31.0");
		private static readonly Version FW_VERSION_432 = new Version("4.32.0");
		private static readonly Version FW_VERSION_4314 = new Version("4.31.4");


		/// <summary>
		/// Slave hardware found by the last GetHardwareConfiguration call; null when the slave
		/// query was skipped or the slave reported an empty marketing id.
		/// </summary>
		public ReadHardwarePresentExtended SlaveHardware { get; private set; }

		public bool SupportsNoHeartbeat { get { return HasFirmware(FW_VERSION_432, FW_VERSION_57); } }
		public bool SupportsSampledValues { get { return HardwareConfiguration.HasCapability(EHardwareOptions.FPGA) && FWVersion >= FW_VERSION_53; } }
		public bool SupportsFPGALevelCheck { get { return FWVersion >= FW_VERSION_54; } }
		/// <summary>
		/// Both this instrument and the detected slave must be at firmware 5.8 or later; with no
		/// slave detected this is false.
		/// </summary>
		public bool Supports6VSlaveConfigs { get { return FWVersion >= FW_VERSION_58 && SlaveHardware != null && SlaveHardware.FirmwareVersion >= FW_VERSION_58; } }
		public bool SupportsSlaveHardwareInfo { get { return HasFirmware(FW_VERSION_431, FW_VERSION_54); } }
		public bool SupportsTransientStreaming { get { return HasFirmware(FW_VERSION_432, FW_VERSION_57); } }
		public bool SupportsLowLevelSources { get { return HasFirmware(FW_VERSION_431, FW_VERSION_53); } }
		public bool SupportsExtendedGoose { get { return HasFirmware(FW_VERSION_432, FW_VERSION_57); } }
		public bool SupportsFrontPanelLogicOutputControl { get { return HasFirmware(FW_VERSION_431, FW_VERSION_55); } }
		public bool SupportsEmbeddedControlPanelUpload { get { return HasFirmware(FW_VERSION_431, FW_VERSION_55); } }
		public bool SupportsMixedRecording { get { return FWVersion >= FW_VERSION_55; } }

		public bool IsSVCapable { get { return SVCapability != ESVCapability.None && (int)SVCapability != 0; } }
		public bool IsERCapable { get { return HardwareConfiguration.HasCapability(EHardwareOptions.PROTEST_R_5R); } }

		public override string ProductName
		{
			get
			{
				// The name is chosen by the board layout first; within each layout SV capability
				// takes precedence over ER capability, and an Invalid layout falls to the default
				// name.
				EBoardConfig oBoardConfiguration = GetBoardConfiguration(HardwareConfiguration);
				bool bIsSvCapable = IsSVCapable;
				bool bIsErCapable = IsERCapable;

				switch (oBoardConfiguration)
				{
					case EBoardConfig._0V0I:
						if (bIsSvCapable)
							return "F6150sv-IEC";
						else if (bIsErCapable)
							return "F6150e-IRC";
						return "F6150LL";
					case EBoardConfig._1V1I:
						if (bIsSvCapable)
							return "F6150sv-?";
						else if (bIsErCapable)
							return "F6150e-SP";
						return "F6150SP";
					case EBoardConfig._2V2I:
						if (bIsSvCapable)
							return "F6150sv-SGD";
						else if (bIsErCapable)
							return "F6150e-D";
						return "F6150A";
					case EBoardConfig._3V3I:
						if (bIsSvCapable)
							return "F6150sv";
						else if (bIsErCapable)
							return "F6150e";
						return "F6150";
					default:
						return "F6150-?";
				}
			}
		}

		#region Battery Enable/Disable
		public override void BatteryOff()
		{
			this.SetBatteryOff();
		}

		public override void BatteryOn(int voltage)
		{
			// The requested value is stored before it is sent, and the adjusted voltage that
			// SetBatteryOn returns is discarded, so BatteryVoltage keeps the unsnapped request.
			this.BatteryVoltage = voltage;
			this.SetBatteryOn(voltage);
		}
		#endregion

		public override void SetIP(string sIP, string sMask, string sGateway)
		{
			// IPAddress.Parse throws on a null or malformed string, so nothing reaches the
			// instrument unless all three values parse.
			FOperationIPSetExecute(IPAddress.Parse(sIP), IPAddress.Parse(sMask), IPAddress.Parse(sGateway));
		}

		public override void GetIP(ref string sIP, ref string sMask, ref string sGateway)
		{
			System.Net.IPAddress oAddress = null;
			System.Net.IPAddress oMask = null;
			System.Net.IPAddress oGateway = null;
			// The ref arguments are filled only when the call succeeds; on failure the exception
			// is logged and rethrown before the ToString calls run.
			FOperationIPGetExecute(ref oAddress, ref oMask, ref oGateway);

			sIP = oAddress.ToString();
			sMask = oMask.ToString();
			sGateway = oGateway.ToString();
		}

		public override bool Clear()
		{
			try
			{
				// System errors are read and then cleared; any exception from either command makes
				// Clear return false rather than throw.
				new GetSystemErrors().Execute(Channel);
				new ClearSystemErrors().Execute(Channel);
			}
			catch (Exception)
			{
				return false;
			}
			return true;

		}

		public override void AbortTest()
		{
			// Only raises the RequestAbortTest flag; no command is sent to the instrument here.
			this.RequestAbortTest = true;
		}

		#region Instrument Time
		public override TimeSpan InstrumentTime
		{
			get
			{
				GpsStatus oStatus = new GpsStatus();
				oStatus.Execute(Channel);
				// Returns TimeSpan.Zero unless the GPS status reports ready; the position mode
				// query runs before the time-of-day query and its result is not used.
				if (oStatus.SatelliteMode == ESatelliteMode.GpsReady)
				{
					new GpsGetPositionMode().Execute(Channel);
					GpsGetTimeOfDay oTime = new GpsGetTimeOfDay();
					oTime.Execute(Channel);
					return oTime.TimeOfDay;
				}
				return TimeSpan.Zero;
			}
		}
		#endregion

		#region Instrument Information
		public override ReadHardwarePresent GetHardwareConfiguration(bool bCheckSlave)
		{
			// Cleared first so that a failed or skipped slave query cannot leave a previous
			// slave's data behind.
			this.SlaveHardware = null;
			ReadHardwarePresent oHardware;
			if (this.SupportsSlaveHardwareInfo & bCheckSlave)
			{
				ReadHardwarePresentWithSlave oHardwareWithSlave = new ReadHardwarePresentWithSlave();
				oHardwareWithSlave.SlaveIP = IPAddress.Parse(this.SlaveIP);
				oHardwareWithSlave.SlaveSubnetMask = IPAddress.Parse("255.0.0.0");
				oHardwareWithSlave.Execute(Channel);
				oHardware = oHardwareWithSlave.F6150;
				if (!String.IsNullOrEmpty(oHardwareWithSlave.F63X0.FirmwareMktId))
				{
					this.SlaveHardware = oHardwareWithSlave.F63X0;
				}
			}
			else
			{
				oHardware = new ReadHardwarePresent();
				oHardware.Execute(Channel);
			}
			// Model IDs outside this list make the method return null even though the query itself
			// succeeded.
			if (oHardware.ModelID == EModelId.F6150 ||
				oHardware.ModelID == EModelId.F6150A ||
				oHardware.ModelID == EModelId.F6150B ||
				oHardware.ModelID == EModelId.F6150C ||
				oHardware.ModelID == EModelId.F6150S ||
				oHardware.ModelID == EModelId.F6300 ||
				oHardware.ModelID == EModelId.F6350)
			{
				return oHardware;
			}
			else
				return null;
		}

		public static EBoardConfig GetBoardConfiguration(ReadHardwarePresent oHardware)
		{
			EDetectedHardwareBoards eHardware = oHardware.HardwareMask;
			bool bIsVI1 = (eHardware & EDetectedHardwareBoards.VIAmplifier1) != 0;
			bool bIsI1 = (eHardware & EDetectedHardwareBoards.IAmplifier1) != 0;
			bool bIsVI2 = (eHardware & EDetectedHardwareBoards.VIAmplifier2) != 0;
			bool bIsI2 = (eHardware & EDetectedHardwareBoards.IAmplifier2) != 0;
			bool bIsVI3 = (eHardware & EDetectedHardwareBoards.VIAmplifier3) != 0;
			bool bIsI3 = (eHardware & EDetectedHardwareBoards.IAmplifier3) != 0;
	
			if (bIsVI1 && bIsI1)
			{
				if (bIsVI2 && bIsI2)
				{
					if (bIsVI3 && bIsI3)
					{
						return EBoardConfig._3V3I;
					}
					else if ((!bIsVI3) && (!bIsI3))
					{
						return EBoardConfig._2V2I;
					}
				}
				else if ((!bIsVI2) && (!bIsI2))
				{
					return EBoardConfig._1V1I;
				}
			}
			else if ((!bIsVI1) && (!bIsI1))
			{
				return EBoardConfig._0V0I;
			}

			return EBoardConfig.Invalid;
		}

		public static String DescribeBoardConfiguration(ReadHardwarePresent oHardware)
		{
			EBoardConfig eConfiguration = GetBoardConfiguration(oHardware);
			// A valid layout name loses its leading underscore, so _2V2I becomes "2V2I".
			if (eConfiguration != EBoardConfig.Invalid)
				return eConfiguration.ToString().Substring(1);

			EDetectedHardwareBoards eHardware = oHardware.HardwareMask;

			StringBuilder oBuf;

			// Boards are listed VI first, then I, each with a leading comma that Substring(1)
			// removes: VI1 and I2 give ",VI1,I2" and then "VI1,I2".
			oBuf = new StringBuilder();
			if ((eHardware & EDetectedHardwareBoards.VIAmplifier1) != 0)
				AppendBoard(oBuf, "VI1");
			if ((eHardware & EDetectedHardwareBoards.VIAmplifier2) != 0)
				AppendBoard(oBuf, "VI2");
			if ((eHardware & EDetectedHardwareBoards.VIAmplifier3) != 0)
				AppendBoard(oBuf, "VI3");
			if ((eHardware & EDetectedHardwareBoards.IAmplifier1) != 0)
				AppendBoard(oBuf, "I1");
			if ((eHardware & EDetectedHardwareBoards.IAmplifier2) != 0)
				AppendBoard(oBuf, "I2");
			if ((eHardware & EDetectedHardwareBoards.IAmplifier3) != 0)
				AppendBoard(oBuf, "I3");
			return oBuf.ToString().Substring(1);
		}

		private static void AppendBoard(StringBuilder oBuf, String sBoard)
		{
			oBuf.Append(",");
			oBuf.Append(sBoard);
		}

		public override string GetHardwareMarketingIdentifier(out Version oVersion)
		{
			GetMarketingIdentifier oProtocol = new GetMarketingIdentifier();
			oProtocol.Execute(Channel);
			oVersion = oProtocol.FWVersion;
			// The firmware version is passed out alongside the trimmed marketing identifier from
			// the same command.
			return oProtocol.MarketingIdentifier.Trim();
		}

		public override bool IsVariableBatteryPresent()
		{
			if (HardwareConfiguration == null)
				return false;
			return HardwareConfiguration.HasCapability(EHardwareOptions.BATTERY_VOLTAGE_SET);
		}

		public override bool HasRecordingOption
		{
			get
			{
				return HardwareConfiguration.HasCapability(EHardwareOptions.TRANSIENT_RECORDING);
			}
		}

		public bool SupportsEnhancedAmplifiers(bool bIsSlaveConfiguration)
		{
			// ER capability is always required; a slave configuration also needs detected slave
			// hardware whose F6005Option is nonzero.
			bool bRet = IsERCapable;
			if (bIsSlaveConfiguration)
			{
				if (this.SlaveHardware == null || this.SlaveHardware.F6005Option == 0)
					bRet = false;
			}
			return bRet;
		}

		public override string[] GetValidBatteryVoltages()
		{
			String sRawVoltages;

			if (IsVariableBatteryPresent())
				sRawVoltages = SR.VariableBatteryVoltages;
			else
				sRawVoltages = SR.FixedBatteryVoltages;

			// The localized list is split on commas; when no voltage has been set yet, its first
			// entry is parsed as an integer and becomes the default BatteryVoltage.
			String[] asBatteryVoltages = sRawVoltages.Split(',');

			if (BatteryVoltage == 0)
				BatteryVoltage = Convert.ToInt32(asBatteryVoltages[0]);

			return asBatteryVoltages;
		}

		public override bool IsGatewayAvailable()
		{
			// Each hardware option has its own firmware minimum; either pair enables the
			// gateway-aware IP commands used by the IP get and set operations.
			if (HardwareConfiguration.HasCapability(EHardwareOptions.NEW_IP_CASS) && FWVersion >= FW_VERSION_56)
				return true;
			if (HardwareConfiguration.HasCapability(EHardwareOptions.PROTESTR_IP) && FWVersion >= FW_VERSION_4314)
				return true;
			return false;
		}
		#endregion

		#region Commands
		public override void Heartbeat()
		{
			EchoTest oEcho = new EchoTest();
			// The echo payload is the current MessagesSent count as text.
			oEcho.EchoData = this.MessagesSent.ToString();

			lock (thisCode)
			{
				try
				{
					oEcho.Execute(Channel);
				}
				catch (Exception)
				{
					// A failed echo is swallowed and resets MessagesReceived to zero instead of
					// propagating.
					this.MessagesReceived = 0;
				}
			}
		}

		public override void SetBatteryOff()
		{
			ProtestSetBatteryVoltage oProtocol = new ProtestSetBatteryVoltage();
			oProtocol.BatteryOn = false;
			oProtocol.Execute(Channel);
		}

		public override double SetBatteryOn(double voltage)
		{
			ProtestSetBatteryVoltage oProtocol = new ProtestSetBatteryVoltage();
			// Without a hardware configuration no command is sent and the requested voltage is
			// returned unchanged.
			if (HardwareConfiguration != null)
			{
				oProtocol.VariableBatteryAvailable = IsVariableBatteryPresent();
				if (oProtocol.VariableBatteryAvailable)
				{
					// The variable supply takes hundredths of a volt: 48.5 becomes 4850.
					oProtocol.VariableBatteryAmplitude = (ushort)Math.Round(voltage * 100);
				}
				else
				{
					oProtocol.BatteryAmplitude = BatteryVoltageToEnum(voltage);
					// The fixed supply snaps the request to a step and returns the applied value:
					// 100 maps to Volts48 and returns 48, 200 returns 125.
					voltage = BatteryEnumToVoltage(oProtocol.BatteryAmplitude);
				}
				oProtocol.BatteryOn = true;
				oProtocol.Execute(Channel);
			}
			return voltage;
		}

		public static EBatteryAmplitude BatteryVoltageToEnum(double voltage)
		{
			// Anything below 125, including zero or negative input, selects 48 V; 125 up to just
			// below 250 selects 125 V; 250 and above selects 250 V.
			if (voltage < 125)
				return EBatteryAmplitude.Volts48;
			else if (voltage < 250)
				return EBatteryAmplitude.Volts125;
			else
				return EBatteryAmplitude.Volts250;
		}

		public static double BatteryEnumToVoltage(EBatteryAmplitude eAmplitude)
		{
			switch (eAmplitude)
			{
				// Invalid maps to zero; any value not named here throws.
				case EBatteryAmplitude.Invalid:
					return 0d;
				case EBatteryAmplitude.Volts48:
					return 48d;
				case EBatteryAmplitude.Volts125:
					return 125d;
				case EBatteryAmplitude.Volts250:
					return 250d;
				default:
					throw new Exception("Unexpected battery enum value");
			}
		}

		#endregion

		#region Operations
		#region IP Operations
		private void FOperationIPSetExecute(System.Net.IPAddress address, System.Net.IPAddress mask, System.Net.IPAddress gateway)
		{
			try
			{
				// A thread's Name can be assigned only once, so it is set only when still null to
				// avoid an exception on reuse of the same thread.
				if (Thread.CurrentThread.Name == null)
				{
					Thread.CurrentThread.Name = "FOp Worker";
				}

				// Only the gateway-aware command carries the gateway; on older hardware or
				// firmware the gateway argument is ignored.
				if (IsGatewayAvailable())
				{
					IPGatewaySet oSetProtocol = new IPGatewaySet();
					oSetProtocol.IPAddress = address;
					oSetProtocol.SubnetMask = mask;
					oSetProtocol.GatewayIPAddress = gateway;

					oSetProtocol.Execute(Channel);
				}
				else
				{
					IPSet oSetProtocol = new IPSet();
					oSetProtocol.IPAddress = address;
					oSetProtocol.SubnetMask = mask;

					oSetProtocol.Execute(Channel);
				}
			}
			catch (Exception e)
			{
				LogException(e, true);
				// The bare throw rethrows the original exception with its stack trace after
				// logging it as an error.
				throw;
			}
		}

		private void FOperationIPGetExecute(ref System.Net.IPAddress address, ref System.Net.IPAddress mask, ref System.Net.IPAddress gateway)
		{
			try
			{
				if (Thread.CurrentThread.Name == null)
				{
					Thread.CurrentThread.Name = "FOp Worker";
				}



				System.Net.IPAddress oNullIPAddress = IPAddress.Parse("0.0.0.0");

				if (IsGatewayAvailable())
				{
					IPGatewayGet oGetProtocol = new IPGatewayGet();

					// The request fields are zeroed before sending, and the response fills them
					// with the instrument's values.
					oGetProtocol.IPAddress = oNullIPAddress;
					oGetProtocol.SubnetMask = oNullIPAddress;
					oGetProtocol.GatewayIPAddress = oNullIPAddress;
					oGetProtocol.Execute(Channel);

					address = oGetProtocol.IPAddress;
					mask = oGetProtocol.SubnetMask;
					gateway = oGetProtocol.GatewayIPAddress;
				}
				else
				{
					IPGet oGetProtocol = new IPGet();
					oGetProtocol.Execute(Channel);

					address = oGetProtocol.IPAddress;
					mask = oGetProtocol.SubnetMask;
					// Instruments without gateway support report the gateway as 0.0.0.0.
					gateway = oNullIPAddress;
				}
			}
			catch (Exception e)
			{
				LogException(e, true);
				throw;
			}
		}
		#endregion	

		#region hardware present
		private void FOperationReadHardwarePresentExecute()
		{
			try
			{
				if (Thread.CurrentThread.Name == null)
				{
					Thread.CurrentThread.Name = "FOp Worker";
				}

				// The hardware query is sent and its response is not kept; failures are logged and
				// rethrown.
				ReadHardwarePresent oProtocol = new ReadHardwarePresent();
				oProtocol.Execute(Channel);
			}
			catch (Exception e)
			{
				LogException(e, true);
				throw;
			}
		}

		#endregion

		#region log exception helper method

		/// <summary>
		/// Helper method to log an exception message using the log4net.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="bError"></param>
		private void LogException(Exception e, bool bError)
		{
			// The logger is resolved on every call for the declaring type; e.ToString includes the
			// stack trace, and bError picks Error over Warn.
			ILog oLocalLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

			string sMessage = e.ToString();
			if (bError)
				oLocalLog.Error(sMessage);
			else
				oLocalLog.Warn(sMessage);
		}

		#endregion
		#endregion

		#region Externally Accessible
		public static void RebootInstrument(FChannel oChannel)
		{
			try
			{
				DebugCommand oProtocol = new DebugCommand();
				oProtocol.Data = DebugCommand.REBOOT;
				oProtocol.Execute(oChannel);
			}
			catch
			{
			}
			// The fixed delay runs whether or not the reboot command was sent successfully.
			SystemHelpers.Delay(5000);
		}

		public static bool WaitForInstrumentToRespond(FChannel oChannel)
		{
			// Polls at most 15 times with Delay(1000) between tries; the first success adds
			// Delay(4000) before returning true.
			for (int iIndex = 0; iIndex < 15; iIndex++)
			{
				if (IsInstrumentResponding(oChannel))
				{
					SystemHelpers.Delay(4000);
					return true;
				}
				SystemHelpers.Delay(1000);
			}
			return false;
		}

		public static bool IsInstrumentResponding(FChannel oChannel)
		{
			try
			{
				// Clearing system errors serves as the liveness probe, so each successful check
				// also clears any pending errors.
				new ClearSystemErrors().Execute(oChannel);
				return true;
			}
			catch
			{
				return false;
			}

		}

		public string GetSystemErrorMessage()
		{
			GetSystemErrors oGetSystemErrorProtocol = new GetSystemErrors();
			// Errors are cleared only after they have been read and formatted; if reading fails,
			// the exception propagates and nothing is cleared.
			oGetSystemErrorProtocol.Execute(Channel);
			string sMsg = GetSystemErrorMessage(oGetSystemErrorProtocol.SystemErrorMask);
			if (string.IsNullOrEmpty(sMsg))
				sMsg = SR.SystemError;

			new ClearSystemErrors().Execute(Channel);

			return sMsg;
		}

		private static string GetSystemErrorMessage(long iMask)
		{
			StringBuilder oBuf = new StringBuilder();
			int bitNumber = 0;
			// Each set bit n appends the localized ESystemError name for value n; a newline
			// follows unless that bit is the last one set. Example: mask 5 (binary 101) gives name
			// 0, a newline, then name 2.
			while (iMask != 0)
			{
				if ((iMask & 0x01) != 0)
				{
					oBuf.Append(F6Comm.Localizer.EnumString(typeof(ESystemError), bitNumber));
					if (iMask != 1)
					{
						oBuf.Append('\n');
					}
				}
				iMask >>= 1;
				bitNumber++;
			}
			return oBuf.ToString();
		}
		#endregion
	}
}
