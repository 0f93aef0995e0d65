/*
 * Defines the station battery test step, with five tolerance sets (voltage, specific gravity,
 * strap resistance, cell conductance baseline and average), a standard questionnaire, and
 * baselines computed from earlier runs. The parameterless constructor sets the tolerance defaults,
 * and the bool constructor can also build the questionnaire. PostProcessDeserialization adds three
 * float items to plans made by older generators. Tolerance setters pass new objects to
 * FormulaContextSupport together with the context kept by SetContext, which is null until that
 * override runs. RecalcBaselines sets the run's baseline strap resistance and, for each cell
 * measurement, a baseline conductance taken from GetInternalConductanceHistory or from the run's
 * own average.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using Obsaro.Util;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    public class StationBatteryTest : DataEntryStep
    {
        /// <summary>
        /// These initial subtypes are what the constructor's casts rely on, although
        /// deserialization may replace any of them with the absolute, percent or min/max form named
        /// by the XML element.
        /// </summary>
        private Tolerances m_oVoltageTolerances = new TolerancesMinMax(false);
        private Tolerances m_oSpecificGravityTolerances = new TolerancesMinMax(false);
        private Tolerances m_oStrapResistanceTolerances = new TolerancesPercent();
        private Tolerances m_oCellConductanceBaselineTolerances = new TolerancesPercent();
        private Tolerances m_oCellConductanceAverageTolerances = new TolerancesPercent();

        /// <summary>
        /// Null until SetContext runs; every tolerance setter passes this value on.
        /// </summary>
        protected FormulaContext m_oContext;

        /// <summary>
        /// Defaults: cell voltage 2.13 to 2.35 and specific gravity 1.2 to 1.235 as min/max limits;
        /// strap resistance -100%/+40% and both conductance sets ±15% as percent limits.
        /// </summary>
        public StationBatteryTest()
        {
            // Set here to match DefaultValue(true): XmlSerializer leaves the attribute out when
            // the value is true, so a loaded step without the attribute must already hold true.
            DisplayStrapMeasAsResistance = true;
            ((TolerancesMinMax)VoltageTolerances).Minus.CurrentValue = 2.13;
            ((TolerancesMinMax)VoltageTolerances).Plus.CurrentValue = 2.35;
            ((TolerancesMinMax)SpecificGravityTolerances).Minus.CurrentValue = 1.2;
            ((TolerancesMinMax)SpecificGravityTolerances).Plus.CurrentValue = 1.235;
            ((TolerancesPercent)StrapResistanceTolerances).Minus.CurrentValue = 100;
            ((TolerancesPercent)StrapResistanceTolerances).Plus.CurrentValue = 40;
            ((TolerancesPercent)CellConductanceBaselineTolerances).Minus.CurrentValue = 15;
            ((TolerancesPercent)CellConductanceBaselineTolerances).Plus.CurrentValue = 15;
            ((TolerancesPercent)CellConductanceAverageTolerances).Minus.CurrentValue = 15;
            ((TolerancesPercent)CellConductanceAverageTolerances).Plus.CurrentValue = 15;
        }

        /// <summary>
        /// A StationBatteryTest created with the standard data
        /// entry items.
        /// </summary>
        public StationBatteryTest(bool bIncludeStandardDataItems)
            : this()
        {
            // MakeStandardDataEntryItems also switches the step's own RatingPrompt to Auto.
            if (bIncludeStandardDataItems)
                MakeStandardDataEntryItems();
        }

        [XmlAttribute("display-cell-measurements-as-resistance")]
        [DefaultValue(false)]
        public bool DisplayCellMeasAsResistance { get; set; }

        [XmlAttribute("display-strap-measurements-as-resistance")]
        [DefaultValue(true)]
        public bool DisplayStrapMeasAsResistance { get; set; }

        /// <summary>
        /// The element name records which Tolerances subtype is stored; for example,
        /// &lt;voltage-tolerances-percent&gt; deserializes as TolerancesPercent.
        /// </summary>
        [XmlElement("voltage-tolerances-absolute", typeof(TolerancesAbsolute))]
        [XmlElement("voltage-tolerances-percent", typeof(TolerancesPercent))]
        [XmlElement("voltage-tolerances-minmax", typeof(TolerancesMinMax))]
        public Tolerances VoltageTolerances
        {
            get
            {
                return m_oVoltageTolerances;
            }
            set
            {
                // Passes m_oContext, which is null if SetContext has not run yet.
                FormulaContextSupport.UpdateProperty(ref m_oVoltageTolerances, value, m_oContext);
            }
        }

        [XmlElement("specific-gravity-tolerances-absolute", typeof(TolerancesAbsolute))]
        [XmlElement("specific-gravity-tolerances-percent", typeof(TolerancesPercent))]
        [XmlElement("specific-gravity-tolerances-minmax", typeof(TolerancesMinMax))]
        public Tolerances SpecificGravityTolerances
        {
            get
            {
                return m_oSpecificGravityTolerances;
            }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oSpecificGravityTolerances, value, m_oContext);
            }
        }

        [XmlElement("strap-resistance-tolerances-absolute", typeof(TolerancesAbsolute))]
        [XmlElement("strap-resistance-tolerances-percent", typeof(TolerancesPercent))]
        [XmlElement("strap-resistance-tolerances-minmax", typeof(TolerancesMinMax))]
        public Tolerances StrapResistanceTolerances
        {
            get
            {
                return m_oStrapResistanceTolerances;
            }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oStrapResistanceTolerances, value, m_oContext);
            }
        }

        [XmlElement("cell-conductance-baseline-tolerances-absolute", typeof(TolerancesAbsolute))]
        [XmlElement("cell-conductance-baseline-tolerances-percent", typeof(TolerancesPercent))]
        [XmlElement("cell-conductance-baseline-tolerances-minmax", typeof(TolerancesMinMax))]
        public Tolerances CellConductanceBaselineTolerances
        {
            get
            {
                return m_oCellConductanceBaselineTolerances;
            }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oCellConductanceBaselineTolerances, value, m_oContext);
            }
        }

        [XmlElement("cell-conductance-average-tolerances-absolute", typeof(TolerancesAbsolute))]
        [XmlElement("cell-conductance-average-tolerances-percent", typeof(TolerancesPercent))]
        [XmlElement("cell-conductance-average-tolerances-minmax", typeof(TolerancesMinMax))]
        public Tolerances CellConductanceAverageTolerances
        {
            get
            {
                return m_oCellConductanceAverageTolerances;
            }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oCellConductanceAverageTolerances, value, m_oContext);
            }
        }

        #region Overrides

        public override EPSTestStepType TestType { get { return EPSTestStepType.StationBatteryTest; } }

        [XmlIgnore]
        public override bool NeedsInstrument
        {
            get { return false; }
        }

        [XmlIgnore]
        public override bool NeedsSourceConfig
        {
            get { return false; }
        }

        protected override ResultInfoDataEntryStep AllocatePrimaryResult(Relay oRelay)
        {
            // The primary result pairs this step with the relay's StationBattery data.
            return new ResultInfoStationBattery(this, oRelay.StationBattery);
        }

        protected override void SetContext(FormulaContext oContext)
        {
            // The base context is set first, then stored and given to the five tolerance objects
            // held now; objects assigned later get it through their setters.
            base.SetContext(oContext);
            m_oContext = oContext;
            FormulaContextSupport.SetContexts(
                oContext,
                m_oVoltageTolerances,
                m_oSpecificGravityTolerances,
                m_oStrapResistanceTolerances,
                m_oCellConductanceBaselineTolerances,
                m_oCellConductanceAverageTolerances);
        }

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            // Only steps loaded under a ProtectionSuiteTestPlan are checked; when that plan's
            // GeneratedBy version is older than 4.0.2.0000, the three float items are inserted at
            // positions 1 to 3.
            if (oParent is ProtectionSuiteTestPlan)
            {
                if (VersionOlderThan(((ProtectionSuiteTestPlan)oParent).GeneratedBy, "4.0.2.0000"))
                    MakeStandardDataEntryItems_Addon1();
            }
        }
        #endregion Overrides

        #region Baseline Cell History

        /// <summary>
        /// Collects up to icMaxHistories conductance values, in mhos, for one cell measurement from
        /// TestRunHistory. It walks from the last index back and stops at oCurrentRun, so only runs
        /// stored after the current one are read; if oCurrentRun is not in the list, the whole list
        /// is walked. It skips runs stamped before the jar's last replacement date, results
        /// excluded from the baseline, results with too few measurements, and values of 0 or
        /// double.MinValue.
        /// </summary>
        private List<double> GetInternalConductanceHistory(int ixMeasurement, int icMaxHistories, StationBatteryInfo oInfo, TestRun oCurrentRun, TestRun oNextRun)
            // visits runs in reverse order to fill the array in with 
            //  the most recent histories
        {
            List<double> aConductances = new List<double>();
           
            // The jar number, the current run's in-service date and the next run's time together
            // select the replacement date that opens the window.
            int ixJar = oInfo.JarNumber(ixMeasurement);
            // When there is no next run, DateTime.MaxValue leaves the window open-ended.
            DateTime dtNextRun = oNextRun == null ? DateTime.MaxValue : oNextRun.TimeStamp_utc;
            // get the most recent in-service date
            DateTime dtStart = oInfo.DateJarLastReplaced(((ResultInfoStationBattery)oCurrentRun.TestPointResults[0].PrimaryResult).InServiceDate, dtNextRun, ixJar);
            for (int ii = TestRunHistory.Count - 1; ii >= 0; ii--)
            {
                TestRun tr = TestRunHistory[ii];
                if (tr == oCurrentRun)
                    break;
                // Checked before each run is read, so the list never grows past icMaxHistories.
                if (aConductances.Count >= icMaxHistories)
                    break;

                if (tr.TimeStamp_utc >= dtStart)
                {
                    ResultInfoStationBattery oResult = (ResultInfoStationBattery)tr.TestPointResults[0].PrimaryResult;
                    // The index check skips runs that recorded fewer cells; for example, index 23
                    // is skipped in a run with 20 results.
                    if ((!oResult.ExcludeFromBaseline) && (ixMeasurement < oResult.Results.Count))
                    {   double dblMhos = ResistanceUnitsConverter.MicroOhmsToMhos(oResult.Results[ixMeasurement].CorrectedInternalResistance_microOhms);
                        // Conversions that yield 0 or double.MinValue are treated as no reading
                        // and left out.
                        if (dblMhos != 0 && dblMhos != double.MinValue)
                            aConductances.Add(dblMhos);
                    }
                }
            }

            return aConductances;
        }


        public void RecalcBaselines(StationBatteryInfo oInfo, TestRun oRun, TestRun oNextRun)
            // Compute the baseline strap resistances and conductances from this 
            //  test point's history of measurements.
        {
            // The run's first test point must carry a ResultInfoStationBattery primary result, or
            // this cast throws.
            ResultInfoStationBattery oResult = (ResultInfoStationBattery)oRun.TestPointResults[0].PrimaryResult;
            // The strap baseline is this run's own average strap resistance; no history is used
            // for it.
            oResult.BaselineStrapRes_microOhms = oResult.AverageStrapRes_microOhms();
            
            // One run-wide average, computed once, serves as the fallback for every cell.
            double dblCondAverage_Mhos = oResult.AverageInternalConductance_Mhos();  // for generating baselines
            for (int ixMeas = 0; ixMeas < oResult.Results.Count; ixMeas++)
            {   double dblCondBase_Mhos;
                // At most 3 values come back, so the mean below covers the first 3 qualifying runs
                // found from the end of the history.
                List<double> arCondPrevious = GetInternalConductanceHistory(ixMeas, 3, oInfo, oRun, oNextRun);
                
                // For example, a history of 5000, 5100 and 4900 mhos gives a baseline of 5000;
                // with only two values, the cell gets the run-wide average instead.
                if (arCondPrevious.Count < 3)  // don't do baselines until there are at least 3 historic values
                    dblCondBase_Mhos = dblCondAverage_Mhos;
                else
                    dblCondBase_Mhos = arCondPrevious.Average();

                oResult.Results[ixMeas].BaselineInternalConductance_Mhos = dblCondBase_Mhos;
            }
        }
        #endregion Baseline Cell History

        /// <summary>
        /// Builds the default questionnaire. Float Amps is added first so the add-on can insert at
        /// index 1, giving the order Float Amps, Float Voltage, Validate Float Current, Enter Float
        /// Current, Overall Voltage After, and then the remaining items as appended. The Auto-rated
        /// items are Unequal Voltages (expects No), Jar Lid Condition (Good), Alarm #1 and #2 (Yes
        /// or N/A), Electrician Rating (Pass) and Validate Float Current (Pass or N/A).
        /// </summary>
        private void MakeStandardDataEntryItems()
        {
            DataEntryItem oItem = new DataEntryItem();
            oItem.Label = "Float Amps";
            oItem.Text = "Enter the charger float current. Please verify that the reading is correct.";
            oItem.DataType = EDataEntryData.Double;
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);
            
            // Must come after the first AddItem, because the add-on returns at once on an empty
            // list.
            MakeStandardDataEntryItems_Addon1();

            oItem = new DataEntryItem();
            oItem.Label = "Overall Voltage After";
            oItem.Text = "Enter the voltage you left the site at.";
            oItem.DataType = EDataEntryData.Double;
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Photos";
            oItem.Text = "Verify the current photos are in the database!";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Yes,No";
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "H2O Added";
            oItem.Text = "Did you add water?  For sealed batteries, enter N/A";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Yes,No,N/A";
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Plate Condition";
            oItem.Text = "Enter the overall condition of the plates. For individual cells, select 'See Notes' and make your comments in the Electrician's Notes area.  For sealed batteries, enter N/A";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Good,N/A,See Notes";
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Unequal Gravities";
            oItem.Text = "Status of Specific Gravity. Are the gravities very uneven? For individual anamolies select 'See Notes' and make your comments in the Electrician's Notes area.  For sealed batteries, enter N/A";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Yes,No,N/A,See Notes";
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Unequal Voltages";
            oItem.Text = "Are the voltages very uneven?";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Yes,No,See Notes";
            // A single expected value, compared trimmed and ignoring case.
            oItem.ExpectedString = "No";
            oItem.RatingPrompt = EDataEntryRatingPrompt.Auto;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Jar Lid Condition";
            oItem.Text = "Describe the Jars' lid condition";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Good,Cracked,Discolored,Leaking,See Notes";
            oItem.ExpectedString = "Good";
            oItem.RatingPrompt = EDataEntryRatingPrompt.Auto;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Rack Condition";
            oItem.Text = "Rack Condition?";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Good,Corroded,Needs To Be Replaced,See Notes";
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Vent Caps";
            oItem.Text = "Enter either Good, or how many caps were glued or replaced.  For sealed batteries, enter N/A";
            oItem.DataType = EDataEntryData.List;
            oItem.Choices = "Good,N/A";
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Jar Clean or Washed";
            oItem.Text = "Were the jars clean or did you wash them?";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Clean,Washed";
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Connectors Torqued";
            oItem.Text = "Did you retorque the Connections?";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Yes,No";
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Alarm #1";
            oItem.Text = "Was the local alarm tested and working?";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Yes,No,N/A";
            // A comma list, so either Yes or N/A passes.
            oItem.ExpectedString = "Yes,N/A";
            oItem.RatingPrompt = EDataEntryRatingPrompt.Auto;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Alarm #2";
            oItem.Text = "Did the Alarm Go To Switching Center?";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Yes,No,N/A";
            oItem.ExpectedString = "Yes,N/A";
            oItem.RatingPrompt = EDataEntryRatingPrompt.Auto;
            AddItem(oItem);

            oItem = new DataEntryItem();
            oItem.Label = "Alarm #3";
            oItem.Text = "Low voltage DC alarm verified?";
            oItem.DataType = EDataEntryData.Text;
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
            AddItem(oItem);

             oItem = new DataEntryItem();
            oItem.Label = "Electrician Rating";
            oItem.Text = "Electrician overall pass/fail rating";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Pass,Fail";
            oItem.ExpectedString = "Pass";
            oItem.RatingPrompt = EDataEntryRatingPrompt.Auto;
            AddItem(oItem);

            // Step-level Auto makes StepTestBase.EvaluatePassFail combine the item ratings into
            // the step's result.
            RatingPrompt = EDataEntryRatingPrompt.Auto;
        }


        private void MakeStandardDataEntryItems_Addon1()
        {
            // Insertion starts at index 1, after an existing first item, so an empty questionnaire
            // is left as it is; on an older plan the new items go after whichever item is first.
            if (Items.Count == 0)
                return;

            // Each insert pushes later items down, so indices 1, 2 and 3 place the three new items
            // one after another.
            DataEntryItem oItem = InsertNewItemAt(1);
            oItem.Label = "Float Voltage";
            oItem.Text = "Enter the charger float voltage (if applicable)";
            oItem.DataType = EDataEntryData.Double;
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;

            oItem = InsertNewItemAt(2);
            oItem.Label = "Validate Float Current";
            oItem.Text = "Confirm the float current is within correct limits (If applicable, amperage must be between 0.0 A - 1.0 A.)";
            oItem.DataType = EDataEntryData.ExclusiveList;
            oItem.Choices = "Pass,Fail,N/A";
            oItem.ExpectedString = "Pass,N/A";
            oItem.RatingPrompt = EDataEntryRatingPrompt.Auto;

            oItem = InsertNewItemAt(3);
            oItem.Label = "Enter Float Current";
            oItem.Text = "Enter battery float current. (If applicable, amperage must be between 0.0 A - 1.0 A.)";
            oItem.DataType = EDataEntryData.Double;
            oItem.RatingPrompt = EDataEntryRatingPrompt.None;
        }
    }
}
