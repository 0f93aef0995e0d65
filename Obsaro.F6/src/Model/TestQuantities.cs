using System.Collections.Generic;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// TestQuantities is a class designed to move polarizing and operating values to plot setup.
    /// </summary>
    public class TestQuantities
    {
        /// <summary>
        /// Gets or sets the fault type of this test quantity.
        /// </summary>
        public EFaultType FaultType { get; set; }

        /// <summary>
        /// Gets or sets the polarization quantity for this test quantity.
        /// </summary>
        public EDirPolarizingQuantity PolarizingQty { get; set; }

        /// <summary>
        /// Gets or sets the operating quantity for this test quantity.
        /// </summary>
        public EDirOperatingQuantity OperatingQty { get; set; }

        /// <summary>
        /// Gets or sets the expected MTA angle for this test quantity.
        /// </summary>
        public double ExpectedMTA { get; set; }

        /// <summary>
        /// Gets or sets the polarizing voltage magnitudes and angles for this test quantity.
        /// </summary>
        public DoubleVector PolarizingVoltage { get; set; } = new DoubleVector();

        /// <summary>
        /// Gets or sets the operating current magnitudes and angles for this test quantity.
        /// </summary>
        public DoubleVector OperatingCurrent { get; set; } = new DoubleVector();

        /// <summary>
        /// Gets or sets the fault voltage magnitudes and angles for this test quantity.
        /// </summary>
        public DoubleVector FaultVoltage { get; set; } = new DoubleVector();

        /// <summary>
        /// Gets or sets the Fault source for this test quantity.
        /// </summary>
        public List<SourceValue> Fault { get; set; } = new List<SourceValue>();

        /// <summary>
        /// Gets or sets the Prefault source for this test quantity.
        /// </summary>
        public List<SourceValue> Prefault { get; set; } = new List<SourceValue>();

        /// <summary>
        /// Gets or sets the Separate Input source for this test quantity.
        /// </summary>
        public SourceValue SeparateInput { get; set; } = new SourceValue();
    }
}
