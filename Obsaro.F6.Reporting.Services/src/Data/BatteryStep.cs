/*
 * Plain data row for one battery step of a test, keyed by Id and TestId, with its voltage,
 * connection and confirmation settings held as strings.
 */
namespace Obsaro.F6.Reporting.Services.Data
{
    public class BatteryStep
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public int TestHistoryIndex { get; set; }
        public string Voltage { get; set; }
        public string ConnectionHigh { get; set; }
        public string ConnectionLow { get; set; }
        public string WaitForOperatorConfirmation { get; set; }
    }
}
