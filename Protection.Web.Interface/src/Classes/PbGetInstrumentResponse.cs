using System.Collections.Generic;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Instrument info from server
    /// </summary>
    public class PbGetInstrumentResponse : PbQueryResponse
    {
        /// <summary>
        /// Instruments on the requested page.
        /// </summary>
        public List<PbInstrumentInfo> InstrumentInfoList { get; set; }
    }
}
