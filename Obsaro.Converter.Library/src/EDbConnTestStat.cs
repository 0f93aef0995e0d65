/*
 * Lists database connection test results; only four distinct values, 0 to 3, exist.
 */
namespace Obsaro.Converter.Library
{
    public enum EDbConnTestStat
    {
        Success,
        Failed,
        DriverMissing,
        DriverMismatch,
        /// <summary>
        /// DriverNotFound equals DriverMissing (2) and TimedOut equals DriverMismatch (3), so these
        /// pairs cannot be told apart.
        /// </summary>
        DriverNotFound = DriverMissing,
        TimedOut = DriverMismatch
    }
}
