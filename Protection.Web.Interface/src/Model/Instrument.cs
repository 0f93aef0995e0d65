/*
 * One instrument's identifying data: id, model, serial, marketing id, firmware, CPU id,
 * calibration date text, options, SV capability and boards.
 */
using System;

namespace Protection.Web.Interface.Model
{
    public class Instrument
    {
        public Guid InstrumentId { get; set; }
        public string ModelType { get; set; }
        public string SerialNumber { get; set; }
        public string MarketingId { get; set; }
        public string FirmwareBuild { get; set; }
        public string CpuId { get; set; }
        public string CalibrationDate { get; set; }
        public int Options { get; set; }
        public int SVCapability { get; set; }
        public string Boards { get; set; }
    }
}
