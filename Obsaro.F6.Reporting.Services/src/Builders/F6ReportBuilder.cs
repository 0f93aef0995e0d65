/*
 * Prepares a LocalReport for the F6 reports. The shared F6Build step points the report at a
 * generated RDLC file, fetches the data through QueryEngine and sets the report parameters. It
 * then flattens the data into one table, registers that table as the single data source and hooks
 * up the subreport handler. NercFercBuilder runs this step with four main levels and zero summary
 * levels while relay notes are switched to PDF, and it answers subreport requests by reporting
 * sort progress.
 */
using System;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using Obsaro.Reporting.Services;
using Obsaro.Reporting.Services.Builders;
using Obsaro.Reporting.Services.Extensions;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Converters;

namespace Obsaro.F6.Reporting.Services.Builders
{
    public abstract class F6ReportBuilder : ReportBuilder
    {
        #region Protected Fields and Methods

        /// <summary>
        /// Holds the data from the last F6Build and stays null if the query returned nothing; its
        /// MainDataSource and TopLevelSummary are filled in during the build.
        /// </summary>
        protected ReportData m_oReportData;

        protected void F6Build(ReportParameters parameters, SubreportProcessingEventHandler subreportProcessingEventHandler, int iMainLevels, int iSummaryLevels)
        {
            SubreportEventHandler = subreportProcessingEventHandler;

            // set rdlc report path
            m_oLocalReport.ReportPath = BuildRdlc(parameters);
            m_oLocalReport.EnableExternalImages = true;

            // update query
            QueryEngine oQueryEngine = new QueryEngine();
            m_oReportData = oQueryEngine.BuildReportData(parameters);

            // With no data the method stops here, so no parameters, data source or subreport
            // handler are set on the report.
            if (m_oReportData == null)
                return;

            // populate report parameters
            List<ReportParameter> oRdlcReportParams = this.CreateRdlcReportParameters(parameters); //some params have to be set in the subclass
            // Batched reports get two extra parameters: the page offset, and HideWordFooter as the
            // text of a bool, which is "True" for every output except WORD_EMBEDIMAGE.
            if (parameters.Type.IsBatchedReport)
            {
                oRdlcReportParams.Add(ListReportParameterExtension.ConstructIntParameter("PageOffset", parameters.PageOffset));
                oRdlcReportParams.Add(ListReportParameterExtension.ConstructParameter("HideWordFooter", (parameters.ReportOutput != EReportOutput.WORD_EMBEDIMAGE).ToString()));
            }
            
            m_oLocalReport.SetParameters(oRdlcReportParams);

            m_oReportData.MainDataSource = Converters.ConvertToSingleTable.Convert(m_oReportData, iMainLevels);

            // When both level counts match, the summary reuses the flattened main table instead of
            // converting twice; NercFercBuilder passes 4 and 0, so it gets two separate
            // conversions.
            if (iSummaryLevels == iMainLevels)
                m_oReportData.TopLevelSummary = m_oReportData.MainDataSource;
            else
                m_oReportData.TopLevelSummary = Converters.ConvertToSingleTable.Convert(m_oReportData, iSummaryLevels);

            m_oLocalReport.DataSources.Add(new ReportDataSource("SingleTableReportData", m_oReportData.MainDataSource));

            if (subreportProcessingEventHandler != null)
            {
                m_oLocalReport.SubreportProcessing += subreportProcessingEventHandler;
            }
        }

        #endregion
    }

    public class NercFercBuilder : F6ReportBuilder
    {
        internal NercFercBuilder() { }

        /// <summary>
        /// Notes are handed out as PDF only for the duration of the build; the finally block
        /// always restores Docx, even if F6Build throws.
        /// </summary>
        public override void Build(LocalReport oLocalReport, ReportDataBase oData, ReportParameters parameters)
        {
            base.Build(oLocalReport, oData, parameters);
            try
            {
                // The mode is set on the Relay type rather than on one instance, so it applies to
                // any code that reads it while F6Build runs.
                Model.Relay.NotesSerializationMode = Model.ENotesRepresentation.PDF;
                F6Build(parameters, SubreportProcessing, 4, 0);
            }
            finally
            {
                Model.Relay.NotesSerializationMode = Model.ENotesRepresentation.Docx;
            }
        }
        void SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Int32.Parse throws when the RelayId parameter has no numeric first value, which ends
            // the request before progress is reported.
            int relayId = Int32.Parse(e.Parameters["RelayId"].Values[0]);
            ReportProgressDialog.ReportProgress(EReportProgress.SORT);

        }
    }
}
