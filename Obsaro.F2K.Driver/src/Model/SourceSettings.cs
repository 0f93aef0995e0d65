namespace Obsaro.F2K.Driver.Model
{
    /// <summary>
    /// Amplitude, phase and frequency for one source; whether Current or Voltage is set decides the
    /// source type.
    /// </summary>
    internal class SourceSettings
    {
        internal SourceSettings(Source parent)
        {
            _parent = parent;
        }

        private Source _parent;
        public Source Parent { get { return _parent; } }
        /// <summary>
        /// Current wins over Voltage when both are set; with neither set the amplitude is 0.
        /// </summary>
        internal int Amplitude
        {
            get
            {
                if (IsCurrent)
                    return (int)Current;
                else if (Voltage != null)
                    return (int)Voltage;
                else
                    return 0;
            }
        }
        internal short? Phase { get; set; }
        /// <summary>
        /// Amps
        /// </summary>
        internal int? Current { get; set; }
        /// <summary>
        /// Volts
        /// </summary>
        internal int? Voltage { get; set; }
        private int _frequency;
        internal int Frequency
        {
            // DC sources report frequency 0 whatever is stored; a missing parent chain is
            // swallowed and the stored value returned.
            get
            {
                try
                {
                    // Inside a try-clause in order to avoid issues if unit tests are not supposed to go very far
                    if (Parent.Parent.Parent.IsDirectCurrentSource(Parent.Name)) // Not all sources will have a Test as Parent.Parent.parent, so this cannot always be used
                        return 0;
                }
                catch { }
                return _frequency;
            }
            set { _frequency = value; }
        }
        internal int CalculatedFrequency { get; set; }
        internal int Harmonic { get; set; }
        internal bool IsCurrent { get { return Current != null; } }
        internal bool IsVoltage { get { return Voltage != null; } }
    }
}
