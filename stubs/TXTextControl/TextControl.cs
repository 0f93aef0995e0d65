// Stand-in for TXTextControl.TextControl (TX Text Control): the word-processing control. Here the Windows Forms rich
// text box, which edits and keeps the text as RTF; XmlEditMode (how XML documents are checked) is kept but unused.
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
	}
}
