// Service reference client written from the client's calls: the proxy over the endpoint named in the configuration.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Obsaro.PSLib.ProtectionWeb.Device
{
    public class DeviceServiceClient : ClientBase<IDeviceService>, IDeviceService
    {
        public DeviceServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public DeviceServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DeviceServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public GetPsxResponse GetPsx(GetPsxRequest request)
        {
            return Channel.GetPsx(request);
        }

        public SavePsxResponse SavePsx(SavePsxRequest request)
        {
            return Channel.SavePsx(request);
        }

        public DeleteDeviceResponse DeleteDevice(DeleteDeviceRequest request)
        {
            return Channel.DeleteDevice(request);
        }

        public ChangeDeviceColumnResponse ChangeDeviceColumn(ChangeDeviceColumnRequest request)
        {
            return Channel.ChangeDeviceColumn(request);
        }

        public MoveDeviceToDatabaseResponse MoveDeviceToDatabase(MoveDeviceToDatabaseRequest request)
        {
            return Channel.MoveDeviceToDatabase(request);
        }

        public GetArchivePsxResponse GetArchivePsx(GetArchivePsxRequest request)
        {
            return Channel.GetArchivePsx(request);
        }

        public GetTestInstrumentInfoResponse GetTestInstrumentInfo(GetTestInstrumentInfoRequest request)
        {
            return Channel.GetTestInstrumentInfo(request);
        }

        public UploadFileResponse UploadFile(UploadFileRequest request)
        {
            return Channel.UploadFile(request);
        }

        public GetClientFileListResponse GetClientFileList(GetClientFileListRequest request)
        {
            return Channel.GetClientFileList(request);
        }

        public DownloadFileResponse DownloadFile(DownloadFileRequest request)
        {
            return Channel.DownloadFile(request);
        }

        public DeleteFileResponse DeleteFile(DeleteFileRequest request)
        {
            return Channel.DeleteFile(request);
        }
    }
}
