namespace Obsaro.F6.Preferences
{
    /// <summary>
    /// Autosave information
    /// </summary>
    public class AutosaveInfo
    {
        /// <summary>
        /// Whether to enable autosave
        /// </summary>
        public bool Enable
        {
            get;
            set;
        }

        /// <summary>
        /// How often to back up
        /// </summary>
        /// <value>
        /// Save by minutes
        /// </value>
        public int Interval
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to save when a test executes.
        /// </summary>
        public bool AfterTest
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oPref"></param>
        public AutosaveInfo(SessionF6Preferences oPref)
        {
            // The three values are copied once, so later changes to oPref do not show here. oPref
            // must not be null. Interval is in minutes.
            Enable = oPref.EnableTimedAutosave;
            Interval = oPref.AutosaveInterval;
            AfterTest = oPref.AutosaveAfterTest;
        }
    }
}
