// Stand-in for Syncfusion.Windows.Forms (Essential Studio): how a popup (drop-down, popup container) was closed.
using System;

namespace Syncfusion.Windows.Forms
{
	public enum PopupCloseType
	{
		Done,
		Canceled,
		Selected,
		Deactivated
	}

	public class PopupClosedEventArgs : EventArgs
	{
		public PopupClosedEventArgs(PopupCloseType eType)
		{
			PopupCloseType = eType;
		}

		public PopupCloseType PopupCloseType { get; private set; }
	}

	public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);
}
