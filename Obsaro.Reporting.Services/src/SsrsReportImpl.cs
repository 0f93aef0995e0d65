/*
 * Renders a report with the Microsoft LocalReport engine to a print preview, a printer, or an
 * Excel, PDF or Word file. Callers add data sources and parameters and set ReportPath and
 * ReportParameters, then call Build once; Build configures the report, RenderOutput picks the
 * output from ReportParameters.ReportOutput, and the finally block calls Clear, which disposes the
 * LocalReport. File output goes through RenderToFile, whose stream callback opens the single
 * output file named by GetBatchFileName, with page size and margins from CreateStandardDeviceInfo.
 * Subreport requests are forwarded as ReportImplProcessing events.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Obsaro.Reporting.Services.Extensions;
using Microsoft.Reporting.WinForms;

namespace Obsaro.Reporting.Services
{
    public class SsrsReportImpl : ReportImpl
    {
        #region Variables

        /// <summary>
        /// Set by the stream callback during Render and closed by RenderToFile; it must be null
        /// when a render starts.
        /// </summary>
        private FileStream m_oStream;

        LocalReport m_oLocalReport = new LocalReport();

        List<ReportParameter> m_cParameters = new List<ReportParameter>();
        /// <summary>
        /// Target path for the stream callback, whose fixed signature cannot take it; RenderToFile
        /// sets it before calling Render.
        /// </summary>
        private string sFile = string.Empty;

        /// <summary>
        /// A single args object reused for every subreport request; its ImplArgs is overwritten
        /// each time, so handlers should not keep it past the event.
        /// </summary>
        readonly ReportImplProcessingEventArgs m_ImplArgs = new ReportImplProcessingEventArgs(null);

        #endregion Variables

        public SsrsReportImpl()
        {
        }

        /// <summary>
        /// Disposes and nulls the LocalReport and nulls the parameter list, so the instance serves
        /// a single Build; the sandbox domain is released before disposal.
        /// </summary>
        protected override void Clear()
        {
            if (m_cParameters != null)
            {
                m_cParameters.Clear();
                m_cParameters = null;
            }

            if (this.m_oLocalReport != null)
            {
                this.m_oLocalReport.SubreportProcessing -= new SubreportProcessingEventHandler(this.SubreportProcessing);
                this.m_oLocalReport.DataSources.Clear();

                this.m_oLocalReport.ReleaseSandboxAppDomain();
                this.m_oLocalReport.Dispose();
                this.m_oLocalReport = null;
            }
        }
        
        public override void AddDataSource(string name, object dataSource)
        {
            m_oLocalReport.DataSources.Add(new ReportDataSource(name, dataSource));
        }

        public override void SetParameters(IEnumerable<RdlcReportParameter> rdlcParameters)
        {
            foreach (var oReportParameter in rdlcParameters)
            {
                this.m_cParameters.Add(Extensions.ListReportParameterExtension.ConstructParameter(oReportParameter.Name, oReportParameter.Values));
                // Each parameter needs at least one value, because the trace reads Values[0].
                System.Diagnostics.Trace.WriteLine("ReportParameter: " + oReportParameter.Name + "," + oReportParameter.Values[0]);
            }
        }

        public override void Build(EReportOutput eOutput, string sFilename)
        {
            // These lines run before the try, so a failure here, such as ReportParameters being
            // null, reaches the caller and Clear does not run.
            m_oLocalReport.SetBasePermissionsForSandboxAppDomain(new
                System.Security.PermissionSet(System.Security.Permissions.PermissionState.Unrestricted));
            m_oLocalReport.DisplayName = ReportParameters.Style.TitleText;
            m_oLocalReport.EnableExternalImages = true;


            try
            {
                // Returning inside the try still runs the finally, so a canceled build disposes
                // the report.
                if (ReportProgressDialog.IsCanceled)
                {
                    return;
                }
                m_oLocalReport.ReportPath = this.ReportPath;
                m_oLocalReport.SetParameters(m_cParameters);

                // The handler is attached after parameters are set and removed again in Clear.
                m_oLocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.SubreportProcessing);

                RenderOutput(sFilename);
            }
            catch (Exception exc)
            {
                // Errors inside the try, including an unsupported output from RenderOutput, are
                // logged and not rethrown, so Build returns normally.
                TraceHelper.Error("SsrsReportImpl.Build", "An exception was thrown: {0}", exc);
            }
            finally
            {
                this.Clear();
            }
        }

        public void SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            m_ImplArgs.ImplArgs = e;
            OnReportImplProcessing(m_ImplArgs);
        }

        public override void AddDataSourceItem(object EventArgs, string sName, object oDatasource)
        {
            var args = ((SubreportProcessingEventArgs)EventArgs);
            args.DataSources.Add(new ReportDataSource(sName, oDatasource));
        }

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

            return args.DataSourceNames;
        }

        // RenderOutput
        private void RenderOutput(string sFilename)
        {
            if (ReportProgressDialog.IsCanceled)
            {
                return;
            }

            bool bAllPages = ReportParameters.Type.IsMore;
            // The output kind comes from ReportParameters.ReportOutput; the eOutput argument of
            // Build is not passed here.
            switch (ReportParameters.ReportOutput)
            {
                case EReportOutput.Preview:
                    using (ReportPrintDocument printDoc = new ReportPrintDocument(m_oLocalReport))
                    {
                        m_oLocalReport.DisplayName = ReportParameters.Style.TitleText;
                        printDoc.Preview(ReportParameters.Style.TitleText, ReportParameters.OwnerForm);
                        // PageOffset accumulates the page count of each previewed or printed
                        // report on the shared ReportParameters.
                        ReportParameters.PageOffset += printDoc.PageCount;
                    }
                    break;

                case EReportOutput.Printer:
                    using (ReportPrintDocument printDoc = new ReportPrintDocument(m_oLocalReport))
                    {
                        try
                        {
                            printDoc.Print();
                        }
                        catch (Exception ex)
                        {
                            // Print errors are shown via ReportHelper and swallowed, so PageOffset
                            // is still advanced.
                            ReportHelper.TellPrintError(ex.Message);
                        }
                        ReportParameters.PageOffset += printDoc.PageCount;
                    }
                    break;

                case EReportOutput.Excel:
                    // The render type strings select the LocalReport Open XML Excel, PDF and Open
                    // XML Word renderers.
                    RenderToFile(m_oLocalReport, ReportParameters, sFilename, "EXCELOPENXML");
                    break;

                case EReportOutput.Pdf:
                    RenderToFile(m_oLocalReport, ReportParameters, sFilename, "PDF");
                    break;

                case EReportOutput.Word:
                    RenderToFile(m_oLocalReport, ReportParameters, sFilename, "WORDOPENXML");
                    break;

                default:
                    throw new NotSupportedException("Output of type " + ReportParameters.ReportOutput +
                                                    " is not supported.");
            }
        }

        /// Implementation for generating the files.
        private void RenderToFile(LocalReport oLocalReport, ReportParameters parameters, String sFilename, String renderType)
        {
            try
            {
                // sFile must be set before Render, since the stream callback reads it.
                sFile = GetBatchFileName(parameters, sFilename);

                Microsoft.Reporting.WinForms.Warning[] warnings;

                // Render asks the callback for its output stream and writes into it; the stream is
                // then closed so the file is complete and m_oStream is null for the next render.
                oLocalReport.Render(renderType, CreateStandardDeviceInfo(), LocalReportCreateStreamCallback, out warnings);
                m_oStream.Close();
                m_oStream = null;
            }
            catch (Exception)
            {
                // Any error, including a second stream request, closes the partly written file and
                // shows a message instead of rethrowing.
                if (m_oStream != null)
                {
                    m_oStream.Close();
                    m_oStream = null;
                }
                MessageBox.Show("Error generating file.");
            }
        }

        #region Render to output file

        private Stream LocalReportCreateStreamCallback(string name, string extension,
                                   Encoding encoding, string mimeType, bool willSeek)
        {
            // Only one stream per render is accepted; a second request throws, which RenderToFile
            // catches.
            if (m_oStream != null)
            {
                throw new Exception("Unexpected request for stream.");
            }

            // FileMode.Create overwrites an existing file at sFile.
            m_oStream = new FileStream(sFile, FileMode.Create, FileAccess.ReadWrite);
            return m_oStream;
        }

        private string GetBatchFileName(ReportParameters oParameters, string sFileName)
        {
            // Example: Word with BatchCount 3 and BatchIndex 0 gets the numbered name from
            // GetWordBatchFilename; a PDF "out.pdf" with BatchIndex 2 becomes "out.pdf.batch";
            // BatchIndex 0 keeps the name.
            if (oParameters.ReportOutput == EReportOutput.Word && oParameters.BatchCount > 1)
            {
                return GetWordBatchFilename(sFileName, oParameters.BatchIndex);
            }
            else if (oParameters.BatchIndex != 0)
            {
                sFileName = sFileName + ".batch";
            }
            return sFileName;
        }

        public static string GetWordBatchFilename(string sFilename, int ixBatch)
        {
            // Batch numbers are one-based and a negative index gives "*"; Replace changes every
            // ".doc" in the name, so "r.docx" with index 0 becomes
            // "r_Report_BatchFileNamePart_1.docx".
            string sBatchIndex = (ixBatch < 0 ? "*" : (ixBatch + 1).ToString());
            return sFilename.Replace(".doc",
                string.Format("_{0}_{1}.doc", "Report_BatchFileNamePart", sBatchIndex));
        }

        /// <summary>
        /// Margins takes left, right, top, bottom in hundredths of an inch: left 0.5, right 0.27,
        /// top 0.5 and bottom 0.5 inch.
        /// </summary>
        public static Margins StandardMargins = new Margins(50, 27, 50, 50);

        /// <summary>
        /// Builds the LocalReport device info XML with EMF output, the standard margins and the
        /// default printer's paper size.
        /// </summary>
        public static string CreateStandardDeviceInfo()
        {
            // Default for Tall
            int nPageHeight = 1100;
            int nPageWidth = 850;


            try
            {
                // PaperSize reports hundredths of an inch, the same unit as the 1100 by 850
                // fallback, which is 11 by 8.5 inch.
                var settings = new PageSettings();
                PaperSize paperSize = settings.PaperSize;
                nPageHeight = paperSize.Height;
                nPageWidth = paperSize.Width;


            }
            catch (Exception)
            {
                // do nothing.  
                // null pointer exception if default printer is not setup,
                // by catching this exception we are simply using the default if something is odd with the client
            }


            // InvariantCulture keeps the decimal point a period whatever the user's locale.
            return string.Format(CultureInfo.InvariantCulture,
                                "<DeviceInfo>" +
                                "<OutputFormat>emf</OutputFormat>" +
                                "<StartPage>0</StartPage>" +
                                "<EndPage>0</EndPage>" +
                                "<MarginTop>{0}</MarginTop>" +
                                "<MarginLeft>{1}</MarginLeft>" +
                                "<MarginRight>{2}</MarginRight>" +
                                "<MarginBottom>{3}</MarginBottom>" +
                                "<PageHeight>{4}</PageHeight>" +
                                "<PageWidth>{5}</PageWidth>" +
                                "</DeviceInfo>",
                                 ToInches(StandardMargins.Top),
                                 ToInches(StandardMargins.Left),
                                 ToInches(StandardMargins.Right),
                                 ToInches(StandardMargins.Bottom),
                                 ToInches(nPageHeight),
                                 ToInches(nPageWidth));
        }

        private static string ToInches(int hundrethsOfInch)
        {
            // Divides by 100.0 to get a fraction: 50 gives "0.5in", 27 gives "0.27in", 1100 gives
            // "11in".
            return (hundrethsOfInch / 100.0).ToString(CultureInfo.InvariantCulture) + "in";
        }

        #endregion
    }
}
