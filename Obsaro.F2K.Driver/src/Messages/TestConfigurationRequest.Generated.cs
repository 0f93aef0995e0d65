using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.CodeDom.Compiler;
using Obsaro.F2K.Driver;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Converters.Endian;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Collections;

namespace Obsaro.F2K.Driver.Messages {
    [GeneratedCode("Obsaro.F2K.Driver.Messages.TestConfigurationRequest", "1.0.0.0")]
    internal class TestConfigurationRequest : MessageData {
        private const short cCommandCode = 4109;
        private const string cDescription = "Test Configuration Request";

        [DebuggerNonUserCode()]
        public TestConfigurationRequest()
            : base(TestConfigurationRequest.cCommandCode, TestConfigurationRequest.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal TestConfigurationRequest(string message)
            : base(TestConfigurationRequest.cCommandCode, TestConfigurationRequest.cDescription) {
            this.ParseData(message);
        }

        private void ParseData(string message) {
            if (message.Length < 16) {
                throw F2KDriverException.InvalidMessageLength;
            }
this.NumberOfBoxes = Convert.ToInt16(message.Substring(14, 4), 16);
if (this.BoxInformation==null){this.BoxInformation=new List<BoxConfigurationInformation>((int)this.NumberOfBoxes);
}
int index=18;
for (int j = 0; j < this.NumberOfBoxes; j++)
{
    BoxConfigurationInformation boxConfigurationInformation=new BoxConfigurationInformation();
    boxConfigurationInformation.DeviceNumber=Convert.ToInt16(message.Substring(index, 4), 16);
    boxConfigurationInformation.RevisionNumber=Convert.ToInt16(message.Substring(index+4, 4), 16);
    boxConfigurationInformation.Options=Convert.ToInt16(message.Substring(index+8, 4), 16);
    boxConfigurationInformation.Source1WaveformType=Convert.ToInt16(message.Substring(index+12, 4), 16);
    boxConfigurationInformation.Source2WaveformType=Convert.ToInt16(message.Substring(index+16, 4), 16);
    boxConfigurationInformation.Source1WaveformChecksum=Convert.ToInt32(message.Substring(index+20, 8), 16);
    boxConfigurationInformation.Source2WaveformChecksum=Convert.ToInt32(message.Substring(index+28, 8), 16);
    boxConfigurationInformation.NumberOfLogicalNames=Convert.ToInt16(message.Substring(index+36, 4), 16);
    boxConfigurationInformation.LogicalNames=new TwoCharacterCollection(message.Substring(index+40, 2*boxConfigurationInformation.NumberOfLogicalNames));
    this.BoxInformation.Add(boxConfigurationInformation);
      index= index+36+4+ (2*boxConfigurationInformation.NumberOfLogicalNames);
      }
        }

internal short NumberOfBoxes {
get;
set;
}

internal List<BoxConfigurationInformation> BoxInformation {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty;
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty+this.NumberOfBoxes.ToString("X").PadLeft(4, '0')+this.BoxInformationToString()+"";
        }

        private string BoxInformationToString() {
            string result = string.Empty;
            foreach (BoxConfigurationInformation box in this.BoxInformation) {
                result += box.DeviceNumber.ToString("X").PadLeft(4, '0')
                    + box.RevisionNumber.ToString("X").PadLeft(4, '0')
                    + box.Options.ToString("X").PadLeft(4, '0')
                    + box.Source1WaveformType.ToString("X").PadLeft(4, '0')
                    + box.Source2WaveformType.ToString("X").PadLeft(4, '0')
                    + box.Source1WaveformChecksum.ToString("X").PadLeft(8, '0')
                    + box.Source2WaveformChecksum.ToString("X").PadLeft(8, '0')
                    + box.NumberOfLogicalNames.ToString("X").PadLeft(4, '0')
                    + box.LogicalNames.ToString();
            }
            return result;
        }
    }
}
