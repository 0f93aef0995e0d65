/*
 * Holds the fields shared by every asset descriptor: identity, status, manufacturer data, dates,
 * location, comments and work-order details. Subclasses add type-specific properties on top of
 * these. Each property carries a DisplayName label for TypeDescriptor-based UI. Properties marked
 * ReadOnly(true) are shown in such a UI but cannot be edited there; setting them from code still
 * works. Dates are non-nullable DateTime, so a descriptor that never had a date set holds
 * default(DateTime), DateTime.MinValue, rather than an empty value.
 */
using System;
using System.ComponentModel;

namespace Obsaro.F6.Model.BELRAVEL
{
    public class BelravelAssetDescriptorBase
    {
        /// <summary>
        /// The identity and classification fields are read-only for the UI, so they can only change
        /// through code that sets them directly.
        /// </summary>
        [DisplayName("Asset ID")]
        [ReadOnly(true)]
        public string AssetID { get; set; }

        [DisplayName("Asset Type")]
        [ReadOnly(true)]
        public string AssetType { get; set; }

        [DisplayName("Equipment Status")]
        public string EquipmentStatus { get; set; }

        [DisplayName("Equipment Description")]
        public string EquipmentDescription { get; set; }

        [DisplayName("Manufacturer")]
        public string Manufacturer { get; set; }

        [DisplayName("Model Number")]
        public string ModelNumber { get; set; }

        [DisplayName("Serial Number")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// An unset date reads as DateTime.MinValue, so code that shows or saves these dates must
        /// treat that value as "no date".
        /// </summary>
        [DisplayName("Tested Date")]
        public DateTime TestedDate { get; set; }

        [DisplayName("In Service Date")]
        public DateTime InServiceDate { get; set; }

        [DisplayName("Reported By")]
        public string ReportedBy { get; set; }

        [DisplayName("Reported Date")]
        public DateTime ReportedDate { get; set; }

        [DisplayName("Inspection DateTime")]
        public DateTime InspectionDateTime { get; set; }

        [DisplayName("Location")]
        public string Location { get; set; }

        [DisplayName("Substation Name")]
        public string SubstationName { get; set; }

        [DisplayName("Object Type")]
        [ReadOnly(true)]
        public string ObjectType { get; set; }

        [DisplayName("Comments")]
        public string Comments { get; set; }

        /// <summary>
        /// The property name differs from its label, so code that looks properties up by name must
        /// use LatestWorkorder, not the displayed text.
        /// </summary>
        [DisplayName("Last Issued Workorder")]
        [ReadOnly(true)]
        public string LatestWorkorder { get; set; }

        /// <summary>
        /// This is the only numeric measurement here; it defaults to 0 when not set, unlike the
        /// string fields, which default to null.
        /// </summary>
        [DisplayName("System Voltage")]
        public double SystemVoltage { get; set; }

        [DisplayName("Manufacturer Date")]
        public DateTime ManufacturerDate { get; set; }

        [DisplayName("Problem Statement")]
        [ReadOnly(true)]
        public string ProblemStatement { get; set; }

        [DisplayName("Main Work Center")]
        [ReadOnly(true)]
        public string MainWorkCenter { get; set; }

        [DisplayName("Measuring Point")]
        [ReadOnly(true)]
        public string MeasuringPoint { get; set; }

        [DisplayName("FunctionalLocation")]
        [ReadOnly(true)]
        public string FunctionalLocation { get; set; }

    }
}
