using System;
using System.Linq;
using Obsaro.ETAModel;
using Xunit;

namespace Obsaro.Tests.ETAModel
{
    /// <summary>
    /// The simple TGF network built from its settings and run through the transient engine
    /// (stubs/PowerETA behind 022), results every millisecond.
    /// </summary>
    public class PSSimpleTGFModelTests
    {
        private static double FaultPeak(double dFaultLevel_MVA)
        {
            PSSimpleTGFModel oModel = new PSSimpleTGFModel();
            oModel.FaultElement = ETgfFaultElement.FeederA;
            oModel.FaultType = ETgfFaultType.ABC;
            oModel.FaultLevelAtHV_MVA.CurrentValue = dFaultLevel_MVA;
            oModel.PreFaultDuration_s.CurrentValue = 0.2;
            oModel.FaultDuration_s.CurrentValue = 0.3;
            oModel.m_oModelInput.SystemData.RecordTimeStep = 0.001;
            TransientAnalysisResults oResults = oModel.RunAnalysis(50.0);

            // The run lasts pre-fault plus fault; the relay's CT sits on feeder A.
            Assert.Equal(500, oResults.m_icSamples);
            double[] adCurrent = oResults.m_aoCTResults[0].A;
            double dPeak = adCurrent.Skip(250).Max(d => Math.Abs(d));
            Assert.True(dPeak > 100 * adCurrent.Take(150).Max(d => Math.Abs(d)) + 1e-3);
            return dPeak;
        }

        [Fact]
        public void FeederFaultCurrentRisesWithTheFaultLevelAtHV()
        {
            Assert.True(FaultPeak(1000.0) > 1.2 * FaultPeak(50.0));
        }
    }
}
