/*
 * Holds the serialized identity of a relay characteristic: the element index, the under flag, and
 * the relay function's name and id plus a fault name. It derives a display name from the function
 * and fault names and can copy the identifying names and id from another instance.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class ResponseTestTimeCharacteristicInfo
    {
        /// <summary>
        /// The -1 initializer matches DefaultValue, so an unset index is not written as an
        /// attribute.
        /// </summary>
        [XmlAttribute("element-index")]
        [DefaultValue(-1)]
        public int ElementIndex { get; set; }  = -1;

        [XmlAttribute("under-characteristic")]
        public Boolean IsUnder { get; set; }

        /// <summary>
        /// Relay Function Name
        /// </summary>
        [XmlAttribute("relay-function-name")]
        public String RelayFunctionName { get; set; }

        [XmlAttribute("relay-function-id")]
        public Guid RelayFunctionId { get; set; }

        [XmlAttribute("fault-name")]
        public String FaultName { get; set; }

        [XmlIgnore]
        public string CharacteristicName
        {
            get
            {
                // A null fault gives no name; an empty fault gives just the function name;
                // otherwise the result is "Function: Fault".
                if (FaultName == null) return null;
                if (FaultName == string.Empty)
                    return RelayFunctionName;
                return string.Format("{0}: {1}", RelayFunctionName, FaultName);
            }
        }

        public void CopyCharacteristic(ResponseTestTimeCharacteristicInfo oCharInfo)
        {
            // The copy ignores null and leaves ElementIndex and IsUnder unchanged.
            if (oCharInfo == null) return;

            RelayFunctionName = oCharInfo.RelayFunctionName;
            RelayFunctionId = oCharInfo.RelayFunctionId;
            FaultName = oCharInfo.FaultName;
        }
    }
}
