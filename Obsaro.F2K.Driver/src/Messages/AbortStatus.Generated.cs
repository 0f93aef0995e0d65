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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.AbortStatus", "1.0.0.0")]
    internal class AbortStatus : MessageData {
        private const short cCommandCode = 30004;
        private const string cDescription = "Abort Status";
        internal override string Description {
            get {
                return base.Description+"[Abort reason: "+this.AbortReason.ToString() + "]";
            }
            set {
                base.Description = value;
            }
        }

        [DebuggerNonUserCode()]
        public AbortStatus()
            : base(AbortStatus.cCommandCode, AbortStatus.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal AbortStatus(string message)
            : base(AbortStatus.cCommandCode, AbortStatus.cDescription) {
            this.ParseData(message);
        }

        private void ParseData(string message) {
this.AbortReason = Obsaro.F2K.Driver.Converters.AbortReasonsConverter.FromString(message.Substring(14, 2));
        }

internal EAbortReasons AbortReason {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty;
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty+Obsaro.F2K.Driver.Converters.AbortReasonsConverter.ToSymbol(this.AbortReason)+"";
        }
    }
}
