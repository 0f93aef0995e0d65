namespace Obsaro.Plotting.UI
{
    /// <summary>
    /// Told when the user moves a data cursor. The flag says whether the cursors changed their
    /// order, and so their labels, on the way.
    /// </summary>
    public interface ICursorTrackingListener
    {
        void HandleCursorTrackingChange(object oSource, bool bCursorsWereReordered);
    }
}
