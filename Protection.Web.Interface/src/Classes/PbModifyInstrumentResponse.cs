namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Instrument info from server
    /// </summary>
    public class PbModifyInstrumentResponse : PbResponse
    {
        /// <summary>
        /// The instrument as stored after the change.
        /// </summary>
        public PbInstrumentInfo InstrumentInfo { get; set; }
    }
}
