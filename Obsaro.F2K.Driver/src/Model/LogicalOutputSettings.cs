namespace Obsaro.F2K.Driver.Model
{
    // For the moment, this only applies to current sources
    internal struct LogicalOutputSettings
    {
        /// <summary>
        /// Null if OutputOne is not used, false if OFF, true if ON
        /// </summary>
        public bool? OutputOne;
        /// <summary>
        /// Null if OutputTwo is not used, false if OFF, true if ON
        /// </summary>
        public bool? OutputTwo;

        /// <summary>
        /// Null means the output is not driven at all, which differs from driving it OFF.
        /// </summary>
        public bool OutputOneIsUsed { get { return OutputOne != null; } }
        public bool OutputTwoIsUsed { get { return OutputTwo != null; } }
    }
}
