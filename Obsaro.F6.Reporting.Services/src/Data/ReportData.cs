using System.Collections.Generic;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services;
using Obsaro.F6.Model;
using Obsaro.F6.IO;
using Obsaro.Reporting.Services;
namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Main Collection for the report data
    /// </summary>
    public class ReportData
    {
        /// <summary>
        /// Every dictionary is created up front, so the Add methods never meet a null collection.
        /// TopLevelSummary is not set here and stays null until assigned.
        /// </summary>
        internal ReportData(ReportParameters parameters)
        {
            Parameters = parameters;
            Relays = new List<Relay>();
            MainDataSource = new List<SingleTableReportData>();

            // Añade listas para la información a incluir en el reporte
            RelayDatas = new Dictionary<int, RelayData>();
            NotesInfos = new Dictionary<int, List<NotesInfo>>();
            Worksheets = new Dictionary<int, List<WorksheetItem>>();
            TestPlanData = new Dictionary<int, List<TestPlan>>();
            TestDatas = new Dictionary<int, TestData>();
            TestPlanTests = new Dictionary<int, List<Test>>();
        }

        /// <summary>
        /// Genera una copia de al información del Worksheet para poder
        /// manejar la información de manera rápida.
        /// </summary>
        /// <param name="iDictionaryId">Id del diccionario (equipo)</param>
        /// <param name="oWorksheet">Worksheet a copiar</param>
        public void AddWorksheet(int iDictionaryId, Worksheet oWorksheet)
        {
            // A null or empty worksheet adds no entry, so readers must check for the key before
            // using it.
            if (oWorksheet != null && oWorksheet.Count > 0)
            {
                var oWorksheets = new List<WorksheetItem>();
                foreach (var oWorksheetEntry in oWorksheet)
                {
                    oWorksheets.Add(new WorksheetItem()
                    {
                        Symbol = oWorksheetEntry.Symbol,
                        Value = oWorksheetEntry.CurrentValueRounded,
                        Formula = oWorksheetEntry.Formula,
                        Comment = oWorksheetEntry.Comment
                    });
                }
                // Throws if this id already has a worksheet.
                Worksheets.Add(iDictionaryId, oWorksheets);
            }
        }

        /// <summary>
        /// Key is the Report id
        /// </summary>
        public Dictionary<int, RelayData> RelayDatas { get; set; }

        /// <summary>
        /// Key is the Report id
        /// </summary>
        public Dictionary<int, List<NotesInfo>> NotesInfos { get; set; }

        /// <summary>
        /// Key is the Report id
        /// </summary>
        public Dictionary<int, List<WorksheetItem>> Worksheets { get; set; }

        /// <summary>
        /// Key is the Report id
        /// </summary>
        public Dictionary<int, List<TestPlan>> TestPlanData { get; set; }

        /// <summary>
        /// Key is the Report id
        /// </summary>
        public Dictionary<int, TestData> TestDatas { get; set; }

        /// <summary>
        /// Key is the Report id
        /// </summary>
        public Dictionary<int, List<Test>> TestPlanTests { get; set; }

        /// <summary>
        /// Parameters of the reports
        /// </summary>
        public ReportParameters Parameters { get; set; }

        /// <summary>
        /// List of the Relays that will be including in the report
        /// </summary>
        public List<Relay> Relays { get; set; }

        /// <summary>
        /// Return the main datasource for the report.
        /// </summary>
        public List<SingleTableReportData> MainDataSource { get; set; }

        /// <summary>
        /// Returns a data source for the report summary
        /// </summary>
        public List<SingleTableReportData> TopLevelSummary { get; set; }

        /// <summary>
        /// Adds the transducer metering settings to the report data structure.
        /// </summary>
        /// <param name="o">The metering settings data</param>
        public void AddTransducerMeteringSettings(TransducerMeteringSettings o)
        {
            // Each Add method files the item under its TestId and creates the TestData entry on
            // first use.
            this.EnsureExistsKey(o.TestId).TransducerMeteringSettings.Add(o);
        }

        /// <summary>
        /// Adds the transducer test settings to the report data structure.
        /// </summary>
        /// <param name="o">The test settings data.</param>
        public void AddTransducerTestSettings(TransducerTestSettings o)
        {
            this.EnsureExistsKey(o.TestId).TransducerTestSettings.Add(o);
        }

        /// <summary>
        /// Adds the PMU test settings to the report data structure.
        /// </summary>
        /// <param name="o">The test settings data.</param>
        public void AddPMUTestSettings(PMUTestSettings o)
        {
            this.EnsureExistsKey(o.TestId).PMUTestSettings.Add(o);
        }

        /// <summary>
        /// Adds the capture test point information to the various test points
        /// </summary>
        /// <param name="o">TestPoint object</param>
        public void AddTestPoint(TestPoint o)
        {
            this.EnsureExistsKey(o.TestId).TestPoints.Add(o);
        }


        /// <summary>
        /// Generates the object to insert the Test Settings information in the main object to manage
        /// the information and expor
        /// </summary>
        /// <param name="c">Test Settings</param>
        public void AddTestSettings(IEnumerable<TestSetting> c)
        {
            // Throws if the collection is null; an empty one adds nothing.
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).TestSettings.Add(o);
            }
        }

        /// <summary>
        /// Generates the object to insert the Test Condition information in the main object to manage
        /// the information and expor
        /// </summary>
        /// <param name="o">Test Settings</param>
        public void AddTestCondition(TestCondition o)
        {
            this.EnsureExistsKey(o.TestId).TestConditions.Add(o);
        }

        /// <summary>
        /// Generates the image
        /// </summary>
        /// <param name="o">TestPlot</param>
        public void AddTestImage(ReportPlotInfo o)
        {
            this.EnsureExistsKey(o.TestId).TestImages.Add(o);
        }

        /// <summary>
        /// Generates the object to insert the Test Settings information in the main object to manage
        /// the information and expor
        /// </summary>
        /// <param name="o">Test Settings</param>
        public void AddTestStateDetails(TestStateDetails o)
        {
            this.EnsureExistsKey(o.TestId).TestStateDetails.Add(o);
        }

        /// <summary>
        /// Generates the object to insert the Test Playback Settings information in the main object to manage
        /// the information and expor
        /// </summary>
        /// <param name="o">Test Settings</param>
        public void AddTestPlaybackStateDetails(TestPlaybackStateDetails o)
        {
            this.EnsureExistsKey(o.TestId).TestPlaybackStateDetails.Add(o);
        }

        /// <summary>
        /// add the test sense informatino in the report.
        /// </summary>
        /// <param name="o"></param>
        public void AddTestSense(TestSense o)
        {
            this.EnsureExistsKey(o.TestId).TestSenses.Add(o);
        }

        /// <summary>
        /// Adds the test aux timer.
        /// </summary>
        /// <param name="o">The object to be added.</param>
        public void AddTestAuxTimer(TestAuxTimer o)
        {
            this.EnsureExistsKey(o.TestId).TestAuxTimers.Add(o);
        }

        /// <summary>
        /// Adds the control panel test details.
        /// </summary>
        /// <param name="o">The object to be added.</param>
        public void AddControlPanelTestDetail(ControlPanelTestDetail o)
        {
            this.EnsureExistsKey(o.TestId).ControlPanelTestDetails.Add(o);
        }

        /// <summary>
        /// Generates the object to insert the Battery Step information in the main object to manage
        /// the information and export it.
        /// </summary>
        /// <param name="c">Test Settings</param>
        public void AddBatterySteps(IEnumerable<BatteryStep> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).BatterySteps.Add(o);
            }
        }

        /// <summary>
        /// Adds a collection of Data Entry results to the results dictionary.
        /// </summary>
        /// <param name="c">Collection of Data Entry Results. </param>
        public void AddDataEntryResults(IEnumerable<DataEntryResult> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).DataEntryResults.Add(o);
            }
        }

        /// <summary>
        /// Adds a collection of Data Entry test settings to the results dictionary.
        /// </summary>
        /// <param name="c">Collecction of DataEntryTestSetting</param>
        public void AddDataEntryTestSettings(IEnumerable<DataEntryTestSetting> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).DataEntryTestSettings.Add(o);
            }
        }

        /// <summary>
        /// Adds a collecction of StationBatteryResult to the results dictionary
        /// </summary>
        /// <param name="c"></param>
        public void AddStationBatteryResults(IEnumerable<StationBatteryResult> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).StationBatteryResults.Add(o);
            }
        }

         /// <summary>
        /// Adds a collecction of StationBatteryResultInfo to the results dictionary
        /// </summary>
        /// <param name="c"></param>
            public void AddStationBatteryResultInfo(IEnumerable<StationBatteryResultInfo> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).StationBatteryResultInfo.Add(o);
            }
        }

        /// <summary>
        /// Adds a collecction of BatteryInfoItem  to the results dictionary
        /// </summary>
        /// <param name="c"></param>
            public void AddStationBatteryInfo(IEnumerable<StationBatteryInfoItem> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).StationBatteryInfo.Add(o);
            }
        }

        /// <summary>
        /// Adds a collecction of HarmonicResult to the results dictionary
        /// </summary>
        /// <param name="c"></param>
            public void AddHarmonicResult(IEnumerable<HarmonicPoint> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).HarmonicResults.Add(o);
            }
        }

        /// <summary>
        /// Adds a collecction of HarmonicContent to the results dictionary
        /// </summary>
        /// <param name="c"></param>
        public void AddHarmonicContent(IEnumerable<HarmonicPoint> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).HarmonicContent.Add(o);
            }
        }

        /// <summary>
        /// Agrega a la estructura que conserva la información de la información externa
        /// </summary>
        /// <param name="c">Colección de información externa</param>
        public void AddExternalTestSteps(IEnumerable<ExternalTestStep> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).ExternalTestSteps.Add(o);
            }
        }

        /// <summary>
        /// Agrega a la estructura que conserva la información de los datos del PTCT
        /// </summary>
        /// <param name="c">Colección de información externa</param>
        public void AddPTCTData(IEnumerable<PTCTData> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).PTCTDatas.Add(o);
            }
        }

        /// <summary>
        /// Agrega los test de un plan
        /// </summary>
        /// <param name="c">Colección de información externa</param>
        public void AddTests(List<Test> c)
        {
            foreach (var o in c)
            {
                // Keyed by the test's own Id, since a Test has no TestId of its own.
                this.EnsureExistsKey(o.Id).Tests.Add(o);
            }
        }

        /// <summary>
        /// Adds the test run.
        /// </summary>
        /// <param name="o">The object to tbe added.</param>
        public void  AddTestRun(TestRun o)
        {
            this.EnsureExistsKey(o.TestId).TestRuns.Add(o);
        }

         /// <summary>
        /// Adds the test results.
        /// </summary>
        /// <param name="c">The test results.</param>
        public void AddTestResults(List<TestResult> c)
        {
            foreach (var o in c)
            {
                this.EnsureExistsKey(o.TestId).TestResults.Add(o);
            }
        }

        /// <summary>
        /// Determines if data that has been requested is already in the
        /// De facto data store
        /// </summary>
        /// <param name="iKeyId">Llave a validar</param>
        /// <returns>Data requested</returns>
        public TestData EnsureExistsKey(int iKeyId)
        {
            // Returns the existing entry or creates an empty one, so keys are never duplicated and
            // repeated calls return the same object.
            if (TestDatas.ContainsKey(iKeyId))
            {
                return TestDatas[iKeyId];
            }

            var o = new TestData();
            TestDatas.Add(iKeyId, o);

            return o;
        }
    }
}
