/*
 * A plain record that ListOfTestsLoadedRequest.ParseData fills from one 96-character block per
 * loaded test.
 */
namespace Obsaro.F2K.Driver.Messages
{
    internal class LoadedTest
    {
        public string TransientTestId { get; set; }
        public int SampleCount { get; set; }
        public int SampleRate { get; set; }
        public int SourcingStartSample { get; set; }
        public int SourcingEndSample { get; set; }
    }
}
