using System;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Lets the user pick a folder; ShowDialog returns true when one was chosen, and FileName then
	/// holds its path.
	/// </summary>
	public class FolderSelectDialog
	{
		public string Title { get; set; }

		public string InitialDirectory { get; set; }

		public string FileName { get; private set; }

		public bool ShowDialog(IntPtr hWndOwner)
		{
			using (FolderBrowserDialog oDlg = new FolderBrowserDialog())
			{
				oDlg.Description = Title;
				oDlg.SelectedPath = InitialDirectory;
				oDlg.ShowNewFolderButton = true;

				NativeWindow oOwner = null;
				if (hWndOwner != IntPtr.Zero)
				{
					oOwner = new NativeWindow();
					oOwner.AssignHandle(hWndOwner);
				}

				try
				{
					if (oDlg.ShowDialog(oOwner) != DialogResult.OK)
						return false;
				}
				finally
				{
					if (oOwner != null)
						oOwner.ReleaseHandle();
				}

				FileName = oDlg.SelectedPath;
				return true;
			}
		}
	}
}
