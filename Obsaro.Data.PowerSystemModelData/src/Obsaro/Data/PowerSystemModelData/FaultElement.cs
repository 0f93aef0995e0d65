using System.Linq;
using System.Numerics;

namespace Obsaro.Data.PowerSystemModelData
{
    /// <summary>
    /// FaultElement defines an enum list of valid fault descriptions for a one-line simulation
    /// This also suggest that it is only desinged for the faults to occur at the buses of the network diagram
    /// The buses and lines carry the numbers of DrawPowerSystemModel.FaultOn, as the diagram casts one to the other.
    /// </summary>
    public enum FaultElement 
    {
        /// <summary>
        /// A fault at an instrument transformer connected to the bus
        /// </summary>
        FaultAtBusA = 0, 
        /// <summary>
        /// A fault at a relay connected to the bus
        /// </summary>
        FaultAtBusB = 1, 
        /// <summary>
        /// A fault directly on the bus
        /// </summary>
        FaultAtBusC = 2, 
        /// <summary>
        /// A fault at the terminal of line or transformer
        /// </summary>
        FaultAtBusD = 3, 
        /// <summary>
        /// A fault at the terminal of line or transformer
        /// </summary>
        FaultAtBusE = 5,
        /// <summary>
        /// A fault on the line or transformer (typically at localtion specified by user)
        /// </summary>
        FaultOnLineAB = 6,
        /// <summary>
        /// A fault on the line or transformer (typically at location specified by user)
        /// </summary>
        FaultOnLineCD = 7, 
        /// <summary>
        /// A fault on the line or transformer (typically at location specified by user)
        /// </summary>
        FaultOnLineET = 9,
        /// <summary>
        /// Fault in the reverse of the relay reach as specified by user
        /// </summary>
        ReverseFaultAtBusC = 10,
        /// <summary>
        /// Fault in the reverse of the relay reach as specified by user
        /// </summary>
        ReverseFaultAtBusD = 11,
        /// <summary>
        /// Fault in the reverse of the relay reach as specified by user
        /// </summary>
        ReverseFaultAtBusE = 12,
        /// <summary>
        /// A fault at an instrument transformer connected to the bus but emnating from a network node (3-ended line)
        /// </summary>
        FaultAtBusT = 4,
        /// <summary>
        /// A fault on the line on the internal node side (3-ended line)
        /// </summary>
        FaultOnLineCT = 13,
        /// <summary>
        /// A fault on the line on the terminal directio (3-ended line)
        /// </summary>
        FaultOnLineTD = 14,
        /// <summary>
        /// Names used by the fault calculators (023) and the parameter screens (020)
        /// </summary>
        Remote,
        LocalSourceBreakerA,
        LocalSourceBreakerB,
        TapSourceBreakerC,
        TapSourceBreakerD,
        RemoteSourceBreakerE,
        lineCT,
        lineTD,
        LineCTTD,
        CDline,
        FaultOnTap,
        TapToLV,
        HVToTap,
        Bus,
        ESource,
        ISource,
        Line3,
        Line3Tap,
        ESourceTap,
        ESourceLineTap,
        ThreePhase,
        Unsymetrical,
        LTtoLLoadside,
        LTtoLSrcside,
        Line_Middle,
        Source_C,
        Source_D,
        Bus_P,
        Bus_M,
        CA,
        ABC,
        InLine,
        Source1,
        Load,
        OutofThreeWinding,
        Generator2,
        InThreeWinding,
        LINE2_RightSide_BUSB,
        LINE4_RightSide_BUSB,
        LINE1_RightSide_BUSB,
        /// <summary>
        /// The calculators' own names, and the parameter screens' older ones (Local, LocalTap,
        /// TapRemote, Tap), for the elements the screens offer: a bus, a line or a part of the
        /// tapped line
        /// </summary>
        Local = FaultOnLineCD,
        LocalTap = FaultOnLineCT,
        TapRemote = FaultOnLineTD,
        Tap = FaultAtBusT,
        /// <summary>
        /// The parameter screens' names for the entries of their fault element list, in list order
        /// </summary>
        Element1 = FaultAtBusC,
        Element2 = FaultAtBusD,
        Element4A = FaultAtBusT,
        Element3A = FaultAtBusE,
        Element4 = FaultOnLineAB,
        Element5 = FaultOnLineCD,
        Element4B = FaultOnLineCT,
        Element3AB = FaultOnLineTD,
        Element6 = FaultOnLineET,
        Element7 = ReverseFaultAtBusC,
        Element8 = ReverseFaultAtBusD,
        Element9 = ReverseFaultAtBusE,
        Line2 = FaultOnLineET,
        Line_End = FaultOnLineCD,
        Bus_C = FaultAtBusC,
        Bus_D = FaultAtBusD,
        AGround = FaultAtBusC,
        BGround = FaultAtBusD,
        CGround = FaultAtBusA,
        ABG = FaultAtBusB,
        AB = FaultOnLineAB,
        BC = FaultOnLineCD,
        C_SingleLineToGround = FaultAtBusE,
        TAETapG = FaultAtBusT,
        TBC = FaultOnLineCT,
        TCA = FaultOnLineTD,
        SingleToGround = FaultOnLineET,
        Line1LeftTwoWindingTransformer = FaultOnLineCT,
        Line1RightTwoWindingTransformer = FaultOnLineTD,
        Bus1 = FaultAtBusC,
        Bus2 = FaultAtBusD,
        Load2 = FaultAtBusE,
        Generator1 = FaultAtBusT,
        L1 = FaultOnLineAB,
        L2 = FaultOnLineCD,
        B1 = FaultAtBusC,
        B2 = FaultAtBusD,
        B3 = FaultAtBusA,
        B4 = FaultAtBusB,
        BusAbc = FaultAtBusD,
        BusAtoGround = FaultAtBusC,
        LineAbc = FaultOnLineCD,
        TapAtoGround = FaultAtBusT,
        TapAbc = FaultAtBusE,
        LineLeftToTapAtoGround = FaultOnLineCT,
        LineLeftToTapAbc = FaultOnLineTD,
        LineAtoGround = FaultOnLineET,
        LINE1 = FaultOnLineAB,
        LINE3 = FaultOnLineCT,
        LINE4 = FaultOnLineTD,
        LINE2 = FaultOnLineET,
        LINE1_RightSide_BUSA = FaultAtBusC,
        LINE2_RightSide_BUSA = FaultAtBusD,
        LINE3_RightSide_BUSA = FaultAtBusE,
        LINE3_RightSide_BUSB = FaultAtBusT,
        SinglePhaseSracktoGround = FaultAtBusC,
        SinglePhaseLoadside = FaultAtBusA,
        DoublePhaseSracktoGround = FaultAtBusD,
        DoublePhaseLoadside = FaultAtBusB,
        ABGround = FaultOnLineAB,
        ThreePhaseGround = FaultOnLineCD
 
    };

}
