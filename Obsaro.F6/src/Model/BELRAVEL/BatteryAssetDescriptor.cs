/*
 * Describes a battery asset for editing. It adds nine free-text string properties to the common
 * fields of BelravelAssetDescriptorBase. DisplayName gives the label that TypeDescriptor-based UI,
 * such as a property grid, shows instead of the property name.
 */
using System.ComponentModel;

namespace Obsaro.F6.Model.BELRAVEL
{
    public class BatteryAssetDescriptor : BelravelAssetDescriptorBase
    {
        /// <summary>
        /// Values such as breaker size, voltage and ampere-hours are kept as plain text, so no unit
        /// or number is parsed or checked here.
        /// </summary>
        [DisplayName("Breaker Size")]
        public string BreakerSize { get; set; }

        [DisplayName("Battery Voltage")]
        public string BatteryVoltage { get; set; }

        [DisplayName("Battery Type")]
        public string BatteryType { get; set; }

        [DisplayName("Ampere Hour")]
        public string AmpereHour { get; set; }

        [DisplayName("Panel Type")]
        public string PanelType { get; set; }

        [DisplayName("DCStation Load")]
        public string DCStationLoad { get; set; }

        [DisplayName("DC Wire Size")]
        public string DCWireSize { get; set; }

        [DisplayName("AC Wire Size")]
        public string ACWireSize { get; set; }

        [DisplayName("Input VAC")]
        public string InputVAC { get; set; }
    }
}
