namespace Obsaro.F6.Model
{
    /// <summary>
    /// The EPlaybackTest run mode.
    /// </summary>
    public enum ERunMode : int
    {
        /// <summary>
        /// Run immediately.  This is the default.
        /// </summary>
        Immediate = 0,
        /// <summary>
        /// Run at a specified time.
        /// </summary>
        GoAt = 1,
        /// <summary>
        /// Run at a specified time after an
        /// arming contact closes.
        /// </summary>
        PresetUntil = 2,
        /// <summary>
        /// Run on the test set (the older reports' mode of a test they can't read).
        /// </summary>
        LiveHardware = 3
    } // enum ERunMode

} // namespace Obsaro.F6.Model
