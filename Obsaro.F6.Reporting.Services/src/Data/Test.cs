using System;
using Obsaro.Infrastructure;
using Obsaro.F6.Reporting.Services.Extensions;

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Report-side copy of a test. Its Status starts at n, so a test that is never run reports that
    /// value.
    /// </summary>
    public class Test : TestDataBase
    {
        /// <summary>
        /// These are the values TestConditionsStatus is expected to hold; the property is a plain
        /// string and accepts any value.
        /// </summary>
        public const String TestConditionsStatus_Unchanged = "Unchanged";
        public const String TestConditionsStatus_NoData = "NoData";
        public const String TestConditionsStatus_Changed = "Changed";

        public Test()
        {
            this.Status = EPassFail.NotRun;
        }
        public int Id { get; set; }

        /// <summary>
        /// Permanent test internal ID is created at the first time a test is created in F6
        /// <para>regardless it is a new one imported from F2F3 or a next test</para>
        /// <para>This ID is permanent and never changes</para>
        /// </summary>
        public Guid InternalId { get; set; }

        public int TestPlanId { get; set; } // PARENT

        public string Name { get; set; }
        public DateTime? DateLastRun { get; set; }
        public string Tester { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        public string MacroType { get; set; }
        public string ReportType { get; set; }
        public string TestType { get; set; }
        public string TestMode { get; set; }

        public Byte[] OriginatorNotes { get; set; }
        public Byte[] UserNotes { get; set; }

        /// <summary>
        /// These flags decide whether the matching notes byte arrays are printed; the notes are
        /// carried whether or not they are shown.
        /// </summary>
        public Boolean IncludeOrigInReports { get; set; } // originatorNotes included on reports?
        public Boolean IncludeUserInReports { get; set; } // UserNotes included on reports?

        public Boolean CurrentTestConditionsMatchMostRecentTestRunConditions { get; set; }

        public EPassFail Status { get; set; }

        /// <summary>
        /// Recomputed from Status on every read, so it can never disagree with the enum.
        /// </summary>
        public String StatusReportValue { get { return Status.ReportValue(); } }

        public String CalibrationDate { get; set; }
        public String InstrumentSN { get; set; }
        public String FirmwareVersion { get; set; }

        public String TestConditionsStatus { get; set; }

        /// <summary>
        /// NOTE: THESE VALUES must match what the enet model has hardcoded inside FillDataWithTestTypeSpecificStuff()
        /// add changes to that routine if any more types are to be supported.
        /// </summary>
        public class TestTypes
        {
            /// <summary>
            /// Lower-case strings that are compared as text; changing one changes which branch of
            /// the matching routine runs.
            /// </summary>
            public const String cGeneric = "generic";
            public const String cStateSimulation = "state simulation";
            public const String cTransientPlayback = "transient playback";
            public const String cNotebook = "notebook";
            public const String cDataEntry = "dataentry";
            public const String cPdfForm = "pdfform";
            public const String cStationBattery = "stationbattery";
            public const String cBatteryStep = "battery";
            public const String cExternal = "external";
            public const String cTransducerAnalog = "transducer analog";
            public const String cTransducerDigital = "transducer digital";
            public const String cPMUTest = "pmutest";
            public const String cPTCTTest = "ptcttest";
            public const String cSpreadsheet = "spreadsheet";
            public const String cControlPanel = "controlpanel";
            public const String cHarmonics = "harmonics";
        }
    }
}
