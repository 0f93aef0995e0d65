/*
 * Flat data row for one control panel timer check of a test: its start and stop triggers and
 * conditions, expected mode and time, and tolerance limits, all held as strings.
 */
namespace Obsaro.F6.Reporting.Services.Data
{
    public class ControlPanelTestDetail : TestDataBase
    {
        /// <summary>
		/// Default constructor.
		/// </summary>
        public ControlPanelTestDetail() { }
        public int Id { get; set; }
        public int TestId { get; set; }
        public string Timer { get; set; }
        public string Label { get; set; }
        public string StartEvent { get; set; }
        public string StartCondition { get; set; }
        public string StopEvent { get; set; }
        public string StopCondition { get; set; }
        public string ExpectedMode { get; set; }
        public string ExpectedTime { get; set; }
        /// <summary>
        /// Both tolerance limits, their type and their severity are plain text, so no arithmetic or
        /// range check is done on them here.
        /// </summary>
        public string ToleranceMinus { get; set; }
        public string TolerancePlus { get; set; }
        public string ToleranceType { get; set; }
        public string ToleranceSeverity { get; set; }
    }
}
