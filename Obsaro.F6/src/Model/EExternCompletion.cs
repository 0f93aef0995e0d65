namespace Obsaro.F6.Model
{
    /// <summary>
    /// Payback-specific external test completion method
    /// enum.
    /// </summary>
    public enum EExternCompletion : int
    {
        /// <summary>
        /// The external program asks the user to acknowledge
        /// the completion of the test.
        /// </summary>
        Manual = 0,
        /// <summary>
        /// Upon completion of the external program, the return
        /// code is queried.  In order to terminate the External
        /// playback test, the return code should be set to a known locations.
        /// </summary>
        ExitCode = 1,
        /// <summary>
        /// The external program prompts the user as to whether
        /// to terminate the play back test or not.
        /// </summary>
        Prompt = 2,
    } // enum EExternCompletion
}
