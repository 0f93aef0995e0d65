namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Base for every report row that can come from a dated version of a test, so all of them carry
    /// the same history index.
    /// </summary>
    public abstract class TestDataBase
    {
        /// <summary>
        /// This numberic value was used for the purpose of date versioning
        /// <para>While retriving instances of tests for in-depth reports</para>
        /// <para>HistoryDatedIndex 1 - Original test (initial test)</para>
        /// <para>HistoryDatedIndex n - nth modification to original test</para>
        /// </summary>
        public int TestHistoryIndex { get; set; }
    }
}
