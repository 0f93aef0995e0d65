// Stand-in for Syncfusion.Windows.Forms.Tools.TextBoxExt (Essential Tools): the Windows Forms text box; the theme,
// metro and border colours are kept, the corner radius is not drawn.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class TextBoxExt : TextBox, ISupportInitialize
	{
		private string m_sNullString = string.Empty;

		public enum theme
		{
			Default,
			Metro
		}

		public theme Style { get; set; }
		public Color Metrocolor { get; set; }
		public Color BorderColor { get; set; }
		public int CornerRadius { get; set; }
		public Size BeforeTouchSize { get; set; }

		// the number boxes' text for an emptied box, and their colour
		public string NullString
		{
			get { return m_sNullString; }
			set { m_sNullString = value ?? string.Empty; }
		}

		public Color BackGroundColor
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
