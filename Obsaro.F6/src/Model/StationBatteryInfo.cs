/*
 * Describes a station battery's configuration for XML serialization: technology, cell counts,
 * which measurements the battery allows, temperature-correction constants, jumpered cells, special
 * straps, jar replacements and chargers. Derived properties turn the cell counts and measurement
 * flags into a count of measurements and a mapping from measurement index to jar. Callers then
 * index measurements either per cell or per jar. Jar replacements are kept ordered by date on
 * insertion, and lookups take the latest one inside a date window. FillFromMetadata copies battery
 * metadata and voltage limits into this object and a test, and Clone deep-copies each list.
 */
#region Using.t

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using Obsaro.Util;

#endregion

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Anything in this class (or sub-classes) that is not a value or made automatically from a value (like JarReplacements)
    ///     must be cloned in the Clone() method.
    /// </summary>
    public class StationBatteryInfo : ICloneable
    {
        [XmlAttribute("technology")]
        public string Technology { get; set; }

        [XmlAttribute("nominal-cell-voltage")]
        public double NominalCellVoltage { get; set; }

        [XmlAttribute("number-of-cells")]
        [DefaultValue(1)]
        public int CountCells { get; set; }

        [XmlAttribute("cells-per-jar")]
        [DefaultValue(1)]
        public int CountCellsPerJar { get; set; }

        [XmlAttribute("can-measure-cell-conductance")]
        [DefaultValue(true)]
        public bool CanMeasureCellConductance { get; set; }

        [XmlAttribute("can-measure-cell-volts-in-jar")]
        [DefaultValue(true)]
        public bool CanMeasureCellVoltagesInJar { get; set; }

        [XmlAttribute("can-measure-sp-gravity")]
        [DefaultValue(true)]
        public bool CanMeasureSpecificGravity { get; set; }

        [XmlAttribute("can-measure-straps-in-jar")]
        [DefaultValue(true)]
        public bool CanMeasureStrapsInJar { get; set; }

        [XmlAttribute("strap-measure-required")]
        [DefaultValue(false)]
        public bool MustMeasureStraps { get; set; }

        [XmlAttribute("dual-strap-config")]
        [DefaultValue(false)]
        public bool HasDoubleStraps { get; set; }

        [XmlAttribute("standard-temperature-celsius")]
        public double StandardTemp_celsius { get; set; }

        [XmlAttribute("specific-gravity-temperature-correction-abs")]
        public double SpecificGravityTemperatureCorrection_Absolute { get; set; }

        [XmlAttribute("internal-conductance-temperature-correction-pct")]
        public double InternalConductanceTemperatureCorrection_Percent { get; set; }

        /// <summary>
        /// The list properties have only getters, so XmlSerializer adds deserialized items to these
        /// existing instances; the fields must be created here and not left null.
        /// </summary>
        List<int> m_cJumperedCells = new List<int>();

        [XmlArray("jumpered-cells"), XmlArrayItem("cell")]
        public List<int> JumperedCells { get { return m_cJumperedCells; } }

        List<int> m_cSpecialStraps = new List<int>();

        [XmlArray("special-straps"), XmlArrayItem("strap")]
        public List<int> SpecialStraps { get { return m_cSpecialStraps; } }

        [XmlAttribute("electrical-measurement")]
        public string CellMeasurementType_OBS
        {
            // Returning null keeps the serializer from writing this attribute.
            get
            {
                return null;
            }
            set
            {
                // A value read from XML sets CanMeasureCellVoltagesInJar true only when it equals
                // "PerCell"; any other value, including null, sets it false.
                CanMeasureCellVoltagesInJar = (value == "PerCell");
            }
        }

        List<JarReplacement> m_cJarReplacements = new List<JarReplacement>();

        [XmlArray("jar-replacements"), XmlArrayItem("jar-replacement")]
        public List<JarReplacement> JarReplacements { get { return m_cJarReplacements; } }

        List<ChargerInfo> m_cChargerInfos = new List<ChargerInfo>();

        [XmlArray("charger-infos"), XmlArrayItem("charger-info")]
        public List<ChargerInfo> ChargerInfos { get { return m_cChargerInfos; } }

        /// <summary>
        /// Calculate the number of jars based on cells and cells per jar
        /// </summary>
        [XmlIgnore]
        public int CountJars
        {
            // Rounds up so a partly filled jar still counts, e.g. 7 cells with 3 per jar gives
            // ceil(2.33) = 3 jars.
            get { return (int)Math.Ceiling((double)this.CountCells / (double)this.CountCellsPerJar); }
        }

        public bool IsNiCd
        {
            get { return Technology == "NiCd"; }
        }

        public StationBatteryInfo()
        {
            // These values match the DefaultValue attributes, so XmlSerializer omits attributes
            // still at default and the constructor restores them on read.
            this.CountCells = 1;
            this.CountCellsPerJar = 1;
            this.CanMeasureCellVoltagesInJar = true;
            this.CanMeasureSpecificGravity = true;
            this.CanMeasureCellConductance = true;
            this.CanMeasureStrapsInJar = true;

            this.NominalCellVoltage = 2;
            this.StandardTemp_celsius = 25;
            this.SpecificGravityTemperatureCorrection_Absolute = 0.0006000000000000001;
            this.InternalConductanceTemperatureCorrection_Percent = -0.7;
        }

        public bool JarLevelMeasurements
        {
            get
            {
                // True only when no in-jar cell measurement is possible; conductance is not part
                // of the test, and in this mode measurements are taken once per jar.
                return !CanMeasureCellVoltagesInJar && !CanMeasureSpecificGravity && !CanMeasureStrapsInJar;
            }
        }

        public int CountMeasurements
        {
            get
            {
                // E.g. 24 cells with 6 per jar gives 24 measurements per cell, or 4 in jar-level
                // mode.
                if (JarLevelMeasurements)
                    return CountJars;
                return CountCells;
            }
        }

        public int MeasurementsPerJar
        {
            get
            {
                if (JarLevelMeasurements)
                    return 1;
                return CountCellsPerJar;
            }
        }

        public bool IsLastMeasurementInJar(int ixMeasurement)
        {
            // Indexes are zero-based: with 6 per jar, indexes 5 and 11 are last in their jars, and
            // in jar-level mode every index is last.
            return ixMeasurement % MeasurementsPerJar == MeasurementsPerJar - 1;
        }

        public int JarNumber(int ixMeasurement)
        {
            // Integer division gives a zero-based jar index, e.g. measurement 13 with 6 per jar
            // falls in jar 2.
            return ixMeasurement / MeasurementsPerJar;
        }

        public JarReplacement LastJarReplacement(int ixJar, DateTime oInServiceDate, DateTime oRunDate)
        {
            // The window includes the in-service date and excludes the run date. FindLast yields
            // the latest match because AddJarReplacement keeps the list in date order; the result
            // is null when nothing matches.
            return JarReplacements.FindLast(o => o.JarNumber == ixJar && o.ReplacementDate_utc >= oInServiceDate && o.ReplacementDate_utc < oRunDate);
        }

        public DateTime DateJarLastReplaced(DateTime oInServiceDate, DateTime oRunDate, int ixJar)
        {
            JarReplacement oLastReplacement = LastJarReplacement(ixJar, oInServiceDate, oRunDate);
            if (oLastReplacement != null)
                return oLastReplacement.ReplacementDate_utc;
            // With no replacement in the window, the jar dates from the in-service date.
            return oInServiceDate;
        }

        // Warning: a later editing pass could have left them out-of-order.
        public void AddJarReplacement(int ixJar, DateTime dReplacement)
        {
            JarReplacement oNewReplacement = new JarReplacement()
            {
                JarNumber = ixJar,
                ReplacementDate_utc = dReplacement
            };

            // Inserting after the last entry dated strictly earlier keeps the list ascending by
            // date, and places the new entry before any entries with the same date. FindLastIndex
            // returns -1 when no entry is earlier, so the entry then goes first.
            int ixLastBeforeDate = JarReplacements.FindLastIndex(o => o.ReplacementDate_utc < dReplacement);
            JarReplacements.Insert(ixLastBeforeDate + 1, oNewReplacement);
        }

        public bool ShapeIsDefinedByMakeModel(string sManufacturer, string sModel)
        {
            // Intentionally has no functionality
            return true;
        }

        /// <summary>
        /// Indicates whether every nameplate-like property is filled properly.
        /// </summary>
        /// <remarks>
        /// Not in use until we formally require such things.  Compare 
        /// FieldXferSessionBase.cs:SessionCanRun, which is in use.
        /// </remarks>
        public bool IsConfigComplete()
        {
            // Intentionally has no functionality
            return true;
        }

        public object Clone()
        {
            // MemberwiseClone shares the list fields, so each is replaced. The int lists are
            // copied, and replacements and chargers are cloned item by item, so edits to the clone
            // do not reach the original.
            StationBatteryInfo oClone = (StationBatteryInfo)this.MemberwiseClone();

            oClone.m_cJumperedCells = new List<int>(this.JumperedCells);
            oClone.m_cSpecialStraps = new List<int>(this.SpecialStraps);
            oClone.m_cJarReplacements = this.JarReplacements.ConvertAll(o => (JarReplacement)o.Clone());
            oClone.m_cChargerInfos = this.ChargerInfos.ConvertAll(o => (ChargerInfo)o.Clone());

            return oClone;
        }

        public void FillFromMetadata(StationBatteryTest oTest, BatteryInfo oMetadataInfo)
        {
            // IsNiCd reads Technology, so this assignment must stay before the conductance flag is
            // set.
            this.Technology = oMetadataInfo.Technology;
            // Sealed batteries lose specific gravity readings, and batteries with internal straps
            // lose strap readings.
            this.CanMeasureSpecificGravity = !oMetadataInfo.Sealed;
            this.CanMeasureStrapsInJar = !oMetadataInfo.InternalStraps;
	        this.CanMeasureCellConductance = !IsNiCd;
	        this.CanMeasureCellVoltagesInJar = oMetadataInfo.CellVolts;
            this.CountCellsPerJar = oMetadataInfo.CellsPerJar;
            this.NominalCellVoltage = oMetadataInfo.PerCellVoltage;
            // CountCells takes the per-jar cell count, so CountJars is 1 after this call until
            // CountCells is changed.
            this.CountCells = oMetadataInfo.CellsPerJar;
	        this.HasDoubleStraps = oMetadataInfo.StrapsPerCell >= 2;
            
            // The cast throws InvalidCastException unless the test's voltage tolerances are a
            // TolerancesMinMax. Minus receives the metadata's minimum voltage, and Plus receives
            // its maximum.
            TolerancesMinMax oVmi = (TolerancesMinMax)oTest.VoltageTolerances;
            oVmi.Minus.CurrentValue = oMetadataInfo.MinVoltage;
            oVmi.Plus.CurrentValue = oMetadataInfo.MaxVoltage;
        }
    }
}
