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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.PhaseValueRequest", "1.0.0.0")]
    internal class PhaseValueRequest : MessageData {
        private const short cCommandCode = 4102;
        private const string cDescription = "Phase Value Request";

        [DebuggerNonUserCode()]
        public PhaseValueRequest()
            : base(PhaseValueRequest.cCommandCode, PhaseValueRequest.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal PhaseValueRequest(string message)
            : base(PhaseValueRequest.cCommandCode, PhaseValueRequest.cDescription) {
            this.ParseData(message);
        }

        private void ParseData(string message) {
            if (message.Length < 16) {
                throw F2KDriverException.InvalidMessageLength;
            }
this.Phase = Convert.ToInt16(message.Substring(14, 4), 16);
        }

internal short Phase {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty;
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty+this.Phase.ToString("X").PadLeft(4, '0')+"";
        }
    }
}
