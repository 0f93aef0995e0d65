namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// One row per wave-shape state of a test, with its source, transition and timer settings as
    /// display strings.
    /// </summary>
    public class TestStateDetails : TestDataBase
    {
        public int Id { get; set; }
        public int TestId { get; set; }

        /// <summary>
        /// Wave Shape State Id
        /// </summary>
        public int StateId { get; set; }

        /// <summary>
        /// Wave shape state source - V, I, Tr
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Wave shape state label
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Amplitude, phase and frequency are kept as display strings, so units and rounding are
        /// whatever the producer wrote.
        /// </summary>
        public string Amplitude { get; set; }
        public string Phase { get; set; }
        public string Frequency { get; set; }

        /// <summary>
        /// Max Transition Time
        /// </summary>
        public string MaxDuration { get; set; }

        /// <summary>
        /// Time Constant LR
        /// </summary>
        public string TimeConstantLR { get; set; }
        
        /// <summary>
        /// Event which will trigger this transition
        /// </summary>
        public string TransitionTrigger { get; set; }

        /// <summary>
        /// Resulting event based on that trigger such as Pick Up, Drop Out etc.
        /// </summary>
        public string TransitionEvent { get; set; }

        /// <summary>
        /// Transition shape name (shape to which it is transitioned into ex: Pre-fault, Fault, Post-fault)
        /// </summary>
        public string TransitionTo { get; set; }

        /// <summary>
        /// Transition delay time in seconds
        /// </summary>
        public string TransitionDelay { get; set; }

        /// <summary>
        /// Timer label
        /// </summary>
        public string TimerLabel { get; set; }

        /// <summary>
        /// Timer description
        /// </summary>
        public string TimerDescription { get; set; }

        /// <summary>
        /// Input types to start the timer
        /// </summary>
        public string TimerInput { get; set; }

        /// <summary>
        /// Automatic Iteration behaviors before start the timer. Such as:
        /// <para>Before State Completes</para>
        /// <para>After State Completes</para>
        /// </summary>
        public string TimerCondition { get; set; }
    }
}
