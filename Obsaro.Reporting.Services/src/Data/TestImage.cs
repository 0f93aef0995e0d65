/*
 * Holds one image of a test as raw bytes with its name, title and description. Subreport filtering
 * matches TestId to pick a test's images.
 */
namespace Obsaro.Reporting.Services.Data
{
    internal class TestImage
    {
        public int Id { get; set; }
        public int TestId { get; set; }

        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public byte[] Data { get; set; }
    }
}
