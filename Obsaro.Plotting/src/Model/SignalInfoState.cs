using System.Collections.Generic;

namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// The states of a test run as a signal: each state has a label and the samples from its
    /// start up to its end. The raw data is 0 at the first sample of a state and 1 after it. The
    /// states have no place in the legend.
    /// </summary>
    public class SignalInfoState : SignalInfo
    {
        public class StateInfo
        {
            public int Index;
            public string Label;
            public int StartSample;
            public int EndSample;
        }

        private List<StateInfo> m_cStates = new List<StateInfo>();

        public SignalInfoState(PlotRegionState oRegion)
            : base(oRegion, string.Empty)
        {
            VisibleInNativeLegend = false;
        }

        public List<StateInfo> States { get { return m_cStates; } }

        public void ClearStateInfo()
        {
            m_cStates.Clear();
        }

        public void AddStateInfo(int ixState, string sLabel, int ixStartSample, int ixEndSample)
        {
            m_cStates.Add(new StateInfo { Index = ixState, Label = sLabel, StartSample = ixStartSample, EndSample = ixEndSample });
        }

        /// <summary>
        /// The label of the state that holds the sample, or an empty string outside every state.
        /// </summary>
        public string GetStateLabel(int ixSample)
        {
            foreach (StateInfo oState in m_cStates)
            {
                if (ixSample >= oState.StartSample && ixSample < oState.EndSample)
                    return oState.Label;
            }
            return string.Empty;
        }
    }
}
