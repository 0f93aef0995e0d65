/*
 * Produces load-flow results from a LoadFlowInput in three steps. GetResult builds a PSMDataObject
 * for the input's configuration, in the system temp directory. It then runs the fault calculation
 * that matches that configuration and passes the object the calculation returns to
 * LoadFlowResultsBuilder. Each call uses a new builder, so results from earlier calls are not
 * mixed in.
 */
using System;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.FControl.PowerSystemModelControls;
using System.IO;

namespace Obsaro.F6.Model.PSM
{
    public class PSMCalcInterface
    {
        public LoadFlowResults GetResult(LoadFlowInput input)
        {
            PSMDataObject oPSMData = buildPSMDataObject(input);
            // The object the calculation returns replaces the one that was built, and only that
            // returned object is read for the results.
            oPSMData = runCalculation(oPSMData);
            return buildPSLoadFlowResults(oPSMData);
        }
        private PSMDataObject buildPSMDataObject(LoadFlowInput input)
        {
            // The configuration type is converted to the model's own type, and the temp path is
            // handed to GetInstance for it to use.
            PSMDataObject oPSMData = PSMDataObject.GetInstance(PSMInterfaceLookups.fetchPSMConfigType(input.Configuration), Path.GetTempPath());
            if(oPSMData != null)
            {
                // DataObjectBuilder copies the input values into the instance only when
                // GetInstance returned one.
                DataObjectBuilder builder = new DataObjectBuilder();
                builder.buildPSMDataObject(oPSMData, input);
            }
            return oPSMData;
        }

        private PSMDataObject runCalculation(PSMDataObject oPSMData)
        {
            // selectedConfiguration is an int, so each Configuration value is cast to compare with
            // it; any other value reaches the final return null.
            switch(oPSMData.selectedConfiguration)
            {
                case (int) Configuration.PARALLEL_LINE:
                    // Parallel Line
                    ParallelLineFaultCalculation oParallelLineCalc = new ParallelLineFaultCalculation(oPSMData);
                    return oParallelLineCalc.CalculateFault();

                case (int) Configuration.PARALLEL_LINE_TAP:
                    // Parallel Line Tap
                    ParallelLineTapFaultCalculation oParallelLineTapCalc = new ParallelLineTapFaultCalculation(oPSMData);
                    return oParallelLineTapCalc.CalculateFault();

                case (int) Configuration.SINGLE_LINE:
                    // Single Line
                    SingleLineFaultCalculation oSingleLineCalc = new SingleLineFaultCalculation(oPSMData);
                    return oSingleLineCalc.CalculateFault();

                case (int) Configuration.SINGLE_LINE_TAP:
                    // Single Line Tap
                    SingleLineTapFaultCalculation oSingleLineTapCalc = new SingleLineTapFaultCalculation(oPSMData);
                    return oSingleLineTapCalc.CalculateFault();
            }
            return null;
        }

        private LoadFlowResults buildPSLoadFlowResults(PSMDataObject oPSMData)
        {
            // A fresh builder is needed per call because a builder accumulates results in its own
            // list.
            LoadFlowResultsBuilder oResultsBuilder = new LoadFlowResultsBuilder();
            return oResultsBuilder.buildFlowResults(oPSMData);
        }
    }
}
