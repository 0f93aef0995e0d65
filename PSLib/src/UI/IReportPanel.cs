namespace Obsaro.PSLib.UI
{
    using Obsaro.Reporting.Services;

    /// <summary>
    /// <see cref="DReportPanel"/> interface to be used by components to interact with the <see cref="Obsaro.PSLib.UI.DReportSelector"/> component.
    /// </summary>
    internal interface IReportPanel
    {
        /// <summary>
        /// Sends a build report request to the panel owner.
        /// </summary>
        /// <param name="eOutput"> <see cref="Obsaro.Reporting.Services.EReportOutput"/> representing the desired output </param>
        void BuildReport(EReportOutput eOutput);
    }
}
