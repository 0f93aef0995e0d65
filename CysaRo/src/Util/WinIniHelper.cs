using System;
using System.Collections.Generic;
using System.IO;

namespace Obsaro.Util
{
	/// <summary>
	/// Writes keys of Windows .ini files ([section] lines followed by key=value lines).
	/// </summary>
	public static class WinIniHelper
	{
		/// <summary>
		/// Sets sKey of section sSection to sValue, adding the section or key where missing. A file
		/// name without a folder is taken from the Windows folder. False when the file cannot be
		/// written.
		/// </summary>
		public static bool WriteProfileString(string sSection, string sKey, string sValue, string sFileName)
		{
			string sPath = sFileName;
			if (!Path.IsPathRooted(sPath))
			{
				string sWindows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
				if (string.IsNullOrEmpty(sWindows))
					return false;
				sPath = Path.Combine(sWindows, sFileName);
			}
			try
			{
				List<string> cLines = File.Exists(sPath) ? new List<string>(File.ReadAllLines(sPath)) : new List<string>();
				string sEntry = sKey + "=" + sValue;
				int ixSection = cLines.FindIndex(s => string.Equals(s.Trim(), "[" + sSection + "]", StringComparison.OrdinalIgnoreCase));
				if (ixSection < 0)
				{
					cLines.Add("[" + sSection + "]");
					cLines.Add(sEntry);
				}
				else
				{
					int ixInsert = ixSection + 1;
					bool bFound = false;
					for (int ix = ixSection + 1; ix < cLines.Count && !cLines[ix].TrimStart().StartsWith("["); ix++)
					{
						int ixEquals = cLines[ix].IndexOf('=');
						if (ixEquals > 0 && string.Equals(cLines[ix].Substring(0, ixEquals).Trim(), sKey, StringComparison.OrdinalIgnoreCase))
						{
							cLines[ix] = sEntry;
							bFound = true;
							break;
						}
						if (cLines[ix].Trim().Length > 0)
							ixInsert = ix + 1;
					}
					if (!bFound)
						cLines.Insert(ixInsert, sEntry);
				}
				File.WriteAllLines(sPath, cLines.ToArray());
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
