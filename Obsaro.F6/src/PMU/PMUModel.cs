namespace Obsaro.F6.PMU
{
    /// <summary>
    /// Orders PMU frames either by their own time stamp or by the order in which they arrive.
    /// </summary>
    public enum EDataSort { TimeStamp, Arrival }
    /// <summary>
    /// Values are the C37.118 command codes themselves and go on the wire as written. Code 7 has no
    /// member, so explicit values must be kept and no member may be renumbered.
    /// </summary>
    public enum EPMUCommand
    {
        TurnOffData = 1,    //IEEE C37.118 Command Code 0001 Turn Off Transmission of Data Frames
        TurnOnData = 2,     //IEEE C37.118 Command Code 0002 Turn On Transmission of Data Frames
        SendHeader = 3,     //IEEE C37.118 Command Code 0003 Send Header Frame
        SendConfig1 = 4,    //IEEE C37.118 Command Code 0004 Send Configuration Frame 1
        SendConfig2 = 5,    //IEEE C37.118 Command Code 0005 Send Configuration Frame 2
        SendConfig3 = 6,    //IEEE C37.118 Command Code 0006 Send Configuration Frame 3
        ExtendedFrame = 8,  //IEEE C37.118 Command Code 0008 Send Extended Frame
    }
    /// <summary>
    /// How long the clock has been unlocked, in decade bands, with Locked at zero.
    /// </summary>
    public enum EUnlockedTime { Locked, Unlocked10Sec, Unlocked100Sec, Unlocked1000Sec }
    /// <summary>
    /// Ordinals 0 to 11 follow the C37.118 time-quality code in decade steps. Fault is pinned to
    /// 15, so values 12 to 14 have no name and a cast from a raw nibble can still produce them.
    /// </summary>
    public enum ETimeQuality
    {
        Normal,     //Normal operation, clock locked to UTC traceable source
        Err1ns,     //If > 1ns, but <= 10ns
        Err10ns,    //If > 10ns, but <= 100ns
        Err100ns,   //If > 100ns, but <= 1µs
        Err1Microsec,   //If > 1µs, but <= 10µ
        Err10Microsec,  //If > 10µs, but <= 100µs
        Err100Microsec, //If > 100µs, but <= 1ms
        Err1ms,     //If > 1ms, but <= 10ms
        Err10ms,    //If > 10ms, but <= 100ms
        Err100ms,   //If > 100ms, but <= 1s
        Err1sec,    //If > 1s, but <= 10s
        Err10sec,   //If > 10s
        Fault = 15  //Fault – clock failure, time not reliable.
    }
    public enum ELeapSecondDir        //Musb insert or remove 1 second when leap second occurs
    {
        Add,
        Delete
    }
    /// <summary>
    /// Coarser three-bit status-word time-quality scale, running from None at zero for a locked
    /// clock up to ErrGreater at 7.
    /// </summary>
    public enum EStatusTimeQuality
    {
        None,   //clock is locked
        Err100ns,
        Err1Microsec,
        Err10Microsec,
        Err100Microsec,
        Err1ms,
        Err10ms,
        ErrGreater
    }
    /// <summary>
    /// Ordinal position is the trigger-reason code. Reserved holds a slot so that Digital stays at
    /// 7.
    /// </summary>
    public enum ETriggerReason
    {
        Manual,
        MagnitudeLow,
        MagnitudeHigh,
        PhaseAngleDiff,
        FrequencyHighOrLow,
        ROCOFHigh,
        Reserved,
        Digital
    }
    /// <summary>
    /// Declaration order is assumed to track the C37.118 frame-type code, with Command before
    /// Configuration3. Inserting members would shift those codes.
    /// </summary>
    public enum EPmuFrameType
    {
        Data,
        Header,
        Configuration1,
        Configuration2,
        Command,
        Configuration3
    }

    /// <summary>
    /// Explicit 0 and 1 pin the phasor unit type to fixed values.
    /// </summary>
    public enum EPhasorUnits { Voltage = 0, Current = 1 }
    public enum EAnalogUnits { SinglePointOnWave, RMS, Peak }
    public enum ENominalFrequency { Freq60Hz, Freq50Hz }
}
