/*
 * A record with two integer ids and a name, value and units, all three held as strings.
 */
namespace Obsaro.Reporting.Services.Data
{
    internal class TestCondition
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Units { get; set; }
    }
}
