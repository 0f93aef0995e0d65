using System;
using System.Linq;
using Microsoft.Win32;


namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Moves the SQL Anywhere 5.0 and SybTools folders to the end of the process PATH, so that
    /// newer engine folders earlier in the list are searched first.
    /// </summary>
    public class Sybase5PathHelper
    {
        public static void RearrangeSybase5EnvironmentPaths()
        {
            /* first, get the current value of the PATH element.  For example,
             * 
             * Path=C:\Windows\system32;C:\Windows;
             *  C:\Program Files\Obsaro\F6\ProTesT;C:\Program Files (x86)\Sybase\SQL Anywhere 5.0\win32;
             *  C:\Program Files (x86)\Common Files\Sybase\SQL Anywhere 5.0;C:\Program Files (x86)\Sybase\SybTools\Win32;
             *  C:\Program Files(x86)\Microsoft\F#\2.0\Framework\v4.0\;C:\Windows\Microsoft.NET\Framework\v2.0.50727
             *  
             * Search for sqlany50\win32 (SQL Anywhere 5.0), sybtools\win32 and sqlany50\win.
             * Move those values to the end of the list.
             */

            String strPath = GetPathEnvironmentVariable();
            if (String.IsNullOrEmpty(strPath))
            {
                return; //Shouldn't happen!!
            }

            // Splitting the string "a;;b" gives an empty token. That token is kept in place, so
            // the rebuilt path keeps the same separators.
            String[] pathTokens = strPath.Split(new char[] { ';' });
            int length = pathTokens.Length;
            String[] pathTokensReorganized = new String[length];
            String sqlany50win32 = String.Empty;   //(SQL Anywhere 5.0).
            String sybToolsWin32 = String.Empty;
            String sqlany50win = String.Empty;      //common files.  Used for IIS migration conversions (64-bit)
            int tkCount = 0;
            for(int t = 0; t < length; t++)
            {
                // The order of the tests matters: "sqlany50\win" also matches "sqlany50\win32", so
                // the win32 test has to come first. The tokens are lower case at this point, so
                // these lower-case searches match.
                if(pathTokens[t].IndexOf("sqlany50\\win32") > -1)
                {
                    // Only the last matching token of each kind is kept. Earlier duplicates are
                    // dropped from the rebuilt path.
                    sqlany50win32 = pathTokens[t];
                }
                else if(pathTokens[t].IndexOf("sybtools\\win32") > -1)
                {
                    sybToolsWin32 = pathTokens[t];
                }
                else if(pathTokens[t].IndexOf("sqlany50\\win") > -1)
                {
                    sqlany50win = pathTokens[t];
                }
                else
                {
                    // Every token that does not match keeps its relative order at the front.
                    pathTokensReorganized[tkCount++] = pathTokens[t];
                }
            }

            if (!String.IsNullOrEmpty(sqlany50win32))
            {
                pathTokensReorganized[tkCount++] = sqlany50win32;
            }

            if (!String.IsNullOrEmpty(sybToolsWin32))
            {
                pathTokensReorganized[tkCount++] = sybToolsWin32;
            }

            if (!String.IsNullOrEmpty(sqlany50win))
            {
                // This is the last slot, so the index is not advanced. Slots that were never
                // filled stay null and join as empty entries, which leaves trailing ";"
                // separators.
                pathTokensReorganized[tkCount] = sqlany50win;
            }

            string newPath = String.Join(";", pathTokensReorganized);
            // The variable is only written when something moved. This changes the current process
            // only, not the registry.
            if (!String.IsNullOrEmpty(sqlany50win32) || !String.IsNullOrEmpty(sybToolsWin32) || !String.IsNullOrEmpty(sqlany50win))
            {
                SetPathEnvironmentVariable(newPath);
            }
        }

        private static String GetPathEnvironmentVariable()
        {
            // The process PATH, which already holds the expanded machine and user entries, is read
            // and then lower-cased. The value written back is therefore lower case.
            return (Environment.GetEnvironmentVariable("Path") ?? "").ToLower();
        }

        private static void SetPathEnvironmentVariable(string sPath)
        {
            Environment.SetEnvironmentVariable("Path", sPath);
        }
    }
}
