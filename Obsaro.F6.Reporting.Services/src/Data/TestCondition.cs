/*
 * Report record for one named test condition value with its units, linked to its test by TestId.
 */
namespace Obsaro.F6.Reporting.Services.Data
{
    public class TestCondition : TestDataBase
    {
        public int Id { get; set; }
        public int TestId { get; set; }

        public string Name { get; set; }
        public string Value { get; set; }
        public string Units { get; set; }
    }
}
