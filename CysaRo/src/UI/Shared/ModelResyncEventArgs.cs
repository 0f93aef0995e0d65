using System;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Raised with ModelChangedEventHandler when the model has changed and views resync to it.
	/// </summary>
	public class ModelResyncEventArgs : EventArgs
	{
	}
}
