/*
 * Converts one relay function's differential settings from an ODBC source database into a
 * RelayFunctionDifferential model. ReadAndWrite first loads the per-winding compensation rows and
 * the differential element rows into member lists. WriteParameters then builds the model from the
 * relay function data and from those lists. While writing, characteristic points and worksheet
 * entries are queried per element into shared scratch lists that are cleared before each read, so
 * they only ever hold the rows of the latest query. Worksheet rows are read only when the version
 * 4 flag is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obsaro.Converter.Library;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Exposes differential function data in F6T.
    /// </summary>
    public class F6tDifferentialFunction
    {

        /// <summary>
        /// Element rows in query order (by IDiff_Type), keeping only rows whose PickupSetting is
        /// above zero. Entry 0 supplies the function constants in WriteParameters, and each entry
        /// becomes one differential element.
        /// </summary>
        List<F6tDifferentialFunctionData> _diffFunctionDataList = new List<F6tDifferentialFunctionData>();
        /// <summary>
        /// One entry per RelayCompSetting row, ordered by Wdg_No. List position i is written out as
        /// winding number 1 + i in WriteCompensationSettings.
        /// </summary>
        List<F6tRelayCompSettingData> _relayCompSettingDataList = new List<F6tRelayCompSettingData>();
        /// <summary>
        /// Scratch list that ReadDifferentialCharPointsDataFromDb refills for each element and that
        /// WriteDifferentialCharPoints consumes straight away.
        /// </summary>
        List<F6tDifferentialCharPointsData> _diffCharPointsDataList = new List<F6tDifferentialCharPointsData>();
        private OdbcDb _odbcDb;
        private string _manufacturer;
        private F6tRelayFunctionData _relayFunctionData;
        /// <summary>
        /// Scratch worksheet rows. The list is replaced by every read, so it holds only the rows of
        /// the most recent worksheet query.
        /// </summary>
        List<F6tWorksheetData> cF6tWorksheetDataList = new List<F6tWorksheetData>();
        /// <summary>
        /// Gates every worksheet query in this class. The constructor always overwrites this
        /// initial value.
        /// </summary>
        private bool m_bIsF6TesTVer4 = true;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="F6tDifferentialFunction"/> class.
        /// </summary>
        /// <param name="relayFunctionData">The relay function data.</param>
        /// <param name="odbcDb">The odbc database.</param>
        /// <param name="manufacturer">The manufacturer.</param>
        /// <param name="bIsF6TesTVer4">Whether the source is an F6TesT version 4 database.</param>
        public F6tDifferentialFunction(F6tRelayFunctionData relayFunctionData, OdbcDb odbcDb, string manufacturer, bool bIsF6TesTVer4)
        {
            // The constructor only stores its arguments; nothing touches the database until
            // ReadAndWrite runs.
            _relayFunctionData = relayFunctionData;
            _odbcDb = odbcDb;
            _manufacturer = manufacturer;
            m_bIsF6TesTVer4 = bIsF6TesTVer4;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads the and writes.
        /// </summary>
        /// <returns></returns>
        public RelayFunctionDifferential ReadAndWrite()
        {
            // Both reads must finish before WriteParameters, because writing only walks the filled
            // lists. Neither read clears its list, so a second call on the same instance appends
            // the rows again and yields duplicate windings and elements.
            ReadRelayCompSettingDataFromDb();
            ReadDifferentialFunctionDataFromDb();
            return WriteParameters();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the differential function data from db.
        /// </summary>
        private void ReadDifferentialFunctionDataFromDb()
        {
            DataSet ds = null;
            try
            {
                // The relay function id is formatted into the SQL text. ORDER BY IDiff_Type fixes
                // the element order and decides which row is first, and the first row supplies the
                // constants.
                string strSQL = ConverterHelper.BuildFormattedString("SELECT * FROM Differential_Function WHERE Relay_Fn_ID = {0} ORDER BY IDiff_Type", _relayFunctionData.RelayFunId);
                ds = _odbcDb.ExecuteDataSet(strSQL);
            }
            catch (ObsaroException doblex)
            {
                // ObsaroException is rethrown to the caller; other exception types pass up without
                // being caught here.
                throw doblex;
            }
            // A null data set, or a first table with no rows, leaves the element list empty.
            // WriteParameters then keeps the constants as Create left them and adds no
            // differential elements.
            if (ds != null)
            {
                F6tDifferentialFunctionData data = null;
                DataTable oF6tDifferentialFunctionDataTable = ds.Tables[0];
                if (oF6tDifferentialFunctionDataTable != null && oF6tDifferentialFunctionDataTable.Rows.Count > 0)
                {
                    foreach (DataRow row in oF6tDifferentialFunctionDataTable.Rows)
                    {
                        // Rows with a pickup setting of zero or below are dropped. For example, a
                        // row with PickupSetting 0 never becomes an element and cannot supply the
                        // constants.
                        data = null;
                        //Populate F6tDifferentialFunctionData from DataRow..
                        data = new F6tDifferentialFunctionData(row, _odbcDb);
                       //There are some cases where we need to ignore the data..
                        if (data != null&& data.PickupSetting > 0)
                        {
                            //add to F6tDifferentialFunctionData list
                            _diffFunctionDataList.Add(data);
                            // For each kept row, the worksheet query result replaces
                            // cF6tWorksheetDataList. WriteWorksheetInfo clears and re-queries the
                            // list before it adds any entries to the model.
                            if (m_bIsF6TesTVer4)
                            {
                                //Read the worksheet values from the database
                                cF6tWorksheetDataList = F6tDbHelper.ReadF6tWroksheetFromDb(data.IDiffId, _relayFunctionData.RelayFunId, _odbcDb, EWorksheetType.Worksheet, 4);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the relay comp setting data from db.
        /// </summary>
        private void ReadRelayCompSettingDataFromDb()
        {
            DataSet ds = null;
            try
            {
                // ORDER BY Wdg_No decides which row becomes winding 1, winding 2 and so on,
                // because names are later assigned by list position.
                string strSQL = ConverterHelper.BuildFormattedString("SELECT * FROM RelayCompSetting WHERE Relay_Fn_ID = {0} ORDER BY Wdg_No", _relayFunctionData.RelayFunId);
                ds = _odbcDb.ExecuteDataSet(strSQL);
            }
            catch (ObsaroException doblex)
            {
                throw doblex;
            }
            // A null data set or an empty table means the model gets no compensation settings.
            if (ds != null)
            {
                F6tRelayCompSettingData data = null;
                DataTable oF6tRelayCompSettingDataTable = ds.Tables[0];
                if (oF6tRelayCompSettingDataTable != null && oF6tRelayCompSettingDataTable.Rows.Count > 0)
                {
                    foreach (DataRow row in oF6tRelayCompSettingDataTable.Rows)
                    {
                        // Unlike the element rows, every compensation row is kept; no value filter
                        // applies.
                        data = null;
                        //Populate F6tRelayCompSettingData from DataRow..
                        data = new F6tRelayCompSettingData(row,_odbcDb);
                        if (data != null)
                        {
                            //add to F6tRelayCompSettingData list
                            _relayCompSettingDataList.Add(data);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the differential char points data from db.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="functionPoints">Whether the points are function level points.</param>
        private void ReadDifferentialCharPointsDataFromDb(int id, bool functionPoints)
        {
            // Clearing before the query means each element receives only its own points. If the
            // query returns no rows, the characteristic is built with no points.
            DataSet ds = null;
            //Clear the char points list before reading..
            // Since it is out of the loop 
            // the new elements read are stacked upon old ones.
            _diffCharPointsDataList.Clear();
            try
            {            
                string strSQL = string.Empty;
                //If the function is function level then the function points need to be retrieved from the 
                // points table, otherwise from the CharPointsTable.
                if (!functionPoints)       
                {
                    // Device-level characteristics: the id is matched against Char_ID in DiffChar,
                    // and points keep their Sl_No order.
                    strSQL = ConverterHelper.BuildFormattedString("SELECT * FROM DiffChar WHERE Char_ID = {0} ORDER BY Sl_No", id);
                }
                else
                {
                    // Function-level points: the same id the caller passes, the element's
                    // CharacteristicId, is matched against IDiff_ID, and points keep their
                    // Order_Number order.
                    strSQL = ConverterHelper.BuildFormattedString("SELECT * FROM Differential_Function_Points WHERE IDiff_ID = {0} ORDER BY Order_Number", id);
                }
                ds = _odbcDb.ExecuteDataSet(strSQL);
            }
            catch (ObsaroException doblex)
            {
                throw doblex;
            }

            if (ds != null)
            {
                F6tDifferentialCharPointsData data = null;
                DataTable oF6tDiffCharDataTable = ds.Tables[0];
                if (oF6tDiffCharDataTable != null && oF6tDiffCharDataTable.Rows.Count > 0)
                {
                    foreach (DataRow row in oF6tDiffCharDataTable.Rows)
                    {
                        // functionPoints is passed to each row object so it knows which of the two
                        // tables the row came from.
                        data = null;
                        //Populate F6tDifferentialCharPointsData from DataRow..
                        data = new F6tDifferentialCharPointsData(row,functionPoints);
                        if (data != null)
                        {                           
                            //add F6tDifferentialCharPointsData to Char_List list
                            _diffCharPointsDataList.Add(data);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the parameters.
        /// </summary>
        private RelayFunctionDifferential WriteParameters()
        {
            // Create takes the function name. Most settings below are copied as a pair, a
            // CurrentValue and its InvariantFormula.
            RelayFunctionDifferential oFunctionDifferential = RelayFunctionDifferential.Create(_relayFunctionData.FunctionName);
            oFunctionDifferential.Enabled.CurrentValue = _relayFunctionData.Enabled;
            oFunctionDifferential.Enabled.InvariantFormula = _relayFunctionData.EnabledFormula;
            oFunctionDifferential.ReferenceCurrent.CurrentValue = _relayFunctionData.RefCurrent;
            oFunctionDifferential.ReferenceCurrent.InvariantFormula = _relayFunctionData.RefCurrentFormula;
            // The stored ThetaOrDiffEquation value is converted to the model's bias equation
            // through AsIBiasEquation.
            oFunctionDifferential.IBiasEquation = RelayFunctionDifferential.AsIBiasEquation(_relayFunctionData.ThetaOrDiffEquation);
            //Constants Tab
            // Since older versions had only one row in diff function, 
            //we read only the first value, despite the naming conventions.
            if (_diffFunctionDataList.Count > 0)
            {
                // Only entry 0 is used. For example, with three kept rows, the constants come from
                // the row with the lowest IDiff_Type whose pickup is positive.
                oFunctionDifferential.ConstantA.CurrentValue = _diffFunctionDataList[0].ConstantA;
                oFunctionDifferential.ConstantA.InvariantFormula = _diffFunctionDataList[0].ConstantAFormula;
                oFunctionDifferential.ConstantB.CurrentValue = _diffFunctionDataList[0].ConstantB;
                oFunctionDifferential.ConstantB.InvariantFormula = _diffFunctionDataList[0].ConstantBFormula;
                oFunctionDifferential.ConstantC.CurrentValue = _diffFunctionDataList[0].ConstantC;
                oFunctionDifferential.ConstantC.InvariantFormula = _diffFunctionDataList[0].ConstantCFormula;
            }
            //Ratio Compensation
            oFunctionDifferential.NumberOfPhases = _relayFunctionData.NumberOfPhases;
            // The ratio compensation winding number and the primary/secondary tap choice come from
            // the relay function record, not from the compensation rows.
            oFunctionDifferential.WindingNo.CurrentValue = _relayFunctionData.RatioCompWindingNo;
            oFunctionDifferential.TapSettingIn = _relayFunctionData.PrimarySecondary;
            
            //Tolerances
            oFunctionDifferential.TimeTolerances.Plus.CurrentValue = _relayFunctionData.TimeTolerancePlus;
            oFunctionDifferential.TimeTolerances.Plus.InvariantFormula = _relayFunctionData.TimeTolerancePlusFormula;
            oFunctionDifferential.TimeTolerances.Minus.CurrentValue = _relayFunctionData.TimeToleranceMinus;
            oFunctionDifferential.TimeTolerances.Minus.InvariantFormula = _relayFunctionData.TimeToleranceMinusFormula;

            oFunctionDifferential.AmplitudeTolerances.Plus.CurrentValue = _relayFunctionData.TolerancePlus;
            oFunctionDifferential.AmplitudeTolerances.Plus.InvariantFormula = _relayFunctionData.TolerancePlusFormula;
            oFunctionDifferential.AmplitudeTolerances.Minus.CurrentValue = _relayFunctionData.ToleranceMinus;
            oFunctionDifferential.AmplitudeTolerances.Minus.InvariantFormula = _relayFunctionData.ToleranceMinusFormula;
            oFunctionDifferential.AbsMinCurrentTolerance.CurrentValue = _relayFunctionData.ToleranceAbsolute;
            oFunctionDifferential.AbsMinCurrentTolerance.InvariantFormula = _relayFunctionData.ToleranceAbsoluteFormula;
            // The absolute time tolerance is set with SetCurrentValueInUnits and Formula, unlike
            // the other tolerances, which use CurrentValue and InvariantFormula.
            oFunctionDifferential.AbsMinTimeTolerance.SetCurrentValueInUnits(_relayFunctionData.TimeToleranceAbsolute);
            oFunctionDifferential.AbsMinTimeTolerance.Formula = _relayFunctionData.TimeToleranceAbsoluteFormula;
            //Miscellaneous
            oFunctionDifferential.InternallyCompensated.CurrentValue = _relayFunctionData.RelayInternallyCompensated != 0;
            //Write Differental Currents into GUI
            WriteDifferentalCurrents(oFunctionDifferential);
            // Elements are written first, then compensation settings; both append to collections
            // of the same returned object.
            WriteCompensationSettings(oFunctionDifferential);
            return oFunctionDifferential;
        }

        /// <summary>
        /// Writes the compensation settings.
        /// </summary>
        /// <param name="oFunctionDifferential">The o function differential.</param>
        private void WriteCompensationSettings(RelayFunctionDifferential oFunctionDifferential)
        {
            // Winding names depend only on position: i = 0 gives GetWindingName(1), i = 1 gives
            // GetWindingName(2), whatever Wdg_No the row held.
            for (int i = 0; i < _relayCompSettingDataList.Count; i++)
            {
                CompensationSetting oCompensationSetting = new CompensationSetting();
                //Windings 
                oCompensationSetting.Winding = F6tHelper.GetWindingName(1 + i);
                oCompensationSetting.CTPrimaryCurrent.CurrentValue = _relayCompSettingDataList[i].CTPrimaryCurrent;
                oCompensationSetting.CTPrimaryCurrent.InvariantFormula = _relayCompSettingDataList[i].CTPrimaryCurrentFormula;
                oCompensationSetting.NominalCurrent.CurrentValue = _relayCompSettingDataList[i].NominalCurrent;
                oCompensationSetting.NominalCurrent.InvariantFormula = _relayCompSettingDataList[i].NominalCurrentFormula;
                oCompensationSetting.RatioCompensation.CurrentValue = _relayCompSettingDataList[i].RatioCompensation;
                oCompensationSetting.RatioCompensation.InvariantFormula = _relayCompSettingDataList[i].RatioCompensationFormula;
                oCompensationSetting.TapSettingPrimary.CurrentValue = _relayCompSettingDataList[i].TapSettingPrimary;
                oCompensationSetting.TapSettingPrimary.InvariantFormula = _relayCompSettingDataList[i].TapSettingPrimaryFormula;
                oCompensationSetting.TapSettingSecondary.CurrentValue = _relayCompSettingDataList[i].TapSettingSecondary;
                oCompensationSetting.TapSettingSecondary.InvariantFormula = _relayCompSettingDataList[i].TapSettingSecondaryFormula;
                // Vector group, phase shift and zero sequence trap are copied as values only, with
                // no formula.
                oCompensationSetting.VectorGroup.CurrentValue = _relayCompSettingDataList[i].VectorCompDescription;
                oCompensationSetting.PhaseShift.CurrentValue = _relayCompSettingDataList[i].PhaseShift;
                oCompensationSetting.ZeroSeqTrap.CurrentValue = _relayCompSettingDataList[i].ZerSeqTrap;
                oCompensationSetting.TapSettingPu.CurrentValue = _relayCompSettingDataList[i].TapSettingPu;
                oCompensationSetting.TapSettingPu.InvariantFormula = _relayCompSettingDataList[i].TapSettingPuFormula;
                // Settings are appended in list order, which is Wdg_No order.
                oFunctionDifferential.CompensationSettings.Add(oCompensationSetting);
            }
        }
        /// <summary>
        /// Writes the differential currents.
        /// </summary>
        /// <param name="oFunctionDifferential">The o function differential.</param>
        private void WriteDifferentalCurrents(RelayFunctionDifferential oFunctionDifferential)
        {

            // Every element built below is added to this single fault spec.
            DifferentialFaultSpec oDiffFault = oFunctionDifferential.DifferentialFault;

            // The fault type is always None, whatever the source data holds.
            oDiffFault.FaultType = EFaultType.None; //Per requirement

            //Differantial Functions...
            for (int i = 0; i < _diffFunctionDataList.Count; i++)
            {
                // One characteristic element is created for each kept differential row, in list
                // order.
                DifferentialCharacteristicElement oDiffCurrent = new DifferentialCharacteristicElement();
                oDiffCurrent.Label = _diffFunctionDataList[i].ElementName;
                oDiffCurrent.DiffCurrent.CurrentValue = _diffFunctionDataList[i].PickupSetting;
                oDiffCurrent.DiffCurrent.InvariantFormula = _diffFunctionDataList[i].PickupSettingFormula;
                // Pickup time goes through SetCurrentValueInUnits rather than a plain CurrentValue
                // assignment.
                oDiffCurrent.DiffTime.SetCurrentValueInUnits(_diffFunctionDataList[i].PickupTime);
                oDiffCurrent.DiffTime.InvariantFormula = _diffFunctionDataList[i].PickupTimeFormula;
                oDiffCurrent.ApplyDefaultTolerances.CurrentValue = _diffFunctionDataList[i].ApplyGeneralTolerances;
                oDiffCurrent.ElementType = _diffFunctionDataList[i].ElementType;
                // Only Standard elements get a family and a characteristic reference. Other relay
                // element kinds get neither, and below they also get no characteristic points and
                // no element-level worksheet.
                if (_diffFunctionDataList[i].RelayElement == ERelayElement.Standard)//Is Device/Element
                {
                    // No field for EDiffElement in F6t, so moving it here from above
                    oDiffCurrent.ElementType = _diffFunctionDataList[i].ElementType;
                    // An empty manufacturer name falls back to the one passed to the constructor.
                    // For example, "" becomes _manufacturer, and any other value is used as it
                    // stands.
                    oDiffCurrent.Family = (_diffFunctionDataList[i].ManufacturerName == string.Empty) ? _manufacturer : _diffFunctionDataList[i].ManufacturerName;
                    if (_diffFunctionDataList[i].IsFunctionLevelChar)//is function level char
                    {
                        // A function-level characteristic has no named reference; its points are
                        // attached directly by WriteDifferentialCharPoints.
                        oDiffCurrent.CharacteristicReference.CurrentValue = null;
                    }
                    else
                    {                        
                            oDiffCurrent.CharacteristicReference.CurrentValue =  _diffFunctionDataList[i].CharacteristicName;                        
                    }
                }
                oDiffCurrent.TimeTolerances.Plus.CurrentValue = _diffFunctionDataList[i].TimeTolerancePlus;
                oDiffCurrent.TimeTolerances.Plus.InvariantFormula = _diffFunctionDataList[i].TimeTolerancePlusFormula;
                oDiffCurrent.TimeTolerances.Minus.CurrentValue = _diffFunctionDataList[i].TimeToleranceMinus;
                oDiffCurrent.TimeTolerances.Minus.InvariantFormula = _diffFunctionDataList[i].TimeToleranceMinusFormula;

                oDiffCurrent.AmplitudeTolerances.Plus.CurrentValue = _diffFunctionDataList[i].TolerancePlus;
                oDiffCurrent.AmplitudeTolerances.Plus.InvariantFormula = _diffFunctionDataList[i].TolerancePlusFormula;
                oDiffCurrent.AmplitudeTolerances.Minus.CurrentValue = _diffFunctionDataList[i].ToleranceMinus;
                oDiffCurrent.AmplitudeTolerances.Minus.InvariantFormula = _diffFunctionDataList[i].ToleranceMinusFormula;
                //Function Level Char points
                if (_diffFunctionDataList[i].RelayElement == ERelayElement.Standard)//Is Device/Element
                {
                    // Unrestrained elements get no characteristic and no point query at all.
                    if (_diffFunctionDataList[i].ElementType != EDiffElement.Unrestrained)
                    {
                        WriteDifferentialCharPoints(oDiffCurrent, _diffFunctionDataList[i]);
                    }

                }
                // Update of worksheet values...
                if (_diffFunctionDataList[i].RelayElement == ERelayElement.Standard)
                {
                    // The element-level worksheet is queried by the element's IDiffId.
                    WriteWorksheetInfo(oDiffCurrent, _diffFunctionDataList[i].IDiffId, EWorksheetLevel.DiffElementLevel);
                }
                oDiffFault.DifferentialElements.Add(oDiffCurrent);
            }

            // The function-level worksheet is queried by the relay function id and added once,
            // after all elements are built.
            WriteWorksheetInfo(oDiffFault, _relayFunctionData.RelayFunId, EWorksheetLevel.FunctionLevel);

        }
        /// <summary>
        /// Writes the differential char points.
        /// </summary>
        /// <param name="oDiffCurrent">The DifferentialCharacteristicElement object.</param>
        /// <param name="oDiffFunctionData">The F6tDifferentialFunctionData object.</param>
        private void WriteDifferentialCharPoints(DifferentialCharacteristicElement oDiffCurrent, F6tDifferentialFunctionData oDiffFunctionData)
        {
            // A new characteristic is built for each element, so elements never share point
            // collections.
            DifferentialCharacteristic oDiffCharacteristic = new DifferentialCharacteristic();
            // This call clears and refills _diffCharPointsDataList, which the loop below depends
            // on. The flag selects the table, and CharacteristicId is the key in both cases.
            ReadDifferentialCharPointsDataFromDb(oDiffFunctionData.CharacteristicId, oDiffFunctionData.IsFunctionLevelChar);
            // Family is taken from ManufacturerName directly, with no fallback to the
            // constructor's manufacturer, unlike the element family set earlier.
            oDiffCharacteristic.Family = oDiffFunctionData.ManufacturerName;
            if (oDiffFunctionData.IsFunctionLevelChar)
            { 
                // Function-level characteristics are left unnamed.
                oDiffCharacteristic.Name = null;  
            }
            else // if it is device level char , then write the device level char name..
            {
                oDiffCharacteristic.Name = oDiffFunctionData.CharacteristicName;
            }
            oDiffCharacteristic.Description = oDiffFunctionData.CharacteristicDesc;
            // The owner is a fixed string and the modified time is the current UTC time, so the
            // output differs from run to run.
            oDiffCharacteristic.ChangeInfo.Owner = "F6TesT";
            oDiffCharacteristic.ChangeInfo.DateModified_utc = DateTime.UtcNow;
            oDiffCharacteristic.Locked = oDiffFunctionData.Lock;
            oDiffCharacteristic.ElementType = oDiffFunctionData.ElementType;

                // The same IbiasIp and IdiffIs fields feed both branches. Current-type elements
                // add Ip/Is pairs, and every other element type adds bias/differential pairs with
                // the row's slope.
                for (int i = 0; i < _diffCharPointsDataList.Count; i++)
                {
                    if (oDiffFunctionData.ElementType == EDiffElement.Current)
                    {
                        oDiffCharacteristic.AddEntryIpIs(_diffCharPointsDataList[i].IbiasIp, _diffCharPointsDataList[i].IdiffIs);
                    }
                    else
                    {
                        //Added to add slope in case of percent charecteristic
                        oDiffCharacteristic.AddEntryIbiasIdiff(_diffCharPointsDataList[i].IbiasIp, _diffCharPointsDataList[i].IdiffIs, _diffCharPointsDataList[i].Slope);                        
                    }
                }

            // The finished characteristic, with its points, replaces whatever the element held
            // before.
            oDiffCurrent.Characteristic = oDiffCharacteristic;

        }
        /// <summary>
        /// Writes the worksheet info.
        /// </summary>
        /// <param name="oFunctionOrElement">The differential fault spec or differential element object.</param>
        /// <param name="iId">The id.</param>
        /// <param name="eLevel">The function or element level defination.</param>
        private void WriteWorksheetInfo(object oFunctionOrElement, int iId, EWorksheetLevel eLevel)
        {
            // Sources that are not version 4 get no worksheet entries at either level.
            if (!m_bIsF6TesTVer4)
                return;
            // The list is cleared and then replaced by the query result, so earlier reads never
            // leak into this object.
            cF6tWorksheetDataList.Clear();
            //Added enum to differentiate between function level and element level worksheet.
            cF6tWorksheetDataList = F6tDbHelper.ReadF6tWroksheetFromDb(iId, _relayFunctionData.RelayFunId, _odbcDb, EWorksheetType.Worksheet, (int)eLevel);
            // Each stored record is converted to a WorksheetEntry by WriteWorksheetRecord and
            // appended in query order.
            for (int i = 0; i < cF6tWorksheetDataList.Count; i++)
            {
                WorksheetEntry oEntry = F6tHelper.WriteWorksheetRecord(cF6tWorksheetDataList[i]);
                // The cast is chosen by eLevel alone. FunctionLevel must come with a
                // DifferentialFaultSpec, and any other level with a
                // DifferentialCharacteristicElement; a mismatched pair throws
                // InvalidCastException.
                if (eLevel == EWorksheetLevel.FunctionLevel)
                {
                    ((DifferentialFaultSpec)oFunctionOrElement).Worksheet.Add(oEntry);
                }
                else
                {
                    ((DifferentialCharacteristicElement)oFunctionOrElement).Worksheet.Add(oEntry);
                }
            }
        }
        #endregion


    }

}
