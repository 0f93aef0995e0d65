namespace Obsaro.UI
{
    /// <summary>
    /// Simple enumeration to specify which hint section to display.
    /// </summary>
    public enum EHint
    {
        /// <summary>
        /// Implicit values follow declaration order, so insert new hint sections at the end.
        /// </summary>
        New,
        Open,
        Overlay,
        DownloadWebService,
        UploadWebService,
        Reports,
        SendEmail,
        Enqueue,
        Merge
    }
}
