namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The user interface control collects all notifications from the underlying tree control
    /// and forwards them uniformly to the controlling form through public API.
    /// </summary>
    public interface IPWebTreeListener
    {
        /// <summary>
        /// Fires when this user selects a new folder in the tree control.
        /// </summary>
        /// <param name="oDbInfo">info about the new selection in this control.</param>
        /// <param name="eAction">the action performed on the tree node.</param>
        void HandleFolderSelectionChange(object oDbInfo, EDbTreeControlAction eAction);
    }
}
