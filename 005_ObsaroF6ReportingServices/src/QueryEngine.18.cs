namespace Obsaro.F6.Reporting.Services
{
    internal partial class QueryEngine
    {
    }
}
