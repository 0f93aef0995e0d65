using System.Collections.Generic;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// The logic outputs of one fault type.
    /// </summary>
    public class F6tFaultLogicOutputs
    {
        public List<F6tLogicOutput> LogicOutput { get; } = new List<F6tLogicOutput>();
    }
}
