/*
 * Holds the results of one station battery test and saves them to XML through the XmlSerializer
 * attributes. The constructor creates one blank BatteryResult per measured unit and copies the
 * correction and strap settings from a StationBatteryInfo. The averages, the float voltage sum and
 * TestStatus are all computed from the Results list. Each BatteryResult uses double.MinValue to
 * mean "not measured": averaging and rating skip those readings, and DefaultValue(double.MinValue)
 * keeps them out of the XML. The temperature corrections and UpdateRating read settings and
 * Temperature_celsius from the owning ResultInfoStationBattery, so those must be set before these
 * methods are called.
 */
using System;
using System.Xml.Serialization;
using Obsaro.F6.Util;
using Obsaro.Units;
using Obsaro.Infrastructure;
using System.Collections.Generic;


namespace Obsaro.F6.Model
{
    public class ResultInfoStationBattery : ResultInfoDataEntryStep
    {
        /// <summary>
        /// Readonly because Results has only a getter: XmlSerializer fills this same list when it
        /// reads the results items.
        /// </summary>
        readonly List<BatteryResult> m_cResults = new List<BatteryResult>();

        /// <summary>
        /// Needed by XmlSerializer. Results starts empty and the flags are false until the XML
        /// attributes are read.
        /// </summary>
        public ResultInfoStationBattery()
        {

        }

        public ResultInfoStationBattery(StationBatteryTest oTest, StationBatteryInfo oInfo)
            : base(oTest)
        {
            // With no test, BatteryInfo stays null and no unit rows are created.
            if (oTest != null)
            {
                Relay oRelay = oTest.Relay;

                //map some credential data fields into this object
                BatteryInfo = (StationBatteryInfo)oRelay.StationBattery.Clone();
                // The in-service date comes from the relay's old nameplates, not from oInfo.
                InServiceDate = oRelay.OldNameplates.Relay.InServiceDate_utc;

                // One row per measurement. Each row starts with every reading at double.MinValue,
                // and UnitNumber is left at 0.
                for (int i = 0; i < oRelay.StationBattery.CountMeasurements; i++)
                {
                    m_cResults.Add(new BatteryResult());
                }
            }

            // Without oInfo the correction settings stay at 0 and both strap flags stay false.
            if (oInfo != null)
            {
                NominalCellVoltage = oInfo.NominalCellVoltage;
                StandardTemp_celsius = oInfo.StandardTemp_celsius;
                SpecificGravityTempCorr = oInfo.SpecificGravityTemperatureCorrection_Absolute;
                InternalConductanceTempCorr = oInfo.InternalConductanceTemperatureCorrection_Percent;
                MustMeasureStraps = oInfo.MustMeasureStraps;
                HasDoubleStraps = oInfo.HasDoubleStraps;
            }

            // Both serial numbers become empty strings rather than null.
            ConductivityInstrumentSerialNumber = StrapInstrumentSerialNumber = string.Empty;

            // New results skip the first strap in the baseline. An object built by the
            // parameterless constructor gets false instead, unless the XML sets it.
            ExcludeFirstStrapFromBaseline = true;
        }

        [XmlElement("battery-info")]
        public StationBatteryInfo BatteryInfo { get; set; }

        [XmlAttribute("charger-volts")]
        public double Charger_volts { get; set; }

        [XmlAttribute("charger-amps")]
        public double Charger_amps { get; set; }

        [XmlAttribute("dc-float-volts")]
        public double DCFloat_volts { get; set; }

        [XmlAttribute("dc-float-amps")]
        public double DCFloat_amps { get; set; }

        [XmlAttribute("ac-ripple-millivolts")]
        public double ACRipple_mV { get; set; }

        [XmlAttribute("ac-ripple-milliamps")]
        public double ACRipple_mA { get; set; }

        [XmlAttribute("positive-ground-volts")]
        public double PositiveGround_volts { get; set; }

        [XmlAttribute("negative-ground-volts")]
        public double NegativeGround_volts { get; set; }

        [XmlAttribute("temperature-celsius")]
        public double Temperature_celsius { get; set; }

        [XmlAttribute("baseline-strap-resistance")]
        public double BaselineStrapRes_microOhms { get; set; }


        /// Credential fields

        [XmlAttribute("nominal-cell-voltage")]
        public double NominalCellVoltage { get; set; }

        [XmlAttribute("standard-temp-celsius")]
        public double StandardTemp_celsius { get; set; }

        [XmlAttribute("specific-gravity-temp-corr")]
        public double SpecificGravityTempCorr { get; set; }

        [XmlAttribute("internal-conductance-temp-corr")]
        public double InternalConductanceTempCorr { get; set; }

        [XmlAttribute("conductivity-instrument-serialnumber")]
        public string ConductivityInstrumentSerialNumber { get; set; }

        [XmlAttribute("strap-instrument-serialnumber")]
        public string StrapInstrumentSerialNumber { get; set; }

        [XmlAttribute("must-measure-straps")]
        public bool MustMeasureStraps { get; set; }

        [XmlAttribute("has-double-straps")]
        public bool HasDoubleStraps { get; set; }

        /// <summary>
        /// Because of DefaultValue(false), XmlSerializer leaves this attribute out when it is
        /// false.
        /// </summary>
        [XmlAttribute("exclude-from-baseline")]
        [System.ComponentModel.DefaultValue(false)]
        public bool ExcludeFromBaseline { get; set; }

        [XmlAttribute("battery-in-service")]
        public DateTime InServiceDate { get; set; }

        /// <summary>
        /// Written to XML only when the value differs from double.MinValue.
        /// </summary>
        [XmlAttribute("extern-1-resistance-micro-ohms")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double ExternResistance1_microOhms { get; set; }

        [XmlAttribute("extern-2-resistance-micro-ohms")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double ExternResistance2_microOhms { get; set; }

        [XmlAttribute("exclude-first-strap-from-baseline")]
        public bool ExcludeFirstStrapFromBaseline { get; set; }

        /// <summary>
        /// Get-only: the list is created once and filled in place during deserialization.
        /// </summary>
        [XmlArray("results")]
        [XmlArrayItem("result")]
        public List<BatteryResult> Results
        {
            get { return m_cResults; }
        }

        /// <summary>
        /// Not serialized; stored only as BaselineStrapRes_microOhms.
        /// </summary>
        [XmlIgnore]
        public double BaselineStrapConductance_Mhos
        {
            get { return ResistanceUnitsConverter.MicroOhmsToMhos(BaselineStrapRes_microOhms); }
            set { BaselineStrapRes_microOhms = ResistanceUnitsConverter.MhosToMicroOhms(value); }
        }

        /// <summary>
        /// Averages strap readings across units, counting strap 1 and, when HasDoubleStraps, strap
        /// 2 as separate samples. Readings that are 0 or MinValue are skipped, as are jumpered-out
        /// and special-strap units. With exclude-first on and strap-1 values 50, 40, 60 on single
        /// straps, the result is (40+60)/2 = 50. If nothing qualifies, it returns 0.
        /// </summary>
        internal double AverageStrapRes_microOhms()
        {
            double dfSum = 0;
            int iCount = 0;
            bool bSkipFirstStrap = true;

            foreach (BatteryResult oResult in Results)
            {
                // Only the first unit is skipped, and the continue skips both of its straps.
                if (bSkipFirstStrap && ExcludeFirstStrapFromBaseline)
                {
                    bSkipFirstStrap = false;
                    continue;
                }

                double dfResistance = oResult.StrapResistance1_microOhms;
                if (dfResistance != 0.0 && dfResistance != double.MinValue && !oResult.IsJumperedOut && !oResult.IsSpecialStrap)
                {
                    iCount++;
                    dfSum += dfResistance;
                }

                if (HasDoubleStraps)
                {
                    dfResistance = oResult.StrapResistance2_microOhms;
                    if (dfResistance != 0.0 && dfResistance != double.MinValue && !oResult.IsJumperedOut && !oResult.IsSpecialStrap)
                    {
                        iCount++;
                        dfSum += dfResistance;
                    }
                }
            }

            if (iCount != 0)
            {
                return (dfSum / iCount);
            }

            return 0;
        }

        /// <summary>
        /// Returns the same value as AverageInternalConductance_Mhos, which is already based on the
        /// temperature-corrected resistance.
        /// </summary>
        public double GetAvgTCompConductance_Mhos()
        {
            return AverageInternalConductance_Mhos();
        }

        /// <summary>
        /// Converts each unit's corrected resistance to mhos and averages the converted values that
        /// are not 0 or MinValue, leaving out jumpered-out units. Special straps are still counted
        /// here. If no unit qualifies, it returns 0.
        /// </summary>
        public double AverageInternalConductance_Mhos()
        {
            double dfSum = 0;
            int iCount = 0;

            foreach (BatteryResult oResult in Results)
            {
                double dfResistance = ResistanceUnitsConverter.MicroOhmsToMhos(oResult.CorrectedInternalResistance_microOhms);
                if (dfResistance != 0.0 && dfResistance != double.MinValue && !oResult.IsJumperedOut)
                {
                    iCount++;
                    dfSum += dfResistance;
                }
            }

            if (iCount != 0)
            {
                return (dfSum / iCount);
            }

            return 0;
        }

        /// <summary>
        /// Folds each unit's stored Rating into the base status with MoreSevere, so an empty list
        /// gives the base status. Ratings are not recomputed here; UpdateRating must have run
        /// first.
        /// </summary>
        public override EPassFail TestStatus
        {
            get
            {
                EPassFail eResult = base.TestStatus;

                foreach (BatteryResult oUnit in Results)
                {
                    eResult = TestRun.MoreSevere(eResult, oUnit.Rating);
                }

                return eResult;
            }
        }

        /// <summary>
        /// Sums the voltages of units that are not jumpered out and have a reading. For example,
        /// 2.2 V, 2.2 V, a jumpered-out 2.1 V and a missing reading give 4.4 V. An empty list
        /// overwrites DCFloat_volts with 0.
        /// </summary>
        public void RecalcFloatVoltage()
        {
            double dfFloatVoltageSum = 0;

            foreach (BatteryResult oResult in Results)
            {
                if (!oResult.IsJumperedOut && oResult.Voltage != double.MinValue)
                {
                    dfFloatVoltageSum += oResult.Voltage;
                }
            }

            DCFloat_volts = dfFloatVoltageSum;
        }
    }

    /// <summary>
    /// Readings for one battery unit. MinValue marks a value that was not measured.
    /// </summary>
    public class BatteryResult
    {
        [XmlAttribute("unit-number")]
        public int UnitNumber { get; set; }

        [XmlAttribute("voltage")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double Voltage { get; set; }

        [XmlAttribute("specific-gravity")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double SpecificGravity { get; set; }

        [XmlAttribute("specific-gravity-corr")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double CorrectedSpecificGravity { get; set; }

        [XmlAttribute("internal-resistance-micro-ohms")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double InternalResistance_microOhms { get; set; }

        /// <summary>
        /// Temperature compensated
        /// </summary>
        [XmlAttribute("internal-resistance-corr-micro-ohms")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double CorrectedInternalResistance_microOhms { get; set; }

        [XmlAttribute("strap-1-resistance-micro-ohms")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double StrapResistance1_microOhms { get; set; }

        [XmlAttribute("strap-2-resistance-micro-ohms")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double StrapResistance2_microOhms { get; set; }

        [XmlAttribute("is-low-water")]
        public bool IsLowWater { get; set; }

        [XmlAttribute("is-corroded")]
        public bool IsCorroded { get; set; }

        [XmlAttribute("is-jumpered-out")]
        public bool IsJumperedOut { get; set; }

        [XmlAttribute("is-special-tie-strap")]
        public bool IsSpecialStrap { get; set; }

        [XmlAttribute("baseline-internal-resistance")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double BaselineInternalRes_microOhms { get; set; }

        /// <summary>
        /// Set by UpdateRating and combined in ResultInfoStationBattery.TestStatus.
        /// </summary>
        [XmlAttribute("rating")]
        public EPassFail Rating { get; set; }

        //for obsolete strap-res support
        [XmlAttribute("strap-resistance-micro-ohms")]
        [System.ComponentModel.DefaultValue(double.MinValue)]
        public double OBS_StrapResistance_microOhms
        {
            // The getter always returns MinValue, which equals the DefaultValue, so the old
            // attribute is never written. On read, its value goes into strap 1.
            get { return double.MinValue; }
            set { StrapResistance1_microOhms = value; }
        }


        /// <summary>
        /// Model extension: Specific Gravity is 1000x actual value
        /// </summary>
        [XmlIgnore]
        public double SpecificGravity_x1000
        {
            // Rounds to a whole number, e.g. 1.2154 gives 1215. A reading of 0 or MinValue gives
            // MinValue.
            get
            {
                if (SpecificGravity == 0 || SpecificGravity == double.MinValue)
                    return double.MinValue;

                return (int)Math.Round(SpecificGravity * 1000);
            }
            set
            {
                // A zero entry is stored as "not measured" rather than as 0. Otherwise 1215 is
                // stored as 1.215.
                if (value == 0 || value == double.MinValue)
                {
                    SpecificGravity = double.MinValue;
                    return;
                }

                SpecificGravity = value / 1000;
            }
        }

        /// <summary>
        /// Every reading starts at MinValue, so unmeasured values are left out of the XML and
        /// ignored by the averaging and rating code.
        /// </summary>
        public BatteryResult()
        {
            Voltage = double.MinValue;
            SpecificGravity = double.MinValue;
            CorrectedSpecificGravity = double.MinValue;
            InternalResistance_microOhms = double.MinValue;
            CorrectedInternalResistance_microOhms = double.MinValue;
            StrapResistance1_microOhms = double.MinValue;
            StrapResistance2_microOhms = double.MinValue;
            BaselineInternalRes_microOhms = double.MinValue;
        }

        [XmlIgnore]
        public double InternalConductance_Mhos
        {
            get { return ResistanceUnitsConverter.MicroOhmsToMhos(InternalResistance_microOhms); }
            set { InternalResistance_microOhms = ResistanceUnitsConverter.MhosToMicroOhms(value); }
        }

        [XmlIgnore]
        public double Strap1Conductance_Mhos
        {
            get { return ResistanceUnitsConverter.MicroOhmsToMhos(StrapResistance1_microOhms); }
            set { StrapResistance1_microOhms = ResistanceUnitsConverter.MhosToMicroOhms(value); }
        }

        [XmlIgnore]
        public double Strap2Conductance_Mhos
        {
            get { return ResistanceUnitsConverter.MicroOhmsToMhos(StrapResistance2_microOhms); }
            set { StrapResistance2_microOhms = ResistanceUnitsConverter.MhosToMicroOhms(value); }
        }

        [XmlIgnore]
        public double BaselineInternalConductance_Mhos
        {
            get { return ResistanceUnitsConverter.MicroOhmsToMhos(BaselineInternalRes_microOhms); }
            set { BaselineInternalRes_microOhms = ResistanceUnitsConverter.MhosToMicroOhms(value); }
        }

        /// <summary>
        /// An absolute correction, rounded to three decimals. For example, SG 1.210, standard 25
        /// °C, measured 35 °C and a correction of 0.0007 give 1.210 + 10*0.0007 = 1.217. A zero
        /// reading gives 0, and a MinValue input passes through uncorrected.
        /// </summary>
        public void TemperatureCorrectSpecificGravity(ResultInfoStationBattery oResult)
        {
            if (SpecificGravity == 0)
            {
                CorrectedSpecificGravity = 0;
                return;
            }

            double dfValue = ApplyTemperatureCorrection(oResult.StandardTemp_celsius, oResult.SpecificGravityTempCorr, true, oResult.Temperature_celsius, SpecificGravity);
            CorrectedSpecificGravity = Math.Round(dfValue, 3);
        }

        public void TemperatureCorrectConductance(ResultInfoStationBattery oResult)
        {
            // Here an unusable reading produces 0 for the corrected resistance, not MinValue.
            if (InternalConductance_Mhos == 0 || InternalConductance_Mhos == double.MinValue)
            {
                CorrectedInternalResistance_microOhms = 0;
                return;
            }

            // The correction is stored as a percentage and applied as a multiplier. For example,
            // 1000 mhos at 30 °C with a standard of 25 °C and a correction of -1% gives
            // 1000*(1-0.05) = 950. The result is rounded to whole mhos and then stored back in
            // micro-ohms.
            double dfValue = ApplyTemperatureCorrection(oResult.StandardTemp_celsius, oResult.InternalConductanceTempCorr / 100.0, false, oResult.Temperature_celsius, InternalConductance_Mhos);
            CorrectedInternalResistance_microOhms = ResistanceUnitsConverter.MhosToMicroOhms(Math.Round(dfValue));
        }

        /// <summary>
        /// If any input is MinValue, the value is returned uncorrected. The absolute mode adds
        /// variance*correction; the relative mode scales by 1 + variance*correction.
        /// </summary>
        private double ApplyTemperatureCorrection(double dfStandardTemp, double dfCorrection, bool bIsAbsolute, double dfTemperature, double dfValue)
        {
            if (dfStandardTemp != double.MinValue &&
                dfTemperature != double.MinValue &&
                dfCorrection != double.MinValue &&
                dfValue != double.MinValue)
            {
                double dfVariance = dfTemperature - dfStandardTemp;
                if (bIsAbsolute)
                {
                    dfValue += dfVariance * dfCorrection;
                }
                else
                {
                    dfValue *= 1 + (dfVariance * dfCorrection);
                }
            }

            return dfValue;
        }

        /// <summary>
        /// Starts at Pass and keeps the most severe of the voltage, conductance and strap results.
        /// The conductance check uses CorrectedInternalResistance_microOhms, so
        /// TemperatureCorrectConductance must run first for the rating to be current.
        /// </summary>
        public void UpdateRating(StationBatteryTest oTest, ResultInfoStationBattery oBatteryData)
        {
            double dfValue;
            EPassFail eResult = EPassFail.Pass;

            dfValue = this.Voltage;
            // The voltage is judged against the nominal cell voltage from the battery data, not
            // from the test.
            EPassFail eVoltageResult = oTest.VoltageTolerances.Evaluate(dfValue, oBatteryData.NominalCellVoltage);
            eResult = TestRun.MoreSevere(eResult, eVoltageResult);

            dfValue = this.CorrectedInternalResistance_microOhms;
            dfValue = ResistanceUnitsConverter.MicroOhmsToMhos(dfValue);
            double dfBaselineMhos = BaselineInternalConductance_Mhos;
            EPassFail eConductanceResult = oTest.CellConductanceBaselineTolerances.Evaluate(dfValue, dfBaselineMhos);
            
            // 43J2 doesn't have upper limit conductance tolerances.  In order
            // not to break the giant back-in-time of 43T2, we exclude upper-limit cond failures for 43J2 
            if (dfValue < dfBaselineMhos)
            {
                eResult = TestRun.MoreSevere(eResult, eConductanceResult);
            }

            dfValue = this.StrapResistance1_microOhms;

            // A missing strap reading (0 or MinValue) gives only a Warning, and only when straps
            // must be measured. Straps never cause a Fail.
            EPassFail eStrapResult = (oBatteryData.MustMeasureStraps && (dfValue == 0 || dfValue == double.MinValue)) ? EPassFail.Warning : EPassFail.Pass;
            eResult = TestRun.MoreSevere(eResult, eStrapResult);

            // Strap 2 is checked only on double-strap batteries, with the same rule as strap 1.
            if (oBatteryData.HasDoubleStraps)
            {
                dfValue = this.StrapResistance2_microOhms;

                eStrapResult = (oBatteryData.MustMeasureStraps && (dfValue == 0 || dfValue == double.MinValue)) ? EPassFail.Warning : EPassFail.Pass;
                eResult = TestRun.MoreSevere(eResult, eStrapResult);
            }

            Rating = eResult;
        }
    }
}
