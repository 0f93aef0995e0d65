using System;
using Obsaro.IO;

namespace Obsaro.Preferences
{
	/// <summary>
	/// The recent test plans (of the kinds in the mask) of one application: its own registry value
	/// in the user's application key, the last one first.
	/// </summary>
	public class RecentTestPlanPreferences : PreferencesBase
	{
		private readonly string m_sApplication;
		private string[] m_asFiles;

		public RecentTestPlanPreferences(string sApplication, FileTypesMask eFileTypes)
		{
			m_sApplication = sApplication;
			string sFiles = (string)RegistryRead("RecentTestPlans_" + m_sApplication, string.Empty);
			m_asFiles = sFiles.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public string[] Files
		{
			get { return m_asFiles; }
		}
	}
}
