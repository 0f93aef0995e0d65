using System;
using System.Collections.Generic;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Helpers shared by the F6Test database readers.
    /// </summary>
    public static class F6tHelper
    {
        /// <summary>
        /// F6Test keeps some dates as text; empty or unreadable text gives DateTime.MinValue, the
        /// value the row readers use for a missing date.
        /// </summary>
        public static DateTime ConvertStringDateTimeToDateTime(string sDateTime)
        {
            DateTime dt;
            if (String.IsNullOrEmpty(sDateTime) || !DateTime.TryParse(sDateTime, out dt))
            {
                return DateTime.MinValue;
            }
            return dt;
        }

        /// <summary>
        /// Whether a row of numberOfItemsInRow columns has the column at index ixColumn; older
        /// schema versions have fewer columns.
        /// </summary>
        public static bool HasRow(int numberOfItemsInRow, int ixColumn)
        {
            return ixColumn < numberOfItemsInRow;
        }

        /// <summary>
        /// F6Test time-unit code: 0 seconds, 1 cycles, anything else milliseconds.
        /// </summary>
        public static EDisplayUnitsTime GetTimeUnitInEnum(byte timeUnit)
        {
            switch (timeUnit)
            {
                case 0:
                    return EDisplayUnitsTime.Seconds;
                case 1:
                    return EDisplayUnitsTime.Cycles;
                default:
                    return EDisplayUnitsTime.Milliseconds;
            }
        }

        /// <summary>
        /// The units text of an F6Test time-unit code.
        /// </summary>
        public static string GetTimeUnit(byte timeUnit)
        {
            switch (GetTimeUnitInEnum(timeUnit))
            {
                case EDisplayUnitsTime.Seconds:
                    return "s";
                case EDisplayUnitsTime.Cycles:
                    return "cyc";
                default:
                    return "ms";
            }
        }

        /// <summary>
        /// A primary value divided by the ratio; a ratio of zero or less leaves the value as it is.
        /// </summary>
        public static double ConvertValueToSecondary(double value, double ratio)
        {
            return ratio > 0 ? value / ratio : value;
        }

        /// <summary>
        /// The stored evaluation text ("Pass", "Fail", "Op", "NoOp", "Src", or the code digits) as
        /// a verdict.
        /// </summary>
        public static EPassFail GetEvalValue(string eval)
        {
            switch ((eval ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "PASS":
                case "1":
                    return EPassFail.Pass;
                case "FAIL":
                case "0":
                    return EPassFail.Fail;
                case "OP":
                case "NOOP":
                case "2":
                case "3":
                    return EPassFail.Warning;
                case "SRC":
                case "4":
                    return EPassFail.DidNotComplete;
                default:
                    return EPassFail.NotTested;
            }
        }

        /// <summary>
        /// An expected value with its tolerances; time values are given in eTimeUnit. Percent
        /// tolerances stay percent, any other error type gives absolute tolerances.
        /// </summary>
        public static ExpectedValue GetExpectedValue(double expected, double plusTolerance, double minusTolerance, ETolerance errorType, bool bIsTime,
            EResultExpected resultExpected, EDisplayUnitsTime eTimeUnit, double baseFrequency, string expectedFormula, string plusToleranceFormula, string minusToleranceFormula)
        {
            ExpectedValue oExpected = new ExpectedValue(bIsTime);
            oExpected.Operation = resultExpected;
            SetValue(oExpected.Value, expected, bIsTime, eTimeUnit, baseFrequency);
            SetFormula(oExpected.Value, expectedFormula);
            if (errorType == ETolerance.Percent)
            {
                TolerancesPercent oPercent = new TolerancesPercent();
                oPercent.Plus.CurrentValue = plusTolerance;
                oPercent.Minus.CurrentValue = minusTolerance;
                SetFormula(oPercent.Plus, plusToleranceFormula);
                SetFormula(oPercent.Minus, minusToleranceFormula);
                oExpected.Tolerance = oPercent;
            }
            else
            {
                TolerancesAbsolute oAbsolute = new TolerancesAbsolute(bIsTime);
                SetValue(oAbsolute.Plus, plusTolerance, bIsTime, eTimeUnit, baseFrequency);
                SetValue(oAbsolute.Minus, minusTolerance, bIsTime, eTimeUnit, baseFrequency);
                SetFormula(oAbsolute.Plus, plusToleranceFormula);
                SetFormula(oAbsolute.Minus, minusToleranceFormula);
                oExpected.Tolerance = oAbsolute;
            }
            return oExpected;
        }

        /// <summary>
        /// The measured value in the stored units; a result that did not operate keeps its raw
        /// value.
        /// </summary>
        public static double GetActualValue(EResultOperation resultOperation, double actual, EDisplayUnitsTime eTimeUnit, double baseFrequency)
        {
            if (resultOperation != EResultOperation.Operation)
            {
                return actual;
            }
            return ToSeconds(actual, eTimeUnit, baseFrequency);
        }

        /// <summary>
        /// The error of a result: percent errors as read, time errors in seconds.
        /// </summary>
        public static double GetErrorValue(EResultOperation resultOperation, double error, ETolerance errorType, EDisplayUnitsTime eTimeUnit, double baseFrequency)
        {
            if (resultOperation != EResultOperation.Operation || errorType == ETolerance.Percent)
            {
                return error;
            }
            return ToSeconds(error, eTimeUnit, baseFrequency);
        }

        /// <summary>
        /// The instrument of the test definition on the run.
        /// </summary>
        public static void WriteIntrumentInfo(TestRun oTestRun, F6tTestDefinitionData oTestDefinition)
        {
            if (oTestRun == null || oTestDefinition == null)
            {
                return;
            }
            oTestRun.InstrumentInfo.ModelType = oTestDefinition.F6ModelNo;
            oTestRun.InstrumentInfo.FirmwareBuild = oTestDefinition.F6FirmwareVer;
            oTestRun.InstrumentInfo.CpuID = oTestDefinition.F6CPUID;
            oTestRun.InstrumentInfo.InstrumentOptions = oTestDefinition.F6Options;
            oTestRun.InstrumentInfo.Operator = oTestDefinition.TestedBY;
        }

        /// <summary>
        /// A worksheet entry from an F6Test worksheet row.
        /// </summary>
        public static WorksheetEntry WriteWorksheetRecord(F6tWorksheetData oData)
        {
            WorksheetEntry oEntry = new WorksheetEntry();
            oEntry.Symbol = oData.Label;
            oEntry.InvariantFormula = oData.ValueFormula;
            oEntry.CurrentValue = oData.Value;
            oEntry.Comment = oData.Remarks;
            return oEntry;
        }

        /// <summary>
        /// Winding number (1 based) as a winding.
        /// </summary>
        public static EWinding GetWindingName(int windingNumber)
        {
            return (EWinding)(windingNumber - 1);
        }

        /// <summary>
        /// F6Test relay function code (Relay_Functions and Test_Definition) as a function type.
        /// </summary>
        public static EFunctionType GetRelayFunctionType(byte functionCode)
        {
            switch (functionCode)
            {
                case 0:
                    return EFunctionType.TimeOverCurrent;
                case 1:
                    return EFunctionType.Time;
                case 2:
                    return EFunctionType.Impedance;
                case 3:
                    return EFunctionType.Differential;
                case 4:
                    return EFunctionType.Directional;
                case 5:
                    return EFunctionType.DirectTrip;
                case 6:
                    return EFunctionType.Digital;
                case 7:
                    return EFunctionType.Generic;
                default:
                    return EFunctionType.None;
            }
        }

        /// <summary>
        /// Differential test fault code: 0 to 2 pickup, 3 to 5 knee slope, 6 low slope, 7 high
        /// slope, 8 tap.
        /// </summary>
        public static EFaultType GetDiffCharFaultType(int faultType)
        {
            switch (faultType)
            {
                case 0:
                case 1:
                case 2:
                    return EFaultType.Diff_Pickup;
                case 3:
                case 4:
                case 5:
                    return EFaultType.Diff_KneeSlope;
                case 6:
                    return EFaultType.Diff_LowSlope;
                case 7:
                    return EFaultType.Diff_HighSlope;
                case 8:
                    return EFaultType.Diff_TAP;
                default:
                    return EFaultType.None;
            }
        }

        /// <summary>
        /// Current characteristic test fault code: the phases A, B, C to ground, the three
        /// phase-phase loops and three phase.
        /// </summary>
        public static EFaultType GetICharFaultType(int faultType)
        {
            switch (faultType)
            {
                case 0:
                    return EFaultType.AN;
                case 1:
                    return EFaultType.BN;
                case 2:
                    return EFaultType.CN;
                case 3:
                    return EFaultType.AB;
                case 4:
                    return EFaultType.BC;
                case 5:
                    return EFaultType.CA;
                case 6:
                    return EFaultType.ABC;
                default:
                    return EFaultType.None;
            }
        }

        /// <summary>
        /// Impedance test fault code, numbered as the current characteristic faults.
        /// </summary>
        public static EFaultType GetImpedanceTestFaultType(int faultType)
        {
            return GetICharFaultType(faultType);
        }

        /// <summary>
        /// Directional element fault index (0 based): Ph-N, Ph-Ph, 3I0/3V0, 3I2/3V2.
        /// </summary>
        public static EFaultType GetDirectionalElement(int faultIndex)
        {
            switch (faultIndex)
            {
                case 0:
                    return EFaultType.FaultPhN;
                case 1:
                    return EFaultType.FaultPhPh;
                case 2:
                    return EFaultType.Fault3I0;
                case 3:
                    return EFaultType.Fault3I2;
                default:
                    return EFaultType.None;
            }
        }

        /// <summary>
        /// The phase (0 based) of a directional test point within its element.
        /// </summary>
        public static EFaultType GetDirectionalFaultType(int phaseIndex, EFaultType elementFaultType)
        {
            if (elementFaultType == EFaultType.FaultPhN)
            {
                return GetICharFaultType(phaseIndex);
            }
            if (elementFaultType == EFaultType.FaultPhPh)
            {
                return GetICharFaultType(phaseIndex + 3);
            }
            return elementFaultType;
        }

        /// <summary>
        /// Counts the conventional sources (pins below 12) and the sampled-value sets (eight pins
        /// each from 12) among the source indexes.
        /// </summary>
        public static void GetNoOfSourcesAndSvSets(int[] cSourceIndex, out int iNoOfConvSources, out int iNoOfSVSets)
        {
            iNoOfConvSources = 0;
            bool[] abSet = new bool[3];
            foreach (int ix in cSourceIndex)
            {
                if (ix < 12)
                {
                    iNoOfConvSources++;
                }
                else if (ix < 36)
                {
                    abSet[(ix - 12) / 8] = true;
                }
            }
            iNoOfSVSets = 0;
            foreach (bool bSet in abSet)
            {
                if (bSet)
                {
                    iNoOfSVSets++;
                }
            }
        }

        /// <summary>
        /// The configuration index of an instrument code: 99 (sampled-value sources only) has no
        /// predefined configuration (-1); other codes are the index itself.
        /// </summary>
        public static int GetPredefinedConfigIndex(int instrumentCode, EF6tTestType testType)
        {
            return (instrumentCode == 99 || instrumentCode < 0) ? -1 : instrumentCode;
        }

        /// <summary>
        /// A conventional source named in F6Test's phases (VA, IB, ...) gets the relay's phase
        /// names; sampled-value sources (pin 12 on) keep their name.
        /// </summary>
        public static string GetNewSourceName(string sSourceName, int ixSource, int ixPredefinedConfig, string sPhaseNamesString, bool bIsF6150A)
        {
            if (String.IsNullOrEmpty(sSourceName) || ixSource > 11 || String.IsNullOrEmpty(sPhaseNamesString) || sPhaseNamesString.Length < 3)
            {
                return sSourceName;
            }
            int ixPhase = "ABC".IndexOf(sSourceName[sSourceName.Length - 1]);
            if (sSourceName.Length != 2 || ixPhase < 0 || (sSourceName[0] != 'V' && sSourceName[0] != 'I'))
            {
                return sSourceName;
            }
            return sSourceName[0].ToString() + sPhaseNamesString[ixPhase];
        }

        /// <summary>
        /// The function's VT: the relay's default when the ratios agree, else the relay's VT of
        /// that label, added with the function's ratio when missing.
        /// </summary>
        public static InstrumentTransformer GetVT(Relay oRelay, F6tRelayFunctionData oFunctionData, string sLabel)
        {
            return GetTransformer(oRelay, oFunctionData.EffectiveVTR, oRelay.VTRatio, sLabel, true, oFunctionData);
        }

        /// <summary>
        /// The function's CT, found or added as GetVT does.
        /// </summary>
        public static InstrumentTransformer GetCT(Relay oRelay, F6tRelayFunctionData oFunctionData, string sLabel)
        {
            return GetTransformer(oRelay, oFunctionData.EffectiveCTR, oRelay.CTRatio, sLabel, false, oFunctionData);
        }

        /// <summary>
        /// A formula time characteristic from an F6Test characteristic and its equation
        /// constants; library characteristics are filed under the manufacturer.
        /// </summary>
        public static FormulaTimeCharacteristic WriteFormulaTimeCharacteristic(F6tCharacteristicData oCharData, List<F6tConstantData> cConstantData, bool bIsLibrary)
        {
            FormulaTimeCharacteristic oCharacteristic = new FormulaTimeCharacteristic(oCharData.CharFunctionType);
            oCharacteristic.Name = oCharData.CharacteristicName;
            oCharacteristic.Description = oCharData.CharacteristicDesc;
            if (bIsLibrary)
            {
                oCharacteristic.Family = oCharData.ManufacturerName;
            }
            oCharacteristic.EquationName = oCharData.EquationName;
            oCharacteristic.TimeDialMin = oCharData.TDMin;
            oCharacteristic.TimeDialMax = oCharData.TDMax;
            oCharacteristic.TimeDialDefault = oCharData.TDDefault;
            oCharacteristic.DefMinTimeStartsAt = oCharData.DefMinStartTime;
            if (cConstantData != null)
            {
                foreach (F6tConstantData oConstant in cConstantData)
                {
                    oCharacteristic.AddParameter(oConstant.ConstantName, oConstant.ConstantValue);
                }
            }
            return oCharacteristic;
        }

        /// <summary>
        /// A table time characteristic from an F6Test characteristic and its time-dial table
        /// (multiple, time dial, time).
        /// </summary>
        public static TableTimeCharacteristic WriteTableTimeCharacteristic(F6tCharacteristicData oCharData, List<F6tTimeDialData> cTimeDialData, CharacteristicLibrary oLibrary, bool bIsLibrary)
        {
            TableTimeCharacteristic oCharacteristic = new TableTimeCharacteristic(oCharData.CharFunctionType);
            oCharacteristic.Name = oCharData.CharacteristicName;
            oCharacteristic.Description = oCharData.CharacteristicDesc;
            if (bIsLibrary)
            {
                oCharacteristic.Family = oCharData.ManufacturerName;
            }
            if (cTimeDialData != null)
            {
                foreach (F6tTimeDialData oData in cTimeDialData)
                {
                    if (!oCharacteristic.TimeDialValues.Contains(oData.TimeDial))
                    {
                        oCharacteristic.TimeDialValues.Add(oData.TimeDial);
                    }
                }
                oCharacteristic.TimeDialValues.Sort();
                foreach (F6tTimeDialData oData in cTimeDialData)
                {
                    oCharacteristic.AddEntry(oData.Multiples, oData.TimeDial, oData.TimeValue);
                }
            }
            return oCharacteristic;
        }

        private static InstrumentTransformer GetTransformer(Relay oRelay, double dRatio, double dRelayRatio, string sLabel, bool bIsVT, F6tRelayFunctionData oFunctionData)
        {
            InstrumentTransformer oDefault = bIsVT ? (InstrumentTransformer)oRelay.DefaultVT : oRelay.DefaultCT;
            if (dRatio <= 0 || Math.Abs(dRatio - dRelayRatio) < 1e-9)
            {
                return oDefault;
            }
            foreach (InstrumentTransformer oTransformer in oRelay.InstrumentTransformers)
            {
                if (oTransformer != null && oTransformer.Label == sLabel && (oTransformer is VoltageTransformer) == bIsVT)
                {
                    return oTransformer;
                }
            }
            InstrumentTransformer oNew;
            if (bIsVT)
            {
                oNew = new VoltageTransformer { Ratio = new PriSecRatio { Units = "V" }, Label = sLabel };
                oNew.Ratio.Primary.CurrentValue = oFunctionData.VTPrimary;
                oNew.Ratio.Secondary.CurrentValue = oFunctionData.VTSecondary;
            }
            else
            {
                oNew = new CurrentTransformer { Ratio = new PriSecRatio { Units = "A" }, Label = sLabel };
                oNew.Ratio.Primary.CurrentValue = oFunctionData.CTPrimary;
                oNew.Ratio.Secondary.CurrentValue = oFunctionData.CTSecondary;
            }
            oRelay.InstrumentTransformers.Add(oNew);
            return oNew;
        }

        private static double ToSeconds(double dValue, EDisplayUnitsTime eTimeUnit, double baseFrequency)
        {
            switch (eTimeUnit)
            {
                case EDisplayUnitsTime.Milliseconds:
                    return dValue / 1000.0;
                case EDisplayUnitsTime.Cycles:
                    return baseFrequency > 0 ? dValue / baseFrequency : dValue;
                default:
                    return dValue;
            }
        }

        private static void SetValue(FormulaHolder<double> oHolder, double dValue, bool bIsTime, EDisplayUnitsTime eTimeUnit, double baseFrequency)
        {
            oHolder.CurrentValue = bIsTime ? ToSeconds(dValue, eTimeUnit, baseFrequency) : dValue;
        }

        private static void SetFormula(FormulaHolder<double> oHolder, string sFormula)
        {
            if (!String.IsNullOrEmpty(sFormula))
            {
                oHolder.InvariantFormula = sFormula;
            }
        }
    }
}
