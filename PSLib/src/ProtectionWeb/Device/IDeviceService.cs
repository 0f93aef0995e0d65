// Service reference contract written from the client's calls: the operations of the service.
using System;
using System.ServiceModel;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    [ServiceContract(ConfigurationName = "ProtectionWeb.Device.IDeviceService")]
    public interface IDeviceService
    {
        [OperationContract]
        GetPsxResponse GetPsx(GetPsxRequest request);

        [OperationContract]
        SavePsxResponse SavePsx(SavePsxRequest request);

        [OperationContract]
        DeleteDeviceResponse DeleteDevice(DeleteDeviceRequest request);

        [OperationContract]
        ChangeDeviceColumnResponse ChangeDeviceColumn(ChangeDeviceColumnRequest request);

        [OperationContract]
        MoveDeviceToDatabaseResponse MoveDeviceToDatabase(MoveDeviceToDatabaseRequest request);

        [OperationContract]
        GetArchivePsxResponse GetArchivePsx(GetArchivePsxRequest request);

        [OperationContract]
        GetTestInstrumentInfoResponse GetTestInstrumentInfo(GetTestInstrumentInfoRequest request);

        [OperationContract]
        UploadFileResponse UploadFile(UploadFileRequest request);

        [OperationContract]
        GetClientFileListResponse GetClientFileList(GetClientFileListRequest request);

        [OperationContract]
        DownloadFileResponse DownloadFile(DownloadFileRequest request);

        [OperationContract]
        DeleteFileResponse DeleteFile(DeleteFileRequest request);
    }
}
