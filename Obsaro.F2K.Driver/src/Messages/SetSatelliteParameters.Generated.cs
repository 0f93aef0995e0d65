using System;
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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.SetSatelliteParameters", "1.0.0.0")]
    internal class SetSatelliteParameters : MessageData {
        private const short cCommandCode = 45;
        private const string cDescription = "Set Satellite Parameters";

internal void SetStart(DateTime time)
{
    this.Hour = (short) time.Hour;
    this.MinutesAndSeconds = (short)(time.Minute*100 + time.Second);
}

        [DebuggerNonUserCode()]
        public SetSatelliteParameters()
            : base(SetSatelliteParameters.cCommandCode, SetSatelliteParameters.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal SetSatelliteParameters(string message)
            : base(SetSatelliteParameters.cCommandCode, SetSatelliteParameters.cDescription) {
        }

internal short ModulationMode {
get;
set;
}

internal short Hour {
get;
set;
}

internal short MinutesAndSeconds {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty + this.ModulationMode.ToString("X").PadLeft(4, '0')+this.Hour.ToString("X").PadLeft(4, '0')+this.MinutesAndSeconds.ToString("X").PadLeft(4, '0')+"";
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty;
        }
    }
}
