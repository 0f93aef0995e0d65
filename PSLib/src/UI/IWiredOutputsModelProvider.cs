using System.Collections.Generic;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Indicates the forms which has a wired output model.
    /// </summary>
    public interface IWiredOutputsModelProvider
    {
        /// <summary>
        /// Outputs, states and test together describe one wired-output model.
        /// </summary>
        IList<WiredOutput> WiredOutputs { get; }
        IList<State> States { get; }
        TestBase Test { get; }
        /// <summary>
        /// Returned as a string, so a caller treats it as an output name.
        /// </summary>
        string FirstUnusedOutput { get; }
    }
}
