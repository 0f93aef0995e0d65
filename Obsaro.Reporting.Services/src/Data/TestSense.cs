/*
 * Holds one sense entry of a test, tied to its test through TestId. The delay, duration, channel
 * and high and low limits are all stored as strings.
 */
namespace Obsaro.Reporting.Services.Data
{
    internal class TestSense
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public string Type { get; set; }
        public string Delay { get; set; }
        public string Duration { get; set; }
        public string ChannelId { get; set; }
        public string Label { get; set; }
        public string Name { get; set; }
        public string High { get; set; }
        public string Low { get; set; }
        public string Condition { get; set; }
    }
}
