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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.SatelliteRequestTimeOfDay", "1.0.0.0")]
    internal class SatelliteRequestTimeOfDay : MessageData {
        private const short cCommandCode = 4110;
        private const string cDescription = "Satellite Request Time of Day";

public int Minutes {
get;
set;
}

public int Seconds {
get;
set;
}

        [DebuggerNonUserCode()]
        public SatelliteRequestTimeOfDay()
            : base(SatelliteRequestTimeOfDay.cCommandCode, SatelliteRequestTimeOfDay.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal SatelliteRequestTimeOfDay(string message)
            : base(SatelliteRequestTimeOfDay.cCommandCode, SatelliteRequestTimeOfDay.cDescription) {
            this.ParseData(message);
        }

        private void ParseData(string message) {
            if (message.Length < 16) {
                throw F2KDriverException.InvalidMessageLength;
            }
this.Hours = Convert.ToInt32(message.Substring(14, 4), 16);
this.MinutesAndSeconds = Convert.ToInt32(message.Substring(18, 4), 16);
this.Minutes = this.MinutesAndSeconds/100;
this.Seconds = this.MinutesAndSeconds-this.Minutes*100;
        }

internal int Hours {
get;
set;
}

internal int MinutesAndSeconds {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty;
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty+this.Hours.ToString("X").PadLeft(8, '0')+this.MinutesAndSeconds.ToString("X").PadLeft(8, '0')+"";
        }
    }
}
