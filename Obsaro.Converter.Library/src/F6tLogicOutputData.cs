using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using Obsaro.F6.Model;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// The logic outputs of an F6Test test definition, by fault type (Logic_Output rows: test
    /// definition id, fault type code, output name, signal name, state number, value).
    /// </summary>
    public class F6tLogicOutputData : F6tDbData
    {
        private Dictionary<EFaultType, F6tFaultLogicOutputs> m_cLogicOutCollection = new Dictionary<EFaultType, F6tFaultLogicOutputs>();

        public F6tLogicOutputData(int iTestDefinitionId, OdbcDb odbcDb, EFunctionType eFunctionType, int iRelayId, EF6tTestType eTestType, bool bIsF6TesTVer4)
        {
            ReadFromDb(iTestDefinitionId, odbcDb, eFunctionType, eTestType);
        }

        public Dictionary<EFaultType, F6tFaultLogicOutputs> LogicOutCollection
        {
            get { return m_cLogicOutCollection; }
        }

        private void ReadFromDb(int iTestDefinitionId, OdbcDb odbcDb, EFunctionType eFunctionType, EF6tTestType eTestType)
        {
            DataTable oTable = new DataTable();
            using (OdbcCommand oCommand = new OdbcCommand("SELECT Fault_Type, LO_Name, Signal_Name, State_No, Logic_Out FROM Logic_Output WHERE Test_Definition_ID = ? ORDER BY Fault_Type, LO_Name, State_No", odbcDb.DbConnection))
            {
                oCommand.Parameters.Add("@id", OdbcType.Int).Value = iTestDefinitionId;
                using (OdbcDataAdapter oAdapter = new OdbcDataAdapter(oCommand))
                {
                    oAdapter.Fill(oTable);
                }
            }

            foreach (DataRow row in oTable.Rows)
            {
                EFaultType eFaultType = GetTestFaultType(ReadRowInt(row, 0), eTestType, eFunctionType);
                F6tFaultLogicOutputs oFault;
                if (!m_cLogicOutCollection.TryGetValue(eFaultType, out oFault))
                {
                    oFault = new F6tFaultLogicOutputs();
                    m_cLogicOutCollection[eFaultType] = oFault;
                }
                string sName = ReadRowString(row, 1);
                F6tLogicOutput oOutput = oFault.LogicOutput.Find(o => o.LOName == sName);
                if (oOutput == null)
                {
                    oOutput = new F6tLogicOutput { LOName = sName, SignalName = ReadRowString(row, 2) };
                    oFault.LogicOutput.Add(oOutput);
                }
                oOutput.LogicOut.Add(ReadRowInt(row, 4));
            }
        }
    }
}
