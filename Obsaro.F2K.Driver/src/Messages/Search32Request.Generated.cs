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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.Search32Request", "1.0.0.0")]
    internal class Search32Request : MessageData {
        private const short cCommandCode = 12295;
        private const string cDescription = "Search 32 Request";

        [DebuggerNonUserCode()]
        public Search32Request()
            : base(Search32Request.cCommandCode, Search32Request.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal Search32Request(string message)
            : base(Search32Request.cCommandCode, Search32Request.cDescription) {
        }

internal short MaxDuration {
get;
set;
}

internal ETestModes TestMode {
get;
set;
}

internal int AmplitudeLimit {
get;
set;
}

internal int AmplitudeConvergence {
get;
set;
}

internal int Offset {
get;
set;
}

internal ushort WaitAtOffset {
get;
set;
}

internal EEndSearch EndSearch {
get;
set;
}

internal int DeltaAtEnd {
get;
set;
}

internal int Resolution {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty + this.MaxDuration.ToString("X").PadLeft(4, '0')+Obsaro.F2K.Driver.Converters.TestModesConverter.ToSymbol(this.TestMode)+this.AmplitudeLimit.ToString("X").PadLeft(8, '0')+this.AmplitudeConvergence.ToString("X").PadLeft(8, '0')+this.Offset.ToString("X").PadLeft(8, '0')+this.WaitAtOffset.ToString("X").PadLeft(4, '0')+Obsaro.F2K.Driver.Converters.EndSearchConverter.ToSymbol(this.EndSearch)+this.DeltaAtEnd.ToString("X").PadLeft(8, '0')+this.Resolution.ToString("X").PadLeft(8, '0')+"";
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty;
        }
    }
}
