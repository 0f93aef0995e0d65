// Service reference contract written from the client's calls: the base of every answer of the service.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obsaro.PSLib.ProtectionWeb.Notification
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obsaro.ProtectionWeb.Service")]
    public class Response : IExtensibleDataObject, INotifyPropertyChanged
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public int? ErrorNumber { get; set; }

        [DataMember]
        public string ExceptionMessage { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
