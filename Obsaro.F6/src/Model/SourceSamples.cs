/*
 * Holds sample lists by phase index, with voltages and currents kept in separate dictionaries.
 */
using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    public class SourceSamples
    {
        public Dictionary<int, List<double>> Voltage { get; set; } = new Dictionary<int, List<double>>();
        public Dictionary<int, List<double>> Current { get; set; } = new Dictionary<int, List<double>>();
    }
}
