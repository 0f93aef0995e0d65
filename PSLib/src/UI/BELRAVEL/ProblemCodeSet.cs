/*
 * Holds five string codes as public, writable fields, each starting as an empty string rather than
 * null; the constructor adds nothing further.
 */
namespace Obsaro.PSLib.UI.BELRAVEL
{
    public class ProblemCodeSet
    {
        public string sElevationCode = string.Empty;
        public string sSAPObjectPartCode = string.Empty;
        public string sSAPDamageCode = string.Empty;
        public string sSAPTaskCode = string.Empty;
        public string sActivityPatrolCode = string.Empty;

        public ProblemCodeSet()
        {
        }
    }
}
