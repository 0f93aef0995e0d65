/*
 * Reads the shared settings of one characteristic test from a data row. These cover the time unit,
 * durations and their formulas, instrument and configuration flags, CT direction, the source kind
 * and SV set for each of four signal paths, and a list of triggers. LoadFromDataRow reads fixed
 * columns, with two extra columns only in version-4 files. It then decodes a short digit string
 * into the four sources before scanning nine trigger slots. AddTrigger builds a TriggerInfo for
 * each slot that resolves to a channel name, and GetTriggerFaultType labels the slot by its
 * position and by the test and function types.
 */
using System;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Data;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;

namespace Obsaro.Converter.Library
{
    public class F6tTestCommonCharData : F6tDbData
    {
        #region Public Constructors

        /// <summary>
        /// bIsF6TesTVer4 decides whether columns 55 and 56 are read; for other files their settings
        /// take fixed values.
        /// </summary>
        public F6tTestCommonCharData(DataRow row, EF6tTestType testType, EFunctionType eFunctionType, bool bIsF6TesTVer4)
        {
            LoadFromDataRow(row, testType, eFunctionType, bIsF6TesTVer4);
        }

        #endregion Public Constructors

        #region Public Properties

        public EDisplayUnitsTime TimeUnit
        {
            get; set;
        }

        public ESourceUsage TestVoltageSource
        {
            get; set;
        }

        public ESourceUsage TestCurrentSource
        {
            get; set;
        }

        public ESourceUsage PolarizingVoltageSource
        {
            get; set;
        }

        public ESourceUsage PolarizingCurrentSource
        {
            get; set;
        }

        public ECTDirection CTDirection
        {
            get; set;
        }

        public double PrefaultDuration
        {
            get; set;
        }

        public double MaxFaultDuration
        {
            get; set;
        }

        public double FaultDuration
        {
            get; set;
        }

        public double TimeBetweenShots
        {
            get; set;
        }

        public double CBTripTime
        {
            get; set;
        }

        public string PrefaultDurationFormula
        {
            get; set;
        }

        public string MaxFaultDurationFormula
        {
            get; set;
        }

        public string FaultDurationFormula
        {
            get; set;
        }

        public string TimeBetweenShotsFormula
        {
            get; set;
        }

        public string CBTripTimeFormula
        {
            get; set;
        }

        public int InstrumentBankSize
        {
            get; set;
        }

        public int PredefinedConfigIndex
        {
            get; set;
        }

        public int TestVoltageSVSet
        {
            get; set;
        }

        public int TestCurrentSVSet
        {
            get; set;
        }

        public int PolarizingVoltageSVSet
        {
            get; set;
        }

        public int PolarizingCurrentSVSet
        {
            get; set;
        }

        public bool InstrumentIs6300
        {
            get; set;
        }

        public bool IsAutoConfig
        {
            get; set;
        }

        public bool IsSVSourcesOnly
        {
            get; set;
        }

        public bool CalculateMaxDuration
        {
            get; set;
        }

        public bool PlaySound
        {
            get; set;
        }

        /// <summary>
        /// Only LoadFromDataRow fills this list, in slot order, and it gets no entry for a slot
        /// without a channel. As a public field, it can also be replaced or changed by callers.
        /// </summary>
        public List<TriggerInfo> Triggers = new List<TriggerInfo>();

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// A null row leaves every property at its default and Triggers empty.
        /// </summary>
        private void LoadFromDataRow(DataRow row, EF6tTestType testType, EFunctionType eFunctionType, bool bIsF6TesTVer4)
        {
            if (row != null)
            {
                PrefaultDuration = ReadRowDouble(row, 2);
                MaxFaultDuration = ReadRowDouble(row, 3);
                CBTripTime = ReadRowDouble(row, 4);
                TimeBetweenShots = ReadRowDouble(row, 5);
                FaultDuration = ReadRowDouble(row, 24);
                // Column 25 is decoded four ways: as the instrument check, as the predefined
                // configuration index, as auto configuration when it is 0, and as SV-only sources
                // when it is 99.
                InstrumentIs6300 = InstIs6300(ReadRowByte(row, 25), testType);
                PredefinedConfigIndex = F6tHelper.GetPredefinedConfigIndex(ReadRowInt(row, 25), testType);
                // The bank size is fixed at 3 and does not come from the row.
                InstrumentBankSize = 3;
                PrefaultDurationFormula = ReadRowFormula(row, 38);
                MaxFaultDurationFormula = ReadRowFormula(row, 39);
                FaultDurationFormula = ReadRowFormula(row, 40);
                CBTripTimeFormula = ReadRowFormula(row, 41);
                TimeBetweenShotsFormula = ReadRowFormula(row, 42);
                // Outside version-4 files, CalculateMaxDuration is always true and PlaySound
                // always false. In version-4 files, each is true only when its column holds 1.
                CalculateMaxDuration = bIsF6TesTVer4 ? ReadRowInt(row, 55) == 1 : true;
                PlaySound = bIsF6TesTVer4 ? ReadRowInt(row, 56) == 1 : false;

                // Any nonzero code reverses the CT direction.
                CTDirection = ReadRowByte(row, 26) != 0 ? ECTDirection.Reverse : ECTDirection.Forward;
                IsAutoConfig = ReadRowByte(row, 25) == 0 ? true : false;

                // Both -1 and -999 become 0, so a row with FaultDuration -999 reports 0; other
                // values, including other negatives, pass through.
                FaultDuration = 
					FaultDuration == -1 || FaultDuration == -999 ? 0 : FaultDuration;

                IsSVSourcesOnly = ReadRowByte(row, 25) == 99 ? true : false;

                // Code 0 is seconds and 1 is cycles; every other code, including out-of-range
                // ones, is milliseconds.
                switch (ReadRowByte(row, 1))
                {
                    case 0:
                        TimeUnit = EDisplayUnitsTime.Seconds;
                        break;
                    case 1:
                        TimeUnit = EDisplayUnitsTime.Cycles;
                        break;
                    default:
                        TimeUnit = EDisplayUnitsTime.Milliseconds;
                        break;
                }

                // Column 54 holds one digit per path, in the order test voltage, test current,
                // polarizing voltage, polarizing current, and missing positions default to 2, 2, 0
                // and 0. A character that is not a digit makes Convert.ToInt16 throw. For example,
                // "31" gives 3, 1, 0 and 0 before the adjustments below.
                string sSVResources = ReadRowString(row, 54);
                int _TestVoltageSource = sSVResources.Length > 0 ? Convert.ToInt16(sSVResources.Substring(0, 1)) : 2;
                int _TestCurrentSource = sSVResources.Length > 1 ? Convert.ToInt16(sSVResources.Substring(1, 1)) : 2;
                int _PolarizingVoltageSource = sSVResources.Length > 2 ? Convert.ToInt16(sSVResources.Substring(2, 1)) : 0;
                int _PolarizingCurrentSource = sSVResources.Length > 3 ? Convert.ToInt16(sSVResources.Substring(3, 1)) : 0;

                // Groups the differential tests, which get a polarizing current source when none
                // was given.
                bool isDiffTimeChar = testType == EF6tTestType.DiffChar || testType == EF6tTestType.DiffTime;

                //Fix if all polarizing SV are None but was defined a charachteristic that uses polarizing...
                if (_TestVoltageSource == 0)
                {
                    _TestVoltageSource = 2;
                }
                if (_TestCurrentSource == 0)
                {
                    _TestCurrentSource = 2;
                }
                if (_PolarizingVoltageSource == 0)
                {
                    // Only IChar and Directional tests replace a missing polarizing voltage with
                    // 2; other test types keep 0.
                    if (testType == EF6tTestType.IChar || testType == EF6tTestType.Directional)
                        _PolarizingVoltageSource = 2;
                }
                if (_PolarizingCurrentSource == 0)
                {
                    // Differential, IChar and Directional tests replace a missing polarizing
                    // current with 2; other test types keep 0.
                    if (isDiffTimeChar || testType == EF6tTestType.IChar || testType == EF6tTestType.Directional)
                        _PolarizingCurrentSource = 2;
                }

                // Values up to 2 map to Conventional unless the file is SV-only; higher values, or any
                // value in an SV-only file, map to SampledValue. For example 3 gives SampledValue, and 2 gives Conventional
                // unless SV-only.
                TestVoltageSource = (_TestVoltageSource <= 2 && !IsSVSourcesOnly) ? ESourceUsage.Conventional : ESourceUsage.SampledValue;
                TestCurrentSource = (_TestCurrentSource <= 2 && !IsSVSourcesOnly) ? ESourceUsage.Conventional : ESourceUsage.SampledValue;
                PolarizingVoltageSource = (_PolarizingVoltageSource <= 2 && !IsSVSourcesOnly) ? ESourceUsage.Conventional : ESourceUsage.SampledValue;
                PolarizingCurrentSource = (_PolarizingCurrentSource <= 2 && !IsSVSourcesOnly) ? ESourceUsage.Conventional : ESourceUsage.SampledValue;

                // The SV set numbers keep the adjusted digits whatever the source kind. For "31"
                // in an IChar test that is not SV-only, they are 3, 1, 2 and 2, with only the test
                // voltage as SampledValue.
                TestVoltageSVSet = _TestVoltageSource;
                TestCurrentSVSet = _TestCurrentSource;
                PolarizingVoltageSVSet = _PolarizingVoltageSource;
                PolarizingCurrentSVSet = _PolarizingCurrentSource;

                // There are nine trigger slots. Slot i reads its index from column i+7, its sense
                // condition from column i+28 and its label from column i+44, so slot 0 uses
                // columns 7, 28 and 44. Slots without a channel are skipped, so list positions
                // need not match slot numbers; the slot survives only as the fault type.
                for (int i = 0; i < 9; i++)
                {
                    TriggerInfo tInfo = AddTrigger(i, testType, eFunctionType, ReadRowString(row, i + 7), ReadRowString(row, i + 44), ReadRowInt(row, i + 28), bIsF6TesTVer4);
                    if (tInfo != null)
                    {
                        Triggers.Add(tInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the channel name resolved from the trigger index is null or empty.
        /// InputType is derived from the already decoded sense condition, so SenseCondition has to
        /// be set first.
        /// </summary>
        private TriggerInfo AddTrigger(int ix, EF6tTestType eTestType, EFunctionType eFunctionType, string sTriggerIndex, string sLabel, int bixSenseCond, bool bIsF6TesTVer4)
        {
            string sChannelID = GetLIOrLOName(sTriggerIndex, "LN", "GN", bIsF6TesTVer4);

            if (!string.IsNullOrEmpty(sChannelID))
            {
                TriggerInfo tInfo = new TriggerInfo();
                tInfo.ChannelID = sChannelID;
                tInfo.Label = sLabel;
                tInfo.SenseCondition = GetSenseCondition(bixSenseCond);
                tInfo.InputType = GetInputType(tInfo.SenseCondition);
                tInfo.FaultType = GetTriggerFaultType(ix, eTestType, eFunctionType);
                return tInfo;
            }
            return null;
        }

        /// <summary>
        /// Maps a trigger slot to the fault type that labels it. Slots 0 to 4 give direction source
        /// types for Directional tests, and the Diff tests share them only for slots 0 to 2; other
        /// tests get terminal types. VFChar varies slots 0 and 1 by function type, slot 6 gives All
        /// for the Diff tests, and slots 7 and 8 give voltage ground and phase for IChar. Indexes
        /// outside 0 to 8 return CTerm_a.
        /// </summary>
        private EFaultType GetTriggerFaultType(int ix, EF6tTestType eTestType, EFunctionType eFunctionType)
        {
            EFaultType faultType = EFaultType.CTerm_a;
            bool isF6tTest = eFunctionType == EFunctionType.Directional;
            bool iscTest = eFunctionType == EFunctionType.FrequencyVoltage;
            bool isDiffTimeChar = eTestType == EF6tTestType.DiffChar || eTestType == EF6tTestType.DiffTime;

            switch (ix)
            {
                case 0:
                    switch (eTestType)
                    {
                        case EF6tTestType.Directional:
                        case EF6tTestType.DiffChar:
                        case EF6tTestType.DiffTime:
                            faultType = EFaultType.DirCSourceA;
                            break;
                        case EF6tTestType.VFChar:
                            // For VFChar, the Directional function gives Ground, frequency-voltage
                            // gives NA and any other function gives CTerm_a; for example, a VFChar
                            // test with the Directional function labels slot 0 Ground.
                            faultType = isF6tTest ? EFaultType.Ground : iscTest ? EFaultType.NA : EFaultType.CTerm_a;
                            break;
                        default:
                            faultType = EFaultType.CTerm_a;
                            break;
                    }
                    break;
                case 1:
                    switch (eTestType)
                    {
                        case EF6tTestType.Directional:
                        case EF6tTestType.DiffChar:
                        case EF6tTestType.DiffTime:
                            faultType = EFaultType.DirCSourceB;
                            break;
                        case EF6tTestType.VFChar:
                            // Unlike slot 0, a frequency-voltage function gets CTerm_b here rather
                            // than NA.
                            faultType = isF6tTest ? EFaultType.Phase : EFaultType.CTerm_b;
                            break;
                        default:
                            faultType = EFaultType.CTerm_b;
                            break;
                    }
                    break;
                case 2:
                    faultType = (eTestType == EF6tTestType.DiffChar || eTestType == EF6tTestType.Directional || eTestType == EF6tTestType.DiffTime) ? EFaultType.DirCSourceC : EFaultType.CTerm_c;
                    break;
                case 3:
                    faultType = eTestType == EF6tTestType.Directional ? EFaultType.DirCSourceP : EFaultType.CTerm_p;
                    break;
                case 4:
                    faultType = eTestType == EF6tTestType.Directional ? EFaultType.DirCSourceN : EFaultType.CTerm_n;
                    break;
                case 5:
                    faultType = EFaultType.CTerm_g0;
                    break;
                case 6:
                    faultType = isDiffTimeChar ? EFaultType.All : EFaultType.CTerm_g1;
                    break;
                case 7:
                    faultType = eTestType == EF6tTestType.IChar ? EFaultType.VGround : EFaultType.VTerm_a;
                    break;
                case 8:
                    faultType = eTestType == EF6tTestType.IChar ? EFaultType.VPhase : EFaultType.VTerm_b;
                    break;
                default:
                    break;
            }
            return faultType;
        }

        #endregion Private Methods
    }
}
