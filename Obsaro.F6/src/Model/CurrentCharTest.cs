/*
 * Derives a test from FunctionTestBase whose simulation members opt out of the base's per-state
 * machinery. The state count reports -1, and every other override in the region throws
 * NotSupportedException. Any call that labels states, reads or writes wired outputs, sets detailed
 * configuration, asks for source amplitude, configures a state or processes results through these
 * members fails on its first call.
 */
using System;
using Obsaro.F6.Protocol;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using Obsaro.IO;
using I = Obsaro.IO;

namespace Obsaro.F6.Model
{
    public class CurrentCharTest : FunctionTestBase
    {
        #region sim

        /// <summary>
        /// -1 is a marker, not a count: a loop running from zero while below StatesCount does no
        /// passes, so it never reaches the throwing members.
        /// </summary>
        public override int StatesCount
        {
            get { return -1; }//variable. Use IProtocolCapsCurrentChar
        }

        public override string GetStateLabel( int ixState )
        {
            throw new NotSupportedException();
        }

        public override ELogicOut GetStateWiredOutputValue( int ixState, int ixOutput )
        {
            throw new NotSupportedException();
        }

        public override void SetStateWiredOutputValue( int ixState, int ixOutput, ELogicOut eOutVal )
        {
            throw new NotSupportedException();
        }

        protected override void SetDetailedConfiguration( ProtestDetailedConfiguration oConfig, int ixPoint )
        {
            throw new NotSupportedException();
        }

        protected override double GetMaximumAmplitudeForSource( int ixSource, int ixPoint )
        {
            throw new NotSupportedException();
        }

        protected override int ProtocolStatesCount
        {
            get { throw new NotSupportedException(); }
        }

        protected override void ConfigureState( ProtestInputReportState oStateMsg,
            int ixState, int ixPoint )
        {
            throw new NotSupportedException();
        }

        protected override void ProcessResults( int ixPoint, ProtestGetTimers oTimers,
            ProtestGetMeasurements oMeas, short iFinalState, bool bHasSourceError )
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
