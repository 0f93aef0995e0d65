/*
 * Converts one relay function stored in the F6T database into a RelayFunctionTime object with its
 * fault specs and time characteristic elements. ReadAndWriteIVFFunction is the entry point: it
 * loads the Elements rows for the function, stores the nominal frequency, copies the
 * function-level settings, and then hands off to SetElements. SetElements groups the elements by
 * fault type index and fills gaps in element numbering with disabled placeholder elements. For
 * each real element it reads the characteristic (table or formula) and, for version 4 databases,
 * the worksheet rows. The loaded rows and the most recently read characteristic live in fields, so
 * these reads share state across elements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obsaro.ProTesT.Common;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Converter.Library;


namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Keeps the constructor inputs and the rows read from the database in fields, which the
    /// private steps read and overwrite in turn.
    /// </summary>
    public class F6tIVFFunction
    {
        #region Fields
        /// <summary>
        /// Connection used for every query here; it is also passed on to F6tElementsData,
        /// F6tCharacteristicData and the F6tDbHelper reads.
        /// </summary>
        private OdbcDb _odbcDb;
        /// <summary>
        /// Relay passed to F6tHelper.GetVT and GetCT when the function's VT and CT are set.
        /// </summary>
        private Relay m_oRelay;
        /// <summary>
        /// Supplies the function ID used in the queries, the function type that selects the scaling
        /// rules, and every function-level setting copied in WriteElementParameters.
        /// </summary>
        private F6tRelayFunctionData _relayFunctionData;
        /// <summary>
        /// Used by GetPickupSettingValue for Frequency and VoltsPerHertz; the 60.0 default holds
        /// only until ReadAndWriteIVFFunction stores the caller's value.
        /// </summary>
        double m_dNominalFrequency = 60.0;
        /// <summary>
        /// When false, WriteWorksheetInfo is skipped for every element.
        /// </summary>
        private bool m_bIsF6TesTVer4 = true;
        /// <summary>
        /// Filled by ReadElementsDataFromDb with one entry per Elements row, then split by fault
        /// type index in GetFaultwiseElementData.
        /// </summary>
        List<F6tElementsData> _elementDataList = new List<F6tElementsData>();
        /// <summary>
        /// The characteristic read most recently; WriteCharacteristicDetails overwrites it for each
        /// element before using it.
        /// </summary>
        F6tCharacteristicData _f6tCharacteristicData;
        /// <summary>
        /// Only one of this list and the time dial list is replaced per characteristic, chosen by
        /// EquationId; the other keeps its earlier contents.
        /// </summary>
        List<F6tConstantData> _f6tConstantData = new List<F6tConstantData>();
        List<F6tTimeDialData> _f6tTimeDialDataList = new List<F6tTimeDialData>();
        /// <summary>
        /// Scratch list that WriteWorksheetInfo replaces for each element.
        /// </summary>
        List<F6tWorksheetData> cF6tWorksheetDataList = new List<F6tWorksheetData>();       
     
        #endregion

        #region Properties

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the arguments; no database access happens until ReadAndWriteIVFFunction is
        /// called.
        /// </summary>
        public F6tIVFFunction(F6tRelayFunctionData relayFunctionData, OdbcDb odbcDb, Relay oRelay, bool bIsF6TesTVer4)
        {
            _relayFunctionData = relayFunctionData;
            _odbcDb = odbcDb;
            m_oRelay = oRelay;
            m_bIsF6TesTVer4 = bIsF6TesTVer4;
        }


        #endregion

        #region Public Method
        /// <summary>
        /// The frequency must be stored before WriteElementParameters runs, because pickup values
        /// for Frequency and VoltsPerHertz are computed from it during writing. Example: passing
        /// 50.0 turns a Frequency element with multiplier 0.98 into a pickup of 49.0 instead of
        /// 58.8.
        /// </summary>
        public RelayFunctionTime ReadAndWriteIVFFunction(double dNominalFrequency)
        {           
            ReadElementsDataFromDb();
            m_dNominalFrequency = dNominalFrequency;
            return WriteElementParameters();
        }

        /// <summary>
        /// To read the elements data for the function from F6T
        /// </summary>
        private void ReadElementsDataFromDb()
        {
            DataSet dataSet = null;
            try
            {
                // Selects every Elements row that belongs to this relay function, matched by its
                // ID.
                string sQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Elements WHERE Relay_Fn_ID = {0} ",
                    _relayFunctionData.RelayFunId);

                dataSet = _odbcDb.ExecuteDataSet(sQuery);
            }
            catch(ObsaroException err)
            {
                // When the query throws, nothing is read and the error reaches the caller.
                throw err;
            }

            // A null data set or an empty table leaves the element list as it is, so SetElements
            // then adds no fault specs.
            if (dataSet != null)
            {
                F6tElementsData oTimeCharacteristicElement = null;

                DataTable dataTable = dataSet.Tables[0];
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                  
                    foreach (DataRow row in dataTable.Rows)
                    {
                        oTimeCharacteristicElement = null;
                        cF6tWorksheetDataList.Clear();
                        // Each row becomes one F6tElementsData built with the function type. Rows
                        // are kept in query order, and GetFaultwiseElementData sorts them later.
                        oTimeCharacteristicElement = new F6tElementsData(row, _odbcDb, _relayFunctionData.FunctionType);
                        if (oTimeCharacteristicElement != null)
                        {
                            _elementDataList.Add(oTimeCharacteristicElement);
                        }
                    }
                }
            }
        }

        private void ReadF6tCharacteristicDataFromDb(int charId)
        {
            DataSet dataSet = null;
            try
            {
                // Selects the characteristic with the given ID.
                string sQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Characteristics WHERE Char_ID = {0} ",
                    charId);

                dataSet = _odbcDb.ExecuteDataSet(sQuery);
            }
            catch(ObsaroException err)
            {
                throw err;
            }

            if (dataSet != null)
            {
                DataTable dataTable = dataSet.Tables[0];
                if (dataTable != null)
                {
                    F6tCharacteristicData dataRow = null;

                    // If several rows come back, the last one is kept. If no rows come back, the
                    // field keeps the characteristic from the previous element, or stays null on
                    // the first.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        dataRow = null;

                        dataRow = new F6tCharacteristicData(row, _odbcDb);
                        if (dataRow != null)
                        {
                            _f6tCharacteristicData = dataRow;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs _f6tCharacteristicData to be set first; WriteCharacteristicDetails does this by
        /// calling ReadF6tCharacteristicDataFromDb just before. EquationId 0 reads the time dial
        /// rows, and any other value reads the formula constants.
        /// </summary>
        public void ReadConstantTimeDialDataFromDb()
        {
            if (_f6tCharacteristicData.EquationId == 0)
            {
                _f6tTimeDialDataList = F6tDbHelper.ReadF6tTimDailDataFromDb(_f6tCharacteristicData.CharacteristicId, _odbcDb);
            }
            else
            {
                _f6tConstantData = F6tDbHelper.ReadF6tConstantDataFromDb(_f6tCharacteristicData.CharacteristicId, _odbcDb);
            }
        }       

        #endregion

        #region Private Method

        /// <summary>
        /// To write the elements details into IVF Function
        /// </summary>
        /// <returns>IVFFunction</returns>
        private RelayFunctionTime WriteElementParameters()
        {
            // Creates the function object for the stored type and name. The lines after it copy
            // settings onto it, and SetElements adds the fault specs at the end.
            RelayFunctionTime oIVFFunction = RelayFunctionTime.Create(_relayFunctionData.FunctionType, _relayFunctionData.FunctionName);

            oIVFFunction.Enabled.CurrentValue = _relayFunctionData.Enabled;
            oIVFFunction.Enabled.InvariantFormula = _relayFunctionData.EnabledFormula;

            oIVFFunction.InherentOperatingTime.InvariantFormula = _relayFunctionData.InherentOpTimeFormula;
            oIVFFunction.DisplayLevel = _relayFunctionData.PrimarySecondary;
            // The stored inherent operating time is read as a value in cycles.
            oIVFFunction.InherentOperatingTime.SetCurrentValueInUnits(_relayFunctionData.InherentOpTime, EDisplayUnitsTime.Cycles);
            
            // For Voltage VT Ratio and for CurrentCT Ratio
            if (_relayFunctionData.FunctionType == EFunctionType.Voltage || _relayFunctionData.FunctionType == EFunctionType.VoltsPerHertz)
            {
                // Example: a stored tolerance of 120 with an effective VT ratio of 1000 becomes
                // 0.12. Frequency falls to the last branch, so its value is copied unchanged.
                oIVFFunction.AbsMinAmplitudeTolerance.CurrentValue = _relayFunctionData.ToleranceAbsolute / _relayFunctionData.EffectiveVTR;
            }
            else if (_relayFunctionData.FunctionType == EFunctionType.Current)
            {
                oIVFFunction.AbsMinAmplitudeTolerance.CurrentValue = _relayFunctionData.ToleranceAbsolute / _relayFunctionData.EffectiveCTR;
            }
            else
            {
                oIVFFunction.AbsMinAmplitudeTolerance.CurrentValue = _relayFunctionData.ToleranceAbsolute;
            }

            oIVFFunction.AbsMinAmplitudeTolerance.InvariantFormula = _relayFunctionData.ToleranceAbsoluteFormula;

            oIVFFunction.AbsMinTimeTolerance.CurrentValue = _relayFunctionData.TimeToleranceAbsolute;
            oIVFFunction.AbsMinTimeTolerance.InvariantFormula = _relayFunctionData.TimeToleranceAbsoluteFormula;

            oIVFFunction.TimeTolerances.Plus.CurrentValue = _relayFunctionData.TimeTolerancePlus;
            oIVFFunction.TimeTolerances.Plus.InvariantFormula = _relayFunctionData.TimeTolerancePlusFormula;

            oIVFFunction.TimeTolerances.Minus.CurrentValue = _relayFunctionData.TimeToleranceMinus;
            oIVFFunction.TimeTolerances.Minus.InvariantFormula = _relayFunctionData.TimeToleranceMinusFormula;

            oIVFFunction.AmplitudeTolerances.Plus.CurrentValue = _relayFunctionData.TolerancePlus;
            oIVFFunction.AmplitudeTolerances.Plus.InvariantFormula = _relayFunctionData.TolerancePlusFormula;

            oIVFFunction.AmplitudeTolerances.Minus.CurrentValue = _relayFunctionData.ToleranceMinus;
            oIVFFunction.AmplitudeTolerances.Minus.InvariantFormula = _relayFunctionData.ToleranceMinusFormula;

            oIVFFunction.NominalVoltagePhPh.CurrentValue = _relayFunctionData.NominalVoltage;
            // Phase-to-neutral is derived from the stored phase-to-phase value; for example, 120 /
            // √3 ≈ 69.28.
            oIVFFunction.NominalVoltagePhN.CurrentValue = _relayFunctionData.NominalVoltage / Math.Sqrt(3);
            oIVFFunction.NominalVoltagePhN.InvariantFormula = _relayFunctionData.NominalVoltagePhNFormula;
            oIVFFunction.NominalVoltagePhPh.InvariantFormula = _relayFunctionData.NominalVoltagePhPhFormula;
            oIVFFunction.NominalCurrent.CurrentValue = _relayFunctionData.NominalCurrent;
            oIVFFunction.NominalCurrent.InvariantFormula = _relayFunctionData.NominalCurrentFormula;
            // The label depends on the function type, giving names such as Voltage_VT and
            // Voltage_CT, or Overcurrent_VT and Overcurrent_CT for Current.
            oIVFFunction.VT = F6tHelper.GetVT(m_oRelay, _relayFunctionData, GetVTCTLabel(_relayFunctionData.FunctionType) + "_VT");
            oIVFFunction.CT = F6tHelper.GetCT(m_oRelay, _relayFunctionData, GetVTCTLabel(_relayFunctionData.FunctionType) + "_CT");
            // Elements are added last, after every function-level field is set; SetElements may
            // also set NegativeSequenceSetting on this object.
            SetElements(oIVFFunction);
            return oIVFFunction;
        }

        private void WriteCharacteristicDetails(int charId, TimeCharacteristicElement oElement)
        {
            // The characteristic must be read before the constant or time dial data, because
            // ReadConstantTimeDialDataFromDb uses its ID and EquationId. Both reads run for every
            // element, even when elements share a characteristic.
            ReadF6tCharacteristicDataFromDb(charId);
            ReadConstantTimeDialDataFromDb();

            if (_f6tCharacteristicData.EquationId == 0)//Table with InvTime Characteristics 
            {
                CharacteristicLibrary oInvTimeCharacteristic = new CharacteristicLibrary();
                // A new, empty CharacteristicLibrary is passed for each table characteristic,
                // together with the time dial rows just read.
                oElement.Characteristic = F6tHelper.WriteTableTimeCharacteristic(_f6tCharacteristicData, _f6tTimeDialDataList, oInvTimeCharacteristic, false);
            }
            else
            {
                // A formula characteristic also gives the element an Equation built from the same
                // characteristic row and stamped with the current UTC time.
                oElement.Characteristic = F6tHelper.WriteFormulaTimeCharacteristic(_f6tCharacteristicData, _f6tConstantData, false);
                Equation oEqn = new Equation();
                oEqn.Characteristic = _f6tCharacteristicData.CharFunctionType;
                oEqn.Name = _f6tCharacteristicData.EquationName;
                oEqn.InvariantFormula = _f6tCharacteristicData.Equation;
                oEqn.ChangeInfo.Owner = "OBSARO";
                // Locked is the inverse of CanEqnBeEdited.
                oEqn.Locked = !_f6tCharacteristicData.CanEqnBeEdited;
                oEqn.ChangeInfo.DateModified_utc = DateTime.UtcNow;
                oElement.Equation = oEqn;
            }
        }

        /// <summary>
        /// To set the Elements of IVF Function
        /// </summary>
        /// <param name="oIVFFunction">IVFFunction</param>
        private void SetElements(RelayFunctionTime oIVFFunction)
        {
            // Fault type indexes 0 to 3 are visited in order, so fault specs are added to the
            // function in index order.
            const int cFaultTypes = 4;

            TimeFaultSpec oTimeFaultSpec = null;

            for (byte faultTypeIdx = 0; faultTypeIdx < cFaultTypes; faultTypeIdx++)
            {
                //If Fault Spec heading is no table only, Element tables should not be created. 
                List<F6tElementsData> result = GetFaultwiseElementData(faultTypeIdx);
                // A fault type index with no elements gets no fault spec at all.
                if (result.Count > 0)
                {
                    oTimeFaultSpec = new TimeFaultSpec();

                    // Next free slot numbers, kept separately for over elements (phaseASetCount)
                    // and under elements (phaseBSetCount), and reset for each fault type.
                    int phaseASetCount = 0;
                    int phaseBSetCount = 0;

                    foreach (var oElementValue in result)
                    {
                        // Every element in the group writes the spec's fault type and label, so
                        // the last element in ElementType order decides both.
                        oTimeFaultSpec.FaultType = oElementValue.FaultType;
                        oTimeFaultSpec.Label = oElementValue.FaultName;

                        TimeCharacteristicElement oDummyCharacteristicElement;

                        int iElementTypeNoToCreate = oElementValue.ElementType;
                        int i = phaseBSetCount;
                        // Over elements have 4 subtracted from their ElementType to get their slot
                        // number. Example: an over element with ElementType 6 gets slot 2, and an
                        // under element with ElementType 2 also gets slot 2.
                        if (!oElementValue.IsUnder)
                        {
                            iElementTypeNoToCreate -= 4;
                            i=phaseASetCount;
                        }

                        // Disabled placeholder elements are added until the list reaches the slot
                        // just before this element's number, so the element lands at its own
                        // position. Element numbers start at 0. Example: with a count of 0 and a
                        // target of 3, the loop adds placeholders 0 to 2, leaves i at 4, and the
                        // real element becomes the fourth entry. If the target is at or below the
                        // count, no placeholder is added.
                        while (i++ < iElementTypeNoToCreate)
                        {
                            // The placeholder is disabled and linked to the spec. AddElement is
                            // given the same element data, so the placeholder goes into the same
                            // under or over list as the real element.
                            oDummyCharacteristicElement = new TimeCharacteristicElement();
                            oDummyCharacteristicElement.ParentSpec = oTimeFaultSpec;
                            oDummyCharacteristicElement.Enabled.CurrentValue = false;
                            AddElement(oTimeFaultSpec, oElementValue, oDummyCharacteristicElement);
                            // Checked only in debug builds: the placeholder must be reachable
                            // through the spec's Elements.
                            System.Diagnostics.Debug.Assert(oTimeFaultSpec.Elements.Contains(oDummyCharacteristicElement));
                        }
                        // The counter keeps i, which is one past the slot the real element takes.
                        // Example: a target of 2 from a count of 0 leaves the count at 3, so a
                        // following element with target 3 adds no placeholder. Each element raises
                        // the count by at least one, so a duplicate target is simply appended.
                        if (oElementValue.IsUnder)
                        {
                            phaseBSetCount = i;
                        }
                        else
                        {
                            phaseASetCount = i;
                        }

                        TimeCharacteristicElement oElement = new TimeCharacteristicElement();
                        double dDivisor = 1.0;
                        // The divisor becomes √3 for Voltage with LineLine, NegativeSeq or
                        // Residual faults, and for VoltsPerHertz with LineLine only. Because &&
                        // binds tighter than ||, the condition splits into exactly those two
                        // groups; every other case keeps 1.
                        if ((_relayFunctionData.FunctionType == EFunctionType.Voltage && (oElementValue.FaultType == EFaultType.LineLine || oElementValue.FaultType == EFaultType.NegativeSeq || oElementValue.FaultType == EFaultType.Residual)) ||
                            _relayFunctionData.FunctionType == EFunctionType.VoltsPerHertz && oElementValue.FaultType == EFaultType.LineLine)
                        {
                            dDivisor = Math.Sqrt(3);
                        }

                        // Create an instance of TimeCharacteristicElement class and fill with the corresponding details of the respective Element
                        oElement.ParentSpec = oTimeFaultSpec;
                        // PickupSetting gets the stored multiplier scaled by
                        // GetPickupSettingValue, while PickupMultiplier below keeps the unscaled
                        // stored value.
                        oElement.CharacteristicMultiplier.CurrentValue = 1.0;
                        oElement.PickupSetting.CurrentValue = GetPickupSettingValue(_relayFunctionData.FunctionType, oElementValue.PickupSetting, dDivisor);
                        oElement.PickupSetting.InvariantFormula = oElementValue.PickupSettingValueFormula;
                        oElement.Label = oElementValue.ElementName;
                        oElement.Enabled.CurrentValue = oElementValue.Enabled;
                        oElement.Enabled.InvariantFormula = oElementValue.EnabledFormula;

                        oElement.TimeDialSetting.CurrentValue = oElementValue.TimeSetting;
                        oElement.TimeDialSetting.InvariantFormula = oElementValue.TimeSettingFormula;
                        oElement.PickupMultiplier.CurrentValue = oElementValue.PickupSetting;
                        oElement.PickupMultiplier.InvariantFormula = oElementValue.PickupSettingFormula;
                        oElement.Family = oElementValue.ManufacturerName;
                        oElement.CharacteristicReference.CurrentValue = oElementValue.CharacteristicName;
                        oElement.CharacteristicReference.InvariantFormula = oElementValue.CharFormula;

                        oElement.ApplyDefaultTolerances.CurrentValue =oElementValue.ApplyGeneralTolerances;
                        oElement.ResetTimeConstant.CurrentValue = oElementValue.ResetTimeConstant;
                        oElement.ResetTimeConstant.InvariantFormula = oElementValue.ResetTimeConstantFormula;
                        oElement.UseDefaultResetTimeConstant.CurrentValue = oElementValue.UseDefaultResetTimeConstant;
                        oElement.UseDefaultResetTimeConstant.InvariantFormula = oElementValue.UseDefaultResetTCFormula;

                        oElement.TimeTolerances.Plus.CurrentValue = oElementValue.TimeTolerancePlus;
                        oElement.TimeTolerances.Plus.InvariantFormula = oElementValue.TimeTolerancePlusFormula;

                        oElement.TimeTolerances.Minus.CurrentValue = oElementValue.TimeToleranceMinus;
                        oElement.TimeTolerances.Minus.InvariantFormula = oElementValue.TimeToleranceMinusFormula;

                        oElement.AmplitudeTolerances.Plus.CurrentValue = oElementValue.TolerancePlus;
                        oElement.AmplitudeTolerances.Plus.InvariantFormula = oElementValue.TolerancePlusFormula;

                        oElement.AmplitudeTolerances.Minus.CurrentValue = oElementValue.ToleranceMinus;
                        oElement.AmplitudeTolerances.Minus.InvariantFormula = oElementValue.ToleranceMinusFormula;
                        
                        // Queries the database for this element's characteristic and sets its
                        // Characteristic, plus its Equation for formula characteristics.
                        WriteCharacteristicDetails(oElementValue.CharId, oElement);

                        // If F6t ver 4 (for f6t ver3 libaray tables not present)
                        if (m_bIsF6TesTVer4)
                        {
                            WriteWorksheetInfo(oElement, oElementValue.ElementId);
                        }

                        // The real element is added after its placeholders, so it lands in its own
                        // slot.
                        AddElement(oTimeFaultSpec, oElementValue, oElement);

                        // Read 46Q settings for OC function
                        if (_relayFunctionData.FunctionType == EFunctionType.Current &&
                            oElementValue.FaultType == EFaultType.NegativeSeq &&
                            !oIVFFunction.NegativeSequenceSetting)
                        {
                            // Assigned only while still false, so once any NegativeSeq element of
                            // a Current function has Is3I2 set, later elements cannot clear it.
                            oIVFFunction.NegativeSequenceSetting = oElementValue.Is3I2;
                        }
                        

                    }
                    // The spec is added once, after all of its elements and placeholders.
                    oIVFFunction.AddNewFault(oTimeFaultSpec);
                }
            }
        }

        private void AddElement(TimeFaultSpec oTimeFaultSpec, F6tElementsData oElementData, TimeCharacteristicElement oElement)
        {
            // Only VF test elements are split by IsUnder; every other element goes to the over
            // list, even when IsUnder is true.
            if (oElementData.IsVFTest)
            {
                if (oElementData.IsUnder)
                {
                    oTimeFaultSpec.UnderTimeElements.Add(oElement);
                }
                else
                {
                    oTimeFaultSpec.OverTimeElements.Add(oElement);
                }
            }
            else
            {
                oTimeFaultSpec.OverTimeElements.Add(oElement);
            }
        }

        /// <summary>
        /// To get Faultwise Elements data from the Set of Elements
        /// </summary>
        /// <param name="faultTypeIdx">Fault Type Index value</param>
        /// <returns>Faultwise Elements Data list</returns>
        private List<F6tElementsData> GetFaultwiseElementData(byte faultTypeIdx)
        {
            List<F6tElementsData> foundResult = new List<F6tElementsData>();

            if (_elementDataList.Count > 0)
            {
                // Keeps the elements whose FaultTypeIndex matches and sorts them by ascending
                // ElementType. OrderBy is stable, so equal ElementTypes keep the order read from
                // the database. SetElements fills slots left to right, so an element arriving with
                // a lower target would be appended instead of placed.
                foreach (var result in _elementDataList.Where(result => result.FaultTypeIndex == faultTypeIdx).OrderBy(result => result.ElementType))
                {
                    foundResult.Add(result);
                }
            }
            // Returns an empty list, not null, when nothing matches.
            return foundResult;
        }

        private void WriteWorksheetInfo(TimeCharacteristicElement oElement, int iElementId)
        {
            cF6tWorksheetDataList.Clear();
            // Rows are read by element ID and relay function ID with worksheet type Worksheet.
            // Each row becomes one WorksheetEntry, appended to the element in the order returned.
            cF6tWorksheetDataList = F6tDbHelper.ReadF6tWroksheetFromDb(iElementId,_relayFunctionData.RelayFunId, _odbcDb, EWorksheetType.Worksheet, 
                3);

            for (int i = 0; i < cF6tWorksheetDataList.Count; i++)
            {
                WorksheetEntry oWorksheetEntry = F6tHelper.WriteWorksheetRecord(cF6tWorksheetDataList[i]);
                oElement.Worksheet.Add(oWorksheetEntry);
            }
        }

        private double GetPickupSettingValue(EFunctionType eFunctionType, double dPickupMultiplier, double dDivisor)
        {
            // Multiplies the pickup multiplier by the nominal value for the function type.
            double dResult = 0.0;
            switch (eFunctionType)
            {
                case EFunctionType.Current:
                    {
                        // Example: multiplier 2.0 with nominal current 5 gives 10.
                        dResult = dPickupMultiplier * _relayFunctionData.NominalCurrent;
                    }
                    break;
                case EFunctionType.Voltage:
                    {
                        // Example: multiplier 1.1 with nominal voltage 120 gives 132 with a
                        // divisor of 1, or about 76.21 with a divisor of √3.
                        dResult = dPickupMultiplier * _relayFunctionData.NominalVoltage / dDivisor;
                    }
                    break;
                case EFunctionType.Frequency:
                    {
                        // Uses the frequency stored by ReadAndWriteIVFFunction; for example, 0.98
                        // × 60 = 58.8.
                        dResult = dPickupMultiplier * m_dNominalFrequency;
                    }
                    break;
                case EFunctionType.VoltsPerHertz:
                    {
                        // The divisor and the frequency both divide the result; for example, 1.1 ×
                        // 120 / (1 × 60) = 2.2.
                        dResult = dPickupMultiplier * _relayFunctionData.NominalVoltage / (dDivisor * m_dNominalFrequency);
                    }
                    break;
                default:
                    {
                        // Any function type not listed gets a pickup of 0.
                        dResult = 0.0;
                    }
                    break;
            }

            return dResult;
        }

        /// <summary>
        /// Prefix for the VT and CT names passed to F6tHelper; Current and any type not listed fall
        /// through to Overcurrent.
        /// </summary>
        private string GetVTCTLabel(EFunctionType eFunctionType)
        {
            switch (eFunctionType)
            {
                case EFunctionType.Voltage:
                    return "Voltage";                  
                case EFunctionType.Frequency:
                    return "Frequency";                    
                case EFunctionType.VoltsPerHertz:
                    return "VoltsPerHz";                    
                default:
                    return "Overcurrent";                    
            }
        }
        #endregion
    }
}
