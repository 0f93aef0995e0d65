using Obsaro.FControl.PowerSystemModelControls;

namespace Obsaro.Forms
{
    /// <summary>
    /// The tap layouts and the fault positions the one-line diagram handlers compare with
    /// </summary>
    public sealed class Config
    {
        /// <summary>
        /// Single line with a tap before the remote bus (Configuration.SingleLineWithTap)
        /// </summary>
        public const int cBeforeTap = (int)Configuration.SingleLineWithTap;
        /// <summary>
        /// Parallel lines with a tap (Configuration.ParallelLineWithTap)
        /// </summary>
        public const int cParallelTap = (int)Configuration.ParallelLineWithTap;

        public const DrawPowerSystemModel.FaultOn cFaultOnCD = DrawPowerSystemModel.FaultOn.CD;
        public const DrawPowerSystemModel.FaultOn cFaultOnTapSingle = DrawPowerSystemModel.FaultOn.Ct;
        public const DrawPowerSystemModel.FaultOn cFaultOnTapParallel = DrawPowerSystemModel.FaultOn.Ct;

        private Config()
        {
        }
    }
}
