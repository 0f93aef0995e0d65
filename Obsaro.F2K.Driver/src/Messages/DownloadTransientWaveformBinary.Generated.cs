using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.CodeDom.Compiler;
using Obsaro.F2K.Driver;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Converters.Endian;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Collections;

namespace Obsaro.F2K.Driver.Messages {
    [GeneratedCode("Obsaro.F2K.Driver.Messages.DownloadTransientWaveformBinary", "1.0.0.0")]
    internal class DownloadTransientWaveformBinary : MessageData {
        private const short cCommandCode = 20481;
        private const string cDescription = "Download Transient Waveform (Binary format)";
        internal override byte[] ToBytes() {
List<byte> result=new List<byte>();
result.AddRange(ASCIIEncoding.ASCII.GetBytes(HexadecimalHelper.ToHex((short)this.CommandCode)));
result.AddRange(EndianBitConverter.Little.GetBytes(this.WaveformType));
result.AddRange(EndianBitConverter.Little.GetBytes(this.StartCoefficient));
result.AddRange(EndianBitConverter.Little.GetBytes(this.NumberOfCoefficients));
foreach (var item in Coefficients)
{
    result.AddRange(EndianBitConverter.Little.GetBytes(item));
}
return result.ToArray();
}

        [DebuggerNonUserCode()]
        public DownloadTransientWaveformBinary()
            : base(DownloadTransientWaveformBinary.cCommandCode, DownloadTransientWaveformBinary.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal DownloadTransientWaveformBinary(string message)
            : base(DownloadTransientWaveformBinary.cCommandCode, DownloadTransientWaveformBinary.cDescription) {
        }

internal short WaveformType {
get;
set;
}

internal int StartCoefficient {
get;
set;
}

internal short NumberOfCoefficients {
get;
set;
}

internal short[] Coefficients {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty + this.WaveformType.ToString("X").PadLeft(4, '0')+this.StartCoefficient.ToString("X").PadLeft(8, '0')+this.NumberOfCoefficients.ToString("X").PadLeft(4, '0')+(this.Coefficients == null ? string.Empty : string.Concat(this.Coefficients.Select(c => c.ToString("X").PadLeft(4, '0'))))+"";
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty;
        }
    }
}
