/*
 * Base converter for legacy impedance tests. It loads the tested zones and the Z-test
 * configuration of a definition from the legacy database and writes them into a Protection Suite
 * impedance test. ReadCommonDataFromDb fills TestedZoneDataList and F6tZTestConfigDataList. While
 * writing, derived tests call the parameter builders, SetTestedZones, SetTestedFault and
 * SetGraphScale. The helpers that use oImpedanceTest need a derived class to assign that field
 * first, and the parameter builders need the configuration to have been read.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    public class F6tZTest : F6tTestModuleBase
    {
        #region "Fields"

        /// <summary>
        /// The test being written, assigned by a derived class; SetTestedFault and SetGraphScale
        /// dereference it, so it must be set before they run.
        /// </summary>
        protected F6tImpedanceTestBase oImpedanceTest;

        #endregion

        #region "Properties"

        /// <summary>
        /// Set from the definition's ZTC_Main rows; it keeps its previous value, null at first,
        /// when no row is read, and the write methods use it without a null check.
        /// </summary>
        protected F6tZTestConfigData F6tZTestConfigDataList
        {
            get;
            set;
        }

        #endregion

        #region"Constructors"

        /// <summary>
        /// Only testData, dbVersion, baseFreq and eLegacyDb go to the base constructor; the
        /// definition and the connection are kept here for the database reads.
        /// </summary>
        public F6tZTest(TestData testData, F6tTestDefinitionData testDefData, int dbVersion,double baseFreq, ELegacyDb eLegacyDb, OdbcDb odbcDb)
            : base(testData, dbVersion,baseFreq, eLegacyDb)
        {
            TestDefinition = testDefData;
            _odbcDb = odbcDb;
        }

        #endregion


        #region"protected Methods"

        protected override void ReadCommonDataFromDb(OdbcDb odbcDb)
        {
            // Without a definition nothing is read, including the base class's common data.
            if (!HasTestDefinition)
                return;
            base.ReadCommonDataFromDb(odbcDb);
            ReadF6tZoneForTestDataFromDb(odbcDb);
            ReadF6tZTestConfigDataFromDb(odbcDb);
        }

        #endregion

        
        #region"Read From Databse"

        #region "ZONE"

        private void ReadF6tZoneForTestDataFromDb(OdbcDb odbcDb)
        {
            DataSet oDataSet = null;
            try
            {
                // Joins each ZTC_Elements row of the definition to its Zone and to that zone's
                // relay function, returning the zone name, the zone fault type and the function
                // type.
                string strSQL = ConverterHelper.BuildFormattedString("SELECT Zone.Zone_Name,Zone.Fault_Type,Relay_Functions.Function_Type FROM ZTC_Elements,Zone,Relay_Functions WHERE Test_Definition_ID = {0} AND ZTC_Elements.Zone_ID = Zone.Zone_ID AND Zone.Relay_Fn_ID = Relay_Functions.Relay_Fn_ID ",
                                                              TestDefinition.TestDefinitionId);

                oDataSet = odbcDb.ExecuteDataSet(strSQL);

            }
            catch (ObsaroException ex)
            {

                throw ex;

            }

            // A null DataSet or a missing first table leaves TestedZoneDataList unchanged.
            if (oDataSet == null)
            {
                return;
            }

            DataTable oDataTable = oDataSet.Tables[0];
            if (oDataTable == null)
            {
                return;
            }
            F6tTestedZoneData oF6tTestedZoneData = null;           
            foreach (DataRow oDataRow in oDataTable.Rows)
            {
                oF6tTestedZoneData=null;
                oF6tTestedZoneData= new F6tTestedZoneData(oDataRow);
                // Rows are appended and the list is not cleared here, so calling this a second
                // time adds the same zones again.
                TestedZoneDataList.Add(oF6tTestedZoneData);            
            }           
        }

        #endregion

        #region "Ztest Config"

        private void ReadF6tZTestConfigDataFromDb(OdbcDb odbcDb)
        {
            DataSet oDataSet = null;

            try
            {
                string strSQL = ConverterHelper.BuildFormattedString("SELECT *  FROM ZTC_Main WHERE Test_Definition_ID = {0} ",
                                                                     TestDefinition.TestDefinitionId);

                oDataSet = odbcDb.ExecuteDataSet(strSQL);

            }
            catch (ObsaroException ex)
            {

                throw ex;

            }

            if (oDataSet == null)
            {
                return;
            }

            DataTable oDataTable = oDataSet.Tables[0];
            if (oDataTable == null)
            {
                return;
            }
            F6tZTestConfigData oZTestConfigDataList = null;
            // Each row replaces the property, so with several ZTC_Main rows the last one read is
            // kept.
            foreach (DataRow oDataRow in oDataTable.Rows)
            {
                oZTestConfigDataList = null;
                oZTestConfigDataList = new F6tZTestConfigData(oDataRow, TestDefinition.TestDefinitionId, odbcDb);
                if (oZTestConfigDataList != null)
                {
                    F6tZTestConfigDataList = oZTestConfigDataList;
                }

            }
        }

        #endregion      

        #region"Write to Protection Suite"

        #region "Test Method Parameters"

        /// <summary>
        /// Builds constant-current settings: the test current is divided by the effective CT ratio,
        /// so 1000 with an EffectiveCTR of 200 gives 5; the formulas are copied unscaled.
        /// </summary>
        protected ConstantCurrent WriteConstantCurrentParameters()
        {
            ConstantCurrent oConstantCurrent = new ConstantCurrent();
            oConstantCurrent.PreferredTestCurrent.CurrentValue = F6tZTestConfigDataList.TestCurrent / TestDefinition.EffectiveCTR;
            oConstantCurrent.PreferredTestCurrent.InvariantFormula = F6tZTestConfigDataList.TestCurrentFormula;
            // The voltage limit is divided by the effective VT ratio, like the other voltage
            // settings.
            oConstantCurrent.MaxAcceptableTestVoltage.CurrentValue = F6tZTestConfigDataList.AcceptableLimit / TestDefinition.EffectiveVTR;
            oConstantCurrent.MaxAcceptableTestVoltage.InvariantFormula = F6tZTestConfigDataList.AcceptableLimitFormula;
            return oConstantCurrent;
        }

         /// <summary>
         /// Test voltages are divided by the effective VT ratio and both current limits by the
         /// effective CT ratio. The minimum operating current multiplier and its flag are copied
         /// without scaling.
         /// </summary>
         protected  ConstantVoltage WriteConstantVoltageParameters()
         {
             ConstantVoltage oConstantVoltage = new ConstantVoltage();
             oConstantVoltage.PreferredTestVoltagePhN.CurrentValue = F6tZTestConfigDataList.TestVoltagePhN / TestDefinition.EffectiveVTR;
             oConstantVoltage.PreferredTestVoltagePhN.InvariantFormula =F6tZTestConfigDataList.TestVoltagePhNFormula;
             oConstantVoltage.PreferredTestVoltagePhPh.CurrentValue = F6tZTestConfigDataList.TestVoltagePhPh / TestDefinition.EffectiveVTR;
             oConstantVoltage.PreferredTestVoltagePhPh.InvariantFormula =F6tZTestConfigDataList.TestVoltagePhPhFormula;
             oConstantVoltage.MaxAcceptableTestCurrent.CurrentValue = F6tZTestConfigDataList.AcceptableLimit / TestDefinition.EffectiveCTR;
             oConstantVoltage.MaxAcceptableTestCurrent.InvariantFormula = F6tZTestConfigDataList.AcceptableLimitFormula;
             oConstantVoltage.MinAcceptableTestCurrent.CurrentValue = F6tZTestConfigDataList.MinAcceptableTestCurrent/ TestDefinition.EffectiveCTR;
             oConstantVoltage.MinAcceptableTestCurrent.InvariantFormula = F6tZTestConfigDataList.MinAcceptableTestCurrentFormula;
             oConstantVoltage.UseMinOpCurrentMultiplier.CurrentValue = F6tZTestConfigDataList.UseMinOpCurrentMultiplier;
             oConstantVoltage.MinOpCurrentMultiplier.CurrentValue = F6tZTestConfigDataList.MinOpCurrentMultiplier;
             oConstantVoltage.MinOpCurrentMultiplier.InvariantFormula = F6tZTestConfigDataList.MinOpCurrentMultiplierFormula;
             return oConstantVoltage;
         }

         /// <summary>
         /// Only the source impedance magnitude is scaled, by EffectiveTR, so a ZsMagnitude of 50
         /// with an EffectiveTR of 10 gives 5. ZsAngle and both Ks parts are copied as they are, Zs
         /// and Ks share one Coordinates mode, and the current limit is divided by EffectiveCTR.
         /// </summary>
         protected  ConstantSourceImpedance WriteConstantImpedanceParameters()
         {
             ConstantSourceImpedance oConstantSourceImpedance = new ConstantSourceImpedance();
             oConstantSourceImpedance.SourceImpedance.CurrentValue1 = F6tZTestConfigDataList.ZsMagnitude / TestDefinition.EffectiveTR;
             oConstantSourceImpedance.SourceImpedance.Formula1 = F6tZTestConfigDataList.ZsMagnitudeFormula;
             oConstantSourceImpedance.SourceImpedance.CurrentValue2 = F6tZTestConfigDataList.ZsAngle;
             oConstantSourceImpedance.SourceImpedance.Formula2 = F6tZTestConfigDataList.ZsAngleFormula;
             oConstantSourceImpedance.SourceImpedance.FormulaMode = F6tZTestConfigDataList.Coordinates;
             oConstantSourceImpedance.Ks.CurrentValue1 = F6tZTestConfigDataList.KsMagnitude;
             oConstantSourceImpedance.Ks.Formula1 = F6tZTestConfigDataList.KsMagnitudeFormula;
             oConstantSourceImpedance.Ks.CurrentValue2 = F6tZTestConfigDataList.KsAngle;
             oConstantSourceImpedance.Ks.Formula2 = F6tZTestConfigDataList.KsAngleFormula;
             oConstantSourceImpedance.Ks.FormulaMode = F6tZTestConfigDataList.Coordinates;
             oConstantSourceImpedance.MaxAcceptableTestCurrent.CurrentValue = F6tZTestConfigDataList.AcceptableLimit / TestDefinition.EffectiveCTR;
             oConstantSourceImpedance.MaxAcceptableTestCurrent.InvariantFormula = F6tZTestConfigDataList.AcceptableLimitFormula;
             return oConstantSourceImpedance;
         }

         #endregion

        #region "Protection Suite"

         /// <summary>
         /// Relay functions are reconciled once, before any fault type is handled, since
         /// AddTestedZones reads CharacteristicFunction.RelayFunction and its fault specs.
         /// </summary>
         protected void SetTestedZones(F6tImpedanceTestBase oTest)
         {
             oTest.ReconcileRelayFunctions();
             foreach (EFaultType eFaultType in FaultTypes)
             {
                 AddTestedZones(oTest, eFaultType);
             }
         }

         /// <summary>
         /// Rebuilds the Enabled flags of one fault type, one flag per zone of the first impedance
         /// fault spec, each true when that zone's label is among the tested zone names. With zones
         /// Z1, Z2 and Z3 and tested names Z1 and Z3, the flags are true, false, true. With no
         /// relay function or no matching fault spec, the flags stay empty and SelectedFault keeps
         /// its value.
         /// </summary>
         private void AddTestedZones(F6tImpedanceTestBase oTest, EFaultType eFaultType)
         {
              if (eFaultType == EFaultType.FaultLess) return;

             List<F6tTestedZoneData> lstTestedZones = GetFaultwiseZoneData(eFaultType);
             ElementFaultInfoImpedanceBase oElementFaultInfo = (ElementFaultInfoImpedanceBase)oTest.EnsureElementFaultInfo(eFaultType);
             oElementFaultInfo.Enabled.Clear();
             oElementFaultInfo.ParentTest = oTest;

             
             RelayFunctionBase oReleFunction = oTest.CharacteristicFunction.RelayFunction;
             var lstZnLabels = lstTestedZones.Select(d => d.ZoneName).ToList();
             ImpedanceFaultSpec oIFaultSpeci = oReleFunction?.FirstFault(eFaultType) as ImpedanceFaultSpec;
             if (oIFaultSpeci != null)
             {
                 oElementFaultInfo.SelectedFault = oIFaultSpeci;
             
                 // Flags follow the fault spec's zone order, so flag i always refers to Zones[i].
                 for(int i = 0;i< oIFaultSpeci.Zones.Count;i++)
                 {
                     ZoneElementBase oElement = oIFaultSpeci.Zones[i] as ZoneElementBase;
                     FormulaHolder<bool> oE = new FormulaHolder<bool>();
                     oE.CurrentValue = lstZnLabels.Contains(oElement.Label);
                     oElementFaultInfo.Enabled.Add(oE);
                 }

                }
         }       

        /// <summary>
        /// Only switches faults on; fault types missing from F6tTestedFaultDataList keep whatever
        /// run state they already had.
        /// </summary>
        protected void SetTestedFault()
        {
            foreach (F6tTestedFaultsData oFaults in F6tTestedFaultDataList)
            {
                oImpedanceTest.SetTestFaultSelectedToRun(oFaults.FaultType, true);
            }
        }

        protected override void SetGraphScale()
        {
            SetImpedanceTestGraphScale(oImpedanceTest);
        }
        #endregion
        #region"ImpedanceTest Graph Scale"
        /// <summary>
        /// Each graph scale entry gets its own LocalPlotSettings, filled for the MTA function type
        /// and applied to that entry's fault type in list order.
        /// </summary>
        private void SetImpedanceTestGraphScale(F6tImpedanceTestBase oImpedanceTest)
        {
            foreach (F6tGraphScaleData oData in F6tGraphScaleDataList)
            {
                LocalPlotSettings oLPSetting = new LocalPlotSettings();

                SetLocalPlotSettings(EFunctionType.MTA, oLPSetting, oData);
                oImpedanceTest.SetLocalPlotSettings(oData.FaultType, oLPSetting); 
            }
        }
        #endregion        
        #endregion
        #endregion
    }
}
