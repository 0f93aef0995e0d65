/*
 * Contract linking simulation states to load-flow input and results, with flags for live sync and
 * connection.
 */
using Obsaro.F6.Model.PSM;

namespace Obsaro.F6.Model
{
    public interface IPsmStateSimulation
    {
        bool IsLiveSyncPSM { get; set; }
        bool IsConnectedPSM { get; set; }
        bool HasPsmStates { get; }
        LoadFlowInput PSMInput { get; set; }
        LoadFlowResults PSMResults { get; set; }
        EPsmRelayBinding BoundRelay { get; set; }
        /// <summary>
        /// Arguments choose the bound relay, whether all states are replaced, whether existing PSM
        /// states are removed, and the insertion index.
        /// </summary>
        void ConnectPsmStates(EPsmRelayBinding eBoundRelay, bool bReplaceAllStates, bool bRemovePSMStates, int ixInsertAt);
        void RecalculatePSMResults();
        void UpdatePSMLiveData(bool bForce);
    }
}
