using System;
using System.Windows.Forms;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// A rich-text notes editor. The derived panel says where the notes live: PullRtfFromModel reads
	/// them when the panel is shown, and PushRtfToModel writes each edit back.
	/// </summary>
	public abstract class NotesPanel : LeafPanelBase
	{
		private readonly AppStartup.RtfEditor m_oRtfEditor = new AppStartup.RtfEditor();
		private bool m_bIgnoreTextChanged;

		protected NotesPanel()
		{
			m_oRtfEditor.Dock = DockStyle.Fill;
			m_oRtfEditor.TextChanged += new EventHandler(rtfEditor_TextChanged);
			Controls.Add(m_oRtfEditor);
		}

		protected abstract string PullRtfFromModel();

		protected abstract void PushRtfToModel(string sRtf);

		protected override void ResyncToModel()
		{
			string sRtf = PullRtfFromModel();
			m_bIgnoreTextChanged = true;
			try
			{
				if (string.IsNullOrEmpty(sRtf))
					m_oRtfEditor.Clear();
				else if (sRtf.StartsWith(@"{\rtf"))
					m_oRtfEditor.Rtf = sRtf;
				else
					m_oRtfEditor.Text = sRtf;
			}
			finally
			{
				m_bIgnoreTextChanged = false;
			}
		}

		private void rtfEditor_TextChanged(object sender, EventArgs e)
		{
			if (!m_bIgnoreTextChanged)
				PushRtfToModel(m_oRtfEditor.Rtf);
		}
	}
}
