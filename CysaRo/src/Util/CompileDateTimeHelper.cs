using System;
using System.Reflection;

namespace Obsaro.Util
{
    /// <summary>
    /// A build of 1 and revision 0 gives 1 Jan 0001 plus one day and 1999 years, which is 2 Jan
    /// 2000.
    /// </summary>
    public class CompileDateTimeHelper
    {
        /// <summary>
        /// Converts the build number to a proper date time by following the same logic generated
        /// by the assembly versioning
        /// Every day corresponds to something as follows:
        /// 24hr * 60min * 60sec * 10,000,000 ticks-per-second = 864,000,000,000 so for date 
        /// calculations the build number gets multiplied by that
        /// Every 2 seconds corresponds to 2sec * 10,000,000 ticks-per-second = 20,000,000 so the revision
        /// number gets multiplied by that
        /// </summary>
        static public System.DateTime CompilationDateTime
        {
            get
            {
                Version verAssyVersion = ApplicationAttributesHelper.GetVersion(Assembly.GetExecutingAssembly());
                // Build is taken as days and Revision as two-second units, counted from year 1
                // before the 1999-year shift.
                return (new System.DateTime(((long)verAssyVersion.Build)*864000000000 + ((long)verAssyVersion.Revision) *10000000*2)).AddYears(1999);
            }
        }
    }
}
