/*
 * Delegate signature for handlers told that a popup context menu was created.
 */
namespace Obsaro.UI.Grid
{
    public delegate void PopupContextMenuCreatedEventHandler(object sender, PopupContextMenuCreatedEventArgs e);
}
