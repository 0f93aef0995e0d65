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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.FreeTWFMemoryRequest", "1.0.0.0")]
    internal class FreeTWFMemoryRequest : MessageData {
        private const short cCommandCode = 4108;
        private const string cDescription = "Free TWG Memory Request";

        [DebuggerNonUserCode()]
        public FreeTWFMemoryRequest()
            : base(FreeTWFMemoryRequest.cCommandCode, FreeTWFMemoryRequest.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal FreeTWFMemoryRequest(string message)
            : base(FreeTWFMemoryRequest.cCommandCode, FreeTWFMemoryRequest.cDescription) {
            this.ParseData(message);
        }

        private void ParseData(string message) {
            if (message.Length < 16) {
                throw F2KDriverException.InvalidMessageLength;
            }
this.AvailableMemory = Convert.ToInt32(message.Substring(14, 8), 16);
        }

internal int AvailableMemory {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty;
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty+this.AvailableMemory.ToString("X").PadLeft(8, '0')+"";
        }
    }
}
