/*
 * Picks how a report input file should be read and loads relay test plans. GetFileType decides by
 * extension and, for .xml files, by the root element on the second line; LoadFirstTestPlanFromFile
 * calls LoadTestPlan at index 0 and turns any exception into null.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services
{
	internal static class IOHelper
	{
        internal enum EFileType
        {
            ProtectionSuite,
            TransWinTransientPlayback,
            TransWinStateSim
        }

	    #region Private Methods

        /// <summary>
        /// Callers get null rather than an exception when the relay, its descriptor or catalog is
        /// missing, or when opening the plan fails.
        /// </summary>
        internal static ProtectionSuiteTestPlan LoadFirstTestPlanFromFile(Relay relay)
	    {
	        ProtectionSuiteTestPlan testPlan;
            try
            {
                testPlan = LoadTestPlan(0, relay);
            }
            catch (Exception)
            {
                testPlan = null;
            }

            return testPlan;
        }

        internal static ProtectionSuiteTestPlan LoadTestPlan(int index, Relay relay)
        {
            if (relay == null)
            {
                throw new ArgumentNullException("relay");
            }
            // The descriptor and its Catalog are checked before OpenTestPlanAt is reached, so a
            // relay without a catalog fails here with a named argument.
            RelayDescriptor relayDescriptor = relay.IOHelper.RelayDescriptor;
            if (relayDescriptor == null)
            {
                throw new ArgumentNullException("relayDescriptor");
            }
            if (relayDescriptor.Catalog == null)
            {
                throw new ArgumentNullException("relayDescriptor.Catalog");
            }
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index", index, "Testplan index cannot be less than 0.");
            }

            return relay.IOHelper.OpenTestPlanAt(index);
        }

        internal static string GetFilenameDefaultLogo()
        {
            return Path.Combine(Application.StartupPath, "Reports\\report_logo.gif");
        }

        internal static EFileType GetFileType(string filename)
        {
            // Lower-casing lets ".PSX" and ".Xml" match; a file with no extension gives "" and
            // falls through to the ProtectionSuite default.
            string ext = Path.GetExtension(filename).ToLower();
            if (ext == ".psx")
            {
                return EFileType.ProtectionSuite;
            }

            if (ext == ".xml")
            {
                using (var sr = File.OpenText(filename))
                {
                    // The first line is skipped, so the root element must start the second line
                    // with no leading whitespace; a file with fewer than two lines leaves s null
                    // and also falls to the default.
                    sr.ReadLine();
                    string s = sr.ReadLine();
                    if (s != null && s.StartsWith("<PlaybackTestPlan"))
                    {
                        return EFileType.TransWinTransientPlayback;
                    }

                    if (s != null && s.StartsWith("<StateSimulationTestPlan"))
                    {
                        return EFileType.TransWinStateSim;
                    }
                }
            }

            // assume default F6 file type
            return EFileType.ProtectionSuite;
        }
	    #endregion
	}
}
