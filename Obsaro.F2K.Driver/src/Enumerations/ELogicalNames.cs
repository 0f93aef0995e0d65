namespace Obsaro.F2K.Driver.Enumerations
{
  /// <summary>
  ///   The different logical names supported.
  /// </summary>
  public enum ELogicalNames
  {
    #region General Logical Names

    /// <summary>
    ///   Used for instantaneous commands to the F2253.
    /// </summary>
    Master = 0,

    /// <summary>
    ///   Used on the communication port to avoid 'port not ready' errors.
    /// </summary>
    Computer,

    /// <summary>
    ///   The Controller in charge when multiple mini controllers are present.
    /// </summary>
    ControllerInCharge,

    /// <summary>
    ///   The Battery logical name.
    /// </summary>
    Battery,

    /// <summary>
    ///   Represents all logical names.
    /// </summary>
    All,

    #endregion General Logical Names

    #region F234 Logical Names

    /// <summary>
    ///   Used in F234 to assign voltage channel source
    /// </summary>
    SmartSource = 5,

    /// <summary>
    ///   Used in F234 to assign preset channels
    /// </summary>
    Preset,

    #endregion

    #region F2253 Logical Names

    /// <summary>
    ///   The Stupid source logical name.
    /// </summary>
    StupidSource,

    #endregion F2253 Logical Names

    #region Battery Sources

    /// <summary>
    ///   Voltage on Terminals A.
    /// </summary>
    VA = 1000,

    /// <summary>
    ///   Voltage on Terminals B.
    /// </summary>
    VB,

    /// <summary>
    ///   Voltage on Terminals C.
    /// </summary>
    VC,

    /// <summary>
    ///   Current at Input 1.
    /// </summary>
    I1 = 1010,

    /// <summary>
    ///   Current at Input 2.
    /// </summary>
    I2,

    /// <summary>
    ///   Current at Input 3.
    /// </summary>
    I3,

    /// <summary>
    ///   Voltage at R Terminals.
    /// </summary>
    VR,

    /// <summary>
    ///   Voltage at S Terminals.
    /// </summary>
    VS,

    /// <summary>
    ///   Voltage at T Terminals.
    /// </summary>
    VT,

    /// <summary>
    ///   Voltage at Y Terminals.
    /// </summary>
    VY,

    /// <summary>
    ///   Voltage at M Terminals.
    /// </summary>
    VM,

    /// <summary>
    ///   Current at Input 1.   IR
    /// </summary>
    IR,

    /// <summary>
    ///   Current at Input 2.
    /// </summary>
    IS,

    /// <summary>
    ///   Current at Input 3.
    /// </summary>
    IT,

    /// <summary>
    ///   Current at Input 4.
    /// </summary>
    IY,

    /// <summary>
    ///   Current at Input 5.
    /// </summary>
    IB,

    /// <summary>
    ///   Current at Input 6.
    /// </summary>
    IM,

    /// <summary>
    ///   Voltage at respective G Terminals.
    /// </summary>
    G1 = 1024,

    /// <summary>
    ///   Voltage at respective G Terminals.
    /// </summary>
    G2,

    /// <summary>
    ///   Voltage at respective G Terminals.
    /// </summary>
    G3,

    /// <summary>
    ///   Voltage at respective G Terminals. GR
    /// </summary>
    GR = 1027,

    /// <summary>
    ///   Voltage at respective G Terminals.
    /// </summary>
    GS,

    /// <summary>
    ///   Voltage at respective G Terminals.
    /// </summary>
    GT,

    /// <summary>
    ///   Voltage at respective G Terminals.
    /// </summary>
    GY,

    /// <summary>
    ///   Voltage at respective G Terminals.
    /// </summary>
    GB,

    /// <summary>
    ///   Voltage at respective G Terminals.
    /// </summary>
    GM,

    /// <summary>
    ///   Voltage at respective H Terminals.
    /// </summary>
    H1 = 1033,

    /// <summary>
    ///   Voltage at respective H Terminals.
    /// </summary>
    H2,

    /// <summary>
    ///   Voltage at respective H Terminals.
    /// </summary>
    H3,

    /// <summary>
    ///   Voltage at respective H Terminals. HR
    /// </summary>
    HR = 1036,

    /// <summary>
    ///   Voltage at respective H Terminals.
    /// </summary>
    HS,

    /// <summary>
    ///   Voltage at respective H Terminals.
    /// </summary>
    HT,

    /// <summary>
    ///   Voltage at respective H Terminals.
    /// </summary>
    HY,

    /// <summary>
    ///   Voltage at respective H Terminals.
    /// </summary>
    HB,

    /// <summary>
    ///   Voltage at respective H Terminals.
    /// </summary>
    HM,

    /// <summary>
    ///   Time between playback start and first setting source channel time crossing. TR
    /// </summary>
    T1 = 1042,

    /// <summary>
    ///   Time between setting of the first source and second setting source channel time crossing
    /// </summary>
    T2,

    /// <summary>
    ///   Time between setting of the second source and third setting source channel time crossing. TT
    /// </summary>
    T3 = 1044,

    /// <summary>
    ///   Time between playback start and first setting source channel time crossing. TR
    /// </summary>
    TR,

    /// <summary>
    ///   Time between setting of the first source and second setting source channel time crossing
    /// </summary>
    TS,

    /// <summary>
    ///   Time between setting of the second source and third setting source channel time crossing. TT
    /// </summary>
    TT,

    /// <summary>
    ///   Time between setting of the third source and fourth setting source channel time crossing. TY
    /// </summary>
    TY,

    /// <summary>
    ///   Time between setting of the fourth source and fifth setting source channel time crossing. TB
    /// </summary>
    TB,

    /// <summary>
    ///   Time between setting of the fifth source and sixth setting source channel time crossing. TM
    /// </summary>
    TM,

    #endregion

    /// <summary>
    /// These are set far from the ranges above so they cannot collide with them.
    /// </summary>
    PD = 9000,

    SC = 9001,

    PF = 9002
  }
}
