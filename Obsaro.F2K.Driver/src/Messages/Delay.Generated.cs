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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.Delay", "1.0.0.0")]
    internal class Delay : MessageData {
        private const short cCommandCode = 8192;
        private const string cDescription = "Delay";
        internal override string Description {
            get {
                return base.Description+"[Delay cycles: "+this.Cycles + "]";
            }
            set {
                base.Description = value;
            }
        }

        [DebuggerNonUserCode()]
        public Delay()
            : base(Delay.cCommandCode, Delay.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal Delay(string message)
            : base(Delay.cCommandCode, Delay.cDescription) {
        }

internal short Cycles {
get;
set;
}

internal ECycleTypes CycleType {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty + this.Cycles.ToString("X").PadLeft(4, '0')+Obsaro.F2K.Driver.Converters.CycleTypesConverter.ToSymbol(this.CycleType)+"";
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty;
        }
    }
}
