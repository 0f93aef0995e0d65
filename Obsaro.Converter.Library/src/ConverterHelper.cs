/*
 * Turns database rows into settings objects for several kinds of protection function: overcurrent,
 * voltage, frequency and V/F elements, directional definitions, differential functions, relay
 * compensation settings, differential characteristic points and distance zones. Each constructor
 * passes its DataRow to a private LoadFromDataRow, which reads columns by enum index through the
 * inherited F6tDbData readers. For most settings it stores both the numeric value and its formula
 * text. Coded bytes, integers and strings are then mapped to enum values and display names.
 * Columns that a shorter row may lack are checked with F6tHelper.HasRow and given defaults, and
 * some classes query the ODBC database for manufacturer, characteristic or vector group text.
 */
using System;
using System.Linq;
using System.Data;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;
using Obsaro.FormulaEngine;

namespace Obsaro.Converter.Library
{
    #region Class F6tElements


    /// <summary>
    /// Holds one element row of a protection function. The meaning of its fault and element codes
    /// depends on the EFunctionType given at construction, so the same stored byte can become
    /// different fault types and names for different functions.
    /// </summary>
    public class F6tElementsData : F6tDbData
    {
        /// <summary>
        /// Function type that steers SetFault, SetElementName and IsVFTest. It is set only in the
        /// constructor.
        /// </summary>
        private EFunctionType m_eFunctionType;

        /// <summary>
        /// The function type must be stored before LoadFromDataRow runs, because loading ends by
        /// calling SetFault and SetElementName, which both branch on m_eFunctionType. If the two
        /// lines were swapped, every element would be decoded as if its function type were the
        /// enum's default value.
        /// </summary>
        public F6tElementsData(DataRow row, OdbcDb odbcDb, EFunctionType eFunctionType)
        {
            m_eFunctionType = eFunctionType;
            LoadFromDataRow(row, odbcDb);
        }

        public int ElementId { get; set; }
        public int CharId { get; set; }
        public EFaultType FaultType { get; set; }
        public byte FaultTypeIndex { get; set; }
        public byte ElementType { get; set; }
        public bool Is3I2 { get; set; }
        public bool UseDefaultResetTimeConstant { get; set; }
        public bool Enabled { get; set; }
        public bool ApplyGeneralTolerances { get; set; }
        public bool IsUnder { get; set; }
        public bool IsVFTest { get; set; }
        public double PickupSetting { get; set; }
        public double TimeSetting { get; set; }
        public double TolerancePlus { get; set; }
        public double ToleranceMinus { get; set; }
        public double TimeTolerancePlus { get; set; }
        public double TimeToleranceMinus { get; set; }
        public double ResetTimeConstant { get; set; }
        public string PickupSettingFormula { get; set; }
        public string TimeSettingFormula { get; set; }
        public string TolerancePlusFormula { get; set; }
        public string ToleranceMinusFormula { get; set; }
        public string TimeTolerancePlusFormula { get; set; }
        public string TimeToleranceMinusFormula { get; set; }
        public string ResetTimeConstantFormula { get; set; }
        public string EnabledFormula { get; set; }
        public string CharFormula { get; set; }
        public string PickupSettingValueFormula { get; set; }
        public string UseDefaultResetTCFormula { get; set; }

        public string ManufacturerName { get; set; }
        public string CharacteristicName { get; set; }
        public string ElementName { get; set; }
        public string FaultName { get; set; }

        /// <summary>
        /// Fills every property from one row; a null row leaves the whole object at its defaults.
        /// Columns are addressed by the TableElements enum cast to int, so the order of that enum
        /// must match the column order of the query that produced the row. The fault and element
        /// codes are read first and turned into enums and names at the end, after all columns are
        /// read.
        /// </summary>
        private void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            if (row != null)
            {
                // Only a receiver for the out argument of GetCharacteristicName; nothing below
                // reads it.
                int manufacturerId = 0;
                // Column count of this row. It is compared with column indexes below, so rows that
                // stop before the optional reset time, include and formula columns still load,
                // with defaults.
                int numberOfItemsInRow = row.ItemArray.Length;

                ElementId = ReadRowInt(row, (int)TableElements.Element_iD);
                CharId = ReadRowInt(row, (int)TableElements.Char_ID);
                // The raw fault code is kept as a byte, and SetFault later turns it into FaultType
                // and FaultName. ElementType stays a byte, and SetElementName and IsUnder compare
                // it with enum members cast to byte.
                FaultTypeIndex = ReadRowByte(row, (int)TableElements.iFault);
                ElementType = ReadRowByte(row, (int)TableElements.iElement);
                PickupSetting = ReadRowDouble(row, (int)TableElements.Pickup_Sec);
                TimeSetting = ReadRowDouble(row, (int)TableElements.Time_Sec);
                TolerancePlus = ReadRowDouble(row, (int)TableElements.Tol_Plus);
                ToleranceMinus = ReadRowDouble(row, (int)TableElements.Tol_Minus);
                // This is read as a double, like the other tolerance
                // columns.
                TimeTolerancePlus = ReadRowDouble(row, (int)TableElements.TimeTol_Plus);
                TimeToleranceMinus = ReadRowDouble(row, (int)TableElements.TimeTol_Minus);
                ApplyGeneralTolerances = ReadRowBoolean(row, (int)TableElements.applyGeneralTol);

                // Each numeric setting has a matching formula column, read with ReadRowFormula.
                // Callers can therefore use either the stored number or the expression that
                // produced it.
                PickupSettingFormula = ReadRowFormula(row, (int)TableElements.SetValFormula);
                TimeSettingFormula = ReadRowFormula(row, (int)TableElements.TimeSetValFormula);
                TolerancePlusFormula = ReadRowFormula(row, (int)TableElements.TolPlusFormula);
                ToleranceMinusFormula = ReadRowFormula(row, (int)TableElements.TolMinusFormula);
                TimeTolerancePlusFormula = ReadRowFormula(row, (int)TableElements.TimeTolPlusFormula);
                TimeToleranceMinusFormula = ReadRowFormula(row, (int)TableElements.TimeTolMinusFormula);

                Is3I2 = ReadRowBoolean(row, (int)TableElements.tc_3I2Sel);

                // Read reset time constant related data.
                ResetTimeConstant = F6tHelper.HasRow(numberOfItemsInRow, (int)TableElements.tc_ResetTime) ?
                    ReadRowDouble(row, (int)TableElements.tc_ResetTime) : 0.0;

                ResetTimeConstantFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)TableElements.tc_ResetTimeFormula) ?
                    ReadRowFormula(row, (int)TableElements.tc_ResetTimeFormula) : string.Empty;

                // A row without this column keeps false, so the stored ResetTimeConstant is used
                // rather than a default one.
                UseDefaultResetTimeConstant = F6tHelper.HasRow(numberOfItemsInRow, (int)TableElements.tc_UseDefaultSel) ?
                    ReadRowBoolean(row, (int)TableElements.tc_UseDefaultSel) : false;

                // A row without the include column counts as enabled (true), so a short row is
                // never dropped for lacking this flag.
                Enabled = F6tHelper.HasRow(numberOfItemsInRow, (int)TableElements.iInclude) ?
                    ReadRowBoolean(row, (int)TableElements.iInclude) : true;
                 
                EnabledFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)TableElements.iIncludeFormula) ?
                    ReadRowFormula(row, (int)TableElements.iIncludeFormula) : string.Empty;

                // These optional formula columns fall back to an empty string, not null, when the
                // row is too short to hold them.
                CharFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)TableElements.CharFormula) ?
                    ReadRowFormula(row, (int)TableElements.CharFormula) : string.Empty;

                PickupSettingValueFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)TableElements.SetValuesFormula) ?
                    ReadRowFormula(row, (int)TableElements.SetValuesFormula) : string.Empty;

                UseDefaultResetTCFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)TableElements.tc_UseDefaultFormula) ?
                    ReadRowFormula(row, (int)TableElements.tc_UseDefaultFormula) : string.Empty;

                // The manufacturer is looked up from the Char_Section column, not from the
                // characteristic. The differential class, by contrast, later takes it from the
                // characteristic lookup.
                ManufacturerName = GetManufacturerName(ReadRowInt(row, (int)TableElements.Char_Section), odbcDb);

                string name, desc;
                // Looks up the characteristic by the Char_ID column just read into CharId. Only
                // the name is kept; the description and manufacturer id returned by the lookup are
                // discarded here.
                GetCharacteristicName(ReadRowInt(row, (int)TableElements.Char_ID), odbcDb, out name, out desc, out manufacturerId);

                CharacteristicName = name;

                // Both setters read properties set above (FaultTypeIndex and ElementType) along
                // with m_eFunctionType. They must therefore run after the columns are read.
                SetFault(FaultTypeIndex);
                SetElementName();

                // True only when ElementType equals one of the four under-voltage members of
                // UnderOverVoltageElement. The comparison uses those members whatever the function
                // type is, and any other code, including the over-voltage ones, gives false.
                IsUnder = ElementType == (byte)UnderOverVoltageElement.UnderVoltage1 ||
                    ElementType == (byte)UnderOverVoltageElement.UnderVoltage2 ||
                     ElementType == (byte)UnderOverVoltageElement.UnderVoltage3 ||
                     ElementType == (byte)UnderOverVoltageElement.UnderVoltage4;

                // Covers both the voltage and the frequency function types. Overcurrent and VF
                // functions give false.
                IsVFTest = m_eFunctionType == EFunctionType.UnderOverVoltage ||
                    m_eFunctionType == EFunctionType.UnderOverFrequency;
            }
        }

        /// <summary>
        /// Maps the stored fault code to FaultType and a short display name, taking the function
        /// type into account. A code that matches no case leaves both properties unchanged, which
        /// for a new object means the enum default and a null name.
        /// </summary>
        private void SetFault(byte faultIndex)
        {
            switch (faultIndex)
            {
                // Fault Ph-N
                case (byte)ElementFaultType.FaultPhN:
                    {
                        // For frequency functions a phase-to-neutral code means the fault type
                        // does not matter, so it becomes FaultAny with the name "Any".
                        if (m_eFunctionType == EFunctionType.UnderOverFrequency)
                        {
                            FaultType = EFaultType.FaultAny;
                            FaultName = "Any";
                        }
                        else
                        {
                            FaultType = EFaultType.FaultPhN;
                            FaultName = "PhN";
                        }
                    }
                    break;

                // Fault PhPhorPh3
                case (byte)ElementFaultType.FaultPhPhorPh3:
                    {
                        // Only VF functions read this code as pure phase-to-phase. Every other
                        // function type gets the combined PhPh/3Ph fault.
                        if (m_eFunctionType == EFunctionType.VF)
                        {
                            FaultType = EFaultType.FaultPhPh;
                            FaultName = "PhPh";
                        }
                        else
                        {
                            FaultType = EFaultType.FaultPhPhPh;
                            FaultName = "PhPh/3Ph";
                        }
                    }
                    break;

                // Fault 3I0 or 3V0
                case (byte)ElementFaultType.Fault3I0:
                    {
                        // 3I0 for Overcurrent
                        if (m_eFunctionType == EFunctionType.Overcurrent)
                        {
                            FaultType = EFaultType.Fault3I0;
                            FaultName = "3I0";
                        }
                        // 3V0 for other types: Undervoltage/Overvoltage
                        else
                        {
                            FaultType = EFaultType.Fault3V0;
                            FaultName = "3V0";
                        }
                    }
                    break;

                // Fault 3I2 or 3V2
                case (byte)ElementFaultType.Fault3I2:
                    {
                        // Same split as the 3I0 case: overcurrent gets the negative-sequence
                        // current fault, and all other function types get the negative-sequence
                        // voltage fault 3V2.
                        if (m_eFunctionType == EFunctionType.Overcurrent)
                        {
                            FaultType = EFaultType.Fault3I2;
                            FaultName = "3I2";
                        }
                        else
                        {
                            FaultType = EFaultType.Fault3V2;
                            FaultName = "3V2";
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the element's display name from the function type and ElementType. The name is a
        /// prefix (I, V, f or V/F) followed by '&lt;' or '&gt;' repeated once per stage. For
        /// example, Overcurrent3 gives "I&gt;&gt;&gt;" and UnderVoltage2 gives "V&lt;&lt;". Any
        /// function type or element code not listed leaves ElementName null.
        /// </summary>
        private void SetElementName()
        {
            switch (this.m_eFunctionType)
            {
                case EFunctionType.Overcurrent:
                    {
                        // Overcurrent has five stages, one more than the voltage, frequency and VF
                        // functions. Stage n is written as "I" followed by n '>' characters.
                        switch (ElementType)
                        {
                            case (byte)OvercurrentElement.Overcurrent1:
                                ElementName = "I>";
                                break;
                            case (byte)OvercurrentElement.Overcurrent2:
                                ElementName = "I>>";
                                break;
                            case (byte)OvercurrentElement.Overcurrent3:
                                ElementName = "I>>>";
                                break;
                            case (byte)OvercurrentElement.Overcurrent4:
                                ElementName = "I>>>>";
                                break;
                            case (byte)OvercurrentElement.Overcurrent5:
                                ElementName = "I>>>>>";
                                break;
                        }
                    }
                    break;
                // Under-voltage stages use '<' and over-voltage stages use '>', each with up to
                // four repeats.
                case EFunctionType.UnderOverVoltage:
                    {
                        switch (ElementType)
                        {
                            case (byte)UnderOverVoltageElement.UnderVoltage1:
                                ElementName = "V<";
                                break;
                            case (byte)UnderOverVoltageElement.UnderVoltage2:
                                ElementName = "V<<";
                                break;
                            case (byte)UnderOverVoltageElement.UnderVoltage3:
                                ElementName = "V<<<";
                                break;
                            case (byte)UnderOverVoltageElement.UnderVoltage4:
                                ElementName = "V<<<<";
                                break;
                            case (byte)UnderOverVoltageElement.OverVoltage1:
                                ElementName = "V>";
                                break;
                            case (byte)UnderOverVoltageElement.OverVoltage2:
                                ElementName = "V>>";
                                break;
                            case (byte)UnderOverVoltageElement.OverVoltage3:
                                ElementName = "V>>>";
                                break;
                            case (byte)UnderOverVoltageElement.OverVoltage4:
                                ElementName = "V>>>>";
                                break;
                        }
                    }
                    break;
                // Frequency names follow the same pattern as the voltage names, with the prefix
                // "f".
                case EFunctionType.UnderOverFrequency:
                    {
                        switch (ElementType)
                        {
                            case (byte)UnderOverFrequencyElement.UnderFrequency1:
                                ElementName = "f<";
                                break;
                            case (byte)UnderOverFrequencyElement.UnderFrequency2:
                                ElementName = "f<<";
                                break;
                            case (byte)UnderOverFrequencyElement.UnderFrequency3:
                                ElementName = "f<<<";
                                break;
                            case (byte)UnderOverFrequencyElement.UnderFrequency4:
                                ElementName = "f<<<<";
                                break;
                            case (byte)UnderOverFrequencyElement.OverFrequency1:
                                ElementName = "f>";
                                break;
                            case (byte)UnderOverFrequencyElement.OverFrequency2:
                                ElementName = "f>>";
                                break;
                            case (byte)UnderOverFrequencyElement.OverFrequency3:
                                ElementName = "f>>>";
                                break;
                            case (byte)UnderOverFrequencyElement.OverFrequency4:
                                ElementName = "f>>>>";
                                break;
                        }
                    }
                    break;
                // VF has only over-stages, so its names always use '>'.
                case EFunctionType.VF:
                    {
                        switch (ElementType)
                        {
                            case (byte)VoltageOverFrequencyElement.VF1:
                                ElementName = "V/F>";
                                break;
                            case (byte)VoltageOverFrequencyElement.VF2:
                                ElementName = "V/F>>";
                                break;
                            case (byte)VoltageOverFrequencyElement.VF3:
                                ElementName = "V/F>>>";
                                break;
                            case (byte)VoltageOverFrequencyElement.VF4:
                                ElementName = "V/F>>>>";
                                break;
                        }
                    }
                    break;
            }
        }
    }
    #endregion Class F6tElements

    #region Class F6tDirectionlDefData

    /// <summary>
    /// Holds one directional definition row: MTA, tolerance and operating time with their formulas,
    /// plus the fault type and the operating and polarizing quantities decoded from integer codes.
    /// </summary>
    public class F6tDirectionlDefData : F6tDbData
    {
        public F6tDirectionlDefData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public EFaultType ElementFaultType { get; set; }
        public EDirOperatingQuantity OperatingCurrent { get; set; }
        public EDirPolarizingQuantity PolarizingQuantity { get; set; }
        public double MTA { get; set; }
        public double Tolerance { get; set; }
        public double OperatingTime { get; set; }
        public string MTAFormula { get; set; }
        public string ToleranceFormula { get; set; }
        public string OpertingTimeFormula { get; set; }

        /// <summary>
        /// Parses a data row and load variables with it's values.
        /// </summary>
        /// <param name="row">Data row that contains the reference to the properties</param>
        private void LoadFromDataRow(DataRow row)
        {
            // A null row leaves every property at its default. The fault type is decoded last but
            // before the two quantity setters, because those setters switch on ElementFaultType.
            if (row != null)
            {
                MTA = ReadRowDouble(row, (int)ReadTableDirectional.MTA);
                Tolerance = ReadRowDouble(row, (int)ReadTableDirectional.Tolerance);
                OperatingTime = ReadRowDouble(row, (int)ReadTableDirectional.OperatingTime);
                MTAFormula = ReadRowFormula(row, (int)ReadTableDirectional.MTAFormula);
                ToleranceFormula = ReadRowFormula(row, (int)ReadTableDirectional.ToleranceFormula);
                OpertingTimeFormula = ReadRowFormula(row, (int)ReadTableDirectional.OpertingTimeFormula);

                // The stored fault index is lowered by one before the lookup, so a stored 1 is
                // passed to GetDirectionalElement as 0.
                ElementFaultType = F6tHelper.GetDirectionalElement(ReadRowInt(row, (int)ReadTableDirectional.FaultIndex) - 1);
                // Must come after ElementFaultType is assigned. The same integer code means a
                // different operating quantity for each fault type.
                SetOpertingCurrent(ReadRowInt(row, (int)ReadTableDirectional.OperatingCurrent));
                SetPloarizingQty(ReadRowInt(row, (int)ReadTableDirectional.PolarizingQuantity));
            }
        }

        /// <summary>
        /// Chooses the operating quantity from the pair of fault type and code. Phase-to-neutral,
        /// phase-to-phase and three-phase faults accept codes 0 and 1. The zero- and
        /// negative-sequence faults accept 0 to 2. Any other pair leaves OperatingCurrent at its
        /// default.
        /// </summary>
        private void SetOpertingCurrent(int operatingCurrent)
        {
            switch (ElementFaultType)
            {
                case EFaultType.FPhN:
                    if (operatingCurrent == 0)
                        OperatingCurrent = EDirOperatingQuantity.Ipoa;
                    else if (operatingCurrent == 1)
                        OperatingCurrent = EDirOperatingQuantity.IOp30I0;
                    break;
                case EFaultType.FPhPh:
                    if (operatingCurrent == 0)
                        OperatingCurrent = EDirOperatingQuantity.IOpAB;
                    else if (operatingCurrent == 1)
                        OperatingCurrent = EDirOperatingQuantity.IOp330IA;
                    break;
                case EFaultType.F3Ph:
                    if (operatingCurrent == 0)
                        OperatingCurrent = EDirOperatingQuantity.IOp3Ph;
                    else if (operatingCurrent == 1)
                        OperatingCurrent = EDirOperatingQuantity.IOp3330;
                    break;
                // For the zero-sequence fault, code 2 selects I0rZ. The negative-sequence case
                // below maps its code 2 to that same I0rZ value.
                case EFaultType.F30:
                    switch (operatingCurrent)
                    {
                        case 0:
                            OperatingCurrent = EDirOperatingQuantity.Ipoa30I0pos;
                            break;
                        case 1:
                            OperatingCurrent = EDirOperatingQuantity.IU30I0pos;
                            break;
                        case 2:
                            OperatingCurrent = EDirOperatingQuantity.I0rZ;
                            break;
                    }
                    break;
                case EFaultType.F32:
                    switch (operatingCurrent)
                    {
                        case 0:
                            OperatingCurrent = EDirOperatingQuantity.IopA3I2pos;
                            break;
                        case 1:
                            OperatingCurrent = EDirOperatingQuantity.IUA3I2pos;
                            break;
                        case 2:
                            OperatingCurrent = EDirOperatingQuantity.I0rZ;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Chooses the polarizing quantity from the pair of fault type and code, the same way as
        /// SetOpertingCurrent. The three phase fault types share one table of six codes (0 to 5),
        /// the zero-sequence fault uses four codes and the negative-sequence fault uses three.
        /// Unlisted pairs leave PolarizingQuantity unchanged.
        /// </summary>
        private void SetPloarizingQty(int polrizingQuantity)
        {
            switch (ElementFaultType)
            {
                // Stacked case labels: phase-to-neutral, phase-to-phase and three-phase faults all
                // decode their code through this one inner switch.
                case EFaultType.FPhN:
                case EFaultType.FPhPh:
                case EFaultType.F3Ph:
                    switch (polrizingQuantity)
                    {
                        case 0:
                            PolarizingQuantity = EDirPolarizingQuantity.Vpoapp;
                            break;
                        case 1:
                            PolarizingQuantity = EDirPolarizingQuantity.VA30V0pos;
                            break;
                        case 2:
                            PolarizingQuantity = EDirPolarizingQuantity.VA3V2pos;
                            break;
                        case 3:
                            PolarizingQuantity = EDirPolarizingQuantity.Vpmin;
                            break;
                        case 4:
                            PolarizingQuantity = EDirPolarizingQuantity.Vpmax;
                            break;
                        case 5:
                            PolarizingQuantity = EDirPolarizingQuantity.Vpavg;
                            break;
                    }
                    break;
                case EFaultType.F30:
                    switch (polrizingQuantity)
                    {
                        case 0:
                            PolarizingQuantity = EDirPolarizingQuantity.V30Apos;
                            break;
                        case 1:
                            PolarizingQuantity = EDirPolarizingQuantity.V3030;
                            break;
                        case 2:
                            PolarizingQuantity = EDirPolarizingQuantity.V30rZ;
                            break;
                        case 3:
                            PolarizingQuantity = EDirPolarizingQuantity.V30ZL;
                            break;
                    }
                    break;
                // Code 2 here yields V30rZ, the same value that code 2 yields for the
                // zero-sequence fault above.
                case EFaultType.F32:
                    switch (polrizingQuantity)
                    {
                        case 0:
                            PolarizingQuantity = EDirPolarizingQuantity.V32Apos;
                            break;
                        case 1:
                            PolarizingQuantity = EDirPolarizingQuantity.V3230;
                            break;
                        case 2:
                            PolarizingQuantity = EDirPolarizingQuantity.V30rZ;
                            break;
                    }
                    break;
            }
        }
    }
    #endregion Class F6tDirectionlDefData

    #region Class F6tDifferentialFunctionData

    /// <summary>
    /// Holds one differential element row. It has pickup, time and tolerance settings, the
    /// constants A, B and C with their formulas, and characteristic data that comes either from a
    /// characteristic library lookup or straight from the row's text.
    /// </summary>
    public class F6tDifferentialFunctionData : F6tDbData
    {
        public F6tDifferentialFunctionData(DataRow row, OdbcDb odbcDb)
        {
            LoadFromDataRow(row, odbcDb);
        }

        public ERelayElement RelayElement { get; set; }
        public EDiffElement ElementType { get; set; }
        public int IDiffId { get; set; }
        public int CharacteristicId { get; set; }
        public double PickupSetting { get; set; }
        public double PickupTime { get; set; }
        public double TolerancePlus { get; set; }
        public double ToleranceMinus { get; set; }
        public double TimeTolerancePlus { get; set; }
        public double TimeToleranceMinus { get; set; }
        public double ConstantA { get; set; }
        public double ConstantB { get; set; }
        public double ConstantC { get; set; }

        public string ConstantAFormula { get; set; }
        public string ConstantBFormula { get; set; }
        public string ConstantCFormula { get; set; }
        public string PickupSettingFormula { get; set; }
        public string PickupTimeFormula { get; set; }
        public string TolerancePlusFormula { get; set; }
        public string ToleranceMinusFormula { get; set; }
        public string TimeTolerancePlusFormula { get; set; }
        public string TimeToleranceMinusFormula { get; set; }

        public string ManufacturerName { get; set; }
        public string CharacteristicName { get; set; }
        public string CharacteristicDesc { get; set; }
        public string ElementName { get; set; }

        public bool IsFunctionLevelChar { get; set; }
        public bool Lock { get; set; }
        public bool ApplyGeneralTolerances { get; set; }

        /// <summary>
        /// Parses a data row and load variables with it's values.
        /// </summary>
        /// <param name="row">Data row that contains the reference to the properties</param>
        private void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            if (row != null)
            {
                // Receivers for the characteristic lookup. They are used only when the Char_ID
                // column parses as an integer.
                int manufacturerId = 0;
                int charLibCharId = 0;
                string name = string.Empty;
                string desc = string.Empty;

                this.IDiffId = ReadRowInt(row, (int)DiffTableData.IDiff_ID);
                // The iElement byte is read twice, here and on the next line. A value of 1 means
                // the second element ("Id>>", Element2), and any other value, 0 included, means
                // the first ("Id>", Element1).
                this.ElementName = (ReadRowByte(row, (int)DiffTableData.iElement) == 1) ? "Id>>" : "Id>";
                this.RelayElement = (ReadRowByte(row, (int)DiffTableData.iElement) == 1) ? ERelayElement.Element2 : ERelayElement.Element1;
                this.PickupSetting = ReadRowDouble(row, (int)DiffTableData.Pickup_Sec);
                this.PickupTime = ReadRowDouble(row, (int)DiffTableData.Time_Sec);
                this.TolerancePlus = ReadRowDouble(row, (int)DiffTableData.Tol_Plus);
                this.ToleranceMinus = ReadRowDouble(row, (int)DiffTableData.Tol_Minus);
                this.TimeTolerancePlus = ReadRowDouble(row, (int)DiffTableData.TimeTol_Plus);
                this.TimeToleranceMinus = ReadRowDouble(row, (int)DiffTableData.TimeTol_Minus);
                this.ConstantA = ReadRowDouble(row, (int)DiffTableData.A_new);
                this.ConstantB = ReadRowDouble(row, (int)DiffTableData.B_new);
                this.ConstantC = ReadRowDouble(row, (int)DiffTableData.C_one);
                // A first value only: both branches of the Char_ID test below overwrite
                // CharacteristicName.
                this.CharacteristicName = ReadRowString(row, (int)DiffTableData.Char_ID);
                this.ApplyGeneralTolerances = ReadRowBoolean(row, (int)DiffTableData.applyGeneralTol);
                this.ConstantAFormula = ReadRowFormula(row, (int)DiffTableData.constantAFormula);
                this.ConstantBFormula = ReadRowFormula(row, (int)DiffTableData.constantBFormula);
                this.ConstantCFormula = ReadRowFormula(row, (int)DiffTableData.constantCFormula);
                this.PickupSettingFormula = ReadRowFormula(row, (int)DiffTableData.setValFormula);
                this.PickupTimeFormula = ReadRowFormula(row, (int)DiffTableData.timeSetValFormula);
                this.TolerancePlusFormula = ReadRowFormula(row, (int)DiffTableData.tolPlusFormula);
                this.ToleranceMinusFormula = ReadRowFormula(row, (int)DiffTableData.tolMinusFormula);
                this.TimeTolerancePlusFormula = ReadRowFormula(row, (int)DiffTableData.timeTolPlusFormula);
                this.TimeToleranceMinusFormula = ReadRowFormula(row, (int)DiffTableData.timeTolMinusFormula);

                // The second element is always the high-set differential, whatever its
                // characteristic code. Only the first element reads IChar.
                if (this.RelayElement == ERelayElement.Element2)
                {
                    this.ElementType = EDiffElement.DiffHigh;
                }
                else
                {
                    // The characteristic code selects plain differential (0), bias (1) or bias2
                    // (2). Any other byte leaves ElementType at its default.
                    switch (ReadRowByte(row, (int)DiffTableData.IChar))
                    {
                        case 0:
                            this.ElementType = EDiffElement.Diff;
                            break;
                        case 1:
                            this.ElementType = EDiffElement.Bias;
                            break;
                        case 2:
                            this.ElementType = EDiffElement.Bias2;
                            break;
                        default:
                            break;
                    }
                }

                // A first value from Char_Section. When Char_ID is numeric it is replaced below by
                // the manufacturer returned with the characteristic.
                this.ManufacturerName = GetManufacturerName(ReadRowInt(row, (int)DiffTableData.Char_Section), odbcDb);

                // Char_ID holds either a library characteristic id as digits or a text name for a
                // function-level characteristic. The two cases are told apart by whether the text
                // parses as a whole Int32. For example, "42" takes the first branch with id 42,
                // while "General Bias" fails to parse and takes the second.
                if (Int32.TryParse(ReadRowString(row, (int)DiffTableData.Char_ID), out charLibCharId)) // Is this char ID? or is an element char on F6 Master, General Diff, General Bias, General Bias2 (catch all)
                {
                    // Load char name and Char desctription from ConvertorLIB database
                    this.GetCharacteristicName(charLibCharId, odbcDb, out name, out desc, out manufacturerId);
                    // A library characteristic keeps its parsed id and looked-up texts and is
                    // marked Lock = true, with IsFunctionLevelChar false.
                    this.CharacteristicId = charLibCharId;
                    this.CharacteristicName = name;
                    this.CharacteristicDesc = desc;
                    this.ManufacturerName = this.GetManufacturerName(manufacturerId, odbcDb);
                    this.IsFunctionLevelChar = false;
                    this.Lock = true;                  
                }
                else
                {
                    // With no numeric id, the row's own IDiff_ID is used as the characteristic id.
                    // Such characteristics are marked function-level and unlocked.
                    this.CharacteristicId = IDiffId; // If is not char Id we use the IDIFF value
                    // string.Replace matches case-sensitively, so "General Bias" becomes "Generic
                    // Bias" but "general" in lower case stays as it is. Name and description get
                    // the same text.
                    this.CharacteristicName = ReadRowString(row, (int)DiffTableData.Char_ID).Replace("General", "Generic");
                    this.CharacteristicDesc = ReadRowString(row, (int)DiffTableData.Char_ID).Replace("General", "Generic");
                    this.IsFunctionLevelChar = true;
                    this.Lock = false;
                }
            }
        }

        /// <summary>
        /// Returns the description of the characteristic, or an empty string when the lookup
        /// yields nothing.
        /// </summary>
        protected string GetCharDescription(int charId, OdbcDb odbcDb)
        {
            // This initial value is always replaced on a normal return, because
            // GetCharacteristicName must assign its out argument desc.
            string desc = string.Empty;

            try
            {
                // The description comes from the characteristic lookup for charId.
                string name;
                int manufacturerId;
                // Runs the full characteristic lookup and keeps only the description. The name and
                // manufacturer id are thrown away.
                GetCharacteristicName(charId, odbcDb, out name, out desc, out manufacturerId);
            }
            catch (ObsaroException e)
            {
                // An ObsaroException from the lookup is rethrown to the caller, so the method
                // never returns a partial result. Other exception types pass through without being
                // caught.
                throw e;
            }

            return desc;
        }
    }
    #endregion Class F6tDifferentialFunctionData
    #region Class F6tRelayCompSettingData

    /// <summary>
    /// Holds one relay compensation row: nominal current, ratio compensation, primary and secondary
    /// tap and per-unit tap with their formulas, plus the phase shift, zero-sequence trap text and
    /// a vector group description read from a second table.
    /// </summary>
    public class F6tRelayCompSettingData : F6tDbData
    {
        public F6tRelayCompSettingData(DataRow row, OdbcDb odbcDb)
        {
            LoadFromDataRow(row, odbcDb);
        }

        public double NominalCurrent { get; set; }
        public double RatioCompensation { get; set; }
        public double TapSettingSecondary { get; set; }
        public double CTPrimaryCurrent { get; set; }
        public double TapSettingPrimary { get; set; }
        public double TapSettingPu { get; set; }
        public int PhaseShift { get; set; }

        public string NominalCurrentFormula { get; set; }
        public string RatioCompensationFormula { get; set; }
        public string TapSettingSecondaryFormula { get; set; }
        public string CTPrimaryCurrentFormula { get; set; }
        public string TapSettingPrimaryFormula { get; set; }

        public string ZerSeqTrap { get; set; }
        public string VectorCompDescription { get; set; }
        public string TapSettingPuFormula { get; set; }

        /// <summary>
        /// Parses a data row and load variables with it's values.
        /// </summary>
        /// <param name="row">Data row that contains the reference to the properties</param>
        private void LoadFromDataRow(DataRow row, OdbcDb odbcDb)
        {
            if (row != null)
            {
                // Column count used by the HasRow checks on the three trailing columns, which
                // shorter rows may lack.
                int totalNumberOfCols = row.ItemArray.Length;

                this.NominalCurrent = ReadRowDouble(row, (int)RelayCompSettingsData.In2);
                this.RatioCompensation = ReadRowDouble(row, (int)RelayCompSettingsData.Ir2);
                // Must be read before TapSettingPu. When the per-unit tap column is missing, the
                // per-unit tap falls back to this secondary tap value.
                this.TapSettingSecondary = ReadRowDouble(row, (int)RelayCompSettingsData.Tap);
                // Runs a separate query per row to turn the VComp_ID column into readable text.
                // The row's phase shift comes from Vec_Grp on the next line, not from this lookup.
                this.VectorCompDescription = GetVectorCompDescription(ReadRowInt(row, (int)RelayCompSettingsData.VComp_ID), odbcDb);
                this.PhaseShift = ReadRowInt(row, (int)RelayCompSettingsData.Vec_Grp);
                this.ZerSeqTrap = ReadRowString(row, (int)RelayCompSettingsData.Null_Sel);
                this.NominalCurrentFormula = ReadRowFormula(row, (int)RelayCompSettingsData.In2_equation);
                this.RatioCompensationFormula = ReadRowFormula(row, (int)RelayCompSettingsData.Ir2_equation);
                this.TapSettingSecondaryFormula = ReadRowFormula(row, (int)RelayCompSettingsData.Tap_equation);
                this.CTPrimaryCurrent = ReadRowDouble(row, (int)RelayCompSettingsData.CT_primary);
                this.CTPrimaryCurrentFormula = ReadRowFormula(row, (int)RelayCompSettingsData.CT_primary_equation);
                this.TapSettingPrimary = ReadRowDouble(row,(int)RelayCompSettingsData.Primary_Tap);
                // The primary tap value is always read, but its formula column is optional and
                // defaults to an empty string.
                this.TapSettingPrimaryFormula = F6tHelper.HasRow(totalNumberOfCols, (int)RelayCompSettingsData.Primary_Tap_Equ)?
                    ReadRowFormula(row, (int)RelayCompSettingsData.Primary_Tap_Equ):string.Empty;

                // Falls back to TapSettingSecondary, not zero, when the row has no per-unit
                // column. A row of that shape therefore reports the same number for both taps.
                this.TapSettingPu = F6tHelper.HasRow(totalNumberOfCols,(int)RelayCompSettingsData.Tap_per_unit) ? 
                    ReadRowDouble(row,(int)RelayCompSettingsData.Tap_per_unit):this.TapSettingSecondary;

                this.TapSettingPuFormula = F6tHelper.HasRow(totalNumberOfCols, (int)RelayCompSettingsData.Tap_per_unit_formula) ?
                    ReadRowFormula(row, (int)RelayCompSettingsData.Tap_per_unit_formula) : string.Empty;
            }
        }

        /// <summary>
        /// Looks up the description text for a vector compensation id. It returns the first column
        /// of the first result row, or an empty string when the query gives no DataSet or no rows.
        /// An ObsaroException from the query is rethrown.
        /// </summary>
        protected string GetVectorCompDescription(int vectorCompId, OdbcDb odbcDb)
        {
            string vectorCompDesc = string.Empty;
            DataSet ds = null;

            try
            {
                // The integer id is formatted into the WHERE clause of a single-column SELECT, so
                // the result has at most the one VectorCompDesc column read below.
                string queryString = ConverterHelper.BuildFormattedString("SELECT VectorCompDesc FROM VectorComp WHERE VectorComp_ID = {0}", vectorCompId);
                ds = odbcDb.ExecuteDataSet(queryString);
            }
            catch (ObsaroException e)
            {
                throw e;
            }

            if (ds != null)
            {
                // The result is expected to hold its table at index 0. Only the first matching row
                // is used, so if several rows share the id, the rest are ignored.
                DataTable dt = ds.Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {                
                    vectorCompDesc = ReadRowString(dt.Rows[0], 0);
                }
            }

            return vectorCompDesc;
        }
    }
    #endregion Class F6tRelayCompSettingData

    #region Class F6tDifferentialCharPointsData

    /// <summary>
    /// Holds one point of a differential characteristic: differential current, bias current and
    /// slope. Its column positions and extra fields depend on whether the row comes from the
    /// function-level point table or the characteristic table.
    /// </summary>
    public class F6tDifferentialCharPointsData : F6tDbData
    {
        public F6tDifferentialCharPointsData(DataRow row, bool functionPoints)
        {
            LoadFromDataRow(row, functionPoints);
        }

        public EDiffElement CharType { get; set; }
        public double IdiffIs { get; set; }
        public double IbiasIp { get; set; }
        public double Slope { get; set; }

        public string IdiffIsFormula { get; set; }
        public string IbiasIpnFormula { get; set; }
        public string SlopeFormula { get; set; }

        /// <summary>
        /// Parses a data row and load variables with it's values.
        /// </summary>
        /// <param name="row">Data row that contains the reference to the properties</param>
        private void LoadFromDataRow(DataRow row, bool functionPoints)
        {
            if (row != null)
            {
                // The two tables put the point columns at different offsets. The starting index
                // comes from whichever enum matches the table, and the next columns are reached by
                // pre-incrementing it. If IdiffIs is column k, then IbiasIp is k+1, the slope is
                // k+2 and, for function points, the three formulas are k+3 to k+5.
                int startingIndex = functionPoints ? (int)DiffCharTableDataFuncPoints.IdiffIs : (int)DiffCharTableData.IdiffIs;
                string slope = null;
                this.IdiffIs = ReadRowDouble(row,startingIndex);
                // Pre-increment moves to the next column before the read. A post-increment would
                // read the IdiffIs column a second time.
                this.IbiasIp = ReadRowDouble(row,++startingIndex);
                slope = ReadRowString(row,++startingIndex);

                if (slope == string.Empty)
                    this.Slope = 0.0;
                else if (slope == "Inf")
                    this.Slope = Double.PositiveInfinity;
                else
                    this.Slope = Convert.ToDouble(slope);



                // Only function-level points carry formula columns, read here as plain strings.
                // Characteristic-table points have a characteristic code instead.
                if (functionPoints)
                {
                    this.IdiffIsFormula = ReadRowString(row,++startingIndex);
                    this.IbiasIpnFormula = ReadRowString(row,++startingIndex);
                    this.SlopeFormula = ReadRowString(row,++startingIndex);
                }
                else
                {
                    // Bias (1) and bias2 (2) are the only codes mapped. Any other byte, and every
                    // function-level point, leaves CharType at its default.
                    switch (ReadRowByte(row,(int)DiffCharTableData.IChar))
                    {
                        case 1:
                            this.CharType = EDiffElement.Bias;
                            break;
                        case 2:
                            this.CharType = EDiffElement.Bias2;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    #endregion Class F6tDifferentialCharPointsData

    #region Class F6tZoneData

    /// <summary>
    /// Holds one distance protection zone row: timing, residual compensation (KN, Theta),
    /// tolerances, characteristic angle and optional extras with their formulas, plus decoded
    /// operating mode, residual compensation mode and fault type.
    /// </summary>
    public class F6tZoneData : F6tDbData
    {

        public F6tZoneData(DataRow row)
        {
            LoadFromDataRow(row);
        }

        public int ZoneId { get; set; }
        public EFaultType FaultType { get; set; }
        public byte FaultTypeIndex { get; set; }
        public byte CharType { get; set; }
        public EOperatingMode OperatingMode { get; set; }
        public EResidualCompMode ResidualCompMode { get; set; }
        public bool ApplyGeneralTolerances { get; set; }
        public double NominalTime { get; set; }
        public double CharacteristicAngle { get; set; }
        public double KN { get; set; }
        public double Theta { get; set; }
        public double ImpedanceTolerancePlus { get; set; }
        public double ImpedanceToleranceMinus { get; set; }
        public double TimeTolerancePlus { get; set; }
        public double TimeToleranceMinus { get; set; }
        public double MinOpCurrent { get; set; }
        public double kZsFactor { get; set; }
        public double VMemoryDuration { get; set; }
        public string ZoneName { get; set; }
        public string FaultName { get; set; }
        public string NominalTimeFormula { get; set; }
        public string KNFormula { get; set; }
        public string ThetaFormula { get; set; }
        public string ImpedanceTolerancePlusFormula { get; set; }
        public string ImpedanceToleranceMinusFormula { get; set; }
        public string TimeTolerancePlusFormula { get; set; }
        public string TimeToleranceMinusFormula { get; set; }
        public string CharacteristicAngleFormula { get; set; }
        public string MinOpCurrentFormula { get; set; }
        public string kZsFactorFormula { get; set; }
        public string VMemoryDurationFormula { get; set; }
        public bool ZoneEnabled { get; set; }
        public string ZoneEnabledFormula { get; set; }

        /// <summary>
        /// Parses a data row and load variables with it's values.
        /// </summary>
        /// <param name="row">Data row that contains the reference to the properties</param>
        private void LoadFromDataRow(DataRow row)
        {
            if (row != null)
            {
                // Column count for the HasRow checks. Rows that end before the minimum current,
                // kZs, voltage memory, include and operating mode columns still load with the
                // defaults below.
                int numberOfItemsInRow = row.ItemArray.Length;

                ZoneId = ReadRowInt(row, (int)F6tDataCol.Zone_ID);
                ZoneName = ReadRowString(row, (int)F6tDataCol.Iname);
                CharType = ReadRowByte(row, (int)F6tDataCol.ICharick);
                FaultTypeIndex = ReadRowByte(row, (int)F6tDataCol.IFault);
                NominalTime = ReadRowDouble(row, (int)F6tDataCol.Time_Sec);
                KN = ReadRowDouble(row, (int)F6tDataCol.Res_Zf);
                Theta = ReadRowDouble(row, (int)F6tDataCol.Res_Q);
                ImpedanceToleranceMinus = ReadRowDouble(row, (int)F6tDataCol.ImpTol_Minus);
                ImpedanceTolerancePlus = ReadRowDouble(row, (int)F6tDataCol.ImpTol_Plus);
                // This is read as a double, like TimeTolerancePlus.
                TimeToleranceMinus = ReadRowDouble(row, (int)F6tDataCol.TimeTol_Minus);
                TimeTolerancePlus = ReadRowDouble(row, (int)F6tDataCol.TimeTol_Plus);
                CharacteristicAngle = ReadRowDouble(row, (int)F6tDataCol.Angle);
                CharacteristicAngleFormula = ReadRowFormula(row, (int)F6tDataCol.AngleFrm);
                NominalTimeFormula = ReadRowFormula(row, (int)F6tDataCol.TimeFrm);
                ImpedanceToleranceMinusFormula = ReadRowFormula(row, (int)F6tDataCol.ImpTolMinusFrm);
                ImpedanceTolerancePlusFormula = ReadRowFormula(row, (int)F6tDataCol.ImpTolPlusFrm);
                TimeToleranceMinusFormula = ReadRowFormula(row, (int)F6tDataCol.TimeTolMinusFrm);
                TimeTolerancePlusFormula = ReadRowFormula(row, (int)F6tDataCol.TimeTolPlusFrm);
                KNFormula = ReadRowFormula(row, (int)F6tDataCol.Res_ZfFrm);
                ThetaFormula = ReadRowFormula(row, (int)F6tDataCol.Res_QFrm);
                ApplyGeneralTolerances = ReadRowBoolean(row, (int)F6tDataCol.applyGeneralTol);
                // The numeric default for a missing minimum operating current is 1.0. Its formula
                // default on the next line is a separate expression string, "0.2*In_Z", so for a
                // short row the two need not agree.
                MinOpCurrent = F6tHelper.HasRow(numberOfItemsInRow, (int)F6tDataCol.Op_I) ? ReadRowDouble(row, (int)F6tDataCol.Op_I) : 1.0;
                MinOpCurrentFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)F6tDataCol.Op_I_Frm) ? ReadRowFormula(row, (int)F6tDataCol.Op_I_Frm) : "0.2*In_Z";
                kZsFactor = F6tHelper.HasRow(numberOfItemsInRow, (int)F6tDataCol.LLkZs) ? ReadRowDouble(row, (int)F6tDataCol.LLkZs) : 0.0;
                kZsFactorFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)F6tDataCol.LLkZsFrm) ? ReadRowFormula(row, (int)F6tDataCol.LLkZsFrm) : string.Empty;
                VMemoryDuration = F6tHelper.HasRow(numberOfItemsInRow, (int)F6tDataCol.VMemDur) ? ReadRowDouble(row, (int)F6tDataCol.VMemDur) : 0.0;
                VMemoryDurationFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)F6tDataCol.VMemDurFrm) ? ReadRowFormula(row, (int)F6tDataCol.VMemDurFrm) : string.Empty;
                // As with elements, a zone whose row lacks the include column counts as enabled.
                ZoneEnabled = F6tHelper.HasRow(numberOfItemsInRow, (int)F6tDataCol.iIncludedSendForm) ? ReadRowBoolean(row, (int)F6tDataCol.iIncludedSendForm) : true;
                ZoneEnabledFormula = F6tHelper.HasRow(numberOfItemsInRow, (int)F6tDataCol.iIncludedSendFormFrm) ? ReadRowFormula(row, (int)F6tDataCol.iIncludedSendFormFrm) : string.Empty;

                // A missing operating mode column is read as 0. The switch then picks whichever of
                // the four listed EOperatingMode members has the value 0, if any. A code matching
                // none of them leaves OperatingMode at its default.
                switch ((F6tHelper.HasRow(numberOfItemsInRow,(int)F6tDataCol.bIORlly)) ? ReadRowInt(row, (int)F6tDataCol.bIORlly) : 0)
                {
                    case (int)EOperatingMode.InputBinary:
                        this.OperatingMode = EOperatingMode.InputBinary;
                        break;
                    case (int)EOperatingMode.OutputContact:
                        this.OperatingMode = EOperatingMode.OutputContact;
                        break;
                    case (int)EOperatingMode.Relay_HIZ:
                        this.OperatingMode = EOperatingMode.Relay_HIZ;
                        break;
                    case (int)EOperatingMode.Trip_Close:
                        this.OperatingMode = EOperatingMode.Trip_Close;
                        break;
                }

                // Matches the stored text exactly and case-sensitively against three spellings,
                // "KN", "RN/RPh,XN/XPh" and "Z0/Z1". Any other text, an empty string included,
                // leaves ResidualCompMode unchanged.
                switch (ReadRowString(row, (int)F6tDataCol.ILdRes))
                {
                    case "KN":
                        this.ResidualCompMode = EResidualCompMode.KN;
                        break;
                    case "RN/RPh,XN/XPh":
                        this.ResidualCompMode = EResidualCompMode.RN_RPh_XN_XPh;
                        break;
                    case "Z0/Z1":
                        this.ResidualCompMode = EResidualCompMode.Z0_Z1;
                        break;
                }

                // Runs last, after FaultTypeIndex is read, to derive FaultType and FaultName from
                // it.
                SetFault(FaultTypeIndex);
            }
        }

        /// <summary>
        /// Unlike the element version, this mapping does not depend on any function type. A code
        /// outside the three zone faults leaves FaultType at its default and FaultName null.
        /// </summary>
        private void SetFault(byte faultIndex)
        {
            switch (faultIndex) // PhN = 0, Ph-Ph = 1, 3Ph = 2
            {
                case (byte)ZoneFault.FaultPhN:
                    FaultType = EFaultType.FaultPhN;
                    FaultName = "Ph-N";
                    break;
                case (byte)ZoneFault.FaultPhPh:
                    FaultType = EFaultType.FaultPhPh;
                    FaultName = "Ph-Ph";
                    break;
                case (byte)ZoneFault.Fault3Ph:
                    FaultType = EFaultType.Fault3Ph;
                    FaultName = "3-Ph";
                    break;
            }
        }
    }
    #endregion Class F6tZoneData
}
