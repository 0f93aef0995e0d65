using System;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// The originator's and the user's notes of a step, shown one above the other (as a history
	/// browser shows a past run's notes). The notes are RTF; plain text is shown as it is.
	/// </summary>
	public class DualNotesControl : UserControl
	{
		private Label m_oLblOriginator;
		private Label m_oLblUser;
		private TextControl m_oTxtOriginator;
		private TextControl m_oTxtUser;

		public DualNotesControl()
		{
			m_oLblOriginator = new Label();
			m_oLblUser = new Label();
			m_oTxtOriginator = new TextControl();
			m_oTxtUser = new TextControl();
			m_oLblOriginator.Text = "Originator Notes";
			m_oLblUser.Text = "User Notes";
			foreach (Label lbl in new Label[] { m_oLblOriginator, m_oLblUser })
			{
				lbl.AutoSize = true;
				lbl.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			}
			m_oTxtOriginator.ReadOnly = true;
			m_oTxtUser.ReadOnly = true;
			Controls.AddRange(new Control[] { m_oLblOriginator, m_oTxtOriginator, m_oLblUser, m_oTxtUser });
		}

		public string OriginatorNotes
		{
			get { return m_oTxtOriginator.Rtf; }
			set { ShowNotes(m_oTxtOriginator, value); }
		}

		public string UserNotes
		{
			get { return m_oTxtUser.Rtf; }
			set { ShowNotes(m_oTxtUser, value); }
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			const int iMargin = 8;
			int iWidth = Math.Max(0, ClientSize.Width - 2 * iMargin);
			int iEditorHeight = Math.Max(20, (ClientSize.Height - iMargin - 2 * (m_oLblOriginator.Height + 2 * iMargin)) / 2);
			int y = iMargin;
			foreach (TextControl txt in new TextControl[] { m_oTxtOriginator, m_oTxtUser })
			{
				Label lbl = txt == m_oTxtOriginator ? m_oLblOriginator : m_oLblUser;
				lbl.Location = new Point(iMargin, y);
				y += lbl.Height + iMargin;
				txt.SetBounds(iMargin, y, iWidth, iEditorHeight);
				y += iEditorHeight + iMargin;
			}
		}

		private static void ShowNotes(TextControl txt, string sRtf)
		{
			if (string.IsNullOrEmpty(sRtf))
				txt.Clear();
			else if (sRtf.StartsWith(@"{\rtf"))
				txt.Rtf = sRtf;
			else
				txt.Text = sRtf;
		}
	}
}
