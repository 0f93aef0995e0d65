using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// A half-transparent cover laid over a form while a long job runs, with a message in its middle.
	/// It becomes the owner of the dialogs the job opens.
	/// </summary>
	public class GlassCoverPanel : Form
	{
		private readonly Label m_oMessage = new Label();

		public GlassCoverPanel(string sMessage, Form oOwner)
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			BackColor = Color.White;
			Opacity = 0.75;
			Owner = oOwner;
			if(oOwner != null)
				Bounds = oOwner.RectangleToScreen(oOwner.ClientRectangle);

			m_oMessage.Text = sMessage;
			m_oMessage.Dock = DockStyle.Fill;
			m_oMessage.TextAlign = ContentAlignment.MiddleCenter;
			m_oMessage.Font = new Font("Tahoma", 14f, FontStyle.Bold);
			Controls.Add(m_oMessage);
		}

		public string Message
		{
			get { return m_oMessage.Text; }
		}
	}
}
