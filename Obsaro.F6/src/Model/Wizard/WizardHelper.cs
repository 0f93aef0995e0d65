/*
 * Stateless helpers for the test wizard: they map wizard enums to localized labels, pick the
 * method info for a test, write time-unit conversions as formula text, build time characteristics
 * from elements, fill worksheet entries and relay settings, and propose default pickup settings.
 * The class holds no fields, so its methods can be called in any order and share nothing between
 * calls. Characteristics flow from SetupSingle or SetupCombined into SetupElement, which reads
 * each unit-bearing time property through SetTimeValue. Default settings flow from
 * GetDefaultTargetSetting through GetSetting into one of three default tables, and voltage
 * amplitudes are then scaled by AdjustForVoltOrientation.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using CysaRo;
using Obsaro.Units;

namespace Obsaro.F6.Model.Wizard
{
    public static class WizardHelper
    {
        #region "Public Labels and Methods"

        public const string Suffix_And_Sym_Pickup = "Pickup";
        public const string Suffix_TimeDial = "TimeDial";


        /// <summary>
        /// Joins name, label and nominal quantity label with no separator, so "CT1", "A" and "5A"
        /// give "CT1A5A". A null label adds nothing, since string.Format writes null arguments as
        /// empty. A null info returns an empty string rather than throwing.
        /// </summary>
        public static string GetCTVTLabel(InputConfigInfo oInputConfigInfo, string sNominalQuantityLabel)
        {
            string sRetStr = string.Empty;
            if (oInputConfigInfo != null)
            {
                sRetStr = string.Format("{0}{1}{2}", oInputConfigInfo.Name, oInputConfigInfo.Label, sNominalQuantityLabel);
            }

            return sRetStr;
        }

        /// <summary>
        /// Only VLN, VLL, PU and Percent have labels. Any other value, such as Disabled, falls
        /// through the switch and returns an empty string.
        /// </summary>
        public static string GetVoltageSettingUnits(EWizTestUnitsV eUnitsV)
        {
            string sRetStr = string.Empty;

            switch (eUnitsV)
            {
                case EWizTestUnitsV.VLN:
                    sRetStr = LocalizedStrings.SR.WizSettingUnits_VLN;
                    break;
                case EWizTestUnitsV.VLL:
                    sRetStr = LocalizedStrings.SR.WizSettingUnits_VLL;
                    break;
                case EWizTestUnitsV.PU:
                    sRetStr = LocalizedStrings.SR.WizSettingUnits_PU;
                    break;
                case EWizTestUnitsV.Percent:
                    sRetStr = LocalizedStrings.SR.WizSettingUnits_Percent;
                    break;
            }

            return sRetStr;
        }

        /// <summary>
        /// Pickup reads the element's own PickupInfo. Directional and FunctionalOperation cast the
        /// element to WizOcElement, so any other element type throws InvalidCastException there.
        /// Every remaining method type is handled as a timing test.
        /// </summary>
        public static WizMethodInfoBase GetWizMethodInfo(WizGroupBase oGroup, WizElementBase oElement, EWizMethodType eMethodType, bool bTolerance)
        {
            if (eMethodType == EWizMethodType.Pickup)
            {
                return oElement.PickupInfo;
            }
            else if (eMethodType == EWizMethodType.Directional)
            {
                return ((WizOcElement)oElement).DirectionalInfo;
            }
            else if (eMethodType == EWizMethodType.FunctionalOperation)
            {
                return ((WizOcElement)oElement).FunctionalInfo;
            }

            //it's timing test
            if (oGroup.IsTimeTestsCombined && bTolerance == false)
            {
                return oGroup.CombinedTimedInfo;
            }
            else
            {
                return oElement.TimedInfo;
            }
        }

        /// <summary>
        /// Builds a localized heading for one method part. oTestInfoBase is read only for Pickup,
        /// eDirectionalBoundary only for Directional and eFunctionalDirection only for
        /// FunctionalOperation. A method type outside the four cases returns an empty string.
        /// </summary>
        public static string GetWizMethodPartName(WizGroupBase oGrp, EWizardTest eWizardTest, WizElementTestInfoBase oTestInfoBase, EWizMethodType eMethodType, EWizFunctionalDirection eFunctionalDirection, EWizDirectionalBoundary eDirectionalBoundary)
        {
            string sRetStr = string.Empty;

            switch (eMethodType)
            {
                case EWizMethodType.Timed:
                    sRetStr = oGrp.IsTimeTestsCombined ? LocalizedStrings.SR.Wiz_CombinedCurveTiming : LocalizedStrings.SR.Wiz_Timing;
                    break;

                case EWizMethodType.Pickup:
                    // A ramp drop-off test gets the drop-off label instead of the pickup label.
                    sRetStr = oTestInfoBase.IsRampDropOffTest ? LocalizedStrings.SR.Wiz_DropOff : LocalizedStrings.SR.Wiz_Pickup;
                    break;

                case EWizMethodType.Directional:
                    sRetStr = LocalizedStrings.SR.Wiz_Directional;
                    // Only SSIM adds a boundary suffix, and any boundary other than Lead gets the
                    // lag suffix.
                    if (eWizardTest == EWizardTest.SSIM)
                    {
                        if (eDirectionalBoundary == EWizDirectionalBoundary.Lead)
                        {
                            sRetStr += " " + LocalizedStrings.SR.Wiz_LeadBoundary;
                        }
                        else
                        {
                            sRetStr += " " + LocalizedStrings.SR.Wiz_LagBoundary;
                        }
                    }
                    break;

                case EWizMethodType.FunctionalOperation:
                    sRetStr = LocalizedStrings.SR.Wiz_Functional;
                    // Only Foward and Reverse add a suffix. Any other direction value leaves the
                    // plain functional label.
                    if (eFunctionalDirection == EWizFunctionalDirection.Foward)
                    {
                        sRetStr += " " + LocalizedStrings.SR.Wiz_Forward;
                    }
                    else if (eFunctionalDirection == EWizFunctionalDirection.Reverse)
                    {
                        sRetStr += " " + LocalizedStrings.SR.Wiz_Reverse;
                    }
                    break;
            }

            return sRetStr;
        }




        public static bool IsInverseElementType(WizElementBase oWizElement)
        {
            return oWizElement.ElementType == EWizElementType.InverseTime;
        }

        /// <summary>
        /// A, B and C map to Single, AB, BC and CA to PhaseToPhase, and ABC and ACB both to
        /// ThreePhase. Any other phase value, including future ones, gives None.
        /// </summary>
        public static EWizNegSeqFaultType GetNegSequenceFaultType(EWizFaultPhase eWizFaultPhase)
        {
            switch (eWizFaultPhase)
            {
                case EWizFaultPhase.A:
                case EWizFaultPhase.B:
                case EWizFaultPhase.C:
                    return EWizNegSeqFaultType.Single;
                case EWizFaultPhase.AB:
                case EWizFaultPhase.BC:
                case EWizFaultPhase.CA:
                    return EWizNegSeqFaultType.PhaseToPhase;
                case EWizFaultPhase.ABC:
                case EWizFaultPhase.ACB:
                    return EWizNegSeqFaultType.ThreePhase;
                default:
                    return EWizNegSeqFaultType.None;
            }
        }

        /// <summary>
        /// Takes the symbol the property holds for this element's ID and the property's own
        /// TimeUnits as the source units, then delegates to the string overload.
        /// </summary>
        public static string GetSymbolByTimeUnits(ReferenceTestInfoProperty oProperty, WizElementBase oWizElement, string sFreqSymbol, EDisplayUnitsTime eTargetUnit)
        {
            return GetSymbolByTimeUnits(oProperty.GetSymbol(oWizElement.ElementID), sFreqSymbol, oProperty.TimeUnits, eTargetUnit);
        }

        /// <summary>
        /// Returns formula text, not a number: the symbol is wrapped in the arithmetic that
        /// converts it from the source units to the target units, and sFreqSymbol stands for the
        /// frequency in Hz. For example "T" in cycles to seconds with sFreqSymbol "F" gives "T/F".
        /// A target unit outside seconds, milliseconds and cycles leaves the builder empty and
        /// returns an empty string.
        /// </summary>
        public static string GetSymbolByTimeUnits(string sSymbol, string sFreqSymbol, EDisplayUnitsTime eSrcUnits, EDisplayUnitsTime eTargetUnits)
        {
            StringBuilder oFormula = new StringBuilder();

            switch (eTargetUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    oFormula.Append(GetSymbolInSeconds(sSymbol, sFreqSymbol, eSrcUnits));
                    break;
                case EDisplayUnitsTime.Milliseconds:
                    oFormula.Append(GetSymbolInMilliSeconds(sSymbol, sFreqSymbol, eSrcUnits));
                    break;
                case EDisplayUnitsTime.Cycles:
                    oFormula.Append(GetSymbolInCycles(sSymbol, sFreqSymbol, eSrcUnits));
                    break;
            }

            return oFormula.ToString();
        }

        /// <summary>
        /// Seconds pass unchanged, milliseconds are scaled by 0.001, and cycles are divided by
        /// frequency because one cycle lasts 1/f seconds. A source unit outside the three cases
        /// gives an empty string.
        /// </summary>
        private static string GetSymbolInSeconds(string sSymbol, string sFreqSymbol, EDisplayUnitsTime eSrcUnits)
        {
            StringBuilder oFormula = new StringBuilder();

            switch (eSrcUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    oFormula.Append(sSymbol);
                    break;
                case EDisplayUnitsTime.Milliseconds:
                    oFormula.AppendFormat("{0}*0.001", sSymbol);
                    break;
                case EDisplayUnitsTime.Cycles:
                    oFormula.AppendFormat("{0}/{1}", sSymbol, sFreqSymbol);
                    break;
            }


            return oFormula.ToString();
        }

        /// <summary>
        /// Seconds are scaled by 1000, and cycles become "T*1000/F". For 3 cycles at 60 Hz that
        /// evaluates to 50 ms.
        /// </summary>
        private static string GetSymbolInMilliSeconds(string sSymbol, string sFreqSymbol, EDisplayUnitsTime eSrcUnits)
        {
            StringBuilder oFormula = new StringBuilder();

            switch (eSrcUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    oFormula.AppendFormat("{0}*1000", sSymbol);
                    break;
                case EDisplayUnitsTime.Milliseconds:
                    oFormula.Append(sSymbol);
                    break;
                case EDisplayUnitsTime.Cycles:
                    oFormula.AppendFormat("{0}*1000/{1}", sSymbol, sFreqSymbol);
                    break;
            }


            return oFormula.ToString();
        }
        /// <summary>
        /// Cycles are time multiplied by frequency. Seconds become "T*F" and milliseconds
        /// "T*0.001*F", so 250 ms at 60 Hz evaluates to 15 cycles.
        /// </summary>
        private static string GetSymbolInCycles(string sSymbol, string sFreqSymbol, EDisplayUnitsTime eSrcUnits)
        {
            StringBuilder oFormula = new StringBuilder();

            switch (eSrcUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    oFormula.AppendFormat("{0}*{1}", sSymbol, sFreqSymbol);
                    break;

                case EDisplayUnitsTime.Milliseconds:
                    oFormula.AppendFormat("{0}*0.001*{1}", sSymbol, sFreqSymbol);
                    break;

                case EDisplayUnitsTime.Cycles:
                    oFormula.Append(sSymbol);
                    break;
            }

            return oFormula.ToString();
        }

        /// <summary>
        /// Returns a calculated time value based on input.
        /// </summary>
        /// <param name="dValue">The value to be converted</param>
        /// <param name="sFreqSymbol">the nominal frequency in Hz</param>
        /// <param name="eSrcUnits">The source Symbol units</param>
        /// <param name="eTargetUnits">The resulting time units to convert</param>
        /// <returns>The value, converted to the targeted time units</returns>
        public static string GetValueByTimeUnits(double dValue, string sFreqSymbol, EDisplayUnitsTime eSrcUnits, EDisplayUnitsTime eTargetUnits)
        {
            // Same dispatch as the symbol version, but the first operand is a number written with
            // the invariant culture. The result is still formula text: 250 ms to cycles with "F"
            // gives "250*0.001*F", not a computed 15. An unmatched target unit returns an empty
            // string.
            StringBuilder oFormula = new StringBuilder();

            switch (eTargetUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    oFormula.Append(GetSymbolInSeconds(dValue, sFreqSymbol, eSrcUnits));
                    break;
                case EDisplayUnitsTime.Milliseconds:
                    oFormula.Append(GetSymbolInMilliSeconds(dValue, sFreqSymbol, eSrcUnits));
                    break;
                case EDisplayUnitsTime.Cycles:
                    oFormula.Append(GetSymbolInCycles(dValue, sFreqSymbol, eSrcUnits));
                    break;
            }

            return oFormula.ToString();
        }
        /// <summary>
        /// Returns a calculated time based on input.
        /// </summary>
        /// <param name="dValue">The value to be converted</param>
        /// <param name="sFreqSymbol">The nominal frequency</param>
        /// <param name="eSrcUnits">The units of the value</param>
        /// <returns>A value converted to seconds</returns>
        private static string GetSymbolInSeconds(double dValue, string sFreqSymbol, EDisplayUnitsTime eSrcUnits)
        {
            StringBuilder oFormula = new StringBuilder();

            switch (eSrcUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    // The value is written with the invariant culture, the same as the
                    // AppendFormat branches.
                    oFormula.Append(dValue.ToString(CultureInfo.InvariantCulture));
                    break;
                case EDisplayUnitsTime.Milliseconds:
                    // The invariant culture keeps the decimal separator a period whatever the
                    // current culture. So 0.5 is written "0.5" and not "0,5", which keeps it
                    // consistent with the literal constants such as 0.001 in the same formula.
                    oFormula.AppendFormat(CultureInfo.InvariantCulture, "{0}*0.001", dValue);
                    break;
                case EDisplayUnitsTime.Cycles:
                    oFormula.AppendFormat(CultureInfo.InvariantCulture, "{0}/{1}", dValue, sFreqSymbol);
                    break;
            }


            return oFormula.ToString();
        }

        /// <summary>
        /// Returns a converted value based on the provided value and nominal frequency
        /// </summary>
        /// <param name="dValue">The value to be converted</param>
        /// <param name="sFreqSymbol">The nominal frequency</param>
        /// <param name="eSrcUnits">The units of the value</param>
        /// <returns>A value converted to milliseconds</returns>
        private static string GetSymbolInMilliSeconds(double dValue, string sFreqSymbol, EDisplayUnitsTime eSrcUnits)
        {
            StringBuilder oFormula = new StringBuilder();

            switch (eSrcUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    oFormula.AppendFormat(CultureInfo.InvariantCulture, "{0}*1000", dValue);
                    break;
                case EDisplayUnitsTime.Milliseconds:
                    oFormula.Append(dValue.ToString(CultureInfo.InvariantCulture));
                    break;
                case EDisplayUnitsTime.Cycles:
                    // For example 3 cycles with "F" gives "3*1000/F", and only the numeric operand
                    // goes through culture-invariant formatting.
                    oFormula.AppendFormat(CultureInfo.InvariantCulture, "{0}*1000/{1}", dValue, sFreqSymbol);
                    break;
            }


            return oFormula.ToString();
        }
        /// <summary>
        /// Gets the number of cycles
        /// </summary>
        /// <param name="dValue">The value</param>
        /// <param name="sFreqSymbol">The nominal frequency</param>
        /// <param name="eSrcUnits">The units of the value</param>
        /// <returns>The number of cycles</returns>
        private static string GetSymbolInCycles(double dValue, string sFreqSymbol, EDisplayUnitsTime eSrcUnits)
        {
            StringBuilder oFormula = new StringBuilder();

            switch (eSrcUnits)
            {
                case EDisplayUnitsTime.Seconds:
                    // For example 0.25 seconds with "F" gives "0.25*F", which evaluates to 15
                    // cycles at 60 Hz.
                    oFormula.AppendFormat(CultureInfo.InvariantCulture, "{0}*{1}", dValue, sFreqSymbol);
                    break;

                case EDisplayUnitsTime.Milliseconds:
                    oFormula.AppendFormat(CultureInfo.InvariantCulture, "{0}*0.001*{1}", dValue, sFreqSymbol);
                    break;

                case EDisplayUnitsTime.Cycles:
                    oFormula.Append(dValue.ToString(CultureInfo.InvariantCulture));
                    break;
            }

            return oFormula.ToString();
        }

        /// <summary>
        /// Overcurrent gives amps, and both voltage functions use the phase-to-neutral volts label
        /// whatever the group's voltage units. The frequency functions give hertz, and any other
        /// value gives an empty string.
        /// </summary>
        public static string GetAmplitudeUnit(EWizProtectionFunction eWizProtectionFunction)
        {
            string sRetUnit = string.Empty;

            switch (eWizProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    sRetUnit = LocalizedStrings.SR.WizardUnit_Amps;
                    break;

                case EWizProtectionFunction.Overvoltage:
                case EWizProtectionFunction.Undervoltage:
                    sRetUnit = LocalizedStrings.SR.WizVoltsPhN;										 
                    break;

                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    sRetUnit = LocalizedStrings.SR.WizHertz;
                    break;
            }

            return sRetUnit;
        }


        /// <summary>
        /// Maps raw unit symbols to localized names with exact, case-sensitive matching, so "a" or
        /// "sec" pass through unchanged. The ohm sign and any unlisted symbol are returned as
        /// given.
        /// </summary>
        public static string TranslateToleranceUnits(string sUnit)
        {

            switch (sUnit)
            {
                case "A":
                    return LocalizedStrings.SR.WizardUnit_Amps;

                case "V":
                    return LocalizedStrings.SR.WizardUnit_Volts;

                case "Hz":
                    return LocalizedStrings.SR.WizardUnit_Hertz;

                case "Ω":
                    return sUnit;

                case "s":
                    return LocalizedStrings.SR.WizardUnit_Seconds;

                case "°":
                    return LocalizedStrings.SR.WizardUnit_Degrees;

                default:
                    return sUnit;
            }
        }

        /// <summary>
        /// Builds one TimeFaultSpec with a characteristic for every element of the method's parent
        /// group. All of them go into the under-time list when the method is an under function, and
        /// into the over-time list otherwise. If any element lacks a characteristic, the whole
        /// result is null and the elements already built are discarded. A group with no elements
        /// yields an empty spec.
        /// </summary>
        public static ITimeCharacteristic SetupCombined(WizMethodInfoBase oMethodInfo, double dFreq)
        {
            TimeFaultSpec oTimeFaultSpec = new TimeFaultSpec();

            foreach (WizElementBase element in oMethodInfo.ParentGroup.Elements)
            {
                //one of the elements doesn't have a characteristic specified. return null.
                if (element.HasCharacteristic == false)
                {
                    return null;
                }

                //Create and fill one instance for TimeDualCharacteristicMinimum.
                TimeCharacteristicElement oTimeDualMinEl = SetupElement(element, dFreq);

                //add to the apropriate collection
                var col = oMethodInfo.IsUnder ? oTimeFaultSpec.UnderTimeElements : oTimeFaultSpec.OverTimeElements;

                col.Add(oTimeDualMinEl);
            }

            return oTimeFaultSpec;
        }

        /// <summary>
        /// Single-element counterpart of SetupCombined. It returns null when the parent element has
        /// no characteristic, and otherwise that element's own characteristic built by
        /// SetupElement.
        /// </summary>
        public static ITimeCharacteristic SetupSingle(WizMethodInfoBase oMethodInfo, double dFreq)
        {
            //NO characteristic specified.
            if (oMethodInfo.ParentElement.HasCharacteristic == false)
            {
                return null;
            }
            else //return a TimeCharacteristicElement
            {
                return SetupElement(oMethodInfo.ParentElement, dFreq);
            }
        }

        /// <summary>
        /// Copies the characteristic and time function from the element, takes the pickup from the
        /// element's setting at dFreq, and fixes the characteristic multiplier at 1.0. It then
        /// fills the time fields by element kind. Test info that does not implement
        /// IInverseTimeTestInfo is cast to IDefiniteTimeTestInfo, so one implementing neither
        /// interface throws InvalidCastException.
        /// </summary>
        private static TimeCharacteristicElement SetupElement(WizElementBase oWizElement, double dFreq)
        {
            WizElementTestInfoBase oTestInfo = oWizElement.TestInfo;

            TimeCharacteristicElement oTimeCharElement = new TimeCharacteristicElement();

            oTimeCharElement.Characteristic = oTestInfo.CharacteristicProp.Characteristic;

            oTimeCharElement.UpdateEquation(oWizElement.TimeFunction);

            //figure the setting. convert if necessary (aux voltage/relay volts)
            double dSetting = oWizElement.GetSettingValue(dFreq);

            oTimeCharElement.PickupSetting.CurrentValue = dSetting;

            // Fixed at 1.0 rather than read from the test info, for both inverse and definite
            // elements.
            oTimeCharElement.CharacteristicMultiplier.CurrentValue = 1.0;

            //the time value properties are in the test info and have units.          

            SetTimeValue(oTimeCharElement.AdditionalTime, oTestInfo.AdditionalTime, dFreq);

            if (oTestInfo is IInverseTimeTestInfo)
            {
                //inverse element
                IInverseTimeTestInfo oInverseInfo = (IInverseTimeTestInfo)oTestInfo;

                // The time dial comes from the time-curve multiplier as a plain number with no
                // unit conversion. The minimum and maximum trip times go through SetTimeValue so
                // they land in their holders' stored units.
                oTimeCharElement.TimeDialSetting.CurrentValue = oInverseInfo.TimeCurveMultiplier.Value;

                SetTimeValue(oTimeCharElement.DefiniteMinimumTime, oInverseInfo.DefiniteMinimumTime, dFreq);

                SetTimeValue(oTimeCharElement.MaximumTripTime, oInverseInfo.MaximumTripTime, dFreq);
            }
            else //definite time element
            {
                // The delay is read into TimeDialSetting in that holder's units and then scaled by
                // DTDelayMultiplier, so a 0.5 delay with multiplier 2 leaves 1.0 there.
                // AdditionalTime is written a second time here from the definite-time interface,
                // after the earlier write that every element receives.
                IDefiniteTimeTestInfo oDefiniteTimeInfo = (IDefiniteTimeTestInfo)oTestInfo;

                //By default in definite element, use the TimeDialSetting param as the DTDelay
                SetTimeValue(oTimeCharElement.TimeDialSetting, oDefiniteTimeInfo.DefiniteTimeDelay, dFreq);

                //definite time elements also have a multiplier.
                oTimeCharElement.TimeDialSetting.CurrentValue *= oDefiniteTimeInfo.DTDelayMultiplier.Value;

                //in definite time, the additional time should be used.
                SetTimeValue(oTimeCharElement.AdditionalTime, oDefiniteTimeInfo.AdditionalTime, dFreq);
            }

            return oTimeCharElement;
        }

        /// <summary>
        /// Chooses the units to read the property in. A FormulaHolderTime reports its own
        /// StoredUnits, and any other holder is taken to be in seconds. Those units and dFreq are
        /// passed to the property's GetTimeValue, and the result replaces the holder's current
        /// value.
        /// </summary>
        private static void SetTimeValue(FormulaHolder<double> oHolder, TestInfoPropertyBase oProp, double dFreq)
        {
            //only if internal has units (or pickup setting)
            EDisplayUnitsTime eStoreUnits;
            if (oHolder is FormulaHolderTime)
            {
                eStoreUnits = ((FormulaHolderTime)oHolder).StoredUnits;
            }
            else //pickup parameter or other reference. probably need more work here, since sometimes we might need units.
            {
                eStoreUnits = EDisplayUnitsTime.Seconds;
            }

            oHolder.CurrentValue = oProp.GetTimeValue(eStoreUnits, dFreq);
        }

        /// <summary>
        /// Adds or updates an entry with only the symbol and public flag. Because empty strings are
        /// passed, an existing entry's comment is cleared and its current value set to empty, while
        /// its formula is left as it was.
        /// </summary>
        public static void AddToWorksheet(Worksheet oWorksheet, string sSymbol, bool bPublic)
        {
            AddToWorksheet(oWorksheet, sSymbol, string.Empty, string.Empty, string.Empty, bPublic);
        }

        /// <summary>
        /// The number becomes text through ToString(), which uses the current culture's number
        /// format. The public flag takes the default of true.
        /// </summary>
        public static void AddToWorksheet(Worksheet oWorksheet, string sSymbol, double dCurrentValue, string sFormula, string sComment)
        {
            AddToWorksheet(oWorksheet, sSymbol, dCurrentValue.ToString(), sFormula, sComment);
        }

        /// <summary>
        /// Changes only the Public flag of an existing entry and never creates one. A null
        /// worksheet, a null or empty symbol, or a symbol that is not found all do nothing.
        /// </summary>
        public static void SetWorksheetPublic(Worksheet oWorksheet, string sSymbol, bool bPublic)
        {
            WorksheetEntry oWSEntry = null;

            if (oWorksheet == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(sSymbol) == false)
            {
                oWSEntry = oWorksheet.FindEntry(sSymbol);
            }

            if (oWSEntry != null)
            {
                oWSEntry.Public = bPublic;
            }
        }

        /// <summary>
        /// This method adds a WorksheetEntry to the provided Worksheet
        /// </summary>
        /// <param name="oWorksheet">The Worksheet to add the WorksheetEntry to </param>
        /// <param name="sSymbol">The Symbol of the WorksheetEntry</param>
        /// <param name="bPublic">Whether this should be exported</param>
        public static void AddToWorksheet(Worksheet oWorksheet, string sSymbol, string sCurrentValue, string sFormula, string sComment, bool bPublic = true)
        {
            // Update-or-insert by symbol: an existing entry is changed in place, otherwise a new
            // one is added. A null worksheet returns without doing anything.
            WorksheetEntry oWSEntry = null;

            if (oWorksheet == null)
            {
                return;
            }

            // A null or empty symbol skips the lookup, so every such call appends a fresh entry
            // with that empty symbol.
            if (string.IsNullOrEmpty(sSymbol) == false)
            {
                oWSEntry = oWorksheet.FindEntry(sSymbol);
            }



            // If there is no worksheet entry that already exists add a new one
            if (oWSEntry == null)
            {
                oWSEntry = new WorksheetEntry();

                oWorksheet.Add(oWSEntry);

                oWSEntry.Symbol = sSymbol;
            }

            // If the formula is not null or empty use it. If it is default to showing the current value.
            if (string.IsNullOrEmpty(sFormula) == false)
            {
                // Formula and value are exclusive per call. A non-empty formula sets
                // InvariantFormula and leaves CurrentValue untouched. Otherwise the current value
                // is written and any earlier formula is left in place.
                oWSEntry.InvariantFormula = sFormula;
            }
            else
            {
                oWSEntry.CurrentValue = sCurrentValue;
            }

            // Comment and Public are overwritten on every call, even for an existing entry, so
            // passing an empty comment erases the earlier one.
            oWSEntry.Comment = sComment;

            oWSEntry.Public = bPublic;
        }

        /// <summary>
        /// A null or empty label writes nothing. Otherwise the setting with that label is found or
        /// created under the root of the relay's settings, and its comment and value are both
        /// overwritten.
        /// </summary>
        public static void AddToRelayProtectionSettings(Relay oPsRelay, string sLabel, string sValue, string sComments)
        {
            if (string.IsNullOrEmpty(sLabel))
            {
                return;
            }

            Setting oSetting = oPsRelay.FindOrCreateSetting(oPsRelay.Settings.Root, sLabel, string.Empty, true);

            oSetting.Comment = sComments;

            oSetting.Value = sValue;
        }

        public static bool IsProtectionFunctionVoltage(EWizProtectionFunction eWizProtectionFunction)
        {
            if (eWizProtectionFunction == EWizProtectionFunction.Undervoltage || eWizProtectionFunction == EWizProtectionFunction.Overvoltage)
            {
                return true;
            }

            return false;
        }

        public static bool IsProtectionFunctionCurrent(EWizProtectionFunction eWizProtectionFunction)
        {
            if (eWizProtectionFunction == EWizProtectionFunction.Overcurrent)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for overcurrent and both voltage functions. Frequency functions and any other value
        /// give false.
        /// </summary>
        public static bool IsProtectionFunctionAmplitude(EWizProtectionFunction eWizProtectionFunction)
        {
            if (IsProtectionFunctionCurrent(eWizProtectionFunction) || IsProtectionFunctionVoltage(eWizProtectionFunction))
            {
                return true;
            }

            return false;
        }

        public static bool IsProtectionFunctionFrequency(EWizProtectionFunction eWizProtectionFunction)
        {
            if (eWizProtectionFunction == EWizProtectionFunction.Overfrequency || eWizProtectionFunction == EWizProtectionFunction.Underfrequency)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Localized names exist for the five protection functions only. Any other value returns an
        /// empty string.
        /// </summary>
        public static string GetProtectionFunctionString(EWizProtectionFunction eWizProtectionFunction)
        {
            switch (eWizProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    return LocalizedStrings.SR.EWizProtectionFunction_Overcurrent;

                case EWizProtectionFunction.Overvoltage:
                    return LocalizedStrings.SR.EWizProtectionFunction_Overvoltage;

                case EWizProtectionFunction.Undervoltage:
                    return LocalizedStrings.SR.EWizProtectionFunction_Undervoltage;

                case EWizProtectionFunction.Overfrequency:
                    return LocalizedStrings.SR.EWizProtectionFunction_Overfrequency;

                case EWizProtectionFunction.Underfrequency:
                    return LocalizedStrings.SR.EWizProtectionFunction_Underfrequency;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the property ID of the model's nominal current or nominal voltage, chosen by the
        /// group's value type. Any other value type returns null rather than an empty string.
        /// </summary>
        public static string GetNominalQuantityPropertyId(WizardModel oWizModel, WizGroupBase oGroup)
        {
            switch (oGroup.ValueType)
            {
                case EValueType.Current:
                    return oWizModel.NominalCurrent.PropertyID;
                case EValueType.Voltage:
                    return oWizModel.NominalVoltage.PropertyID;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Proposes an initial pickup. GetSetting turns the group's unit enum into its upper-case
        /// name, and disabled units or an unlisted function give an empty string, which returns
        /// 0.0. "PU" and "PERCENT" use fixed tables. Any other name, such as "VLN", "VLL" or a
        /// current or frequency unit name, uses the amplitude table scaled by the model's nominals.
        /// </summary>
        public static double GetDefaultTargetSetting(WizGroupBase oGrp, EWizElementType eWizElementType, EWizProtectionFunction eWizProtectionFunction, WizardModel oModel)
        {
            double dTargetSetting = 0.0;
            EWizGroup eWizGroup = oGrp.Group;

            string sSetting = GetSetting(oGrp, eWizProtectionFunction);

            if (sSetting == string.Empty)
            {
                return dTargetSetting;
            }

            // The comparison is against enum member names after ToUpper, so EWizTestUnitsV.PU and
            // Percent reach these branches. Renaming those members would send them to the
            // amplitude branch instead.
            if (sSetting == "PU")
            {
                dTargetSetting = GetTargetSettingForPU(eWizGroup, eWizElementType, eWizProtectionFunction);
            }
            else if (sSetting == "PERCENT")
            {
                dTargetSetting = GetTargetSettingForPercent(eWizGroup, eWizElementType, eWizProtectionFunction);
            }
            else
            {
                dTargetSetting = GetTargetSettingForAmplitude(eWizGroup, eWizElementType, eWizProtectionFunction, oModel, sSetting);
            }

            return dTargetSetting;
        }

        /// <summary>
        /// Overcurrent reads ISettings, both voltage functions share VSettings, and both frequency
        /// functions share FSettings. A Disabled unit, or any other protection function, yields an
        /// empty string.
        /// </summary>
        private static string GetSetting(WizGroupBase oGrp, EWizProtectionFunction eWizProtectionFunction)
        {
            string sRetVal = string.Empty;

            switch (eWizProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    sRetVal = oGrp.ISettings == EWizTestUnitsC.Disabled ? string.Empty : oGrp.ISettings.ToString().ToUpper();
                    break;

                case EWizProtectionFunction.Overvoltage:
                case EWizProtectionFunction.Undervoltage:
                    sRetVal = oGrp.VSettings == EWizTestUnitsV.Disabled ? string.Empty : oGrp.VSettings.ToString().ToUpper();
                    break;

                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    sRetVal = oGrp.FSettings == EWizTestUnitsF.Disabled ? string.Empty : oGrp.FSettings.ToString().ToUpper();
                    break;
            }
            return sRetVal;
        }

        /// <summary>
        /// In Phase groups, inverse-time elements sit nearer to 1 pu than other element types; for
        /// example Phase undervoltage gives 0.9 for inverse time and 0.8 otherwise. Non-Phase
        /// groups get 0.1 or 0.2 for current and voltage. The frequency defaults ignore the group,
        /// and any other function gives 0.0.
        /// </summary>
        private static double GetTargetSettingForPU(EWizGroup eWizGroup, EWizElementType eWizElementType, EWizProtectionFunction eWizProtectionFunction)
        {
            double dDetDefault = 0.0;
            switch (eWizProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 1 : 2;
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 0.1 : 0.2;
                    break;

                case EWizProtectionFunction.Overvoltage:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 1.1 : 1.2;
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 0.1 : 0.2;
                    break;

                case EWizProtectionFunction.Undervoltage:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 0.9 : 0.8;
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 0.1 : 0.2;
                    break;

                case EWizProtectionFunction.Overfrequency:
                    dDetDefault = eWizElementType == EWizElementType.InverseTime ? 1.02 : 1.04;
                    break;

                case EWizProtectionFunction.Underfrequency:
                    dDetDefault = eWizElementType == EWizElementType.InverseTime ? 0.98 : 0.96;
                    break;
            }
            return dDetDefault;
        }

        /// <summary>
        /// The per-unit table times 100. For example Phase overvoltage gives 110 for inverse time
        /// and 120 otherwise, and frequency again ignores the group.
        /// </summary>
        private static double GetTargetSettingForPercent(EWizGroup eWizGroup, EWizElementType eWizElementType, EWizProtectionFunction eWizProtectionFunction)
        {
            double dDetDefault = 0.0;
            switch (eWizProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 100 : 200;
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 10 : 20;
                    break;

                case EWizProtectionFunction.Overvoltage:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 110 : 120;
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 10 : 20;
                    break;

                case EWizProtectionFunction.Undervoltage:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 90 : 80;
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? 10 : 20;
                    break;

                case EWizProtectionFunction.Overfrequency:
                    dDetDefault = eWizElementType == EWizElementType.InverseTime ? 102 : 104;
                    break;

                case EWizProtectionFunction.Underfrequency:
                    dDetDefault = eWizElementType == EWizElementType.InverseTime ? 98 : 96;
                    break;
            }
            return dDetDefault;
        }

        /// <summary>
        /// Multiplies the model's nominal current or voltage by the same factors as the per-unit
        /// table. Frequency defaults are offsets in Hz from nominal: ±1 for inverse time and ±2
        /// otherwise, so a 60 Hz overfrequency definite element gives 62. Only the voltage results
        /// are then adjusted for orientation.
        /// </summary>
        private static double GetTargetSettingForAmplitude(EWizGroup eWizGroup, EWizElementType eWizElementType, EWizProtectionFunction eWizProtectionFunction, WizardModel oModel, string sSetting)
        {
            double dDetDefault = 0.0;
            switch (eWizProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? oModel.NominalCurrent.Value : (2 * oModel.NominalCurrent.Value);
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? (0.1 * oModel.NominalCurrent.Value) : (0.2 * oModel.NominalCurrent.Value);
                    break;

                case EWizProtectionFunction.Overvoltage:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? (1.1 * oModel.NominalVoltage.Value) : (1.2 * oModel.NominalVoltage.Value);
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? (0.1 * oModel.NominalVoltage.Value) : (0.2 * oModel.NominalVoltage.Value);
                    // Example: a Phase definite overvoltage element with a 120 V line-line model
                    // and a "VLN" setting gives 1.2 × 120 = 144, and dividing by √3 gives about
                    // 83.14.
                    dDetDefault = AdjustForVoltOrientation(oModel, sSetting, dDetDefault);                    
                    break;

                case EWizProtectionFunction.Undervoltage:
                    if (eWizGroup == EWizGroup.Phase)
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? (0.9 * oModel.NominalVoltage.Value) : (0.8 * oModel.NominalVoltage.Value);
                    else
                        dDetDefault = eWizElementType == EWizElementType.InverseTime ? (0.1 * oModel.NominalVoltage.Value) : (0.2 * oModel.NominalVoltage.Value);
                    dDetDefault = AdjustForVoltOrientation(oModel, sSetting, dDetDefault);
                    break;

                case EWizProtectionFunction.Overfrequency:
                    dDetDefault = eWizElementType == EWizElementType.InverseTime ? oModel.NominalFrequency.Value + 1.0 : oModel.NominalFrequency.Value + 2.0;
                    break;

                case EWizProtectionFunction.Underfrequency:
                    dDetDefault = eWizElementType == EWizElementType.InverseTime ? oModel.NominalFrequency.Value - 1.0 : oModel.NominalFrequency.Value - 2.0;
                    break;

            }

            return dDetDefault;
        }

        /// <summary>
        /// Converts only when the setting's orientation differs from the model's. A LineLine model
        /// with a "VLN" setting divides by √3, and a LineNeutral model with a "VLL" setting
        /// multiplies by it. Every other pairing returns the value unchanged.
        /// </summary>
        private static double AdjustForVoltOrientation(WizardModel oModel, string sSetting, double dValue)
        {
            //This test is Phase Volts and model is LL
            if (oModel.VoltageOrientation == EVoltOrientation.LineLine && sSetting == "VLN")
            {
                dValue /= System.Math.Sqrt(3);
            }

            //This test is Line Volts and Model is LN
            else if (oModel.VoltageOrientation == EVoltOrientation.LineNeutral && sSetting == "VLL")
            {
                dValue *= System.Math.Sqrt(3);
            }

            return dValue;
        }

        /// <summary>
        /// For a frequency element's test info held as its base type.
        /// </summary>
        public static void SetTestQuantitiesForFrequencyElement(WizardModel oModel, WizElementTestInfoBase oTestInfo)
        {
            // Throws InvalidCastException when the test info is not a
            // WizFrequencyElementTestInfoBase.
            SetTestQuantitiesForFrequencyElement(oModel, (WizFrequencyElementTestInfoBase)oTestInfo);
        }

        /// <summary>
        /// Overwrites the test voltage and current with the model's nominal values, whatever the
        /// test info held before.
        /// </summary>
        public static void SetTestQuantitiesForFrequencyElement(WizardModel oModel, WizFrequencyElementTestInfoBase oFrequencyElementTestInfoBase)
        {
            oFrequencyElementTestInfoBase.TestVoltage.Value = oModel.NominalVoltage.Value;
            oFrequencyElementTestInfoBase.TestCurrent.Value = oModel.NominalCurrent.Value;
        }
        
        #endregion

        #region "Wizard to Protest conversion"
        /// <summary>
        /// Converts a Wizard test to the Protest GR test specified by enum<see cref="EProtestGRT"/>
        /// </summary>
        /// <param name="eWizRawTest">The wizard test to convert.</param>
        public static EProtestGRT ConvertWizardTest(EWizardTest eWizRawTest)
        {
            // Maps one-to-one by member name. Any wizard test not listed, such as SSIM, maps to
            // NONE, the same as NONE itself.
            switch (eWizRawTest)
            {
                case EWizardTest.NONE:
                    return EProtestGRT.NONE;
                case EWizardTest.BSRHOI:
                    return EProtestGRT.BSRHOI;
                case EWizardTest.BSRHOV:
                    return EProtestGRT.BSRHOV;
                case EWizardTest.CREEPI:
                    return EProtestGRT.CREEPI;
                case EWizardTest.CREEPV:
                    return EProtestGRT.CREEPV;
                case EWizardTest.CREEPF:
                    return EProtestGRT.CREEPF;
                case EWizardTest.FRRMPT:
                    return EProtestGRT.FRRMPT;
                case EWizardTest.INDPUI:
                    return EProtestGRT.INDPUI;
                case EWizardTest.INDPUV:
                    return EProtestGRT.INDPUV;
                case EWizardTest.LRAMPI:
                    return EProtestGRT.LRAMPI;
                case EWizardTest.LRAMPV:
                    return EProtestGRT.LRAMPV;
                case EWizardTest.LRAMPF:
                    return EProtestGRT.LRAMPF;
                case EWizardTest.MAXTAI:
                    return EProtestGRT.MAXTAI;                
                case EWizardTest.PRAMPI:
                    return EProtestGRT.PRAMPI;
                case EWizardTest.PRAMPV:
                    return EProtestGRT.PRAMPV;
                case EWizardTest.TIMEF:
                    return EProtestGRT.TIMEF;
                case EWizardTest.TIMEI:
                    return EProtestGRT.TIMEI;
                case EWizardTest.TIMEV:
                    return EProtestGRT.TIMEV;
                case EWizardTest.TOCPLT:
                    return EProtestGRT.TOCPLT;
                case EWizardTest.TOVPLT:
                    return EProtestGRT.TOVPLT;
                case EWizardTest.TFRPLT:
                    return EProtestGRT.TFRPLT;
                default:
                    return EProtestGRT.NONE;
            }
        }

        /// <summary>
        /// True when the group's source configuration takes no current (a voltage-only group).
        /// </summary>
        public static bool IsCTNotInGroup(WizGroupBase oGroup)
        {
            // Checks the source configuration's enum name for a capital "I" with a case-sensitive
            // Contains. For a group type that GetSourceConfigName does not recognize the name is
            // empty, so both this method and IsVTNotInGroup return true.
            return !GetSourceConfigName(oGroup).Contains("I");
        }

        /// <summary>
        /// True when the group's source configuration takes no voltage (a current-only group).
        /// </summary>
        public static bool IsVTNotInGroup(WizGroupBase oGroup)
        {
            // Same check for a capital "V". It depends on the enum member names of each
            // SourceConfig type, so renaming those members changes the result.
            return !GetSourceConfigName(oGroup).Contains("V");
        }

        /// <summary>
        /// Reads SourceConfig from four group types, tested in this order. Each is-test also
        /// matches derived types, so a class deriving from an earlier type takes that branch. Any
        /// other group returns an empty string.
        /// </summary>
        private static string GetSourceConfigName(WizGroupBase oGroup)
        {
            if (oGroup is WizOcGroup)
                return ((WizOcGroup)oGroup).SourceConfig.ToString();
            if (oGroup is WizFrequencyGroupBase)
                return ((WizFrequencyGroupBase)oGroup).SourceConfig.ToString();
            if (oGroup is WizOvGroup)
                return ((WizOvGroup)oGroup).SourceConfig.ToString();
            if (oGroup is WizUvGroup)
                return ((WizUvGroup)oGroup).SourceConfig.ToString();
            return string.Empty;
        }

        #endregion
    }

}
