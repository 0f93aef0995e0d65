namespace Obsaro.UI.Grid
{
    /// <summary>
    /// Standard sender and event-args shape raised when the selected grid row changes.
    /// </summary>
    public delegate void SelectedRowChangedEventHandler(object sender, SelectedRowChangedEventArgs e);
}
