using System;
using System.IO;

namespace Obsaro.IO
{
	/// <summary>
	/// Path helpers of the file browsers.
	/// </summary>
	public static class IOUtils
	{
		/// <summary>
		/// Copies from the input's current position to its end.
		/// </summary>
		public static void CopyStream(Stream oInput, Stream oOutput)
		{
			oInput.CopyTo(oOutput);
		}

		/// <summary>
		/// sPath without the leading folder sRelativeTo (and the separator after it); sPath itself
		/// when it does not start with that folder. "C:\Data\Relays\a.psx" less "C:\Data" is
		/// "Relays\a.psx".
		/// </summary>
		public static string SubtractPath(string sPath, string sRelativeTo)
		{
			if(string.IsNullOrEmpty(sPath) || string.IsNullOrEmpty(sRelativeTo))
				return sPath;
			string sFolder = sRelativeTo.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			if(!sPath.StartsWith(sFolder, StringComparison.OrdinalIgnoreCase))
				return sPath;
			if(sPath.Length == sFolder.Length)
				return string.Empty;
			char c = sPath[sFolder.Length];
			if(c != Path.DirectorySeparatorChar && c != Path.AltDirectorySeparatorChar)
				return sPath;
			return sPath.Substring(sFolder.Length + 1);
		}
	}
}
