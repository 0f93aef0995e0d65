namespace Obsaro.ETAModel
{
    /// <summary>
    /// PRE-fault sample support class
    /// </summary>
    public class PrefaultSamples
    {
        /// <summary>
        /// VoltageA
        /// </summary>
        public double VoltageA { get; set; }
        /// <summary>
        /// Per-phase pre-fault values, one per phase A, B and C.
        /// </summary>
        public double VoltageB { get; set; }
        public double VoltageC { get; set; }
        public double CurrentA { get; set; }
        public double CurrentB { get; set; }
        public double CurrentC { get; set; }
    }
}
