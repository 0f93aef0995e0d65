using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class that contains information about a battery under test in order to perform battery drain tests
    /// </summary>
    /// <remarks>Default values initialize within the constructor, not property, this is intentionally done primarily to
    /// avoid user selection missmatches where undefined values are set to 2.0 but text boxes are default to different values, so we better
    /// ensure all properties have defined defaults within this constructor.
    /// </remarks>
    public class BatteryInfo
    {
        #region Properties

        /// <summary>
        /// Gets/sets the battery manufacturer
        /// </summary>
        [XmlAttribute("manufacturer")]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Gets/sets the battery model
        /// </summary>
        [XmlAttribute("model")]
        public string Model { get; set; }

        /// <summary>
        /// Gets/sets how many volts should the battery measure at 100 percent being fully charged. 
        /// NOTE: DEFAULTS TO 2.0 -- STANDARD: https://en.wikipedia.org/wiki/Series_and_parallel_circuits. "0 to 1.2 to 2 Volts per cell". 
        /// </summary>
        [XmlAttribute("per-cell-voltage"), DefaultValue(2.0)]
        public double PerCellVoltage { get; set; }

        /// <summary>
        /// Gets/sets how many cells are contained in each of the batteries jars
        /// NOTE: DEFAULTS TO 1
        /// </summary>
        [XmlAttribute("cells-per-jar"), DefaultValue(1)]
        public int CellsPerJar { get; set; }

        /// <summary>
        /// Gets/sets whether or not the battery upon test allows to measure individual cell voltages
        /// NOTE: DEFAULTS TO YES
        /// </summary>
        [XmlAttribute("can-measure-cell-volts"), DefaultValue(true)]
        public bool CellVolts { get; set; }

        /// <summary>
        /// Gets/sets whether  the battery is sealed or unsealed; default is false
        /// NOTE: DEFAULTS TO FALSE
        /// </summary>
        [XmlAttribute("sealed"), DefaultValue(false)]
        public bool Sealed { get; set; }

        /// <summary>
        /// Gets/sets whether the batteries are strapped internally between jars on the battery
        /// NOTE: DEFAULTS TO FALSE
        /// </summary>
        [XmlAttribute("internal-straps"), DefaultValue(false)]
        public bool InternalStraps { get; set; }

        /// <summary>
        /// Gets/sets the battery technology
        /// </summary>
        [XmlAttribute("technology")]
        public string Technology { get; set; }

        /// <summary>
        /// Gets/sets the battery minimum acceptable voltage during drain per cell
        /// NOTE: DEFAULTS TO 2.13vdc PER STANDARDS
        /// </summary>
        [XmlAttribute("min-voltage"), DefaultValue(2.13)]
        public double MinVoltage { get; set; }

        /// <summary>
        /// Gets/sets the battery maximum acceptable voltage during drain per cell
        /// NOTE: DEFAULTS TO 2.35vdc which is not in the standard: https://en.wikipedia.org/wiki/Series_and_parallel_circuits. "0 to 1.2 to 2 Volts per cell". 
        /// </summary>
        [XmlAttribute("max-voltage"), DefaultValue(2.35)]
        public double MaxVoltage { get; set; }

        /// <summary>
        /// Gets/sets the number of straps per cell
        /// </summary>
        [XmlAttribute("straps-per-cell")]
        public int StrapsPerCell { get; set; }
        #endregion Properties

        /// <summary>
        /// Every default also matches its DefaultValue attribute, so values equal to the default
        /// are left out of the XML and still come back the same.
        /// </summary>
        public BatteryInfo() // default constructor, see note at class level.
        {
            this.PerCellVoltage = 2.0;
            this.CellsPerJar = 1;
            this.CellVolts = true;
            this.MinVoltage = 2.13;
            // StrapsPerCell and the text fields are not set here and keep the language defaults: 0
            // and null.
            this.MaxVoltage = 2.35;
        }
    }
}
