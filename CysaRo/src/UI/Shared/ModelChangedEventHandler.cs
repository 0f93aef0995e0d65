/*
 * Delegate signature for model-changed handlers, taking a sender and ModelResyncEventArgs.
 */
namespace Obsaro.UI.Shared
{
	public delegate void ModelChangedEventHandler(object sender, ModelResyncEventArgs e);
}
