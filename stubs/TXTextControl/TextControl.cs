// Stand-in for TXTextControl.TextControl (TX Text Control): the word-processing control. Here the Windows Forms rich
// text box, which edits and keeps the text as RTF; XmlEditMode (how XML documents are checked) is kept but unused.
// A click gives it the keyboard focus, as the control takes it (Mono's rich text box takes it on a click only
// when its window already holds the focus; after a progress window of a run, it does not).
using System.Windows.Forms;

namespace TXTextControl
{
	public enum XmlEditMode
	{
		ReadOnly,
		ValidateDocument,
		NoDocumentRuleChecks,
		FreeEdit
	}

	public class TextControl : RichTextBox
	{
		public XmlEditMode XmlEditMode { get; set; }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			base.OnMouseDown(e);
		}
	}
}
