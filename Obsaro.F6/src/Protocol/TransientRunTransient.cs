using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    ///<summary>
    /// Runs the transient in a specific mode
    ///
    /// RunControl =
    /// Run_Test = Runs the test immediately
    /// Wait_For_Input_Report_Start = Will start the test when it detects the start trigger event
    /// Wait_For_Sense_Check_Then_Run = Will start the test when it detects the senseCheck event
    ///
    /// Client can run the test NOW or at a certain time of day.
    ///
    /// @exception ProtocolException Client should notify the user.
    ///</summary>
    public class TransientRunTransient : F6ProtocolBase
    {
        ///<summary>
        /// Run mode
        ///</summary>
        public EPtRunControl RunControl;

        ///<summary>
        /// Time of day.  Set to 0 to run now.
        ///</summary>
        public TimeSpan TimeOfDay;

        ///<summary>
        /// Returns a [ETrError] code
        ///</summary>
        public ETrError Error;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.TransientRunTransient; }
        }

        /// <summary>
        /// Only hours, minutes and seconds are sent; days and fractional seconds in TimeOfDay are
        /// dropped. Zero runs now.
        /// </summary>
        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            oSerializer.ByteSerializeAllNamed(
                "RunControl", RunControl,
                "Hours", (short)TimeOfDay.Hours,
                "Minutes", (short)TimeOfDay.Minutes,
                "Seconds", (short)TimeOfDay.Seconds);
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeShortEnum<ETrError>("Error");
        }
    }
}
