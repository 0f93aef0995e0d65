/*
 * Turns the directional definition rows of one relay function, read from a database over ODBC,
 * into a RelayFunctionDirectional model object. The constructor only stores the function data, the
 * connection and the relay. ReadAndWrite first runs the query, which fills a list with one wrapper
 * per row, and then builds the result from that list. Each of five fault types gets one element:
 * if a row matches that type, its values and formulas are copied, and if none does, a disabled
 * element with fixed defaults is used.
 */
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.ProTesT.Common;
using System;
using System.Collections.Generic;
using System.Data;
using Obsaro.Units;


namespace Obsaro.Converter.Library
{
    public class F6tDirectionalFunction
    {
        OdbcDb _odbcDb = null;
        Obsaro.F6.Model.Relay m_oRelay = null;

        F6tRelayFunctionData _relayFunctionData = null;
        /// <summary>
        /// ReadDirectionaDefDataFromDb adds to this list and WriteElementParameters searches it.
        /// Nothing shown removes entries, so rows from an earlier ReadAndWrite call stay in it.
        /// </summary>
        List<F6tDirectionlDefData> _directionalDefDataList = new List<F6tDirectionlDefData>();
       
        public F6tDirectionalFunction(F6tRelayFunctionData relayFunctionData, OdbcDb odbcDb, Obsaro.F6.Model.Relay oRelay)
        {
            _relayFunctionData= relayFunctionData;
            _odbcDb= odbcDb;
            this.m_oRelay = oRelay;
        }
        /// <summary>
        /// A new list is built on each get. Its order (AG, BG, CG, 2PH, 3PH) sets the order of the
        /// elements in DirectionalElements.
        /// </summary>
        List<EFaultType> ElementFaultTypes
        {
            get { return new List<EFaultType>() { EFaultType.Directional_AG, EFaultType.Directional_BG, EFaultType.Directional_CG, EFaultType.Directional_2PH, EFaultType.Directional_3PH }; }
        }
        /// <summary>
        /// The read must run before the write, because WriteElementParameters only searches the
        /// list that the read fills.
        /// </summary>
        public RelayFunctionDirectional ReadAndWrite()
        {
            ReadDirectionaDefDataFromDb();
            return WriteElementParameters();
        }

        private void ReadDirectionaDefDataFromDb()
        {
            DataSet resultDataSet = null;

            try
            {
                // The function id is formatted into the query text. Rows come back sorted by
                // Directional_Element, so if several rows map to the same fault type, Find later
                // takes the first of them in this order.
                string sQuery = ConverterHelper.BuildFormattedString("SELECT * FROM Directional_def WHERE Relay_Fn_ID = {0} ORDER BY Directional_Element", _relayFunctionData.RelayFunId);
                resultDataSet = _odbcDb.ExecuteDataSet(sQuery);

            }
            catch (ObsaroException e)
            {

                // Only ObsaroException is caught and thrown again; any other exception leaves the
                // method uncaught.
                throw e;
            }

            // A null dataset or an empty table adds nothing, and every fault type then gets the
            // default element. Tables[0] expects the dataset to hold at least one table.
            if (resultDataSet != null)
            {
                F6tDirectionlDefData directionalDefData = null;
                DataTable directionalDefTable = resultDataSet.Tables[0];
                if (directionalDefTable != null)
                {
                    if (directionalDefTable.Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in directionalDefTable.Rows)
                        {
                            directionalDefData = null;
                            directionalDefData = new F6tDirectionlDefData(dataRow);
                            if (directionalDefData != null)
                            {
                                _directionalDefDataList.Add(directionalDefData);
                            }
                        }
                    }
                }

            }
        }

        private RelayFunctionDirectional WriteElementParameters()
        {
            RelayFunctionDirectional oFunctionDirectional = RelayFunctionDirectional.Create(null);
            oFunctionDirectional.Label = _relayFunctionData.FunctionName;
            oFunctionDirectional.FunctionType = EFunctionType.Directional;
            oFunctionDirectional.Enabled.CurrentValue = _relayFunctionData.Enabled;
            oFunctionDirectional.Enabled.InvariantFormula = _relayFunctionData.EnabledFormula;
            oFunctionDirectional.NominalVoltagePhPh.CurrentValue = _relayFunctionData.NominalVoltage;
            // The phase-to-neutral value is derived by dividing the phase-to-phase value by √3, so
            // 110 gives about 63.5. Both formulas are taken as given from the function data and
            // are not derived.
            oFunctionDirectional.NominalVoltagePhN.CurrentValue = _relayFunctionData.NominalVoltage / Math.Sqrt(3);
            oFunctionDirectional.NominalVoltagePhN.InvariantFormula = _relayFunctionData.NominalVoltagePhNFormula;
            oFunctionDirectional.NominalVoltagePhPh.InvariantFormula = _relayFunctionData.NominalVoltagePhPhFormula;
            oFunctionDirectional.NominalCurrent.CurrentValue = _relayFunctionData.NominalCurrent;
            oFunctionDirectional.NominalCurrent.InvariantFormula = _relayFunctionData.NominalCurrentFormula;
            oFunctionDirectional.VT = F6tHelper.GetVT(this.m_oRelay,_relayFunctionData, "Directional_VT");
            oFunctionDirectional.CT = F6tHelper.GetCT(this.m_oRelay, _relayFunctionData, "Directional_VT_CT");
            foreach (EFaultType eElementFaultType in ElementFaultTypes)
            {
                // Find returns the first entry whose fault type matches, or null if none does;
                // null chooses the default path.
                F6tDirectionlDefData defData = _directionalDefDataList.Find(f => f.ElementFaultType == eElementFaultType);
                if (defData == null)
                    CreateDefaultElement(oFunctionDirectional, eElementFaultType);
                else
                {
                    DirectionalElementInfo oDirectionalElementInfo = new DirectionalElementInfo();
                    // An element built from a row is always enabled. Nothing in the row is read to
                    // decide this.
                    oDirectionalElementInfo.Enabled.CurrentValue = true;
                    oDirectionalElementInfo.ElementFaultType = defData.ElementFaultType;
                    oDirectionalElementInfo.OperatingQuantity = defData.OperatingCurrent;
                    oDirectionalElementInfo.PolarizingQuantity = defData.PolarizingQuantity;
                    oDirectionalElementInfo.MTA.CurrentValue = defData.MTA;
                    oDirectionalElementInfo.MTA.InvariantFormula= defData.MTAFormula;
                    oDirectionalElementInfo.Tolerance.CurrentValue = defData.Tolerance;
                    oDirectionalElementInfo.Tolerance.InvariantFormula = defData.ToleranceFormula;
                    // The row's operating time is read as milliseconds. Stored and formula units
                    // are set to milliseconds as well, so the value and its formula use the same
                    // unit.
                    oDirectionalElementInfo.OperationTime.SetCurrentValueInUnits(defData.OperatingTime, EDisplayUnitsTime.Milliseconds);
                    oDirectionalElementInfo.OperationTime.InvariantFormula = defData.OpertingTimeFormula;
                    oDirectionalElementInfo.OperationTime.StoredUnits = oDirectionalElementInfo.OperationTime.FormulaUnits = EDisplayUnitsTime.Milliseconds;
                    oDirectionalElementInfo.SetSymbol();
                    oFunctionDirectional.DirectionalElements.Add(oDirectionalElementInfo);
                }
            }
            return  oFunctionDirectional;       
        }

        /// <summary>
        /// Builds the fallback element with no formulas: it is disabled, with MTA 0, tolerance 2
        /// and an operation time of 100 ms.
        /// </summary>
        private void CreateDefaultElement(RelayFunctionDirectional oFunctionDirectional, EFaultType eElementFaultType)
        {
            DirectionalElementInfo oDirectionalElementInfo = new DirectionalElementInfo();
            oDirectionalElementInfo.Enabled.CurrentValue = false;
            oDirectionalElementInfo.ElementFaultType = eElementFaultType;
            oDirectionalElementInfo.MTA.CurrentValue = 0;
            oDirectionalElementInfo.Tolerance.CurrentValue = 2;
            oDirectionalElementInfo.OperationTime.SetCurrentValueInUnits(100, EDisplayUnitsTime.Milliseconds);

            // Each single-phase element pairs its phase current with the voltage between the other
            // two phases; for example, AG uses iA with vBC. The 2PH and 3PH elements use their
            // matching combined quantities. A fault type outside these five cases keeps the
            // quantities' initial values, but ElementFaultTypes only holds these five.
            switch (eElementFaultType)
            {
                case EFaultType.Directional_AG:
                    oDirectionalElementInfo.OperatingQuantity = EDirOperatingQuantity.iA;
                    oDirectionalElementInfo.PolarizingQuantity = EDirPolarizingQuantity.vBC;
                    break;
                case EFaultType.Directional_BG:
                    oDirectionalElementInfo.OperatingQuantity = EDirOperatingQuantity.iB;
                    oDirectionalElementInfo.PolarizingQuantity = EDirPolarizingQuantity.vCA;
                    break;
                case EFaultType.Directional_CG:
                    oDirectionalElementInfo.OperatingQuantity = EDirOperatingQuantity.iC;
                    oDirectionalElementInfo.PolarizingQuantity = EDirPolarizingQuantity.vAB;
                    break;
                case EFaultType.Directional_2PH:
                    oDirectionalElementInfo.OperatingQuantity = EDirOperatingQuantity.i_BC;
                    oDirectionalElementInfo.PolarizingQuantity = EDirPolarizingQuantity.v_BC;
                    break;
                case EFaultType.Directional_3PH:
                    oDirectionalElementInfo.OperatingQuantity = EDirOperatingQuantity.i_3PH;
                    oDirectionalElementInfo.PolarizingQuantity = EDirPolarizingQuantity.v_3PH;
                    break;
            }
            oDirectionalElementInfo.SetSymbol();
            // Each pass of the loop in WriteElementParameters adds exactly one element, whether
            // from a row or by default, so every fault type appears once and in the loop's order.
            oFunctionDirectional.DirectionalElements.Add(oDirectionalElementInfo);
        }
    }
}
