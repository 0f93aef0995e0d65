// ReSharper disable once CheckNamespace
namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Shared version values; both are static and not readonly, so they can be changed at run time.
    /// </summary>
    public static class ApiVersion
    {
        public static long SchemaVersion = 4;
        public static string BackwardCompatibilityServerVersion = "4.4.0.0043";
    }
}
