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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.GoNoGoRequest", "1.0.0.0")]
    internal class GoNoGoRequest : MessageData {
        private const short cCommandCode = 12288;
        private const string cDescription = "GO/NO-GO Request";

        [DebuggerNonUserCode()]
        public GoNoGoRequest()
            : base(GoNoGoRequest.cCommandCode, GoNoGoRequest.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal GoNoGoRequest(string message)
            : base(GoNoGoRequest.cCommandCode, GoNoGoRequest.cDescription) {
        }

internal short MaxDuration {
get;
set;
}

internal ETestModes TestMode {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty + this.MaxDuration.ToString("X").PadLeft(4, '0')+Obsaro.F2K.Driver.Converters.TestModesConverter.ToSymbol(this.TestMode)+"";
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty;
        }
    }
}
