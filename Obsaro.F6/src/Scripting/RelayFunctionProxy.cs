using System;
using Obsaro.F6.Model;

namespace Obsaro.F6.Scripting
{
    /// <summary>
    /// Scripting wrapper over a relay function. Only time functions give expected times, and every
    /// failure path returns -1.
    /// </summary>
    public class RelayFunctionProxy : ProxyBase, IRelayFunctionInterface
    {
        private readonly RelayFunctionBase m_oRelayFunction;

        public RelayFunctionProxy(RelayFunctionBase oRelayFunction)
        {
            m_oRelayFunction = oRelayFunction;
        }

        /// <summary>
        /// Get expected operate time for the time fault
        /// </summary>
        /// <param name="dMultiplier">Tap Multiplier</param>
        /// <param name="ixFault">Fault Index in the Fault List</param>
        /// <param name="bUnder">Under (true) or Over(false)</param>
        /// <param name="ixElement">Element Index (-1 for the fault)</param>
        /// <returns>Expected time in seconds</returns>
        public double ExpOpTime(double dMultiplier, int ixFault, bool bUnder, int ixElement)
        {
            RelayFunctionTime oRelayFunctionTime = m_oRelayFunction as RelayFunctionTime;
            if (oRelayFunctionTime == null)
                return -1.0;

            // An out-of-range fault index returns -1 instead of throwing.
            if (ixFault < 0 || ixFault >= oRelayFunctionTime.TimeFaults.Count)
                return -1.0;

            TimeFaultSpec oFaultSpec = oRelayFunctionTime.TimeFaults[ixFault];

            // Calculation of time for total fault time
            if (ixElement < 0)
                return oFaultSpec.GetExpectedTime(dMultiplier, bUnder);

            // bUnder picks both the element list and the direction passed to GetExpectedTime.
            var oElements = bUnder ? oFaultSpec.UnderTimeElements : oFaultSpec.OverTimeElements;

            // A negative index was already handled above as the total fault time, so only the
            // upper bound needs checking here.
            if (ixElement >= oElements.Count)
                return -1;

            return oElements[ixElement].GetExpectedTime(dMultiplier, bUnder);
        }
    }
}
