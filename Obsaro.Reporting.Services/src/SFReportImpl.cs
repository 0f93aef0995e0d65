/*
 * Renders a report with the Syncfusion ReportWriter in local mode to a file, an in-app PDF preview
 * or a printer. Callers add data sources and parameters, set ReportPath and ReportParameters, then
 * call Build once; Build wires the writer, picks the output format and options, and its finally
 * block calls Clear, which nulls the parameter list and writer. Subreport requests from the writer
 * are forwarded as ReportImplProcessing events, and handlers use the GetParameter, GetReportPath
 * and AddDataSourceItem helpers on the carried event args.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Obsaro.Reporting.Services.Extensions;
using Syncfusion.ReportWriter;
using Syncfusion.Windows.Forms.PdfViewer;
using Syncfusion.Windows.Reports;

namespace Obsaro.Reporting.Services
{
    public class SFReportImpl : ReportImpl
    {
        private ReportWriter reportWriter;
        private List<ReportParameter> m_cParameters = new List<ReportParameter>();
        /// <summary>
        /// Collected by AddDataSource before Build and handed to the writer as its DataSources.
        /// </summary>
        private ReportDataSourceCollection dataSources = new ReportDataSourceCollection();

        public SFReportImpl()
        {
        }

        /// <summary>
        /// Leaves m_cParameters and reportWriter null, so the instance serves a single Build; the
        /// writer's handlers are detached before the writer is dropped.
        /// </summary>
        protected override void Clear()
        {
            if (m_cParameters != null)
            {
                m_cParameters.Clear();
                m_cParameters = null;
            }

            if (this.ReportParameters != null)
            {
                this.ReportParameters = null;
            }

            if (this.reportWriter != null)
            {
                this.reportWriter.ReportError -= new ReportWriter.ReportErrorHandler(this.reportWriter_ErrorHandler);
                this.reportWriter.SubreportProcessing -= new SubreportProcessingEventHandler(this.SubreportProcessing);
                this.reportWriter.DataSources.Clear();
                this.reportWriter.DataSources = null;
                reportWriter = null;
            }
        }

        public override void AddDataSource(string name, object dataSource)
        {
            this.dataSources.Add(new ReportDataSource(name, dataSource));
        }

        public override void SetParameters(IEnumerable<RdlcReportParameter> rdlcParameters)
        {
            foreach (var oReportParameter in rdlcParameters)
            {
                // Each parameter must have at least one value: the trace line reads Values[0],
                // which throws on an empty collection.
                this.m_cParameters.Add(Extensions.ListSFReportParameterExtension.ConstructParameter(oReportParameter.Name, oReportParameter.Values));
                Trace.WriteLine("ReportParameter: " + oReportParameter.Name + "," + oReportParameter.Values[0]);
            }
        }

        public override void Build(EReportOutput eOutput, string sFilename)
        {
            // This check sits before the try, so a cancel returns without Clear and the collected
            // parameters stay in place.
            if (ReportProgressDialog.IsCanceled)
            {
                return;
            }

            try
            {
                reportWriter = new ReportWriter();
                reportWriter.ReportProcessingMode = ProcessingMode.Local;
                reportWriter.DataSources = this.dataSources;
                reportWriter.ReportError += new ReportWriter.ReportErrorHandler(this.reportWriter_ErrorHandler);
                reportWriter.SubreportProcessing += new SubreportProcessingEventHandler(this.SubreportProcessing);
                reportWriter.ReportPath = this.ReportPath;
                // Writer setup must finish before the switch because the Preview and Printer cases
                // call Save inside it.
                reportWriter.SetParameters(this.m_cParameters);

                // Word is the fallback, so an output value not matched below is written as Word.
                Syncfusion.ReportWriter.WriterFormat imageFormat = WriterFormat.Word;
                switch (eOutput)
                {
                    case EReportOutput.Html:
                        imageFormat = WriterFormat.HTML;
                        reportWriter.HTMLOptions = new HTMLOptions { HidePageSeparator = true };
                        break;
                    case EReportOutput.Word:
                        imageFormat = WriterFormat.Word;
                        reportWriter.WordOptions = new WordOptions
                        {
                            LayoutOption = WordLayoutOptions.PageByPage,
                            ParagraphSpacing = new ParagraphSpacing { Top = 1, Bottom = 3 },
                            FormatType = WordFormatType.WordXML
                        };
                        break;
                    case EReportOutput.Pdf:
                        reportWriter.PDFOptions = new PDFOptions
                        {
                            EnableSplitMerge = true,
                            PdfConformanceLevel = Syncfusion.Pdf.PdfConformanceLevel.None
                        };
                        imageFormat = WriterFormat.PDF;
                        break;
                    case EReportOutput.Excel:
                        imageFormat = WriterFormat.Excel;
                        reportWriter.ExcelOptions = new ExcelOptions
                        {
                            LayoutOption = ExcelLayoutOptions.PageByPage,
                            ExcelSaveType = ExcelVersion.Excel2007
                        };
                        break;
                    case EReportOutput.Preview:
                    case EReportOutput.Printer:
                        reportWriter.PDFOptions = new PDFOptions
                        {
                            EnableSplitMerge = true,
                            PdfConformanceLevel = Syncfusion.Pdf.PdfConformanceLevel.None
                        };
                        imageFormat = WriterFormat.PDF;
                        // Preview and Printer render to memory as PDF and hand the stream on; the
                        // stream is disposed only after the dialog or print run returns, since
                        // both calls run synchronously.
                        using (MemoryStream stream = new MemoryStream())
                        {
                            reportWriter.Save(stream, WriterFormat.PDF);

                            if (eOutput == EReportOutput.Preview)
                            {
                                // ReportParameters and its OwnerForm must be set, or this throws
                                // and the error reaches the caller.
                                this.PreviewPdfDocument(stream, this.ReportParameters.Style.TitleText, this.ReportParameters.OwnerForm);
                            }
                            else
                            {
                                // Like Preview, this needs ReportParameters and its OwnerForm set;
                                // the Printer case also goes on to the file save below.
                                this.PrintPdfDocument(stream, this.ReportParameters.Style.TitleText, this.ReportParameters.OwnerForm);
                            }
                        }

                        break;
                }

                // Every output except Preview is also saved to sFilename, so Printer writes a PDF
                // file besides printing; for Html, Word, Pdf and Excel this is the only render.
                if (eOutput != EReportOutput.Preview)
                {
                    reportWriter.Save(sFilename, imageFormat);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // Runs on success, failure and every output. Exceptions are passed on to the
                // caller.
                Clear();
            }
        }

        /// <summary>
        /// Shared signature for marshalling both preview and print onto the owner form's thread.
        /// </summary>
        delegate void PreviewDelegate(Stream oPdfStream, string sTitle, Form oOwnerForm);

        private void PreviewPdfDocument(Stream oPdfStream, string sTitle, Form oOwnerForm)
        {
            // When called off the UI thread, Invoke runs this same method synchronously on the
            // owner form's thread, where InvokeRequired is false and the else branch shows the
            // dialog.
            if (oOwnerForm.InvokeRequired)
            {
                oOwnerForm.Invoke(new PreviewDelegate(this.PreviewPdfDocument), oPdfStream, sTitle, oOwnerForm);
            }
            else
            {
                ReportProgressDialog.ReportProgress(EReportProgress.StartPreview);
                // The title passed in comes from ReportParameters rather than the sTitle argument;
                // using disposes the modal dialog once ShowDialog returns.
                using (PdfReportPreviewDialog oPreview = new PdfReportPreviewDialog(this.ReportParameters.Style.TitleText))
                {
                    oPreview.Preview(oPdfStream);
                    oPreview.ShowDialog();
                }
                ReportProgressDialog.ReportProgress(EReportProgress.EndPreview);
            }
        }

        private void PrintPdfDocument(Stream oPdfStream, string sTitle, Form oOwnerForm)
        {

            // Same thread marshalling as PreviewPdfDocument, reusing its delegate type because the
            // signatures match.
            if (oOwnerForm.InvokeRequired)
            {
                oOwnerForm.Invoke(new PreviewDelegate(this.PrintPdfDocument), oPdfStream, sTitle, oOwnerForm);
            }
            else
            {
                ReportProgressDialog.ReportProgress(EReportProgress.StartPreview);
                // An off-screen viewer loads the PDF only to supply a PrintDocument; printing
                // happens only when the user confirms the dialog with OK, and the viewer is
                // unloaded either way.
                using (var viewer = new PdfViewerControl())
                {
                    viewer.Load(oPdfStream);

                    using (var printDlg = new PrintDialog())
                    {
                        printDlg.AllowPrintToFile = true;
                        printDlg.Document = viewer.PrintDocument;
                        if (printDlg.ShowDialog() == DialogResult.OK)
                        {
                            printDlg.Document.Print();
                        }
                    }
                    viewer.Unload();
                }
                ReportProgressDialog.ReportProgress(EReportProgress.EndPreview);
            }
        }

        /// <summary>
        /// A new args object per request, so each handler receives its own wrapper around the
        /// Syncfusion event args.
        /// </summary>
        public void SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            OnReportImplProcessing(new ReportImplProcessingEventArgs(e));
        }

        public void reportWriter_ErrorHandler(
        object sender, Syncfusion.ReportWriter.ReportWriter.ReportErrorEventArgs e)
        {
            foreach (string error in e.Error)
            {

            }
        }

        /// <summary>
        /// Callers must pass the Syncfusion SubreportProcessingEventArgs from ImplArgs; any other
        /// object throws InvalidCastException.
        /// </summary>
        public override void AddDataSourceItem(object EventArgs, string sName, object oValue)
        {
            var args = ((SubreportProcessingEventArgs)EventArgs);
            args.DataSources.Add(new ReportDataSource(sName, oValue));
        }

        /// <summary>
        /// Returns -1 when the value is missing or blank; otherwise int.Parse converts it, throwing
        /// FormatException for non-numeric text. Example: "42" gives 42, " " gives -1.
        /// </summary>
        public override int GetParameterAsId(object EventArgs, string param, int index)
        {
            int nValue = -1;
            var sParam = GetParameterAsString(EventArgs, param, index);
            if (!string.IsNullOrWhiteSpace(sParam))
            {
                nValue = int.Parse(sParam);
            }
            return nValue;
        }

        // GetParameterAsString
        public override string GetParameterAsString(object EventArgs, string param, int index)
        {
            // Returns an empty string unless the parameters exist, the name lookup is non-null and
            // index is below the value count; with values ["7","9"], index 1 gives "9" and index 2
            // gives "".
            var args = ((SubreportProcessingEventArgs)EventArgs);
            string view_id = string.Empty;
            if (args.Parameters != null && args.Parameters.Count > 0)
            {
                var parameter = args.Parameters[param];
                if (parameter != null)
                {
                    if (parameter.Values.Count > index)
                    {
                        view_id = parameter.Values[index];
                    }
                }
            }

            return view_id;
        }

        public override string GetReportPath(object EventArgs)
        {
            var args = ((SubreportProcessingEventArgs)EventArgs);

            return args.ReportPath;
        }


        public override IList<string> GetDataSourceNames(object EventArgs)
        {
            var args = ((SubreportProcessingEventArgs)EventArgs);

            return args.DataSourceName;
        }
    }
}
