namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// Told when the plot model gains or loses an overlay.
    /// </summary>
    public interface IOverlayChangeListener
    {
        void OverlayAdded(OverlayInfo oOverlayInfo);
        void OverlayRemoved(OverlayInfo oOverlayInfo);
    }
}
