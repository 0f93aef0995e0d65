using System;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// Two rich-text notes editors, the originator's above the user's, each with an include-in-reports
	/// check box. The derived panel says where the notes live: the Pull methods read them when the
	/// panel is shown, the Push methods write each edit back (ix 0 is the originator's, 1 the user's).
	/// </summary>
	public abstract class DualNotesPanel : LeafPanelBase
	{
		protected Label lblOriginatorNotes;
		protected Label lblUserNotes;
		protected TextControl txtOriginatorNotes;
		protected TextControl txtUserNotes;
		protected CheckBox chkIncludeOrigInReport;
		protected CheckBox chkIncludeUserInReport;
		protected CheckBox chkPromptPF;
		private bool m_bIgnoreChanges;

		protected DualNotesPanel()
		{
			lblOriginatorNotes = new Label();
			lblUserNotes = new Label();
			txtOriginatorNotes = new TextControl();
			txtUserNotes = new TextControl();
			chkIncludeOrigInReport = new CheckBox();
			chkIncludeUserInReport = new CheckBox();
			chkPromptPF = new CheckBox();

			foreach (Label lbl in new Label[] { lblOriginatorNotes, lblUserNotes })
			{
				lbl.AutoSize = true;
				lbl.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			}
			foreach (CheckBox chk in new CheckBox[] { chkIncludeOrigInReport, chkIncludeUserInReport, chkPromptPF })
				chk.AutoSize = true;
			chkPromptPF.Visible = false;

			txtOriginatorNotes.TextChanged += delegate { PushNotes(0, txtOriginatorNotes); };
			txtUserNotes.TextChanged += delegate { PushNotes(1, txtUserNotes); };
			chkIncludeOrigInReport.CheckedChanged += delegate { PushCheckBoxToModel(0); };
			chkIncludeUserInReport.CheckedChanged += delegate { PushCheckBoxToModel(1); };

			Controls.AddRange(new Control[] { lblOriginatorNotes, chkIncludeOrigInReport, txtOriginatorNotes,
				lblUserNotes, chkIncludeUserInReport, txtUserNotes, chkPromptPF });
			BackColor = Color.White;
		}

		protected abstract string PullNotesFromModel(int ix);

		protected abstract void PushNotesToModel(int ix, string sRtf);

		protected abstract void PullCheckBoxFromModel(int ix);

		protected abstract void PushCheckBoxToModel(int ix);

		/// <summary>
		/// Shows the model's values of the options beside the notes (the pass/fail prompt).
		/// </summary>
		protected virtual void ResyncOptions()
		{
		}

		/// <summary>
		/// Shows the prompt-for-pass/fail check box below the notes and hands it over.
		/// </summary>
		protected CheckBox ShowPromptOption()
		{
			chkPromptPF.Visible = true;
			PerformLayout();
			return chkPromptPF;
		}

		/// <summary>
		/// Writes what the editors hold to the model where it differs, as before saving.
		/// </summary>
		public void FlushRtfToModel()
		{
			TextControl[] atxt = new TextControl[] { txtOriginatorNotes, txtUserNotes };
			for (int ix = 0; ix < atxt.Length; ix++)
			{
				if (atxt[ix].Rtf != PullNotesFromModel(ix))
					PushNotesToModel(ix, atxt[ix].Rtf);
			}
		}

		protected override void ResyncToModel()
		{
			m_bIgnoreChanges = true;
			try
			{
				ShowNotes(txtOriginatorNotes, PullNotesFromModel(0));
				ShowNotes(txtUserNotes, PullNotesFromModel(1));
			}
			finally
			{
				m_bIgnoreChanges = false;
			}
			PullCheckBoxFromModel(0);
			PullCheckBoxFromModel(1);
			ResyncOptions();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			const int iMargin = 8;
			int iWidth = Math.Max(0, ClientSize.Width - 2 * iMargin);
			int iBottom = ClientSize.Height - iMargin - (chkPromptPF.Visible ? chkPromptPF.Height + iMargin : 0);
			int iEditorHeight = Math.Max(20, (iBottom - 2 * (lblOriginatorNotes.Height + 2 * iMargin)) / 2);
			int y = iMargin;
			foreach (TextControl txt in new TextControl[] { txtOriginatorNotes, txtUserNotes })
			{
				Label lbl = txt == txtOriginatorNotes ? lblOriginatorNotes : lblUserNotes;
				CheckBox chk = txt == txtOriginatorNotes ? chkIncludeOrigInReport : chkIncludeUserInReport;
				lbl.Location = new Point(iMargin, y);
				chk.Location = new Point(Math.Max(lbl.Right + iMargin, iMargin + iWidth - chk.Width), y);
				y += Math.Max(lbl.Height, chk.Height) + iMargin;
				txt.SetBounds(iMargin, y, iWidth, iEditorHeight);
				y += iEditorHeight + iMargin;
			}
			chkPromptPF.Location = new Point(iMargin, y);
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

		private void PushNotes(int ix, TextControl txt)
		{
			if (!m_bIgnoreChanges)
				PushNotesToModel(ix, txt.Rtf);
		}
	}
}
