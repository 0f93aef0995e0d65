namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Progress codes a converter reports to its BackgroundWorker; the host panels read them by
    /// number (0 status line, 1 relay, 2 counts to add up, 3 relay path, 4 database header).
    /// </summary>
    public enum EConvertProgress
    {
        Message = 0,
        OverallRelay = 1,
        RelayIncrementer = 2,
        Relay = 3,
        DbFileCount = 4,
        StartTimeDisplay = 5,
        StopTimeDisplay = 6
    }
}
