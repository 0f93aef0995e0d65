using System;
using System.Collections.Generic;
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
    [GeneratedCode("Obsaro.F2K.Driver.Messages.ListOfTestsLoadedRequest", "1.0.0.0")]
    internal class ListOfTestsLoadedRequest : MessageData {
        private const short cCommandCode = 4107;
        private const string cDescription = "List of Tests Loaded Request";

        [DebuggerNonUserCode()]
        public ListOfTestsLoadedRequest()
            : base(ListOfTestsLoadedRequest.cCommandCode, ListOfTestsLoadedRequest.cDescription) {
        }

        [DebuggerNonUserCode()]
        internal ListOfTestsLoadedRequest(string message)
            : base(ListOfTestsLoadedRequest.cCommandCode, ListOfTestsLoadedRequest.cDescription) {
            this.ParseData(message);
        }

        private void ParseData(string message) {
            if (message.Length < 16) {
                throw F2KDriverException.InvalidMessageLength;
            }
this.NumberOfTestsLoaded = Convert.ToInt16(message.Substring(14, 4), 16);
if (this.LoadedTests==null){this.LoadedTests=new List<LoadedTest>((int)this.NumberOfTestsLoaded);
}
int index=18;
for (int j = 0; j < this.NumberOfTestsLoaded; j++)
{
    LoadedTest loadedTest=new LoadedTest();
    loadedTest.TransientTestId=message.Substring(index, 64);
    loadedTest.SampleCount=Convert.ToInt32(message.Substring(index+64, 8), 16);
    loadedTest.SampleRate=Convert.ToInt32(message.Substring(index+72, 8), 16);
    loadedTest.SourcingStartSample=Convert.ToInt32(message.Substring(index+80, 8), 16);
    loadedTest.SourcingEndSample=Convert.ToInt32(message.Substring(index+88, 8), 16);
    this.LoadedTests.Add(loadedTest);
    index+=96;
}
        }

internal short NumberOfTestsLoaded {
get;
set;
}

internal List<LoadedTest> LoadedTests {
get;
set;
}

        [DebuggerNonUserCode()]
        protected override string ParametersToString() {
             return string.Empty;
        }

        [DebuggerNonUserCode()]
        internal override string OutputToString() {
            return string.Empty+this.NumberOfTestsLoaded.ToString("X").PadLeft(4, '0')+this.LoadedTestsToString()+"";
        }

        private string LoadedTestsToString() {
            string result = string.Empty;
            if (this.LoadedTests != null) {
                foreach (LoadedTest loadedTest in this.LoadedTests) {
                    result += loadedTest.TransientTestId
                        + loadedTest.SampleCount.ToString("X").PadLeft(8, '0')
                        + loadedTest.SampleRate.ToString("X").PadLeft(8, '0')
                        + loadedTest.SourcingStartSample.ToString("X").PadLeft(8, '0')
                        + loadedTest.SourcingEndSample.ToString("X").PadLeft(8, '0');
                }
            }
            return result;
        }
    }
}
