using System.Collections.Generic;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// One logic output: its name, the signal it drives and its value (0 off/open, else on/closed)
    /// in each state.
    /// </summary>
    public class F6tLogicOutput
    {
        public string LOName { get; set; }
        public string SignalName { get; set; }
        public List<int> LogicOut { get; } = new List<int>();
    }
}
