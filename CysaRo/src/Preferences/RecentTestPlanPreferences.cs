using System;
using System.Collections.Generic;
using Obsaro.IO;
using Obsaro.UI.LeafPanels;

namespace Obsaro.Preferences
{
	/// <summary>
	/// The recent test plans of one application: those of the kinds in the mask in the Files tab's
	/// recent list (MruFileBrowser's, in the user's application key), the last one first.
	/// </summary>
	public class RecentTestPlanPreferences : PreferencesBase
	{
		private readonly FileTypesMask m_eFileTypes;

		public RecentTestPlanPreferences(string sApplication, FileTypesMask eFileTypes)
		{
			m_eFileTypes = eFileTypes;
		}

		/// <summary>
		/// The plans as the recent list holds them now.
		/// </summary>
		public string[] Files
		{
			get
			{
				List<string> cFiles = new List<string>();
				foreach (KeyValuePair<int, string> oEntry in MruFileBrowser.ReadMRU() ?? new List<KeyValuePair<int, string>>())
				{
					if (((int)m_eFileTypes & (1 << oEntry.Key)) != 0)
						cFiles.Add(oEntry.Value);
				}
				return cFiles.ToArray();
			}
		}
	}
}
