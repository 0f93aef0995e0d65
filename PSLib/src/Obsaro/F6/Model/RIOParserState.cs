/*
 * Tracks where a RIO block parser is within the nested block structure, and rejects block begins,
 * block ends and parameters that arrive out of order. Each public event method asks
 * allowTransition whether its event is legal from the current resting state. On success it moves
 * to the new IN_ state and adjusts the nesting depth. On failure it returns false and leaves a
 * code and a message in CurrentErrorCode and CurrentError. Per-container flags limit how often
 * some child blocks may be entered. The caller must call startParse after construction or reset,
 * then enterTopBlock, then the inner block events in nesting order; a finished top block returns
 * the machine to START so another can follow.
 */
using System;
using System.Linq;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// The nesting this class accepts: the top block holds device, distance and unsupported blocks;
    /// a distance block holds zone and default blocks; a zone holds shape, tripchar and tripchar-E
    /// blocks. Parameters are accepted inside any of these except the top block and unsupported
    /// blocks.
    /// </summary>
    public class RIOParserState
    {
        /// <summary>
        /// Mixes two kinds of value. Only START, END and the IN_ values are ever stored as the
        /// current state. The ENTER_, EXIT_ and PARSE_PARAMETER values serve only as event keys
        /// passed to allowTransition.
        /// </summary>
        public enum ERioParserState
        {
            /// <summary>
            /// The resting state between test objects. It is reached by startParse and after each
            /// complete top block, and it is the only state from which enterTopBlock is accepted.
            /// </summary>
            START,
            ENTER_TOP_BLOCK,
            IN_TOP_BLOCK,
            ENTER_DEVICE_BLOCK,
            IN_DEVICE_BLOCK,
            EXIT_DEVICE_BLOCK,
            ENTER_DISTANCE_BLOCK,
            IN_DISTANCE_BLOCK,
            EXIT_DISTANCE_BLOCK,
            ENTER_ZONE_BLOCK,
            IN_ZONE_BLOCK,
            EXIT_ZONE_BLOCK,
            ENTER_SHAPE_BLOCK,
            IN_SHAPE_BLOCK,
            EXIT_SHAPE_BLOCK,
            ENTER_DEFAULT_BLOCK,
            IN_DEFAULT_BLOCK,
            EXIT_DEFAULT_BLOCK,
            PARSE_PARAMETER,
            EXIT_TOP_BLOCK,
            ENTER_TRIPCHAR_BLOCK,
            IN_TRIPCHAR_BLOCK,
            EXIT_TRIPCHAR_BLOCK,
            ENTER_TRIPCHARE_BLOCK,
            IN_TRIPCHARE_BLOCK,
            EXIT_TRIPCHARE_BLOCK,
            ENTER_UNSUPPORTED_BLOCK,
            IN_UNSUPPORTED_BLOCK,
            EXIT_UNSUPPORTED_BLOCK,
            /// <summary>
            /// Set by the constructor and by reset, and the only state startParse accepts. No event
            /// method ever moves the machine back here.
            /// </summary>
            END
        }  // enum ERioParserState

        /// <summary>
        /// Each failed check in handleTransition, HandleTransition or handleParseParameter stores
        /// one of these codes. NO_ERROR is restored only by reset.
        /// </summary>
        public enum ERioParserStateError
        {
            NO_ERROR,
            ILLEGAL_PARSE_START,
            NO_BLOCK_TESTOBJECT,
            NO_BLOCK_DEVICE,
            NO_BLOCK_DISTANCE,
            NO_BLOCK_ZONE,
            NO_BLOCK_SHAPE,
            CARDINALITY_VIOLATION_DEVICE,
            CARDINALITY_VIOLATION_DISTANCE,
            CARDINALITY_VIOLATION_ZONE,
            CARDINALITY_VIOLATION_SHAPE,
            CARDINALITY_VIOLATION_DEFAULT,
            INVALID_BLOCK_LOCATION_TOP_BLOCK,
            INVALID_BLOCK_LOCATION_DEVICE,
            INVALID_BLOCK_LOCATION_DISTANCE,
            INVALID_BLOCK_LOCATION_ZONE,
            INVALID_BLOCK_LOCATION_SHAPE,
            INVALID_BLOCK_LOCATION_DEFAULT,
            INVALID_PARAMETER_LOCATION,
            ILLEGAL_BLOCK_EXIT_TOP,
            ILLEGAL_BLOCK_EXIT_DEVICE,
            ILLEGAL_BLOCK_EXIT_DISTANCE,
            ILLEGAL_BLOCK_EXIT_ZONE,
            ILLEGAL_BLOCK_EXIT_SHAPE,
            ILLEGAL_BLOCK_EXIT_DEFAULT,
            INVALID_BLOCK_LOCATION_TRIPCHAR,
            INVALID_BLOCK_LOCATION_TRIPCHARE,
            CARDINALITY_VIOLATION_TRIPCHAR,
            CARDINALITY_VIOLATION_TRIPCHARE,
            ILLEGAL_BLOCK_EXIT_TRIPCHAR,
            ILLEGAL_BLOCK_EXIT_TRIPCHARE,
            INVALID_BLOCK_LOCATION_UNSUPPORTED,
            ILLEGAL_BLOCK_EXIT_UNSUPPORTED
        }  // enum ERioParserStateError



        /// <summary>
        /// The arguments are the caller's message, the current state and the state the event
        /// requires. For example, exitShapeBlock called inside a zone gives "Failed to EXIT SHAPE
        /// BLOCK -    No BEGIN SHAPE?.  Current State : IN_ZONE_BLOCK  should be IN_SHAPE_BLOCK".
        /// </summary>
        private static string ERROR_CURRENT_SHOULDBE = "{0}.  Current State : {1}  should be {2}";



        /// <summary>
        /// Set by HandleTransition when a device block is entered, and cleared when that device
        /// block exits and by newTestObject.
        /// </summary>
        private bool m_bTestobjestHasDeviceBlockFlag; 
        /// <summary>
        /// Set when a distance block is entered and cleared only by newTestObject. Within one top
        /// block, a second BEGIN DISTANCE therefore fails with CARDINALITY_VIOLATION_DISTANCE even
        /// after the first distance block has ended.
        /// </summary>
        private bool m_bTestobjectHasDistanceBlockFlag; 
        /// <summary>
        /// Limits each zone to one shape block. It is cleared when the enclosing zone exits and by
        /// newTestObject.
        /// </summary>
        private bool m_bZoneHasShapeFlag; 
        /// <summary>
        /// Set when a default block is entered. It is cleared when that default block exits and by
        /// newTestObject.
        /// </summary>
        private bool myTestobjestHasDefaultBlockFlag;
        /// <summary>
        /// These two flags are the per-zone limits for tripchar and tripchar-E blocks. They are
        /// cleared when a zone exits, and neither newTestObject nor reset touches them.
        /// </summary>
        private bool m_bZoneHasTripcharFlag = false;
        private bool m_bZoneHasTripcharEFlag = false;
        
        /// <summary>
        /// The nesting depth: 0 before the top block, 1 inside it, and one more for each open child
        /// block. For example, the path top, distance, zone, shape gives 1, 2, 3, 4, and each
        /// matching exit counts back down.
        /// </summary>
        private int m_iCurrentLevel;
        
        /// <summary>
        /// Holds either an ERROR_CURRENT_SHOULDBE text or a fixed cardinality or parameter message,
        /// taken from the latest failure.
        /// </summary>
        private string m_sCurrentError = "";
        private ERioParserState m_eCurrentParserState;
        private ERioParserStateError m_eCurrentParserError;
    

        public string CurrentError
        {
            get { return m_sCurrentError; }
        }

        public ERioParserState CurrentState
        {
            get { return m_eCurrentParserState; }
        }


        /// <summary>
        /// Keeps the latest failure's code through any later successful events, until reset
        /// restores NO_ERROR.
        /// </summary>
        public ERioParserStateError CurrentErrorCode
        {
            get { return m_eCurrentParserError; }
        }

        /// <summary>
        /// Starts in END, so startParse is the first event that can succeed.
        /// </summary>
        public RIOParserState()
        {
            reset(); 
            
        }
        /// <summary>
        /// Entry point indicating the start of parsing. This is invoked right after the parser is
        /// created. The implementation sets the internal state to START
        /// </summary>
        public bool startParse()
        {
            bool bReturn = false;
            // Accepted only from END, which only the constructor and reset produce. A second call
            // during a parse, or one after a finished top block (which leaves the state at START),
            // fails with ILLEGAL_PARSE_START.
            if(allowTransition(ERioParserState.START))
            {
                m_eCurrentParserState = ERioParserState.START;
                bReturn = true;
            }
            return bReturn;
        }

        /// <summary>
        /// Resets the parser state 
        /// </summary>
        public void reset()
        {
            // Going back to END means the next parse must again begin with startParse.
            m_eCurrentParserState = ERioParserState.END;
            m_eCurrentParserError = ERioParserStateError.NO_ERROR;
            m_iCurrentLevel = 0;
            m_sCurrentError = "";
            // Clears the same four flags that a finished top block clears.
            newTestObject();
        } 	// reset( )

        /// <summary>
        /// Prepares the flags for a new top block. It is called by reset and by a successful
        /// exitTopBlock.
        /// </summary>
        private void newTestObject()
        {
            m_bZoneHasShapeFlag = false;
            m_bTestobjestHasDeviceBlockFlag = false;
            m_bTestobjectHasDistanceBlockFlag = false;
            myTestobjestHasDefaultBlockFlag = false; 
        }


        /// <summary>
        /// Handler for Enter_Top_Block event for state machine.
        /// If the Parser state machine is accepting a Enter Top Block event then it means that the XML indicating 
        /// the beginning of the XML had been identified by the Parser.
        /// Peeling the onion from one direction, we expect if there an end tag (FINAL NODE)
        /// in the top block, the state machine will transition to the END State also.
        /// </summary>
        /// <returns>True if the event is accepted, else false<returns>
        public bool enterTopBlock()
        {
            if (this.allowTransition(ERioParserState.ENTER_TOP_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_TOP_BLOCK;
                // The depth is assigned rather than incremented because entry is only allowed from
                // START, where no block is open.
                m_iCurrentLevel = 1; 
                return true;
            }
            return false;
        }  // enterTopBlock

        /// <summary>
        /// An unsupported block may open only directly inside the top block. It cannot hold another
        /// unsupported block, because entering one requires IN_TOP_BLOCK.
        /// </summary>
        public bool enterUnsupportedBlock()
        {
            if (this.allowTransition(ERioParserState.ENTER_UNSUPPORTED_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_UNSUPPORTED_BLOCK;
                m_iCurrentLevel++ ;
                return true;
            }
            return false;
        }  // enterUnsupportedBlock
        
        /// <summary>
        /// Handler for Enter_Device_Block event for state machine is accepting a Enter Device Block event 
        /// 
        /// Acceptance of this event by the state machine indicates that this Parser had acceptd/processed TESTOBJECT
        /// (Begin Testobject plus attributes) 
        /// and is about the read the device xml
        /// </summary>
        /// <returns>True if the event is accepted, else false<returns>
        public bool enterDeviceBlock()
        {
            // HandleTransition sets the device flag as part of the check, before the state is
            // changed here.
            if (this.allowTransition(ERioParserState.ENTER_DEVICE_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_DEVICE_BLOCK;
                m_iCurrentLevel++ ;
                return true;
            }
            return false;
        }  // enterDeviceBlock

        
        /// <summary>
        /// Handler for Enter_Distance_Blockevent for state machine.
        /// If the Parser state machine is accepting a Enter DISTANCE Block event then it means that the Parser 
        /// has identified the Device XML section and read it.
        /// </summary>
        /// <returns>True if the event is accepted, else false<returns>
        public bool enterDistanceBlock()
        {
            // Requires IN_TOP_BLOCK and an unset distance flag. On success the depth goes from 1
            // to 2.
            if (this.allowTransition(ERioParserState.ENTER_DISTANCE_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_DISTANCE_BLOCK;
                m_iCurrentLevel++;
                return true;
            }
            return false;
        }  // enterDistanceBlock
        /// <summary>
        /// Zones have no count limit. Any number may follow one another inside a distance block,
        /// each entered from IN_DISTANCE_BLOCK.
        /// </summary>
        public bool enterZoneBlock()
        {
            if (this.allowTransition(ERioParserState.ENTER_ZONE_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_ZONE_BLOCK;
                m_iCurrentLevel++;
                return true;
            }
            return false;
            
        }  // enterZoneBlock
        /// <summary>
        /// Allowed once per zone. The shape flag set by the check is cleared when the zone exits,
        /// so a second shape in the same zone fails with CARDINALITY_VIOLATION_SHAPE, while the
        /// next zone may have its own shape.
        /// </summary>
        public bool enterShapeBlock()
        {
            if (this.allowTransition(ERioParserState.ENTER_SHAPE_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_SHAPE_BLOCK;
                m_iCurrentLevel++;
                return true;
            }
            return false;
        }  // enterShapeBlock
        /// <summary>
        /// Follows the same once-per-zone rule as the shape block, using the tripchar flag.
        /// </summary>
        public bool enterTripcharBlock()
        {
            if (this.allowTransition(ERioParserState.ENTER_TRIPCHAR_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_TRIPCHAR_BLOCK;
                m_iCurrentLevel++;
                return true;
            }
            return false;
        }  // enterTripcharBlock
        /// <summary>
        /// Follows the same once-per-zone rule, using the tripchar-E flag; its location-error text
        /// mentions SHAPE.
        /// </summary>
        public bool enterTripcharEBlock()
        {
            if (this.allowTransition(ERioParserState.ENTER_TRIPCHARE_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_TRIPCHARE_BLOCK;
                m_iCurrentLevel++;
                return true;
            }
            return false;
        }  // enterTripcharEBlock
        /// <summary>
        /// Does not change the depth or the state: the machine stays in the block that holds the
        /// parameter, so a further parameter or the block's exit is accepted.
        /// </summary>
        public bool parseParameter()
        {
            if (this.allowTransition(ERioParserState.PARSE_PARAMETER))
            {
                // PARSE_PARAMETER is only used to look up the rule, as the ENTER_ states are.
                return true;
            }
            return false; 
             
        }   // parseParameter()
        /// <summary>
        /// Allowed only from IN_DISTANCE_BLOCK. The default flag set here is cleared when this
        /// block exits, so another default block may follow in the same distance block.
        /// </summary>
        public bool enterDefaultBlock()
        {
            if (this.allowTransition(ERioParserState.ENTER_DEFAULT_BLOCK))
            {
                m_eCurrentParserState = ERioParserState.IN_DEFAULT_BLOCK;
                m_iCurrentLevel++;
                return true;
            }
            return false;
        
        }  // enterDefaultBlock
        
        /// <summary>
        /// Each exit lowers the depth and returns to the parent's IN_ state. Shape, tripchar and
        /// tripchar-E blocks all return to IN_ZONE_BLOCK, where zone parameters, sibling blocks or
        /// the zone's exit are accepted again.
        /// </summary>
        public bool exitShapeBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_SHAPE_BLOCK))
            {
                m_iCurrentLevel--;
                m_eCurrentParserState = ERioParserState.IN_ZONE_BLOCK;
                return true;
            }
            return false;
        }  // exitShapeBlock
        public bool exitTripcharBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_TRIPCHAR_BLOCK))
            {
                m_iCurrentLevel--;
                m_eCurrentParserState = ERioParserState.IN_ZONE_BLOCK;
                return true;
            }
            return false;
        }  // exitTripcharBlock
        public bool exitTripcharEBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_TRIPCHARE_BLOCK))
            {
                m_iCurrentLevel--;
                m_eCurrentParserState = ERioParserState.IN_ZONE_BLOCK;
                return true;
            }
            return false;
        }  // exitTripcharEBlock
        /// <summary>
        /// Returns to IN_TOP_BLOCK, so device, distance or further unsupported blocks may follow.
        /// </summary>
        public bool exitUnsupportedBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_UNSUPPORTED_BLOCK))
            {
                m_iCurrentLevel--;
                m_eCurrentParserState = ERioParserState.IN_TOP_BLOCK;
                return true;
            }
            return false;
        }  // exitUnsupportedBlock
        /// <summary>
        /// The check inside allowTransition also clears the zone's shape and tripchar flags, so the
        /// next zone starts with fresh limits.
        /// </summary>
        public bool exitZoneBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_ZONE_BLOCK))
            {
                m_iCurrentLevel--;
                m_eCurrentParserState = ERioParserState.IN_DISTANCE_BLOCK;
                return true;
            }
            return false;
        }  // exitZoneBlock
        /// <summary>
        /// The distance flag stays set, so the same top block cannot open another distance block.
        /// </summary>
        public bool exitDistanceBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_DISTANCE_BLOCK))
            {
                m_iCurrentLevel--;
                m_eCurrentParserState = ERioParserState.IN_TOP_BLOCK;
                return true;
            }
            return false;
        }  // exitDistanceBlock
        /// <summary>
        /// The check inside allowTransition clears the device flag before the state returns to
        /// IN_TOP_BLOCK.
        /// </summary>
        public bool exitDeviceBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_DEVICE_BLOCK))
            {
                m_iCurrentLevel--;
                m_eCurrentParserState = ERioParserState.IN_TOP_BLOCK;
                return true;
            }
            return false;
        }  // exitDeviceBlock
        /// <summary>
        /// Returns to IN_DISTANCE_BLOCK, so zones or another default block may follow.
        /// </summary>
        public bool exitDefaultBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_DEFAULT_BLOCK))
            {
                m_iCurrentLevel--;
                m_eCurrentParserState = ERioParserState.IN_DISTANCE_BLOCK;
                return true;
            }
            return false;
        }
        /// <summary>
        /// With these methods the depth is always 1 whenever the state is IN_TOP_BLOCK, because
        /// every child entry adds one and its exit takes it back. The decrement therefore normally
        /// reaches 0, and the machine returns to START with fresh test-object flags, ready for
        /// another enterTopBlock.
        /// </summary>
        public bool exitTopBlock()
        {
            if (this.allowTransition(ERioParserState.EXIT_TOP_BLOCK))
            {
                m_iCurrentLevel--;
                // If the depth does not reach 0, the method returns false with the depth already
                // lowered, the state unchanged and no error recorded.
                if (m_iCurrentLevel == 0)
                {
                    m_eCurrentParserState = ERioParserState.START;
                    newTestObject();
                    return true;
                }
            }
            return false;
        }  // exitTopBlock
        
        /// <summary>
        /// This is the plain check for events without a count limit. It succeeds when the current
        /// state equals the required one; otherwise it records eError and a formatted message. A
        /// success leaves the error fields as they were.
        /// </summary>
        protected bool handleTransition(ERioParserState eState, ERioParserStateError eError ,string sError)
        {
            if (m_eCurrentParserState == eState)
            {
                return true; 
            }
            m_eCurrentParserError = eError;
            m_sCurrentError = String.Format(ERROR_CURRENT_SHOULDBE, sError, m_eCurrentParserState, eState);
            return false;
        }  // handleTransition
        
        /// <summary>
        /// This is the check with a count limit. The flag is the caller's field passed by
        /// reference, so the first success marks it as used. A wrong state gives eError with a
        /// formatted message. The right state with the flag already set gives eFlagCheckError with
        /// the fixed sFlagCheckError text, and the flag stays set.
        /// </summary>
        protected bool HandleTransition(ERioParserState eState, ERioParserStateError eError ,string sError, ref bool bFlagCheck, ERioParserStateError eFlagCheckError, string sFlagCheckError )
        {
        
            if (m_eCurrentParserState == eState)
            {
                if (bFlagCheck == false )
                {
                    
                    bFlagCheck = true;
                    return true;
                }
                m_eCurrentParserError = eFlagCheckError;
                m_sCurrentError = sFlagCheckError;
            }
            else
            {
                m_eCurrentParserError = eError;
                m_sCurrentError = String.Format(ERROR_CURRENT_SHOULDBE, sError, m_eCurrentParserState , eState);
            }
            return false;
        }   // HandleTransition
        /// <summary>
        /// Parameters are accepted only directly inside one of the listed blocks; the top block
        /// and unsupported blocks are rejected.
        /// </summary>
        protected bool handleParseParameter()
        {
            // START and END also fall to the default case, so a parameter before the first top
            // block or after reset is rejected with INVALID_PARAMETER_LOCATION.
            switch (m_eCurrentParserState)
            {
                case ERioParserState.IN_DEVICE_BLOCK:
                
                case ERioParserState.IN_DISTANCE_BLOCK:
                case ERioParserState.IN_ZONE_BLOCK:
                case ERioParserState.IN_SHAPE_BLOCK:
                case ERioParserState.IN_DEFAULT_BLOCK:
                case ERioParserState.IN_TRIPCHAR_BLOCK:
                case ERioParserState.IN_TRIPCHARE_BLOCK:
                    return true;
                default:
                    m_eCurrentParserError = ERioParserStateError.INVALID_PARAMETER_LOCATION;
                    m_sCurrentError = "Failed to enter PARAMETER PARSE.  " + 
                                                "Current State : " + m_eCurrentParserState + 
                                                " should be " +
                                                    ERioParserState.IN_DISTANCE_BLOCK + " or " +
                                                    ERioParserState.IN_DEVICE_BLOCK + " or " +
                                                    ERioParserState.IN_ZONE_BLOCK + " or " +
                                                    ERioParserState.IN_SHAPE_BLOCK + " or " +
                                                    ERioParserState.IN_DEFAULT_BLOCK + "  (Parameter out of place?)";
                                        
                    return false;
            }  // switch (m_eCurrentParserState)

        } //handleParseParameter(){
        
        /// <summary>
        /// Maps each event to the resting state it requires and to the error it records, then
        /// delegates to one of the three check helpers. Only EXIT_ZONE_BLOCK, EXIT_DEVICE_BLOCK and
        /// EXIT_DEFAULT_BLOCK also clear flags after a successful check. The method itself never
        /// changes the current state.
        /// </summary>
        protected bool allowTransition(ERioParserState transition)
        {
            switch (transition)
            {
                case ERioParserState.START:
                    // START may only be entered from END, never again in the middle of a parse.
                    return handleTransition(ERioParserState.END,
                                                ERioParserStateError.ILLEGAL_PARSE_START, 
                                                "Failed to Enter START state.  Unitialized?");
                
                case ERioParserState.ENTER_TOP_BLOCK:
                    return handleTransition(ERioParserState.START,
                                                ERioParserStateError.INVALID_BLOCK_LOCATION_TOP_BLOCK,
                                                "Failed to enter ENTER_TOP_BLOCK - BEGIN out of place?.");
                
                // Device and distance blocks both require IN_TOP_BLOCK, so they may appear in
                // either order within a top block.
                case ERioParserState.ENTER_DEVICE_BLOCK:
                    return HandleTransition(ERioParserState.IN_TOP_BLOCK,
                                                ERioParserStateError.INVALID_BLOCK_LOCATION_DEVICE, 
                                                "Failed to enter DEVICE - Missing BEGIN TESTOBJECT or BEGIN DEVICE out of place or missing END tag?", 
                                                     ref m_bTestobjestHasDeviceBlockFlag,
                                                   ERioParserStateError.CARDINALITY_VIOLATION_DEVICE,
                                                   "Too many DEVICE BLOCKS in TESTOBJECT?");
                                          
                case ERioParserState.ENTER_DISTANCE_BLOCK:
                    return HandleTransition(ERioParserState.IN_TOP_BLOCK,
                                                ERioParserStateError.INVALID_BLOCK_LOCATION_DISTANCE,
                                                "Failed to enter DISTANCE - BEGIN DISTANCE out of place or missing END tag?", 
                                                  ref m_bTestobjectHasDistanceBlockFlag,
                                                ERioParserStateError.CARDINALITY_VIOLATION_DISTANCE,
                                                "Too many DISTANCE BLOCKS in TESTOBJECT?");
                                         
                // No flag is passed, so the number of zones is unlimited.
                case ERioParserState.ENTER_ZONE_BLOCK:
                    return handleTransition(ERioParserState.IN_DISTANCE_BLOCK,
                                                ERioParserStateError.INVALID_BLOCK_LOCATION_ZONE,
                                                "Failed to enter ZONE -  BEGIN ZONE out of place or missing END tag?.");

                                                 
                case ERioParserState.ENTER_SHAPE_BLOCK:
                   return HandleTransition(ERioParserState.IN_ZONE_BLOCK,
                                                ERioParserStateError.INVALID_BLOCK_LOCATION_SHAPE, 
                                                "Failed to enter SHAPE -  BEGIN SHAPE out of place or missing END tag?.", 
                                                   ref m_bZoneHasShapeFlag ,
                                                 ERioParserStateError.CARDINALITY_VIOLATION_SHAPE,
                                                 "Too many SHAPE BLOCKS in ZONE?"); 
                                                
                case ERioParserState.ENTER_TRIPCHAR_BLOCK:
                   return HandleTransition(ERioParserState.IN_ZONE_BLOCK,
                                                ERioParserStateError.INVALID_BLOCK_LOCATION_TRIPCHAR, 
                                                "Failed to enter TRIPCHAR -  BEGIN TRIPCHAR out of place or missing END tag?.", 
                                                ref m_bZoneHasTripcharFlag ,
                                                ERioParserStateError.CARDINALITY_VIOLATION_TRIPCHAR,
                                                "Too many TRIPCHAR BLOCKS in ZONE?"); 
                                                
                case ERioParserState.ENTER_TRIPCHARE_BLOCK:
                   return HandleTransition(ERioParserState.IN_ZONE_BLOCK,
                                                ERioParserStateError.INVALID_BLOCK_LOCATION_TRIPCHARE, 
                                                "Failed to enter SHAPE -  BEGIN TRIPCHAR-EARTH out of place or missing END tag?.", 
                                                ref m_bZoneHasTripcharEFlag ,
                                                 ERioParserStateError.CARDINALITY_VIOLATION_TRIPCHARE,
                                                 "Too many TRIPCHAR-EARTH BLOCKS in ZONE?"); 
                     
                case ERioParserState.ENTER_DEFAULT_BLOCK:
                   return HandleTransition(ERioParserState.IN_DISTANCE_BLOCK,
                                                ERioParserStateError.INVALID_BLOCK_LOCATION_DEFAULT, 
                                                "Failed to enter DEFAULT -  BEGIN DEFAULT out of place or missing END tag?.", 
                                                 ref myTestobjestHasDefaultBlockFlag,
                                                ERioParserStateError.CARDINALITY_VIOLATION_DEFAULT,
                                                "Too many DEFAULT BLOCKS in DISTANCE?"); 
                                                  

                case ERioParserState.EXIT_SHAPE_BLOCK:
                    return handleTransition(ERioParserState.IN_SHAPE_BLOCK,
                                                ERioParserStateError.ILLEGAL_BLOCK_EXIT_SHAPE,
                                                "Failed to EXIT SHAPE BLOCK -    No BEGIN SHAPE?");
                
                case ERioParserState.EXIT_TRIPCHAR_BLOCK:
                    return handleTransition(ERioParserState.IN_TRIPCHAR_BLOCK,
                                                ERioParserStateError.ILLEGAL_BLOCK_EXIT_TRIPCHAR,
                                                "Failed to EXIT TRIPCHAR BLOCK -    No BEGIN TRIPCHAR?");
                case ERioParserState.EXIT_TRIPCHARE_BLOCK:
                    return handleTransition(ERioParserState.IN_TRIPCHARE_BLOCK,
                                                ERioParserStateError.ILLEGAL_BLOCK_EXIT_TRIPCHARE,
                                                "Failed to EXIT TRIPCHAR-EARTH BLOCK -    No BEGIN TRIPCHAR-EARTH?");
                    
                case ERioParserState.EXIT_ZONE_BLOCK:
                    {
                        bool bRet = handleTransition(ERioParserState.IN_ZONE_BLOCK,
                                                        ERioParserStateError.ILLEGAL_BLOCK_EXIT_ZONE,
                                                        "Failed to EXIT ZONE BLOCK -    No BEGIN ZONE or missing END tag?");
                        // The flags are cleared only on a successful exit, so a failed exit keeps
                        // the open zone's limits.
                        if (bRet)
                        {
                            m_bZoneHasShapeFlag = false;
                            m_bZoneHasTripcharEFlag = false;
                            m_bZoneHasTripcharFlag = false;    
                        }
                        
                        return bRet;
                    }
                    
                case ERioParserState.EXIT_DISTANCE_BLOCK:
                    return handleTransition(ERioParserState.IN_DISTANCE_BLOCK,
                                                ERioParserStateError.ILLEGAL_BLOCK_EXIT_DISTANCE,
                                                "Failed to EXIT DISTANCE BLOCK -    No BEGIN DISTANCE or missing END tag?");

                case ERioParserState.EXIT_DEVICE_BLOCK:
                    {
                        bool  bRet = handleTransition(ERioParserState.IN_DEVICE_BLOCK,
                                                ERioParserStateError.ILLEGAL_BLOCK_EXIT_DEVICE,
                                                "Failed to EXIT DEVICE BLOCK -    No BEGIN DEVICE or missing END tag?");
                        
                        if (bRet)
                        {
                            m_bTestobjestHasDeviceBlockFlag = false;
                        }
                        return bRet;
                    }

                case ERioParserState.EXIT_DEFAULT_BLOCK:
                {
                        bool bRet = handleTransition(ERioParserState.IN_DEFAULT_BLOCK,
                                                ERioParserStateError.ILLEGAL_BLOCK_EXIT_DEFAULT,
                                                "Failed to EXIT DEFAULT BLOCK -    No BEGIN DEFAULT or missing END tag?");
                        if (bRet)
                        {
                            myTestobjestHasDefaultBlockFlag = false;
                        }
                        return bRet;
                }

                case ERioParserState.EXIT_TOP_BLOCK:
                    return handleTransition(ERioParserState.IN_TOP_BLOCK,
                                                ERioParserStateError.ILLEGAL_BLOCK_EXIT_TOP,
                                                "Failed to EXIT TESTOBJECT BLOCK -    No BEGIN TESTOBJECT or missing END tag?");

                case ERioParserState.PARSE_PARAMETER:
                    return handleParseParameter();

                case ERioParserState.ENTER_UNSUPPORTED_BLOCK:
                    return handleTransition(ERioParserState.IN_TOP_BLOCK,
                                               ERioParserStateError.INVALID_BLOCK_LOCATION_UNSUPPORTED,
                                                "Failed to enter an unsupported block - BEGIN out of place?.");
                    
                 case ERioParserState.EXIT_UNSUPPORTED_BLOCK:
                    return handleTransition(ERioParserState.IN_UNSUPPORTED_BLOCK,
                                                ERioParserStateError.ILLEGAL_BLOCK_EXIT_UNSUPPORTED,
                                                "Failed to EXIT an unsupported BLOCK -    Missing END tag?");

                // The IN_ values and END have no case here. Passing one returns false without
                // recording an error.
                default:
                    return false; 
                
  	        }	            
                    
        } //allowTransition(ERioParserState transition)
    }
}
