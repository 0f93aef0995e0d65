namespace Obsaro.F6.Protocol
{

	/// <summary>
	/// System Errors
	/// </summary>
	public enum ESystemError {
        /// <summary>
        /// Every member takes its value from its position, so the trailing numbers in comments hold
        /// only while no entry is inserted or removed above.
        /// </summary>
        CurrentMonitor,					// 0  Current monitor tripped twice
        VoltageMonitor,					// 1  Voltage monitor tripped twice

        OpenGroundDetector,             // 2  Open safety ground detector
        LogicOutput,                    // 3  Logic output relay enable error
        TwelveVoltFailMonitor,          // 4  12 V failure monitor
        HighVoltageHeartbeat,           // 5  High voltage CPU heartbeat
        FanFlowMonitor,                 // 6  Fan air flow error
        LostPulsePerSecond,             // 7  PPS reference lost
        /// <summary>
        /// Implicit value 8.
        /// </summary>
        WaveFormUnderRun,               // underrun on a playbuffer request
        /// <summary>
        /// Implicit value 9.
        /// </summary>
        ModeError,                      // mode version from master doesn't work on peak

        SourceDisabled,                 // 10 System disabled outputs

        OverTemperature1,               // 11 High temperature vi
        OverTemperature2,               // 12 High temperature vb
        OverTemperature3,               // 13 High temperature i
        OverTemperature4,               // 14 High temperature v
        OverTemperature5,               // 15 High temperature sense
        OverTemperature6,               // 16 High temperature mag pwr

        MissingAnalogIOBoard,           // 17 Analog I/O Board not found
        MissingDigitalIOBoard,          // 18 Digital I/O Board not found

        ControlPanelModeDisabled,       // 19 Control panel mode disabled (e.g. front panel mode disabled)
        MacroModeDisabled,              // 20 Macro mode disabled., Front panel config failed
        NoConvertibleSources,           // 21 This system cannot be converted with available sources
        Rev0ProtocolRequired,           // 22 
        /// <summary>
        /// Implicit value 23.
        /// </summary>
        TwelveSourcesRequired,
        /// <summary>
        /// Implicit value 24.
        /// </summary>
        MeteringRequired,
        LRClip,                         // 25 Detects left/right amplifier clip 
        AIMAbsent,                      // 26 Optional battery power ISOMAC not present
        TimerMissing,                   // 27 None of the timers are installed.
        NoGoose,                        // 28 System is set for GOOSE and it is not enabled
        /// <summary>
        /// LogicOutOverload through ModelUnknown take implicit values 29 to 32.
        /// </summary>
        LogicOutOverload,
        F6818Gone,
        VMEBusTimeout,
        ModelUnknown,
        DetailedConfig, 			    // 33
        FrontPanelConfig,				// 34
        SlaveConfig,					// 35
        LowLevelConfig,					// 36
        SlaveNotFound,				    // 37
        SlaveCableMissing,				// 38
        /// <summary>
        /// WaveformTransmitUnderrun through BatteryPower take implicit values 39 to 42.
        /// </summary>
        WaveformTransmitUnderrun,
        WaveformTransmitOutOfSynch,
        OutOfBuffers,
        BatteryPower,
    }
}
