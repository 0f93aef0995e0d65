using System;
using System.Collections.Generic;
using Microsoft.Win32;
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
				using (RegistryKey oKey = Key.OpenSubKey(MruFileBrowser.MRU_KEY))
				{
					for (int ix = 0; oKey != null; ix++)
					{
						string[] asEntry = ((oKey.GetValue(ix.ToString()) as string) ?? string.Empty).Split(new char[] { '|' }, 2);
						if (asEntry.Length < 2)
							break;
						if (((int)m_eFileTypes & (1 << int.Parse(asEntry[0]))) != 0)
							cFiles.Add(asEntry[1]);
					}
				}
				return cFiles.ToArray();
			}
		}
	}
}
