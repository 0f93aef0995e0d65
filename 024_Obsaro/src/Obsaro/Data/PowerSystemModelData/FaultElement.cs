using System.Linq;
using System.Numerics;

namespace Obsaro.Data.PowerSystemModelData
{
    /// <summary>
    /// FaultElement defines an enum list of valid fault descriptions for a one-line simulation
    /// This also suggest that it is only desinged for the faults to occur at the buses of the network diagram
    /// </summary>
    public enum FaultElement 
    {
        /// <summary>
        /// A fault at an instrument transformer connected to the bus
        /// </summary>
        FaultAtBusA, 
        /// <summary>
        /// A fault at a relay connected to the bus
        /// </summary>
        FaultAtBusB, 
        /// <summary>
        /// A fault directly on the bus
        /// </summary>
        FaultAtBusC, 
        /// <summary>
        /// A fault at the terminal of line or transformer
        /// </summary>
        FaultAtBusD, 
        /// <summary>
        /// A fault at the terminal of line or transformer
        /// </summary>
        FaultAtBusE,
        /// <summary>
        /// A fault on the line or transformer (typically at localtion specified by user)
        /// </summary>
        FaultOnLineAB,
        /// <summary>
        /// A fault on the line or transformer (typically at location specified by user)
        /// </summary>
        FaultOnLineCD, 
        /// <summary>
        /// A fault on the line or transformer (typically at location specified by user)
        /// </summary>
        FaultOnLineET,
        /// <summary>
        /// Fault in the reverse of the relay reach as specified by user
        /// </summary>
        ReverseFaultAtBusC,
        /// <summary>
        /// Fault in the reverse of the relay reach as specified by user
        /// </summary>
        ReverseFaultAtBusD,
        /// <summary>
        /// Fault in the reverse of the relay reach as specified by user
        /// </summary>
        ReverseFaultAtBusE,
        /// <summary>
        /// A fault at an instrument transformer connected to the bus but emnating from a network node (3-ended line)
        /// </summary>
        FaultAtBusT,
        /// <summary>
        /// A fault on the line on the internal node side (3-ended line)
        /// </summary>
        FaultOnLineCT,
        /// <summary>
        /// A fault on the line on the terminal directio (3-ended line)
        /// </summary>
        FaultOnLineTD
 
    };

}
