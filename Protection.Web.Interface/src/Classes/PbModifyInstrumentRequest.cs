namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// The instrument from client
    /// </summary>
    public class PbModifyInstrumentRequest : PbQueryRequest
    {
        /// <summary>
        /// The instrument to add or change.
        /// </summary>
        public PbInstrumentInfo InstrumentInfo { get; set; }
    }
}
