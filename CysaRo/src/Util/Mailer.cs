using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Obsaro.Util
{
	/// <summary>
	/// Opens a new message in the user's mail program with the files attached.
	/// </summary>
	public class Mailer
	{
		private List<string> m_cAttachments = new List<string>();

		public void AddAttachment(string sPath)
		{
			m_cAttachments.Add(sPath);
		}

		public void SendMailPopup(string sSubject, string sBody)
		{
			StringBuilder oArgs = new StringBuilder();
			oArgs.AppendFormat("--utf8 --subject \"{0}\" --body \"{1}\"", sSubject.Replace("\"", "'"), sBody.Replace("\"", "'"));
			foreach (string sPath in m_cAttachments)
				oArgs.AppendFormat(" --attach \"{0}\"", sPath);
			Process.Start(new ProcessStartInfo("xdg-email", oArgs.ToString()) { UseShellExecute = false });
		}
	}
}
