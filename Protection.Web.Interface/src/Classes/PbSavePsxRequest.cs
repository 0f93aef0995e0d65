using System;
using Protection.Web.Interface.Enums;

namespace Protection.Web.Interface.Classes
{
    /// <summary>
    /// Saves a Psx blob that was uploaded before this request into a database.
    /// </summary>
    public class PbSavePsxRequest : PbRequest
    {
        /// <summary>
        /// Id returned by PbSaveBlobRequest for the uploaded file.
        /// </summary>
        public string BlobId { get; set; }

        /// <summary>
        /// How the Psx Should react if DeviceAccess has conflicting Device ID
        /// </summary>
        public EConcurrencyStrategy ConcurrencyStrategy { get; set; }

        /// <summary>
        /// Whether or not a PbPsxResponse should be created or just PbPsxMinResponse
        /// </summary>
        public bool ReturnPsxIfModified { get; set; }

        /// <summary>
        /// The relative path we are wanting to upload the file to.
        /// </summary>
        public string DatabaseRelativePath { get; set; }
        /// <summary>
        /// Comment and upload text stored along with the save.
        /// </summary>
        public string Comment { get; set; }
        public string UploadText { get; set; }
        /// <summary>
        /// Database the device was in before, used when a save moves it to a new location.
        /// </summary>
        public Guid PreviousDatabaseId { get; set; }
        /// <summary>
        /// Regulatory category code used when the file does not give one.
        /// </summary>
        public string DefaultRegulatoryCategoryCode { get; set; }
        /// <summary>
        /// Name of the file inside DatabaseRelativePath.
        /// </summary>
        public string FileName { get; set; }
    }
}
