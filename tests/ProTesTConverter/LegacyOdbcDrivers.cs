using System;
using System.IO;
using Xunit;

namespace Obsaro.Tests.ProTesTConverter
{
    /// <summary>
    /// The stand-in for the SQL Anywhere 12 and Access ODBC drivers (stubs/SqlAnywhereAccessOdbc,
    /// built by tests/run), on the SQLite ODBC driver, registered for this process. unixODBC reads
    /// ODBCSYSINI and its odbcinst.ini once, at the process's first ODBC call, so each test of this
    /// namespace that opens a database registers it first.
    /// </summary>
    internal static class LegacyOdbcDrivers
    {
        public static void Register()
        {
            string sFolder = Path.GetDirectoryName(typeof(LegacyOdbcDrivers).Assembly.Location);
            string sIni = null;
            while (sFolder != null && !File.Exists(sIni = Path.Combine(sFolder, "stubs", "SqlAnywhereAccessOdbc", "bin", "odbcinst.ini")))
                sFolder = Path.GetDirectoryName(sFolder);
            Assert.True(sFolder != null, "stubs/SqlAnywhereAccessOdbc is not built: run stubs/SqlAnywhereAccessOdbc/build.sh");
            Environment.SetEnvironmentVariable("ODBCSYSINI", Path.GetDirectoryName(sIni));
        }
    }
}
