namespace Obsaro.UI.Grid
{
    /// <summary>
    /// Standard sender and event-args shape raised when the selected grid row changes.
    /// </summary>
    public delegate void SelectedRowChangedEventHandler(object sender, SelectedRowChangedEventArgs e);
}

namespace Obsaro.UI.Grid
{
    /// <summary>
    /// The row selected before and after the change; -1 for none.
    /// </summary>
    public class SelectedRowChangedEventArgs : System.EventArgs
    {
        public SelectedRowChangedEventArgs(int ixOldRow, int ixNewRow)
        {
            OldRow = ixOldRow;
            NewRow = ixNewRow;
        }

        public int OldRow { get; private set; }
        public int NewRow { get; private set; }
    }
}
