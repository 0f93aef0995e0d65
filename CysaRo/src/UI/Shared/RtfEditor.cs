using System.Windows.Forms;

namespace AppStartup
{
	/// <summary>
	/// The rich-text editor of the notes panels; the report designers find the notes by it.
	/// </summary>
	public class RtfEditor : RichTextBox
	{
	}
}
