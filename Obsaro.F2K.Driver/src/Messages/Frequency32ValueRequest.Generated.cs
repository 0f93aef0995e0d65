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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.Frequency32ValueRequest", "1.0.0.0")]
    internal class Frequency32ValueRequest : MessageData {
        private const short cCommandCode = 4118;
        private const string cDescription = "Frequency 32 Value Request";

        [DebuggerNonUserCode()]
        public Frequency32ValueRequest()
            : base(Frequency32ValueRequest.cCommandCode, Frequency32ValueRequest.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal Frequency32ValueRequest(string message)
            : base(Frequency32ValueRequest.cCommandCode, Frequency32ValueRequest.cDescription) {
            this.ParseData(message);
        }

        private void ParseData(string message) {
            if (message.Length < 16) {
                throw F2KDriverException.InvalidMessageLength;
            }
this.Frequency = Convert.ToInt32(message.Substring(14, 8), 16);
        }

internal int Frequency {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty;
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty+this.Frequency.ToString("X").PadLeft(8, '0')+"";
        }
    }
}
