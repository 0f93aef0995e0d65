/*
 * Defines the report contract shared by both engines: callers add data sources and parameters,
 * then call Build, and subreport requests are raised through ReportImplProcessing.
 */
using System.Collections.Generic;

namespace Obsaro.Reporting.Services
{
    public delegate void ReportImplProcessingHandler(object sender, ReportImplProcessingEventArgs e);

    public class ReportImplProcessingEventArgs : System.EventArgs
    {
        public object ImplArgs;

        public ReportImplProcessingEventArgs(object args)
        {
            this.ImplArgs = args;
        }
    }

    public abstract class ReportImpl
    {
        public abstract void AddDataSource(string name, object dataSource);
        public abstract void SetParameters(IEnumerable<RdlcReportParameter> rdlcParameters);
        public abstract void Build(EReportOutput eOutput, string sFilename);

        /// <summary>
        /// These helpers take the object carried in ReportImplProcessingEventArgs.ImplArgs, which
        /// each subclass casts to its engine's subreport event args, so a handler can read
        /// parameters and add data without knowing the engine.
        /// </summary>
        public abstract void AddDataSourceItem(object EventArgs, string sName, object oValue);
        public abstract string GetReportPath(object EventArgs);
        public abstract IList<string> GetDataSourceNames(object EventArgs);
        public abstract int GetParameterAsId(object EventArgs, string param, int index);
        public abstract string GetParameterAsString(object EventArgs, string param, int index);

        public event ReportImplProcessingHandler ReportImplProcessing;
        protected virtual void OnReportImplProcessing(ReportImplProcessingEventArgs e)
        {
            // The local copy keeps an unsubscribe on another thread, between the check and the
            // call, from leaving a null delegate.
            var handler = this.ReportImplProcessing;
            if (handler != null) handler(this, e);
        }
        protected abstract void Clear();

        public ReportParameters ReportParameters { get; set; }
        public string ReportPath { get; set; }
    }
}
